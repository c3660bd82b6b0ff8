/*
 * Wraps one log4net logger per instance and formats each entry as class->method, adding " :: " and
 * the message when one is given. Any exception is handed to log4net so it is written with the
 * entry.
 */
using System;
using log4net;

namespace Logger
{
    /// <summary>Logs a class's errors and traces through log4net, under the class's name.</summary>
    public class ExceptionLogger
    {
        private readonly ILog m_objLog;

        public ExceptionLogger(string p_strClassName)
        {
            // A null or empty name falls back to the logger name "MailExaminer". log4net returns
            // the same logger for the same name, so instances made with one name share it.
            m_objLog = LogManager.GetLogger(string.IsNullOrEmpty(p_strClassName) ? "MailExaminer" : p_strClassName);
        }

        /// <summary>
        /// The class and method names passed here go into the text and can differ from the logger's
        /// own name; e.g. ("Reader", "Open", "bad path") logs "Reader-&gt;Open :: bad path".
        /// </summary>
        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            m_objLog.Error(p_strClassName + "->" + p_strMethodName + " :: " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            m_objLog.Error(p_strClassName + "->" + p_strMethodName, p_objException);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage, Exception p_objException)
        {
            m_objLog.Error(p_strClassName + "->" + p_strMethodName + " :: " + p_strMessage, p_objException);
        }

        public void LogDebug(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            m_objLog.Debug(p_strClassName + "->" + p_strMethodName, p_objException);
        }

        public void LogDebug(string p_strMessage)
        {
            m_objLog.Debug(p_strMessage);
        }

        public void LogInformation(string p_strMessage)
        {
            m_objLog.Info(p_strMessage);
        }
    }
}
