// Stand-in for the portal's knowledgeware process engine (corefoundation ProcessManager) and the forms of its steps (BOForm with a JDIALOG_DESCRIPTION renderer).
// A process is an XML resource read through the input-stream renderer set by class name (the stand-in's own format):
//   <Process> <Input name="a"/> <Step name="S"> <Field name="b" label="B" value="default"/> <Field name="op" values="+|-"/> </Step>
//            <Output name="r" value="${a} ${op} ${b}"/> </Process>
// Inputs must be given; each step is a form of its fields; an output is an expression (System.Data syntax) once ${name} is replaced by its value.
using System.Text.RegularExpressions;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BOServicesInterfaces;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.corefoundation
{
    public class ProcessManager
    {
        private static ProcessManager _manager = new ProcessManager();
        private System.String _renderer;

        public static ProcessManager getProcessManager() { return _manager; }

        public virtual void setInputStreamRenderer(System.String iClass) { _renderer = iClass; }

        public virtual BOProcessContext getProcessUserContext() { return new BOProcessContext(this); }

        // The process description read through the renderer; null when it gives no stream or no XML.
        public virtual CATXMLNode readDescription(BOuid iProcess)
        {
            BOInputStreamRenderer renderer = (BOInputStreamRenderer)java.lang.Class.forName(_renderer).newInstance();
            java.io.InputStream stream = renderer.getInputStream(iProcess);
            if (stream == null) return null;
            try { return CATXMLNode.createNode(stream); }
            finally { stream.close(); }
        }

        // The expression with each ${name} replaced by its value, computed; null when a name has no value.
        public static System.String compute(System.String iExpression, java.util.Hashtable iValues)
        {
            bool missing = false;
            System.String expression = Regex.Replace(iExpression ?? "", @"\$\{([^}]*)\}", m =>
            {
                object v = iValues.get(m.Groups[1].Value);
                missing |= v == null;
                return v == null ? "" : v.ToString();
            });
            if (missing) return null;
            return System.Convert.ToString(new System.Data.DataTable().Compute(expression, ""), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    // A step as a form: its fields are its attributes, valued with what is known so far, else their value attribute.
    public class ProcessForm : DefaultBOObject, BOForm, BORenderer
    {
        private CATXMLNode[] _fields;

        public ProcessForm(CATXMLNode iStep, java.util.Hashtable iValues)
            : base(new StringBOuid("", iStep.getAttributeValue("name")), iStep.getAttributeValue("name"))
        {
            setDescription(iStep);
            _fields = getElements(iStep, "Field");
            foreach (CATXMLNode f in _fields)
            {
                object v = iValues.get(getAttributeValue(f, "name"));
                setAttributeValue(null, new StringBOuid("", getAttributeValue(f, "name")), v != null ? v : getAttributeValue(f, "value"));
            }
        }

        private CATXMLNode field(BOuid iUid)
        {
            foreach (CATXMLNode f in _fields)
                if (getAttributeValue(f, "name").Equals(iUid.getAsString())) return f;
            throw new com.quavanex.BOInterfaces.exception.BOException("no field " + iUid.getAsString());
        }

        public virtual BOuid[] getListOfAttributes()
        {
            BOuid[] uids = new BOuid[_fields.Length];
            for (int i = 0; i < uids.Length; i++) uids[i] = new StringBOuid("", getAttributeValue(_fields[i], "name"));
            return uids;
        }

        public virtual System.String getAttributeName(BOuid uuid) { return getAttributeValue(field(uuid), "name"); }
        public virtual System.String getAttributeAlias(BOuid uuid) { return getAttributeValue(field(uuid), "label") ?? getAttributeName(uuid); }
        public virtual System.String getAttributeDataType(BOuid uuid) { field(uuid); return "String"; }
        public virtual object[] getAttributeRange(BOuid uuid) { return null; }
        public virtual int getAttributeMaxIndex(BOuid uuid) { return 1; }
        public virtual int getAttributeRW(BOuid uuid) { return 1; }
        public virtual bool getAttributeMandatory(BOuid uuid) { return false; }
        public virtual System.String getValidityCondition(BOuid uuid) { return null; }
        public virtual object[] getAttributeHelpValues(BOuid uuid) { return null; }

        public virtual object[] getAttributeAuthorizedValues(BOuid uuid)
        {
            System.String values = getAttributeValue(field(uuid), "values");
            return values == null ? null : values.Split('|');
        }

        public virtual BORenderer getRenderer() { return this; }
        public virtual System.String getXMLDescription() { return getDescription().toString(); }

        public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, System.String name) { return new ProcessForm(getDescription(), new java.util.Hashtable()); }

        public virtual int getType() { return BORenderer.JDLG_DESCRIPTION; }
        public virtual System.String getRepresentation() { return getXMLDescription(); }
        public virtual System.String getXSLRenderer() { return null; }
        public virtual bool isRepTypeSupported(System.String type) { return "JDIALOG_DESCRIPTION".Equals(type); }

        // JDIALOG_DESCRIPTION: the fields as controls of the frame given under "CATFrame": a combo box when values are listed, else a text field.
        public virtual object getRepresentation(System.String type, object frame)
        {
            if (!isRepTypeSupported(type)) return null;
            CATFrame parent = (CATFrame)((java.util.Hashtable)frame).get("CATFrame");
            foreach (BOuid uid in getListOfAttributes())
            {
                object[] items = getAttributeAuthorizedValues(uid);
                System.String value = (System.String)getAttributeValue(uid);
                CATDialog control;
                if (items != null)
                {
                    CATComboBox combo = new CATComboBox(parent, uid.getAsString());
                    combo.setItems((System.String[])items);
                    if (value != null) combo.setSelection(value);
                    control = combo;
                }
                else
                {
                    CATTextField text = new CATTextField(parent, uid.getAsString());
                    text.setText(value);
                    control = text;
                }
                control.setTitle(getAttributeAlias(uid));
            }
            return parent;
        }
    }
}
