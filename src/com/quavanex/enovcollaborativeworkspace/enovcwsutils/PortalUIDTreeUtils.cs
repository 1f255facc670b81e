/*
 * Helpers for PortalUID identifiers used as tree nodes. buildNodeLeaf appends a display nickname
 * and an optional shared-workspace flag as URL-style parameters. extractRealPUID rebuilds the
 * identifier without those display parameters but keeps the others. calculateName resolves names
 * of the form "Sys#catalog#key" through the session's message catalog.
 */
using System;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class PortalUIDTreeUtils
    {
        private static com.quavanex.catjsystem.CATTrace _trace = null;
        public static com.quavanex.PPRNBbase.uid.PortalUID buildNodeLeaf(string iID, string iName) => buildNodeLeaf(iID, iName, false);
        /// <summary>
        /// The separator depends on whether the ID already has a query part. "obj?x=1" splits into
        /// two tokens and gets "&amp;Nickname=…", while "obj" gets "?Nickname=…". The name is
        /// encoded before it is appended.
        /// </summary>
        public static com.quavanex.PPRNBbase.uid.PortalUID buildNodeLeaf(string iID, string iName, bool iShared)
        {
            string newID = null;
            java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(iID, "?");
            if (tokenizer.countTokens() > 1)
                newID = new java.lang.StringBuffer().append(iID).append("&Nickname=").append(com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(iName)).ToString();
            else
                newID = new java.lang.StringBuffer().append(iID).append("?Nickname=").append(com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(iName)).ToString();
            // The flag always follows with '&', because a '?' is present by this point.
            if (iShared)
                newID = new java.lang.StringBuffer().append(newID).append("&SharedWS=1").ToString();
            return com.quavanex.PPRNBbase.uid.PortalUIDServices.convertToUID(newID);
        }
        /// <summary>
        /// Returns null for a null input. Otherwise it builds a new UID from the parameterless
        /// string and copies back each parameter except the four display keys below.
        /// </summary>
        public static com.quavanex.PPRNBbase.uid.PortalUID extractRealPUID(com.quavanex.PPRNBbase.uid.PortalUID PUID)
        {
            com.quavanex.PPRNBbase.uid.PortalUID PPNew = null;
            if (PUID != null)
            {
                java.util.Hashtable ht = PUID.extractParameters();
                string realPUIDStr = PUID.toStringWithoutParameters();
                PPNew = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(realPUIDStr);
                if (ht != null)
                {
                    java.util.Enumeration elts = ht.keys();
                    while (elts.hasMoreElements())
                    {
                        string key = (string)elts.nextElement();
                        // Nickname and SharedWS are the parameters buildNodeLeaf adds. Attached
                        // and Extension are dropped as well.
                        if (key.Equals("Nickname") || key.Equals("SharedWS") || key.Equals("Attached") || key.Equals("Extension"))
                            continue;
                        PPNew.addParameter(key, (string)ht.get(key));
                    }
                }
            }
            return PPNew;
        }
        /// <summary>
        /// "Sys#A#B#k" splits at the last '#', giving catalog "A#B" and key "k", and the catalog
        /// text is returned. A name without the prefix, or with no '#' after it, comes back
        /// unchanged, and null stays null.
        /// </summary>
        public static string calculateName(com.quavanex.catjsystem.CATSession iSession, string iName)
        {
            com.quavanex.catjsystem.CATMessageCatalog MsgCatalog = iSession.getMessageCatalog();
            string res = iName;
            if (res != null)
                if (res.StartsWith("Sys#", StringComparison.Ordinal))
                {
                    string catalogKey = res.Substring(4);
                    int lastSep = catalogKey.LastIndexOf("#", StringComparison.Ordinal);
                    if (lastSep != -1)
                    {
                        string catalog = catalogKey.Substring(0, lastSep);
                        string key = catalogKey.Substring(lastSep + 1);
                        res = MsgCatalog.get(catalog, key);
                    }
                }
            return res;
        }
        public PortalUIDTreeUtils()
        {
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
