namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> This interfaces describes the data structures used in returning
    /// a list of data objects from an investigation process on the engine. This data
    /// is passed from multiple tiers server into a spcific form that can be returned 
    /// to a client application who did not invoke generic defined BusinessObject methods.
    /// This data is accessed and manipulated through a cursor mechanism that is provided 
    /// within the BOResultSet.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOResultSet {

		/// <summary> Moves cursor to the next available row in the result set. Since the<br>
		/// cursor is initially positioned before the first row, the first call to<br>
		/// the method next makes the first row the current row; the second call<br>
		/// makes the second row the current row, and so on. <br>
		/// If an input stream from the previous row is open, it is implicitly<br>
		/// closed. The ResultSet's warning chain is cleared when a new row is<br>
		/// read
		/// </summary>
		
		bool next();

		/// <summary> Moves cursor to the row at the indicated position in the result set. <br>
		/// If an input stream from the previous row is open, it is implicitly<br>
		/// closed. The ResultSet's warning chain is cleared when a new row is<br>
		/// read
		/// </summary>
		
		bool fetch(int position);

		/// <summary> Get the row that the cursor is currently at.<br><br>
		/// 
		/// For optimization reasons, each call to getRow returns a reference 
		/// to the same array cursor refer.
		/// </summary>
		
		System.Object getRow();

		/// <summary> Get the value of a column in the current row as a String.<br>
		/// 
		/// For maximum portability, getString should be called on a<br>
		/// column before any of the other getXXX methods.
		/// </summary>
		
		System.String getStringValue(int column);
		
		/// <summary> Reset cursor position. </summary>
		
		void resetPosition();
		
		/// <summary> Returns the number of returned rows. </summary>
		
		int getRowCount();
    }
}
