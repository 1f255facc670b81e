// Stand-in for CATJSystem CATUtilities: finds files under a list of install folders (';'-separated, or the platform's path separator).
using System.Collections.Generic;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.catjsystem
{
    public class CATUtilities
    {
        private static List<string> roots(string iPathList)
        {
            List<string> r = new List<string>();
            if (iPathList == null) return r;
            char[] seps = System.IO.Path.DirectorySeparatorChar == '/' ? new char[] { ';', ':' } : new char[] { ';' };
            foreach (string p in iPathList.Split(seps))
                if (p.Trim().Length > 0) r.Add(CATPersistencyManager.toLocalPath(p.Trim()));
            return r;
        }

        private static string combine(string iRoot, string iRelative)
        {
            string rel = CATPersistencyManager.toLocalPath(iRelative ?? "").TrimStart(System.IO.Path.DirectorySeparatorChar);
            return rel.Length == 0 ? iRoot : System.IO.Path.Combine(iRoot, rel);
        }

        // the first root holding iRelativePath, else null
        public static java.io.File searchFile(string iPathList, string iRelativePath)
        {
            foreach (string root in roots(iPathList))
            {
                string f = combine(root, iRelativePath);
                if (System.IO.File.Exists(f)) return new java.io.File(f);
            }
            return null;
        }

        // names (without iExtension) of the files ending in iExtension in <root>/iSubDir, sorted; null when no such folder
        public static string[] searchFileNames(string iPathList, string iSubDir, string iExtension)
        {
            List<string> names = null;
            foreach (string root in roots(iPathList))
            {
                string dir = combine(root, iSubDir);
                if (!System.IO.Directory.Exists(dir)) continue;
                if (names == null) names = new List<string>();
                foreach (string f in System.IO.Directory.GetFiles(dir))
                {
                    string n = System.IO.Path.GetFileName(f);
                    if (iExtension != null && !n.EndsWith(iExtension)) continue;
                    n = iExtension == null ? n : n.Substring(0, n.Length - iExtension.Length);
                    if (!names.Contains(n)) names.Add(n);
                }
            }
            if (names == null) return null;
            names.Sort(string.CompareOrdinal);
            return names.ToArray();
        }

        // the files named iName in <root>/iSubDir or below it, over all roots
        public static java.io.File[] searchFiles(string iPathList, string iSubDir, string iName)
        {
            List<java.io.File> found = new List<java.io.File>();
            if (iName == null) return found.ToArray();
            foreach (string root in roots(iPathList))
            {
                string dir = combine(root, iSubDir);
                if (!System.IO.Directory.Exists(dir)) continue;
                string direct = System.IO.Path.Combine(dir, iName);
                if (System.IO.File.Exists(direct)) found.Add(new java.io.File(direct));
                foreach (string f in System.IO.Directory.GetFiles(dir, iName, System.IO.SearchOption.AllDirectories))
                    if (f != direct) found.Add(new java.io.File(f));
            }
            return found.ToArray();
        }
    }
}
