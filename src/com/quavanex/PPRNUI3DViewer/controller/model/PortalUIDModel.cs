/*
 * Single-column table of RemoteFile UIDs built from paths on disk. addData turns a file path into
 * one row and a directory path into one row per file directly inside it. A path that is neither a
 * file nor a directory is ignored. Each row is shown as its UID's string.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using System;
using System.IO;

namespace com.quavanex.PPRNUI3DViewer.controller.model {
    public class PortalUIDModel: CATTableModel {
       /// <summary>
       /// Rows are kept in insertion order; code that changes the vector directly must call
       /// refreshContent to update the table.
       /// </summary>
       public java.util.Vector uids;

       public PortalUIDModel():base() {
          uids = new java.util.Vector();
       }

       public virtual String getRowValue(int irow) {
          return uids.elementAt(irow).ToString();
       }

       public virtual void addData(String path_file ) {
          if(File.Exists(path_file)) 
             {
             // The extension is taken after the last dot of the file name, so "a.b.txt" gives
             // "txt", and a name with no dot gives "".
             int pos = Path.GetFileName(path_file).LastIndexOf(".");
             String extension = "";

             if(pos != -1) extension = Path.GetFileName(path_file).Substring(pos + 1);
             com.quavanex.PPRNBbase.uid.PortalUID puid = PortalUID.getPortalUID("RemoteFile","default",path_file,extension);

             uids.addElement(puid);
             refreshContent();
          }
          else {
             // traiter les fichiers du rep.
             String[] lst_files = Directory.Exists(path_file) ? Directory.GetFileSystemEntries(path_file) : null;
             if(lst_files != null) {
                System.Console.Out.WriteLine("lst_files=" + lst_files.Length);
                int length = lst_files.Length;
                for(int i = 0; i < length;i++){
                   String fs_name = lst_files[i];
                   System.Console.Out.WriteLine("fs_name=" + fs_name);
                   FileInfo fs_file = new FileInfo(fs_name);
                   // FileInfo.Exists is false for directories, so subfolder entries add no rows.
                   if(fs_file.Exists) { 
                      path_file = fs_file.FullName;
                      int pos = fs_file.Name.LastIndexOf(".");
                      String extension = "";

                      if(pos != -1) extension = fs_file.Name.Substring(pos + 1);
                      com.quavanex.PPRNBbase.uid.PortalUID puid = PortalUID.getPortalUID("RemoteFile","default",path_file,extension);
                      uids.addElement(puid);
                   }
                }
                // The table is refreshed once, after the loop, even when the directory holds no
                // files.
                refreshContent();
             }
          }
       }

       public override int getColumnCount() {
          return 1;
       }

       public override String getColumnTitle(int iColumn) {
          return "Convert to Portal UID";
       }


       public override int getRowCount() {
          return uids.size();
       }

       public override String getCell(int iRow, int iColumn) {
          return uids.elementAt(iRow).ToString();
       }

    }
}
