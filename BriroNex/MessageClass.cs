using System;
using System.Collections;
using System.Threading.Tasks;
using System.Collections.Specialized;
using GalneVan.Widgets.BriroNex.TabControls;
using System.IO;
using System.Reflection;
using log4net;
using System.Runtime.InteropServices;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Contain class containing all constant and shared items
    /// </summary>
    internal class MessageClass
    {

        /// <summary>
        /// Logger object 
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("");

        #region FILE PATH VARIABLES
        /// <summary>
        /// Source Attachment File Path
        /// </summary>
        public static string str_AppFilePreviewPath = string.Empty;

        /// <summary>
        /// Destination Attachment File Path
        /// </summary>
        public static string str_AppDestinationPath = string.Empty;

        /// <summary>
        /// DSOFramer File path
        /// </summary>
        public static string str_DSOFramerDllPath = string.Empty;

        /// <summary>
        /// NoPreviewAvailable Image File Path
        /// </summary>
        public static string str_Image_NoPreviewAvailableFilePath = string.Empty;

        /// <summary>
        /// Homepage Image File Path
        /// </summary>
        public static string str_Image_HomePageFilePath = string.Empty;

        /// <summary>
        /// Bitmap Image for Homepage
        /// </summary>
        public static Bitmap bit_Image_HomePage = null;

        /// <summary>
        /// Exttensions of Preview suppoted files
        /// </summary>
        public static System.Collections.Specialized.ListDictionary m_objSupportedPrevieFileExtention = null;

        /// <summary>
        /// Array of Selected mail IDs
        /// </summary>
        public static ArrayList MailId = new ArrayList();

        /// <summary>
        /// Select Image
        /// </summary>
        public static string SelectImagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Images", "checked.png");

        /// <summary>
        /// Unselect Image
        /// </summary>
        public static string UnSelectImagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Images", "unchecked.png");

        #endregion

        /// <summary>
        /// Gets a value indicating whether this application is 64 bit build
        /// </summary>
        /// <returns>True if 64 bit build otherwise false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool is64BitBuild()
        {
            // Stays false if the check below throws, so any failure is reported as a 32-bit build.
            bool bRetVal = false;
            try
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this reports the
                // bitness of the running process, not of the operating system.
                if (IntPtr.Size == 4)
                    bRetVal = false;
                else
                    bRetVal = true;
            }
            catch (Exception) { }
            return bRetVal;
        }

        /// <summary>
        /// Adds supported file extensions for which preview can be generated
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSupportedExtension()
        {
            // The dictionary is rebuilt on every call, so calling this again replaces the list.
            // Adding into the old one would throw on the first duplicate key.
            m_objSupportedPrevieFileExtention = new ListDictionary();
            bool bRetVal = false;
            try
            {
                // Keys are upper-case with the leading dot, and ListDictionary compares keys
                // case-sensitively, so an extension must be upper-cased before lookup (".txt" does
                // not match ".TXT"). Key and value are the same, so only membership matters.
                m_objSupportedPrevieFileExtention.Add(".TXT", ".TXT");
                m_objSupportedPrevieFileExtention.Add(".TIF", ".TIF");
                m_objSupportedPrevieFileExtention.Add(".INI", ".INI");
                m_objSupportedPrevieFileExtention.Add(".XML", ".XML");
                m_objSupportedPrevieFileExtention.Add(".CONFIG", ".CONFIG");
                m_objSupportedPrevieFileExtention.Add(".LOG", ".LOG");
                m_objSupportedPrevieFileExtention.Add(".RTF", ".RTF");
                m_objSupportedPrevieFileExtention.Add(".H", ".H");
                m_objSupportedPrevieFileExtention.Add(".C", ".C");
                m_objSupportedPrevieFileExtention.Add(".PHP", ".PHP");
                m_objSupportedPrevieFileExtention.Add(".CPP", ".CPP");
                m_objSupportedPrevieFileExtention.Add(".JSP", ".JSP");
                m_objSupportedPrevieFileExtention.Add(".ASPX", ".ASPX");
                m_objSupportedPrevieFileExtention.Add(".ASP", ".ASP");
                m_objSupportedPrevieFileExtention.Add(".CS", ".CS");
                m_objSupportedPrevieFileExtention.Add(".VB", ".VB");
                m_objSupportedPrevieFileExtention.Add(".IDL", ".IDL");
                m_objSupportedPrevieFileExtention.Add(".JAVA", ".JAVA");
                m_objSupportedPrevieFileExtention.Add(".CSS", ".CSS");
                m_objSupportedPrevieFileExtention.Add(".HTML", ".HTML");
                m_objSupportedPrevieFileExtention.Add(".HTM", ".HTM");
                m_objSupportedPrevieFileExtention.Add(".HTA", ".HTA");
                m_objSupportedPrevieFileExtention.Add(".JS", ".JS");
                m_objSupportedPrevieFileExtention.Add(".PNG", ".PNG");
                m_objSupportedPrevieFileExtention.Add(".ICO", ".ICO");
                m_objSupportedPrevieFileExtention.Add(".INF", ".INF");
                m_objSupportedPrevieFileExtention.Add(".GIF", ".GIF");
                m_objSupportedPrevieFileExtention.Add(".JPG", ".JPG");
                m_objSupportedPrevieFileExtention.Add(".BMP", ".BMP");
                m_objSupportedPrevieFileExtention.Add(".JPEG", ".JPEG");
                m_objSupportedPrevieFileExtention.Add(".EML", ".EML");
                m_objSupportedPrevieFileExtention.Add(".MSG", ".MSG");
                m_objSupportedPrevieFileExtention.Add(".MP3", ".MP3");
                m_objSupportedPrevieFileExtention.Add(".PDF", ".PDF");
                m_objSupportedPrevieFileExtention.Add(".PPT", ".PPT");
                m_objSupportedPrevieFileExtention.Add(".PPTX", ".PPTX");
                m_objSupportedPrevieFileExtention.Add(".DOCX", ".DOCX");
                m_objSupportedPrevieFileExtention.Add(".DOC", ".DOC");
                m_objSupportedPrevieFileExtention.Add(".XLSX", ".XLSX");
                m_objSupportedPrevieFileExtention.Add(".CSV", ".CSV");
                m_objSupportedPrevieFileExtention.Add(".XLS", ".XLS");
            }
            catch (Exception eBase)
            {
                // The error is logged and not rethrown, so if an Add fails, the entries added
                // before it stay and later ones are missing.
                MainUserControl.LogError("MessageClass", "AddSupportedExtension", eBase);
            }
        }
        #region MAP

        /// <summary>
        /// Contains various Attribute names used in category xml file for Attachments
        /// </summary>
        internal class MAP
        {
            /// <summary>
            /// Element and attribute names looked for in the MAP details file. They must match that
            /// file's text exactly.
            /// </summary>
            internal  static string TAG_NAME = "MAPDetails";
            internal static string Property = "MAP_Property";
            internal static string key = "key";
            internal static string value = "value";
            internal static string Name = "Name";
            /// <summary>
            /// Built from the folder of the executing assembly, not the working directory, and
            /// joined with Windows backslashes.
            /// </summary>
            internal static string XML_MAP_File_PATH = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\CommonFiles\MAP\MAPDetails.xml";
            /// <summary>
            /// Ends with a backslash so an icon file name can be appended directly.
            /// </summary>
            internal  static string ICON_PATH = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Images\";
        }
        #endregion

        #region Attachment
        /// <summary>
        /// Contains various Attribute names used in category xml file for Attachments
        /// </summary>
        internal class Attachment
        {
            /// <summary>
            /// TAG_NAME and Category hold the same text, "Category", but they are separate fields,
            /// so changing one does not change the other.
            /// </summary>
            internal static string TAG_NAME = "Category";
            internal static string Extension = "Extension";
            internal static string DISPLAY_NAME = "DisplayName";
            internal static string ICON = "Icon";
            internal static string Category = "Category";
            internal static string Sub_Category = "SubCategory";
            internal static string XML_File_NAME = "Category.xml";
            /// <summary>
            /// Static fields are initialised in declaration order, so XML_File_NAME must stay above
            /// this line. Otherwise it is still null here and the path ends in "\XML\" with no file
            /// name.
            /// </summary>
            internal static string XML_File_PATH = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\XML\" + XML_File_NAME;
      
            /// <summary>
            /// Category names are plain strings, including the space in "Text Document", so any
            /// comparison against them is exact text.
            /// </summary>
            internal static string CATEGORY_WORD = "Word";
            internal static string CATEGORY_EXCEL = "Excel";
            internal static string CATEGORY_POWERPOINT = "PowerPoint";
            internal static string CATEGORY_ACCESS = "Access";
            internal static string CATEGORY_IMAGES = "Images";
            internal static string CATEGORY_COMPRESSED = "Compressed";
            internal static string CATEGORY_PDF = "PDF";
            internal static string CATEGORY_XML = "XML";
            internal static string CATEGORY_TEXT_DOCUMENT = "Text Document";
            internal static string CATEGORY_EMAILS = "Emails";
            internal static string CATEGORY_EXECUTABLE = "Executable";
        }
        #endregion

        #region Contstants
        /// <summary>
        /// Contains various constants which are used throughout the solution
        /// </summary>
        internal class constants
        {
            /// <summary>
            /// Contains Attachment column names used in its DataTable
            /// </summary>
            internal class AttachmentsDTCols
            {
                /// <summary>
                /// Column names of the attachments DataTable. Columns are found by these strings,
                /// so renaming a value changes the column name everywhere it is used.
                /// </summary>
                internal static string SOURCE_FILE_NAME = "SourceFileName";
        	    internal static string SELECT_ALL = "SelectAll";
                internal static string  SELECT = "Select";
                /// <summary>
                /// The attachment name column is called just "Name".
                /// </summary>
                internal static string ATTACHMENT_NAME = "Name";
                internal static string FOLDER_PATH = "FolderPath";
                /// <summary>
                /// This column name contains a space, unlike the others.
                /// </summary>
                internal static string  DATE_TIME = "Sent Time";
                /// <summary>
                /// Holds an object rather than display text.
                /// </summary>
                internal static string ATTACHMENT_ID_CLASS_OBJECT = "AttachmentIDClassObject";
                internal static string EXTENSION = "Extension";
                internal static string MAIL_SUBJECT = "AttachSubject";
                internal static string COMPLETE_MAIl_ID = "AttachCompleteMailID";
                internal static string ATTACHMENT_ICON = "AttachmentIcon";
                internal static string Mail_ID_CLASS_OBJECT = "MailIDClassObject";
                internal static string REVIEW_STATUS = "AttachReviewStatus";
                internal static string COMMENTS = "AttachComments";
                 internal static string IMPORTANCE = "AttachIsImportant";

                /// <summary>
                /// Size column of the attachment.
                /// </summary>
                internal static string ATTACHMENT_SIZE = "Size";

                /// <summary>
                /// Marks an attachment that is embedded.
                /// </summary>
                internal static string EMBEDED_ATTACHMENT = "EmbededAttachment";

                /// <summary>
                /// Kinds of grid column: text, check box, or image (icon).
                /// </summary>
                internal enum ColumnType
                {
                    /// <summary>
                    /// Textbox
                    /// </summary>
                    TextBox,
                    /// <summary>
                    /// Checkbox
                    /// </summary>
                    Checkbox,
                    /// <summary>
                    /// Icon
                    /// </summary>
                    Image,
                }
            }
        }
        #endregion

        #region Task
        internal class Task
        {
            /// <summary>
            /// Task status texts, kept word for word, including the full phrase for the waiting
            /// status.
            /// </summary>
            internal static string TASK_STATUS_NOT_STARTED = "Not Started";
            internal static string TASK_STATUS_IN_PROGRESS = "In Progress";
            internal static string TASK_STATUS_COMPLETED = "Completed";
            internal static string TASK_STATUS_WAITING = "Waiting for someone else";
            internal static string TASK_STATUS_DEFERRED = "Deferred";

            /// <summary>
            /// Task priority texts.
            /// </summary>
            internal static string TASK_PRIORITY_HIGH = "High";
            internal static string TASK_PRIORITY_NORMAL = "Normal";
            internal static string TASK_PRIORITY_LOW = "Low";
        }
        #endregion

        /// <summary>
        /// Preview Image object
        /// </summary>
        internal static System.Drawing.Image PreviewImage = null;

        /// <summary>
        /// Icon for start image
        /// </summary>
        internal static System.Drawing.Image StartImage = null;

        /// <summary>
        /// TabVisibility Details for the preview pane
        /// </summary>
        internal static SysPreviewTabControl.TabsVisibilityDetails TabsVisibility = null;

        #region Backgroung colour for preview tab page section
        /// <summary>
        /// BackGround color used for preview tabs having cc,subj,to
        /// </summary>
        internal static Color m_tabPageBackColor = Color.FromArgb(190,218,255);
        #endregion

        /// <summary>
        /// Category XML file name
        /// </summary>
        internal static string ICON_XML_File_NAME = "Category.xml";

        /// <summary>
        /// Category XML file path
        /// </summary>
        internal static string m_AttachIconPathXML = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\XML\" + ICON_XML_File_NAME;

        /// <summary>
        /// Setup constant for company name.
        /// </summary>
        public static string CompanyName = "PrinoVex";

        /// <summary>
        /// Setup constant for product name.
        /// </summary>
        public static string ProductName = "PrinoVex MailXaminer";

        /// <summary>
        /// Setup constant for product version.
        /// </summary>
        public static string ProductVersion = "v1.0";

        /// <summary>
        /// DefaultContactCount for the preview pae label
        /// </summary>
        public static int DefaultContactCount = 40;
        /// <summary>
        /// Count Of Per Page Size
        /// </summary>
        public static int PageSize=10;

        /// <summary>
        /// Flag for checking whether start image
        /// </summary>
        public static bool IsSatrtImage = false;

        /// <summary>
        /// Boolean flag for storing state of controls on application close
        /// </summary>
        public static bool ShowTagListInContrl = false;
        public static bool ShowMAPContrl = false;

        /// <summary>
        /// A fully qualified type name held as text, so renaming or moving that type does not
        /// update it.
        /// </summary>
        internal static string TaskItemNameSpace = "TORTEZA.SysMessagingItems.TaskItem";
    }
}
