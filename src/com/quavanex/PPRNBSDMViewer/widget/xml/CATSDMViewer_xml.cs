/*
 * Handles XML traffic for a CATSDMViewer. process casts the dialog, reads the message's Type
 * attribute with an empty default, and logs it to the console. getSDMProperties builds a
 * Properties node that lists the viewer's style sheets as full URIs under the session's file
 * servlet.
 */
namespace com.quavanex.PPRNBSDMViewer.widget.xml;

public partial class CATSDMViewer_xml : com.quavanex.catjdialog.catjdgxml.CATXMLWidgetRenderer
{
    public override void process(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjsystem.CATXMLNode iMessage, com.quavanex.catjdialog.catjdgxml.CATXMLRenderer iRenderer)
    {
        System.Console.WriteLine("CATSDMViewer_xml process notification");
        com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer viewer;
        // The cast throws if the dialog is not a CATSDMViewer.
        viewer = (com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer)iDialog;
        System.String type;
        // A message without a Type attribute yields the empty string, not null.
        type = iMessage.getAttr("Type", "");
        System.Console.WriteLine(new java.lang.StringBuffer().append("CATSDMViewer_xml process notification type=").append(type).ToString());
    }

    private com.quavanex.catjsystem.CATXMLNode getSDMProperties(com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer sdm)
    {
        com.quavanex.catjsystem.CATXMLNode properties;
        properties = new com.quavanex.catjsystem.CATXMLNode("Properties");
        System.String[] sheets;
        sheets = sdm.getStyleSheets();

        // If no style sheets are set, Properties is returned with no children.
        if (sheets != null)
        {
            System.Int32 nbSheets;
            nbSheets = sheets.Length;
            com.quavanex.catjsystem.CATXMLNode styleSheets;
            styleSheets = new com.quavanex.catjsystem.CATXMLNode("StyleSheets");
            // Nb holds the number of StyleSheet children added below.
            styleSheets.setAttr("Nb", nbSheets);
            System.String defaultURI;
            defaultURI = com.quavanex.catjsystem.CATServletManager.getURI(sdm.getSession(), "file");

            for (System.Int32 i = 0; i < nbSheets; i += 1)
            {
                com.quavanex.catjsystem.CATXMLNode styleSheet;
                styleSheet = new com.quavanex.catjsystem.CATXMLNode("StyleSheet");
                // Example: with file URI F and sheet a.css, the Name is F/resources/sdm/css/a.css.
                // Names are appended as given, in array order.
                styleSheet.setAttr("Name", new java.lang.StringBuffer().append(defaultURI).append("/resources/sdm/css/").append(sheets[i]).ToString());
                styleSheets.addChild(styleSheet);
            }

            properties.addChild(styleSheets);
        }

        // A new node is built on every call, and the viewer's array is only read.
        return properties;
    }
}

public partial class CATSDMViewer_xml
{
    public CATSDMViewer_xml()
    {
    }
}

public partial class CATSDMViewer_xml
{
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class CATSDMViewer_xml
{
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
