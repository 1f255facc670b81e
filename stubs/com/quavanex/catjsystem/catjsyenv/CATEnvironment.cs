// Stand-in for CATJSystem catjsyenv.CATEnvironment: named environment variables kept as <repository>/Environments/<name>.xml.
using System.Collections.Generic;
using System.Xml;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.catjsystem.catjsyenv
{
    public class CATEnvException : java.lang.Exception
    {
        public CATEnvException(string iMessage) : base(iMessage) { }
        public CATEnvException(string iMessage, System.Exception iCause) : base(iMessage, iCause) { }
    }

    public class CATEnvironment
    {
        private string _name;
        private string _repository;
        private List<string> _names = new List<string>();
        private Dictionary<string, string> _values = new Dictionary<string, string>();

        // the environment of that name in the current repository (empty when not saved yet)
        public CATEnvironment(string iName)
            : this(iName, CATPersistencyManager.getInstance() == null ? null : CATPersistencyManager.getInstance().getRepositoryPath())
        {
        }

        public CATEnvironment(string iName, string iRepository)
        {
            _name = iName ?? "default";
            _repository = iRepository;
            string file = getFile();
            if (file == null || !System.IO.File.Exists(file)) return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                {
                    XmlElement e = n as XmlElement;
                    if (e != null && e.Name == "Variable") setValue(e.GetAttribute("name"), e.GetAttribute("value"));
                }
            }
            catch (System.Exception e) { throw new CATEnvException("Cannot read environment " + file + ": " + e.Message, e); }
        }

        public virtual string getName() { return _name; }
        public virtual string getRepository() { return _repository; }

        public virtual string getFile()
        {
            return _repository == null ? null : System.IO.Path.Combine(System.IO.Path.Combine(_repository, "Environments"), _name + ".xml");
        }

        public virtual string getValue(string iName, string iDefault)
        {
            string v;
            return iName != null && _values.TryGetValue(iName, out v) ? v : iDefault;
        }

        // null removes the variable
        public virtual void setValue(string iName, string iValue)
        {
            if (iName == null) return;
            if (iValue == null) { _values.Remove(iName); _names.Remove(iName); return; }
            if (!_values.ContainsKey(iName)) _names.Add(iName);
            _values[iName] = iValue;
        }

        public virtual void save()
        {
            string file = getFile();
            if (file == null) throw new CATEnvException("No repository: CATPersistencyManager.createInstance names it");
            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                XmlWriterSettings s = new XmlWriterSettings();
                s.Indent = true;
                using (XmlWriter w = XmlWriter.Create(file, s))
                {
                    w.WriteStartElement("Environment");
                    w.WriteAttributeString("name", _name);
                    foreach (string n in _names)
                    {
                        w.WriteStartElement("Variable");
                        w.WriteAttributeString("name", n);
                        w.WriteAttributeString("value", _values[n]);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
            }
            catch (System.Exception e) { throw new CATEnvException("Cannot write environment " + file + ": " + e.Message, e); }
        }
    }
}
