namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> This interface is common to all types in which two objects  
    /// are exchanged between the multiple tiers architecture.
    /// All implementation must support this interface.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOBaseType {
        /// <summary>
        /// Every type exchanged between tiers must provide this XML text form.
        /// </summary>
        System.String getXMLDescription();
    }
}
