namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> 
    /// This interface provide a default level of rendering for any form.
    /// It can return a DTD in the XML format or another representation available, 
    /// such as the name of an external dialog description.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BORenderer {

        /// <summary> 
        /// Retrieves the kind of rendering generally associated with the mask.
        /// </summary>
        public const int HTML_DESCRIPTION = 1;
        public const int XSL_DESCRIPTION = 2;
        public const int JDLG_DESCRIPTION = 3;
        /// <summary>
        /// -1 lies outside the 1 to 3 range of the defined kinds, so it cannot be mistaken for one
        /// of them.
        /// </summary>
        public const int UNDEFINED_DESCRIPTION = - 1;

        /// <summary>
        /// Returns a kind code. The summary above the constants belongs to this method.
        /// </summary>
        int getType();
        
        /// <summary>
        /// Retrieves a String representation of the default level of rendering of the mask.
        /// </summary>
        System.String getRepresentation();

        /// <summary> 
        /// Retrieves the XSL style associated with the renderer.
        /// </summary>
        System.String getXSLRenderer();
        bool isRepTypeSupported(System.String type);
        /// <summary>
        /// This overload identifies the representation by a type string, not by the int kind codes
        /// of getType.
        /// </summary>
        System.Object getRepresentation(System.String type, System.Object frame);
    }
}
