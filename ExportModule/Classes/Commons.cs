using SYSLocalLibrary;

namespace ExportModule.Classes
   
{
    /// <summary>
    /// common class for Resource manager and App language
    /// </summary>
        public class Commons
        {
            /// <summary>
            /// Object for ResourceManager
            /// </summary>
            public class ClassObjects
            {
                #region public declaration
                /// <summary>
                /// Object for ResourceManager
                /// </summary>
                public static ClassResourceManager ResourceStrManager;
                #endregion              

            }
            /// <summary>
            /// Common class for variables used for application languages
            /// </summary>
            public class Strings
            {
                #region public declaration

                /// <summary>
                /// variable for application language
                /// </summary>
                public static string AppLanguage = "en-US";

                #endregion                   

            }
       }
}
