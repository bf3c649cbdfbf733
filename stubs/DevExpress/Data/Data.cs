// Stand-in for DevExpress Data (outside UI suite, not served here): only the members Back end calls.
using System;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>One step of a custom summary: Start, then Calculate per row, then Finalize; TotalValue is the result.</summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(int rowHandle, object fieldValue, object item, CustomSummaryProcess process)
        {
            RowHandle = rowHandle; FieldValue = fieldValue; Item = item; SummaryProcess = process;
        }

        public int RowHandle { get; private set; }
        public object FieldValue { get; private set; }
        public object Item { get; private set; }
        public CustomSummaryProcess SummaryProcess { get; private set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        /// <summary>
        /// Fixed to true here, and IsGroupSummary to false, so every summary looks like a total
        /// summary. In DevExpress both depend on the summary being calculated.
        /// </summary>
        public bool IsTotalSummary { get { return true; } }
        public bool IsGroupSummary { get { return false; } }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition kept as its text (the DataView filter syntax).</summary>
    public class CriteriaOperator
    {
        private readonly string m_strTekst;

        protected CriteriaOperator(string p_strTekst) { m_strTekst = p_strTekst ?? string.Empty; }

        /// <summary>
        /// DevExpress parses the text into an operator tree and throws on bad syntax. Here each ?
        /// is only replaced by the next parameter, with strings quoted and their quotes doubled,
        /// and the text is kept unchecked.
        /// </summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrEmpty(criteria)) return null;
            if (parameters != null)
                foreach (object p in parameters)
                {
                    int i = criteria.IndexOf('?');
                    if (i < 0) break;
                    string strWartosc = p is string ? "'" + ((string)p).Replace("'", "''") + "'" : Convert.ToString(p, System.Globalization.CultureInfo.InvariantCulture);
                    criteria = criteria.Substring(0, i) + strWartosc + criteria.Substring(i + 1);
                }
            return new CriteriaOperator(criteria);
        }

        public static string ToString(CriteriaOperator criteria) { return criteria == null ? string.Empty : criteria.m_strTekst; }

        public override string ToString() { return m_strTekst; }
    }
}
