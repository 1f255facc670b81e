// Stand-in for PPRNBregistry ActionMenuModel: a context menu listing the enabled actions that the given action adapters offer on one object UID.
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.model
{
    public class ActionMenuModel : CATMenuModel
    {
        private CATSession _session;
        private ActionAdapterSessionIF[] _adapters;
        private PortalUID _uid;

        public ActionMenuModel(CATSession iSession, params ActionAdapterSessionIF[] iAdapters)
        {
            _session = iSession;
            _adapters = iAdapters;
        }

        public virtual void setObjectUID(PortalUID iUID) { _uid = iUID; }
        public virtual PortalUID getObjectUID() { return _uid; }

        private ActionRepIF find(System.String iCommandID)
        {
            for (java.util.Enumeration e = actions().elements(); e.hasMoreElements(); )
            {
                ActionRepIF rep = (ActionRepIF)e.nextElement();
                if (rep.getID() == iCommandID) return rep;
            }
            return null;
        }

        private java.util.Vector actions()
        {
            java.util.Vector result = new java.util.Vector();
            if (_uid == null || _adapters == null) return result;
            foreach (ActionAdapterSessionIF adapter in _adapters)
            {
                ActionRepSet set = adapter == null ? null : adapter.getActionsOn(_session, new PortalUID[] { _uid });
                for (int i = 0; set != null && i < set.size(); i++)
                    if (set.getActionRep(i).isEnabled() && set.getActionRep(i).addInCtxMenu()) result.addElement(set.getActionRep(i));
            }
            return result;
        }

        public virtual java.util.Enumeration getItems(System.String iCommandID, System.Object iContext)
        {
            java.util.Vector ids = new java.util.Vector();
            if (iCommandID == null)
                for (java.util.Enumeration e = actions().elements(); e.hasMoreElements(); ) ids.addElement(((ActionRepIF)e.nextElement()).getID());
            return ids.elements();
        }

        public virtual System.String getItemLabel(System.String iCommandID, System.Object iContext)
        {
            ActionRepIF rep = find(iCommandID);
            return rep == null ? iCommandID : rep.getAlias();
        }

        public virtual System.String getItemIcon(System.String iCommandID, System.Object iContext)
        {
            ActionRepIF rep = find(iCommandID);
            return rep == null ? null : rep.getIcon();
        }

        public virtual bool isSubMenu(System.String iCommandID, System.Object iContext) { return false; }
        public virtual bool isCheckBox(System.String iCommandID, System.Object iContext) { return false; }
        public virtual bool isChecked(System.String iCommandID, System.Object iContext) { return false; }
    }
}
