using ExchangeServer;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.ADExchangeManager
{
    /// <summary>The program's directory client: looks Exchange users up and checks Office 365 addresses.</summary>
    public class ADOperations
    {
        /// <summary>Looks up p_objCredentials.SamAccountName, logged on as p_objCredentials.UserAdmin; on success sets UserSMTPAdd.
        /// The directory is one domain, so sub-domains add nothing to the search.</summary>
        public bool SearchUser(ref ExchangeUserCredentials p_objCredentials, bool p_blSearchInSubDomain)
        {
            if (p_objCredentials == null || p_objCredentials.UserAdmin == null)
                return false;
            if (!StandInDirectory.LogOn(p_objCredentials.UserAdmin.UserName, p_objCredentials.UserAdmin.Password))
                return false;
            DirectoryMailbox l_objMailbox = StandInDirectory.Find(p_objCredentials.SamAccountName);
            if (l_objMailbox == null)
                return false;
            p_objCredentials.UserSMTPAdd = l_objMailbox.Address;
            return true;
        }

        /// <summary>True when p_strMailbox is an Office 365 mailbox and p_strAdminUser logs on with p_strAdminPassword
        /// (an administrator acting for it when p_blUseImpersonation, else the mailbox's own logon).</summary>
        public bool ValidateOffice365EmailID(string p_strMailbox, string p_strAdminUser, string p_strAdminPassword, bool p_blUseImpersonation)
        {
            DirectoryMailbox l_objMailbox = StandInDirectory.Find(p_strMailbox);
            if (l_objMailbox == null || !StandInDirectory.LogOn(p_strAdminUser, p_strAdminPassword))
                return false;
            return p_blUseImpersonation || StandInDirectory.Find(p_strAdminUser).Address == l_objMailbox.Address;
        }
    }
}
