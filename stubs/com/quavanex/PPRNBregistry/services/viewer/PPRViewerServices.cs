// Stand-in for PPRNBregistry PPRViewerServices: the file extensions that the portal viewers support, by default or as saved by the viewer settings pages.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.PPRNBregistry.services.viewer
{
    public class PPRViewerServices
    {
        public const int V5_3D = 1, DOCUMENTS_2D = 2, OTHER_3D = 4;
        private static readonly System.String[][] DEFAULTS = {
            new System.String[] { "CATPart", "CATProduct", "cgr", "3dxml", "wrl" },
            new System.String[] { "CATDrawing", "cgm", "tif", "dxf", "dwg" },
            new System.String[] { "model", "stp", "igs", "stl" } };

        // iTypes: sum of V5_3D, DOCUMENTS_2D, OTHER_3D; iNoDuplicates: skip extensions already in the list.
        public static void addDefaultSupportedExtensions(CATSession iSession, java.util.Vector ioList, int iTypes, bool iNoDuplicates)
        {
            for (int t = 0; t < DEFAULTS.Length; t++)
            {
                if ((iTypes & (1 << t)) == 0) continue;
                foreach (System.String extension in DEFAULTS[t])
                    if (!iNoDuplicates || !ioList.contains(extension)) ioList.addElement(extension);
            }
        }

        public static java.util.Vector getListOfSupported3DExtensions(CATSession iSession)
        {
            return getListOfSupportedExtensions(iSession, "3DViewerMTSettings", "3DViewerMT", V5_3D | OTHER_3D);
        }

        // The list saved by a settings page: CATSetting(env, false) (user, else environment) .getString(iRepository, iKey) holding <X><MimeType value=".."/>...</X>;
        // the defaults of iDefaultTypes when nothing is saved.
        public static java.util.Vector getListOfSupportedExtensions(CATSession iSession, System.String iRepository, System.String iKey, int iDefaultTypes)
        {
            if (iSession == null) iSession = CATSession.getCurrentSession();
            java.util.Vector list = new java.util.Vector();
            System.String xml = null;
            try
            {
                if (iSession != null) xml = new CATSetting(iSession.getEnv(), false).getString(iRepository, iKey, null);
            }
            catch (CATSettingException e)
            {
                e.printStackTrace();
            }
            if (xml == null || xml.Trim().Length == 0)
            {
                addDefaultSupportedExtensions(iSession, list, iDefaultTypes, true);
                return list;
            }
            CATXMLNode document = CATXMLNode.createNode(xml);
            for (java.util.Enumeration e = document == null ? null : document.getChildren(); e != null && e.hasMoreElements(); )
            {
                CATXMLNode node = (CATXMLNode)e.nextElement();
                if (node.getTag() == "MimeType" && node.getAttr("value", null) != null) list.addElement(node.getAttr("value", null));
            }
            return list;
        }
    }
}
