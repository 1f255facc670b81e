// Stand-in for PPRNBbase packages that the tree imports but uses no type from (instance, PPREPCImpl, factories).
namespace com.quavanex.PPRNBbase.instance { }
namespace com.quavanex.PPRNBbase.PPREPCImpl { }
namespace com.quavanex.PPRNBbase.factories { }
