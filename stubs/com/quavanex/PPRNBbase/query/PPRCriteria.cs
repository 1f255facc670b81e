// Stand-in for PPRNBbase query criteria: a type name with conditions and sort keys, written to XML by its XML application.
using System.Collections.Generic;
using System.Text;

namespace com.quavanex.PPRNBbase.query
{
    public class PPRCriteria
    {
        private static PPRCriteriaXmlApplication _xmlApplication = new PPRCriteriaXmlApplication();
        private System.String _typeName;
        private List<System.String[]> _conditions = new List<System.String[]>();
        private List<PPRCriteriaSort> _sorts = new List<PPRCriteriaSort>();

        public PPRCriteria(System.String iTypeName)
        {
            _typeName = iTypeName;
        }

        public static PPRCriteriaXmlApplication getXmlApplication() { return _xmlApplication; }

        public virtual System.String getTypeName() { return _typeName; }

        public virtual void addCondition(System.String iAttribute, System.String iOperator, System.String iValue)
        {
            _conditions.Add(new System.String[] { iAttribute, iOperator, iValue });
        }

        public virtual int getNumConditions() { return _conditions.Count; }
        public virtual System.String[] getConditionAt(int iIndex) { return _conditions[iIndex]; }

        public virtual void addSort(System.String iAttribute, bool iAscending)
        {
            _sorts.Add(new PPRCriteriaSort(iAttribute, iAscending));
        }

        public virtual int getNumSorts() { return _sorts.Count; }
        public virtual PPRCriteriaSort getSortAt(int iIndex) { return _sorts[iIndex]; }
    }

    public class PPRCriteriaSort
    {
        private System.String _attribute;
        private bool _ascending;

        public PPRCriteriaSort(System.String iAttribute, bool iAscending)
        {
            _attribute = iAttribute;
            _ascending = iAscending;
        }

        public virtual System.String getAttributeName() { return _attribute; }
        public virtual bool getAscending() { return _ascending; }
    }

    // getXml(criteria, withHeader): <Criteria Type=".."><Condition Attribute=".." Operator=".." Value=".."/><Sort Attribute=".." Ascending="true"/></Criteria>
    public class PPRCriteriaXmlApplication
    {
        public virtual System.String getXml(PPRCriteria iCriteria, bool iWithHeader)
        {
            StringBuilder sb = new StringBuilder(iWithHeader ? "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" : "");
            if (iCriteria == null) return sb.Append("<Criteria/>").ToString();
            sb.Append("<Criteria Type=\"").Append(escape(iCriteria.getTypeName())).Append("\">");
            for (int i = 0; i < iCriteria.getNumConditions(); i++)
            {
                System.String[] c = iCriteria.getConditionAt(i);
                sb.Append("<Condition Attribute=\"").Append(escape(c[0])).Append("\" Operator=\"").Append(escape(c[1]))
                  .Append("\" Value=\"").Append(escape(c[2])).Append("\"/>");
            }
            for (int i = 0; i < iCriteria.getNumSorts(); i++)
            {
                PPRCriteriaSort s = iCriteria.getSortAt(i);
                sb.Append("<Sort Attribute=\"").Append(escape(s.getAttributeName())).Append("\" Ascending=\"").Append(s.getAscending() ? "true" : "false").Append("\"/>");
            }
            return sb.Append("</Criteria>").ToString();
        }

        internal static System.String escape(System.String iText)
        {
            return iText == null ? "" : System.Security.SecurityElement.Escape(iText);
        }
    }
}
