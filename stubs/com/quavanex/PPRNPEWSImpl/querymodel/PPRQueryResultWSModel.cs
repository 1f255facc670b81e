// Stand-in for PPRNPEWSImpl's query-result model base: runs the criteria's query on the workspace data into a Replica of its type.
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBbase.query;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
    public abstract class PPRQueryResultWSModel
    {
        public abstract string getAdapter();

        public virtual PPRQueryObjectsIF getQueryObjects(CATSession iSession, PPRCriteria criteria, int startRange, int endRange)
        {
            return new PPRWSQueryObjects(getQueryObjectsRH(iSession, criteria, startRange, endRange), criteria, startRange, endRange);
        }

        // every record that meets the criteria, one Instance each in ClassDef <type name>; the caller sorts and ranges
        public virtual ReplicaHolder getQueryObjectsRH(CATSession iSession, PPRCriteria criteria, int startRange, int endRange)
        {
            PPRAccess access = PPRAccessFactory.getAccess(iSession);
            ENOVContainer records = access.query(criteria);
            Replica replica = new Replica("queryObjects");
            ClassDef classDef = replica.createClassDef(criteria.getTypeName());
            java.util.Vector attributes = new java.util.Vector();
            for (int i = 0; i < records.size(); i++)
            {
                ENOVMap record = (ENOVMap)records.elementAt(i);
                object[] keys = record.keys();
                for (int k = 0; k < record.size(); k++)
                    if (!attributes.contains(keys[k])) attributes.addElement(keys[k]);
            }
            AttributeDef[] defs = new AttributeDef[attributes.size()];
            for (int a = 0; a < defs.Length; a++)
            {
                defs[a] = new AttributeDef((string)attributes.elementAt(a), AttributeType.String);
                classDef.getAttributes().add(defs[a]);
            }
            for (int i = 0; i < records.size(); i++)
            {
                ENOVMap record = (ENOVMap)records.elementAt(i);
                Instance instance = classDef.createInstance();
                for (int a = 0; a < defs.Length; a++)
                {
                    string value = access.getArgs(record, (string)attributes.elementAt(a));
                    if (value != null) instance.setValue(defs[a], value);
                }
            }
            return new ReplicaHolder(replica);
        }
    }
}
