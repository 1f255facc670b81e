/*
 * Writes the HTML for a CATSDMViewer. render first subscribes the page renderer to the viewer's
 * shared graph-refresh notification, then picks its output from the model. With no model, or with
 * a model that needs no loading, it writes a white table the size of the position holding a logo.
 * With a model that needs loading, it writes a Java plug-in object tag. renderApplet fixes the jar
 * list and the codebase, and jdkApplet writes the tag with parameters that point the applet back
 * to the session's xml, html and file servlet URIs and to this dialog.
 */
namespace com.quavanex.PPRNBSDMViewer.widget.html;

public partial class CATSDMViewer_html : com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer
{
    /// <summary>
    /// Empty, so incoming messages for this widget change nothing here.
    /// </summary>
    public override void translateMessage(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, System.String iMessage, System.String iMessageEx)
    {
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
    public override void render(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition)
    {
        com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer sdm;
        // The cast throws if the renderer is given any other dialog type.
        sdm = (com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer)iDialog;
        // Registration happens on every render call. The target is the renderer's
        // onInternalChange, named by string, and the notification is the viewer's shared static
        // instance.
        sdm.addCallback(sdm.getSDMRefreshGraphPrivateNotification(), iRenderer, "onInternalChange", null);
        com.quavanex.PPRNBSDMViewer.model.SDMViewerModel model;
        model = sdm.getSDMDocumentModel();

        // A null model and a model whose needToLoadDocument is false produce identical placeholder
        // markup.
        if (model != null)
        {
            if (model.needToLoadDocument())
            {
                // This is the only branch that emits the applet. The model's document bytes are
                // not read here.
                this.renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
            }
            else
            {
                // Example: a position 400 wide and 300 high gives a table with width=400
                // height=300 that centres the logo image taken from the renderer's icon URI.
                iDocumentWriter.writeln(new java.lang.StringBuffer().append("<table style='background: #FFFFFF;' width=").append(iPosition.w).append(" height=").append(iPosition.h).append("><tr><td align=center><img border=0 src='").append(iRenderer.getIconURI("CATJDialogViewerLogo.jpg")).append("'></td></tr></table>").ToString());
            }
        }
        else
        {
            iDocumentWriter.writeln(new java.lang.StringBuffer().append("<table style='background: #FFFFFF;' width=").append(iPosition.w).append(" height=").append(iPosition.h).append("><tr><td align=center><img border=0 src='").append(iRenderer.getIconURI("CATJDialogViewerLogo.jpg")).append("'></td></tr></table>").ToString());
        }
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
    private void renderApplet(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition)
    {
        System.String[] archivesTab;
        // The order here is the order of the archive parameter, and each name is appended to the
        // codebase.
        archivesTab = new System.String[9];
        archivesTab[0] = "JViewsBeans.jar";
        archivesTab[1] = "sdm.jar";
        archivesTab[2] = "prototypes.jar";
        archivesTab[3] = "parser.jar";
        archivesTab[4] = "jaxp.jar";
        archivesTab[5] = "CATJSystem.jar";
        archivesTab[6] = "PPRNBBaseApplet.jar";
        archivesTab[7] = "PPRNBSDMApplet.jar";
        archivesTab[8] = "PPRNBSDMLibs.jar";
        System.String codebase;
        // The codebase is the session's file servlet URI plus /docs/java/. For example, a URI U
        // gives U/docs/java/sdm.jar.
        codebase = new java.lang.StringBuffer().append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "file")).append("/docs/java/").ToString();
        this.jdkApplet(archivesTab, codebase, iDialog, iRenderer, iDocumentWriter, iPosition);
    }

    private void jdkApplet(System.String[] jarsTab, System.String codebase, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATRect iPosition)
    {
        com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer viewer;
        viewer = (com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer)iDialog;
        // Both the element id and the hID parameter use the viewer's hash code, which ties the
        // object tag to this viewer instance.
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<object classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\" id=\"viewer").append(com.ms.vjsharp.lang.ObjectImpl.hashCode(viewer)).append("\" width=").append(iPosition.w).append(" height=").append(iPosition.h).append(" codebase=\"http://java.sun.com/products/plugin/1.3/jinstall-13-win32.cab\">").ToString());

        // The first jar is written without a comma and each later one with a leading comma. Three
        // jars a, b, c give value="Ca,Cb,Cc", where C is the codebase. An empty list writes no
        // archive parameter at all.
        if (jarsTab.Length >= 1)
        {
            iDocumentWriter.write(new java.lang.StringBuffer().append("<param name=\"archive\" value=\"").append(codebase).append(jarsTab[0]).ToString());

            for (System.Int32 i = 1; i < jarsTab.Length; i += 1)
            {
                iDocumentWriter.write(new java.lang.StringBuffer().append(",").append(codebase).append(jarsTab[i]).ToString());
            }

            iDocumentWriter.writeln("\"/>");
        }

        // The applet's entry class, loaded from the archives listed above.
        iDocumentWriter.writeln("<param name=\"code\" value=\"com/quavanex/PPRNBSDMApplet/applet/SDMViewerApplet.class\"/>");
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=hID Value='").append(com.ms.vjsharp.lang.ObjectImpl.hashCode(viewer)).append("'/>").ToString());
        // Each servlet URI gets a trailing slash, and all of them come from the dialog's own
        // session.
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=servlet Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "xml")).append("/'/>").ToString());
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=cmdHTML Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "html")).append("/'/>").ToString());
        // resourceURI is the file servlet root, the same base that the codebase extends.
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=resourceURI Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "file")).append("/'/>").ToString());
        iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
        System.String sdmroot;
        // Example: a dialog path P and renderer id 7 give the parameters value Root=P&ID=7.
        sdmroot = new java.lang.StringBuffer().append("Root=").append(iDialog.getPath()).append("&ID=").append(iRenderer.getId()).ToString();
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=parameters Value='").append(sdmroot).append("'/>").ToString());
        // Passes the session's HTTP.Session property on to the applet.
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=sessionID Value='").append(iDialog.getSession().getProperty("HTTP.Session")).append("'/>").ToString());
        iDocumentWriter.writeln("</object>");
    }

    /// <summary>
    /// Writes the same parameters as jdkApplet, but inside an Applet element where code and archive
    /// are attributes rather than params.
    /// </summary>
    private void jViewsApplet(System.String[] jarsTab, System.String codebase, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATRect iPosition)
    {
        com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer viewer;
        viewer = (com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer)iDialog;
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Applet width=").append(iPosition.w).append(" height=").append(iPosition.h).append(" code=com.quavanex.PPRNBSDMApplet.applet.SDMViewerApplet").ToString());

        // Uses the same comma-joined archive list as jdkApplet, written as a single-quoted
        // attribute and left out when the list is empty.
        if (jarsTab.Length >= 1)
        {
            iDocumentWriter.write(new java.lang.StringBuffer().append(" archive='").append(codebase).append(jarsTab[0]).ToString());

            for (System.Int32 i = 1; i < jarsTab.Length; i += 1)
            {
                iDocumentWriter.write(new java.lang.StringBuffer().append(",").append(codebase).append(jarsTab[i]).ToString());
            }

            iDocumentWriter.write("'");
        }

        iDocumentWriter.writeln("/>");
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=hID Value='").append(com.ms.vjsharp.lang.ObjectImpl.hashCode(viewer)).append("'/>").ToString());
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=servlet Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "xml")).append("/'/>").ToString());
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=cmdHTML Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "html")).append("/'/>").ToString());
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=resourceURI Value='").append(com.quavanex.catjsystem.CATServletManager.getURI(iDialog.getSession(), "file")).append("/'/>").ToString());
        iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
        System.String sdmroot;
        sdmroot = new java.lang.StringBuffer().append("Root=").append(iDialog.getPath()).append("&ID=").append(iRenderer.getId()).ToString();
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=parameters Value='").append(sdmroot).append("'/>").ToString());
        iDocumentWriter.writeln(new java.lang.StringBuffer().append("<Param Name=sessionID Value='").append(iDialog.getSession().getProperty("HTTP.Session")).append("'/>").ToString());
        iDocumentWriter.writeln("</Applet>");
    }

    /// <summary>
    /// Logs the dialog to the console and returns a fixed 400 by 400 size for any dialog.
    /// </summary>
    public override com.quavanex.catjdialog.CATSize computeSize(com.quavanex.catjdialog.CATDialog dlg)
    {
        System.Console.WriteLine(new java.lang.StringBuffer().append("computeSize CATGraph 300x300 dlg=").append(dlg).ToString());
        return new com.quavanex.catjdialog.CATSize(400, 400);
    }
}

public partial class CATSDMViewer_html
{
    public CATSDMViewer_html()
    {
    }
}

public partial class CATSDMViewer_html
{
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class CATSDMViewer_html
{
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
