/*
 * Declares read-only lookups for factory series, series levels, window headers, product settings
 * and constant configuration, each returning a DataTable through the shared DALExecuteArgs.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALWPFactorySeries
    {
        DataTable getFactorySeriseLevel(DALExecuteArgs args);
        /// <summary>
        /// FactorySeriseLevel is a t_BigID, which a caller would take from the rows
        /// getFactorySeriseLevel returns.
        /// </summary>
        DataTable getFactorySeriseList(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriseLevel);

        /// <summary>
        /// Selects window headers by item and five status counts; the next member fetches one
        /// header directly by its ID instead.
        /// </summary>
        DataTable getWPItemWindowHeader(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status FixedCount, t_Status ActivityCount, t_Status GlassFanCount, t_Status ScreenFanCount, t_Status FrameType);
        DataTable getWPItemWindowHeaderByItemWindowHeaderID(DALExecuteArgs args, t_BigID ItemWindowHeaderID);
        /// <summary>
        /// This and the next two members take SelectFields and Criteria as plain strings, so which
        /// columns and rows come back depends entirely on text the caller builds.
        /// </summary>
        DataTable WPFactoryProductSetting_Get(DALExecuteArgs args, string SelectFields, string Criteria);
        DataTable WPFactoryProductSettingImage_Get(DALExecuteArgs args, string SelectFields, string Criteria);
        DataTable ERP_ConstConfig_Get(DALExecuteArgs args, string SelectFields, string Criteria);

        DataTable GetWPFactorySeriesParmValues(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc DoorStructSeriesID);
        /// <summary>
        /// The door struct type is passed as a string, BOMDoorStructTypeStr, rather than as an ID.
        /// </summary>
        DataTable WPFactoryMaterialParmValue_Get(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr);
        DataTable WPFactorySeries_Get(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable WPFactorySeriesUnitConfig_Get(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
    }
}
