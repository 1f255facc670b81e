// Stand-in for the J# vjscor metadata attributes: they mark converted Java members and do nothing.
using System;

namespace com.ms.vjsharp.cor
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaFlagsAttribute : Attribute { public JavaFlagsAttribute(int flags) { } }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfacesAttribute : Attribute { public JavaInterfacesAttribute(string interfaces) { } }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaThrownExceptionsAttribute : Attribute { public JavaThrownExceptionsAttribute(string exceptions) { } }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InnerAttribute : Attribute { }
}
