/*
 * Declares data access for window suite frames that belong to a factory series. Insert takes no
 * frame id, while update, delete and the size-range update each identify a frame by
 * WindowSuiteFrameID. Size range and change time are written together, either at insert or through
 * the separate size-range update, and the general update leaves both out.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
namespace ZENROVIO.IDALWP
{
    public interface IDALWPWindowSuiteFrame
    {
        void WPWindowSuiteFrame_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc WindowSuiteFrameName, t_Image WindowSerialize, t_Image WindowImage, t_nLongDesc SizeRange, t_DTSmall ChangeTime);
        void WPWindowSuiteFrame_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteFrameID, t_BigID FactorySeriesID, t_nDesc WindowSuiteFrameName, t_Image WindowSerialize, t_Image WindowImage);
        void WPWindowSuiteFrame_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteFrameID);
        void WPWindowSuiteFrameSizeRange_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteFrameID, t_nLongDesc SizeRange, t_DTSmall ChangeTime);
        System.Data.DataTable WPWindowSuiteFrame_Get(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteFrameID, t_BigID FactorySeriesID);
    }
}
