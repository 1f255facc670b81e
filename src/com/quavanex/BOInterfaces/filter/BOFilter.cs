namespace com.quavanex.BOInterfaces.filter {
    /// <summary>
    /// This interface describes the BO filter 
    /// object. This object is an mathematical expression using &lt;,&gt;, &amp;&amp;, ||, 
    /// that is evaluated in ResultSets. Conditions can only be constructed on attribute names 
    /// in the decribed in the BOresultSet object.
    /// 
    /// There are two sets of names for the attributes in the ResultSet matrix: the names as defined
    /// in the BODataTypeDefinition, the alias.
    /// 
    /// As an example:
    /// 
    /// attributename1 &gt; atribute2 || ((attribute3 &lt; 2) &amp;&amp; (attributename4 = "value")).
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOFilter {
        /// <summary>
        /// used internaly.
        /// </summary>
        /// <param name="_variables">the list of variables to convert
        /// variable is a hashtable containing HashMap(Variable) 
        ///         mapping Variable (name,value)
        ///                                 
        /// </param>
        java.util.Vector getVariableExpression(java.util.Vector _variables);
        
        /// <summary> 
        /// Activates the method to evaluate the filter matrix
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")] double value(java.util.Hashtable vars);
    }
}
