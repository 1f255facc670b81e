// The viewer area's starts: a viewer widget with the hookup's answers printed, the local-file tree and UID table, the external-viewer action.
using System;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNUI3DViewer.adapter;
using com.quavanex.PPRNUI3DViewer.controller;
using com.quavanex.PPRNUI3DViewer.controller.model;

public static partial class Portal
{
    // viewer CLASS EVENT...: as widget, and what the session's hookup sends back (PPR3DVSendDocsNotification) is printed
    static int viewer(string[] args)
    {
        CATHookup.getHookup(_session).addCallback(new PPR3DVSendDocsNotification(), new HookupListener(), "onSendDocs", null);
        int rc = widget(args);
        foreach (CATDialog w in CATSessionManager.getSessionManager(_session).openCommandWindow("main").getRoot().getChildrenArray())
            foreach (ActionDescription a in ((com.quavanex.PPRNBregistry.dialog.PPRWidgetDialog)w).getSupportedActions())
                Console.WriteLine("action \"" + a.getLabel() + "\" " + a.getMethodActionName() + " input=" + a.getInputType() + " types=" + string.Join("|", a.getTypes()));
        return rc;
    }

    // localfiles PATH...: the local-file tree's nodes with their context menu (the external-viewer adapter's actions),
    // the paths in the UID table; the tree controler listens for the end of the session
    static int localfiles(string[] args)
    {
        _session.addSessionListener(new ViewerTreeControler());
        LocalFileTreeModel tree = new LocalFileTreeModel();
        tree.setContextualMenuModel(new ActionMenuModel(_session, new ActionAdpaterPPR3DV()));
        Object root = tree.getRoot();
        Console.WriteLine("root: " + tree.getLabel(root) + " icon=" + tree.getIcon(root) + " children=" + tree.hasChildren(root));
        PortalUIDModel table = new PortalUIDModel();
        foreach (string path in args)
        {
            Console.WriteLine("node " + path + ": label=" + tree.getLabel(path) + " icon=" + tree.getIcon(path) + " children=" + tree.hasChildren(path) + " father=" + tree.getFather(path));
            CATMenuModel menu = tree.getContextualMenu(path);
            for (java.util.Enumeration e = menu.getItems(null, null); e.hasMoreElements(); )
            {
                string id = (string)e.nextElement();
                Console.WriteLine("  menu " + id + " \"" + menu.getItemLabel(id, null) + "\" on " + ((ActionMenuModel)menu).getObjectUID());
            }
            table.addData(path);
        }
        for (int r = 0; r < table.getRowCount(); r++) Console.WriteLine("table [" + r + "] " + table.getCell(r, 0));
        return 0;
    }

    // external [--started] UID...: the external-viewer action offered on each UID, and what running it gives;
    // --started: each UID's adapter is started first, as once the user has opened a document of that adapter
    static int external(string[] args)
    {
        bool started = args.Length > 0 && args[0] == "--started";
        foreach (string s in args)
        {
            if (s == "--started") continue;
            PortalUID[] uids = { PortalUID.getPortalUID(s) };
            try { if (started) WSRegisterManager.getRegisterManager(_session).startAdapter(uids[0].getAdapter()); }
            catch (com.quavanex.PPRNBbase.exception.CATPPRCtrlError e) { Console.WriteLine(s + ": " + e.Message); continue; }
            ActionRepSet reps = new ActionAdpaterPPR3DV().getActionsOn(_session, uids);
            Console.WriteLine(s + ": " + reps.size() + " action(s)");
            for (int i = 0; i < reps.size(); i++)
            {
                ActionRepIF rep = reps.getActionRep(i);
                Console.WriteLine("  " + rep.getID() + " \"" + rep.getAlias() + "\" -> " + new ActionControlerPPR3DV().getActionController(_session, "external", rep.getID(), uids));
            }
        }
        return 0;
    }

    public class HookupListener
    {
        public void onSendDocs(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            Console.WriteLine("hookup answer: " + string.Join(" ", ((PPR3DVSendDocsNotification)iNotification).getDocumentsID()));
        }
    }
}
