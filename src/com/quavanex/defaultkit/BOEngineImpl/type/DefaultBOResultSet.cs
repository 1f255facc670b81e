/*
 * Stores result rows as object arrays in a java.util.Vector and walks them with an integer cursor.
 * The cursor starts at -1, before the first row, so next or fetch must run before getRow or
 * getStringValue read the current row; resetPosition puts it back to -1.
 */
namespace com.quavanex.defaultkit.BOEngineImpl.type {
    /// <summary> 
    /// Default implementation for BOResultSet
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOResultSet;")] public class DefaultBOResultSet : com.quavanex.BOInterfaces.BODataInterfaces.type.BOResultSet {
        [com.ms.vjsharp.cor.JavaFlags(0)] public java.util.Vector set_lines;
        [com.ms.vjsharp.cor.JavaFlags(0)] public int cursor;

        public DefaultBOResultSet() {
            set_lines = null;
            cursor = - 1;
            set_lines = new java.util.Vector(0);
        }
        public DefaultBOResultSet(int lines) {
            set_lines = null;
            cursor = - 1;
            set_lines = new java.util.Vector(lines);
        }
        public virtual object getRow() {
            return set_lines.elementAt(cursor);
        }
        public virtual void  addLine(object[] line) {
            // Stores the array reference itself, so later changes to line show in the result set.
            set_lines.addElement(line);
        }
        public virtual string getStringValue(int column) {
            object[] elem;
            elem = (object[])set_lines.elementAt(cursor);
            // Returns null for a null row, for a column at or past the row length and for a null
            // cell; any other cell gives its ToString text.
            if (elem == null) return null;
            if (elem.Length <= column) return null;
            return elem[column] == null ? null : elem[column].ToString();
        }
        public virtual bool fetch(int position) {
            if (position >= set_lines.size()) return false;
            cursor = position;
            return true;
        }
        public virtual bool next() {
            // With three rows, successive calls move the cursor from -1 to 0, 1 and 2, then return
            // false at 2; an empty set returns false at once because -1 + 1 equals size 0.
            if (cursor + 1 == set_lines.size()) return false;
            cursor ++;
            return true;
        }
        public virtual void  resetPosition() {
            cursor = - 1;
        }
        public virtual int getRowCount() {
            return set_lines != null?set_lines.size():0;
        }
        
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] [com.ms.vjsharp.cor.JavaFlags(4227077)] public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		/* Gets a string that describes the value of the object. 
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227073)] public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
