/*
 * Declares data-access operations for a three-tier hierarchy: levels that point to a parent level,
 * series that point to a level, and fittings that point to a series. Each tier has insert, update
 * and delete, and every call takes a DALExecuteArgs first. Levels and series also have a
 * child-existence check that returns bool, but fittings have none.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeFitting
    {
        #region WPLatticeFittingLevel
        /// <summary>
        /// The ID is passed by ref, so the caller must assign it before the call and reads whatever
        /// value the implementation leaves in it; the series and fitting inserts work the same way.
        /// </summary>
        void WPLatticeFittingLevel_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID);
        void WPLatticeFittingLevel_Update(DALExecuteArgs args, t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID);
        void WPLatticeFittingLevel_Delete(DALExecuteArgs args, t_BigID LatticeFittingLevelID);
        bool WPLatticeFittingLevel_ExistChildren(DALExecuteArgs args, t_BigID LatticeFittingLevelID);
        #endregion
        #region WPLatticeFittingSeries
        void WPLatticeFittingSeries_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID);
        void WPLatticeFittingSeries_Update(DALExecuteArgs args, t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID);
        void WPLatticeFittingSeries_Delete(DALExecuteArgs args, t_BigID LatticeFittingSeriesID);
        bool WPLatticeFittingSeries_ExistChildren(DALExecuteArgs args, t_BigID LatticeFittingSeriesID);
        #endregion
        #region WPLatticeFitting
        /// <summary>
        /// Insert and update take the same value parameters in the same order and differ only in
        /// ref on the ID.
        /// </summary>
        void WPLatticeFitting_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID, t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage);
        void WPLatticeFitting_Update(DALExecuteArgs args, t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID, t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage);
        void WPLatticeFitting_Delete(DALExecuteArgs args, t_BigID LatticeFittingID);
        #endregion
    }
}
