// Stand-in for the PPRNBregistry.action package that 008 imports (as PPRNBregistry.action) without using a type from it.
namespace com.quavanex.PPRNBregistry.action { }
