/*
 * Holds an array of column labels and answers the column count, the index of a label and the label
 * at a position. A null array is treated as having no columns: the count is 0, every lookup gives
 * -1 and every label is an empty string.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.type
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOMetaData;")]
    public class DefaultBOMetaData : com.quavanex.BOInterfaces.BODataInterfaces.type.BOMetaData
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public System.String[] meta_columns;
        public DefaultBOMetaData(System.String[] columns)
        {
            meta_columns = null;
            // Keeps the caller's array reference, so later changes to that array show up here.
            meta_columns = columns;
        }

        public virtual int getColumnCount()
        {
            if (meta_columns != null)
                return meta_columns.Length;
            return 0;
        }

        public virtual int getColumnIndex(System.String name)
        {
            // -1 means not found, and is also returned for a null name or a null array.
            int i_return = -1;
            if (meta_columns != null && name != null)
            {
                int i_size = meta_columns.Length;
                // The loop stops at the first match, so with labels id, name, id a search for id
                // returns 0; the comparison is case-sensitive.
                for (int i = 0; (i < i_size) && (i_return == -1); i++)
                {
                    if (name.Equals(meta_columns[i]))
                        i_return = i;
                }
            }
            return i_return;
        }

        public virtual System.String getColumnLabel(int column)
        {
            // The column must be within 0 to count minus 1 when labels exist; with a null array
            // any index gives an empty string.
            if (meta_columns != null)
                return meta_columns[column];
            return "";
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
