// Stand-in for pprgenericws.pprvisualdef's display definition and its out-parameter holders: types only (no implementation fills them).
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.pprgenericws.pprvisualdef
{
    public class PPRDisplayDefinition { }

    public class PPRDisplayDefinitionHolder : Holder
    {
        public PPRDisplayDefinition value;
    }

    public class PPRDisplayDefinitionArrayHolder : Holder
    {
        public PPRDisplayDefinition[] value;
    }
}
