/*
 * Turns the "PPR3DVExternalViewer" action on a single UID into a controller that opens it.
 * getActionController looks for the convertor of kind 3 that the UID's adapter declares and uses
 * it to turn the UID into URLs; without such a convertor, it uses the UID's own string. getAction
 * then takes one of three paths. A UID whose adapter is started in the portal becomes a
 * download-servlet link, which is rewritten in WSRP mode. A UID whose adapter is not started
 * becomes an "OpenInNativeApplication" command. Any other string is opened as given.
 */
using System;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.uid;
using System.Collections;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNUI3DViewer.adapter {

   public partial class ActionControlerPPR3DV: ActionControllerSessionIF {

      public virtual ActionCtrlIF getActionController(CATSession iSession,String isourceID,String iActionID,PortalUID[] iUids) {
         // Any other action id, a null selection or a selection of more than one UID gets null.
         if("PPR3DVExternalViewer".Equals(iActionID)) {
            if(iUids != null) {
               if(iUids.Length == 1) {
                  ConvertorIF conv = getConvertor(iUids[0].getAdapter(),3);
                  if (conv != null) {
                     // Only the first converted URL is used.
                     String[] urls = conv.convertTo (iSession,iUids);
                     Console.Out.WriteLine ("c_convertor urls[0]=" + urls[0]);
                     return getAction(iSession,urls[0]);
                  }   
                  else {
                     return getAction(iSession,iUids[0].ToString());
                  }
               }

         return null;
         }
      }

      return null;
   }

   // The convertor that the adapter's declaration names for that conversion (Convertor<type>=<class>), or null.
   private ConvertorIF getConvertor(String iAdapter, int iType) {
      com.quavanex.PPRNBbase.resource.JExtProperties declaration = WSRegisterManager.getAdapterDeclaration(CATSession.getCurrentSession(),iAdapter);
      // The property key is made from the kind, so kind 3 reads "Convertor3"; an adapter with no
      // declaration, or with no such key, has no convertor.
      String className = declaration == null ? null : declaration.getProperty("Convertor" + iType);
      if(className == null) return null;
      try {
         // The class is created by reflection, so it must have a public no-argument constructor;
         // if loading or creating it throws, the stack trace is printed and null is returned.
         return (ConvertorIF)java.lang.Class.forName(className).newInstance();
      }
      catch(java.lang.Exception e) {
         e.printStackTrace();
      }
      return null;
   }

   private ActionCtrl getAction(CATSession iSession, String iURL) {
      if(PortalUID.isUIDFormat(iURL)) {
         PortalUID uid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iURL);
         Boolean _inPortal = false;
         try {
            // If this check throws CATPPRCtrlError, _inPortal stays false and the UID takes the
            // native-application path.
            _inPortal = WSRegisterManager.getRegisterManager(iSession).isAdapterStarted(uid.getAdapter());
         }

         catch(CATPPRCtrlError tryEx) {
            tryEx.printStackTrace();
         }

         if (_inPortal) {
            String extension = uid.getExtension();
            java.util.Hashtable parameters = uid.extractParameters();
            // The Nickname parameter and the extension form the download file name, with "noname"
            // when there is no Nickname; for example, "part" and "CATPart" give
            // "pprwsdownload/start/" plus the encoded "part.CATPart" plus "?PortalUID=" and the
            // encoded UID.
            String name = (String)parameters.get("Nickname");
            if(name == null) 
               name = "noname";

            String relativePath = "pprwsdownload/start/" + EncodeDecodeString.encode(name + "." + extension) + "?PortalUID=" + EncodeDecodeString.encode(uid.ToString());
            // The servlet manager turns the relative path into a URI for this session.
            String link =  CATServletManager.getURI (iSession,relativePath);

            //Cas WSRP

            if(iSession.getProperty("CATJDialogProxy.URL") != null) {
               Console.Out.WriteLine("In WSRP mode");
               //Ajouter les < > pour que convertURL renvoie un lien utilisable en mode WSRP
               String iuri = com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.convertURL("<"+link+">");
               //Enlever les < > que nous avions rajoutes
               link = iuri.Substring(1,(iuri.Length - 1)- 1);
            }

            return new ActionCtrl(link,5,1,"JDialog",null);
         }
         else {
            String[] args = new String[1];
            args[0] = EncodeDecodeString.encode(iURL);
            // The UID string is passed encoded as the command's only argument.
            return new ActionCtrl("OpenInNativeApplication",8,1,"JDialog",args);
         }
      }
      
      // Strings that are not in UID format, such as URLs returned by a convertor, are used
      // directly as the link.
      return new ActionCtrl(iURL,5,1,"JDialog",null);
   }
}
}
