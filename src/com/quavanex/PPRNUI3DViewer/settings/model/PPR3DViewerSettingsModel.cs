/*
 * Backs a one-column settings table listing supported type strings, stored in order in v_datas.
 * Each row key is the row's index written as a string. setDatas fills the list from the value
 * attribute of each XML child node. Every edit method calls refreshContent. getXMLDatas turns the
 * list back into XML, wrapped in the setting tag.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
namespace com.quavanex.PPRNUI3DViewer.settings.model {
	public class PPR3DViewerSettingsModel : CATKeyTableModel
	{
	    //variables
	    CATTable    _table = null;
	    /// <summary>
	    /// Stays null until setDatas receives a non-null node or updateRow creates it, so addRow,
	    /// getKeyCount, getCell and deleteRows need it set first.
	    /// </summary>
	    private  java.util.Vector  v_datas = null;
		private  String  settingTag = null;
	    //constructor
		public PPR3DViewerSettingsModel(CATTable table, CATXMLNode datas) : this(table, datas, "3DViewerMT")
		{
		}

		public PPR3DViewerSettingsModel(CATTable table, CATXMLNode datas, String iSettingTag)
		{
		    _table = table;
		    // setDatas does not read settingTag, so assigning the tag after it is harmless.
		    setDatas(datas);
			this.settingTag = iSettingTag;
		}

		public virtual void setDatas(CATXMLNode datas)
		{
		    // A null node keeps any existing list. A non-null node replaces the list completely.
		    if(datas!=null){
				v_datas = new java.util.Vector();
				java.util.Enumeration children=((CATXmlDefaultNode)datas).getChildren();
				CATXMLNode child;
				Object value;
				while(children.hasMoreElements()){
				    child=(CATXMLNode)children.nextElement();
				    // A child without a value attribute adds an empty string.
				    value=child.getAttr("value","");
				    v_datas.addElement(value);
				}
				refreshContent();    
		    }
		}

		//* AddRow in the table and update choosen settings. *
	    public virtual void addRow(String row)
	    {
				v_datas.addElement(row);
				refreshContent();
				return ;
	    }

		// Update or add a value. Update if iKey != "".
	    public virtual void updateRow(String row, String iKey)
	    {
			// Key "3" with 5 rows replaces row 3. Key "7", or an empty key, appends a new row.
			if (v_datas != null && iKey.Length > 0 && java.lang.Integer.parseInt(iKey) <v_datas.size()) {
			    v_datas.setElementAt(row, java.lang.Integer.parseInt(iKey));
			} else {
			    if (v_datas == null) v_datas = new java.util.Vector();
			    v_datas.addElement(row);
			}
			refreshContent();
			return ;
	    }

		public override int getKeyCount()
		{
		    return v_datas.size();
		}

		public override void getKeys(int iOffset, String[] oKeys)
		{
		    // With offset 10 and a three-slot array this writes "10", "11" and "12".
		    for (int i = 0; i<oKeys.Length; i++) {
				oKeys[i] = ""+(i+iOffset);
		    }
		}

		public override int getColumnCount()
		{
		    return 1;
		}

		public override String getColumnTitle(int iColumn)
		{
		    if (iColumn==0) {
				return _table != null ? _table.getNLS("ColumnType", "Supported Type"): "Supported Type";
		    }

		    return "";
		}

		public override String getCell(String iKey, int iColumn)
		{
		    // Ignores iColumn because the table has only one column.
		    return (String) v_datas.elementAt(java.lang.Integer.parseInt(iKey));
		}

		public virtual void deleteRows(String[] selectedKeys)
		{
		    int i = 0;
		    int[] indexes = new int[selectedKeys.Length];
		    for (i = 0; i<selectedKeys.Length; i++) {
				indexes[i] = java.lang.Integer.parseInt(selectedKeys[i]);
		    }
		    // Removes rows from the highest index down so each removal does not shift the rows
		    // still to be removed. For example, keys "3" and "1" on [a,b,c,d] remove d and then b,
		    // leaving [a,c].
		    Array.Sort(indexes);
		    for (i = indexes.Length - 1; i>=0; i--) {
				v_datas.removeElementAt(indexes[i]);
		    }
		    refreshContent();
		}

		//* Returns the full XML datas parsed. *
		public static String getXMLDatas(java.util.Vector iList, String iSettingTag)
		{
			java.lang.StringBuffer datas = new java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><"+iSettingTag+">");
			int iSize = iList.size();
			for (int i=0;i<iSize; i++) {
				String extension = (String) iList.elementAt(i);
				// Escapes XML special characters. Two extensions produce two MimeType elements
				// between the opening and closing setting tag.
				datas.append("<MimeType value=\""+System.Security.SecurityElement.Escape(extension)+"\"/>");
			}
			datas.append("</"+iSettingTag+">");
			return datas.ToString();
		}

		//* Returns the full XML datas parsed (call with TagSettings xmlTag). *
		public virtual String getXMLDatas()
		{
			return getXMLDatas(this.v_datas, this.settingTag);
		}
	}
}
