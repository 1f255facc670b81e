// Stand-in for J# com.ms.vjsharp.util.Utilities: what a J# main does on return (flush the Java console streams).
namespace com.ms.vjsharp.util
{
    public sealed class Utilities
    {
        public static void cleanupAfterMainReturns() { java.lang.System.@out.flush(); java.lang.System.err.flush(); }
    }
}
