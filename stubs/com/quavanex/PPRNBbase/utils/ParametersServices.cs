// Stand-in for PPRNBbase ParametersServices: parses "k=v&k2=v2" style parameter lists into a Hashtable and writes them back.
namespace com.quavanex.PPRNBbase.utils
{
    public class ParametersServices
    {
        public static java.util.Hashtable extractParameters(System.String iParams, char iSeparator, char iEqual)
        {
            java.util.Hashtable table = new java.util.Hashtable();
            if (iParams == null) return table;
            foreach (System.String token in iParams.Split(iSeparator))
            {
                int index = token.IndexOf(iEqual);
                if (index > 0) table.put(token.Substring(0, index), token.Substring(index + 1));
            }
            return table;
        }

        public static System.String convertToString(java.util.Hashtable iParams, char iSeparator, char iEqual)
        {
            if (iParams == null) return null;
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            for (java.util.Enumeration keys = iParams.keys(); keys.hasMoreElements(); )
            {
                System.Object key = keys.nextElement();
                if (buffer.Length > 0) buffer.Append(iSeparator);
                buffer.Append(key).Append(iEqual).Append(iParams.get(key));
            }
            return buffer.ToString();
        }
    }
}
