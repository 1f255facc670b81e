// Stand-in for PPRNPEWSImpl's web-service query result and its interface: keeps the range [start, end) of the criteria's class in a query Replica.
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
    public interface PPRQueryObjectsIF
    {
        ReplicaHolder getReplicaHolder();
        int getTotalCount();
    }

    public class PPRWSQueryObjects : PPRQueryObjectsIF
    {
        private ReplicaHolder _holder;
        private int _total;

        // 0-based: instances startRange (inclusive) to endRange (exclusive) stay; an endRange < 0 or past the end keeps the rest
        public PPRWSQueryObjects(ReplicaHolder iHolder, PPRCriteria iCriteria, int startRange, int endRange)
        {
            _holder = iHolder;
            Replica replica = iHolder == null ? null : iHolder.getValue();
            ClassDef classDef = replica == null ? null : replica.getClassDef(iCriteria.getTypeName());
            if (classDef == null) return;
            java.util.Vector instances = classDef.getInstances();
            _total = instances.size();
            int start = startRange < 0 ? 0 : startRange;
            int end = (endRange < 0 || endRange > _total) ? _total : endRange;
            for (int i = _total - 1; i >= 0; i--)
                if (i < start || i >= end) instances.removeElementAt(i);
        }

        public virtual ReplicaHolder getReplicaHolder() { return _holder; }

        // the number of objects the query found before ranging
        public virtual int getTotalCount() { return _total; }
    }
}
