/*
 * Restricts a list query to one BOMDoorFormulaID and fills the stored-procedure parameter table
 * from the page parameter BOMDoorFormulID. OnPerformQuery turns the BOMDoorFormulaID property into
 * a field criterion. MakeListPageBySPParmTable writes into the first row of the table that the
 * base class builds.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.Model;
using System.Data;
using System.Data.Common;


namespace ZalveZa.SM.Presentation
{
    internal class BOMDoorFormulaMemo_Query :PresentationQuery
    {
        public BOMDoorFormulaMemo_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private DataTable parmTable;

        public Int64 BOMDoorFormulaID { get; set; }

        public void SetParmTable(DataTable table)
        {
            parmTable = table;
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dataTable = base.MakeListPageBySPParmTable();

            // When the base table has no rows or PageParms lacks the key, the base table is
            // returned unchanged.
            if ((dataTable.Rows.Count > 0) && PageParms.ContainsKey("BOMDoorFormulID"))
            {
                dataTable.Rows[0]["BOMDoorFormulID"] = PageParms["BOMDoorFormulID"];
            }

            return dataTable;
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = "BOMDoorFormulaID =" + BOMDoorFormulaID;

            // Set before the base handler runs so that the base handler sees it; an unset ID gives
            // "BOMDoorFormulaID =0".
            e.FieldsCriteria = fieldsCriteria;
            base.OnPerformQuery(e);
        }
    }
}
