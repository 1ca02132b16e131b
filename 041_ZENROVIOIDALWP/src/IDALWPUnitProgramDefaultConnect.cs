/*
 * Data-access contract for a unit program's default connections, each a code and a description.
 * Save takes the key by ref, and Delete removes a row by that key.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramDefaultConnect
    {
        void WPUnitProgramDefaultConnect_Save(DALExecuteArgs args, ref t_BigID UnitProgramDefaultConnectID, t_BigID UnitProgramID
            , t_nCode UnitConnectCode, t_nDesc UnitConnectDesc);
        void WPUnitProgramDefaultConnect_Delete(DALExecuteArgs args, t_BigID UnitProgramDefaultConnectID);

    }
}
