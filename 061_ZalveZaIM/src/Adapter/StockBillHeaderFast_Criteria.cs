/*
 * Adds two optional equality filters from the page parameters to the grid criteria built by the
 * base class. Each one is added only when its parameter is present and not empty, and is joined
 * with " and ". Each value goes through ToNumericLiteral first, so only a parsed number reaches
 * the criteria text.
 */
using System.Globalization;
using ZalveZa.UIBase;
using ZalveZa.Adapter;

namespace ZalveZa.IM.Adapter
{
    public class StockBillHeaderFast_Criteria : AdapterCriteriaGrid
    {
        public StockBillHeaderFast_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria,out strGridCriteria);
            if (this.PageParms.ContainsKey("BDBillClassID") && this.PageParms["BDBillClassID"] != "")
            {
                // If the base criteria is "", the clause starts bare, as "BDBillClassID=3";
                // otherwise " and BDBillClassID=3" is appended.
                strGridCriteria += (strGridCriteria == "" ? "" : " and ") + "BDBillClassID=" + ToNumericLiteral(this.PageParms["BDBillClassID"]);
            }
            if (this.PageParms.ContainsKey("WarehouseItemType") && this.PageParms["WarehouseItemType"] != "")
            {
                strGridCriteria += (strGridCriteria == "" ? "" : " and ") + "WarehouseItemType=" + ToNumericLiteral(this.PageParms["WarehouseItemType"]);
            }
        }

        private static string ToNumericLiteral(string value)
        {
            // Non-numeric text makes decimal.Parse throw, so PrepareCriteria fails; "1e2" parses
            // and is written back as "100".
            decimal number = decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
