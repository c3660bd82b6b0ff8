using System;
using System.Collections;
using System.Reflection;

namespace TORTEZA.SysMessagingItems
{
    public class GenericMessageItem
    {
        /// <summary>ArrayList of Attachment; dynamic because one writer reads its elements untyped.</summary>
        public dynamic Attachments { get; set; } = new ArrayList();
        public bool IsDeleted { get; set; }
        public IPMClassType m_objIPMClassType { get; set; }

        /// <summary>Copies every public property of the source item of the same class into this one.</summary>
        public void Clone(GenericMessageItem p_objSource)
        {
            foreach (PropertyInfo l_objProperty in p_objSource.GetType().GetProperties())
            {
                if (l_objProperty.CanRead && l_objProperty.CanWrite && l_objProperty.DeclaringType.IsAssignableFrom(GetType()))
                    l_objProperty.SetValue(this, l_objProperty.GetValue(p_objSource, null), null);
            }
        }
    }

    public class Recipient { }

    public class Message { }

    public class PostOffice { }

    public static class ConversionTypes
    {
        /// <summary>The RFC 822 import modes of Redemption's RDOMail.Import (rdoSaveAsType values).</summary>
        public enum PSTFormatsType { olRFC822 = 1024, olRFC822_Redemption = 1031, olRFC822_Outlook = 1033 }

        /// <summary>How a PST is opened after it is made: its format is Unicode (2), as a new PST's.</summary>
        public enum MapiStoresFlag { lgonAfterCreate = 2 }
    }
}
