/*
 * Pairs column metadata with a result set and an optional filter, and renders them as XML.
 * getXMLDescription writes a Columns list from the metadata, walks the result set with next,
 * writes a Line for each row the filter accepts, and finally resets the position so the result set
 * can be read again. The filter sees a table mapping "BOColumn." plus each label to that row's
 * string value, and a row is kept only when the filter returns exactly 1.0. Without metadata only
 * the empty root element is written; without a result set or with zero columns no Lines element is
 * written.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.type
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOdatasResultSet;")]
    public class DefaultBOdatasResultSet : com.quavanex.BOInterfaces.BODataInterfaces.type.BOdatasResultSet
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.BOInterfaces.BODataInterfaces.type.BOMetaData bo_meta;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.BOInterfaces.BODataInterfaces.type.BOResultSet bo_resultset;
        /// <summary>
        /// No constructor sets the filter; while it is null every row is written.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.BOInterfaces.filter.BOFilter exp_filters;
        public DefaultBOdatasResultSet()
        {
            bo_meta = null;
            bo_resultset = null;
        }

        public DefaultBOdatasResultSet(com.quavanex.BOInterfaces.BODataInterfaces.type.BOMetaData _meta, com.quavanex.BOInterfaces.BODataInterfaces.type.BOResultSet _result)
        {
            bo_meta = null;
            bo_resultset = null;
            bo_meta = _meta;
            bo_resultset = _result;
        }

        public virtual void setMetaData(com.quavanex.BOInterfaces.BODataInterfaces.type.BOMetaData _meta)
        {
            bo_meta = _meta;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOMetaData getMetaData()
        {
            return bo_meta;
        }

        public virtual void setResultSet(com.quavanex.BOInterfaces.BODataInterfaces.type.BOResultSet _result)
        {
            bo_resultset = _result;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOResultSet getResultSet()
        {
            return bo_resultset;
        }

        public virtual System.String getXMLDescription()
        {
            java.lang.StringBuffer sb_xml = new java.lang.StringBuffer("<BOdatasResultSet>\n");
            if (bo_meta != null)
            {
                int i_columns = bo_meta.getColumnCount();
                sb_xml.append("<Columns>\n");
                int i_col = 0;
                for (; i_col < i_columns; i_col++)
                {
                    sb_xml.append("<Name value=\"" + System.Security.SecurityElement.Escape(bo_meta.getColumnLabel(i_col)) + "\"/>\n");
                }
                sb_xml.append("</Columns>\n");
                if (bo_resultset != null && i_columns > 0)
                {
                    // One table is reused for all rows, which is why null values must be removed
                    // rather than skipped.
                    java.util.Hashtable h_values = new java.util.Hashtable(i_columns);
                    sb_xml.append("<Lines>\n");
                    while (bo_resultset.next())
                    {
                        // 1.0 is the keep value, so rows pass unchanged when no filter is set.
                        double value = 1.0;
                        if (exp_filters != null)
                        {
                            for (i_col = 0; i_col < i_columns; i_col++)
                            {
                                // With a filter set, every column of every row is also printed to
                                // standard output.
                                global::java.lang.System.@out.println("put in hashtable " + bo_meta.getColumnLabel(i_col) + "=" + bo_resultset.getStringValue(i_col));
                                if (bo_resultset.getStringValue(i_col) != null)
                                    h_values.put("BOColumn." + bo_meta.getColumnLabel(i_col), bo_resultset.getStringValue(i_col));
                                else
                                    h_values.remove("BOColumn." + bo_meta.getColumnLabel(i_col));
                            }
                            try
                            {
                                value = exp_filters.value(h_values);
                            }
                            catch (com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError ex)
                            {
                                ex.printStackTrace();
                                // A row whose filter evaluation fails is printed as a stack trace
                                // and left out.
                                value = 0.0;
                            }
                        }
                        // Only exactly 1.0 keeps a row; a filter result of 0.5 or 2.0 drops it
                        // just like 0.0.
                        if (value == 1.0)
                        {
                            sb_xml.append("<Line>\n");
                            for (i_col = 0; i_col < i_columns; i_col++)
                            {
                                // Labels and values pass through SecurityElement.Escape, so
                                // quotes, angle brackets and ampersands cannot break the attribute
                                // syntax.
                                sb_xml.append("<Column name=\"" + System.Security.SecurityElement.Escape(bo_meta.getColumnLabel(i_col)) + "\" value=\"" + System.Security.SecurityElement.Escape(bo_resultset.getStringValue(i_col)) + "\"/>\n");
                            }
                            sb_xml.append("</Line>\n");
                        }
                    }//fin du while
                    // Rewinds after the last row so the same result set can be described or read
                    // again.
                    bo_resultset.resetPosition();
                    sb_xml.append("</Lines>\n");
                }
            }
            sb_xml.append("</BOdatasResultSet>\n");
            return sb_xml.ToString();
        }

        public virtual void setFilters(com.quavanex.BOInterfaces.filter.BOFilter _filters)
        {
            exp_filters = _filters;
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
