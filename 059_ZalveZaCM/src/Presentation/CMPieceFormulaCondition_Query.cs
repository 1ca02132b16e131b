 /*
  * Narrows a query page to one BOM door header: the header ID page parameter is written into the
  * stored-procedure parameter row and turned into a field filter, and each result table gets a
  * table-valued column for nested condition rows.
  */
 using System;
 using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

 namespace ZalveZa.CM.Presentation
{
    internal partial class CMPieceFormulaCondition_Query : PresentationQuery
    {
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dt = base.MakeListPageBySPParmTable();
            // Only the first parameter row gets the value; an empty table is returned as built.
            if (dt.Rows.Count > 0)
            {
                if (PageParms.ContainsKey("BOMDoorHeaderID"))
                {
                    dt.Rows[0]["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];
                }
            }
            return dt;
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = "";
            if (PageParms.ContainsKey("BOMDoorHeaderID"))
            {
                long bomDoorHeaderID;
                // A non-numeric value leaves 0: "15" gives "( BOMDoorHeaderID is null or
                // BOMDoorHeaderID=15)", while "abc" gives "BOMDoorHeaderID=0".
                long.TryParse(PageParms["BOMDoorHeaderID"], out bomDoorHeaderID);
                fieldsCriteria = fieldsCriteria + "( BOMDoorHeaderID is null or BOMDoorHeaderID=" + bomDoorHeaderID + ")";
            }
            e.FieldsCriteria = fieldsCriteria;
            // Any grid criteria from the caller are discarded here.
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs e)
        {
            base.OnHandleQueryResult(e);
            DataTable dt = ((DataView)e.ResultData).Table;
            // Guard stops repeated result handling from adding the column twice, which would
            // throw.
            if (!dt.Columns.Contains("dtdBOMDoorFormulaDetailCondition"))
            {
                dt.Columns.Add("dtdBOMDoorFormulaDetailCondition", typeof(DataTable));
            }
        }
    }
}
