/*
 * Reads one value from a properties file found under the installation's resources/properties
 * folder. The path comes from the session environment's CATInstallPath value.
 */
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class ENOVPropertiesUtil
    {
        /// <summary>
        /// Returns null when no matching file is found, when opening or loading fails, or when the
        /// key is absent.
        /// </summary>
        public static string getProperties(com.quavanex.catjsystem.CATSession iSession, string NamePropertiesFile, string PropertiesSearch)
        {
            string url = null;
            string result = null;
            com.quavanex.catjsystem.catjsyenv.CATEnvironment env = iSession.getEnv();
            if (env != null)
            {
                url = env.getValue("CATInstallPath", null);
                // When several files match, only the first one returned by the search is read.
                java.io.File[] files = com.quavanex.catjsystem.CATUtilities.searchFiles(url, "resources/properties", NamePropertiesFile);
                if (files.Length == 0)
                    return null;
                url = files[0].getAbsolutePath();
            }
            try
            {
                // An IOException anywhere in this block is swallowed, leaving result null.
                java.io.FileInputStream propFiles = new java.io.FileInputStream(url);
                java.util.Properties propDoc = new java.util.Properties();
                try
                {
                    propDoc.load(propFiles);
                }
                finally
                {
                    propFiles.close();
                }
                result = propDoc.getProperty(PropertiesSearch);
            }
            catch (java.io.IOException)
            {
            }
            return result;
        }
        public ENOVPropertiesUtil()
        {
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
