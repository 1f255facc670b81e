namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> 
    /// Provide information about the ResultSet matrix.
    /// The data is single body with there represantative value: 
    /// name and alias.
    /// 
    /// If the service defines a structure object (including all necessary information about the service) is is then 
    /// possible for the client to iterate the columns and recuperate information about the values.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOMetaData {

        /// <summary> 
        /// The number of columns described in the service ResultSet matrix.
        /// </summary>
        int getColumnCount();

        /// <summary>
        /// Gets the index of a given column
        /// </summary>
        int getColumnIndex(System.String name);

        /// <summary>
        /// Gets the label of a column
        /// </summary>
        System.String getColumnLabel(int column);
    }
}
