/*
 * Parses query-style text such as "page?a=1&b=2" into a name-to-value java.util.Hashtable and
 * answers lookups on it. Parsing runs in the string constructor and again on each addParamters
 * call, and both routes end in addParameter, which creates the table on first use.
 */
namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> 
    /// This class encapsulates any BOparameters object. 
    /// It is used in to serialize in and out parameters in a 
    /// Method.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")] public class BOparameters : BOBaseType {
        /// <summary>
        /// Stays null until the first parameter is stored; the readers treat null as having no
        /// parameters.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)] public java.util.Hashtable _parameters;

        public BOparameters(System.String parameters) {
            {
                _parameters = null;
                extractParameters(parameters);
            }
        }
        public BOparameters() {
            _parameters = null;
        }
        
		/* Splits the string in terms of & and = to extract multiple parameters with identifiers
		*/
        void  extractParameters(System.String parameters) {
            // Everything up to and including the first ? is dropped; text without ? is parsed
            // whole.
            int l = com.ms.vjsharp.lang.StringImpl.indexOf(parameters, "?");
            if (l!=- 1)
                parameters = com.ms.vjsharp.lang.StringImpl.substring(parameters, l + 1);
            java.util.StringTokenizer tokens = new java.util.StringTokenizer(parameters, "&");
            while (tokens.hasMoreTokens()) {
                System.String token = tokens.nextToken();
                // Each token splits at its first =, so "b=x=y" gives name b and value "x=y", while
                // a token without =, such as "c", is skipped; StringTokenizer also skips the empty
                // pieces that "&&" produces.
                l = com.ms.vjsharp.lang.StringImpl.indexOf(token, "=");
                if (l != - 1)
                    addParameter(com.ms.vjsharp.lang.StringImpl.substring(token, 0, l), com.ms.vjsharp.lang.StringImpl.substring(token, l + 1));
            }
        }
        
		/* Adds new parameters to pre existing parameters
		*/
        public virtual void  addParamters(System.String parameters) {
            {
                // Merges into the existing table, and a name that is already present takes the new
                // value.
                extractParameters(parameters);
            }
        }
        public virtual void  addParameter(System.String name, System.String value) {
            if (_parameters == null) _parameters = new java.util.Hashtable();
            // Hashtable.put replaces any earlier value for the same name and throws on a null name
            // or value.
            _parameters.put(name, value);
        }
        public virtual System.String getParameterValue(System.String name) {
            if (_parameters == null || name == null) return null;
            return (System.String) _parameters.get(name);
        }
        public virtual System.String[] getListOfParameters() {
            // Returns null rather than an empty array when nothing has been added; the names come
            // in Hashtable enumeration order, not sorted.
            if (_parameters == null) return null;
            System.String[] names = new System.String[_parameters.size()];
            int pos = 0;
            for (java.util.Enumeration it = _parameters.keys(); it.hasMoreElements(); pos++) {
                System.Console.Out.WriteLine(new System.Text.StringBuilder().Append("*******BOparameters getListOfParameters bc=").Append(pos).ToString());
                names[pos] = (System.String) it.nextElement();
            }
            return names;
        }
        public virtual System.String getXMLDescription() {
            return "";
        }
		
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227077)] [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		/* Gets a string that describes the value of the object. 
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227073)] public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
