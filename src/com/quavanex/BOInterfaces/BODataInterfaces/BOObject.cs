namespace com.quavanex.BOInterfaces.BODataInterfaces {
    ///<summary> 
    /// This interface represents an object returned by the middleware to be accessible through the 
    /// client application hosted.</summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOObject {
        /// <summary>
        ///  Gets the attribute characteristics instance.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] BOAttributeDefinition getAttributeDefinition(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Returns the list of BOuid associated with attributes 
        /// of BOObject.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] getAttributesUid(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx);
        
        /// <summary> 
        /// Gets the attribute value from its BOuid. The value of the attribute is converted into 
        /// and array of java objects is the attribute is indexable.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object getAttributeValue(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Special case of indexable attributes in which the method getAttributeValue returns the requested
        /// index.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object getAttributeIndexedValue(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, int ind);
        
        /// <summary> Sets the value of an attribute.
        /// The param can either by a reference to the BOuid in the param param_uuid or the name of the 
        /// attribute as specified in the BOAttributeDefintion.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] void  setAttributeValue(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.Object val);
        
        /// <summary> 
        /// Gets the BOuid of the BOObject container/father.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getFather(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx);
        
        /// <summary> 
        /// Gets the BOName encapsulating two names: the object name and the type name
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BOName getBOName();
        
        /// <summary> Gets the array of defined masks.
        /// if the object contains none, this will return an empty array.
        /// </summary>
        /// <returns> an array of names corresonding to the defined forms on object.
        /// </returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String[] getAllMaskName(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx);
        
        /// <summary> 
        /// Gets a Mask using its name.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] BOForm getMask(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, System.String maskname);
        /// <summary> 
        /// Gets the unique id of the object
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid();

		/// <summary> Gets a new instance of the object.
		/// Using this method, the user force the engine to instanciate
		/// and return a supplementary BO of type and values of the calling object.
		/// The value of the attributes are reseted to ensure that no confusion can occur.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] BOObject newInstance(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name);
    }
}
