/*
 * In-memory list of path strings behind a table with a single "Path" column. setDatas loads the
 * list from the Path attribute of each child of an XML node, and getXMLDatas writes the list back
 * in the same form. Each method that changes the list refreshes the table.
 */
using com.quavanex.catjdialog;
using System.Collections;
using com.quavanex.catjsystem;
using System;

namespace com.quavanex.PPRNUI3DViewer.controller.settings.model {

 public class PPR3DExplorerSettingsModel :CATTableModel {
   private ArrayList v_datas;

   public PPR3DExplorerSettingsModel(CATXMLNode datas) {
      // v_datas stays null until setDatas receives a non-null node.
      v_datas = null;
      setDatas(datas);
   }

   public virtual void setDatas(CATXMLNode datas) {
      if(datas != null) {
         v_datas= new ArrayList();
         // The node is cast to CATXmlDefaultNode to enumerate its children, and a child without a
         // Path attribute reads as "none".
         java.util.Enumeration eNum = ((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)datas).getChildren();
         while(eNum.hasMoreElements()) {

            CATXMLNode node = (CATXMLNode)eNum.nextElement();
            v_datas.Add(node.getAttr("Path","none"));
         }
         refreshContent();
      }
   }


   public virtual void addRow(String row) {
      v_datas.Add(row);
      refreshContent();
   }

   public virtual void updateRow(String row, int irow) { 
      // irow must be the index of an existing row.
      v_datas[irow] = row;
      refreshContent();
   }

  public override int getRowCount() {
      return v_datas.Count;
   }

   public override int getColumnCount() {
      return 1;
   }

   public override String getColumnTitle(int iColumn) {
      if(iColumn == 0) 
         return "Path";
      return "";
   }

   public override String getCell(int iRow,int iCol) {
      return ((String)v_datas[iRow]);
   }

   public virtual void deleteRows(int[] rows) {
      // The clone leaves the caller's array unsorted. Removing from the highest index down keeps
      // the lower indices valid; for example, rows {1,3} removed from [a,b,c,d] take out d and
      // then b, leaving [a,c].
      int[] sorted = (int[])rows.Clone();
      Array.Sort(sorted);
      for(int j=sorted.Length-1;j>=0;j--) 
      v_datas.RemoveAt(sorted[j]);
      refreshContent();
   }

   public virtual java.lang.StringBuffer getXMLDatas() {
      java.lang.StringBuffer all_datas = new java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><3DExplorerSettings>");
int length = v_datas.Count;
for(int i=0;i<length;i++)
all_datas.append("<Sharing Path=\"" + System.Security.SecurityElement.Escape((String)v_datas[i]) + "\"/>");

all_datas.append("</3DExplorerSettings>");
return all_datas;
   }
 }
}
