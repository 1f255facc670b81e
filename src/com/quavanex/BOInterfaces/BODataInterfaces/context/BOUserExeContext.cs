namespace com.quavanex.BOInterfaces.BODataInterfaces.context {
    /// <summary>
    /// This interfaces describes the context in which a 
    /// Process call is used by a client application. 
    /// The context indentifies the user and retrieves 
    /// different information, the Basket Object
    /// and a unique identifier</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/context/BOUserExeAccessContext;")] [com.ms.vjsharp.cor.JavaInterface] public interface BOUserExeContext : BOUserExeAccessContext {
        /// <summary>
        /// This hides the inherited BOUserExeAccessContext.COMMIT_NOW. Both are 0, so changing only
        /// one makes the two names disagree.
        /// </summary>
        public const int COMMIT_NOW = 0;

        /// <summary>
        /// Write counterpart of the inherited getValue(id). Neither declares BOException.
        /// </summary>
        void  putValue(System.String id, System.Object _value);
        
        /// <summary> 
        /// Gets the common Basket in which object 
        /// are shared.
        /// </summary>
        BOBasket getBOBasket();
       
		/// <summary> 
        /// Gets the unique identifier for the object.
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid();

		/// <summary> Abort the current context.</summary>
		void  abort();
		
		/// <summary> Commit the current context.
		/// The commit is done by default at first unintended
		/// context close.
		/// If another update is done within this context, it will be part of a new
		/// transaction.
		/// </summary>
		void  commit();

		/// <summary> Close the current context.
		/// Closing and no committing is equivallent to a rollback, so the database 
		/// server is informed of an abortion.
		/// </summary>
		void  close();
    }
}
