/*
 * Declares save, read and delete calls for structure records under a series material, plus
 * narrower writes for DXF data and for the deviation quantity alone. Only the Get call returns
 * data, as a DataTable; the others return nothing.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 系列构件信息
    /// </summary>
    public interface IDALWPFactorySeriesStruct
    {
        /// <summary>
        /// FactorySeriesStructID is passed by ref, so the caller's variable must be assigned before
        /// the call and may hold a different value afterwards.
        /// </summary>
        void WPFactorySeriesStruct_Save(DALExecuteArgs args,
                        ref t_BigID FactorySeriesStructID,
                        t_BigID FactorySeriesMaterialID,
                        t_BigID MaterialStructID,
                        t_Bool IsEffect,
                        t_Qty DeviationQty,
                        t_Qty MaterialDetailCount,
                        t_Bool IsRemoveSelf,
                        t_Status PressBaseInstallType,
                        t_Float HighTrack,
                        t_Float MiddleTrack,
                        t_Float LowTrack,
                        t_Bool IsUseTrack,
                        t_Bool NotMerge);

        /// <summary>
        /// The delete is keyed by the FactorySeriesMaterialID and MaterialStructID pair, not by
        /// FactorySeriesStructID.
        /// </summary>
        void WPFactorySeriesStruct_Delete(DALExecuteArgs args,
            t_BigID FactorySeriesMaterialID,
            t_BigID MaterialStructID);

        DataTable WPFactorySeriesStruct_Get(DALExecuteArgs args,
               t_BigID FactorySeriesStructID);

        /// <summary>
        /// Clears every structure record under one FactorySeriesMaterialID.
        /// </summary>
        void WPFactorySeriesStruct_DeleteAll(DALExecuteArgs args,
               t_BigID FactorySeriesMaterialID);

        /// <summary>
        /// Takes a SessionID in addition to the structure key, along with the DXF image, a
        /// direction status and a mirror flag.
        /// </summary>
        void WPFactorySeriesStruct_SaveDxf(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesStructID,
            t_Image ItemFileDxf,
            t_Status ItemDeviceDriect,
            t_Bool IsDxfVMirror);

        /// <summary>
        /// Writes only DeviationQty for one record, the same field that Save also takes.
        /// </summary>
        void WPFactorySeriesStruct_SaveDeviationQty(DALExecuteArgs args,
        t_BigID FactorySeriesStructID,
        t_Qty DeviationQty);
    }
}
