/*
 * Exports contact items into one comma-separated file whose header row follows the Google contacts
 * import layout. The writer is driven through IWriter: the first ContactItem passed to AddItem
 * makes CreateCSVFile pick an unused file name in the destination folder and write the header, and
 * each later ContactItem is flattened into one 121-column row and appended to that same file. The
 * chosen path and a created flag are kept per instance, while the logger is a static field that
 * all instances share. Folder-level and bulk calls either do nothing or throw
 * NotSupportedException, so items must be fed one at a time. Failures inside file creation and row
 * writing are logged and surface only as a false result from AddItem, not as exceptions.
 */
using System;
using System.Text;
using TORTEZA.Writer;
using TORTEZA.SysMessagingItems;
using System.IO;
using System.Diagnostics;
using log4net;

namespace TORTEZA.GoogleCSV
{
    /// <summary>
    /// IWriter target for a flat CSV file; one instance writes at most one file, and that file is
    /// chosen lazily when the first contact arrives.
    /// </summary>
    class GoogleCSVWriter : IWriter
    {
        /// <summary>
        /// Identity of this writer instance, generated once per construction and handed out by
        /// GetWriterID, so two writers never share an ID.
        /// </summary>
        Guid m_guid;
        /// <summary>
        /// Folder that receives the file; only the one-argument constructor sets it, and
        /// CreateCSVFile creates it if it is missing.
        /// </summary>
        string m_DestinationFolderPath;
        /// <summary>
        /// Full path of the file actually in use, which may carry a (n) suffix; it stays null until
        /// CreateCSVFile reaches its name choice, and every row append in AddItem targets it.
        /// </summary>
        string m_DestinationFilePath;
        /// <summary>
        /// Static, so each construction replaces the logger seen by every instance of this class.
        /// </summary>
        internal static ILog m_ObjLogger;
        /// <summary>
        /// Guards CreateCSVFile so the header is written once per instance; it is set only after
        /// the header write succeeds, so a failed creation is attempted again on the next contact.
        /// </summary>
        bool m_CSVFileCreated;
        internal bool m_blDiskFullContinue;

        /// <summary>
        /// Read/write access to m_blDiskFullContinue, which is also reachable directly inside the
        /// assembly because the field is internal.
        /// </summary>
        public bool DiskFullContinue
        {
            get
            {
                return m_blDiskFullContinue;
            }

            set
            {
                m_blDiskFullContinue = value;
            }
        }

        /// <summary>
        /// Destination Folder is required to create the CSV file
        /// </summary>
        public GoogleCSVWriter()
        {
            // With no folder given, m_DestinationFolderPath stays null, so CreateCSVFile's
            // CreateDirectory call throws and is logged, and AddItem then fails on the null file
            // path and returns false.
            m_DestinationFolderPath = null;
            m_DestinationFilePath = null;
            m_CSVFileCreated = false;
            m_guid = Guid.NewGuid();
            m_ObjLogger = LogManager.GetLogger(string.Empty);
        }

        public GoogleCSVWriter(string p_DestinationFolderPath)
        {
            // The null assignment is overwritten two lines down; a null or empty argument ends up
            // behaving like the default constructor when the file is created.
            m_DestinationFolderPath = null;
            m_DestinationFilePath = null;
            m_CSVFileCreated = false;
            m_DestinationFolderPath = p_DestinationFolderPath;
            m_guid = Guid.NewGuid();
            m_ObjLogger = LogManager.GetLogger(string.Empty);
        }

        /// <summary>
        /// Accepts every folder without doing anything; AddItem ignores its folder argument, so
        /// rows from all folders land in the same file.
        /// </summary>
        public bool AddFolder(Folder p_objFolder)
        {
            return true;
        }

        /// <summary>
        /// Chooses the output path, makes sure the folder exists, then writes the header line;
        /// every exception is logged and swallowed, so the caller learns of failure only through
        /// m_CSVFileCreated staying false.
        /// </summary>
        private void CreateCSVFile()
        {
            try
            {
                String CSVFileNameWithoutExtension = "GoogleContacts";
                String CSVFileExtension = ".csv";

                // First row in CSV file
                String FirstRow = "Name,Given Name,Additional Name,Family Name,Yomi Name,Given Name Yomi," +
                                    "Additional Name Yomi,Family Name Yomi,Name Prefix,Name Suffix,Initials," +
                                    "Nickname,Short Name,Maiden Name,Birthday,Gender,Location,Billing Information," +
                                    "Directory Server,Mileage,Occupation,	Hobby,	Sensitivity,Priority,Subject," +
                                    "Notes,Group Membership,E-mail 1 - Type,E-mail 1 - Value,E-mail 2 - Type,E-mail 2 - Value," +
                                    "IM 1 - Type,IM 1 - Service,IM 1 - Value,Phone 1 - Type,Phone 1 - Value,Phone 2 - Type," +
                                    "Phone 2 - Value,Phone 3 - Type,Phone 3 - Value,Phone 4 - Type,	Phone 4 - Value,Phone 5 - Type," +
                                    "	Phone 5 - Value,Phone 6 - Type,Phone 6 - Value,Phone 7 - Type,Phone 7 - Value,Phone 8 - Type," +
                                    "Phone 8 - Value,Phone 9 - Type,Phone 9 - Value,Phone 10 - Type,Phone 10 - Value,Phone 11 - Type," +
                                    "Phone 11 - Value,Phone 12 - Type,Phone 12 - Value,Phone 13 - Type,Phone 13 - Value,Phone 14 - Type,Phone 14 - Value,Phone 15 - Type," +
                                    "Phone 15 - Value,Phone 16 - Type,Phone 16 - Value,Phone 17 - Type," +
                                    "Phone 17 - Value,Phone 18 - Type,Phone 18 - Value,Address 1 - Type," +
                                    "Address 1 - Formatted,Address 1 - Street,Address 1 - City,Address 1 - PO Box," +
                                    "Address 1 - Region,Address 1 - Postal Code,Address 1 - Country,Address 1 - Extended Address," +
                                    "Address 2 - Type,Address 2 - Formatted,Address 2 - Street,Address 2 - City,Address 2 - PO Box,Address 2 - Region," +
                                    "Address 2 - Postal Code,Address 2 - Country,Address 2 - Extended Address,Address 3 - Type,Address 3 - Formatted," +
                                    "Address 3 - Street,Address 3 - City,Address 3 - PO Box,Address 3 - Region,Address 3 - Postal Code,Address 3 - Country," +
                                    "Address 3 - Extended Address,Organization 1 - Type,Organization 1 - Name,Organization 1 - Yomi Name,Organization 1 - Title," +
                                    "Organization 1 - Department,Organization 1 - Symbol,Organization 1 - Location,Organization 1 - Job Description,Relation 1 - Type," +
                                    "Relation 1 - Value,Relation 2 - Type,Relation 2 - Value,Relation 3 - Type,Relation 3 - Value,Website 1 - Type,Website 1 - Value," +
                                    "Website 2 - Type,Website 2 - Value,Website 3 - Type,Website 3 - Value,Calendar Link 1 - Type,Calendar Link 1 - Value,Event 1 - Type,Event 1 - Value";
                // Appending CSV file name 
                string destinationFilepath = m_DestinationFolderPath + "\\" + CSVFileNameWithoutExtension + CSVFileExtension;

                // CreateDirectory also creates any missing parent folders, so a nested destination
                // that does not yet exist still works.
                if (!Directory.Exists(m_DestinationFolderPath))
                {
                    Directory.CreateDirectory(m_DestinationFolderPath);
                }

                // Existing files are never reused: when GoogleContacts.csv is taken, the loop
                // below looks for the lowest free GoogleContacts(n).csv with n starting at 1.
                if (File.Exists(destinationFilepath))
                {
                    int count = 1;

                    // The post-increment tests the current count and then raises it. Example: with
                    // GoogleContacts(1).csv present, count 1 exists and becomes 2, count 2 is free
                    // and becomes 3, and the loop stops.
                    while (File.Exists(m_DestinationFolderPath + "\\" + CSVFileNameWithoutExtension + "(" + count++ + ")" + CSVFileExtension))
                    {
                    }
                    // Undoes the extra increment from the last failed test, so in the example
                    // above count drops from 3 back to 2 and the file becomes
                    // GoogleContacts(2).csv.
                    destinationFilepath = m_DestinationFolderPath + "\\" + CSVFileNameWithoutExtension + "(" + (count -= 1) + ")" + CSVFileExtension;
                }

                // Setting destination CSV file path to a global variable so that it could be used to add Items at each AddItem function call.
                m_DestinationFilePath = destinationFilepath;

                // Writing the first row in the CSV file
                using (StreamWriter outputFile = new StreamWriter(destinationFilepath, false, Encoding.UTF8))
                {
                    // The header is written with append false and Encoding.UTF8, so the new file
                    // starts with a UTF-8 byte order mark; later appends open at a non-zero
                    // position and do not repeat it.
                    outputFile.WriteLine(FirstRow);
                }
                // Set last, so it is true only once the header is actually on disk.
                m_CSVFileCreated = true;
            }
            catch (Exception ex)
            {
                // Only the message and stack trace are logged; the exception stops here and
                // AddItem carries on to its own write.
                m_ObjLogger.Error("GoogleCSVWriter->CreateCSVFile :: " + ex.Message);
                m_ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Bulk insertion is not offered; callers must hand items to AddItem one by one.
        /// </summary>
        public bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as the overload above: throws for every call, whatever the arguments.
        /// </summary>
        public bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds one CSV row for a ContactItem, field by field in header order, then appends it to
        /// m_DestinationFilePath. It returns true only when that row has been written; other item
        /// types, a missing file path or any exception give false.
        /// </summary>
        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Starts false so that every path except a finished contact write reports failure.
            bool blItemDone = false;

            string CSVText = "";
            string tempStringdate = "";

            try
            {
                // A file is created only when a contact arrives, so a run that carries no contacts
                // leaves no empty CSV behind.
                if (p_objParams.objGenericMsgItem is ContactItem)
                {
                    // First contact for this instance, or the previous creation failed; either way
                    // the file and header are made now, before any row is built.
                    if (!m_CSVFileCreated)
                    {
                        CreateCSVFile();
                    }

                    ContactItem objContactItem = p_objParams.objGenericMsgItem as ContactItem;

                    // Name
                    string strName = string.Empty;
                    string strGivenName = string.Empty;
                    string strAdditionalName = string.Empty;
                    string strFamilyName = string.Empty;

                    // Column 1 joins prefix, first, middle, last and suffix, each followed by a
                    // space and skipped when empty. Example: Title Dr, FirstName Ann, LastName Lee
                    // gives Dr Ann Lee with a trailing space.
                    if (!string.IsNullOrEmpty(objContactItem.Title))
                        strName = objContactItem.Title.ToString() + " ";

                    if (!string.IsNullOrEmpty(objContactItem.FirstName))
                        strName = strName + objContactItem.FirstName.ToString() + " ";

                    if (!string.IsNullOrEmpty(objContactItem.MiddleName))
                        strName = strName + objContactItem.MiddleName.ToString() + " ";

                    if (!string.IsNullOrEmpty(objContactItem.LastName))
                        strName = strName + objContactItem.LastName.ToString() + " ";

                    if (!string.IsNullOrEmpty(objContactItem.Suffix))
                        strName = strName + objContactItem.Suffix.ToString() + " ";

                    // Every text value has double quotes turned into spaces and is wrapped in
                    // quotes, so commas inside a value stay in one field; Bob "B" Ray is written
                    // as "Bob  B  Ray".
                    CSVText = "\"" + strName.Replace("\"", " ") + "\",";

                    // Empty values still emit a lone comma, which keeps each later value under its
                    // own header column; this holds for every field in the row.
                    if (!string.IsNullOrEmpty(objContactItem.FirstName))
                        strGivenName = "\"" + objContactItem.FirstName.ToString().Replace("\"", " ") + "\",";
                    else
                        strGivenName = ",";

                    CSVText += strGivenName;

                    if (!string.IsNullOrEmpty(objContactItem.MiddleName))
                        strAdditionalName = "\"" + objContactItem.MiddleName.ToString().Replace("\"", " ") + "\",";
                    else
                        strAdditionalName = ",";

                    CSVText += strAdditionalName;

                    if (!string.IsNullOrEmpty(objContactItem.LastName))
                        strFamilyName = "\"" + objContactItem.LastName.ToString().Replace("\"", " ") + "\",";
                    else
                        strFamilyName = ",";

                    CSVText += strFamilyName;

                    // Cleared so the full-name text built above does not leak into the Yomi Name
                    // column.
                    strName = string.Empty;

                    // Column 5 holds the yomi first and last names as two separately quoted pieces
                    // joined by a space; if both are empty the column is blank.
                    if (!string.IsNullOrEmpty(objContactItem.YomiFirstName))
                        strName = "\"" + objContactItem.YomiFirstName.ToString().Replace("\"", " ") + "\" ";

                    if (!string.IsNullOrEmpty(objContactItem.YomiLastName))
                        strName = strName + "\"" + objContactItem.YomiLastName.ToString().Replace("\"", " ") + "\"";

                    CSVText = CSVText + strName + ",";

                    if (!string.IsNullOrEmpty(objContactItem.YomiFirstName))
                        strGivenName = "\"" + objContactItem.YomiFirstName.ToString().Replace("\"", " ") + "\",";
                    else
                        strGivenName = ",";

                    CSVText += strGivenName;

                    // Additional Name Yomi, column 7, is always left blank.
                    CSVText += ",";

                    if (!string.IsNullOrEmpty(objContactItem.YomiLastName))
                        strFamilyName = "\"" + objContactItem.YomiLastName.ToString().Replace("\"", " ") + "\",";
                    else
                        strFamilyName = ",";

                    CSVText += strFamilyName;
                    
                    // Title is reused here as Name Prefix, column 9, after already opening the
                    // full name in column 1.
                    if (!string.IsNullOrEmpty(objContactItem.Title))
                        strName = "\"" + objContactItem.Title.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.Suffix))
                        strName = "\"" + objContactItem.Suffix.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.Initials))
                        strName = "\"" + objContactItem.Initials.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.NickName))
                        strName = "\"" + objContactItem.NickName.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    // ReferredBy fills the Short Name column, column 13.
                    if (!string.IsNullOrEmpty(objContactItem.ReferredBy))
                        strName = "\"" + objContactItem.ReferredBy.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    // Maiden Name, column 14, is always left blank.
                    CSVText += ",";

                    // tempStringdate still holds its initial empty value here, so only the
                    // Birthday text decides the check below.
                    if (objContactItem.Birthday != null)
                        tempStringdate = objContactItem.Birthday.ToString();

                    // DateTime.MinValue counts as no birthday, which leaves column 15 blank.
                    if (!String.IsNullOrEmpty(tempStringdate) && objContactItem.Birthday != DateTime.MinValue)
                    {
                        DateTime dtBirthdate = objContactItem.Birthday;

                        // ToShortDateString follows the current culture, so the birthday's day and
                        // month order depends on the machine running the export, unlike the
                        // anniversary below.
                        strName = dtBirthdate.Date.ToShortDateString() + ",";
                    }
                    else
                        strName = ",";

                    CSVText += strName;

                    if (objContactItem.Gender != null)
                    {
                        // Only the Outlook female and male codes are mapped, to Female and Male;
                        // any other value leaves Gender, column 16, blank.
                        if (objContactItem.Gender == (int)OlGender.olFemale)
                            strName = "Female,";
                        else if (objContactItem.Gender == (int)OlGender.olMale)
                            strName = "Male,";
                        else
                            strName = ",";
                    }
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.Location))
                        strName = "\"" + objContactItem.Location.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.BillingInformation))
                        strName = "\"" + objContactItem.BillingInformation.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    CSVText += ",";             //Directory Server			

                    if (!string.IsNullOrEmpty(objContactItem.Mileage))
                        strName = "\"" + objContactItem.Mileage.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    // JobTitle fills Occupation, column 21, and is written again later as the
                    // organization title.
                    if (!string.IsNullOrEmpty(objContactItem.JobTitle))
                        strName = "\"" + objContactItem.JobTitle.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                        CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.Hobby))
                        strName = "\"" + objContactItem.Hobby.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    CSVText +=",";              //Sensitivity

                    // Importance goes into Priority, column 24, as a quoted number, so 2 becomes
                    // "2"; zero or negative leaves it blank.
                    if (objContactItem.Importance > 0)
                        strName = "\"" + objContactItem.Importance.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.Subject))
                        strName = "\"" + objContactItem.Subject.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";
                    CSVText += strName;

                    // Body wins over Notes; Notes is used only when Body is empty, and only one of
                    // them reaches column 26.
                    if (!string.IsNullOrEmpty(objContactItem.Body))
                        strName = "\"" + objContactItem.Body.ToString().Replace("\"", " ") + "\",";
                    else if (!string.IsNullOrEmpty(objContactItem.Notes))
                        strName = "\"" + objContactItem.Notes.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",";

                    CSVText += strName;

                    // Group Membership, column 27, is always left blank.
                    CSVText += ",";

                    strName = string.Empty;

                    // Both e-mails get the type Other. A missing first address still emits two
                    // commas, so the second address stays in the E-mail 2 columns instead of
                    // moving up.
                    if (!string.IsNullOrEmpty(objContactItem.Email1Address))
                        strName = "Other,\"" + objContactItem.Email1Address.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    if (!string.IsNullOrEmpty(objContactItem.Email2Address))
                        strName = strName + "Other,\"" + objContactItem.Email2Address.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",,";

                    CSVText += strName;

                    // IM 1 takes the type MSN, a blank service and the address as its value, three
                    // columns in all; with no address all three are blank.
                    if (!string.IsNullOrEmpty(objContactItem.IMAddress))
                        strName = "MSN,,\"" + objContactItem.IMAddress.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,,";
                    CSVText += strName;

                    // Phones fill the 18 Phone n Type/Value pairs in a fixed order starting with
                    // Pager; a missing number leaves its pair blank rather than shifting later
                    // numbers forward.
                    if (!string.IsNullOrEmpty(objContactItem.PagerNumber))
                        strName = "Pager,\"" + objContactItem.PagerNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.HomeTelephoneNumber))
                        strName = "Home,\"" + objContactItem.HomeTelephoneNumber.ToString().Replace("\"", " ") + "\","
                        ;
                    else
                        strName = ",,";

                    CSVText += strName;

                    // The second home number reuses the Home label, so two phones can carry the
                    // same type.
                    if (!string.IsNullOrEmpty(objContactItem.Home2TelephoneNumber))
                        strName = "Home,\"" + objContactItem.Home2TelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.HomeFaxNumber))
                        strName = "Home Fax,\"" + objContactItem.HomeFaxNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.OtherTelephoneNumber))
                        strName = "Other,\"" + objContactItem.OtherTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.AssistantTelephoneNumber))
                        strName = "Assistant,\"" + objContactItem.AssistantTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.BusinessTelephoneNumber))
                        strName = "Work,\"" + objContactItem.BusinessTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    // The second business number reuses the Work label, the same as the first.
                    if (!string.IsNullOrEmpty(objContactItem.Business2TelephoneNumber))
                        strName = "Work,\"" + objContactItem.Business2TelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;
                    if (!string.IsNullOrEmpty(objContactItem.TTYTDDTelephoneNumber))
                        strName = "TTY/TDD,\"" + objContactItem.TTYTDDTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";
                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.CarTelephoneNumber))
                        strName = "Car,\"" + objContactItem.CarTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.PrimaryTelephoneNumber))
                        strName = "Main,\"" + objContactItem.PrimaryTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.CompanyMainTelephoneNumber))
                        strName = "Company Main,\"" + objContactItem.CompanyMainTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.CallbackTelephoneNumber))
                        strName = "Callback,\"" + objContactItem.CallbackTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.MobileTelephoneNumber))
                        strName = "Mobile,\"" + objContactItem.MobileTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.TelexNumber))
                        strName = "Telex,\"" + objContactItem.TelexNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    // Trailing NUL characters are stripped from the other-fax number before
                    // quoting; no other field is trimmed this way.
                    if (!string.IsNullOrEmpty(objContactItem.OtherFaxNumber))
                        strName = "Other Fax,\"" + objContactItem.OtherFaxNumber.ToString().TrimEnd('\0').Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.RadioTelephoneNumber))
                        strName = "Radio,\"" + objContactItem.RadioTelephoneNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    if (!string.IsNullOrEmpty(objContactItem.ISDNNumber))
                        strName = "ISDN,\"" + objContactItem.ISDNNumber.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = ",,";

                    CSVText += strName;

                    strName = string.Empty;
                    // Address 1 is the business address, nine columns with Type always Work. The
                    // street fills both Formatted and Street, and an empty street leaves those two
                    // blank behind the Work label.
                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressStreet))
                        strName = "Work,\"" + objContactItem.BusinessAddressStreet.ToString().Replace("\"", " ") + "\",\"" + objContactItem.BusinessAddressStreet.ToString() + "\",";
                    else
                        strName = "Work,,,";

                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressCity))
                        strName = strName + "\"" + objContactItem.BusinessAddressCity.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressPostOfficeBox))
                        strName = strName + "\"" + objContactItem.BusinessAddressPostOfficeBox.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressState))
                        strName = strName + "\"" + objContactItem.BusinessAddressState.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressPostalCode))
                        strName = strName + "\"" + objContactItem.BusinessAddressPostalCode.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddressCountry))
                        strName = strName + "\"" + objContactItem.BusinessAddressCountry.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    // The full business address text goes into Extended Address, the last of the
                    // nine Address 1 columns.
                    if (!string.IsNullOrEmpty(objContactItem.BusinessAddress))
                        strName = strName + "\"" + objContactItem.BusinessAddress.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    CSVText += strName;

                    strName = string.Empty;
                    // Address 2 is the home address, laid out exactly like Address 1 with Type
                    // always Home.
                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressStreet))
                        strName = "Home,\"" + objContactItem.HomeAddressStreet.ToString().Replace("\"", " ") + "\",\"" + objContactItem.HomeAddressStreet.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = "Home,,,";

                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressCity))
                        strName = strName + "\"" + objContactItem.HomeAddressCity.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";


                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressPostOfficeBox))
                        strName = strName + "\"" + objContactItem.HomeAddressPostOfficeBox.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressState))
                        strName = strName + "\"" + objContactItem.HomeAddressState.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressPostalCode))
                        strName = strName + "\"" + objContactItem.HomeAddressPostalCode.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";


                    if (!string.IsNullOrEmpty(objContactItem.HomeAddressCountry))
                        strName = strName + "\"" + objContactItem.HomeAddressCountry.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.HomeAddress))
                        strName = strName + "\"" + objContactItem.HomeAddress.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    CSVText += strName;

                    strName = string.Empty;
                    // Address 3 is the other address, same nine-column layout with Type always
                    // Other.
                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressStreet))
                        strName = "Other,\"" + objContactItem.OtherAddressStreet.ToString().Replace("\"", " ") + "\",\"" +
                                objContactItem.OtherAddressStreet.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = "Other,,,";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressCity))
                        strName = strName + "\"" + objContactItem.OtherAddressCity.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressPostOfficeBox))
                        strName = strName + "\"" + objContactItem.OtherAddressPostOfficeBox.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressState))
                        strName = strName + "\"" + objContactItem.OtherAddressState.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressPostalCode))
                        strName = strName + "\"" + objContactItem.OtherAddressPostalCode.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddressCountry))
                        strName = strName + "\"" + objContactItem.OtherAddressCountry.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.OtherAddress))
                        strName = strName + "\"" + objContactItem.OtherAddress.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    CSVText += strName;

                    strName = string.Empty;
                    // Organization 1 spans eight columns: Type blank, the company name, and Yomi
                    // Name blank; without a company all three are blank.
                    if (!string.IsNullOrEmpty(objContactItem.CompanyName))
                        strName = ",\"" + objContactItem.CompanyName.ToString().Replace("\"", " ") + "\",,";
                    else
                        strName = ",,,";

                    // JobTitle lands in Organization 1 - Title, the fourth column of the
                    // organization block.
                    if (!string.IsNullOrEmpty(objContactItem.JobTitle))
                        strName = strName + "\"" + objContactItem.JobTitle.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    if (!string.IsNullOrEmpty(objContactItem.Department))
                        strName = strName + "\"" + objContactItem.Department.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += ",";

                    // Location fills Organization 1 - Location between a blank Symbol and a blank
                    // Job Description, and it was already written to column 17 as well.
                    if (!string.IsNullOrEmpty(objContactItem.Location))
                        strName = strName + ",\"" + objContactItem.Location.ToString().Replace("\"", " ") + "\",,";
                    else
                        strName += ",,,";

                    CSVText += strName;

                    strName = string.Empty;
                    // The three relation pairs always carry their labels, Manager, Assistant and
                    // Spouse, even when the name itself is empty.
                    if (!string.IsNullOrEmpty(objContactItem.ManagerName))
                        strName = "Manager,\"" + objContactItem.ManagerName.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = "Manager,,";

                    if (!string.IsNullOrEmpty(objContactItem.AssistantName))
                        strName = strName + "Assistant,\"" + objContactItem.AssistantName.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += "Assistant,,";

                    if (!string.IsNullOrEmpty(objContactItem.Spouse))
                        strName = strName + "Spouse,\"" + objContactItem.Spouse.ToString().Replace("\"", " ") + "\",";
                    else
                        strName += "Spouse,,";

                    CSVText += strName;

                    // The web page is Website 1 with type Work; the label is written even without
                    // a page.
                    if (!string.IsNullOrEmpty(objContactItem.WebPage))
                        strName = "Work,\"" + objContactItem.WebPage.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = "Work,,";
                    CSVText += strName;

                    // The free/busy address takes Website 2 with type Free Busy.
                    if (!string.IsNullOrEmpty(objContactItem.InternetFreeBusyAddress))
                        strName = "Free Busy,\"" + objContactItem.InternetFreeBusyAddress.ToString().Replace("\"", " ") + "\",";
                    else
                        strName = "Free Busy,,";

                    // The four commas blank Website 3 Type and Value and Calendar Link 1 Type and
                    // Value.
                    CSVText = CSVText + strName + ",,,,";

                    // Reset so that birthday text left over from above cannot satisfy the
                    // anniversary check.
                    tempStringdate = "";
                    if (objContactItem.Anniversary != null)
                        tempStringdate = objContactItem.Anniversary.ToString();

                    // Event 1 is always typed Anniversary. The date is built as month/day/year
                    // without padding, so 7 March 2005 gives 3/7/2005 on any culture. No trailing
                    // comma is added because Event 1 - Value is the last header column.
                    if (!String.IsNullOrEmpty(tempStringdate) && objContactItem.Anniversary != DateTime.MinValue)
                        strName = "Anniversary," + objContactItem.Anniversary.Month.ToString() + "/" + objContactItem.Anniversary.Day.ToString() + "/" + objContactItem.Anniversary.Year.ToString();
                    else
                        strName = "Anniversary,";

                    CSVText += strName;

		            // Append CSV details to the file
                    using (StreamWriter outputFile = new StreamWriter(m_DestinationFilePath, true, Encoding.UTF8))
                    {
                        // The file is opened in append mode and closed again for each row, so no
                        // handle stays open between AddItem calls.
                        outputFile.WriteLine(CSVText);
                    }
                    // Reached only after the row is on disk.
                    blItemDone = true;
                }
                else if (p_objParams.objGenericMsgItem is DistListItem)
                {

                }
                else
                {
                    // Any item that is neither a contact nor a distribution list is logged and
                    // rejected. A DistListItem falls into the empty branch above instead,
                    // returning false with no log entry.
                    m_ObjLogger.Error("Exporting item is not Contact or Group Contact.");
                    blItemDone = false;
                }
            }
            catch (Exception ex)
            {
                // Covers both row-building errors and file errors, including a null
                // m_DestinationFilePath when creation never picked a path.
                blItemDone = false;
                m_ObjLogger.Error("GoogleCSVWriter->AddItem :: " + ex.Message);
                m_ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return blItemDone;
        }

        /// <summary>
        /// Returns the GUID made in the constructor; it stays the same for the life of the
        /// instance.
        /// </summary>
        public Guid GetWriterID()
        {
            return m_guid;
        }

        public event ExportDriveFull OnExportDriveFull;

        public event ExportFailure OnExportFailure;

        public event ExportSuccess OnExportSuccess;

        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>
        /// Each Raise method invokes its event only when at least one handler is attached, so
        /// calling it with no subscribers does nothing.
        /// </summary>
        public void RaiseOnExportDriveFull()
        {
            if (OnExportDriveFull != null)
                OnExportDriveFull();
        }

        public void RaiseOnExportFailure(ItemInfo p_Info)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_Info);
        }

        public void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_Info);
        }

        /// <summary>
        /// Nothing to release: each write opens and closes its own stream, so no file handle
        /// outlives a call.
        /// </summary>
        public void Release()
        {

        }

        /// <summary>
        /// Throws for every call; the numbered file name picked by CreateCSVFile is not announced
        /// through onExportFileNameChanged by this writer.
        /// </summary>
        public void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            throw new NotSupportedException();
        }
    }
}
