/*
 * Exposes one static log4net logger that code in this assembly shares.
 */
using log4net;

namespace TORTEZA.VcardWriter
{
    internal class MessageClass
    {
        internal static ILog m_ObjLogger = LogManager.GetLogger("");
        public MessageClass()
        {
        }
    }
}
