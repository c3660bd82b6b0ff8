using System.Threading;

namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>The Exchange server versions the settings offer (the values of the EWS API's enum).</summary>
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013
    }

    /// <summary>A user name (an address) and its password.</summary>
    public class Credentials
    {
        public Credentials(string p_strUserName, string p_strPassword)
        {
            UserName = p_strUserName;
            Password = p_strPassword;
        }

        public string UserName { get; set; }

        public string Password { get; private set; }
    }

    /// <summary>What an export to Exchange / Office 365 logs on with: the administrator's (or the user's own) credentials,
    /// the mailbox looked for, the server and directory addresses and the server version.</summary>
    public class ExchangeUserCredentials
    {
        public Credentials UserAdmin { get; set; }

        /// <summary>The mailbox to look up (its account name or address).</summary>
        public string SamAccountName { get; set; }

        public bool SearchInSubDomain { get; set; }

        /// <summary>The mailbox's SMTP address, as the directory answered it.</summary>
        public string UserSMTPAdd { get; internal set; }

        /// <summary>UserAdmin is an administrator acting for the mailbox (else the mailbox's own logon).</summary>
        public bool UseImpersonation { get; set; }

        public string ExchangeServerIP { get; set; }

        public string ExchangeActDirIP { get; set; }

        public ExchangeVersion ExchangeVersion { get; set; }
    }

    /// <summary>One validation handed to a worker thread: the grid row it is for, the answer, and the event set when done.</summary>
    public class ValidateUserParam
    {
        public bool m_blResult;
        public ManualResetEvent m_objDone;
        public int m_RowIndex;
    }
}
