// Stand-in for PPRNBregistry PPRProcessStepNotification: hookup message sent by a process widget at the end of its process; equal by process key.
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.exception;

namespace com.quavanex.PPRNBregistry.controler
{
    public class PPRProcessStepNotification : CATNotification
    {
        private System.String _key;
        private System.Object _source;
        private CATPPRCtrlError _exception;

        public PPRProcessStepNotification(System.String iKey) : base("PPRProcessStep")
        {
            _key = iKey;
        }

        public PPRProcessStepNotification(System.Object iSource, System.String iKey) : this(iKey)
        {
            _source = iSource;
        }
        public virtual System.Object getSource() { return _source; }
        public virtual void setException(CATPPRCtrlError iException) { _exception = iException; }
        public virtual CATPPRCtrlError getException() { return _exception; }

        public override bool Equals(System.Object iObject)
        {
            PPRProcessStepNotification other = iObject as PPRProcessStepNotification;
            return other != null && System.String.Equals(other._key, _key);
        }

        public override int GetHashCode()
        {
            return _key == null ? 0 : _key.GetHashCode();
        }
    }
}
