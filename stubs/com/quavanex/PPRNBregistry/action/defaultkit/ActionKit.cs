// Stand-in for PPRNBregistry action default kit: action sets, action representations, action controllers and widget action descriptions.
using System.Collections.Generic;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    // Actions in insertion order, each with its group (may be null); an action id appears once per group.
    public class ActionRepSet
    {
        private List<ActionRepIF> _reps = new List<ActionRepIF>();
        private List<System.String> _groups = new List<System.String>();

        public virtual void addActionRep(ActionRepIF iRep)
        {
            addActionRep(null, iRep);
        }

        public virtual void addActionRep(System.String iGroup, ActionRepIF iRep)
        {
            if (iRep == null) return;
            for (int i = 0; i < _reps.Count; i++)
                if (_groups[i] == iGroup && _reps[i].getID() == iRep.getID()) return;
            _reps.Add(iRep);
            _groups.Add(iGroup);
        }

        public virtual int size() { return _reps.Count; }
        public virtual ActionRepIF getActionRep(int iIndex) { return _reps[iIndex]; }
    }

    public class ActionRep : ActionRepIF
    {
        private System.String _id, _alias, _path, _icon;
        private bool _enabled;

        public ActionRep(System.String iID, System.String iAlias, System.String iPath, System.String iIcon, bool iEnabled)
        {
            _id = iID; _alias = iAlias; _path = iPath; _icon = iIcon; _enabled = iEnabled;
        }

        public virtual System.String getID() { return _id; }
        public virtual System.String getAlias() { return _alias; }
        public virtual System.String getPath() { return _path; }
        public virtual System.String getIcon() { return _icon; }
        public virtual bool isEnabled() { return _enabled; }
        public virtual bool addInCtxMenu() { return _enabled; }
        public override System.String ToString() { return _id + " (" + _alias + ")"; }
    }

    // target: URL, UID or command; type and mode: how the portal runs it; context: the renderer ("JDialog"); arguments: command arguments.
    public class ActionCtrl : ActionCtrlIF
    {
        private System.String _target, _context;
        private int _type, _mode;
        private System.String[] _arguments;

        public ActionCtrl(System.String iTarget, int iType, int iMode, System.String iContext, System.String[] iArguments)
        {
            _target = iTarget; _type = iType; _mode = iMode; _context = iContext; _arguments = iArguments;
        }

        public virtual System.String getTarget() { return _target; }
        public virtual int getType() { return _type; }
        public virtual System.String[] getArguments() { return _arguments; }
        public override System.String ToString()
        {
            return _context + " " + _type + "/" + _mode + " " + _target + (_arguments == null ? "" : " [" + System.String.Join(", ", _arguments) + "]");
        }
    }

    public class ActionDescriptionImpl : ActionDescription
    {
        private System.String _label, _icon, _methodActionName;
        private System.String[] _types;
        private int _inputType;

        public ActionDescriptionImpl(System.String iLabel, System.String[] iTypes, System.String iIcon)
        {
            _label = iLabel; _types = iTypes; _icon = iIcon;
        }

        public virtual void setMethodActionName(System.String iName) { _methodActionName = iName; }
        public virtual void setInputType(int iInputType) { _inputType = iInputType; }
        public virtual System.String getLabel() { return _label; }
        public virtual System.String[] getTypes() { return _types; }
        public virtual System.String getMethodActionName() { return _methodActionName; }
        public virtual int getInputType() { return _inputType; }
        public override System.String ToString()
        {
            return _label + " -> " + _methodActionName + "(" + _inputType + ") on " + (_types == null ? "" : System.String.Join(",", _types));
        }
    }
}
