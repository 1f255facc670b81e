// Stand-in for J# java.lang.reflect.Method: a .NET MethodInfo seen with Java's accessors.
using System.Reflection;
using System.Text;

namespace java.lang.reflect
{
    public sealed class Method
    {
        private readonly MethodInfo m;
        public Method(MethodInfo m) { this.m = m; }
        public string getName() { return m.Name; }
        private static string typeName(global::System.Type t) { return t == typeof(void) ? "void" : t == typeof(int) ? "int" : t == typeof(bool) ? "boolean" : t == typeof(long) ? "long" : t == typeof(sbyte) ? "byte" : t == typeof(double) ? "double" : t == typeof(char) ? "char" : t.IsArray ? typeName(t.GetElementType()) + "[]" : java.lang.Class.of(t).getName(); }
        /// <summary>
        /// Unlike Java's Method.toString, this omits the final, synchronized and native modifiers
        /// and any throws clause.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (m.IsPublic) sb.Append("public "); else if (m.IsFamily) sb.Append("protected "); else if (m.IsPrivate) sb.Append("private ");
            if (m.IsAbstract) sb.Append("abstract "); if (m.IsStatic) sb.Append("static ");
            sb.Append(typeName(m.ReturnType)).Append(' ').Append(typeName(m.DeclaringType)).Append('.').Append(m.Name).Append('(');
            var ps = m.GetParameters();
            for (int i = 0; i < ps.Length; i++) sb.Append(i > 0 ? "," : "").Append(typeName(ps[i].ParameterType));
            return sb.Append(')').ToString();
        }
        public override bool Equals(object o) { Method x = o as Method; return x != null && x.m.Equals(m); }
        public override int GetHashCode() { return m.GetHashCode(); }
    }
}
