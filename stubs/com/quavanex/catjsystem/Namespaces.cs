// Stand-in for CATJSystem namespaces that 003 imports and whose types it does not use: catjsycoll, catjsymin, catjsysexc.
namespace com.quavanex.catjsystem.catjsycoll { }
namespace com.quavanex.catjsystem.catjsymin { }
namespace com.quavanex.catjsystem.catjsysexc { }
