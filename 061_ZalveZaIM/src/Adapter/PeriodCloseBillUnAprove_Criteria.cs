/*
 * Query criteria for bills still unapproved before a period close. It takes the base class's field
 * and grid criteria and appends up to four optional conditions from the page parameters to the
 * grid criteria. A parameter that is missing or null adds nothing.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 期结前单据未审核Criteria
    /// </summary>
    public class PeriodCloseBillUnAprove_Criteria : ItemAttribQueryPage_Criteria
    {
        public PeriodCloseBillUnAprove_Criteria(AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            // Date values are quoted with single quotes doubled, and together the two dates give a
            // half-open range: BillDate at or after DateFrom and strictly before LessThanDate.
            if (this.PageParms.ContainsKey("DateFrom") && this.PageParms["DateFrom"] != null)
            {

                // " And " is added only when text already exists, so with empty base criteria the
                // result starts with BillDate>= and has no leading And.
                strGridCriteria += (strGridCriteria == "" ? "" : " And ") + "BillDate>='" + this.PageParms["DateFrom"].ToString().Replace("'", "''") + "'";
            }
            if (this.PageParms.ContainsKey("LessThanDate") && this.PageParms["LessThanDate"] != null)
            {
                strGridCriteria += (strGridCriteria == "" ? "" : " And ") + "BillDate<'" + this.PageParms["LessThanDate"].ToString().Replace("'", "''") + "'";
            }

            if (this.PageParms.ContainsKey("ApproveStatus") && this.PageParms["ApproveStatus"] != null)
            {
                // Status and bill type pass through Convert.ToInt32, so they are written as bare
                // integers, and a non-numeric value throws.
                strGridCriteria += (strGridCriteria == "" ? "" : " And ") + "ApproveStatus=" + Convert.ToInt32(this.PageParms["ApproveStatus"]).ToString();
            }
			
            if (this.PageParms.ContainsKey("ARPBillType") && this.PageParms["ARPBillType"] != null)
            {
                strGridCriteria += (strGridCriteria == "" ? "" : " And ") + "ARPBillType=" + Convert.ToInt32(this.PageParms["ARPBillType"]).ToString();
            }			
        }
    }
}
