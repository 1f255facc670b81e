// Stand-in for J# java.io.File: a path name with Java's accessors, backed by System.IO (Windows '\' separators accepted on other systems).
using System;
using SIO = System.IO;

namespace java.io
{
    public class File
    {
        public static readonly char separatorChar = SIO.Path.DirectorySeparatorChar;
        public static readonly string separator = separatorChar.ToString();
        private readonly string path;

        internal static string local(string p) { return separatorChar == '\\' ? p.Replace('/', '\\') : p.Replace('\\', separatorChar); }
        private static string norm(string p)
        {
            p = local(p);
            while (p.Length > 1 && p.EndsWith(separator) && !(separatorChar == '\\' && p.Length == 3 && p[1] == ':')) p = p.Substring(0, p.Length - 1);
            return p;
        }
        public File(string pathname) { if (pathname == null) throw new java.lang.NullPointerException(); path = norm(pathname); }
        public File(string parent, string child)
        {
            if (child == null) throw new java.lang.NullPointerException();
            path = parent == null ? norm(child) : norm(parent.Length == 0 ? separator + child : norm(parent) + (norm(parent).EndsWith(separator) ? "" : separator) + local(child));
        }
        public File(File parent, string child) : this(parent == null ? null : parent.path, child) { }

        public virtual string getPath() { return path; }
        public virtual string getName() { int i = path.LastIndexOf(separatorChar); return i < 0 ? path : path.Substring(i + 1); }
        public virtual string getParent() { int i = path.LastIndexOf(separatorChar); return i < 0 ? null : i == 0 ? (path.Length > 1 ? separator : null) : path.Substring(0, i); }
        public virtual File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }
        /// <summary>
        /// On Windows a drive-relative path such as C:foo counts as absolute here, where Java's
        /// File treats it as relative.
        /// </summary>
        public virtual bool isAbsolute() { return SIO.Path.IsPathRooted(path) && (separatorChar == '/' || path.Length > 2 && path[1] == ':' || path.StartsWith(@"\\")); }
        public virtual string getAbsolutePath() { return isAbsolute() ? path : SIO.Path.Combine(Environment.CurrentDirectory, path); }
        public virtual bool exists() { return SIO.File.Exists(path) || SIO.Directory.Exists(path); }
        public virtual bool isDirectory() { return SIO.Directory.Exists(path); }
        public virtual bool isFile() { return SIO.File.Exists(path); }
        public virtual long length() { return isFile() ? new SIO.FileInfo(path).Length : 0; }
        public virtual bool delete()
        {
            try
            {
                if (isFile()) { SIO.File.Delete(path); return true; }
                if (isDirectory() && SIO.Directory.GetFileSystemEntries(path).Length == 0) { SIO.Directory.Delete(path); return true; }
            }
            catch (Exception) { }
            return false;
        }
        public virtual bool mkdirs() { if (exists()) return false; try { SIO.Directory.CreateDirectory(path); return true; } catch (Exception) { return false; } }
        public virtual string[] list()
        {
            if (!isDirectory()) return null;
            string[] e = SIO.Directory.GetFileSystemEntries(path);
            for (int i = 0; i < e.Length; i++) e[i] = SIO.Path.GetFileName(e[i]);
            Array.Sort(e, StringComparer.Ordinal);
            return e;
        }
        public override bool Equals(object o) { File f = o as File; return f != null && (separatorChar == '\\' ? string.Equals(f.path, path, StringComparison.OrdinalIgnoreCase) : f.path == path); }
        /// <summary>
        /// Uses .NET's string hash, so values differ from Java's File.hashCode and, where .NET
        /// randomizes string hashing, from run to run.
        /// </summary>
        public override int GetHashCode() { return (separatorChar == '\\' ? path.ToLowerInvariant() : path).GetHashCode() ^ 1234321; }
        public override string ToString() { return path; }
    }

}
