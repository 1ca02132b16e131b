/*
 * Query page for one door formula. The field criteria are fixed to the BOMDoorFormulaID property,
 * and the BOMDoorFormulID page parameter is copied into the stored-procedure parameter table.
 */
namespace ZalveZa.CM.Presentation
{
    using System.Data;
    using ZalveZa.Presentation;

    internal partial class BOM_DoorFormula_Query : PresentationQuery
    {
        private long bomDoorFormulaID;

        private DataTable resultTable;

        public long BOMDoorFormulaID
        {
            get { return bomDoorFormulaID; }
            set { bomDoorFormulaID = value; }
        }

        public void SetResultTable(DataTable dtResult)
        {
            resultTable = dtResult;
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable ds = base.MakeListPageBySPParmTable();
            // Only the first parameter row is changed, and only when the table has a row and the
            // page parameter exists.
            if (ds.Rows.Count > 0)
            {
                if (this.PageParms.ContainsKey("BOMDoorFormulID"))
                {
                    ds.Rows[0]["BOMDoorFormulID"] = this.PageParms["BOMDoorFormulID"];
                }
            }
            
            return ds;
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = "";

            // Overwrites the caller's field criteria; if the property was never set, the filter
            // becomes BOMDoorFormulaID =0.
            fieldsCriteria += "BOMDoorFormulaID =" + bomDoorFormulaID;

            e.FieldsCriteria = fieldsCriteria;

            base.OnPerformQuery(e);
        }

   
    }
}
