// Stand-in for the portal's event dispatch: a user's action on a control, written "press:ctl", "type:ctl=text", "select:ctl=1,2", "tab:ctl=label", "command:ctl=cmd".
using System;

namespace com.quavanex.catjdialog
{
    public class CATUserEvent
    {
        // The control of that name or path under the root, of that type (null: any), visible ones first.
        public static CATDialog find(CATDialog iRoot, String iControl, Type iType)
        {
            CATDialog found = search(iRoot, iControl, iType, true);
            return found != null ? found : search(iRoot, iControl, iType, false);
        }

        public static CATDialog find(CATDialog iRoot, String iControl) { return find(iRoot, iControl, null); }

        private static CATDialog search(CATDialog iDialog, String iControl, Type iType, bool iVisibleOnly)
        {
            if (iVisibleOnly && !iDialog.getVisibility()) return null;
            String path = iDialog.getPath();
            if ((iType == null || iType.IsInstanceOfType(iDialog))
                && (path.Equals(iControl) || (!iControl.StartsWith("/") && (iControl.Equals(iDialog.getName()) || path.EndsWith("/" + iControl))))) return iDialog;
            foreach (CATDialog child in iDialog.getChildrenArray())
            {
                CATDialog found = search(child, iControl, iType, iVisibleOnly);
                if (found != null) return found;
            }
            return null;
        }

        public static void fire(CATDialog iRoot, String iEvent)
        {
            int colon = iEvent.IndexOf(':');
            if (colon < 0) throw new ArgumentException("event " + iEvent + ": expected action:control[=value]");
            String action = iEvent.Substring(0, colon);
            String rest = iEvent.Substring(colon + 1);
            int eq = rest.IndexOf('=');
            String name = eq < 0 ? rest : rest.Substring(0, eq);
            String value = eq < 0 ? null : rest.Substring(eq + 1);
            Type type = action == "press" ? typeof(CATButton) : action == "type" ? typeof(CATTextField) : action == "tab" ? typeof(CATTabPage)
                : action == "command" ? typeof(CATToolBar) : typeof(CATTable);
            CATDialog ctl = find(iRoot, name, type);
            if (ctl == null && action == "select") ctl = find(iRoot, name, typeof(CATComboBox));
            if (ctl == null) throw new ArgumentException("event " + iEvent + ": no control " + name + " under " + iRoot.getPath());
            switch (action)
            {
                case "press": ((CATButton)ctl).press(); break;
                case "type": ((CATTextField)ctl).type(value ?? ""); break;
                case "tab": ((CATTabPage)ctl).selectTab(value); break;
                case "command": ((CATToolBar)ctl).command(value); break;
                case "select":
                    if (ctl is CATComboBox) { ((CATComboBox)ctl).select(value); break; }
                    int[] rows = null;
                    if (value != null && value.Length > 0) rows = Array.ConvertAll(value.Split(','), s => int.Parse(s.Trim()));
                    ((CATTable)ctl).selectRows(rows);
                    break;
                default: throw new ArgumentException("event " + iEvent + ": unknown action " + action);
            }
        }
    }
}
