/*
 * Holds the export module's shared configuration as static state: localized message texts, tag and
 * attribute names for the settings XML, global flags and limits, the user's general export
 * choices, default PDF and vCard options, tree-node helper types, the export format enum and a
 * mailbox-to-reader mapping. Message texts are first read from ResourceStrManager by the Message
 * class's static field initializers, using Strings.AppLanguage as it stands when that class is
 * first touched. InitializeMessageFromResourseFile reads the same keys again with the current
 * language, so calling it after a language change makes the texts follow. The remaining fields are
 * plain mutable statics that callers read and write directly, so a change made anywhere is seen
 * everywhere. Apart from that method and the field initializers, the only logic is
 * MailBoxReaderMap's constructor, which cleans up a mailbox name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExportModule.Classes;
using System.Resources;
using static ExportModule.Classes.Commons;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using static ExportModule.Classes.Commons.ClassObjects;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Data;
using TORTEZA.Writer.SysWriterCommon;
using log4net;

namespace ExportModule
{
	public static class Settings
	{
		/// <summary>
		/// Reassigns each Message field from ResourceStrManager using the current
		/// Strings.AppLanguage. The first read of a Message field here triggers Message's static
		/// initializers, so on the first call every key is looked up twice: once by the initializer
		/// and once by the assignment. Each assignment passes the same key as its field
		/// initializer, so a new message needs both a field initializer and a line here, or it will
		/// keep its first-load text after the language changes. The attribute stops the JIT from
		/// inlining this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeMessageFromResourseFile()
		{
			Message.m_strPathNotExist = ResourceStrManager.GetString("MESSAGE_M_STRPATHNOTEXIST ", Strings.AppLanguage);
			Message.m_strPathNotExist = ResourceStrManager.GetString("MESSAGE_M_STRPATHNOTEXIST ", Strings.AppLanguage);
			Message.m_strErrorDestination = ResourceStrManager.GetString("MESSAGE_M_STRERRORDESTINATION", Strings.AppLanguage);
			Message.m_strErrorDestAccess = ResourceStrManager.GetString("MESSAGE_M_STRERRORDESTACCESS", Strings.AppLanguage);
			Message.m_strSettingsSaveSuccessfully = ResourceStrManager.GetString("MESSAGE_M_STRSETTINGSSAVESUCCESSFULLY", Strings.AppLanguage);
			Message.m_InvalidUser = ResourceStrManager.GetString("MESSAGE_ M_INVALIDUSER", Strings.AppLanguage);
			Message.m_strErrorExchangeSettings = ResourceStrManager.GetString("MESSAGE_M_STRERROREXCHANGESETTINGS", Strings.AppLanguage);
			Message.m_strErrorO365Settings = ResourceStrManager.GetString("MESSAGE_M_STRERRORO365SETTINGS", Strings.AppLanguage);
			Message.m_strInvalidSettings = ResourceStrManager.GetString("MESSAGE_M_STRINVALIDSETTINGS", Strings.AppLanguage);
			Message.m_SelectFolderForExport = ResourceStrManager.GetString("MESSAGE_M_SELECTFOLDERFOREXPORT", Strings.AppLanguage);
			Message.m_SPLIT_PST_COUNT_CHECK = ResourceStrManager.GetString("MESSAGE_M_SPLIT_PST_COUNT_CHECK", Strings.AppLanguage);
			Message.m_MailboxNotFound = ResourceStrManager.GetString("MESSAGE_M_MAILBOXNOTFOUND", Strings.AppLanguage);
			Message.m_GenerateCSV = ResourceStrManager.GetString("MESSAGE_M_GENERATECSV", Strings.AppLanguage);
			Message.m_MailboxNameInvalid = ResourceStrManager.GetString("MESSAGE_M_MAILBOXNAMEINVALID", Strings.AppLanguage);
			Message.m_strMailboxNameNotValid = ResourceStrManager.GetString("MESSAGE_M_STRMAILBOXNAMENOTVALID", Strings.AppLanguage);
			Message.m_strCsvFileError = ResourceStrManager.GetString("MESSAGE_M_STRCSVFILEERROR", Strings.AppLanguage);
			Message.m_strNoAccess = ResourceStrManager.GetString("MESSAGE_M_STRNOACCESS", Strings.AppLanguage);
			Message.m_FolderForExport = ResourceStrManager.GetString("MESSAGE_M_FOLDERFOREXPORT", Strings.AppLanguage);
			Message.m_OutlookConfigure = ResourceStrManager.GetString("MESSAGE_M_OUTLOOKCONFIGURE", Strings.AppLanguage);
			Message.m_InvalidServerVersion = ResourceStrManager.GetString("MESSAGE_M_INVALIDSERVERVERSION ", Strings.AppLanguage);
			Message.m_strCredentialError = ResourceStrManager.GetString("MESSAGE_M_STRCREDENTIALERROR", Strings.AppLanguage);
			Message.m_strAccountError1 = ResourceStrManager.GetString("MESSAGE_M_STRACCOUNTERROR1", Strings.AppLanguage);
			Message.m_strInvalidPath = ResourceStrManager.GetString("MESSAGE_M_STRINVALIDPATH", Strings.AppLanguage);

			// These keys have no MESSAGE_ prefix. Every key is passed exactly as written, spaces
			// included, and the assignments match the field initializers key for key.
			Message.SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE = ResourceStrManager.GetString("SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE", Strings.AppLanguage);
			Message.SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			Message.START_DATE_SHOULD_NOT_BE_GREATER_THAN_END_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("START_DATE_SHOULD_NOT_BE_GREATER_THAN_END_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			Message.START_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("START_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			Message.EXPORTOPTIONVIEW_SYSCHKBXMAINTAINFOLDERHIRARCHY = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKBXMAINTAINFOLDERHIRARCHY", Strings.AppLanguage);
			Message.EXPORTOPTIONVIEW_SYSTEM_FOLDER = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSTEM_FOLDER", Strings.AppLanguage);
			Message.OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT = ResourceStrManager.GetString("OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT", Strings.AppLanguage);
			Message.CANNOT_EXPORT_IN_OUTLOOK_2007_OR_LOWER_VERSIONS = ResourceStrManager.GetString("CANNOT_EXPORT_IN_OUTLOOK_2007_OR_LOWER_VERSIONS", Strings.AppLanguage);
			Message.SELECTCSVFILE = ResourceStrManager.GetString("SELECTCSVFILE", Strings.AppLanguage);
			Message.FILE_IN_USE_CLOSE_AND_RETRY = ResourceStrManager.GetString("FILE_IN_USE_CLOSE_AND_RETRY", Strings.AppLanguage);

			Message.SELECTED_PST_FILE_IS_CORRUPTED_SELECT_VALID_PST = ResourceStrManager.GetString("SELECTED_PST_FILE_IS_CORRUPTED_SELECT_VALID_PST", Strings.AppLanguage);
			Message.NO_DAT_FILE_PRESENT_FOR_CURRENT_ACCOUNT = ResourceStrManager.GetString("NO_DAT_FILE_PRESENT_FOR_CURRENT_ACCOUNT", Strings.AppLanguage);
		}

		/// <summary>
		/// Names used when reading the basic export settings XML: the file location, element tags,
		/// attribute names and one shared XmlDocument slot.
		/// </summary>
		internal class XMLDoc
		{
			/// <summary>
			/// Members are numbered in declaration order from None = 0 to Zoom = 4.
			/// </summary>
			public enum ImageStyle
			{
				None,
				Tile,
				Center,
				Stretch,
				Zoom
			};

			/// <summary>
			/// Computed once, when the type initializes, from the folder of the executing assembly.
			/// If that assembly sits in folder D, the value is D\XML\BasicExportSettings2.xml,
			/// joined with a Windows backslash.
			/// </summary>
			internal static string m_strBasicExportSettings = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XML\\BasicExportSettings2.xml";
			internal static string m_strTagBasicExportSettings_Header = "Header";
			internal static string m_strTagBasicExportSettings_Footer = "Footer";
			internal static string m_strTagBasicExportSettings_CommonTabs = "ExportTabSettings";
			/// <summary>
			/// This holds the same text, "ExportType", as m_strExportType below, so either name
			/// refers to the same tag.
			/// </summary>
			internal static string m_strTagBasicExportSettings_ExportTypes = "ExportType";
			internal static string m_strVisibility = "visibility";

			internal static string m_strAttribName = "name";
			internal static string m_strAttribDisplayName = "displayname";
			/// <summary>
			/// "DisplayValue" and m_strAttribDisplyValue's "DisplyValue" are different strings, so
			/// each one matches only an attribute spelled exactly the same way.
			/// </summary>
			internal static string m_strAttribDisplayValue = "DisplayValue";
			internal static string m_strAttribFont = "Font";
			internal static string m_strAttribBackColor = "BackColor";
			internal static string m_strAttribForeColor = "ForeColor";
			internal static string m_strAttribValue = "value";
			internal static string m_strAttribColorName = "ColorName";
			internal static string m_strSameDates = "SameDates";
			internal static string m_strAttribDisplyValue = "DisplyValue";
			internal static string m_strAttribSetting = "Settings";
			internal static string m_strExportType = "ExportType";
			internal static string m_strAttribDiscription = "description";
			internal static string m_strGeneralSettings = "General";
			/// <summary>
			/// Starts as null and stays null until other code assigns a loaded document.
			/// Dereferencing it before then throws NullReferenceException.
			/// </summary>
			internal static XmlDocument m_xmlDoc = null;
			internal static string m_ExportOptionVisibility = "ExportOptionUI";


		}


		internal class UserControls
		{

		}

		/// <summary>
		/// Localized user-facing texts. They are static strings, not constants, so
		/// InitializeMessageFromResourseFile can overwrite them. The public and internal fields
		/// behave the same way apart from their visibility.
		/// </summary>
		internal class Message
		{
			public static string m_strPathNotExist = ResourceStrManager.GetString("MESSAGE_M_STRPATHNOTEXIST ", Strings.AppLanguage);
			internal static string m_strErrorDestination = ResourceStrManager.GetString("MESSAGE_M_STRERRORDESTINATION", Strings.AppLanguage);
			internal static string m_strErrorDestAccess = ResourceStrManager.GetString("MESSAGE_M_STRERRORDESTACCESS", Strings.AppLanguage);
			internal static string m_strSettingsSaveSuccessfully = ResourceStrManager.GetString("MESSAGE_M_STRSETTINGSSAVESUCCESSFULLY", Strings.AppLanguage);
			internal static string m_InvalidUser = ResourceStrManager.GetString("MESSAGE_ M_INVALIDUSER", Strings.AppLanguage);
			internal static string m_strErrorExchangeSettings = ResourceStrManager.GetString("MESSAGE_M_STRERROREXCHANGESETTINGS", Strings.AppLanguage);
			internal static string m_strErrorO365Settings = ResourceStrManager.GetString("MESSAGE_M_STRERRORO365SETTINGS", Strings.AppLanguage);
			internal static string m_strInvalidSettings = ResourceStrManager.GetString("MESSAGE_M_STRINVALIDSETTINGS", Strings.AppLanguage);
			internal static string m_SelectFolderForExport = ResourceStrManager.GetString("MESSAGE_M_SELECTFOLDERFOREXPORT", Strings.AppLanguage);
			internal static string m_SPLIT_PST_COUNT_CHECK = ResourceStrManager.GetString("MESSAGE_M_SPLIT_PST_COUNT_CHECK", Strings.AppLanguage);
			internal static string m_MailboxNotFound = ResourceStrManager.GetString("MESSAGE_M_MAILBOXNOTFOUND", Strings.AppLanguage);
			internal static string m_GenerateCSV = ResourceStrManager.GetString("MESSAGE_M_GENERATECSV", Strings.AppLanguage);
			internal static string m_MailboxNameInvalid = ResourceStrManager.GetString("MESSAGE_M_MAILBOXNAMEINVALID", Strings.AppLanguage);
			internal static string m_strMailboxNameNotValid = ResourceStrManager.GetString("MESSAGE_M_STRMAILBOXNAMENOTVALID", Strings.AppLanguage);
			internal static string m_strCsvFileError = ResourceStrManager.GetString("MESSAGE_M_STRCSVFILEERROR", Strings.AppLanguage);
			internal static string m_strNoAccess = ResourceStrManager.GetString("MESSAGE_M_STRNOACCESS", Strings.AppLanguage);
			internal static string m_FolderForExport = ResourceStrManager.GetString("MESSAGE_M_FOLDERFOREXPORT", Strings.AppLanguage);
			internal static string m_OutlookConfigure = ResourceStrManager.GetString("MESSAGE_M_OUTLOOKCONFIGURE", Strings.AppLanguage);
			internal static string m_InvalidServerVersion = ResourceStrManager.GetString("MESSAGE_M_INVALIDSERVERVERSION ", Strings.AppLanguage);
			internal static string m_strCredentialError = ResourceStrManager.GetString("MESSAGE_M_STRCREDENTIALERROR", Strings.AppLanguage);
			internal static string m_strAccountError1 = ResourceStrManager.GetString("MESSAGE_M_STRACCOUNTERROR1", Strings.AppLanguage);

			internal static string m_strInvalidPath = ResourceStrManager.GetString("MESSAGE_M_STRINVALIDPATH", Strings.AppLanguage);

			public static string SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE = ResourceStrManager.GetString("SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE", Strings.AppLanguage);
			public static string SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("SELECTED_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			public static string START_DATE_SHOULD_NOT_BE_GREATER_THAN_END_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("START_DATE_SHOULD_NOT_BE_GREATER_THAN_END_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			public static string START_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE = ResourceStrManager.GetString("START_DATE_SHOULD_NOT_BE_GREATER_THAN_CURRENT_DATE_PLEASE_SELECT_PROPER_DATE_RANGE", Strings.AppLanguage);
			public static string EXPORTOPTIONVIEW_SYSCHKBXMAINTAINFOLDERHIRARCHY = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKBXMAINTAINFOLDERHIRARCHY", Strings.AppLanguage);
			public static string EXPORTOPTIONVIEW_SYSTEM_FOLDER = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSTEM_FOLDER", Strings.AppLanguage);
			public static string OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT = ResourceStrManager.GetString("OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT", Strings.AppLanguage);
            public static string CANNOT_EXPORT_IN_OUTLOOK_2007_OR_LOWER_VERSIONS = ResourceStrManager.GetString("CANNOT_EXPORT_IN_OUTLOOK_2007_OR_LOWER_VERSIONS", Strings.AppLanguage);
            public static string SELECTCSVFILE = ResourceStrManager.GetString("SELECTCSVFILE", Strings.AppLanguage);
            public static string FILE_IN_USE_CLOSE_AND_RETRY = ResourceStrManager.GetString("FILE_IN_USE_CLOSE_AND_RETRY", Strings.AppLanguage);

            public static string SELECTED_PST_FILE_IS_CORRUPTED_SELECT_VALID_PST = ResourceStrManager.GetString("SELECTED_PST_FILE_IS_CORRUPTED_SELECT_VALID_PST", Strings.AppLanguage);
            public static string NO_DAT_FILE_PRESENT_FOR_CURRENT_ACCOUNT = ResourceStrManager.GetString("NO_DAT_FILE_PRESENT_FOR_CURRENT_ACCOUNT", Strings.AppLanguage);
		}


		/// <summary>
		/// Process-wide flags and limits. Every member is a writable static, not a const, so any
		/// code can change them at run time.
		/// </summary>
		internal class Constant
		{
			internal static string m_Product = "Export Module";
			/// <summary>
			/// An auto-property with no initializer, so it is null until some code sets it.
			/// </summary>
			public static string m_strExchangeMailBoxCSVFilePath { get; set; }
			internal static bool m_IsExchangeSettingsInvalid = false;
			internal static bool m_IsCSVOptonSelected = false;
			internal static bool m_IsInvalidSettings = false;
			internal static bool m_boolStopValidation = false;
			/// <summary>
			/// Declared long because the value is larger than Int32.MaxValue (2,147,483,647) and
			/// would not fit in an int.
			/// </summary>
			internal static long MAX_SPLIT_LIMIT = 48318382080;
		}

		/// <summary>
		/// The user's current export choices, kept as public statics shared by the whole process.
		/// Unset bools default to false, strings marked "" start empty, and object fields start
		/// null.
		/// </summary>
		public class GeneralSettings
		{
			public static string m_strDestinationFolderPath = "";
			public static string m_strSelectedExportType = "";
			public static bool m_bUseOutlook;
			public static bool m_bSkipSystemFolder;
			public static bool m_bMaintainFolderHirarchy;
			public static bool m_bRemoveEmptyFolders;
			public static bool m_strExchEnterMailbox;
			public static bool m_strExchUseCSV;
			public static string m_strExchCSVFilePath = "";
			/// <summary>
			/// Both credential slots start null and must be assigned before anything reads them.
			/// </summary>
			public static ExchangeUserCredentials m_objExchangeUserCredentials = null;
			public static ExchangeUserCredentials m_objO365UserCredentials = null;
			public static bool m_bApplyDateFilter;
			/// <summary>
			/// Neither date has an initializer, so both are DateTime.MinValue until assigned.
			/// </summary>
			public static DateTime m_FromDate;
			public static DateTime m_ToDate;
			public static bool m_bApplyCategories;
			public static bool m_bApplySplitLimit;
			/// <summary>
			/// Null until a TreeView is assigned.
			/// </summary>
			public static TreeView m_TreeNodeView;
			/// <summary>
			/// Zero until set.
			/// </summary>
			public static long m_lngPSTSplitLimit;
			/// <summary>
			/// All six item-type switches start true, so every item type is included unless a
			/// caller turns it off.
			/// </summary>
			public static bool ExportMails = true;
			public static bool ExportCalenders = true;
			public static bool ExportContacts = true;
			public static bool ExportTask = true;
			public static bool ExportNotes = true;
			public static bool ExportJournals = true;
			public static string m_strNamingConvention = "";
			public static bool ExportToExchangServer2003 = false;
			/// <summary>
			/// Created empty, with no columns, when the type initializes. Columns must be defined
			/// before rows can hold data.
			/// </summary>
			public static DataTable m_dtMailboxInfo = new DataTable();
			public static string m_strSamAccountName = "";
			public static bool m_bIsMailboxNameInvalid = false;
			public static bool m_UseImpersonationO365 = false;
			public static bool m_useImpersonationExch = false;
			/// <summary>
			/// Uses the default string comparer, so keys are case-sensitive: "Box" and "box" are
			/// separate entries. Calling Add with a key that already exists throws
			/// ArgumentException, while the indexer overwrites the value.
			/// </summary>
			public static Dictionary<string, Object> m_dictMbName_O365Object = new Dictionary<string, Object>();
			public static bool m_bIsvalidAdminCredentials = false;
			public static bool m_IsDemoVersion = false;
			public static bool m_bSingleLevel = false;
			public static bool m_bAsItIs = false;
			public static bool m_bAsSaveOnPin = true;
			public static bool m_MergePDF = false;
			public static bool m_bInternetMessageHeader = false;
			public static bool m_ExportToDefaultContactFolder = true;
            public static bool m_MergePST = false;
            public static bool m_boolSearchInSubdomain = false;
			public static string m_ProductName = "";
			public static bool m_ExportInToSingleVcard = false;

			/// <summary>
			/// A non-generic Hashtable, so both keys and values come back as object and must be
			/// cast by the reader.
			/// </summary>
			public static Hashtable m_mailboxName_ReaderID_MapHash = new System.Collections.Hashtable();
		}

		/// <summary>
		/// PDF layout defaults. Paper size, margins and orientation are kept as text, so any
		/// numeric use has to parse them first.
		/// </summary>
		internal class DefalutPDFSettings
		{
			internal static bool f_usePDFBatesNumbering = false;
			/// <summary>
			/// A single PdfBatesNum created when the type initializes and shared by every caller.
			/// Changes made through any reference to it are seen by all of them.
			/// </summary>
			internal static PdfBatesNum f_objPDFBatesNum = new PdfBatesNum();
			internal static string PaperSize = "Letter";
			internal static string TopMargin = "2.0";
			internal static string BottomMargin = "2.0";
			internal static string LeftMargin = "2.0";
			internal static string RightMargin = "2.0";
			internal static string PaperOrientation = "Landscape";
		}

		/// <summary>
		/// The three version flags start false. Nothing here keeps them exclusive, so none, one or
		/// several can be true at once.
		/// </summary>
		public class DefalutVcardSettings
		{
			public static bool Vcard2_1;
			public static bool Vcard3_0;
			public static bool Vcard4_0;

		}

		internal class Common
		{
			/// <summary>
			/// Per-tree-node data. Reference fields start null and bools start false until the code
			/// that builds the node fills them in.
			/// </summary>
			internal class NodeInfo
			{
				internal Object Fldr;
				internal NodeType Nodetype;
				internal string FilePath;
				internal string ParentNodePath;
				internal bool IsCntUpdated;
				internal string NodeText;
				internal bool Processed;
				internal string FolderPath;
				internal bool FolderComplete;
			}

			/// <summary>
			/// A lighter tag for a tree node: an arbitrary object, a file path and the node's kind.
			/// </summary>
			internal class NodeTag
			{
				internal object Tag;
				internal string FilePath;
				internal NodeType NodeType;
			}

			/// <summary>
			/// Numbered in declaration order from VMFileNode = 0 to Folder = 3.
			/// </summary>
			internal enum NodeType
			{
				VMFileNode,
				FileNode,
				Mailbox,
				Folder,
			}


		}
		/// <summary>
		/// Underlying values follow declaration order starting at 0: HTML = 0, PST = 1, up to DAT =
		/// 17. Inserting or reordering members changes the number of every member after that point,
		/// which matters to any code that casts these values to or from int.
		/// </summary>
		public enum ExportAs
		{
			HTML,
			PST,
			MSG,
			EML,
			PDF,
			EXCHANGE,
			SingleVCard,
			vCard,
			Office365,
			PRINT,
			Wab,
			GmailCSV,
			YahooCSV,
			CSV,
			MBOX,
			NSF,
			ICS,
			DAT
		}

		internal class MailBoxReaderMap
		{
			/// <summary>
			/// Stores a mailbox name with each comma turned into an underscore and each double
			/// quote removed. For example, the name Doe, "A" becomes Doe_ A. The two edits touch
			/// different characters, so their order does not affect the result. A null
			/// p_MailboxName throws NullReferenceException at the first Contains call. The path and
			/// reader id are stored unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal MailBoxReaderMap(string p_FilePath, string p_MailboxName, string p_ReaderIdMailboxId)
			{
				if (p_MailboxName.Contains(","))
					p_MailboxName = p_MailboxName.Replace(',', '_');
				if (p_MailboxName.Contains("\""))
					p_MailboxName = p_MailboxName.Replace("\"", "");
				MailboxName = p_MailboxName;
				FilePath = p_FilePath;
				Reader_MailboxID = p_ReaderIdMailboxId;
			}
			/// <summary>
			/// Set by the constructor but left as writable fields, so later code can change them,
			/// including putting a comma or quote back into MailboxName.
			/// </summary>
			internal string FilePath;
			internal string MailboxName;
			internal string Reader_MailboxID;
		}
	}

}
