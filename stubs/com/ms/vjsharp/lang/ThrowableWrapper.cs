// Stand-in for J# com.ms.vjsharp.lang.ThrowableWrapper: maps .NET exceptions onto java.lang.Throwable.
using System;

namespace com.ms.vjsharp.lang
{
    public class ThrowableWrapper : java.lang.Throwable
    {
        private readonly Exception wrapped;
        public ThrowableWrapper(Exception e) : base(e.Message, e) { wrapped = e; }
        public override string toString() { return wrapped.GetType().FullName + ": " + wrapped.Message; }

        public static java.lang.Throwable wrapThrowable(Exception e)
        {
            if (e == null) return null;
            java.lang.Throwable t = e as java.lang.Throwable;
            if (t != null) return t;
            if (e is NullReferenceException) t = new java.lang.NullPointerException(e.Message);
            else if (e is InvalidCastException) t = new java.lang.ClassCastException(e.Message);
            else if (e is IndexOutOfRangeException) t = new java.lang.ArrayIndexOutOfBoundsException(e.Message);
            else if (e is ArgumentOutOfRangeException) t = new java.lang.IndexOutOfBoundsException(e.Message);
            else if (e is FormatException) t = new java.lang.NumberFormatException(e.Message);
            else if (e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException) t = new java.io.FileNotFoundException(e.Message);
            else if (e is System.IO.EndOfStreamException) t = new java.io.EOFException(e.Message);
            else if (e is System.IO.IOException) t = new java.io.IOException(e.Message);
            else return new ThrowableWrapper(e);
            return t;
        }
    }
}
