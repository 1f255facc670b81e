// Stand-in for J# java.lang.System: console streams, properties, clock, arraycopy and exit over the .NET runtime.
using SysEnv = System.Environment;
using SysArray = System.Array;
using SysPath = System.IO.Path;

namespace java.lang
{
    public sealed class System
    {
        private System() { }
        public static java.io.PrintStream @out = new java.io.PrintStream(() => global::System.Console.Out);
        public static java.io.PrintStream err = new java.io.PrintStream(() => global::System.Console.Error);
        private static java.util.Properties props;

        public static java.util.Properties getProperties()
        {
            lock (typeof(System))
            {
                if (props == null)
                {
                    var p = new java.util.Properties();
                    p.put("file.separator", SysPath.DirectorySeparatorChar.ToString());
                    p.put("path.separator", SysPath.PathSeparator.ToString());
                    p.put("line.separator", SysEnv.NewLine);
                    p.put("user.dir", SysEnv.CurrentDirectory);
                    p.put("user.home", SysEnv.GetFolderPath(SysEnv.SpecialFolder.UserProfile));
                    p.put("user.name", SysEnv.UserName);
                    p.put("java.io.tmpdir", SysPath.GetTempPath());
                    p.put("os.name", SysPath.DirectorySeparatorChar == '\\' ? "Windows NT" : (SysEnv.OSVersion.Platform == global::System.PlatformID.MacOSX ? "Mac OS X" : "Linux"));
                    p.put("os.version", SysEnv.OSVersion.Version.ToString());
                    p.put("java.version", "1.1.4");
                    p.put("java.vendor", "Microsoft Corp.");
                    props = p;
                }
                return props;
            }
        }
        public static string getProperty(string key) { return getProperties().getProperty(key); }
        public static long currentTimeMillis() { return (global::System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000; }
        public static void exit(int status) { @out.flush(); err.flush(); SysEnv.Exit(status); }
        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            if (src == null || dest == null) throw new NullPointerException();
            SysArray s = src as SysArray, d = dest as SysArray;
            if (s == null || d == null) throw new ArrayStoreException();
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length)
                throw new ArrayIndexOutOfBoundsException();
            // Array.Copy widens primitive elements, so copying an int[] into a long[] succeeds
            // here, where Java throws ArrayStoreException for arrays of different primitive types.
            try { SysArray.Copy(s, srcPos, d, destPos, length); }
            catch (global::System.ArrayTypeMismatchException) { throw new ArrayStoreException(); }
            catch (global::System.InvalidCastException) { throw new ArrayStoreException(); }
        }
    }

    public class ArrayStoreException : RuntimeException { public ArrayStoreException() { } }
}
