namespace com.quavanex.BOInterfaces.exception {
    /// <summary> 
    /// This exception is raised when an error occurs while evaluating 
    /// a filter object.
    /// </summary>
    public class BOEvaluateExpressionError : java.lang.Exception {
        /// <summary> 
        /// Create an empty exception  
        /// </summary>
        public BOEvaluateExpressionError():base() {
        }
        /// <summary> 
        /// Create an exception
        /// </summary>
        /// <param name="s">The error message.
        /// </param>
        public BOEvaluateExpressionError(System.String s):base(s) {
        }
        
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] [com.ms.vjsharp.cor.JavaFlags(4227077)] public override System.Object MemberwiseClone() {
            // This exception is what BOFilter.value declares. The copy returned is the shallow one
            // from base.MemberwiseClone, not the result of ObjectImpl.clone.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
