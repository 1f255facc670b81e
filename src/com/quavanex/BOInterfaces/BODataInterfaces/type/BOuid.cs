namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary>
    /// Interface that describes the UID, which is a unique identifier
    /// used in the architecture. It can be used to uniquely identify an object,
    /// connection, session, query, server, application or any object in the ENOVIA 
    /// architectures that requires unique identification.
    /// A BOuid can point to multiple databases if the service has defined it.
    /// "@" is a reserved character to delimit the name of the databases to which this
    /// BOUid points to.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface] public interface BOuid {
        /// <summary>
        /// "@" is reserved to delimit the database names this uid points to, so a name part cannot
        /// contain it.
        /// </summary>
        System.String getAsString();
        /// <summary>
        /// sbyte matches Java's signed byte, so each value lies between -128 and 127.
        /// </summary>
        sbyte[] getObjectUid();
        System.String getSourceName();
    }
}
