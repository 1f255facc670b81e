namespace com.quavanex.BOInterfaces.exception {
    /// <summary>
    /// This exception is raised by any error that the use of the 
    /// engine function may return.
    /// Each error posses an ID that can be retrieve by getErrorCode.</summary>
    public class BOException : java.lang.Exception {
        /// <summary>
        /// Constructors that take no code leave this at 0, and getErrorCode returns it unchanged.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)] public int errorcode;

        /// <summary> 
        /// create an empty exception
        /// </summary>
        public BOException() {
            errorcode = 0;
        }
        /// <summary> 
        /// Create an exception
        /// </summary>
        /// <param name="mes">the error message
        /// </param>
        public BOException(System.String mes):base(mes) {
            errorcode = 0;
        }
        /// <summary> create an exception. 
        /// Create an exception.
        /// </summary>
        /// <param name="errorcode">the error code.
        /// </param>
		/// <param name="mes">the error message
		/// </param>
        public BOException(int errorcode, System.String mes):base(mes) {
            // The zero store is overwritten at once, so the code passed in is what getErrorCode
            // returns.
            this.errorcode = 0;
            this.errorcode = errorcode;
        }
        /// <summary> 
        /// Create an exception
        /// </summary>
        /// <param name="errorcode">the error code.
        /// </param>
        public BOException(int errorcode) {
            // No message is passed to the base exception, so only the code identifies this error.
            this.errorcode = 0;
            this.errorcode = errorcode;
        }
        /// <summary>
        /// Returns the error code.</summary>
        public virtual int getErrorCode() {
            return errorcode;
        }
		
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227077)] [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public override System.Object MemberwiseClone() {
            // The returned copy is the shallow one from base.MemberwiseClone and keeps the same
            // errorcode.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
