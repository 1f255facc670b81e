// Stand-in for J# java.util Enumeration, Hashtable, Vector: Java 1.1 collections (null refused, Enumerations, Equals-based lookup).
using System.Collections.Generic;
using System.Text;

namespace java.util
{
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
    }

    internal sealed class ListEnumeration : Enumeration
    {
        private readonly IList<object> items; private int pos;
        internal ListEnumeration(IList<object> items) { this.items = items; }
        public bool hasMoreElements() { return pos < items.Count; }
        public object nextElement()
        {
            if (pos >= items.Count) throw new NoSuchElementException();
            return items[pos++];
        }
    }

    public class NoSuchElementException : java.lang.RuntimeException { public NoSuchElementException() { } public NoSuchElementException(string m) : base(m) { } }

    public class Hashtable
    {
        private Dictionary<object, object> map;
        public Hashtable() { map = new Dictionary<object, object>(); }
        /// <summary>
        /// A negative capacity becomes 0 here, where Java's Hashtable(int) throws
        /// IllegalArgumentException.
        /// </summary>
        public Hashtable(int capacity) { map = new Dictionary<object, object>(capacity < 0 ? 0 : capacity); }

        private static object nn(object o) { if (o == null) throw new java.lang.NullPointerException(); return o; }
        public virtual int size() { lock (this) return map.Count; }
        /// <summary>
        /// keys() and elements() enumerate a copy taken now, so later changes are not seen, unlike
        /// Java's Hashtable enumerations.
        /// </summary>
        public virtual Enumeration keys() { lock (this) return new ListEnumeration(new List<object>(map.Keys)); }
        public virtual Enumeration elements() { lock (this) return new ListEnumeration(new List<object>(map.Values)); }
        public virtual bool containsKey(object key) { nn(key); lock (this) return map.ContainsKey(key); }
        public virtual object get(object key) { nn(key); object v; lock (this) return map.TryGetValue(key, out v) ? v : null; }
        public virtual object put(object key, object value)
        {
            nn(key); nn(value);
            lock (this) { object old; map.TryGetValue(key, out old); map[key] = value; return old; }
        }
        public virtual object remove(object key)
        {
            nn(key);
            lock (this) { object old; if (!map.TryGetValue(key, out old)) return null; map.Remove(key); return old; }
        }
        public virtual void clear() { lock (this) map.Clear(); }
        internal List<KeyValuePair<object, object>> entries() { lock (this) return new List<KeyValuePair<object, object>>(map); }
        public virtual object clone()
        {
            var h = (Hashtable)com.ms.vjsharp.lang.ObjectImpl.clone(this);
            lock (this) h.map = new Dictionary<object, object>(map);
            return h;
        }
        public new virtual object MemberwiseClone() { return clone(); }
        public override string ToString()
        {
            var sb = new StringBuilder("{");
            bool first = true;
            foreach (var kv in entries())
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append(java.lang.StringBuffer.valueOf(kv.Key)).Append('=').Append(java.lang.StringBuffer.valueOf(kv.Value));
            }
            return sb.Append('}').ToString();
        }
    }

    public class Vector
    {
        private List<object> items;
        public Vector() { items = new List<object>(); }
        /// <summary>
        /// A negative capacity becomes 0 here, where Java's Vector(int) throws
        /// IllegalArgumentException.
        /// </summary>
        public Vector(int capacity) { items = new List<object>(capacity < 0 ? 0 : capacity); }

        private object check(int i, int max) { if (i < 0 || i >= max) throw new java.lang.ArrayIndexOutOfBoundsException(i >= max ? i + " >= " + max : i.ToString()); return null; }
        public virtual int size() { lock (this) return items.Count; }
        public virtual bool isEmpty() { return size() == 0; }
        public virtual void addElement(object o) { lock (this) items.Add(o); }
        public virtual bool add(object o) { addElement(o); return true; }
        public virtual object elementAt(int index) { lock (this) { check(index, items.Count); return items[index]; } }
        public virtual object get(int index) { return elementAt(index); }
        public virtual void setElementAt(object o, int index) { lock (this) { check(index, items.Count); items[index] = o; } }
        public virtual int indexOf(object o) { return indexOf(o, 0); }
        public virtual int indexOf(object o, int from)
        {
            // A negative start index counts as 0 here, where Java's Vector throws an
            // index-out-of-bounds exception.
            lock (this) for (int i = from < 0 ? 0 : from; i < items.Count; i++) if (o == null ? items[i] == null : o.Equals(items[i])) return i;
            return -1;
        }
        public virtual bool contains(object o) { return indexOf(o) >= 0; }
        public virtual bool removeElement(object o) { lock (this) { int i = indexOf(o); if (i < 0) return false; items.RemoveAt(i); return true; } }
        public virtual bool remove(object o) { return removeElement(o); }
        public virtual object remove(int index) { lock (this) { check(index, items.Count); object old = items[index]; items.RemoveAt(index); return old; } }
        public virtual void removeElementAt(int index) { remove(index); }
        public virtual void removeAllElements() { lock (this) items.Clear(); }
        public virtual void ensureCapacity(int n) { lock (this) if (items.Capacity < n) items.Capacity = n; }
        public virtual void clear() { removeAllElements(); }
        /// <summary>
        /// A too-small or null array raises .NET argument exceptions here, not Java's
        /// ArrayIndexOutOfBoundsException or NullPointerException.
        /// </summary>
        public virtual void copyInto(object[] a) { lock (this) items.CopyTo(a, 0); }
        public virtual object[] toArray() { lock (this) return items.ToArray(); }
        public virtual Enumeration elements() { lock (this) return new ListEnumeration(new List<object>(items)); }
        public virtual object clone()
        {
            var v = (Vector)com.ms.vjsharp.lang.ObjectImpl.clone(this);
            lock (this) v.items = new List<object>(items);
            return v;
        }
        public new virtual object MemberwiseClone() { return clone(); }
        public override string ToString()
        {
            var sb = new StringBuilder("[");
            object[] a = toArray();
            for (int i = 0; i < a.Length; i++) sb.Append(i > 0 ? ", " : "").Append(java.lang.StringBuffer.valueOf(a[i]));
            return sb.Append(']').ToString();
        }
    }
}
