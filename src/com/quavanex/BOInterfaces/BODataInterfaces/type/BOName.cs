namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> 
    /// This interface describes the name of the 
    /// object. It is not mandatory but provided for user convenience.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOName {
        /// <summary>
        /// Only accessor on BOName. It declares no BOException.
        /// </summary>
        System.String getName();
    }
}
