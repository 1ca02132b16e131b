/*
 * Sets the same three ItemNCode field rows of the result config to PromptBizObjID 20015. This
 * happens only when _BizObjID is exactly "10155", and after the base class has handled the config.
 * Running the query goes to the base unchanged.
 */
using System;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa;

namespace ZalveZa.IM.Presentation
{
    public class StockBillDetailGlass_Query : PresentationQuery
    {
        public StockBillDetailGlass_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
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
            // The base runs first, so these edits are applied on top of its result.
            base.OnGetResultConfigData(args);

            if ((this.PageParms.ContainsKey("_BizObjID")) && ((this.PageParms["_BizObjID"] == "10155")))
            {
                // The cast below throws InvalidCastException unless the config data is a
                // DataTable.
                object resutlcFgdata = args.ResultConfigData;

                DataRow[] itemNCodeRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCode'");
                // The value is stored boxed as a long, not an int.
                itemNCodeRow[0]["PromptBizObjID"] = Convert.ToInt64(20015);

                DataRow[] itemNCodeNameRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeName'");
                itemNCodeNameRow[0]["PromptBizObjID"] = Convert.ToInt64(20015);

                DataRow[] itemNCodeIDRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeID'");
                itemNCodeIDRow[0]["PromptBizObjID"] = Convert.ToInt64(20015);

                ((DataTable)resutlcFgdata).AcceptChanges();
            }
        }

        #endregion

    }
}
