/*
 * Adjusts the result-grid configuration after the base class has built it. A prompt
 * business-object ID is chosen from the current BizObjID and written into PromptBizObjID on the
 * rows for the ItemNCode, ItemNCodeName and ItemNCodeID fields.
 */
using System;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.Base;
using ZalveZa.DataAccess;
using ZalveZa.Utils;


namespace ZalveZa.PM.Presentation
{
    /// <summary>
    /// PurchaseOrderDetail_PresentationModel
    /// Table Information:采单
    /// </summary>
    public class PurchaseOrderDetail_Query : PresentationQuery
    {
        public PurchaseOrderDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // The base runs first, so the values written below replace whatever it set for these
            // rows.
            base.OnGetResultConfigData(args);

            #region 样式格式化
            long ncodeItemIDofName = 20014;
            // For example, BizObjID 10172 gives 20015, and any value not listed keeps the default
            // 20014.
            switch (BizObjID)
            {
                case 10169:
                    ncodeItemIDofName = 20014;
                    break;
                case 10172:
                    ncodeItemIDofName = 20015;
                    break;
                case 10174:
                    ncodeItemIDofName = 20016;
                    break;
            }
            DataTable dtResultConfig = args.ResultConfigData;
            DataRow[] drs = dtResultConfig.Select("FieldName='ItemNCode'");
            drs[0]["PromptBizObjID"] = Convert.ToInt64(ncodeItemIDofName);
            drs = dtResultConfig.Select("FieldName='ItemNCodeName'");
            drs[0]["PromptBizObjID"] = Convert.ToInt64(ncodeItemIDofName);
            drs = dtResultConfig.Select("FieldName='ItemNCodeID'");
            drs[0]["PromptBizObjID"] = Convert.ToInt64(ncodeItemIDofName);

            // This commits the edits so the three rows are no longer marked Modified.
            dtResultConfig.AcceptChanges();

            #endregion
        }
    }
}
