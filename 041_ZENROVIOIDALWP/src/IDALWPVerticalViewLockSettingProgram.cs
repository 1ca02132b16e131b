/*
 * Data-access contract for vertical-view lock-setting programs, each tied to a structure series
 * and carrying lock-setting text, and for the factory series linked to each program. Program rows
 * and series rows each have insert, update and delete.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPVerticalViewLockSettingProgram
    {
        void WPVerticalViewLockSettingProgram_Insert(DALExecuteArgs args, ref t_BigID VerticalViewLockSettingProgramID
                        , t_BigID DoorStructSeriesID, t_nDesc ProgramName, t_BigDesc LockSettingInfo);
        /// <summary>
        /// Updates only the lock-setting text; the name changes through
        /// WPVerticalViewLockSettingProgram_UpdateName.
        /// </summary>
        void WPVerticalViewLockSettingProgram_Update(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID, t_BigDesc LockSettingInfo);
        void WPVerticalViewLockSettingProgram_Delete(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID);
        /// <summary>
        /// The key is passed by ref. Each series row points at a program by that program's key.
        /// </summary>
        void WPVerticalViewLockSettingSeries_Insert(DALExecuteArgs args, ref t_BigID VerticalViewLockSettingSeriesID
                        , t_BigID VerticalViewLockSettingProgramID, t_BigID FactorySeriesID);
        void WPVerticalViewLockSettingSeries_Update(DALExecuteArgs args, t_BigID VerticalViewLockSettingSeriesID
                        , t_BigID VerticalViewLockSettingProgramID, t_BigID FactorySeriesID);
        void WPVerticalViewLockSettingSeries_Delete(DALExecuteArgs args, t_BigID VerticalViewLockSettingSeriesID);
        void WPVerticalViewLockSettingProgram_UpdateName(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID, t_nDesc ProgramName);
    }
}
