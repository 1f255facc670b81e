/*
 * Tree model over local paths, where every node is a path string, the root is the literal label
 * "Shared directories", and the model object itself stands for a "Computer" node. The icon, label
 * and children flag of each path come from asking the file system whether it is a directory. The
 * contextual menu wraps the node's path in a LocalFile UID whose Nickname is the file name and
 * hands that UID to the action menu model. setContextualMenuModel must therefore be called before
 * any menu is requested.
 */
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.catjdialog;
using System;
using System.IO;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNUI3DViewer.controller.model {
 public class LocalFileTreeModel: CATTreeModel,CATTreeModelCtxMenuEx {
   private ActionMenuModel _menuModel;
   private Object _root;
   /// <summary>
   /// This is set only by the constructor that takes an XML node.
   /// </summary>
   private CATXMLNode _sharedDirectories = null;
   private Boolean _slow = false;


   public LocalFileTreeModel(CATXMLNode iRoot) {
      _sharedDirectories = iRoot;
      _root = "Shared directories";
   }

   public LocalFileTreeModel():base() {
      _root = "Shared directories";
   }

   public virtual Object getFather(Object iNode) {
      // The root and the Computer node have no parent; any other path returns its parent directory
      // path.
      if(iNode == this || _root.Equals(iNode)) 
         return null;
      FileInfo file = new FileInfo((String)iNode);
      return file.DirectoryName;
   }

   public virtual String getIcon(Object iNode) {
      if(iNode != null && ((String)iNode).Equals("Shared directories")) {
         return "ShComp";
          }


      if(iNode == this) {
         return "Computer";
     }

      FileInfo file = new FileInfo((String)iNode);
      if(Directory.Exists(file.FullName)) {
         return "PUFolder";
      }
      return "PUFile";
   }

   public virtual String getLabel(Object iNode) {
      if(iNode == this) {
         return "Computer";
      }

      FileInfo file = new FileInfo((String)iNode);
      String name = file.Name;
      // A drive root such as "C:\" has an empty Name, so its full path is shown as the label
      // instead.
      if(name.Length == 0)
         name = file.FullName;

      return name;
   }

   public virtual Object getRoot() {
      return _root;
   }

   public virtual Boolean hasChildren(Object iNode) {
      if(iNode != null && ((String)iNode).Equals("Shared directories")) {
      return true;
   }

      if(iNode == this) {
         return true;
      }

      FileInfo file = new FileInfo((String)iNode);
      // This is true for any existing directory, even an empty one, and false for files and
      // missing paths.
      if(Directory.Exists(file.FullName)) {
         return true;
      }
      return false;
   }


   public virtual CATMenuModel getContextualMenu(Object iNode) {
      if(iNode != this) {
         FileInfo file = new FileInfo((String)iNode);


         String filePath = (String)iNode;
         // The extension is the text after the last dot and is used only for non-directories; for
         // example, "C:\a\b.CATPart" gives "CATPart", while a directory or a name with no dot
         // gives "DIRECTORY".
         int pos = file.Name.LastIndexOf(".");
         String fileExtension = "DIRECTORY";

         if(pos != -1 && !Directory.Exists(filePath)) {
            fileExtension = file.Name.Substring(pos + 1);
         }

         PortalUID uid = PortalUID.getPortalUID("LocalFile","default",filePath,fileExtension);
         uid.addParameter("Nickname",file.Name);
         // A single menu model serves every node, and each call replaces the UID it acts on.
         _menuModel.setObjectUID(uid);
         return _menuModel;
      }
      return null;
   }

   public virtual void setContextualMenuModel(ActionMenuModel menuModel) {
      _menuModel = menuModel;
   }

 }
}
