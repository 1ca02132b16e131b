/*
 * Sets PromptBizObjID to 20014 on the ItemNCode, ItemNCodeName and ItemNCodeID rows of the result
 * config. The match is made by FieldName, and only when _BizObjID equals "10149". The base class
 * handles the config before the edits and handles query execution alone.
 */
using System;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa;

namespace ZalveZa.IM.Presentation
{
    public class StockBillDetailMeterial_Query : PresentationQuery
    {
        public StockBillDetailMeterial_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            base.OnPerformQuery(e);
        }

        #region OnGetResultConfigData

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            if ((this.PageParms.ContainsKey("_BizObjID")) && ((this.PageParms["_BizObjID"] == "10149")))
            {
                object resutlcFgdata = args.ResultConfigData;

                // Each Select looks up one row by field name; a missing field makes [0] throw
                // before any later row is set.
                DataRow[] itemNCodeRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCode'");
                itemNCodeRow[0]["PromptBizObjID"] = Convert.ToInt64(20014);

                DataRow[] itemNCodeNameRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeName'");
                itemNCodeNameRow[0]["PromptBizObjID"] = Convert.ToInt64(20014);

                DataRow[] itemNCodeIDRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeID'");
                itemNCodeIDRow[0]["PromptBizObjID"] = Convert.ToInt64(20014);

                ((DataTable)resutlcFgdata).AcceptChanges();
            }
        }

        #endregion

    }
}
