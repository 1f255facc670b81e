using VJ = com.ms.vjsharp.lang.ViewClassHelper;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class ENOVPropertiesUtil
    {
        private static string url;
        private static string result;
        public static string getProperties(com.quavanex.catjsystem.CATSession iSession, string NamePropertiesFile, string PropertiesSearch)
        {
            com.quavanex.catjsystem.catjsyenv.CATEnvironment env = iSession.getEnv();
            if (((object)env) != null)
            {
                url = env.getValue("CATInstallPath", (string)null);
                java.io.File[] vect = com.quavanex.catjsystem.CATUtilities.searchFiles(url, "resources/properties", NamePropertiesFile);
                url = vect[0].getAbsolutePath();
            }
            try
            {
                java.io.FileInputStream propFiles = new java.io.FileInputStream(url);
                java.util.Properties propDoc = new java.util.Properties();
                propDoc.load(propFiles);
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
