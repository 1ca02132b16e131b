/*
 * Saves a lattice line series header and its detail rows through a data-access object that the
 * constructor gets from a factory. Insert writes the header first, so the ID it returns through
 * the ref parameter can key every detail row. Update rewrites the header, deletes stored details
 * whose IDs are missing from the supplied table, then inserts rows that have no ID and updates the
 * rest. Delete passes only the header ID to the data layer, and the override maps numeric
 * stored-procedure codes to their names.
 */
using System.Data;

using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;


using TSDALProfile = ZENROVIO.DALProfile;
using TSDALFactoryLP = ZENROVIO.DALFactoryWP;
using TSDALFactoryMM = ZENROVIO.DALFactoryMM;
using TSDALFactorySM = ZENROVIO.DALFactorySM;
using TSDALICommonSP = ZENROVIO.DALFactorySBBase;


using TSDBWork = ZENROVIO.DBWork;
using TSIBLLMM = ZENROVIO.IBLLMM;
using TSIBLLWP = ZENROVIO.IBLLWP;


using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeLineSeries : BLLCommon.BLLObjectBase
    {
        public BLLWPLatticeLineSeries()
        {
            // The factory result is cast to the lattice line series interface, so every method
            // below depends on the factory returning an object of that type.
            latticeLineSeriesDal = (IDALWP.IDALWPLatticeLineSeries)TSDALFactoryLP.DataOpeartion.CreateWPLatticeLineSeries();
        }
        private IDALWP.IDALWPLatticeLineSeries latticeLineSeriesDal;
        /// <summary>
        /// Codes other than the three lattice line series operations fall through the switch and
        /// return an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string d = "";
            switch(iSPType)
            {
                case (int)SPType.WPLatticeLineSeries_Insert:
                    d = "WPLatticeLineSeries_Insert";
                    break;
                case (int)SPType.WPLatticeLineSeries_Update:
                    d = "WPLatticeLineSeries_Update";
                    break;
                case (int)SPType.WPLatticeLineSeries_Delete:
                    d = "WPLatticeLineSeries_Delete";
                    break;
            }
            return d;
        }
        public void WPLatticeLineSeries_Insert(DALExecuteArgs args, ref t_BigID LatticeLineSeriesID, t_nDesc LatticeLineSeriesName, t_BigID ChildItemNCodeID, t_Float LatticeLineWidth, t_Formula LatticeLineColorFormula, t_Qty DetailCount, t_nText Description, t_Table dtDetail)
        {
            // dtDetail.Value must hold a DataTable, or this cast throws before anything is
            // written.
            System.Data.DataTable dataTable = (System.Data.DataTable)(dtDetail.Value);
            // The ID is reset before the header insert fills it through ref, and each detail
            // insert below then uses it to link the row to the header.
            LatticeLineSeriesID = new t_BigID();
            this.latticeLineSeriesDal.WPLatticeLineSeries_Insert(args, ref LatticeLineSeriesID, LatticeLineSeriesName, ChildItemNCodeID, LatticeLineWidth, LatticeLineColorFormula, DetailCount, Description);
            // Each row must have the BOMDoorStructNCodeID, ChildItemNCodeID, ChildItemColorFormula
            // and ChildItemQtyFormula columns. Each detail row gets a new ID object, and the value
            // the insert returns in it is not used again.
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                t_BigID LatticeLineSeriesDetailID = new t_BigID();
                t_BigID BOMDoorStructNCodeID = new t_BigID();
                BOMDoorStructNCodeID.SetValueWithObject(row["BOMDoorStructNCodeID"]);
                t_BigID ChildItemNCodeID2 = new t_BigID();
                ChildItemNCodeID2.SetValueWithObject(row["ChildItemNCodeID"]);
                t_Formula ChildItemColorFormula = new t_Formula();
                ChildItemColorFormula.SetValueWithObject(row["ChildItemColorFormula"]);
                t_Formula ChildItemQtyFormula = new t_Formula();
                ChildItemQtyFormula.SetValueWithObject(row["ChildItemQtyFormula"]);
                this.latticeLineSeriesDal.WPLatticeLineSeriesDetail_Insert(args, ref LatticeLineSeriesDetailID, LatticeLineSeriesID, BOMDoorStructNCodeID, ChildItemNCodeID2, ChildItemColorFormula, ChildItemQtyFormula);
            }
        }
        public void WPLatticeLineSeries_Update(DALExecuteArgs args, t_BigID LatticeLineSeriesID, t_nDesc LatticeLineSeriesName, t_BigID ChildItemNCodeID, t_Float LatticeLineWidth, t_Formula LatticeLineColorFormula, t_Qty DetailCount, t_nText Description, t_Table dtDetail)
        {
            this.latticeLineSeriesDal.WPLatticeLineSeries_Update(args, LatticeLineSeriesID, LatticeLineSeriesName, ChildItemNCodeID, LatticeLineWidth, LatticeLineColorFormula, DetailCount, Description);
            System.Data.DataTable dataTable = (System.Data.DataTable)(dtDetail.Value);
            // The list starts with "0" so it is never empty. For example, rows with IDs 5, null
            // and 8 produce "0,5,8".
            string spRefIDs = "0";
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                t_BigID LatticeLineSeriesDetailID = new t_BigID(dataRow["LatticeLineSeriesDetailID"]);
                if (LatticeLineSeriesDetailID.Value != null && LatticeLineSeriesDetailID.Value > 0)
                {
                    spRefIDs = spRefIDs + "," + LatticeLineSeriesDetailID.Value.ToString();
                }
            }
            // This runs before the insert loop, so rows added below are not yet in the database
            // and cannot be removed by this delete.
            this.latticeLineSeriesDal.WPLatticeLineSeriesDetail_DeleteNotInID(args, LatticeLineSeriesID, new t_nDesc(spRefIDs));
            foreach (System.Data.DataRow dataRow2 in dataTable.Rows)
            {
                t_BigID SubLatticeLineSeriesDetailID = new t_BigID(dataRow2["LatticeLineSeriesDetailID"]);
                t_BigID BOMDoorStructNCodeID = new t_BigID();
                BOMDoorStructNCodeID.SetValueWithObject(dataRow2["BOMDoorStructNCodeID"]);
                t_BigID ChildItemNCodeID2 = new t_BigID();
                ChildItemNCodeID2.SetValueWithObject(dataRow2["ChildItemNCodeID"]);
                t_Formula ChildItemColorFormula = new t_Formula();
                ChildItemColorFormula.SetValueWithObject(dataRow2["ChildItemColorFormula"]);
                t_Formula ChildItemQtyFormula = new t_Formula();
                ChildItemQtyFormula.SetValueWithObject(dataRow2["ChildItemQtyFormula"]);
                // A null or zero detail ID marks a new row, which is inserted under the header.
                // Any other ID updates the existing row.
                if (SubLatticeLineSeriesDetailID.Value == null || SubLatticeLineSeriesDetailID.Value == 0)
                {
                    this.latticeLineSeriesDal.WPLatticeLineSeriesDetail_Insert(args, ref SubLatticeLineSeriesDetailID, LatticeLineSeriesID, BOMDoorStructNCodeID, ChildItemNCodeID2, ChildItemColorFormula, ChildItemQtyFormula);
                }
                else
                {
                    this.latticeLineSeriesDal.WPLatticeLineSeriesDetail_Update(args, SubLatticeLineSeriesDetailID, LatticeLineSeriesID, BOMDoorStructNCodeID, ChildItemNCodeID2, ChildItemColorFormula, ChildItemQtyFormula);
                }
            }
        }
        /// <summary>
        /// Only the header ID is passed here, and no detail rows are read or written in this
        /// method.
        /// </summary>
        public void WPLatticeLineSeries_Delete(DALExecuteArgs args, t_BigID LatticeLineSeriesID)
        {
            this.latticeLineSeriesDal.WPLatticeLineSeries_Delete(args, LatticeLineSeriesID);
        }
    }
}
