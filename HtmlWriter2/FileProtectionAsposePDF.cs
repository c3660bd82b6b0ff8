using System;
using System.IO;
using System.Runtime.CompilerServices;
using Aspose.Words;
using log4net;

namespace HtmlWriter2
{
    /// <summary>
    /// Checks an Aspose.Words license file by loading it into the library. The key fields are only
    /// buffers here, and the XOR helper takes its key as a parameter.
    /// </summary>
    class FileProtectionAsposePDF
    {
        private static ILog m_objLogFile = LogManager.GetLogger("");
        private string CLASS_NAME = "FileProtectionAsposePDF";
        /// <summary>
        /// private key for decryption of license file.
        /// </summary>
        byte[] key = new byte[16];

        byte[] Generalkey = new byte[16];

        /// <summary>
        /// key to decrypt encrypted Aspose HTML encryption key.
        /// </summary>
        byte[] AsposeEncryptionKEY = new byte[0];

        /// <summary>
        /// verify merged license file.
        /// </summary>
        /// <param name="LicPath">Aspose words license file path.</param>
        /// <returns>true if valid license otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValidAsposeLicense(string LicPath)
        {
            bool bRet = false;

            try
            {
                // A null, empty or missing path is logged and reported as false before Aspose is
                // touched.
                if (string.IsNullOrEmpty(LicPath) || File.Exists(LicPath) == false)
                {
                    m_objLogFile.Error(CLASS_NAME + " === IsValidAsposeLicense ===> License file not exists.");
                    return bRet;
                }

                byte[] licBytes = File.ReadAllBytes(LicPath);

                MemoryStream strmLicense = new MemoryStream(licBytes);

                Aspose.Words.License lic1 = new Aspose.Words.License();
                // SetLicense throws when it rejects the data. The catch turns any exception into
                // false, so true only means this call returned.
                lic1.SetLicense(strmLicense);

                bRet = true;
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Encrypt and decrypt license file with XOR operator.
        /// </summary>
        /// <param name="licBytes">Byte stream to encrypt/decrypt.</param>
        /// <param name="pkey">Key used to encrypt/decrypt license file.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] EncryptDecryptLicense(byte[] licBytes, byte[] pkey)
        {
            byte[] bytes = new byte[licBytes.Length];

            // pkey must be at least as long as licBytes, or indexing throws
            // IndexOutOfRangeException. XOR undoes itself, so the same call both encrypts and
            // decrypts: 0x5A ^ 0x0F = 0x55, and 0x55 ^ 0x0F = 0x5A. Empty input gives an empty
            // array.
            for (int i = 0; i < licBytes.Length; i++)
                bytes[i] = Convert.ToByte(licBytes[i] ^ pkey[i]);

            return bytes;
        }
    }
}
