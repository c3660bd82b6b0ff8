/*
 * Draws map entries straight onto the control's surface, with no tiles. OnPaint collects every
 * marker that has a position through AllMarkers and takes their latitude/longitude box with
 * MarkerBounds. Project then scales that box to fit the client area inside a margin and places
 * each point. Routes are drawn first as arrowed lines, then the markers and their labels on top,
 * then the legend in the lower left. All drawing reads m_objParams, which is fixed at
 * construction; ResizeRedraw makes each resize repaint and refit the whole view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MapControl.Classes;

namespace MapControl
{
    /// <summary>
    /// Shows map entries on a plain panel: every marker at its latitude/longitude (the view is fitted to the
    /// markers), a line in the route's colour and width from each source to its destinations, the markers'
    /// labels, the legend and the statistics. No tiles and no network.
    /// </summary>
    public class GMapControl : UserControl
    {
        /// <summary>
        /// Pixels kept clear on each side of the fitted area; Project subtracts it twice from each
        /// dimension.
        /// </summary>
        private const int MARGIN = 80;
        private const int MARKER_SIZE = 10;
        /// <summary>
        /// Not null: the constructor puts an empty GMapParams in place of a null argument.
        /// </summary>
        private readonly GMapParams m_objParams;

        public GMapControl(GMapParams p_objParams)
        {
            m_objParams = p_objParams ?? new GMapParams();
            BackColor = Color.FromArgb(170, 211, 223);
            // Makes a resize repaint the whole control, so the fit is recomputed for the new size.
            ResizeRedraw = true;
        }

        /// <summary>
        /// The markers of all entries: sources and destinations.
        /// </summary>
        private IEnumerable<Marker> AllMarkers()
        {
            // A null MapEntries list counts as empty and null entries are skipped. A marker that
            // appears in several entries is yielded once for each appearance.
            foreach (MapEntry l_objEntry in m_objParams.MapEntries ?? new List<MapEntry>())
            {
                if (l_objEntry == null)
                    continue;
                if (l_objEntry.SourceNode != null && l_objEntry.SourceNode.MarkerPoint != null)
                    yield return l_objEntry.SourceNode;
                foreach (Marker l_objDestination in l_objEntry.DestinationNodes.Keys)
                    if (l_objDestination.MarkerPoint != null)
                        yield return l_objDestination;
            }
        }

        /// <summary>
        /// Projects latitude/longitude (equirectangular) into the client area, fitted to the markers' bounds.
        /// </summary>
        internal PointF Project(Points p_objPoint, RectangleF p_rctBounds)
        {
            // Math.Max keeps the fitted area at least 1 pixel wide and high when the control is
            // smaller than the two margins.
            float l_fltWidth = Math.Max(1, ClientSize.Width - 2 * MARGIN);
            float l_fltHeight = Math.Max(1, ClientSize.Height - 2 * MARGIN);
            // One scale serves both axes, so the smaller factor wins and the shape is kept. Spans
            // are taken as at least 1 degree, so a single marker does not divide by zero. Example:
            // a 560x360 client gives a 400x200 area; with a box 20 degrees wide and 5 high,
            // min(400/20, 200/5) = 20 pixels per degree.
            float l_fltScale = Math.Min(l_fltWidth / Math.Max(p_rctBounds.Width, 1f), l_fltHeight / Math.Max(p_rctBounds.Height, 1f));
            // The box centre goes to the area centre, and x grows with longitude. Example: with a
            // box Left 0 and Width 20 and a scale of 20, longitude 15 gives 80 + 200 + (15 - 10) *
            // 20 = 380.
            float l_fltX = MARGIN + l_fltWidth / 2 + ((float)p_objPoint.Lng - (p_rctBounds.Left + p_rctBounds.Width / 2)) * l_fltScale;
            // Screen y grows downward while latitude grows northward, hence the minus. The box's
            // Top is its minimum latitude.
            float l_fltY = MARGIN + l_fltHeight / 2 - ((float)p_objPoint.Lat - (p_rctBounds.Top + p_rctBounds.Height / 2)) * l_fltScale;
            return new PointF(l_fltX, l_fltY);
        }

        private RectangleF MarkerBounds(List<Marker> p_lstMarkers)
        {
            // Starting at the opposite extremes lets the first marker set both the minimum and the
            // maximum.
            double l_dblMinLat = double.MaxValue, l_dblMaxLat = double.MinValue, l_dblMinLng = double.MaxValue, l_dblMaxLng = double.MinValue;
            foreach (Marker l_objMarker in p_lstMarkers)
            {
                l_dblMinLat = Math.Min(l_dblMinLat, l_objMarker.MarkerPoint.Lat);
                l_dblMaxLat = Math.Max(l_dblMaxLat, l_objMarker.MarkerPoint.Lat);
                l_dblMinLng = Math.Min(l_dblMinLng, l_objMarker.MarkerPoint.Lng);
                l_dblMaxLng = Math.Max(l_dblMaxLng, l_objMarker.MarkerPoint.Lng);
            }
            // X is the minimum longitude and Y the minimum latitude, so the rectangle's Top is the
            // southern edge, not the top of the screen.
            return new RectangleF((float)l_dblMinLng, (float)l_dblMinLat, (float)(l_dblMaxLng - l_dblMinLng), (float)(l_dblMaxLat - l_dblMinLat));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics l_objGraphics = e.Graphics;
            l_objGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Built once, so the bounds and the marker loop work on the same set.
            List<Marker> l_lstMarkers = new List<Marker>(AllMarkers());
            // With no markers, only the legend is drawn.
            if (l_lstMarkers.Count > 0)
            {
                RectangleF l_rctBounds = MarkerBounds(l_lstMarkers);
                // Routes are drawn before the markers, so the markers cover the line ends.
                foreach (MapEntry l_objEntry in m_objParams.MapEntries)
                {
                    if (l_objEntry == null || l_objEntry.SourceNode == null || l_objEntry.SourceNode.MarkerPoint == null)
                        continue;
                    PointF l_ptSource = Project(l_objEntry.SourceNode.MarkerPoint, l_rctBounds);
                    foreach (KeyValuePair<Marker, Route> l_pair in l_objEntry.DestinationNodes)
                    {
                        if (l_pair.Key.MarkerPoint == null)
                            continue;
                        // A null route is drawn with the default Route colour and width.
                        Route l_objRoute = l_pair.Value ?? new Route();
                        // The arrow cap marks the destination end. Each pen is disposed after its
                        // line.
                        using (Pen l_penRoute = new Pen(l_objRoute.RouteColor, l_objRoute.RouteWidth) { CustomEndCap = new AdjustableArrowCap(4, 4) })
                            l_objGraphics.DrawLine(l_penRoute, l_ptSource, Project(l_pair.Key.MarkerPoint, l_rctBounds));
                    }
                }
                // Positions that already have a label. Matching is by exact PointF equality, so
                // only markers that project to the same point share one label.
                List<PointF> l_lstLabelled = new List<PointF>();
                foreach (Marker l_objMarker in l_lstMarkers)
                {
                    PointF l_ptMarker = Project(l_objMarker.MarkerPoint, l_rctBounds);
                    DrawMarker(l_objGraphics, l_objMarker, l_ptMarker, !l_lstLabelled.Contains(l_ptMarker));
                    l_lstLabelled.Add(l_ptMarker);
                }
            }
            DrawLegend(l_objGraphics, l_lstMarkers.Count);
        }

        /// <summary>
        /// Draws the marker and, unless a marker at the same place has been labelled already, its label.
        /// </summary>
        private void DrawMarker(Graphics p_objGraphics, Marker p_objMarker, PointF p_ptPosition, bool p_blnLabel)
        {
            // Yellow markers are filled gold, all others midnight blue, each with a black outline.
            Color l_clrMarker = p_objMarker.markerType == SysMarkerType.Yellow ? Color.Gold : Color.MidnightBlue;
            RectangleF l_rctMarker = new RectangleF(p_ptPosition.X - MARKER_SIZE / 2f, p_ptPosition.Y - MARKER_SIZE / 2f, MARKER_SIZE, MARKER_SIZE);
            using (SolidBrush l_brMarker = new SolidBrush(l_clrMarker))
                p_objGraphics.FillEllipse(l_brMarker, l_rctMarker);
            p_objGraphics.DrawEllipse(Pens.Black, l_rctMarker);
            if (!p_blnLabel)
                return;
            // The label is the Tag's text, or else the coordinates to three decimals: 48.8566,
            // 2.3522 gives "48.857, 2.352".
            string l_strLabel = p_objMarker.Tag == null ? string.Format("{0:0.###}, {1:0.###}", p_objMarker.MarkerPoint.Lat, p_objMarker.MarkerPoint.Lng) : Convert.ToString(p_objMarker.Tag);
            // The label is placed one marker size to the right of and above the centre.
            p_objGraphics.DrawString(l_strLabel, Font, Brushes.Black, p_ptPosition.X + MARKER_SIZE, p_ptPosition.Y - MARKER_SIZE);
        }

        private void DrawLegend(Graphics p_objGraphics, int p_intMarkerCount)
        {
            // Lines stack upward from 6 pixels above the bottom, each rising by the font height
            // plus 2. The statistics come first, so they sit lowest and the keys above them.
            float l_fltY = ClientSize.Height - 6;
            foreach (Statestics l_objStatestic in m_objParams.StatesticsList)
            {
                l_fltY -= Font.Height + 2;
                // Each statistic line shows its name with the number of MapEntries, or 0 when that
                // list is null.
                p_objGraphics.DrawString(l_objStatestic.PropertyName + ": " + (m_objParams.MapEntries == null ? 0 : m_objParams.MapEntries.Count), Font, Brushes.Black, 6, l_fltY);
            }
            foreach (MapKey l_objKey in m_objParams.map_KeyList)
            {
                l_fltY -= Font.Height + 2;
                using (SolidBrush l_brKey = new SolidBrush(l_objKey.KeyColor))
                {
                    // Graphical keys get a round swatch and other keys a square one, font height
                    // minus 4 across.
                    if (l_objKey.keyType == KeyType.Graphical)
                        p_objGraphics.FillEllipse(l_brKey, 6, l_fltY + 2, Font.Height - 4, Font.Height - 4);
                    else
                        p_objGraphics.FillRectangle(l_brKey, 6, l_fltY + 2, Font.Height - 4, Font.Height - 4);
                }
                p_objGraphics.DrawString(l_objKey.KeyName, Font, Brushes.Black, 6 + Font.Height, l_fltY);
            }
        }
    }
}
