namespace com.quavanex.enovwsconcengintf
{
    #region ObjectLockInfo class

    /// <summary>
    /// Java Class : ObjectLockInfo
    /// Type containing information about a lock on an object
    /// </summary>
    /// <example>
    /// <para>
    /// <code>Description</code> contains a free description for this lock.
    /// </para>
    /// <para>
    /// <code>IsLocked</code> indicates if the lock is owned by me or by another user.
    /// </para>
    /// <para>
    /// <code>ObjId</code> object identifier to be locked.
    /// </para>
    /// <para>
    /// <code>Organization</code> organization where the lock resides.
    /// </para>
    /// <para>
    /// <code>Project</code> project where the lock resides.
    /// </para>
    /// <para>
    /// <code>User</code> login of the user owning this lock.
    /// </para>
    /// </example>
    
    [System.Runtime.InteropServices.Guid("14affb51-9d26-4264-abd3-c6c2a4c6293f")]
    public class ObjectLockInfo
    {

        #region Members

        private string _Description;
        private bool _IsLocked;

        /// <summary>
        /// The Identifier is held by reference; setObjID and getObjID neither copy nor check it.
        /// </summary>
        private com.quavanex.pprgenericws.Identifier _ObjID;
        private string _Organization;

        private string _Project;
        private string _User;

        #endregion

        /// <summary>
        /// All fields start unset: every string is null and IsLocked is false until its setter is
        /// called.
        /// </summary>
        public ObjectLockInfo()
        {
        }

        #region Methods

        public virtual string getDescription()
        {
            return _Description;
        }

        public virtual void setDescription(string iValue)
        {
            _Description = iValue;
        }

        public virtual bool getIsLocked()
        {
            return _IsLocked;
        }

        public virtual void setIsLocked(bool iValue)
        {
            _IsLocked = iValue;
        }

        public virtual com.quavanex.pprgenericws.Identifier getObjID()
        {
            return _ObjID;
        }

        public virtual void setObjID(com.quavanex.pprgenericws.Identifier iValue)
        {
            _ObjID = iValue;
        }

        public virtual string getOrganization()
        {
            return _Organization;
        }

        public virtual void setOrganization(string iValue)
        {
            _Organization = iValue;
        }

        public virtual string getProject()
        {
            return _Project;
        }

        public virtual void setProject(string iValue)
        {
            _Project = iValue;
        }

        public virtual string getUser()
        {
            return _User;
        }

        public virtual void setUser(string iValue)
        {
            _User = iValue;
        }

        /// <summary>
        /// Declared to throw CloneNotSupportedException so Java-side callers see clone's checked
        /// exception.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // The result of ObjectImpl.clone is ignored. The copy returned is
            // base.MemberwiseClone, a shallow copy whose _ObjID is the same Identifier instance as
            // the original's.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            // Delegates to the J# runtime's java.lang.Object string form; no lock field is
            // formatted here.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        #endregion
    }

    #endregion
}
