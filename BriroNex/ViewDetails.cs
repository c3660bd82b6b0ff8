using SelriVel.UI.MailPreview;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// This class is used as base class of the view details and holds a value
    /// </summary>
    class ViewDetails
    {
        object m_value;
        /// <summary>
        /// The value is held by reference with no type constraint; readers must cast it to what
        /// they expect.
        /// </summary>
        internal object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    /// <summary>
    /// This class is used to hold all details showing in 'Mail' and 'Attachment' tab.
    /// </summary>
    class NormalMailViewDetails : ViewDetails
    {
        string CLASS_NAME;


        /// <summary>
        /// The three collections stay null until the first Add call. HeaderDetailsList, Body and
        /// AttachmentDetailsList therefore return null for a mail with nothing added, and readers
        /// must check for null.
        /// </summary>
        List<MailHeaderDetails> m_headerDetailsList;
        BodyDetails m_body;
        List<AttachmentDetails> m_attachmentDetailsList;
        /// <summary>
        /// m_List and m_objMailID are public fields set directly by callers. The constructor leaves
        /// both null.
        /// </summary>
        public List<string> m_List;
        public TORTEZA.SysMessagingItems.MailID m_objMailID;



        /* HEADER  RELATED */
        internal List<MailHeaderDetails> HeaderDetailsList { get { return m_headerDetailsList; } }

        /// <summary>
        /// This function is used to add header details in the list of 'MailHeaderDetails'. This will be used to show in mail view details control of non-technical mail view
        /// </summary>
        /// <param name="p_attributeName">which attribute (like: Subject, IP, From, To, Cc, BCC, Date) as an enuum value</param>
        /// <param name="p_value">Attribute's value</param>
        /// <param name="p_HighlightTokensArray">Array of columns items that needs to be highlighted (hit context) bolded/kept colored etc as per criteria </param>
        public void AddHeaderDetails(MailControl.AttributeName p_attributeName, string p_value, HighlightTokens[] p_HighlightTokensArray)
        {
            MailHeaderDetails l_objMailHeaderDetails = null;
            try
            {
                l_objMailHeaderDetails = new MailHeaderDetails(p_attributeName, p_value, p_HighlightTokensArray);
                // This delegates to the overload below so that the list is created in one place.
                AddHeaderDetails(l_objMailHeaderDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", ex);
            }
            finally
            { p_value = null; p_HighlightTokensArray = null; l_objMailHeaderDetails = null; }
        }

        /// <summary>
        /// This function is used to add header details in the list of 'MailHeaderDetails'. This will be used to show in mail view details control of non-technical mail view
        /// </summary>
        /// <param name="p_mailDetails">MailHeaderDetails containing details of one line to be shown</param>
        public void AddHeaderDetails(MailHeaderDetails p_mailDetails)
        {
            try
            {
                if (m_headerDetailsList == null)
                    m_headerDetailsList = new List<MailHeaderDetails>(); //just in case it gets missed

                // Entries keep insertion order. A null entry is stored as is, because List allows
                // nulls.
                m_headerDetailsList.Add(p_mailDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", ex);
            }
            finally { p_mailDetails = null; }
        }




        /* BODY RELATED */
        internal BodyDetails Body { get { return m_body; } }

        /// <summary>
        /// This function is used to add body details in the m_body of this class. This will be used to show in mail view details control of non-technical mail view
        /// </summary>
        /// <param name="p_value">Body of mail of type 'BodyType'</param>
        /// <param name="p_bodyType">Type of body (HTML, Plain etc) (as an enum value of 'BodyType')</param>
        /// <param name="p_HighlightTokensArray">Array of columns items that needs to be highlighted (hit context) bolded/kept colored etc as per criteria </param>
        public void AddBodyDetails(string p_value, MailControl.BodyType p_bodyType, HighlightTokens[] p_HighlightTokensArray)
        {
            try
            {
                // Each call replaces the previous body, so only the last body added is kept.
                m_body = new BodyDetails(p_value, p_bodyType, p_HighlightTokensArray);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddBodyDetails", ex);
            }
            finally { p_value = null; p_HighlightTokensArray = null; }
        }




        /* ATTACHMENTS RELATED */
        internal List<AttachmentDetails> AttachmentDetailsList { get { return m_attachmentDetailsList; } }

        /// <summary>
        /// This function is used to add attachment details in the attchments list(m_attachmentDetailsList) of this class. This will be used to show in mail view details control of non-technical mail view
        /// </summary>
        /// <param name="p_value">Attachment Name (Mail object's attachment value Name)</param>
        /// <param name="p_tag">Memory address of the object in string format. Used to identify in grid..(Mail object's Memory address)</param>
        /// <param name="p_blHighlight">true if the attachment to be highlighted</param>
        /// <param name="p_objColor">colour in which highlighting is to be shown</param>
        public void AddAttachmentDetails(string p_value, object p_tag, bool p_blHighlight, System.Drawing.Color p_objColor)
        {
            AttachmentDetails l_objAttachmentDetails = null;
            try
            {
                l_objAttachmentDetails = new AttachmentDetails(p_value, p_tag, p_blHighlight, p_objColor);
                // This delegates to the overload below so that the list is created in one place.
                AddAttachmentDetails(l_objAttachmentDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", ex);
            }
            finally
            {
                p_value = null;
                p_tag = null; l_objAttachmentDetails = null;
            }
        }

        /// <summary>
        /// This function is used to add attachment details in the attchments list(m_attachmentDetailsList) of this class. This will be used to show in mail view details control of non-technical mail view
        /// This function receives a object with all details inside instead of taking details each as different parameter. 
        /// </summary>
        /// <param name="p_attachmentDetails">Object of 'AttachmentDetails' containing value to be set visible</param>
        public void AddAttachmentDetails(AttachmentDetails p_attachmentDetails)
        {
            try
            {
                if (m_attachmentDetailsList == null)
                    m_attachmentDetailsList = new List<AttachmentDetails>(); //just in case it gets missed

                // Attachments keep the order in which they were added. This order is what the view
                // receives.
                m_attachmentDetailsList.Add(p_attachmentDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", ex);
            }
            finally { p_attachmentDetails = null; }
        }

        public NormalMailViewDetails()
        {
            CLASS_NAME = "NormalMailViewDetails";
            m_List = null;
            m_objMailID = null;
        }
        /// <summary>
        /// Class to hold detials of mail header of one line, to show in normal mail view
        /// </summary>
        internal class MailHeaderDetails
        {
            /// <summary>
            /// The name is used only in log entries from this class.
            /// </summary>
            string CLASS_NAME;

            MailControl.AttributeName m_attributeName;
            string m_value;
            HighlightTokens[] m_HighlightTokensArray;
            internal MailControl.AttributeName Attribute { get { return m_attributeName; } }
            internal string Value { get { return m_value; } }
            /// <summary>
            /// The class exposes read-only getters, but the highlight array is held by reference.
            /// Changes the caller later makes to that array still show through.
            /// </summary>
            internal HighlightTokens[] HighlightTokensArray { get { return m_HighlightTokensArray; } }
            public MailHeaderDetails(MailControl.AttributeName p_attributeName, string p_value, HighlightTokens[] p_HighlightTokensArray)
            {
                CLASS_NAME = "MailDetails";
                try
                {
                    m_attributeName = p_attributeName;
                    m_value = p_value;
                    m_HighlightTokensArray = p_HighlightTokensArray;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally { p_value = null; p_HighlightTokensArray = null; }
            }
        }

        /// <summary>
        /// Class to hold detials of mail body or an attachment's details to show in normal mail view
        /// </summary>
        internal class BodyDetails
        {
            string CLASS_NAME;

            /// <summary>gets or sets the body type (like--> HTML, PLAIN etc)</summary>
            MailControl.BodyType m_bodyType;

            /// <summary>Gets or sets value (of body of mail/attachment) to be shown</summary>
            string m_value;

            /// <summary>Gets or sets the word that needs to be highlighted in the body value</summary>
            HighlightTokens[] m_HighlightTokensArray;

            /// <summary>
            /// Unlike the header and attachment details, these members have setters, so a body can
            /// be changed after it is attached.
            /// </summary>
            internal MailControl.BodyType BodyType { get { return m_bodyType; } set { m_bodyType = value; } }
            internal string Value { get { return m_value; } set { m_value = value; } }
            internal HighlightTokens[] HighlightTokensArray { get { return m_HighlightTokensArray; } set { m_HighlightTokensArray = value; } }

            /// <summary>
            /// overloaded constructor of the class
            /// </summary>
            /// <param name="p_value">value of body of mail</param>
            /// <param name="p_bodyType">type of body of mail. Values can be of Plain, HTML, RTF, UUEncodeed, Alternative, Null </param>
            /// <param name="p_HighlightTokensArray">Array of items that needs to be highlighted in the body value</param>
            public BodyDetails(string p_value, MailControl.BodyType p_bodyType, HighlightTokens[] p_HighlightTokensArray)
            {
                CLASS_NAME = "BodyDetails";
                try
                {
                    m_value = p_value;
                    m_bodyType = p_bodyType;
                    m_HighlightTokensArray = p_HighlightTokensArray;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally { p_value = null; p_HighlightTokensArray = null; }
            }

        }

        /// <summary>
        /// Class to hold details of an attachment (of a mail), to show in normal mail view
        /// </summary>
        internal class AttachmentDetails
        {
            string CLASS_NAME;

            public string AttachmentName { get { return m_attachmentName; } }
            public object Tag { get { return m_tag; } }
            public bool IsHighlighted { get { return m_isHighlighted; } }
            /// <summary>
            /// Color is a struct and is copied on assignment, while the tag object is shared by
            /// reference with the caller.
            /// </summary>
            public Color HighlightColor { get { return m_highlightColor; } }

            string m_attachmentName;
            object m_tag;
            bool m_isHighlighted;
            Color m_highlightColor;

            /// <summary>
            /// Overloaded constructor of the class
            /// </summary>
            /// <param name="p_value">Attachment Name (Mail object's attachment value Name)</param>
            /// <param name="p_tag">Memory address of the object in string format. Used to identify in grid..(Mail object's Memory address)</param>
            /// <param name="p_blHighlight">true if the attachment to be highlighted</param>
            /// <param name="p_objColor">colour in which highlighting is to be shown</param>
            public AttachmentDetails(string p_value, object p_tag, bool p_blHighlight, System.Drawing.Color p_objColor)
            {
                CLASS_NAME = "AttachmentDetails";
                try
                {
                    m_attachmentName = p_value;
                    m_tag = p_tag;
                    m_isHighlighted = p_blHighlight;
                    m_highlightColor = p_objColor;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally { p_value = null; p_tag = null; }
            }
        }
    }

    /// <summary>
    /// This class is used to contain extra fields to be added in corresponding row of datable. 
    /// This data will be like what details/information user wants to show in which column of a row of widget.
    /// (Like icons, checkboxes, Subject, sender email id address, attcahment name, attachment id etc.)
    /// </summary>
    public class ExtraFieldsForDataTable
    {
        /// <summary>
        /// These are public fields, not properties. Common.tryGetFieldValue reads members of this
        /// kind by column name, whereas tryGetPropertyValue would not see them.
        /// </summary>
        public bool CheckBox;
        public string Icon;
        public string Subject;
        public string FileName;
        public string FileSize;

        public ExtraFieldsForDataTable()
        {
            CheckBox = false;
            Icon = "";
            // The defaults are fixed English texts, not resource strings, so they appear as-is
            // wherever they are not overwritten.
            Subject = "Subject";
            FileName = "File Name";
            FileSize = "File Size";
        }
    }

    /// <summary>
    /// This class is used to provide corresponding column name for column and whether to be shown or not in grid
    /// </summary>
    class AttachmentDictProp
    {
        /// <summary>
        /// column name of colun of a row (coresponding to attachment dictionary data)
        /// </summary>
        internal string ColumnName;

        /// <summary>
        /// true:  to show it as a corresponding grid column; false: otherwise
        /// </summary>
        internal bool Visibility;

        public AttachmentDictProp()
        {
            ColumnName = string.Empty;
            // A new entry is visible by default and has an empty column name until one is
            // assigned.
            Visibility = true;
        }

    }
}
