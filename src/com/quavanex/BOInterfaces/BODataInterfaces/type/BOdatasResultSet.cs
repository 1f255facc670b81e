namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary>
    /// This interfaces notifies an object can hold both the result set and the metadata associated with the result set itself.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")] [com.ms.vjsharp.cor.JavaInterface] public interface BOdatasResultSet : BOBaseType {
        /// <summary>
        /// Describes the columns of the matrix from getResultSet. BOMetaData.getColumnIndex(name)
        /// gives the int column that BOResultSet.getStringValue takes. Filters passed to setFilters
        /// apply to later getResultSet calls, and each of those calls returns a new cursor
        /// positioned at the start.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]

			BOMetaData getMetaData();
		
		/// <summary> Gets the set of rows required by an investigation.<br><br>
		/// 
		/// Each call to getResultSet returns a different object with its own<br>
		/// cursor mechanismm that points to its beginning. If a result set is re-requested, 
		/// a new object is returned. <br><br>
		/// 
		/// If the <code>BOresultSet</code> is empty, a reference is 
		/// returned that is not equal to null, but with the equality<br>
		/// <code>BOResultSet.getMatrix().size() = 0</code>
		/// </summary>
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
			BOResultSet getResultSet();
		
		/// <summary> Set the BOFilter object that is used to filter out current 
		/// lines in the ResultSet matrix.<br>
		/// The filter object has a function evaluate(hashtable) that 
		/// returns an object to be evaluated. 
		/// The getResultSet() function uses the functions getHashtableOfAttributes of the methods to build
		/// attributes names variables for the evaluate function. 
		/// </summary>
		
		void setFilters(com.quavanex.BOInterfaces.filter.BOFilter _filters);
    }
}
