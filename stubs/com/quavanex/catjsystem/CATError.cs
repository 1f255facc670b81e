// Stand-in for CATJSystem CATError: the portal error, a java.lang.Exception naming a component (message catalog), a message id, parameters and the father error.
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    public class CATError : java.lang.Exception
    {
        private string _component;
        private string _msgId;
        private System.Exception _father;
        private List<string> _params = new List<string>();

        public CATError(java.lang.Throwable iFatherError, string iComponent, string iMsgId)
            : base(iComponent + "." + iMsgId, iFatherError)
        {
            _component = iComponent;
            _msgId = iMsgId;
            _father = iFatherError;
        }
        public virtual string getMsgId() { return _msgId; }

        // parameters are numbered from 1 (/P1 in the message)
        public virtual void setParameter(int iIndex, string iValue)
        {
            if (iIndex < 1) throw new java.lang.IndexOutOfBoundsException("parameter " + iIndex);
            while (_params.Count < iIndex) _params.Add(null);
            _params[iIndex - 1] = iValue;
        }

        public virtual string getParameter(int iIndex) { return iIndex >= 1 && iIndex <= _params.Count ? _params[iIndex - 1] : null; }
        public virtual string[] getParameters() { return _params.ToArray(); }

        // the catalog's text (its key without catalogs) with /P1.. replaced, else followed by the parameters; then the father's message
        public override string getMessage()
        {
            CATSession s = CATSession.getCurrentSession();
            string text = s != null ? s.getMessageCatalog().get(_component, _msgId, _component + "." + _msgId) : _component + "." + _msgId;
            List<string> rest = new List<string>();
            for (int i = 0; i < _params.Count; i++)
            {
                string p = "/P" + (i + 1);
                if (text.Contains(p)) text = text.Replace(p, _params[i] ?? "");
                else if (_params[i] != null) rest.Add(_params[i]);
            }
            if (rest.Count > 0) text += ": " + string.Join(", ", rest.ToArray());
            if (_father != null) text += " (" + (_father is java.lang.Throwable ? ((java.lang.Throwable)_father).getMessage() : _father.Message) + ")";
            return text;
        }

        public override object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
