namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> This interfaces describes an object that acts as a Basket.
    /// This basket can hold object and to be transfered 
    /// within the ENOVIA engine.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOBasket {
        /// <summary> 
        /// Get the list of unique identifier managed by the basket
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] getListOfUids();
        
        /// <summary> inserts an element in the basket.</summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] void  putElement(BOBasketElement _object);
        
        /// <summary> 
        /// remove an element from the basket
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] void removeElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid);
       
		/// <summary> 
        /// Clear the basket off each of its elements.
        /// </summary>
        void  clearBasket();
        
        /// <summary> 
        /// Gets an element from the basket. 
        /// </summary>
        /// <exception cref="BOException">If an error occurs during the operation</exception>.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")] BOBasketElement getElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid);
        /// <summary>
        /// Returns an XML text form of the basket. It has the same signature as
        /// BOBaseType.getXMLDescription, but BOBasket does not extend BOBaseType. Unlike the
        /// element operations above, it declares no BOException, so Java callers are not made to
        /// handle one.
        /// </summary>
        System.String getXMLDescription();
    }
}
