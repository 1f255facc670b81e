// Stand-in for CATJSystem catjsypersistency.CATPersistencyManager: names the repository folder ("file:<dir>") where environments and settings are kept as files.
namespace com.quavanex.catjsystem.catjsypersistency
{
    public class CATPersistencyManager
    {
        private static CATPersistencyManager _instance;
        private string _type;
        private string _path;

        private CATPersistencyManager(string iType, string iPath) { _type = iType; _path = iPath; }

        // iArgs[0]: "file:<dir>"; the instance becomes the current one
        public static CATPersistencyManager createInstance(string iType, string[] iArgs)
        {
            string path = null;
            if (iArgs != null && iArgs.Length > 0 && iArgs[0] != null)
            {
                path = iArgs[0];
                if (path.StartsWith("file:")) path = path.Substring(5);
                if (path.StartsWith("///")) path = path.Substring(2);
                path = toLocalPath(path);
            }
            _instance = new CATPersistencyManager(iType, path);
            return _instance;
        }

        public static CATPersistencyManager getInstance() { return _instance; }
        public virtual string getRepositoryPath() { return _path; }

        // either separator accepted, the local one given back
        public static string toLocalPath(string iPath)
        {
            if (iPath == null) return null;
            char sep = System.IO.Path.DirectorySeparatorChar;
            return sep == '/' ? iPath.Replace('\\', '/') : iPath.Replace('/', sep);
        }
    }
}
