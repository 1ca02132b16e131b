/*
 * Adjusts the result column configuration of a stock bill detail query page. Query execution goes
 * straight to the base class. After the base builds its result config, and only when the page
 * parameter _BizObjID is "10167", the rows for ItemNCode, ItemNCodeName and ItemNCodeID get
 * PromptBizObjID 20016, and the table's changes are then accepted.
 */
using System;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa;

namespace ZalveZa.IM.Presentation
{
    public class StockBillDetailFitting_Query : PresentationQuery
    {
        public StockBillDetailFitting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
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

            // ContainsKey is checked first, so the indexer is read only when the key exists; the
            // id must match the string exactly.
            if ((this.PageParms.ContainsKey("_BizObjID")) && ((this.PageParms["_BizObjID"] == "10167")))
            {
                object resutlcFgdata = args.ResultConfigData;

                // Only the first matching row is changed; if none matches, [0] throws
                // IndexOutOfRangeException and the later assignments are skipped.
                DataRow[] itemNCodeRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCode'");
                itemNCodeRow[0]["PromptBizObjID"] = Convert.ToInt64(20016);

                DataRow[] itemNCodeNameRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeName'");
                itemNCodeNameRow[0]["PromptBizObjID"] = Convert.ToInt64(20016);

                DataRow[] itemNCodeIDRow = ((DataTable)resutlcFgdata).Select("FieldName='ItemNCodeID'");
                itemNCodeIDRow[0]["PromptBizObjID"] = Convert.ToInt64(20016);

                ((DataTable)resutlcFgdata).AcceptChanges();
            }
        }

        #endregion

    }
}
