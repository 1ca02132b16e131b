/*
 * Narrows a list query to rows whose BOMDoorHeaderID equals the page's BOMDoorHeaderID parameter
 * or is null, and copies that parameter into the stored-procedure parameter table. After the base
 * class handles a result, it makes sure the result table has a column that can hold a nested
 * DataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Presentation
{
    public class SMPieceFormulaConstant_Query : PresentationQuery
    {
        public SMPieceFormulaConstant_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dt = base.MakeListPageBySPParmTable();

            // Only the first row gets the ID, and an empty parameter table is returned unchanged.
            if (dt.Rows.Count > 0)
            {
                if (PageParms.ContainsKey("BOMDoorHeaderID"))
                {
                    dt.Rows[0]["BOMDoorHeaderID"] =
                        PageParms["BOMDoorHeaderID"];
                }
            }

            return dt;
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String fc = "";

            fc = "";

            // Without the page parameter the field criteria stay empty, so this class adds no
            // restriction.
            if (PageParms.ContainsKey("BOMDoorHeaderID"))
            {
                // For example, a parameter of "42" gives "( BOMDoorHeaderID is null or
                // BOMDoorHeaderID=42)".
                fc = "( BOMDoorHeaderID is null or BOMDoorHeaderID=" +
                    ToSqlId(PageParms["BOMDoorHeaderID"]) + ")";
            }

            e.FieldsCriteria = fc;
            // Any grid criteria from the caller are discarded before the base query runs.
            e.GridCriteria = "";

            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataTable dt;

            base.OnHandleQueryResult(args);

            dt = args.ResultData.Table;

            // The check keeps a repeated result handling from throwing DuplicateNameException on a
            // column that already exists.
            if (dt.Columns.Contains("dtdBOMDoorFormulaDetailCondition") == false)
                dt.Columns.Add("dtdBOMDoorFormulaDetailCondition", typeof(System.Data.DataTable));
        }

        private static string ToSqlId(object value)
        {
            long id;
            // A value that does not parse as a long becomes the literal null, so "=null" matches
            // nothing and only the "is null" branch can select rows.
            return long.TryParse(Convert.ToString(value), out id) ? id.ToString() : "null";
        }

    }
}
