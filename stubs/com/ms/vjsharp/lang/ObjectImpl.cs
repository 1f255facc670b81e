// Stand-in for J# com.ms.vjsharp.lang.ObjectImpl: java.lang.Object's own members (clone, toString, hashCode, getClass) for .NET objects.
using System;
using System.Reflection;

namespace com.ms.vjsharp.lang
{
    public sealed class ObjectImpl
    {
        private static readonly MethodInfo shallow = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        public static object clone(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            if (o is Array) return ((Array)o).Clone();
            // Copies any object without Java's Cloneable check; Java's Object.clone throws
            // CloneNotSupportedException for a class that is not Cloneable.
            return shallow.Invoke(o, null);
        }
        public static string jloToString(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.Class.nameOf(o.GetType()) + "@" + ((uint)o.GetHashCode()).ToString("x");
        }
        public static int hashCode(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return o is string ? StringImpl.hashCode((string)o) : o.GetHashCode();
        }
        public static java.lang.Class getClass(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.Class.of(o.GetType());
        }
    }
}
