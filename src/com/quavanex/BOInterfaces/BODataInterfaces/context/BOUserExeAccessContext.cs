namespace com.quavanex.BOInterfaces.BODataInterfaces.context {
    /// <summary> Provides user information through a set of property names.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOUserExeAccessContext {
        /// <summary>
        /// BOUserExeContext extends this interface and declares the same constant with the same
        /// value 0.
        /// </summary>
        public const int COMMIT_NOW = 0;

        System.Object getValue(System.String id);
    }
}
