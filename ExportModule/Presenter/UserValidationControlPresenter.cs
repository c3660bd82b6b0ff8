/*
 * Checks that one mailbox user exists, either on Exchange through an AD search or on Office 365
 * through a login check, and hands the outcome back to a waiting caller. A constructor stores the
 * passed credentials in the Exchange or the Office 365 field, chosen by the export target.
 * ValidateUser then reads that same target to pick its path. It writes the result to a shared
 * settings flag and to the parameter object, then sets the parameter's wait handle.
 */
using System;
using ExportModule.Classes;
using Logger;
using TORTEZA.Writer.SysWriterCommon;
using TORTEZA.ADExchangeManager;




namespace ExportModule.Presenter
{
    /// <summary>
    /// Class to validate a specific Mailbox(user) on Exchange server or Office 365
    /// </summary>
    class UserValidationControlPresenter
    {
        /// <summary>
        /// Static, so each new presenter replaces the logger that all instances write to.
        /// </summary>
        public static ExceptionLogger m_objLogFile;
        
        /// <summary>
        /// gets or sets the exchange user object
        /// </summary>
        public ExchangeUserCredentials m_objExchangeUserCredentials;

        /// <summary>
        /// gets or sets the O365 user object
        /// </summary>
        public ExchangeUserCredentials m_objO365UserCredentials;
        private ExchangeUserCredentials m_objExchUserCredentials;
        /// <summary>
        /// Only the two-argument constructor sets this; otherwise it keeps the enum's default
        /// value, which ValidateUser compares against EXCHANGE and Office365.
        /// </summary>
        private Settings.ExportAs exportAs;
        ADOperations f_ADOperations;


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="m_objExchangeUserCredentials">exchange user credentials</param>
        public UserValidationControlPresenter(ExchangeUserCredentials m_objExchangeUserCredentials)
        {
            f_ADOperations = new ADOperations();
            this.m_objExchangeUserCredentials = m_objExchangeUserCredentials;
            m_objLogFile = new ExceptionLogger("UserValidationControlPresenter");
        }

        #endregion

        public UserValidationControlPresenter(ExchangeUserCredentials m_objExchUserCredentials, Settings.ExportAs exportAs)
        {
            
            f_ADOperations = new ADOperations();
            // Only EXCHANGE fills the Exchange field; every other target stores the credentials as
            // the Office 365 object.
            if (exportAs == Settings.ExportAs.EXCHANGE)
                this.m_objExchangeUserCredentials = m_objExchUserCredentials;
            else
                this.m_objO365UserCredentials = m_objExchUserCredentials;
            this.exportAs = exportAs;
            m_objLogFile = new ExceptionLogger("UserValidationControlPresenter");
        }


        #region Method


        /// <summary>
        /// Validates the mailbox user and signals the result
        /// </summary>
        public void ValidateUser(object p_objParam)
        {
            // Starts false, so a target that is neither EXCHANGE nor Office365 reports failure.
            bool blUserValidated = false;
            string strSamAccountName = "";
            // The cast sits outside the try, so p_objParam must be a ValidateUserParam for the
            // finally block to run.
            ValidateUserParam validateUserParam = (ValidateUserParam)p_objParam;


            if (exportAs == Settings.ExportAs.EXCHANGE)
                strSamAccountName = m_objExchangeUserCredentials.SamAccountName;
            else if (exportAs == Settings.ExportAs.Office365)
                strSamAccountName = m_objO365UserCredentials.SamAccountName;

            try
            {
                if (exportAs == Settings.ExportAs.EXCHANGE)
                {
                    // SearchUser gets the credentials by ref and can change them, so the admin
                    // user name is saved here and written back after the search.
                    string strUserName = m_objExchangeUserCredentials.UserAdmin.UserName;
                    blUserValidated = f_ADOperations.SearchUser(ref m_objExchangeUserCredentials, m_objExchangeUserCredentials.SearchInSubDomain);
                    // Only a non-empty SMTP address from the search overwrites the "User SMTP
                    // Address" cell in the row given by the parameter's row index.
                    if (!string.IsNullOrEmpty(m_objExchangeUserCredentials.UserSMTPAdd))
                        Settings.GeneralSettings.m_dtMailboxInfo.Rows[validateUserParam.m_RowIndex]["User SMTP Address"] = m_objExchangeUserCredentials.UserSMTPAdd;
                    m_objExchangeUserCredentials.UserAdmin.UserName = strUserName;
                }
                else if (exportAs == Settings.ExportAs.Office365)
                {
                    blUserValidated = f_ADOperations.ValidateOffice365EmailID(strSamAccountName, m_objO365UserCredentials.UserAdmin.UserName, m_objO365UserCredentials.UserAdmin.Password, Settings.GeneralSettings.m_UseImpersonationO365);
                    if (exportAs == Settings.ExportAs.Office365)
                    {
                        // Only the first validated Office 365 credentials are kept in the shared
                        // settings; later ones leave that value unchanged.
                        if (blUserValidated == true && Settings.GeneralSettings.m_objO365UserCredentials == null)
                        {
                           Settings.GeneralSettings.m_objO365UserCredentials = m_objO365UserCredentials;                       
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the result keeps whatever value the
                // validation call last assigned.
                m_objLogFile.LogDebug("UserValidationControlPresenter", "ValidateUser", ex);
            }
            finally
            {
                // Runs on every path after the cast, so the global invalid-mailbox flag and the
                // result are set before any waiter is released.
                Settings.GeneralSettings.m_bIsMailboxNameInvalid = !blUserValidated;
                validateUserParam.m_blResult = blUserValidated;
                if (validateUserParam.m_objDone != null)
                    validateUserParam.m_objDone.Set();
            }
        }
        #endregion
    }
}
