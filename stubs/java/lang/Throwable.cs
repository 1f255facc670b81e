// Stand-in for J# java.lang.Throwable and the java.lang exception tree: System.Exception with Java's messages and stack printing.
using SysEx = System.Exception;

namespace java.lang
{
    public class Throwable : SysEx
    {
        private string _msg;
        public Throwable() { }
        public Throwable(string message) : base(message) { _msg = message; }
        public Throwable(string message, SysEx cause) : base(message, cause) { _msg = message; }
        public Throwable(SysEx cause) : base(cause == null ? null : cause.ToString(), cause) { _msg = cause == null ? null : cause.ToString(); }
        public virtual string getMessage() { return _msg; }
        public virtual string getLocalizedMessage() { return getMessage(); }
        public virtual string toString()
        {
            string m = getLocalizedMessage();
            return Class.nameOf(GetType()) + (m != null ? ": " + m : "");
        }
        public override string ToString() { return toString(); }
        public override string Message { get { return getMessage() ?? Class.nameOf(GetType()); } }
        public virtual void printStackTrace() { printStackTrace(System.err); }
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(stackText()); }
        internal string stackText()
        {
            string t = toString();
            // The .NET StackTrace is null until the exception is thrown, so one printed without
            // being thrown shows only its toString line, where Java records the trace at
            // construction; frames also follow .NET's format, not Java's.
            if (StackTrace != null) t += global::System.Environment.NewLine + StackTrace;
            if (InnerException != null) t += global::System.Environment.NewLine + "Caused by: " + InnerException.ToString();
            return t;
        }
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, SysEx cause) : base(message, cause) { }
        public Exception(SysEx cause) : base(cause) { }
        public override object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception { public ClassNotFoundException(string m) : base(m) { } }
    public class InstantiationException : Exception { public InstantiationException(string m) : base(m) { } }
    public class IllegalAccessException : Exception { }
    public class CloneNotSupportedException : Exception { public CloneNotSupportedException() { } public CloneNotSupportedException(string m) : base(m) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string m) : base(m) { } }
    public class NumberFormatException : IllegalArgumentException { public NumberFormatException(string m) : base(m) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string m) : base(m) { } }
    public class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException() { } public IndexOutOfBoundsException(string m) : base(m) { } }
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException { public ArrayIndexOutOfBoundsException() { } public ArrayIndexOutOfBoundsException(string m) : base(m) { } }
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException { public StringIndexOutOfBoundsException(int i) : base("String index out of range: " + i) { } }
    public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string m) : base(m) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string m) : base(m) { } }
}
