namespace com.quavanex.BOInterfaces.BODataInterfaces.context {
    /// <summary> 
    /// This interface encapsulates the user context and return an 
    /// instance of ExecutionContext.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOUserContext {
        /// <summary> 
        /// Returns a execution context. The service
        /// may return an execution context previous used by the user on this workstation.</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] BOUserExeContext getExecutionContext(java.util.Hashtable exeprops);
    }
}
