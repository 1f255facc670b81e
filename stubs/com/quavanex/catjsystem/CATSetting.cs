// Stand-in for CATJSystem CATSetting: setting repositories of an environment, each kept as <repository>/Settings/<env>/<name>.xml (user ones under user/<login>/).
using System.Collections.Generic;
using System.Xml;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.catjsystem
{
    public class CATSetting
    {
        private string _dir;
        private string _envDir;
        private Dictionary<string, Dictionary<string, string[]>> _repos = new Dictionary<string, Dictionary<string, string[]>>();

        // iIsEnvSetting: the environment's settings; else the current user's, falling back to the environment's when unset
        public CATSetting(CATEnvironment iEnv, bool iIsEnvSetting)
        {
            string repo = iEnv != null ? iEnv.getRepository() : null;
            if (repo == null && CATPersistencyManager.getInstance() != null) repo = CATPersistencyManager.getInstance().getRepositoryPath();
            if (repo == null) return;
            _envDir = System.IO.Path.Combine(System.IO.Path.Combine(repo, "Settings"), iEnv != null ? iEnv.getName() : "default");
            _dir = _envDir;
            if (!iIsEnvSetting)
            {
                CATSession s = CATSession.getCurrentSession();
                string user = s != null && s.getUserID() != null ? s.getUserID() : System.Environment.UserName;
                _dir = System.IO.Path.Combine(System.IO.Path.Combine(_envDir, "user"), user);
            }
        }

        public virtual string getString(string iRepository, string iKey, string iDefault)
        {
            string[] v = find(iRepository, iKey);
            return v == null ? iDefault : v[1];
        }

        public virtual void setString(string iRepository, string iKey, string iValue) { set(iRepository, iKey, "String", iValue); }

        public virtual int getInt(string iRepository, string iKey, int iDefault)
        {
            int i;
            return int.TryParse(getString(iRepository, iKey, null), out i) ? i : iDefault;
        }

        // the XML document as UTF-8 bytes; null when unset
        public virtual sbyte[] getXML(string iRepository, string iKey)
        {
            string v = getString(iRepository, iKey, null);
            return v == null ? null : (sbyte[])(System.Array)System.Text.Encoding.UTF8.GetBytes(v);
        }

        public virtual void setXML(string iRepository, string iKey, sbyte[] iXML, int iFlags)
        {
            string text = iXML == null ? null : System.Text.Encoding.UTF8.GetString((byte[])(System.Array)iXML).TrimStart('\uFEFF');
            set(iRepository, iKey, "XML", text);
        }

        // writes what was set in that repository
        public virtual void saveRepo(string iRepository)
        {
            if (_dir == null) throw new CATSettingException("No repository: CATPersistencyManager.createInstance names it");
            Dictionary<string, string[]> values = load(_dir, iRepository);
            string file = fileOf(_dir, iRepository);
            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                XmlWriterSettings s = new XmlWriterSettings();
                s.Indent = true;
                using (XmlWriter w = XmlWriter.Create(file, s))
                {
                    w.WriteStartElement("SettingRepository");
                    w.WriteAttributeString("name", iRepository);
                    foreach (KeyValuePair<string, string[]> kv in values)
                    {
                        w.WriteStartElement("Setting");
                        w.WriteAttributeString("name", kv.Key);
                        w.WriteAttributeString("type", kv.Value[0]);
                        w.WriteString(kv.Value[1]);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
            }
            catch (System.Exception e) { throw new CATSettingException("Cannot write setting repository " + file + ": " + e.Message); }
        }

        private string[] find(string iRepository, string iKey)
        {
            if (_dir == null || iRepository == null || iKey == null) return null;
            string[] v;
            if (load(_dir, iRepository).TryGetValue(iKey, out v)) return v;
            if (_dir != _envDir && load(_envDir, iRepository).TryGetValue(iKey, out v)) return v;
            return null;
        }

        private void set(string iRepository, string iKey, string iType, string iValue)
        {
            if (_dir == null) throw new CATSettingException("No repository: CATPersistencyManager.createInstance names it");
            if (iRepository == null || iKey == null) return;
            Dictionary<string, string[]> values = load(_dir, iRepository);
            if (iValue == null) values.Remove(iKey);
            else values[iKey] = new string[] { iType, iValue };
        }

        private static string fileOf(string iDir, string iRepository) { return System.IO.Path.Combine(iDir, iRepository + ".xml"); }

        private Dictionary<string, string[]> load(string iDir, string iRepository)
        {
            string file = fileOf(iDir, iRepository);
            Dictionary<string, string[]> values;
            if (_repos.TryGetValue(file, out values)) return values;
            values = new Dictionary<string, string[]>();
            if (System.IO.File.Exists(file))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                    {
                        XmlElement e = n as XmlElement;
                        if (e != null && e.Name == "Setting") values[e.GetAttribute("name")] = new string[] { e.GetAttribute("type"), e.InnerText };
                    }
                }
                catch (System.Exception e) { throw new CATSettingException("Cannot read setting repository " + file + ": " + e.Message); }
            }
            _repos[file] = values;
            return values;
        }
    }
}
