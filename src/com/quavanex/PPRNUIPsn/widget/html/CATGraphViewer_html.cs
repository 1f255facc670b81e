using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

// jCAA2 frameworks
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.PPRNUIPsn.model;

namespace com.quavanex.PPRNUIPsn.widget.html
{
    /// <summary>
    /// Renders a CATGraphViewer in HTML: the graph applet when the model has content, otherwise a
    /// white table with the viewer logo.
    /// </summary>
    public class CATGraphViewer_html : CATHTMLWidgetRenderer
    {
        public const string SETTING_REPO_NAME = "PPRNavigator";

        /**
         * 
         * Traduct a dialog command into a graph notification 
         *
         * @param iNotifications
         *            notification that object reveived.
         * @param iDialog
         *            The Dialog or ActionSheet linked to notification.
         * @param message
         *            Message sent.
         * @param messageEx
         *            Extended information about the message.
         * 
         */
        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
        {
            // Only messages starting with "LaunchCmd_" are handled. Substring(10) strips that
            // 10-character prefix, so "LaunchCmd_Expand" fires "Expand". iDialog must be a
            // CATGraphViewer.
            if ((null != iMessage) && iMessage.StartsWith("LaunchCmd_", StringComparison.Ordinal))
            {
                // Rename cmd and pass it to the notification callback
                string cmd = iMessage.Substring(10);
                CATGraphViewer viewer = (CATGraphViewer)iDialog;
                viewer._internalFireCommand(cmd);
            }
        }


        /**
         * @private
         */
        private bool isPositionLoose(CATHTMLRenderer iRenderer, CATRect iPosition)
        {
            bool isPositionLooseCstr = CATPosition.isLooseConstr(iPosition);

            CATBrowserProperties browserProps = iRenderer.getBrowser();
            int browserType = browserProps.getType();
            // A loose constraint is kept only for browser type 1 or when the browser properties
            // report Windows. Any other browser gets the fixed size from iPosition.
            if (1 != browserType && !browserProps.isWindows())
                isPositionLooseCstr = false;

            return isPositionLooseCstr;
        } // isPositionLoose

        /**
         * @private
         */
        public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            CATGraphViewer viewer = (CATGraphViewer)iDialog;

            // add this callback ONLY when the popup is created
            viewer.addCallback(viewer.getRefreshTreePrivateNotification(), iRenderer, "onInternalChange", null);
            // Every refresh the viewer sends reaches onInternalChange except add-root, which the
            // viewer follows with a view refresh registered here.
            viewer.addCallback(viewer.getRefreshViewNotification(), iRenderer, "onInternalChange", null);
            viewer.addCallback(viewer.getFilterPrivateNotification(), iRenderer, "onInternalChange", null);
            viewer.addCallback(viewer.getSelectPrivateNotification(), iRenderer, "onInternalChange", null);
            viewer.addCallback(viewer.getBranchNotification(), iRenderer, "onInternalChange", null);

            // check Visu Mode
            CATGraphModelLinkKey iGraphModel = viewer.getGraphModel();
            // The applet is written only when the model has roots (multi-root) or a root. A
            // missing or empty model gets the logo placeholder, sized 100% when loose, else
            // iPosition.w by iPosition.h.
            if (null != iGraphModel)
            {
                if (iGraphModel.isMultiRootSupported())
                {
                    if (null != iGraphModel.getRoots())
                        renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
                    else
                    {
                        if (isPositionLoose(iRenderer, iPosition))
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        else
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                    }
                }
                else
                {
                    if (null != iGraphModel.getRoot())
                        renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
                    else
                    {
                        if (isPositionLoose(iRenderer, iPosition))
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        else
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                    }
                }
            }
            else
            {
                if (isPositionLoose(iRenderer, iPosition))
                    iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                else
                    iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
            }
        }

        /**
         * 
         * Creates applet.
         * 
         */
        private void renderApplet(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            // build codebase
            string codebase = CATServletManager.getURI(iDialog.getSession(), "file") + "/docs/java/";

            // build array of arhive
            string libraryJar = CATServletManager.getURI(iDialog.getSession(), "file") + "/multios/" + getOSDirectory() + "/jar/";
            // Three jars come from the codebase and one from the OS-specific jar directory.
            // Libraries added to the viewer are appended later, also under the codebase.
            string[] jarsTab = new string[] { codebase + "CATJSystem.jar", codebase + "xmlapi.jar", libraryJar + "ENOVIAGraphApplet.jar", codebase + "graphlayout.jar" };

            jdkApplet(jarsTab, codebase, iDialog, iRenderer, iDocumentWriter, iPosition);
        } // renderApplet

        /**
         * Generates request for applet.
         * @param jarsTab The array of jars.
         * @param iDialog The Dialog or ActionSheet linked to applet.
         * @param codebase The codebase path.
         * @param iRenderer The CATHTMLRenderer which rendering the view.
         * @param iDocumentWriter The CATHTMLDocumentWriter.
         * @param position The position computed by the frame.
         */
        private void jdkApplet(string[] jarsTab, string codebase,
            CATDialog iDialog,
            CATHTMLRenderer iRenderer,
            CATHTMLDocumentWriter iDocumentWriter,
            CATRect iPosition)
        {
            // Write the script code into the buffer
            iDocumentWriter.includeScript("CATGraphViewer.js");

            CATGraphViewer graphViewer = (CATGraphViewer)iDialog;
            Hashtable parameters = buildParameterTable(jarsTab, codebase, iDialog, iRenderer, iDocumentWriter, iPosition);

            bool isPositionLooseCstr = isPositionLoose(iRenderer, iPosition);
            // The same "viewer" + hash id names both the placeholder table and the object tag.
            string appletId = "viewer" + graphViewer.GetHashCode();

            // A fixed position writes an empty placeholder table and defers the applet to
            // graphViewerRender, run on body load and again on resize. A loose position writes the
            // object and EMBED markup inline through document.writeln.
            if (!isPositionLooseCstr)
            {
                // fixed position
                iDocumentWriter.write("<TABLE ID='" + appletId + "'></TABLE>");

                // write the render call into event handler
                StringBuilder buffer = new StringBuilder("graphViewerRender(\"");
                buffer.Append(appletId);
                buffer.Append("\",");
                buffer.Append(isPositionLooseCstr ? "true" : "false");
                buffer.Append(",[");

                // write all params
                IEnumerator e = parameters.Keys.GetEnumerator();
                // Commas go only between pairs, so two parameters give ["a","1","b","2"].
                // Hashtable order is unspecified, so pair order varies, but each name stays next
                // to its value.
                bool carryOn=false;
                while (e.MoveNext())
                {
                    string name = (string)e.Current;
                    // JS escaping only: here the value sits in a JS string literal rather than in
                    // written markup.
                    string value = escapeValue(name, (string)parameters[name], false);

                    if (!carryOn)
                        carryOn = true;
                    else
                        buffer.Append(",");

                    buffer.Append("\"");
                    buffer.Append(name);
                    buffer.Append("\",\"");
                    buffer.Append(value);
                    buffer.Append("\"");
                }

                // cmdHTML default value
                if (null == parameters["cmdHTML"])
                {
                    buffer.Append(",\"cmdHTML\", window.location.href");
                }

                buffer.Append("]);");

                // The same call string serves onLoad and onResize.
                iDocumentWriter.addBodyEventHandler("onLoad", buffer.ToString());

                if (!isPositionLooseCstr)
                    // set onResize listener on fixed position only because if loose it is already managed by the loose constraint
                    // adding a resize listener causes flickering during resize but we can't avoid it
                    iDocumentWriter.addBodyEventHandler("onResize", buffer.ToString());
            }
            else
            {
                // burn the applet here

                iDocumentWriter.writeln("<script type=\"text/javascript\">");

                if (isPositionLooseCstr)
                    iDocumentWriter.writeln("document.writeln(\"<object classid='\"+graphViewerWinDynamicClsid()+\"' id='viewer" + graphViewer.GetHashCode() + "' width='100%' height='100%' codebase='\"+graphViewerWinJavaPluginURL()+\"'>\");");
                else
                    iDocumentWriter.writeln("document.writeln(\"<object classid='\"+graphViewerWinDynamicClsid()+\"' id='viewer" + graphViewer.GetHashCode() + "' width='" + iPosition.w + "' height='" + iPosition.h + "' codebase='\"+graphViewerWinJavaPluginURL()+\"'>\");");

                // The same parameters are written twice: as Param children of the object and as
                // attributes of the EMBED inside COMMENT.
                renderJavaObjectTagContent(iDocumentWriter, parameters);

                iDocumentWriter.writeln("document.writeln(\"<COMMENT>\");");
                iDocumentWriter.writeln("document.writeln(\"<EMBED\");");

                renderJavaEmbedTagContent(iDocumentWriter, parameters);

                bool isWindows = iRenderer.getBrowser().isWindows();
                // Empty string when no setting exists, giving pluginspage=''.
                string url = getJavaPlugInSettings(iDialog.getSession(), isWindows);

                if (isPositionLooseCstr)
                    iDocumentWriter.writeln("document.writeln(\"width='100%' height='100%' pluginspage='" + url + "'>\");");
                else
                    iDocumentWriter.writeln("document.writeln(\"width='" + iPosition.w + "' height='" + iPosition.h + "' pluginspage='" + url + "'>\");");

                iDocumentWriter.writeln("document.writeln(\"<NOEMBED>\");");
                iDocumentWriter.writeln("document.writeln(\"</NOEMBED>\");");
                iDocumentWriter.writeln("document.writeln(\"</EMBED>\");");

                iDocumentWriter.writeln("document.writeln(\"</COMMENT>\");");
                iDocumentWriter.writeln("document.writeln(\"</object>\");");
                iDocumentWriter.writeln("</script>");
            }
        }

        /// <summary>
        /// Every value is a string, and each key is added once, since Hashtable.Add throws on a
        /// duplicate. A null value, such as a missing HTTP.Session property, is allowed and later
        /// written as empty.
        /// </summary>
        private Hashtable buildParameterTable(string[] jarsTab, string codebase,
            CATDialog iDialog,
            CATHTMLRenderer iRenderer,
            CATHTMLDocumentWriter iDocumentWriter,
            CATRect iPosition)
        {
            // build parameters
            Hashtable parameters = new Hashtable();
            // The "type" value closes and reopens the enclosing JS string. So it yields
            // application/x-java-applet;version= plus the result of
            // graphViewerJavaAppletVersion(), and escapeValue leaves it untouched.
            CATGraphViewer graphViewer = (CATGraphViewer)iDialog;

            // used type
            parameters.Add("type", "application/x-java-applet;version=\"+graphViewerJavaAppletVersion()+\"");

            // build list of archive
            if (jarsTab.Length >= 1)
            {
                // The list reads "<codebase>CATJSystem.jar,...,<codebase>graphlayout.jar", then
                // ",<codebase><lib>" for each added library. An empty jarsTab leaves out "archive"
                // and the libraries.
                string list = jarsTab[0];
                for (int i = 1; i < jarsTab.Length; i++)
                    list += "," + jarsTab[i];

                // add libraries from rpiFile
                java.util.Enumeration libNameEnum = graphViewer.getLibraries();

                if (null != libNameEnum)
                {
                    while (libNameEnum.hasMoreElements())
                    {
                        string libName = (string)libNameEnum.nextElement();
                        list += "," + codebase + libName;
                    }
                }

                parameters.Add("archive", list);
            }

            // other parameters
            parameters.Add("code", "com/quavanex/PPRNBGraphApplet/applet/GraphViewerApplet.class");
            parameters.Add("codebase", codebase); //valid for class attribute only
            // Same hash as the "viewer" id suffix, since iDialog is the viewer itself.
            parameters.Add("hID", "" + iDialog.GetHashCode());
            parameters.Add("servlet", CATServletManager.getURI(iDialog.getSession(), "xml") + "/");

            // get the dialog url, if available
            CATHTMLFrame frame = iRenderer.getFrame();
            string cmdHTML = frame.getFullURL();
            // Left out when the frame has no URL; each writer then emits window.location.href
            // instead.
            if (null != cmdHTML)
                parameters.Add("cmdHTML", "" + cmdHTML);

            CATSession session = iDialog.getSession();
            parameters.Add("resourceURI", CATServletManager.getURI(session, "file") + "/");
            parameters.Add("location", "Browser");
            // Root
            string parameterString = "Root=" + iDialog.getPath();
            parameters.Add("parameters", parameterString);
            parameters.Add("sessionID", iDialog.getSession().getProperty("HTTP.Session"));

            return parameters;
        }

        /**
         * Render the required parameters for the Object and Param embedded in object tag
         */
        private void renderJavaObjectTagContent(CATHTMLDocumentWriter iDocumentWriter, Hashtable parameters)
        {
            // write all params
            IEnumerator e = parameters.Keys.GetEnumerator();
            // Names are written unquoted and unescaped, so the keys in buildParameterTable must
            // stay plain words.
            while (e.MoveNext())
            {
                string name = (string)e.Current;
                string value = escapeValue(name, (string)parameters[name], true);

                iDocumentWriter.writeln("document.writeln(\"<Param Name=" + name + " Value='" + value + "'/>\");");
            }

            // cmdHTML default value
            if (null == parameters["cmdHTML"])
            {
                iDocumentWriter.writeln("document.writeln(\"<Param Name=cmdHTML Value='\"+window.location.href+\"'/>\");");
            }
        }

        /**
         * Escapes a parameter value for the JS string it is written in: backslash, quotes, markup characters and line ends
         * become \uXXXX, so that the string also stays whole inside an HTML attribute. With iInAttribute, the value is first
         * escaped for the quoted HTML attribute that the string writes. The "type" value is left as it is: it closes the
         * string on purpose to call graphViewerJavaAppletVersion().
         */
        private static string escapeValue(string iName, string iValue, bool iInAttribute)
        {
            if (null == iValue || "type".Equals(iName))
                return iValue;
            if (iInAttribute)
                iValue = escapeAttribute(iValue);
            StringBuilder buffer = new StringBuilder();
            foreach (char c in iValue)
            {
                if (c < ' ' || c == '\u2028' || c == '\u2029' || "\\\"'<>&".IndexOf(c) >= 0)
                    buffer.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    buffer.Append(c);
            }
            return buffer.ToString();
        }

        /**
         * Escapes a value for a quoted HTML attribute.
         */
        private static string escapeAttribute(string iValue)
        {
            // '&' goes first; replacing it later would turn the entities made by the other
            // replacements into &amp;lt; and the like.
            return iValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /**
         * Render the required parameters for the embed tag
         */
        private void renderJavaEmbedTagContent(CATHTMLDocumentWriter iDocumentWriter, Hashtable parameters)
        {
            // write all params
            IEnumerator e = parameters.Keys.GetEnumerator();
            while (e.MoveNext())
            {
                string name = (string)e.Current;
                string value = escapeValue(name, (string)parameters[name], true);

                // document.writeln ends each attribute with a newline, which separates it from the
                // next.
                iDocumentWriter.writeln("document.writeln(\"" + name + "='" + value + "'\");");
            }

            // cmdHTML default value
            if (null == parameters["cmdHTML"])
            {
                iDocumentWriter.writeln("document.writeln(\"cmdHTML='\"+window.location.href+\"'\");");
            }
        }

        /**
         * Generates request for applet.
         * This method is deprecated for v5r13 - please use the CATConnectedGraph uiWidget
         * @param jarsTab The array of jar
         * @param iDialog The Dialog or ActionSheet linked to applet.
         * @param codebase The codebase path.
         * @param iRenderer The CATHTMLRenderer which rendering the view.
         * @param position The position computed by the frame.
         * @deprecated
         */
        private void jViewsApplet(string[] jarsTab, string codebase,
            CATDialog iDialog,
            CATHTMLRenderer iRenderer,
            CATHTMLDocumentWriter iDocumentWriter,
            CATRect iPosition)
        {
            CATGraphViewer graphViewer = (CATGraphViewer)iDialog;

            if (isPositionLoose(iRenderer, iPosition))
            {
                iDocumentWriter.writeln("<Applet codebase='" + codebase + "' width='100%' height='100%' code=com.quavanex.PPRNBGraphApplet.applet.GraphViewerApplet");
            }
            else
            {

                // Fix IR-214208 : In some case the graph is outside the browser view
                // use a applet size which is greater than graph size,
                // so it forces the browser to recompute what is virtually invisible
                int appletSizeWidth = iPosition.w + 8;
                int appletSizeHeight = iPosition.h + 38;

                iDocumentWriter.writeln("<Applet codebase='" + codebase + "' width=" + appletSizeWidth + " height=" + appletSizeHeight + " code=com.quavanex.PPRNBGraphApplet.applet.GraphViewerApplet");
            }

            if (jarsTab.Length >= 1)
            {
                iDocumentWriter.write(" archive='" + codebase + jarsTab[0]);
                for (int i = 1; i < jarsTab.Length; i++)
                {
                    iDocumentWriter.write("," + codebase + jarsTab[i]);
                }

                // add libraries from rpiFile
                java.util.Enumeration libNameEnum = graphViewer.getLibraries();

                if (null != libNameEnum)
                {
                    while (libNameEnum.hasMoreElements())
                    {
                        string libName = (string)libNameEnum.nextElement();
                        iDocumentWriter.write("," + codebase + libName);
                    }
                }

                iDocumentWriter.write("'");
            }
            iDocumentWriter.writeln("/>");
            iDocumentWriter.writeln("<Param Name=hID Value='" + graphViewer.GetHashCode() + "'/>");

            iDocumentWriter.writeln("<Param Name=servlet Value='" + CATServletManager.getURI(iDialog.getSession(), "xml") + "/'/>");

            // get the dialog url, if available
            CATHTMLFrame frame = iRenderer.getFrame();
            string cmdHTML = frame.getFullURL();
            if (null != cmdHTML)
                iDocumentWriter.writeln("<Param Name=cmdHTML Value='" + escapeAttribute(cmdHTML) + "'/>");
            else
                iDocumentWriter.writeln("<script>document.writeln(\"<Param Name=cmdHTML Value='\"+window.location.href+\"'/>\");</script>");

            CATSession session = iDialog.getSession();
            iDocumentWriter.writeln("<Param Name=resourceURI Value='" + CATServletManager.getURI(session, "file") + "/'/>");
            iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
            // Root
            string parameterString = "Root=" + iDialog.getPath();
            iDocumentWriter.writeln("<Param Name=parameters Value='" + parameterString + "'/>");
            iDocumentWriter.writeln("<Param Name=sessionID Value='" + iDialog.getSession().getProperty("HTTP.Session") + "'/>");
            iDocumentWriter.writeln("</Applet>");
        }

        /**
         * @uigroup f6_v5r4_internal_delete
         */
        public override CATSize computeSize(CATDialog dlg)
        {
            return new CATSize(0, 0);
        }

        /// <summary>
        /// os.name is matched case-insensitively and the first match wins. A missing or unknown
        /// name gives "", so the jar path becomes ".../multios//jar/".
        /// </summary>
        private string getOSDirectory()
        {
            string osname = java.lang.System.getProperty("os.name");
            string osdirectory = "";

            if (null == osname) osname = ""; else osname = osname.ToUpper();

            if (osname.IndexOf("SOLARIS") != -1 || osname.IndexOf("SUNOS") != -1)
            {
                osdirectory = "solaris_a";
            }
            else if (osname.IndexOf("AIX") != -1)
            {
                osdirectory = "aix_a";
            }
            else if (osname.IndexOf("HP-UX") != -1)
            {
                osdirectory = "hpux_b";
            }
            else if (osname.IndexOf("IRIX") != -1)
            {
                osdirectory = "irix_a";
            }
            else if (osname.IndexOf("WINDOWS") != -1)
            {
                osdirectory = "intel_a";
            }
            return osdirectory;
        }

        /**
         * Returns the settings for the plugin from the PoliciesEnv or User settings.
         * Returns a empty (not null) value if there is no settings.
         */
        public static string getJavaPlugInSettings(CATSession iSession, bool isWindows)
        {
            // Never null: a null session, a missing setting or a settings error all give "".
            string defaultPluginSettings = null;

            if (null != iSession)
            {
                bool iIsEnvSetting = true;
                CATSetting iSetting = new CATSetting(iSession.getEnv(), iIsEnvSetting);
                defaultPluginSettings = getJavaPlugInSettings(iSetting, isWindows);
            }

            return (null != defaultPluginSettings) ? defaultPluginSettings : "";
        }

        /**
         * Returns the settings for the plugin from the  setting files.
         * Returns a empty (not null) value if there is no settings.
         */
        public static string getJavaPlugInSettings(CATSetting iSetting, bool isWindows)
        {
            string defaultPluginSettings = null;

            if (null != iSetting)
            {
                // On Windows the IE key has a non-empty default; elsewhere the Mozilla key
                // defaults to "". A CATSettingException is printed and the result falls back to
                // "".
                try
                {
                    // Default value for Windows
                    if (isWindows)
                    {
                        defaultPluginSettings = iSetting.getString(SETTING_REPO_NAME, "JavaPluginConfigInstallerIE", "http://java.sun.com/products/plugin/index.html#download");
                    }
                    // Default value for Mozilla (Unix and Windows)
                    else
                    {
                        defaultPluginSettings = iSetting.getString(SETTING_REPO_NAME, "JavaPluginConfigInstallerMozilla", "");
                    }
                }
                catch (CATSettingException ec)
                {
                    ec.printStackTrace();
                }
            }
            return (null != defaultPluginSettings) ? defaultPluginSettings : "";
        }



    }// classCATGraphViewer_html
}// package
