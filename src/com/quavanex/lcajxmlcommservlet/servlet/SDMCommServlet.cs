/*
 * Picks the object that handles a servlet request: the servlet itself, unless the WidgetID
 * parameter leads through the session manager's command window and its document manager to a
 * dialog widget. A widget that cannot be found is traced as a warning, and the servlet is
 * returned.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.ms.vjsharp.lang;

namespace com.quavanex.lcajxmlcommservlet.servlet
{
    public class SDMCommServlet : CATServlet
    {
        private static CATIMonitor _trace = CATTrace.getMonitor("SDMCommServlet");

        public virtual object getTarget(CATSession iSession, CATServletRequest iRequest)
        {
            object oTarget = this;

            CATSessionManager mCSM = CATSessionManager.getSessionManager(iSession);
            String widgetID = iRequest.getParameter("WidgetID");

            if (mCSM != null && widgetID != null)
            {
                String key = null;

                // The key skips the first character: "/abc/def" gives iPos 4 and key "abc"; with
                // no later slash, the key runs to the end.
                int iPos = StringImpl.indexOf(widgetID, '/', 1);

                if (iPos > 1)
                    key = StringImpl.substring(widgetID, 1, iPos);
                else
                    key = StringImpl.substring(widgetID, 1);

                CATDocumentManager docMgr = mCSM.getCommandWindow(key);
                if (docMgr != null)
                {
                    CATDialog aWidget = docMgr.search(widgetID);
                    if (aWidget != null)
                        oTarget = aWidget;
                    else
                        _trace.traceText("!!Warning!!: Widget is missing --> " + widgetID);
                }
            }

            return oTarget;
        }
    }
}
