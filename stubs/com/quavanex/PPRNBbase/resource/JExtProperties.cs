// Stand-in for PPRNBbase JExtProperties: a Java properties file read from an absolute path or from <CATInstallPath>/resources/<file>.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBbase.resource
{
    public class JExtProperties : java.util.Properties
    {
        public JExtProperties(System.String iFile, java.util.Properties iDefaults)
            : this(CATSession.getCurrentSession() == null ? null : CATSession.getCurrentSession().getEnv(), iFile, iDefaults)
        {
        }

        public JExtProperties(CATEnvironment iEnv, System.String iFile, java.util.Properties iDefaults) : base(iDefaults)
        {
            System.String path = resolve(iEnv, iFile);
            if (path == null || !System.IO.File.Exists(path))
                throw new java.io.FileNotFoundException(path == null ? iFile : path);
            java.io.InputStream input = new java.io.FileInputStream(path);
            try { load(input); }
            finally { input.close(); }
        }

        public static System.String resolve(CATEnvironment iEnv, System.String iFile)
        {
            if (iFile == null) return null;
            System.String file = iFile.Replace('\\', '/').Replace('/', System.IO.Path.DirectorySeparatorChar);
            if (System.IO.Path.IsPathRooted(file)) return file;
            System.String install = iEnv == null ? null : iEnv.getValue("CATInstallPath", null);
            return install == null ? null : System.IO.Path.Combine(System.IO.Path.Combine(install, "resources"), file);
        }
    }
}
