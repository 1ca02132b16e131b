/*
 * Builds query criteria for the purchase order header page. It first takes the criteria from
 * ItemAttribQueryPage_Criteria, then appends a grid filter that pins one item code and all six
 * attribute columns when the page parameters supply them. Attributes 1 to 3 are compared as
 * numbers when they parse and as quoted text otherwise. Attributes 4 to 6 are always compared as
 * quoted text, with embedded single quotes doubled. An attribute that is missing or blank becomes
 * a null test, so no attribute column is left unconstrained.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// [功能说明:明细查询条件窗体适配器]<br></br>
    /// </summary>
    public class PurchaseOrderHeader_Criteria : ItemAttribQueryPage_Criteria
    {
        public PurchaseOrderHeader_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// 构造查询条件
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base fills both out strings first; this override only appends to strGridCriteria
            // and leaves strFieldsCriteria as the base set it.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            // Without an item code nothing is added.
            if (!PageParms.ContainsKey("ItemNCodeID"))
            {
                return;
            }
            // Nothing is added unless at least one of the six attribute keys is present, even when
            // it holds only blanks.
            if (!PageParms.ContainsKey("ItemAttrib1") && !PageParms.ContainsKey("ItemAttrib2")
                && !PageParms.ContainsKey("ItemAttrib3") && !PageParms.ContainsKey("ItemAttrib4")
                && !PageParms.ContainsKey("ItemAttrib5") && !PageParms.ContainsKey("ItemAttrib6"))
            {
                return;
            }

            // Parsing to a long lets the value go into the SQL unquoted; a non-numeric value
            // throws here.
            long ItemNCodeID = Convert.ToInt64(PageParms["ItemNCodeID"]);
            // Joins the new clauses to any grid clause the base already produced.
            if (strGridCriteria != "")
            {
                strGridCriteria += " And ";
            }
            strGridCriteria += "ItemNCodeID = " + ItemNCodeID;

            if (PageParms.ContainsKey("ItemAttrib1") && PageParms["ItemAttrib1"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib1 = " + FormatNumber(PageParms["ItemAttrib1"].TrimEnd());
            }
            else
            {
                // A missing or blank numeric attribute must be NULL in the row, because an empty
                // string is never written into these comparisons.
                strGridCriteria += " And ItemAttrib1 is null";
            }
            if (PageParms.ContainsKey("ItemAttrib2") && PageParms["ItemAttrib2"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib2 = " + FormatNumber(PageParms["ItemAttrib2"].TrimEnd());
            }
            else
            {
                strGridCriteria += " And ItemAttrib2 is null";
            }
            if (PageParms.ContainsKey("ItemAttrib3") && PageParms["ItemAttrib3"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib3 = " + FormatNumber(PageParms["ItemAttrib3"].TrimEnd());
            }
            else
            {
                strGridCriteria += " And ItemAttrib3 is null";
            }
            if (PageParms.ContainsKey("ItemAttrib4") && PageParms["ItemAttrib4"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib4 = '" + EscapeText(PageParms["ItemAttrib4"].TrimEnd()) + "'";
            }
            else
            {
                // For text attributes, isnull(...,'') = '' matches both NULL and empty string.
                strGridCriteria += " And isnull(ItemAttrib4,'') = ''";
            }
            if (PageParms.ContainsKey("ItemAttrib5") && PageParms["ItemAttrib5"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib5 = '" + EscapeText(PageParms["ItemAttrib5"].TrimEnd()) + "'";
            }
            else
            {
                strGridCriteria += " And isnull(ItemAttrib5,'') = ''";
            }
            if (PageParms.ContainsKey("ItemAttrib6") && PageParms["ItemAttrib6"].TrimEnd() != "")
            {
                strGridCriteria += " And ItemAttrib6 = '" + EscapeText(PageParms["ItemAttrib6"].TrimEnd()) + "'";
            }
            else
            {
                strGridCriteria += " And isnull(ItemAttrib6,'') = ''";
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal, e.g. a'b becomes
        /// a''b.
        /// </summary>
        private static string EscapeText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Invariant-culture parsing with NumberStyles.Number accepts a sign, thousands separators
        /// and a decimal point. For example, "1,000.50" becomes 1000.50 unquoted, while "abc" fails
        /// to parse and becomes the quoted, escaped literal 'abc'.
        /// </summary>
        private static string FormatNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + EscapeText(value) + "'";
        }

    }
}
