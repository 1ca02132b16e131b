/*
 * Declares data-access operations for lattice line series and their detail rows, which point to a
 * series by LatticeLineSeriesID. Series have insert, update and delete. Details have insert and
 * update, plus a bulk delete scoped to one series.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeLineSeries
    {
        #region WPLatticeLineSeries
        /// <summary>
        /// Both inserts in this interface take the ID by ref, so the caller must assign it before
        /// the call.
        /// </summary>
        void WPLatticeLineSeries_Insert(DALExecuteArgs args, ref t_BigID LatticeLineSeriesID, t_nDesc LatticeLineSeriesName, t_BigID ChildItemNCodeID, t_Float LatticeLineWidth, t_Formula LatticeLineColorFormula, t_Qty DetailCount, t_nText Description);
        void WPLatticeLineSeries_Update(DALExecuteArgs args, t_BigID LatticeLineSeriesID, t_nDesc LatticeLineSeriesName, t_BigID ChildItemNCodeID, t_Float LatticeLineWidth, t_Formula LatticeLineColorFormula, t_Qty DetailCount, t_nText Description);
        void WPLatticeLineSeries_Delete(DALExecuteArgs args, t_BigID LatticeLineSeriesID);
        #endregion
        #region WPLatticeLineSeriesDetail
        void WPLatticeLineSeriesDetail_Insert(DALExecuteArgs args, ref t_BigID LatticeLineSeriesDetailID, t_BigID LatticeLineSeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ChildItemColorFormula, t_Formula ChildItemQtyFormula);
        void WPLatticeLineSeriesDetail_Update(DALExecuteArgs args, t_BigID LatticeLineSeriesDetailID, t_BigID LatticeLineSeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ChildItemColorFormula, t_Formula ChildItemQtyFormula);
        /// <summary>
        /// The detail IDs arrive as one t_nDesc text value rather than as a collection, so the
        /// caller and the implementation must agree on its format.
        /// </summary>
        void WPLatticeLineSeriesDetail_DeleteNotInID(DALExecuteArgs args, t_BigID LatticeLineSeriesID, t_nDesc LatticeLineSeriesDetailIDs);
        #endregion
    }
}
