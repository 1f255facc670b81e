namespace com.quavanex.BOInterfaces.BODataInterfaces {
    /// <summary> When doing a wizard.</summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOCheckFormItf {
        /// <summary>
        /// These are wizard step hooks. Each returns a bool and none declares an exception.
        /// </summary>
        bool onNext();
        bool onCancel();
        bool onPrevious();
    }
}
