// Stand-in for catjwsinfra.catjwsitype's out-parameter holders (JAX-RPC style): a marker interface and the value holders.
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public interface Holder { }

    public class ReplicaHolder : Holder
    {
        public com.quavanex.catjsystem.catjsyreplica.Replica value;
        public ReplicaHolder() { }
        public ReplicaHolder(com.quavanex.catjsystem.catjsyreplica.Replica iValue) { value = iValue; }
        public virtual com.quavanex.catjsystem.catjsyreplica.Replica getValue() { return value; }
        public virtual void setValue(com.quavanex.catjsystem.catjsyreplica.Replica iValue) { value = iValue; }
    }

    public class IntHolder : Holder
    {
        public int value;
        public virtual void setValue(int iValue) { value = iValue; }
    }
}
