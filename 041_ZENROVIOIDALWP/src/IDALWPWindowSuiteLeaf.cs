/*
 * Declares writes for window suite leaf records of a factory series, each tied to a unit program.
 * Save takes a full record with no id. The update calls identify a record by WindowSuiteColorID
 * together with FactorySeriesID and UnitProgramID. The three narrow updates each change one field
 * (item code, gauze code list or size list) without resending the rest.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALWP
{
    public interface IDALWPWindowSuiteLeaf
    {
        void WPWindowSuiteLeaf_Save(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs, t_nDesc WindowSuiteLeafName, t_BigDesc SizeList);
        void WPWindowSuiteLeaf_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteColorID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs, t_nDesc WindowSuiteLeafName, t_BigDesc SizeList);
        void WPWindowSuiteLeaf_UpdateItemNCodeID(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteColorID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID);
        void WPWindowSuiteLeaf_UpdateGauzeNCodeIDs(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteColorID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_nDesc GauzeNCodeIDs);
        void WPWindowSuiteLeaf_UpdateSizeList(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID WindowSuiteColorID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigDesc SizeList);
    }
}
