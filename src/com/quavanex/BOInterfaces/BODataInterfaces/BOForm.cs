namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> 
    /// This interface describe what a form is...
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")] [com.ms.vjsharp.cor.JavaInterface] public interface BOForm : BOObject {
        /// <summary>Returns the list of attribute names in the form.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] getListOfAttributes();
        
        /// <summary> 
        /// Allows to get the attribute name of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getAttributeName(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the attribute alias of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getAttributeAlias(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the attribute datatype of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getAttributeDataType(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the attribute range of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getAttributeRange(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the maximum index of an input attribute.It is the number of elements in
        /// attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] int getAttributeMaxIndex(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the rw status  of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] int getAttributeRW(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to get the mandatory constraint of an input attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] bool getAttributeMandatory(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to check if a validity condition is defined on a attribute.
        /// Not yet used at day 
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getValidityCondition(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to retrieve all possible values defined for an attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getAttributeAuthorizedValues(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);
        
        /// <summary> 
        /// Allows to retrieve all help values defined for a given attribute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getAttributeHelpValues(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid);

        /// <summary> 
        /// Returns help on the form organization.
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BORenderer getRenderer();
        /// <summary>
        /// Returns an XML text form of the form and declares no BOException, unlike the
        /// per-attribute getters above. Every per-attribute getter here takes a BOuid.
        /// getListOfAttributes returns BOuid values, not names, and getAttributeName turns one into
        /// its name. getAttributeMaxIndex gives the number of elements of an indexable attribute.
        /// BOObject.getAttributeIndexedValue reads the individual elements.
        /// </summary>
        System.String getXMLDescription();
    }
}
