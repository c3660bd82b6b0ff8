using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// Protects the program's settings: passwords are saved encrypted, and a settings file may be stored
    /// encrypted (Base64 of AES) or as plain XML.
    /// </summary>
    public class FileProtection
    {
        private static readonly byte[] s_arrKey = Encoding.ASCII.GetBytes("MailExaminer.Settings.Key.2020!!");
        private static readonly byte[] s_arrIV = Encoding.ASCII.GetBytes("MailExaminer.IV!");

        /// <summary>Returns the XML text of a settings file, decrypting it when it is stored encrypted.</summary>
        public string DecryptXMLFile(string p_strFilePath)
        {
            string l_strText = File.ReadAllText(p_strFilePath).Trim();
            return l_strText.StartsWith("<") ? l_strText : DecryptTextWithKey(l_strText);
        }

        public string EnryptTextWithKey(string p_strText)
        {
            using (Aes l_objAes = CreateAes())
            using (ICryptoTransform l_objEncryptor = l_objAes.CreateEncryptor())
            {
                byte[] l_arrPlain = Encoding.UTF8.GetBytes(p_strText ?? string.Empty);
                return Convert.ToBase64String(l_objEncryptor.TransformFinalBlock(l_arrPlain, 0, l_arrPlain.Length));
            }
        }

        public string DecryptTextWithKey(string p_strEncrypted)
        {
            using (Aes l_objAes = CreateAes())
            using (ICryptoTransform l_objDecryptor = l_objAes.CreateDecryptor())
            {
                byte[] l_arrCipher = Convert.FromBase64String(p_strEncrypted);
                return Encoding.UTF8.GetString(l_objDecryptor.TransformFinalBlock(l_arrCipher, 0, l_arrCipher.Length));
            }
        }

        private static Aes CreateAes()
        {
            Aes l_objAes = Aes.Create();
            l_objAes.Key = s_arrKey;
            l_objAes.IV = s_arrIV;
            return l_objAes;
        }
    }
}
