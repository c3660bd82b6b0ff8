/*
 * Builds a GoogleCSVWriter from the path carried in the create parameters, logging any exception
 * thrown by its constructor and that exception's stack trace, without letting the exception
 * propagate.
 */
using System;
using TORTEZA.Writer;
using System.Runtime.CompilerServices;
using log4net;
using TORTEZA.Writer.SysWriterCommon;
using TORTEZA.XmlMessagingLib;

namespace TORTEZA.GoogleCSV
{
    internal class GoogleCSVWriterFactory : IWriterFactory
    {
        internal static ILog m_ObjLogger;

        static GoogleCSVWriterFactory()
        {
            // Runs once before the class is first used, so every call logs through the same
            // logger.
            m_ObjLogger = LogManager.GetLogger("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IWriter CreateInstance(CreateWriterParams p_objCreateParam)
        {
            string strFxnName = "CreateInstance";
            GoogleCSVWriter objRetVal = null;

            try
            {
                objRetVal = new GoogleCSVWriter(p_objCreateParam.p_strPath);
            }
            catch (Exception objEx)
            {
                m_ObjLogger.Error("GoogleCSVWriterFactory->" + strFxnName + " :: " + objEx.Message);
                m_ObjLogger.Error("StackTrace :: " + objEx.StackTrace);
            }
            finally
            {
                p_objCreateParam = null;
            }


            // Null when the constructor threw, so callers must check the result before using it.
            return objRetVal;
        }
    }
}
