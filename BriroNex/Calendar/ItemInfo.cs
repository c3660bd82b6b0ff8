/*
 * Holds one displayable calendar entry: its time span, text and colour, with the colour kept as
 * separate A, R, G, B integers copied from a Color. The parameterless constructor leaves the times
 * at DateTime.MinValue, the text null and A at 0, which is fully transparent.
 */
using System;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    class ItemInfo
    {
        internal DateTime   StartTime;
        internal DateTime   EndTime;
        internal string     Text;
        internal int        A;/* opacity 0 = transparent, 255 = opaque */
        internal int        R;/* red 0 .. 255 */
        internal int        G;/* green 0 .. 255 */
        internal int        B;/* blue 0 .. 255 */

        internal SubInfo    f_objSubInfo = null;

        public ItemInfo()
        { }

        public ItemInfo(DateTime startTime, DateTime endTime, string text, Color color)
        {
            StartTime   = startTime;
            EndTime     = endTime;
            Text        = text;
            A           = color.A;
            R           = color.R;
            G           = color.G;
            B           = color.B;
        }
    }
}
