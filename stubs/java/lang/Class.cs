// Stand-in for J# java.lang.Class: one object per .NET type, Java names, forName over loaded assemblies, newInstance.
using SysType = System.Type;
using System.Collections.Generic;

namespace java.lang
{
    public sealed class Class
    {
        private static readonly Dictionary<SysType, Class> cache = new Dictionary<SysType, Class>();
        private readonly SysType type;
        private Class(SysType t) { type = t; }

        public static Class of(SysType t)
        {
            lock (cache)
            {
                Class c;
                if (!cache.TryGetValue(t, out c)) cache[t] = c = new Class(t);
                return c;
            }
        }
        internal static string nameOf(SysType t)
        {
            if (t == typeof(string)) return "java.lang.String";
            if (t == typeof(object)) return "java.lang.Object";
            return (t.FullName ?? t.Name).Replace('+', '$');
        }
        public static Class forName(string name)
        {
            if (name == null) throw new NullPointerException();
            string n = name.Replace('$', '+');
            if (name == "java.lang.String") return of(typeof(string));
            if (name == "java.lang.Object") return of(typeof(object));
            foreach (var a in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                SysType t = a.GetType(n, false);
                if (t != null) return of(t);
            }
            throw new ClassNotFoundException(name);
        }
        public string getName() { return nameOf(type); }
        internal SysType getType() { return type; }
        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
            // GetConstructor with a type array finds only public constructors, so a class whose
            // no-argument constructor isn't public gives InstantiationException here, where Java
            // throws IllegalAccessException.
            var ctor = type.GetConstructor(SysType.EmptyTypes);
            if (ctor == null) throw new InstantiationException(getName());
            try { return ctor.Invoke(null); }
            catch (global::System.Reflection.TargetInvocationException e) { throw com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e.InnerException); }
        }
        public override int GetHashCode() { return type.GetHashCode(); }
        public override bool Equals(object o) { Class c = o as Class; return c != null && c.type == type; }
        public override string ToString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
    }
}
