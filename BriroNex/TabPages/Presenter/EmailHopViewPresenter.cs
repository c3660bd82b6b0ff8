/*
 * Reconstructs an email's relay path from raw header text. GetIP unfolds the header into lines. It
 * turns each Received or X-Received header that starts with "by" or "from" into an "IP__TIME"
 * string, using the first IPv4 address or a host name before "with", and also captures a
 * destination domain. GetData pairs neighbouring entries of that list into EmailHopDetails
 * records, walking from the last entry towards the first. GetOriginatingEntry can then prepend a
 * hop from the X-Originating-IP header, so it must run after GetData has filled the list. Errors
 * go to MainUserControl.LogError and are swallowed, so callers get partial or empty results
 * instead of exceptions.
 */
using TORTEZA.SysMessagingItems;
using log4net;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Holds no state apart from the fixed EmailTags table, so one instance can serve any number of
    /// headers.
    /// </summary>
    internal class EmailHopViewPresenter : ViewPresenter
    {
        /// <summary>
        /// One hop between two relays. A field stays null when its parsed value was empty, so a
        /// view must handle missing addresses or times.
        /// </summary>
        internal class EmailHopDetails
        {
            /// <summary>
            /// Sending side of the hop; GetData upper-cases it, GetOriginatingEntry stores the
            /// matched address as found.
            /// </summary>
            internal string SourceIP = null;
            /// <summary>
            /// Receiving side; for a single-entry list GetData fills it with the destination domain
            /// name instead.
            /// </summary>
            internal string DestinationIP = null;
            /// <summary>
            /// Time text of the receiving entry: either a matched date string or whatever followed
            /// the first ';' of the header.
            /// </summary>
            internal string Time = null;
        };

        /// <summary>
        /// Labels that mark the start of another header. ContainsEmailTag looks for them anywhere
        /// in a line, so a continuation line that merely contains text such as "to:" or "date:"
        /// also ends the joining of a Received header's lines. Comparison is lower-cased, so the
        /// mixed case here does not matter.
        /// </summary>
        private string[] EmailTags = new string[] {"received: by", "x-received: by", "received: from",
                    "Received-SPF:","Authentication-Results:","delivered-to:",
                    "return-path:","from:","to:","Subject:","date:","cc:","bcc:",
                    "message-id:","MIME-Version:","Content-Type:","Content-Length:",
                    "X-Mailer:","Thread-Index:","Content-Language:",
                    "Content-Transfer-Encoding:","Delivered-To:","Sent:","Posted By:",
                    "X-Apparently-To:","X-YMailISG:","X-Originating-IP:","Content-Transfer-Encoding:",
                    "DKIM-Signature:","x-mimeole:" };

        internal void GetData(ArrayList p_IPList, string DestinationDomainName, out ArrayList emailHopDetails)
        {
            int LIST_SIZE = 0;
            string sourceDomain = string.Empty;
            string SourceIP = string.Empty;
            string DestinationIP = string.Empty;
            string TIME = string.Empty;
            string NextList = string.Empty;
            string SourceIPandSourceTime = string.Empty;
            string DestinationIPandSourceTime = string.Empty;
            DateTime SourceTime = DateTime.MinValue;
            DateTime DestinationTime = DateTime.MinValue;
            string[] Temp;
            EmailHopDetails Node = null;
            emailHopDetails = null;
            try
            {
                LIST_SIZE = p_IPList.Count;
                emailHopDetails = new ArrayList();
                // No entries: the caller still gets an empty, non-null list.
                if (LIST_SIZE == 0)
                {    //No IP available to get email hop
                }
                else if (LIST_SIZE == 1)
                {
                    // A lone entry has no neighbour to pair with, so its address becomes the
                    // source and the domain name from GetIP becomes the destination.
                    NextList = p_IPList[0].ToString();
                    Temp = NextList.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                    SourceIP = Temp[0];
                    if (Temp.Length > 1)
                    {
                        TIME = Temp[1];
                    }

                    // DestinationIP has not been assigned in this branch, so this check always
                    // takes the domain name.
                    if (string.IsNullOrEmpty(DestinationIP))
                    {
                        DestinationIP = DestinationDomainName;
                    }

                    // Empty values stay null on the node instead of being stored as empty strings;
                    // non-empty ones, the time text included, are upper-cased.
                    Node = new EmailHopDetails();
                    if (!string.IsNullOrEmpty(SourceIP))
                        Node.SourceIP = SourceIP.ToUpper();
                    if (!string.IsNullOrEmpty(DestinationIP))
                        Node.DestinationIP = DestinationIP.ToUpper();
                    if (!string.IsNullOrEmpty(TIME))
                        Node.Time = TIME.ToUpper();
                    emailHopDetails.Add(Node);
                }
                else
                {
                    emailHopDetails = new ArrayList();
                    // Stops at x = 1 because each pass also reads entry x - 1, so N entries give
                    // at most N - 1 hops.
                    for (int x = (LIST_SIZE - 1); x > 0; x--)
                    {
                        // A bad entry, such as an empty string that splits into no parts, throws
                        // here; only that hop is lost, after logging.
                        try
                        {
                            NextList = p_IPList[x].ToString();
                            Temp = NextList.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                            SourceIP = Temp[0];
                            NextList = string.Empty;
                            Temp = null;
                            // Reset so a time from the previous pass is not carried onto a
                            // receiving entry that has none.
                            TIME = string.Empty;
                            NextList = p_IPList[x - 1].ToString();
                            Temp = NextList.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                            DestinationIP = Temp[0];
                            if (Temp.Length > 1)
                            {
                                TIME = Temp[1];
                            }
                            if (string.IsNullOrEmpty(DestinationIP))
                            {
                                DestinationIP = DestinationDomainName;
                            }
                            Node = new EmailHopDetails();
                            if (!string.IsNullOrEmpty(SourceIP))
                                Node.SourceIP = SourceIP.ToUpper();
                            if (!string.IsNullOrEmpty(DestinationIP))
                                Node.DestinationIP = DestinationIP.ToUpper();
                            if (!string.IsNullOrEmpty(TIME))
                                Node.Time = TIME.ToUpper();
                            emailHopDetails.Add(Node);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError("EmailHopViewPresenter", "GetData", ex);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetData", ex);
            }
            p_IPList = null;
            DestinationDomainName = null;
            sourceDomain = null;
            SourceIP = null;
            DestinationIP = null;
            TIME = null;
            NextList = null;
            Temp = null;
        }

        /// <summary>
        /// Prepends a hop whose source is the first IPv4 address on the X-Originating-IP line and
        /// whose destination is the current first hop's source; its Time stays null. The label
        /// match is case-sensitive. With an empty list, or no address on that line, the indexing
        /// throws, is logged, and the list is left unchanged.
        /// </summary>
        internal void GetOriginatingEntry(string pMsgHeader, ref ArrayList pemailHopDetails)
        {
            EmailHopDetails objEmailHop = null;
            try
            {
                if (pMsgHeader.Contains("X-Originating-IP:"))
                {
                    // Only the first unfolded line from the label onward is searched, so an
                    // address on a later line is not seen.
                    string line = pMsgHeader.Substring(pMsgHeader.IndexOf("X-Originating-IP:"));
                    string[] allLines = getLines(line);
                    MatchCollection mc = GetIPAddress(allLines[0]);
                    // Only the exception case of GetIPAddress gives null; zero matches still reach
                    // mc[0], which throws into the catch below.
                    if (mc != null)
                    {
                        objEmailHop = new EmailHopDetails();
                        objEmailHop.SourceIP = mc[0].Value.ToString();
                        objEmailHop.DestinationIP = ((EmailHopDetails)pemailHopDetails[0]).SourceIP;
                        pemailHopDetails.Insert(0, objEmailHop); //insert into 0th element
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", " == GetOriginatingEntry ", ex); ;
            }
        }

        private MatchCollection GetIPAddress(string p_EmailHeader)
        {
            MatchCollection matchList = null;
            try
            {
                Regex regex = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
                matchList = regex.Matches(p_EmailHeader);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIPAddress", ex);
            }
            return matchList;
        }

        #region OLD CODE

        /// <summary>
        /// Earlier form of GetIP. It looks for the received markers anywhere in each lower-cased
        /// line rather than at its start, keeps the label on the line, and takes the destination
        /// domain only from the GetDestinaionDomain pattern.
        /// </summary>
        internal ArrayList GetIP_old(string p_EMLHeader, out string DestinationDomainName)
        {
            ArrayList tempIplist = new ArrayList();
            DestinationDomainName = null;
            string SourceSourceTime = null;
            string SourceFromTime = null;
            try
            {
                string[] allLines = getLines(p_EMLHeader.Trim());
                for (int i = 0; i < allLines.Length; i++)
                {
                    try
                    {
                        string LINE = allLines[i].ToLower().Trim();

                        if (LINE.Contains("received: by".ToLower()) || LINE.Contains("x-received: by".ToLower())
                            || LINE.Contains("x-received=by".ToLower()) || LINE.Contains("received=by".ToLower()))
                        {
                            //check whether Line contains ip address
                            MatchCollection mc = GetIPAddress(LINE);

                            string TIME = string.Empty;
                            string IP = string.Empty;

                            if (mc.Count > 0)
                            {
                                IP = mc[0].Value.ToString();
                                if ((LINE.Contains("received: by".ToLower()) && !LINE.Contains("x-received: by".ToLower()))
                                        || (LINE.Contains("received=by".ToLower()) && !LINE.Contains("x-received=by".ToLower())))
                                {
                                    SourceSourceTime = IP;
                                }
                            }

                            if (string.IsNullOrEmpty(IP))
                            {
                                IP = GetIpAlternateName(LINE);
                                if (string.IsNullOrEmpty(IP))
                                    continue;
                            }
                            for (int j = 0; j < allLines.Length; j++)
                            {
                                if (j > 0)
                                {
                                    if (ContainsEmailTag(allLines[i + j].ToLower().Trim()))
                                    {
                                        break;
                                    }
                                    LINE = LINE + " " + allLines[i + j].ToLower().Trim();
                                }
                                mc = GetTime(LINE);
                                if (mc.Count > 0)
                                {
                                    TIME = mc[0].Value;
                                    break;
                                }
                                //Get the time after the ;
                                TIME = GetTheDateTime(LINE);
                            }
                            if (!tempIplist.Contains(IP + "__" + TIME))
                                tempIplist.Add(IP + "__" + TIME);
                        }
                        if (LINE.Contains("received: from".ToLower()) || LINE.Contains("x-received: from".ToLower())
                            || LINE.Contains("x-received=from".ToLower()) || LINE.Contains("received=from".ToLower()))
                        {
                            //check whether Line contains ip address
                            MatchCollection mc = GetIPAddress(LINE);
                            string TIME = string.Empty;
                            string IP = string.Empty;
                            if (mc.Count > 0)
                            {
                                IP = mc[0].Value.ToString();
                            }

                            if (string.IsNullOrEmpty(IP))
                            {
                                IP = GetIpAlternateName(LINE);
                                if (string.IsNullOrEmpty(IP))
                                    continue;
                            }

                            for (int j = 0; j < allLines.Length; j++)
                            {
                                if (j > 0)
                                {
                                    if (ContainsEmailTag(allLines[i + j].ToLower().Trim()))
                                    {
                                        break;
                                    }
                                    LINE = LINE + " " + allLines[i + j].ToLower().Trim();
                                }

                                if (LINE.Contains("received: from".ToLower()) || LINE.Contains("received=from".ToLower()))
                                {

                                    SourceFromTime = IP;
                                    mc = GetDestinaionDomain(LINE);
                                    if (mc.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(DestinationDomainName))
                                            DestinationDomainName = mc[0].Value.Replace("by", "");
                                    }
                                }

                                mc = GetTime(LINE);
                                if (mc.Count > 0)
                                {
                                    TIME = mc[0].Value;
                                    break;
                                }
                                //Get the time after the ;
                                TIME = GetTheDateTime(LINE);
                            }
                            if (!tempIplist.Contains(IP + "__" + TIME))
                                tempIplist.Add(IP + "__" + TIME);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError("EmailHopViewPresenter", "GetIP", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIP", ex);
            }
            finally
            {
                SourceSourceTime = null;
                SourceFromTime = null;
                p_EMLHeader = null;
            }
            return tempIplist;
        }
        #endregion

        /// <summary>
        /// Main extraction pass over the trimmed, unfolded header. Each lower-cased line that
        /// starts with a Received or X-Received label, in colon or '=' form, becomes one "IP__TIME"
        /// string, kept in top-to-bottom header order. DestinationDomainName takes the first
        /// non-empty value found on a "from" header and is not overwritten afterwards. A null
        /// header throws, is logged, and yields an empty list.
        /// </summary>
        internal ArrayList GetIP(string p_EMLHeader, out string DestinationDomainName)
        {
            ArrayList tempIplist = new ArrayList();
            DestinationDomainName = null;
            try
            {
                string[] allLines = getLines(p_EMLHeader.Trim());
                for (int i = 0; i < allLines.Length; i++)
                {
                    // Each line has its own try, so one malformed header is logged and skipped
                    // without ending the scan.
                    try
                    {
                        string LINE = allLines[i].ToLower().Trim();

                        if (LINE.ToLower().StartsWith("received:") || LINE.ToLower().StartsWith("x-received:")
                            || LINE.ToLower().StartsWith("received=") || LINE.ToLower().StartsWith("x-received="))
                        {
                            //check whether Line start with by
                            LINE = LINE.TrimStart("received:".ToCharArray()).Trim();
                            LINE = LINE.TrimStart("x-received:".ToCharArray()).Trim();
                            LINE = LINE.TrimStart("received=".ToCharArray()).Trim();
                            LINE = LINE.TrimStart("x-received=".ToCharArray()).Trim();

                            // Receiving relay: the first IPv4 address on the line, else the text
                            // before "with"; if neither exists, the line is skipped.
                            if (LINE.StartsWith("by"))
                            {
                                MatchCollection mc = GetIPAddress(LINE);
                                string TIME = string.Empty;
                                string IP = string.Empty;

                                if (mc.Count > 0)
                                {
                                    IP = mc[0].Value.ToString();
                                }

                                if (string.IsNullOrEmpty(IP))
                                {
                                    // The label is already stripped, so none of the prefixes
                                    // GetIpAlternateName removes are present; "by mailhost with
                                    // smtp" is stored as "by mailhost".
                                    IP = GetIpAlternateName(LINE);
                                    if (string.IsNullOrEmpty(IP))
                                        continue;
                                }
                                // Looks for a timestamp, joining following lines while they hold
                                // no header tag. Each pass tries the GetTime pattern first and
                                // stops on a match. Otherwise TIME becomes the text after the
                                // first ';' of the joined line, or null if there is none, and the
                                // last pass's value is kept. A null TIME gives "IP__", which
                                // GetData reads as no time.
                                for (int j = 0; j < allLines.Length - i; j++)
                                {
                                    if (j > 0)
                                    {
                                        if (ContainsEmailTag(allLines[i + j].ToLower().Trim()))
                                        {
                                            break;
                                        }
                                        LINE = LINE + " " + allLines[i + j].ToLower().Trim();
                                    }
                                    mc = GetTime(LINE);
                                    if (mc.Count > 0)
                                    {
                                        TIME = mc[0].Value;
                                        break;
                                    }
                                    //Get the time after the ;
                                    TIME = GetTheDateTime(LINE);
                                }
                                // Duplicates are compared on the combined string, so one address
                                // seen at two different times is kept twice.
                                if (!tempIplist.Contains(IP + "__" + TIME))
                                    tempIplist.Add(IP + "__" + TIME);
                            }

                            // Sending relay, parsed like the "by" case; these lines also supply
                            // the destination domain name.
                            if (LINE.StartsWith("from"))
                            {
                                MatchCollection mc = GetIPAddress(LINE);
                                string TIME = string.Empty;
                                string IP = string.Empty;

                                if (mc.Count > 0)
                                {
                                    IP = mc[0].Value.ToString();
                                }

                                if (string.IsNullOrEmpty(IP))
                                {
                                    IP = GetIpAlternateName(LINE);
                                    if (string.IsNullOrEmpty(IP))
                                        continue;
                                }

                                for (int j = 0; j < allLines.Length - i; j++)
                                {
                                    if (j > 0)
                                    {
                                        if (ContainsEmailTag(allLines[i + j].ToLower().Trim()))
                                        {
                                            break;
                                        }
                                        LINE = LINE + " " + allLines[i + j].ToLower().Trim();
                                    }

                                    // LINE only grows at its end, so this holds on every pass, and
                                    // the domain lookup repeats as lines are joined until a value
                                    // is set.
                                    if (LINE.StartsWith("from"))
                                    {
                                        // The pattern wants "by", a space, letters, a dot, then
                                        // two to six letters ending on a word boundary. On "from a
                                        // by mx.host.com with smtp" it matches "by mx.host", and
                                        // removing "by" leaves " mx.host", leading space included.
                                        mc = GetDestinaionDomain(LINE);
                                        if (mc.Count > 0)
                                        {
                                            if (string.IsNullOrEmpty(DestinationDomainName))
                                                DestinationDomainName = mc[0].Value.Replace("by", "");
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(DestinationDomainName))
                                            {
                                                // Fallback when that pattern finds nothing: the text
                                                // between the first "by" and "with" or ';'.
                                                DestinationDomainName = GetDestinationAlternateName(LINE);
                                            }
                                        }
                                    }
                                    mc = GetTime(LINE);
                                    if (mc.Count > 0)
                                    {
                                        TIME = mc[0].Value;
                                        break;
                                    }
                                    //Get the time after the ;
                                    TIME = GetTheDateTime(LINE);
                                }
                                if (!tempIplist.Contains(IP + "__" + TIME))
                                    tempIplist.Add(IP + "__" + TIME);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError("EmailHopViewPresenter", "GetIP", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIP", ex);
            }

            return tempIplist;
        }



        /// <summary>
        /// Takes the text from the first "by" up to the first "with", or else the first ';', then
        /// removes every "by" and "from" and trims. For "from a by relay1 with smtp" the result is
        /// "relay1". A line without "by" makes Substring(-1) throw, which is logged and returns
        /// null.
        /// </summary>
        private string GetDestinationAlternateName(string pLine)
        {
            string reciever = null;
            try
            {
                if (string.IsNullOrEmpty(pLine))
                    return null;

                reciever = pLine.Substring(pLine.IndexOf("by"));
                if (reciever.Contains("with"))
                {
                    reciever = reciever.Substring(0, reciever.IndexOf("with"));
                }
                else
                {
                    if (reciever.Contains(";"))
                    {
                        reciever = reciever.Substring(0, reciever.IndexOf(";"));
                    }
                }

                if (reciever.ToLower().Contains("by".ToLower()))
                    reciever = reciever.ToLower().Replace("by".ToLower(), "");
                if (reciever.ToLower().Contains("from".ToLower()))
                    reciever = reciever.ToLower().Replace("from".ToLower(), "");
                reciever = reciever.Trim();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", " GetDestinationAlternateName ", ex);
            }
            return reciever;
        }

        /// <summary>
        /// Returns everything after the first ';', trimmed, which in a Received header is normally
        /// its date part. Returns null for a null line or one without ';'.
        /// </summary>
        private string GetTheDateTime(string f_Line)
        {
            string strTime = null;
            int index = -1;
            try
            {
                if (f_Line == null)
                    return null;

                if (f_Line.Contains(";"))
                {
                    index = f_Line.IndexOf(";");
                    strTime = f_Line.Substring(index + 1);
                    strTime = strTime.Trim();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetTheDateTime", ex);
            }
            return strTime;
        }

        /// <summary>
        /// Used when a line has no IPv4 address: takes the text before the first "with", minus the
        /// character just before it, and removes the first matching received label. With the label
        /// still present, "received: by mailhost with smtp" yields "mailhost". No "with" gives
        /// null; a line starting with "with" asks Substring for length -1, which throws, is logged,
        /// and also gives null.
        /// </summary>
        private string GetIpAlternateName(string f_Line)
        {
            int index = -1;
            string IP = null;
            try
            {
                if (string.IsNullOrEmpty(f_Line))
                    return null;
                index = f_Line.IndexOf("with");
                if (!(index == -1))
                {
                    IP = f_Line.Substring(0, index - 1); ;
                    if (IP.ToLower().Contains("received: by".ToLower()))
                        IP = IP.ToLower().Replace("received: by".ToLower(), "");
                    else if (IP.ToLower().Contains("received: from".ToLower()))
                        IP = IP.ToLower().Replace("received: from".ToLower(), "");

                    else if (IP.ToLower().Contains("x-received: by".ToLower()))
                        IP = IP.ToLower().Replace("x-received: by".ToLower(), "");
                    else if (IP.ToLower().Contains("x-received: from".ToLower()))
                        IP = IP.ToLower().Replace("x-received: from".ToLower(), "");
                    else if (IP.ToLower().Contains("x-received=from".ToLower()))
                        IP = IP.ToLower().Replace("x-received=from".ToLower(), "");
                    else if (IP.ToLower().Contains("received=from".ToLower()))
                        IP = IP.ToLower().Replace("received=from".ToLower(), "");
                    else if (IP.ToLower().Contains("received=by".ToLower()))
                        IP = IP.ToLower().Replace("received=by".ToLower(), "");
                    else if (IP.ToLower().Contains("x-received=by".ToLower()))
                        IP = IP.ToLower().Replace("x-received=by".ToLower(), "");
                    IP = IP.Trim();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIpAlternateName", ex);
            }
            return IP;
        }

        /// <summary>
        /// Matches dates shaped like "Ddd, DD Mmm YYYY HH:MM:SS +ZZZZ". The day needs two digits,
        /// so a single-digit day falls through to the callers' ';' rule.
        /// </summary>
        private MatchCollection GetTime(string data)
        {
            MatchCollection matchList = null;
            try
            {
                Regex regex = new Regex(@"\b[A-Za-z]{3}\,\s\d{2}\s[a-z,A-Z]{3}\s\d{4}\s\d{2}\:\d{2}\:\d{2}\b [\-\+]{1}\d{4}\b");
                matchList = regex.Matches(data);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetTime", ex);
            }
            return matchList;
        }

        /// <summary>
        /// Returns null only if matching throws; callers read Count straight away.
        /// </summary>
        private MatchCollection GetDestinaionDomain(string data)
        {
            MatchCollection matchList = null;
            try
            {
                Regex regex = new Regex(@"\b[bB]{1}[yY]{1}\s[A-Za-z]+\.[A-Za-z]{2,6}\b");
                matchList = regex.Matches(data);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetDestinaionDomain", ex);
            }
            return matchList;
        }

        /// <summary>
        /// Splits header text into lines after unfolding: a '\n' followed by a tab becomes a tab,
        /// so "from a\n\tby b" becomes the single line "from a\t\tby b". Lines continued with
        /// spaces stay separate, which is why GetIP joins following lines itself. Empty lines are
        /// dropped, '\r' is left for the callers' Trim, and null input is logged and returns null.
        /// </summary>
        private string[] getLines(string data)
        {
            ArrayList arrList = new ArrayList();
            string[] allLines = null;
            try
            {
                string[] term = new string[1];
                term[0] = ("\n");

                #region Removes "\n\t"

                string nData = "";
                for (int i = 0; i < data.Length; i++)
                {
                    try
                    {
                        char ch = data[i];
                        if (ch == '\n')
                        {
                            // A '\n' as the final character has no successor, so data[i + 1]
                            // throws and the empty catch drops that one newline.
                            if (data[i + 1] == '\t')
                            {
                                ch = '\t';
                            }
                        }
                        nData += ch.ToString();
                    }
                    catch (Exception) { }
                }
                #endregion

                allLines = nData.Split(term, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "getLines", ex);
            }
            return allLines;
        }

        /// <summary>
        /// Whole-string equality against the tags, unlike the substring test in ContainsEmailTag.
        /// </summary>
        private bool IsMailTag(string word)
        {
            bool match = false;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return false;
                }
                string Str = word.ToLower().Trim();
                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (Str == EmailTags[i].ToLower().Trim())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "IsMailTag", ex);
            }
            return match;
        }

        /// <summary>
        /// True if the lower-cased line contains any tag anywhere; false for null or empty input.
        /// </summary>
        private bool ContainsEmailTag(string word)
        {
            bool match = false;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return false;
                }
                string Str = word.ToLower().Trim();
                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (Str.Contains(EmailTags[i].ToLower().Trim()))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "ContainsEmailTag", ex);
            }
            return match;
        }

        /// <summary>
        /// Returns the view object exactly as given.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
    }
}
