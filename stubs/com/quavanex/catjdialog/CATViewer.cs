// Stand-in for the portal's 2D/3D viewer controls: each viewer opened keeps the documents it was asked to open or add, and its scripts.
using System;

namespace com.quavanex.catjdialog
{
    public class CATViewerDescriptor
    {
        private String _id;
        private String _type;
        private java.util.Vector _documents = new java.util.Vector();
        private java.util.Vector _scripts = new java.util.Vector();

        public CATViewerDescriptor(String iID, String iType) { _id = iID; _type = iType; }

        public virtual String getViewerID() { return _id; }
        public virtual String getType() { return _type; }

        public virtual String[] getDocuments() { return toArray(_documents); }
        public virtual String[] getScripts() { return toArray(_scripts); }

        public virtual void add(String[] iDocuments, String[] iScripts)
        {
            if (iDocuments != null) foreach (String d in iDocuments) if (d != null) _documents.addElement(d);
            if (iScripts != null) foreach (String s in iScripts) if (s != null) _scripts.addElement(s);
        }

        internal static String[] toArray(java.util.Vector v)
        {
            String[] res = new String[v.size()];
            v.copyInto(res);
            return res;
        }
    }

    public class CATViewer : CATDialog
    {
        private java.util.Vector _viewers = new java.util.Vector();
        private int _count;

        public CATViewer() { }
        public CATViewer(CATDialog iParent, String iName) : base(iParent, iName) { }

        // Opens a new viewer of that type ("3D", "2D") on the documents and runs the scripts in it.
        public virtual CATViewerDescriptor openInNewViewer(String iType, String[] iDocuments, String[] iScripts)
        {
            CATViewerDescriptor desc = new CATViewerDescriptor(getPath() + "#" + iType + (++_count), iType);
            desc.add(iDocuments, iScripts);
            _viewers.addElement(desc);
            return desc;
        }

        public virtual bool addInViewer(String[] iDocuments, String iViewerID)
        {
            CATViewerDescriptor desc = getDescriptor(iViewerID);
            if (desc == null) return false;
            desc.add(iDocuments, null);
            return true;
        }

        public virtual CATViewerDescriptor getDescriptor(String iViewerID)
        {
            for (int i = 0; i < _viewers.size(); i++)
            {
                CATViewerDescriptor d = (CATViewerDescriptor)_viewers.elementAt(i);
                if (d.getViewerID().Equals(iViewerID)) return d;
            }
            return null;
        }

        // The open viewers of that type (null: all), or null when none.
        public virtual CATViewerDescriptor[] getDescriptors(String iType)
        {
            java.util.Vector v = new java.util.Vector();
            for (int i = 0; i < _viewers.size(); i++)
            {
                CATViewerDescriptor d = (CATViewerDescriptor)_viewers.elementAt(i);
                if (iType == null || iType.Equals(d.getType())) v.addElement(d);
            }
            if (v.size() == 0) return null;
            CATViewerDescriptor[] res = new CATViewerDescriptor[v.size()];
            v.copyInto(res);
            return res;
        }

        // The documents shown in the open viewers, or null when none is open.
        public virtual String[] getDocuments()
        {
            if (_viewers.size() == 0) return null;
            java.util.Vector v = new java.util.Vector();
            for (int i = 0; i < _viewers.size(); i++)
                foreach (String doc in ((CATViewerDescriptor)_viewers.elementAt(i)).getDocuments()) v.addElement(doc);
            return CATViewerDescriptor.toArray(v);
        }

        public override String getState()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer("viewers=" + _viewers.size());
            for (int i = 0; i < _viewers.size(); i++)
            {
                CATViewerDescriptor d = (CATViewerDescriptor)_viewers.elementAt(i);
                sb.append("\n    " + d.getViewerID() + ": " + string.Join(" ", d.getDocuments()));
                if (d.getScripts().Length > 0) sb.append(" scripts: " + string.Join(" ", d.getScripts()));
            }
            return sb.ToString();
        }
    }

    public class CAT3DViewer : CATViewer
    {
        public CAT3DViewer() { }
        public CAT3DViewer(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void openInNew3DViewerAndExecuteScripts(String[] iDocuments, String[] iScripts) { openInNewViewer("3D", iDocuments, iScripts); }
        public virtual CATViewerDescriptor[] getDescriptors3D() { return getDescriptors("3D"); }
    }

    public class CAT2DViewer : CATViewer
    {
        public CAT2DViewer() { }
        public CAT2DViewer(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void openInNew2DViewerAndExecuteScripts(String[] iDocuments, String[] iScripts) { openInNewViewer("2D", iDocuments, iScripts); }
        public virtual CATViewerDescriptor[] getDescriptors2D() { return getDescriptors("2D"); }
    }
}
