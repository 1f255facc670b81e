namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> 
    /// This interface describes the characteristics of an attribute 
    /// belonging to an enovia BO. It describes all the attributes of an attribute, 
    /// such as its name, data type, arity, User access status, store representationList
    /// of possible values for the attribute, formating, help and mandatory attribute status.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOAttributeDefinition {

        /// <summary>
        /// Gets the data type of an attribute
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getDataType();
        
        /// <summary> 
        /// Gets the alias used for the attribute
        /// </summary>
		/// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.String getAlias();
        
        /// <summary> 
        /// Gets the values that can be assigned to this attribute.
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getRange();
        
        /// <summary> 
        /// Gets the mandatory status (read only, read write or is indexate).
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] int getRWStatus();
        
        /// <summary> 
        /// Gets the mandatory status of the attribute.</summary> 
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] bool getMandatoryStatus();
        
        /// <summary> 
        /// Gets the help values of an attribute.</summary> 
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getHelpValues();
        /// <summary>
        /// Returns the values the attribute may be given, as an untyped Object array whose elements
        /// callers cast one by one, in the same shape as getRange and getHelpValues.
        /// BOForm.getAttributeAuthorizedValues answers the same question for an attribute looked up
        /// by BOuid on a form. The JavaThrownExceptions attribute marks BOException as a checked
        /// exception for Java callers. C# does not force a catch, so C# callers must still be ready
        /// for it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] System.Object[] getAuthorizedValues();
        
        /// <summary>
        /// Gets the name of the attribute to which the description is assigned.
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BOName getBOName();
        
        /// <summary>
        /// Returns the UID of the current attribute definition.
        /// </summary>
        com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid();
    }
}
