/*
 * Shows the relay path of one mail as a grid of hops and, when MessageClass.ShowMAPContrl is set,
 * as a route drawn on a map. LoadViewDetails drives each refresh. It applies map visibility, reads
 * the map settings once, and clears the old rows and map. It then passes the mail's transport
 * header to EmailHopViewPresenter, whose EmailHopDetails items become grid rows. For the map,
 * GenerateMap resolves each hop IP to coordinates through the OnGetIPDetails event, queues the
 * located points, joins consecutive points into MapEntry segments and builds a new GMapControl
 * inside panel_MAP. Grid changes are marshalled to the UI thread through Invoke, and most methods
 * catch and log their own exceptions rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using MapControl;
using MapControl.Classes;
using GalneVan.Widgets.BriroNex.TabPages.MainView;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class EmailHopView : ViewUserControl
    {

        /// <summary>
        /// Raised once per IP by GetIPLAt_Long to get coordinates. With no subscriber every lookup
        /// yields zero and nothing is drawn on the map. With several subscribers only the last
        /// handler's return value is used.
        /// </summary>
        public event GetIPDetails OnGetIPDetails;

        private string m_SourceIP;

        private string m_DestinationIP;

        /// <summary>
        /// Set from the domain name that the presenter's GetIP hands back for the transport header.
        /// </summary>
        private string m_DestinationDomainName;

        private string m_SourceDomain;

        /// <summary>
        /// Last value written through HeaderColor. HideMAP may later repaint the header panel
        /// without changing this field.
        /// </summary>
        private Color m_HeaderColor;
        /// <summary>
        /// Presenter that LoadViewDetails uses to parse headers. It is created in the constructor
        /// and released in DisposeMembers.
        /// </summary>
        private EmailHopViewPresenter m_EmailHopPresenter;

        #region Map

        /// <summary>
        /// Parameters for the most recent GenerateMap run, built by setMapSettings and then
        /// extended by setMapKeys.
        /// </summary>
        private GMapParams map_Params;
        /// <summary>
        /// Newest map control. It sits in panel_MAP, so ClearMap disposes it before the next one is
        /// created.
        /// </summary>
        private GMapControl mapControl;
        /// <summary>
        /// Legend settings keyed by Node, loaded by ReadMAPSettings and read by setMapKeys. Null
        /// means not yet loaded.
        /// </summary>
        private Dictionary<Node, MAPSettings> map_Settings;

        #endregion

        /// <summary>
        /// Write-only. It stores the colour and paints the thin header strip above the grid at
        /// once.
        /// </summary>
        public Color HeaderColor
        {
            set
            {
                m_HeaderColor = value;
                pnlHeader.BackColor = m_HeaderColor;
            }
        }

        /// <summary>
        /// Fields are reset before InitializeComponent so they hold known values even if designer
        /// setup throws. The queue must exist before GenerateMap runs.
        /// </summary>
        public EmailHopView()
        {
            m_SourceIP = string.Empty;
            m_DestinationIP = string.Empty;
            m_DestinationDomainName = string.Empty;
            m_SourceDomain = string.Empty;
            m_EmailHopPresenter = null;
            map_Params = null;
            mapControl = null;
            map_Settings = null;
            HopDetailsQ = new Queue<Details>();
            components = null;
            // If InitializeComponent throws, the presenter is never created and the error is only
            // logged.
            try
            {
                InitializeComponent();

                m_EmailHopPresenter = new EmailHopViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "EmailHopView", ex);
            }
        }

        /// <summary>
        /// Does nothing while the map is enabled. Otherwise it collapses the upper split panel so
        /// the grid fills the control, gives the header a light blue colour and the grid a border.
        /// When the map is hidden this replaces any colour set through HeaderColor.
        /// </summary>
        private void HideMAP()
        {
            try
            {
                if (!MessageClass.ShowMAPContrl)
                {
                    splitContainer_MAP_HOP_View.Panel1Collapsed = true;
                    splitContainer_MAP_HOP_View.Panel1.Hide();
                    pnlHeader.BackColor = Color.FromArgb(190, 218, 255);
                    dgv_HopsControl.BorderStyle = BorderStyle.FixedSingle;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " HideMAP ", ex);
            }

        }

        /// <summary>
        /// Supplies the base class's ObjViewPresenter. LoadViewDetails itself works through
        /// m_EmailHopPresenter, a separate instance made in the constructor.
        /// </summary>
        protected override void createPresenter()
        {
            ObjViewPresenter = new EmailHopViewPresenter();
        }

        /// <summary>
        /// Returns true only when the last hop row was added. An empty hop list, a null argument,
        /// an argument not exactly of type Mail, or an empty transport header all end in false
        /// after logging.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool bresult = false;

            string strTransportMsgHeaders = null;
            string strDomainName = null;
            ArrayList arrData = null;
            ArrayList arrEmailDetails = null;
            Chilkat.Email mimeMessage = null;

            try
            {
                // Visibility and settings come first so that ClearMap and GenerateMap see the
                // current ShowMAPContrl state and a filled map_Settings.
                HideMAP();
                ReadMAPSettings();

                // Old rows and the old map are removed before any early exit, so a failed load
                // leaves the view empty rather than showing the previous mail.
                ClearRows();
                ClearMap();

                if (p_viewDetails != null)
                {
                    Visible = true;

                    // Exact type comparison: a subclass of Mail does not match and falls through
                    // to the missing-header exception.
                    if (p_viewDetails.GetType() == typeof(Mail))
                    {
                        if (!string.IsNullOrEmpty(((Mail)p_viewDetails).TransportMessageHeader))
                        {
                            strTransportMsgHeaders = ((Mail)p_viewDetails).TransportMessageHeader;
                        }
                    }

                    if (!string.IsNullOrEmpty(strTransportMsgHeaders))
                    {
                        // The presenter reads the raw header text and returns the hop data along
                        // with the destination domain.
                        arrData = m_EmailHopPresenter.GetIP(strTransportMsgHeaders, out strDomainName);

                        m_DestinationDomainName = strDomainName;

                        //Add destination IP in Hop Grid.
                        m_EmailHopPresenter.GetData(arrData, strDomainName, out arrEmailDetails);

                        //--- Add IPs from Header of index 0
                        m_EmailHopPresenter.GetOriginatingEntry(strTransportMsgHeaders, ref arrEmailDetails);


                        // bresult is overwritten for each row, so its final value reflects only
                        // the last AddRow call.
                        if (arrEmailDetails != null)
                        {
                            foreach (EmailHopViewPresenter.EmailHopDetails eachEmailHopDetalis in arrEmailDetails)
                            {
                                bresult = AddRow(eachEmailHopDetalis);
                            }

                            // The map is drawn from the same list as the grid, so rows and map
                            // points come from one parse.
                            if (MessageClass.ShowMAPContrl)
                            {
                                GenerateMap(arrEmailDetails);
                            }
                        }
                    }
                    else
                    {
                        // Thrown only to reach the shared catch, which logs and returns false.
                        throw new Exception("MessageHeader is null.");
                    }
                }
                else
                {
                    throw new Exception("ViewDetails object is null.");
                }

            }
            catch (Exception ex)
            {
                bresult = false;
                MainUserControl.LogError("EmailHopView", "LoadViewDetails", ex);
            }

            // Setting these to null only drops the local references. The caller's object is not
            // affected.
            p_viewDetails = null;
            strTransportMsgHeaders = null;
            strDomainName = null;
            arrData = null;
            arrEmailDetails = null;

            return bresult;
        }

        #region Map Methods

        /// <summary>
        /// Loads marker and legend settings from the encrypted XML file at
        /// MessageClass.MAP.XML_MAP_File_PATH, but only when the map is enabled.
        /// </summary>
        private void ReadMAPSettings()
        {
            MainUserControl.LogInfo("EmailHopView", " ReadMAPSettings ", "---IN ReadMAPSettings");

            try
            {
                if (!MessageClass.ShowMAPContrl) return;
                // Once the dictionary exists, even when empty, later calls return here.
                // DisposeMembers is the only shown place that sets it back to null.
                if (map_Settings != null) return;

                // Created before the file check, so a missing or unreadable file leaves an empty
                // dictionary that later loads do not re-read.
                map_Settings = new Dictionary<Node, MAPSettings>();

                if (!System.IO.File.Exists(MessageClass.MAP.XML_MAP_File_PATH))
                {
                    throw new Exception("Unable to find MAP Setting xml file at location:'" + MessageClass.MAP.XML_MAP_File_PATH + "'");
                }

                FileProtection fileProtection = new FileProtection();
                // The file is stored encrypted, and FileProtection returns its plain XML text.
                string strMap_XMLContent = fileProtection.DecryptXMLFile(MessageClass.MAP.XML_MAP_File_PATH);

                if (!string.IsNullOrEmpty(strMap_XMLContent))
                {
                    XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    // A null resolver stops LoadXml from fetching external DTDs or entities.
                    xmlDoc.XmlResolver = null;

                    xmlDoc.LoadXml(strMap_XMLContent);

                    XmlNodeList hidelist = xmlDoc.GetElementsByTagName(MessageClass.MAP.TAG_NAME);
                    // Properties are read only when at least one TAG_NAME element exists. They are
                    // then taken from the whole document, not just from inside those elements.
                    if (hidelist != null && hidelist.Count > 0)
                    {
                        XmlNodeList childList = xmlDoc.GetElementsByTagName(MessageClass.MAP.Property);
                        if (childList != null && childList.Count > 0)
                        {
                            foreach (XmlNode childNode in childList)
                            {
                                MAPSettings settings = new MAPSettings();

                                string strKeyName = null;
                                string strValue = null;
                                string strName = null;

                                // A missing attribute leaves the matching string null.
                                if (childNode.Attributes[MessageClass.MAP.key] != null)
                                    strKeyName = childNode.Attributes[MessageClass.MAP.key].Value;

                                if (childNode.Attributes[MessageClass.MAP.value] != null)
                                    strValue = childNode.Attributes[MessageClass.MAP.value].Value;

                                if (childNode.Attributes[MessageClass.MAP.Name] != null)
                                    strName = childNode.Attributes[MessageClass.MAP.Name].Value;

                                MAPNode node = new MAPNode();
                                node.Image_Name = strValue;
                                node.Name = strName;

                                settings.node = node;

                                // Keys must match exactly, including the space in the hop-server
                                // key. An unknown or missing key leaves settings.Key at its
                                // default value.
                                switch (strKeyName)
                                {
                                    case "Image_Anonymous_Proxy":
                                        settings.Key = Node.Image_Anonymous_Proxy;
                                        break;
                                    case "Image_Hop Server":
                                        settings.Key = Node.Image_Hop_Server;
                                        break;

                                    case "Image_Source_IP":
                                        settings.Key = Node.Image_Source_IP;
                                        break;
                                    case "Image_Destination_IP":
                                        settings.Key = Node.Image_Destination_IP;
                                        break;

                                }

                                // Dictionary.Add throws on a repeated key. The catch then stops
                                // the loop, and only the entries added before it remain.
                                map_Settings.Add(settings.Key, settings);
                                
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " ReadMAPSettings ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " ReadMAPSettings ", "---OUT ReadMAPSettings");

        }

        /// <summary>
        /// Only acts when the map is enabled.
        /// </summary>
        private void ClearMap()
        {
            try
            {
                if (MessageClass.ShowMAPContrl)
                {
                    if(panel_MAP.Controls.Count>0)
                    {
                        // The children are copied out and the collection is cleared before
                        // disposing them. Disposing a child removes it from its parent's Controls,
                        // which would change the collection while it is being walked.
                        Control[] oldControls = new Control[panel_MAP.Controls.Count];
                        panel_MAP.Controls.CopyTo(oldControls, 0);
                        panel_MAP.Controls.Clear();
                        foreach (Control oldControl in oldControls) oldControl.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " ClearMap ", ex);
            }
        }

        #endregion

        /// <summary>
        /// When called from another thread it runs itself again on the UI thread through Invoke,
        /// because grid rows may only change on the thread that owns the control.
        /// </summary>
        private void ClearRows()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new NoParamDelegate(ClearRows));
                }
                else
                {
                    if (dgv_HopsControl.Rows.Count > 0)
                    {
                        dgv_HopsControl.Rows.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "ClearRows", ex);
            }
        }

        /// <summary>
        /// Headers are found by column Name. An unknown name throws, and the catch leaves the
        /// remaining headers unchanged.
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new NoParamDelegate(OnLanguageChanged));
                }
                else
                {
                    //---Update Language
                    dgv_HopsControl.Columns["colFrom"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.FROM;
                    dgv_HopsControl.Columns["ColHopImage"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.HOPIMAGE;
                    dgv_HopsControl.Columns["colImageArrow"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.IMAGEARROW;
                    dgv_HopsControl.Columns["colServer2"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.SERVER2;
                    dgv_HopsControl.Columns["colTime"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.TIME;
                    dgv_HopsControl.Columns["colTo"].HeaderText = ResourceFetcher.EmailHopGridColDispNames.TO;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "OnLanguageChanged", ex);
            }
        }

        /// <summary>
        /// Unlike ClearRows, this does not marshal to the UI thread, so it must be called on that
        /// thread.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                //----Clear Rows
                if (dgv_HopsControl.Rows.Count > 0)
                {
                    dgv_HopsControl.Rows.Clear();
                }

                ClearMap();

                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "ResetControl", ex);
            }
        }

        /// <summary>
        /// Delegate shape used with Invoke to run ClearRows and OnLanguageChanged again on the UI
        /// thread.
        /// </summary>
        private delegate void NoParamDelegate();

        /// <summary>
        /// Matches AddRow so that Invoke can carry its bool result back to the calling thread.
        /// </summary>
        private delegate bool AddRowDelegate(EmailHopViewPresenter.EmailHopDetails p_EmailHopDetails);

        private bool AddRow(EmailHopViewPresenter.EmailHopDetails p_EmailHopDetails)
        {
            bool bresult = false;
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run AddRow and returns its boxed bool,
                    // which is cast back here.
                    bresult = (bool)Invoke(new AddRowDelegate(AddRow), new object[] { p_EmailHopDetails });
                }
                else
                {
                    // Values follow the column order: hop image, SourceIP under From, arrow image,
                    // server image, DestinationIP under To, then Time. The image cells reuse the
                    // images the designer set on the columns.
                    int index = dgv_HopsControl.Rows.Add(ColHopImage.Image, p_EmailHopDetails.SourceIP, colImageArrow.Image, colServer2.Image, p_EmailHopDetails.DestinationIP, p_EmailHopDetails.Time);
                    // The arrow cell is centred row by row, overriding the left alignment of
                    // RowsDefaultCellStyle.
                    dgv_HopsControl.Rows[index].Cells["colImageArrow"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    bresult = true;
                }
            }
            catch (Exception ex)
            {

                bresult = false;
                MainUserControl.LogError("EmailHopView", "AddRow", ex);
            }
            finally
            {
                p_EmailHopDetails = null;
            }

            return bresult;
        }



        #region Map

        /// <summary>
        /// One located point on the route: an IP and its coordinates. Zero coordinates mean the IP
        /// was not located.
        /// </summary>
        private class Details
        {
            public string IPAddress;
            public double Latitude;
            public double Longitude;

            public Details()
            {
                Latitude = 0.0;
                Longitude = 0.0;
            }
        }

        /// <summary>
        /// Signature for OnGetIPDetails handlers: given an IP string, return its IPDetails or null.
        /// </summary>
        public delegate IPDetails GetIPDetails(string IP);

        /// <summary>
        /// Shared by both phases of GenerateMap and drained to empty on a normal run. An exception
        /// before the drain leaves its points to be read first by the next run.
        /// </summary>
        private Queue<Details> HopDetailsQ;

        /// <summary>
        /// Takes the EmailHopDetails list in grid order and draws one route segment between each
        /// pair of consecutive located points.
        /// </summary>
        private void GenerateMap(ArrayList objEmailHopDetails)
        {
            MainUserControl.LogInfo("EmailHopView", " GenerateMap ", "---IN GenerateMap");

            List<MapEntry> listOfEntries = null;
            
            try
            {
                listOfEntries = new List<MapEntry>();
                string strLastIPAddress = null;

                for (int i=0; i<objEmailHopDetails.Count;i++)
                {
                    EmailHopViewPresenter.EmailHopDetails eachItem = (EmailHopViewPresenter.EmailHopDetails) objEmailHopDetails[i];

                    double lat = 0, lng = 0;

                    // A hop's source is skipped when it equals the previous hop's destination.
                    // Hops S→A and A→B therefore queue S, A, B rather than A twice.
                    if(strLastIPAddress == null || strLastIPAddress != eachItem.SourceIP )
                    {
                        GetIPLAt_Long(eachItem.SourceIP, out lat, out lng);
                        // A point is queued only when both coordinates are non-zero. An unresolved
                        // IP, or one lying exactly on the equator or prime meridian, is left off
                        // the map, and its neighbours are joined directly.
                        if (lat != 0 && lng != 0)
                        {
                            Details newPoints = new Details();
                            newPoints.IPAddress = eachItem.SourceIP;
                            newPoints.Latitude = lat;
                            newPoints.Longitude = lng;
                            HopDetailsQ.Enqueue(newPoints);
                        }
                    }

                    GetIPLAt_Long(eachItem.DestinationIP, out lat, out lng);

                    if (lat != 0 && lng != 0)
                    {
                        Details newPoints = new Details();
                        newPoints.IPAddress = eachItem.DestinationIP;
                        newPoints.Latitude = lat;
                        newPoints.Longitude = lng;
                        HopDetailsQ.Enqueue(newPoints);
                    }

                    strLastIPAddress = eachItem.DestinationIP;
                }

                Details dqueue = null;

                // Each pass reuses the previous destination as the new source. Queued points A, B,
                // C give segments A→B and B→C, while a single point A gives one entry with a
                // source marker and no route.
                while (HopDetailsQ.Count > 0)
                {
                    Details source = null;
                    Details destination = null;

                    // Is it the first time?
                    if (dqueue == null)
                        source = HopDetailsQ.Dequeue();
                    else
                        source = dqueue;

                    // destination stays null only when the queue is already empty, which also ends
                    // the loop.
                    if (HopDetailsQ.Count > 0)
                        destination = HopDetailsQ.Dequeue();

                    MapEntry entry = GernerateMarkers(source, destination);

                    if (entry != null)
                        listOfEntries.Add(entry);

                    dqueue = destination;

                }

                // Order matters: setMapSettings creates map_Params, setMapKeys then adds the
                // legend to it, and only after that is the control built from it.
                setMapSettings(listOfEntries, out this.map_Params);

                setMapKeys(ref map_Params);
                MapGneration(map_Params);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError( "EmailHopView", " GenerateMap " , ex );
            }

            MainUserControl.LogInfo("EmailHopView", " GenerateMap ", "---OUT GenerateMap");
        }

        /// <summary>
        /// Variant that looks up both IPs itself and uses bitmap markers. It returns null when the
        /// source has no coordinates, and a source-only entry when the destination has none.
        /// </summary>
        private MapEntry GernerateMarkers_(string psource, string pDestination)
        {
            MainUserControl.LogInfo("EmailHopView", " GernerateMarkers ", "---IN GernerateMarkers");
            MapEntry entry = null;

            double source_lat = 0, source_long = 0;
            double destination_lat = 0, destination_long = 0;

            try
            {
                GetIPLAt_Long(psource, out source_lat, out source_long);

                if (source_lat != 0 && source_long != 0)
                {

                    entry = new MapEntry();

                    entry.SourceNode.MarkerPoint = new Points(source_lat, source_long);
                    entry.SourceNode.Tag = psource;
                    entry.SourceNode.bUseBitMap = true;
                    Marker dest = new Marker();

                    GetIPLAt_Long(pDestination, out destination_lat, out destination_long);

                    if (destination_lat != 0 && destination_long != 0)
                    {

                        dest.MarkerPoint = new Points(destination_lat, destination_long);
                        dest.bUseBitMap = true;

                        Route r = new Route();
                        r.RouteColor = Color.DarkOrange;
                        r.RouteWidth = 2f;

                        GMapRouteTag gRoute = new GMapRouteTag();


                        entry.DestinationNodes.Add(dest, r);

                    }

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " GernerateMarkers ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " GernerateMarkers ", "---OUT GernerateMarkers");
            return entry;
        }

        /// <summary>
        /// Builds one MapEntry from points already located. The source marker is always set. A
        /// destination marker with a dark-orange route of width 2 is added only when pDestination
        /// is non-null with non-zero coordinates.
        /// </summary>
        private MapEntry GernerateMarkers(Details psource, Details pDestination)
        {
            MainUserControl.LogInfo("EmailHopView", " GernerateMarkers ", "---IN GernerateMarkers");
            MapEntry entry = null;

            try
            {
              
                    entry = new MapEntry();

                    entry.SourceNode.MarkerPoint = new Points(psource.Latitude, psource.Longitude );
                    entry.SourceNode.Tag = psource.IPAddress;
                    entry.SourceNode.bUseBitMap = false;
                    entry.SourceNode.markerType = SysMarkerType.Others;
                    Marker dest = new Marker();

               if (pDestination != null && pDestination.Latitude !=0 && pDestination.Longitude !=0)
               {

                        dest.MarkerPoint = new Points(pDestination.Latitude, pDestination.Longitude);
                        dest.bUseBitMap = false;
                        dest.markerType = SysMarkerType.Others;
                        Route r = new Route();
                        r.RouteColor = Color.DarkOrange;
                        r.RouteWidth = 2f;

                        GMapRouteTag gRoute = new GMapRouteTag();


                        // The route is stored as the value for its destination marker in
                        // DestinationNodes.
                        entry.DestinationNodes.Add(dest, r);

               }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " GernerateMarkers ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " GernerateMarkers ", "---OUT GernerateMarkers");
            return entry;
        }

        private void GetIPLAt_Long(string pIP, out double pLatitude, out double pLongitude)
        {
            MainUserControl.LogInfo("EmailHopView", " GetIPLAt_Long ", "---IN GetIPLAt_Long");

            // Both outputs start at zero, so callers can treat zero as not found.
            pLongitude = pLatitude = 0;
            IPDetails iPDetails = null;
            try
            {
                if (OnGetIPDetails != null) iPDetails = OnGetIPDetails(pIP);

                if (iPDetails != null)
                {
                    // Longitude is converted first. If latitude then fails to convert, longitude
                    // keeps its value but latitude stays zero, and the callers' both-non-zero test
                    // still rejects the point.
                    pLongitude = Convert.ToDouble(iPDetails.Longitude);
                    pLatitude = Convert.ToDouble(iPDetails.Latitude);
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " GetIPLAt_Long ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " GetIPLAt_Long ", "---OUT GetIPLAt_Long");

        }

        /// <summary>
        /// Builds a fresh GMapControl from the parameters and docks it into panel_MAP.
        /// LoadViewDetails has already removed the previous one through ClearMap.
        /// </summary>
        private void MapGneration(GMapParams map_Params)
        {
            MainUserControl.LogInfo("EmailHopView", " MapGneration ", "---IN MapGneration");
            try
            {
                mapControl = new GMapControl(map_Params);
                mapControl.Dock = DockStyle.Fill;

                // DoubleBuffered is protected on Control, so it is set through reflection to cut
                // flicker while the map redraws.
                typeof(GMapControl).InvokeMember("DoubleBuffered",
                        BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null,
                        mapControl, new object[] { true });
                // Add the interactive control to the Controls collection
                panel_MAP.Controls.Add(mapControl);
      
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " MapGneration ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " MapGneration ", "---OUT MapGneration");
        }

        /// <summary>
        /// Adds one legend key named after the hop-server entry of map_Settings. If that entry is
        /// missing, the lookup throws and no key is added.
        /// </summary>
        private void setMapKeys(ref GMapParams map_Params)
        {
            MainUserControl.LogInfo("EmailHopView", " setMapKeys ", "---IN setMapKeys");

            MapKey key = null;

            try
            { 

            key = new MapKey();
            key.KeyName = map_Settings[Node.Image_Hop_Server].node.Name;
            key.keyType = KeyType.Others;
            key.KeyColor = Color.MidnightBlue;

            map_Params.map_KeyList.Add(key);

                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " setMapKeys ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " setMapKeys ", "---OUT setMapKeys");
        }

        /// <summary>
        /// Adds a single statistics entry with the property name Mails to the given parameters.
        /// </summary>
        private void statesticSetting(ref GMapParams map_Params)
        {
            MainUserControl.LogInfo("EmailHopView", " statesticSetting ", "---IN statesticSetting");
            Statestics statestic = null;
            try
            {
                // initialize statestic set properties
                statestic = new Statestics();
                statestic.PropertyName = "Mails";
                map_Params.StatesticsList.Add(statestic);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " statesticSetting ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " statesticSetting ", "---OUT statesticSetting");
        }
        private void setMapSettings(List<MapEntry> listEntries,out GMapParams map_Params)
        {
            MainUserControl.LogInfo("EmailHopView", " setMapSettings ", "---IN setMapSettings");
                // Assigned before the try so that the out parameter is set on every path,
                // including when a later line throws.
                map_Params = new GMapParams();

            try
            {
                map_Params.mapProvider = SysMapProvider.GMap;
                map_Params.accessMode = SysAccessMode.ServerAndCache;
                map_Params.MapEntries = listEntries;
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopView", " setMapSettings ", ex);
            }

            MainUserControl.LogInfo("EmailHopView", " setMapSettings ", "---OUT setMapSettings");
        }

        #endregion

        /// <summary>
        /// Applies the map visibility rule when the control loads.
        /// </summary>
        private void EmailHopView_Load(object sender, EventArgs e)
        {
            HideMAP();
        }
    }
}
