/*
 * Shows on a map where a JPEG item was taken, using the GPS latitude and longitude text in its
 * JpegImageProperties. LoadViewDetails accepts a DocumentItem or an Attachment and then calls
 * GenerateMap, which runs GernerateMarkers, setMapSettings, setMapKeys and MapGneration in that
 * order. Those steps build one marker and one key into the shared map_Params field, then dock a
 * new GMapControl in panel_MAP. Before each load the panel is hidden when
 * MessageClass.ShowMAPContrl is off, map settings are read from an XML file once, and any earlier
 * map control is removed. When GPS data is missing, panel_MAP shows MessageClass.PreviewImage
 * instead.
 */
using MapControl.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using TORTEZA.MailExaminerCommon;
using System.Xml;
using TORTEZA.SysMessagingItems;
using System.Text.RegularExpressions;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class GPSLocation : ViewUserControl
    {
        /// <summary>
        /// Parameters of the last map built; GenerateMap replaces them through setMapSettings's out
        /// argument on every load.
        /// </summary>
        private GMapParams map_Params = null;
        /// <summary>
        /// The map control currently hosted in panel_MAP, replaced on every successful MapGneration
        /// and disposed in DisposeMembers.
        /// </summary>
        private MapControl.GMapControl mapControl = null;
        /// <summary>
        /// Filled once by ReadMAPSettings; a non-null value, even an empty dictionary, stops later
        /// calls from reading the file again.
        /// </summary>
        private Dictionary<Node, MAPSettings> map_Settings = null;
        /// <summary>
        /// Matches degrees (digits with optional sign characters), minutes, seconds (digits with
        /// '.' or ','), then at least one separator character and optional compass letters. For
        /// example, 12 deg 30' 36.00" N gives deg 12, min 30, sec 36.00 and pos N. Text that ends
        /// straight after the seconds digits does not match, because the final separator needs at
        /// least one character.
        /// </summary>
        private static readonly Regex Parser = new Regex(@"^(?<deg>[-+0-9]+)[^0-9]+(?<min>[0-9]+)[^0-9]+(?<sec>[0-9.,]+)[^0-9.,ENSW]+(?<pos>[ENSW]*)$");
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_MAP;

        public GPSLocation()
        {
            InitializeComponent();
        }
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new GpsLocationPresenter();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), "createPresenter", e);
            }
        }
        /// <summary>
        /// Returns false only when the JPEG properties lack latitude or longitude, or when the
        /// argument is neither a DocumentItem nor an Attachment. It returns true in every other
        /// path, including non-JPEG metadata and a caught exception, both of which leave the
        /// no-preview image showing.
        /// </summary>
        internal override bool LoadViewDetails(object p_gMapParams)
        {
            try
            {
                // These three steps run before any map is built, so a map from the previous item
                // is removed even when the new item ends up with no preview.
                HideMAP();
                ReadMAPSettings();
                ClearMap();
                if (p_gMapParams is DocumentItem)
                {
                    DocumentItem objAttachment = p_gMapParams as DocumentItem;
                    if (objAttachment.MetaData is JpegImageProperties)
                    {
                        JpegImageProperties objJpegImageProperties = (objAttachment.MetaData as JpegImageProperties);
                        // Both strings must be present because ParseLatLonValue calls StartsWith
                        // on them and would fail on null.
                        if (string.IsNullOrEmpty(objJpegImageProperties.GPSLatitude) || string.IsNullOrEmpty(objJpegImageProperties.GPSLongitude))
                        {
                            SetNoPreviewAvailbleImage();
                            return false;  // Return not load do to invalid information
                        }
                        GenerateMap(objJpegImageProperties);

                    }
                    else
                    {
                        SetNoPreviewAvailbleImage();
                    }
                }
                else if (p_gMapParams is Attachment)
                {
                    Attachment objAttachment = p_gMapParams as Attachment;
                    if (objAttachment.FileMetaDataProperties is JpegImageProperties)
                    {
                        JpegImageProperties objJpegImageProperties = (objAttachment.FileMetaDataProperties as JpegImageProperties);
                        if (string.IsNullOrEmpty(objJpegImageProperties.GPSLatitude) || string.IsNullOrEmpty(objJpegImageProperties.GPSLongitude))
                        {
                            SetNoPreviewAvailbleImage();
                            return false;// Return not load do to invalid information
                        }
                        GenerateMap(objJpegImageProperties);

                    }
                    else
                    {
                        SetNoPreviewAvailbleImage();
                    }
                }
                else
                {
                    SetNoPreviewAvailbleImage();
                    return false;
                }
            }
            catch (Exception e)
            {
                SetNoPreviewAvailbleImage();
                MainUserControl.LogError(nameof(GPSLocation), "LoadViewDetails", e);
            }
            return true;
        }
        private void SetNoPreviewAvailbleImage()
        {
            // Stretched to fill the panel by the BackgroundImageLayout set in InitializeComponent.
            panel_MAP.BackgroundImage = MessageClass.PreviewImage;
        }
        internal override void ResetControl()
        {
            try
            {
                base.ResetControl();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), "ResetControl", e);
            }
        }
        private void HideMAP()
        {
            try
            {
                // Only hides the panel and never shows it again. Once the flag is off, ClearMap
                // skips clearing, yet GenerateMap still adds controls to the hidden panel.
                if (!MessageClass.ShowMAPContrl)
                {
                    panel_MAP.Hide();
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " HideMAP ", e);
            }
        }
        /// <summary>
        /// Reads the MAP_Settings.
        /// </summary>
        private void ReadMAPSettings()
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " ReadMAPSettings ", "---IN ReadMAPSettings");
            try
            {
                // The dictionary is created before the file check. If the file is missing or
                // unreadable, the logged exception leaves it empty and the read is not retried for
                // the life of this control.
                if (!MessageClass.ShowMAPContrl)
                    return;
                if (map_Settings != null)
                    return;
                map_Settings = new Dictionary<Node, MAPSettings>();
                if (!System.IO.File.Exists(MessageClass.MAP.XML_MAP_File_PATH))
                {
                    throw new Exception("Unable to find MAP Setting xml file at location:'" + MessageClass.MAP.XML_MAP_File_PATH + "'"); ;
                }
                FileProtection objFileProtection = new FileProtection();
                // An empty result from DecryptXMLFile skips parsing and leaves map_Settings empty.
                string stringMAP_XML = objFileProtection.DecryptXMLFile(MessageClass.MAP.XML_MAP_File_PATH);
                if (!string.IsNullOrEmpty(stringMAP_XML))
                {
                    XmlDocument objXmlDocument = new XmlDocument();
                    objXmlDocument.LoadXml(stringMAP_XML);
                    //Reading section
                    XmlNodeList xmlNodeListSection = objXmlDocument.GetElementsByTagName(MessageClass.MAP.TAG_NAME);
                    // The section tag is only tested for presence. The property elements below are
                    // searched across the whole document, not only inside that section.
                    if (xmlNodeListSection != null && xmlNodeListSection.Count > 0)
                    {
                        XmlNodeList xmlNodeListProperty = objXmlDocument.GetElementsByTagName(MessageClass.MAP.Property);
                        if (xmlNodeListProperty != null && xmlNodeListProperty.Count > 0)
                        {
                            foreach (XmlNode xmlNode in xmlNodeListProperty)
                            {
                                MAPSettings objMAPSettings = new MAPSettings();

                                string stringKey = null;
                                string stringValue = null;
                                string stringName = null;
                                if (xmlNode.Attributes[MessageClass.MAP.key] != null)
                                    stringKey = xmlNode.Attributes[MessageClass.MAP.key].Value;
                                if (xmlNode.Attributes[MessageClass.MAP.value] != null)
                                    stringValue = xmlNode.Attributes[MessageClass.MAP.value].Value;
                                if (xmlNode.Attributes[MessageClass.MAP.Name] != null)
                                    stringName = xmlNode.Attributes[MessageClass.MAP.Name].Value;


                                MAPNode objMAPNode = new MAPNode();
                                objMAPNode.Image_Name = stringValue;
                                objMAPNode.Name = stringName;
                                objMAPSettings.node = objMAPNode;
                                // A key matching none of the cases leaves Key at whatever
                                // MAPSettings sets by default. The XML string for the hop server
                                // contains a space, unlike the Node member name.
                                switch (stringKey)
                                {
                                    case "Image_Anonymous_Proxy":
                                        objMAPSettings.Key = Node.Image_Anonymous_Proxy;
                                        break;
                                    case "Image_Hop Server":
                                        objMAPSettings.Key = Node.Image_Hop_Server;
                                        break;
                                    case "Image_Source_IP":
                                        objMAPSettings.Key = Node.Image_Source_IP;
                                        break;
                                    case "Image_Destination_IP":
                                        objMAPSettings.Key = Node.Image_Destination_IP;
                                        break;
                                }
                                // Dictionary.Add throws on a repeated key, for example two
                                // property elements with the same key or two unmatched keys. The
                                // outer catch then logs it and stops the loop, keeping the entries
                                // already added.
                                map_Settings.Add(objMAPSettings.Key, objMAPSettings);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " ReadMAPSettings ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " ReadMAPSettings ", "---OUT ReadMAPSettings");
        }
        private void ClearMap()
        {
            try
            {
                // Removing earlier controls keeps at most one map in the docked panel. The removed
                // GMapControl is still referenced by mapControl until the next build replaces it.
                if (MessageClass.ShowMAPContrl)
                {
                    if (panel_MAP.Controls.Count > 0)
                        panel_MAP.Controls.Clear();
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " ClearMap ", e);
            }
        }
        /// <summary>
        /// One map entry per image. Any exception, including a rethrown parse failure from
        /// GernerateMarkers, is logged here, and then no map control is added for this item.
        /// </summary>
        private void GenerateMap(JpegImageProperties objJpegImageProperties)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " GenerateMap ", "---IN GenerateMap");
            List<MapEntry> ListMapEntry = null;
            try
            {
                ListMapEntry = new List<MapEntry>();
                MapEntry objMapEntry = GernerateMarkers(objJpegImageProperties);
                ListMapEntry.Add(objMapEntry);

                // The out argument writes straight into the map_Params field, which setMapKeys
                // then changes by ref and MapGneration reads.
                setMapSettings(ListMapEntry, out map_Params);
                setMapKeys(ref map_Params, objJpegImageProperties.FileName);

                MapGneration(map_Params);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " GenerateMap ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " GenerateMap ", "---OUT GenerateMap");
        }
        private void MapGneration(GMapParams map_Params)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " MapGneration ", "---IN MapGneration");
            try
            {
                mapControl = new MapControl.GMapControl(map_Params);
                mapControl.Dock = DockStyle.Fill;
                // DoubleBuffered is a protected Control property, so it is set through reflection
                // with NonPublic binding to turn on double-buffered painting for the map.
                typeof(MapControl.GMapControl).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, mapControl, new object[] { true });
                panel_MAP.Controls.Add(mapControl);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " MapGneration ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " MapGneration ", "---OUT MapGneration");

        }

        /// <summary>
        /// Adds one red graphical key labelled with the image's file name to
        /// map_Params.map_KeyList.
        /// </summary>
        private void setMapKeys(ref GMapParams map_Params, string KeyName)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " setMapKeys ", "---IN setMapKeys");
            MapKey objMapKey = null;
            try
            {
                objMapKey = new MapKey();
                objMapKey.keyType = KeyType.Graphical;
                objMapKey.KeyColor = System.Drawing.Color.Red;
                objMapKey.KeyName = KeyName;
                map_Params.map_KeyList.Add(objMapKey);
                objMapKey = null;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " setMapKeys ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " setMapKeys ", "---OUT setMapKeys");
        }
        /// <summary>
        /// Adds a single statistics entry named "Location" to map_Params.StatesticsList.
        /// </summary>
        private void statesticSetting(ref GMapParams map_Params)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " statesticSetting ", "---IN statesticSetting");
            Statestics objStatestics = null;
            try
            {
                objStatestics = new Statestics();
                objStatestics.PropertyName = "Location";
                map_Params.StatesticsList.Add(objStatestics);

            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " statesticSetting ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " statesticSetting ", "---OUT statesticSetting");
        }
        private void setMapSettings(List<MapEntry> listEntries, out GMapParams map_Params)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " setMapSettings ", "---IN setMapSettings");
            // Created before the try, so callers always receive a new GMapParams even if setting a
            // property fails. Each call uses Google Maps in local access mode.
            map_Params = new GMapParams();
            try
            {
                map_Params.mapProvider = SysMapProvider.GoogleMap;
                map_Params.accessMode = SysAccessMode.Local;
                map_Params.MapEntries = listEntries;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " setMapSettings ", e);
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " setMapSettings ", "---OUT setMapSettings");
        }

        /// <summary>
        /// Unlike the other steps, this method rethrows after logging, so GenerateMap stops before
        /// creating map parameters for an unparsable position.
        /// </summary>
        private MapEntry GernerateMarkers(JpegImageProperties p_JpegImageProperties)
        {
            MainUserControl.LogInfo(nameof(GPSLocation), " GernerateMarkers ", "---IN GernerateMarkers");
            MapEntry mapEntry = null;
            try
            {
                mapEntry = new MapEntry();

                double latitude = ParseLatLonValue(p_JpegImageProperties.GPSLatitude);
                // The sign comes from the reference text, not from the regex's pos group. A
                // reference containing "south" in any letter case negates the value, so 12.51
                // becomes -12.51; longitude does the same with "west".
                if (!string.IsNullOrEmpty(p_JpegImageProperties.GPSLatitudeRef) && p_JpegImageProperties.GPSLatitudeRef.ToLower().Contains("south")) latitude = -latitude;
                double longitude = ParseLatLonValue(p_JpegImageProperties.GPSLongitude);
                if (!string.IsNullOrEmpty(p_JpegImageProperties.GPSLongitudeRef) && p_JpegImageProperties.GPSLongitudeRef.ToLower().Contains("west")) longitude = -longitude;

                mapEntry.SourceNode.MarkerPoint = new Points(latitude, longitude);
                mapEntry.SourceNode.bUseBitMap = false;
                mapEntry.SourceNode.markerType = SysMarkerType.Yellow;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), " GernerateMarkers ", e);
                throw;
            }
            MainUserControl.LogInfo(nameof(GPSLocation), " GernerateMarkers ", "---OUT GernerateMarkers");
            return mapEntry;
        }
        /// <summary>
        /// Tests conversion into decimal for the specified value (works for both latitude and longitude values).
        /// </summary>
        public double ParseLatLonValue(string value)
        {
            // A value wrapped in double quotes is unwrapped, and each doubled quote inside is
            // turned back into a single quote before matching.
            if (value.StartsWith("\"") && value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
            }

            Match match = Parser.Match(value);

            if (!match.Success)
            {
                throw new System.ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, "Lat/long value of '{0}' is not recognised", value));
            }

            // double.Parse uses the current culture, so how the seconds' '.' or ',' is read
            // depends on that culture.
            double deg = double.Parse(match.Groups["deg"].Value);
            double min = double.Parse(match.Groups["min"].Value);
            double sec = double.Parse(match.Groups["sec"].Value);
            // The result is degrees plus minutes/60 plus seconds/3600. For 12, 30 and 36.00 this
            // gives 12 + 0.5 + 0.01 = 12.51.
            double d = deg + (min / 60.0f) + (sec / 3600.0f);

            return d;
        }
        #region Disposing
        /// <summary>
        ///   Dispose all member of the class.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Disposes the current map first. The loop below then disposes every control still
                // in the panel, which can include the same map control.
                if (mapControl != null)
                {
                    mapControl.Dispose();
                    mapControl = null;
                }
                map_Params = null;
                map_Settings = null;

                if (panel_MAP != null && panel_MAP.Controls != null)
                {
                    if (panel_MAP.Controls.Count > 0)
                    {
                        try
                        {
                            // Exceptions inside the loop are logged separately, so panel_MAP is
                            // still set to null afterwards.
                            foreach (Control objControl in panel_MAP.Controls)
                            {
                                if (objControl != null)
                                {
                                    objControl.Dispose();
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MainUserControl.LogError(nameof(GPSLocation), "  DisposeMembers", e);
                        }
                    }

                    panel_MAP = null;
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), "  DisposeMembers", e);
            }
        }

        /// <summary>
        /// This procedure is used to do clean up of all managed and unmanaged resources used here.
        /// </summary>
        /// <param name="disposing">Boolean indicating whether the object is being disposed from either finalize or dispose method.</param>

        protected override void Dispose(bool disposing)
        {
            // Designer components are released first, then the map members, then the base control.
            // A failure in DisposeMembers is logged so that base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(nameof(GPSLocation), "  Dispose", e);
            }
            base.Dispose(disposing);
        }
        #endregion Disposing

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_MAP = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel_MAP
            // 
            this.panel_MAP.BackColor = System.Drawing.Color.White;
            this.panel_MAP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_MAP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_MAP.Location = new System.Drawing.Point(0, 0);
            this.panel_MAP.Margin = new System.Windows.Forms.Padding(0);
            this.panel_MAP.Name = "panel_MAP";
            this.panel_MAP.Size = new System.Drawing.Size(1046, 555);
            this.panel_MAP.TabIndex = 0;
            // 
            // GPSLocation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel_MAP);
            this.Name = "GPSLocation";
            this.Size = new System.Drawing.Size(1046, 555);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
