/*
 * Writes distribution lists into a PST through Redemption COM objects, and supplies helpers for
 * resolving folder paths, cleaning file names, reading an HTML charset and spilling attachments to
 * disk. SaveDistListToPST first gets a target folder from CreateFolderIfNotPresent, which looks
 * the path up through m_RDOSessionForDest and otherwise builds it segment by segment under
 * m_RDOFolderDest. It then adds a distribution list item, fills it with DistListItemToRDODistLst
 * and retries Save while DiskFullContinue holds. Several COM objects taken along the way are
 * released with Marshal.ReleaseComObject in finally blocks. SaveAttachToFile writes attachment
 * bytes into a Temp directory beside the running assembly, using removeInvalidChar to make the
 * name usable.
 */
using TORTEZA.SysMessagingItems;
using Logger;
using Redemption;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Attachment = TORTEZA.SysMessagingItems.Attachment;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        /// <summary>
        /// This function create sub folder folder in given PST File as per the parameter p_strSourceFolderPath.
        /// </summary>
        /// <param name="p_strSourceFolderPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder CreateFolderIfNotPresent(string p_strSourceFolderPath)
        {
            // The result stays null when the path is null or empty, when m_RDOFolderDest is null,
            // or when neither lookup nor creation yields a folder.
            RDOFolder oDestFolder = null;
            RDOFolder oTempFolder = null;
            RDOFolders oRDOFolders = null;
            string[] straddFolderspath = null;
            string strFolderMsg = null;
            string strFolderName = null;
            try
            {
                if (!String.IsNullOrEmpty(p_strSourceFolderPath))
                {
                    // Splitting happens before the %-decoding below, so an encoded backslash stays
                    // inside one segment: "Inbox\A%5CB" gives the segments "Inbox" and "A%5CB",
                    // not three levels.
                    straddFolderspath = p_strSourceFolderPath.Split(new char[] { '\\' });
                    oTempFolder = m_RDOFolderDest;
                }              
                if (!String.IsNullOrEmpty(p_strSourceFolderPath))
                {
                    if (oTempFolder != null)
                    {
                        // %25 is decoded last, so "%255C" ends as the literal text "%5C" and is
                        // not turned into a backslash.
                        p_strSourceFolderPath = p_strSourceFolderPath.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                        try
                        {
                            //fix unable to search root folder-skiping Entry folder            
                            p_strSourceFolderPath = p_strSourceFolderPath.TrimStart(new char[] { '\\' });
                            // A failed lookup is only logged, so control falls through to the
                            // segment-by-segment creation below.
                            oDestFolder = m_RDOSessionForDest.GetFolderFromPath(p_strSourceFolderPath);
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError("RedemptionWriter", "CreateFolderIfNotPresent", "GetFolderFromPath : " + ex);
                        }
                        if (oDestFolder == null)
                        {

                            // Each segment is added under the current parent, oTempFolder, which
                            // starts at m_RDOFolderDest.
                            for (int count = 0; count < straddFolderspath.Length; count++)
                            {
                                try
                                {
                                    // Empty segments, such as the one produced by a leading
                                    // backslash or by "A\\B", are skipped.
                                    if (straddFolderspath[count].Length <= 0)
                                    {
                                        continue;
                                    }

                                    // Resetting strFolderName to null marks that Add succeeded;
                                    // the catch path sets it, which stops the step at the end of
                                    // the loop from moving the parent.
                                    strFolderName = null;
                                    strFolderMsg = straddFolderspath[count];
                                    oRDOFolders = oTempFolder.Folders;
                                    // Add is given the raw, still-encoded segment, while the match
                                    // in the catch path compares against the decoded name.
                                    oDestFolder = oRDOFolders.Add(strFolderMsg, IPMClassType.IPM_Note);
                                }
                                catch (Exception ex)
                                {
                                    // When Add throws, the existing children of oTempFolder are
                                    // searched with CheckIfFolderMatches. A match becomes both the
                                    // new parent and the current result. With no match,
                                    // oTempFolder and oDestFolder keep their earlier values, so
                                    // the next segment is added one level higher.
                                    strFolderName = straddFolderspath[count].Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                                    foreach (RDOFolder folder in oTempFolder.Folders)
                                    {
                                        try
                                        {
                                            bool bValue = CheckIfFolderMatches(folder, strFolderName);
                                            if (bValue == true)
                                            {
                                                oTempFolder = folder;
                                                oDestFolder = oTempFolder;
                                                break;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            m_objLogFile.LogError("RedemptionWriter",
                                                    "CreateFolderIfNotPresent",
                                                    " iteratung folders:" + ex);
                                        }
                                    }
                                }
                                finally
                                {
                                    // The Folders collection is released on every pass, whether
                                    // Add succeeded or threw.
                                    if (oRDOFolders != null)
                                    {
                                        Marshal.ReleaseComObject(oRDOFolders);
                                        oRDOFolders = null;
                                    }
                                }
                                // Only a folder made by Add becomes the parent for the next
                                // segment; a matched folder was already made the parent inside the
                                // catch.
                                if (strFolderName == null)
                                {
                                    oTempFolder = oDestFolder;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "CreateFolderIfNotPresent", ex);
            }

            // The caller receives the last folder reached and is expected to release it, as
            // SaveDistListToPST does.
            return oDestFolder;
        }
        /// <summary>
        /// Replaces every character in Path.GetInvalidFileNameChars with '_', so "a:b?.txt" becomes
        /// "a_b_.txt". Null, empty input or an exception yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string removeInvalidChar(string fileName)
        {
            try
            {
                char[] invalids = Path.GetInvalidFileNameChars();
                if (String.IsNullOrEmpty(fileName))
                    return null;

                foreach (char invalid in invalids)
                {
                    fileName = fileName.Replace(invalid, '_');
                }
                return fileName;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the value after the first "charset=", matched without regard to case. An opening
        /// quote is skipped, and the value ends at the next quote, else the next ';', else the next
        /// space. For `content="text/html; charset=iso-8859-1"&gt;`, the value starts at 'i' and
        /// stops at the closing quote, giving "iso-8859-1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string getCharSet(string p_strHtmlBody)
        {
            string cs = "";
            string csm = "charset=";

            try
            {
                if (p_strHtmlBody != null)
                {
                    int ic = p_strHtmlBody.IndexOf(csm, System.StringComparison.OrdinalIgnoreCase);
                    int ie = -1;
                    int cpos = 0;

                    if (ic != -1)
                    {
                        ic = ic + csm.Length;
                        if (ic < p_strHtmlBody.Length && p_strHtmlBody[ic] == '"')
                            ic++;

                        ie = p_strHtmlBody.IndexOf("\"", ic + 1);
                        if (ie == -1)
                            ie = p_strHtmlBody.IndexOf(";", ic + 1);
                        if (ie == -1)
                            ie = p_strHtmlBody.IndexOf(" ", ic + 1);

                        if (ie != -1 && (ie > ic))
                            cpos = ie - ic;

                        if (cpos > 0)
                        {
                            cs = p_strHtmlBody.Substring(ic, cpos);
                        }
                    }
                }

                // The Contains checks here are case-sensitive, so "UTF-8" passes through
                // unchanged. An empty result, meaning no charset was found, defaults to "utf-8".
                if (cs.Contains("utf-8") || cs.Contains("unicode") || (cs.Trim() == ""))
                {
                    cs = "utf-8";
                }
                else if (cs.IndexOf("\">") != -1)
                {
                    cs = cs.Replace("\">", "").Trim();
                }
            }
            catch (Exception ex)
            {
                // On an exception, whatever cs held so far is returned.
                m_objLogFile.LogInformation(ex.Message);
                m_objLogFile.LogInformation(ex.StackTrace);
            }
            return cs;
        }
        //************************************
        /// Method                : SaveAttachToFile(string attachSavePath, Attachment attach)
        /// Parameters        : attachSavePath as String, attach as Attachment
        /// Description        : Used to Save each attachment object to file.
        /// Return Values : attachSavePath
        //************
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SaveAttachToFile(string attachSavePath, Attachment attach)
        {
            // The target is <assembly directory>\Temp\<name>. The name is the attachment's
            // FileName, else its DisplayName, cleaned by removeInvalidChar. An existing file of
            // the same name is overwritten.
            string attachessavedir = string.Empty;
            string attachfilename = string.Empty;
            try
            {
                attachessavedir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                attachessavedir = Path.Combine(attachessavedir, "Temp");
                if (!Directory.Exists(attachessavedir)) { Directory.CreateDirectory(attachessavedir); }
                if (!String.IsNullOrEmpty(attach.FileName)) attachfilename = attach.FileName;
                else if (!String.IsNullOrEmpty(attach.DisplayName)) attachfilename = attach.DisplayName;
                // If both names are empty, the combined path is the Temp directory itself, so the
                // write throws and is only logged.
                attachfilename = removeInvalidChar(attachfilename) ?? string.Empty;
                attachSavePath = Path.Combine(attachessavedir, attachfilename);
                System.IO.File.WriteAllBytes(attachSavePath, attach.AsArray);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogInformation(ex.Message);
                m_objLogFile.LogInformation(ex.StackTrace);
            }
            // After a failure, this is the caller's value if the error came before the path was
            // built, and otherwise the built path.
            return attachSavePath;
        }
        /// <summary>
        /// This function save distribution list to PST
        /// </summary>
        /// <param name="p_DistListItem"></param>
        /// <param name="p_strFolderPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveDistListToPST(GenericMessageItem p_DistListItem, string p_strFolderPath)
        {
            RDOFolder objFolder = null;
            // The cast sits outside the try, so an item of another type throws to the caller. A
            // null item casts to null and is turned away just below.
            DistListItem p_distListItem = (DistListItem)p_DistListItem;
            RDODistListItem objDestDistListItem = null;
            bool returnVal = false;
            try
            {
                if (p_DistListItem == null)
                    return false;
                objFolder = CreateFolderIfNotPresent(p_strFolderPath);

                objDestDistListItem = (RDODistListItem)objFolder.Items.Add(rdoItemType.olDistributionListItem);
                DistListItemToRDODistLst(p_distListItem, ref objDestDistListItem);
                // If DiskFullContinue is already false, Save is never attempted and false is
                // returned.
                while (DiskFullContinue)
                {
                    try
                    {
                        objDestDistListItem.Save();
                        returnVal = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // A message containing 0x8004060C leads to a new m_PSTMaxFileSize from
                        // splitSizeBasedOnOutlook and sets m_MaxSizeExided. Unless the message
                        // also mentions MAPI_E_NOT_ENOUGH_DISK, the loop then logs and exits with
                        // false.
                        if (ex.Message.Contains("0x8004060C"))
                        {
                            try
                            {
                                m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                m_MaxSizeExided = true;
                            }
                            catch (Exception ex1)
                            {

                            }
                        }
                        // A disk-full error raises RaiseOnExportDriveFull and the loop tries Save
                        // again for as long as DiskFullContinue stays true.
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();

                        }
                        else
                        {
                            m_objLogFile.LogError("RedemptionWriter", "SaveDistListToPST", ex);
                            returnVal = false;
                            break;
                        }


                        returnVal = false;
                    }
                }
            }
            catch (Exception ex)
            {

                if (ex.Message.Contains(" MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();

                }

                returnVal = false;
                m_objLogFile.LogInformation(ex.Message);
                m_objLogFile.LogInformation(ex.StackTrace);
            }
            finally
            {
                // The folder returned by CreateFolderIfNotPresent and the new item are both
                // released here, on success and on failure alike.
                if (objFolder != null)
                {
                    Marshal.ReleaseComObject(objFolder);
                    objFolder = null;
                }
                if (objDestDistListItem != null)
                {
                    Marshal.ReleaseComObject(objDestDistListItem);
                    objDestDistListItem = null;
                }
                p_distListItem = null;
            }
            return returnVal;
        }
        /// <summary>
        /// This function to avoid file name length issue
        /// </summary>
        /// <param name="attachName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string convertAttachmentNameTosmaller(string attachName)
        {
            // Keeps at most the first 151 characters, because count is raised before each append
            // and the loop stops only once it passes 150. A 200-character name becomes 151
            // characters; a null name throws.
            char[] attnameChars = attachName.ToCharArray();
            int count = 0;
            string newFilename = "";
            foreach (char value in attnameChars)
            {
                count = count + 1;
                newFilename = newFilename + value.ToString();
                if (count > 150)
                {
                    break;
                }
            }
            return newFilename;
        }
    }
}
