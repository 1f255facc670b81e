// Stand-in for PPRNBbase PortalUID/PortalUIDServices: a portal object identifier with the round-tripping string form "PUID:adapter:environment:type:id?k=v&k2=v2".
using System.Collections.Generic;
using System.Text;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.uid
{
    // adapter, environment and type are percent-encoded (EncodeDecodeString), the id only has '%' and '?' encoded,
    // parameter names and values are percent-encoded; e.g. PUID:SmarTeam:HttpIntegration:Part:A1?Nickname=Bolt
    public class PortalUID
    {
        public const System.String PREFIX = "PUID:";
        private System.String _adapter, _environment, _id, _type;
        private List<System.String[]> _parameters = new List<System.String[]>();

        private PortalUID(System.String iAdapter, System.String iEnvironment, System.String iID, System.String iType)
        {
            _adapter = iAdapter == null ? "" : iAdapter;
            _environment = iEnvironment == null ? "" : iEnvironment;
            _id = iID == null ? "" : iID;
            _type = iType == null ? "" : iType;
        }

        public static PortalUID getPortalUID(System.String iAdapter, System.String iEnvironment, System.String iID, System.String iType)
        {
            return new PortalUID(iAdapter, iEnvironment, iID, iType);
        }

        public static PortalUID getPortalUID(System.String iUID)
        {
            if (iUID == null || !iUID.StartsWith(PREFIX, System.StringComparison.Ordinal)) return null;
            int query = iUID.IndexOf('?');
            System.String head = query < 0 ? iUID.Substring(PREFIX.Length) : iUID.Substring(PREFIX.Length, query - PREFIX.Length);
            System.String[] fields = head.Split(new char[] { ':' }, 4);
            if (fields.Length != 4 || fields[0].Length == 0) return null;
            PortalUID uid = new PortalUID(EncodeDecodeString.decode(fields[0]), EncodeDecodeString.decode(fields[1]),
                fields[3].Replace("%3F", "?").Replace("%25", "%"), EncodeDecodeString.decode(fields[2]));
            if (query >= 0)
            {
                foreach (System.String token in iUID.Substring(query + 1).Split('&'))
                {
                    if (token.Length == 0) continue;
                    int eq = token.IndexOf('=');
                    uid.addParameter(EncodeDecodeString.decode(eq < 0 ? token : token.Substring(0, eq)), eq < 0 ? "" : EncodeDecodeString.decode(token.Substring(eq + 1)));
                }
            }
            return uid;
        }

        public static bool isUIDFormat(System.String iUID)
        {
            return getPortalUID(iUID) != null;
        }

        public virtual System.String getAdapter() { return _adapter; }
        public virtual System.String getEnvironment() { return _environment; }
        public virtual System.String getID() { return _id; }
        public virtual System.String getType() { return _type; }

        public virtual System.String getExtension()
        {
            System.String extension = getParameter("Extension");
            return extension != null && extension.Length > 0 ? extension : _type;
        }

        public virtual System.String getParameter(System.String iName)
        {
            foreach (System.String[] p in _parameters) if (p[0] == iName) return p[1];
            return null;
        }

        public virtual void addParameter(System.String iName, System.String iValue)
        {
            if (iName == null) return;
            foreach (System.String[] p in _parameters) if (p[0] == iName) { p[1] = iValue == null ? "" : iValue; return; }
            _parameters.Add(new System.String[] { iName, iValue == null ? "" : iValue });
        }

        public virtual java.util.Hashtable extractParameters()
        {
            java.util.Hashtable table = new java.util.Hashtable();
            foreach (System.String[] p in _parameters) table.put(p[0], p[1]);
            return table;
        }

        public virtual System.String toStringWithoutParameters()
        {
            return PREFIX + EncodeDecodeString.encode(_adapter) + ":" + EncodeDecodeString.encode(_environment) + ":"
                + EncodeDecodeString.encode(_type) + ":" + _id.Replace("%", "%25").Replace("?", "%3F");
        }

        public override System.String ToString()
        {
            StringBuilder sb = new StringBuilder(toStringWithoutParameters());
            for (int i = 0; i < _parameters.Count; i++)
                sb.Append(i == 0 ? '?' : '&').Append(EncodeDecodeString.encode(_parameters[i][0])).Append('=').Append(EncodeDecodeString.encode(_parameters[i][1]));
            return sb.ToString();
        }

        public override bool Equals(System.Object iOther)
        {
            return iOther is PortalUID && ToString() == iOther.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    public class PortalUIDServices
    {
        public static PortalUID convertToUID(System.String iUID)
        {
            return PortalUID.getPortalUID(iUID);
        }
    }
}
