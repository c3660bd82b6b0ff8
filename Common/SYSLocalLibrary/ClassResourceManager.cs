using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SYSLocalLibrary
{
    /// <summary>Reads a module's localised strings from its string resources, by key and culture name.</summary>
    public class ClassResourceManager
    {
        private readonly ResourceManager m_objManager;

        /// <param name="p_strBaseName">the resources' root name, e.g. "ExportModule.ExportModule"</param>
        /// <param name="p_objAssembly">the assembly holding them</param>
        public ClassResourceManager(string p_strBaseName, Assembly p_objAssembly)
        {
            m_objManager = new ResourceManager(p_strBaseName, p_objAssembly);
        }

        /// <summary>The string of p_strKey in p_strCulture (falling back to the neutral strings); null when there is none.</summary>
        public string GetString(string p_strKey, string p_strCulture)
        {
            CultureInfo l_objCulture;
            try
            {
                l_objCulture = string.IsNullOrEmpty(p_strCulture) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(p_strCulture);
            }
            catch (CultureNotFoundException)
            {
                l_objCulture = CultureInfo.InvariantCulture;
            }
            return m_objManager.GetString(p_strKey, l_objCulture);
        }
    }
}
