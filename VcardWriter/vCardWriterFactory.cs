/*
 * Creates a vCardWriter for the path in the given parameters; if construction throws, it logs the
 * message and stack trace and returns null instead of rethrowing.
 */
using System;

using SysCommon;
using SysCommon.Error;
using TORTEZA.Writer.SysWriterCommon;
using System.Runtime.CompilerServices;

namespace TORTEZA.VcardWriter
{
    class vCardWriterFactory : TORTEZA.Writer.IWriterFactory
    {
        //
        //	Method		:	CreateInstance
        //
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override TORTEZA.Writer.IWriter CreateInstance(CreateWriterParams p_objCreateParam)
        {
            string strTemp = "CreateInstance";
            vCardWriter lobjvCardWriter = null;

            try
            {
                lobjvCardWriter = new vCardWriter(p_objCreateParam.p_strPath);
            }
            catch (Exception exc)
            {
                MessageClass.m_ObjLogger.Error("vCardWriterFactory->" + strTemp + " :: " + exc.Message);
                MessageClass.m_ObjLogger.Error("StackTrace :: " + exc.StackTrace);
            }
            finally
            {
                // Clears only this method's copy of the reference; the caller's parameter object
                // is untouched.
                p_objCreateParam = null;
            }

            // Null here means the constructor threw, so callers must check before use.
            return lobjvCardWriter;
        }

    }	//	End of vCardWriterFactory class
}	//	End of TORTEZA.VcardWriter namespace
