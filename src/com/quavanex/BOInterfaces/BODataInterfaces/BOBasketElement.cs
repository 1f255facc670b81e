namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> 
    /// This interface or interfaces inheriting from this one can be used in 
    /// methods that inserts or retrieves objects from Basket.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")] [com.ms.vjsharp.cor.JavaInterface] public interface BOBasketElement : BOObject {
        /// <summary>
        /// Alias shown for the element. Unlike BOAttributeDefinition.getAlias, it declares no
        /// BOException.
        /// </summary>
        System.String getAlias();
        System.String getIconURL();
    }
}
