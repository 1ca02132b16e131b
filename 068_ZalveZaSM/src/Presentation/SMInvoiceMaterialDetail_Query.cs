/*
 * Limits a query page to one item type and edits its result column setup. The grid filter always
 * gets an ItemType condition before the base query runs. Once the base class has built the column
 * table, the item prompt columns are pointed at another object and CostPrice is removed when
 * permission is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.WP;
using ZalveZa.AppShop;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceMaterialDetail_Query : PresentationQuery
    {
        public SMInvoiceMaterialDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strOrderByFields = e.FieldsCriteria;
            string strFilter = e.GridCriteria;
            int intTopCount = e.ToPageIndex;
            bool bFirstPage = e.ToFirstPage, bLastPage = e.ToLastPage;

            // Add "and" only when a filter already exists: "A=1" becomes "A=1 and ItemType = 3",
            // while an empty filter becomes "ItemType = 3".
            if (strFilter != "")
            {
                strFilter = strFilter + " and ";
            }
            strFilter = strFilter + string.Format("ItemType = {0}", ItemType);
            base.OnPerformQuery(new PerformQueryEventArgs(strOrderByFields, strFilter, intTopCount, bFirstPage, bLastPage));
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // Call the base first so that ResultConfigData is filled before its rows are edited.
            base.OnGetResultConfigData(args);
            DataTable dtQueryResult = args.ResultConfigData;
            // A missing key counts the same as a value other than "20".
            bool bPreference20 = this.PageParms.ContainsKey("PreferenceBillMaterial") && this.PageParms["PreferenceBillMaterial"] == "20";
            if (!bPreference20)
            {
                long biz = 20014;
                // ItemType 3 uses prompt object 20016, and every other type keeps 20014.
                if (ItemType == 3)
                {
                    biz = 20016;
                }
                if (SetItemPrompt)
                {
                    // Indexing [0] needs each of these three field rows to be present, unlike the
                    // guarded CostPrice lookup below.
                    dtQueryResult.Select("FieldName='ItemNCode'")[0]["PromptBizObjID"] = Convert.ToInt64(biz);
                    dtQueryResult.Select("FieldName='ItemNCodeName'")[0]["PromptBizObjID"] = Convert.ToInt64(biz);
                    dtQueryResult.Select("FieldName='ItemNCodeID'")[0]["PromptBizObjID"] = Convert.ToInt64(biz);
                    dtQueryResult.AcceptChanges();
                }
            }

            bool bViewCostPrice = false;
            string strMessage = "";
            //访问权限判断
            PerformVerifyPermission.VerifyPermission("20022_ViewCostPrice", out bViewCostPrice, out strMessage);
            if (!bViewCostPrice)
            {
                DataRow[] drs = dtQueryResult.Select("FieldName='CostPrice'");
                if (drs.Length != 0) //不是每个版本都有个字段，所以这样判断
                {
                    dtQueryResult.Rows.Remove(drs[0]);
                }
            }
        }
    }
}
