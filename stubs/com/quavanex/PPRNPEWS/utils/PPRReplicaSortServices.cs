// Stand-in for PPRNPEWS.utils's replica sort: orders the instances of one class of a ReplicaHolder's Replica by an attribute's value (stable).
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.PPRNPEWS.utils
{
    public class PPRReplicaSortServices
    {
        private ReplicaHolder _holder;
        private string _typeName;

        public PPRReplicaSortServices(ReplicaHolder iHolder, string iTypeName)
        {
            _holder = iHolder;
            _typeName = iTypeName;
        }

        // an unknown class or attribute leaves the order as it is
        public virtual void sort(string iAttributeName, bool iAscending)
        {
            Replica replica = _holder == null ? null : _holder.getValue();
            ClassDef classDef = replica == null ? null : replica.getClassDef(_typeName);
            AttributeDef attribute = classDef == null ? null : classDef.getAttribute(iAttributeName);
            if (attribute == null) return;
            java.util.Vector instances = classDef.getInstances();
            int n = instances.size();
            object[] values = new object[n];
            int[] order = new int[n];
            for (int i = 0; i < n; i++)
            {
                values[i] = ((Instance)instances.elementAt(i)).getValue(attribute);
                order[i] = i;
            }
            System.Array.Sort(order, (a, b) =>
            {
                int c = compare(values[a], values[b]);
                if (!iAscending) c = -c;
                return c != 0 ? c : a.CompareTo(b);
            });
            object[] sorted = new object[n];
            for (int i = 0; i < n; i++) sorted[i] = instances.elementAt(order[i]);
            for (int i = 0; i < n; i++) instances.setElementAt(sorted[i], i);
        }

        // Java's natural order: numbers by value, dates by time, the rest as strings; null first
        private static int compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is java.lang.Integer && b is java.lang.Integer) return ((java.lang.Integer)a).intValue().CompareTo(((java.lang.Integer)b).intValue());
            if (a is java.util.Date && b is java.util.Date) return ((java.util.Date)a).getTime().CompareTo(((java.util.Date)b).getTime());
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }
    }
}
