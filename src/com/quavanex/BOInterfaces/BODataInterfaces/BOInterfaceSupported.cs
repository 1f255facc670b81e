namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> 
    /// This interface must be inherited for any object wanting to emploj the 
    /// Lookup service as mentioned in the BODispatchAdapter interface
    /// </summary>
    /// <seealso cref="BODispatchAdapter">
    /// </seealso>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOInterfaceSupported {
        /// <summary> 
        /// Checks if an interface is supported. It is the interface inhetiting from BOObject that is queried 
        /// in general.
        /// </summary>
        /// <param name="package_interface">the fully qualified name of an interface, e.g. com.quavanex.BOInterfaces.BODataInterfaces.BOObject"
        /// </param>
        bool isInterfaceSupported(System.String package_interface);
    }
}
