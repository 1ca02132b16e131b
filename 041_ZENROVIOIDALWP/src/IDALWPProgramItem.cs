/*
 * Data-access contract that links a program to an item code, with insert, update and delete. The
 * insert hands the new key back through an out parameter.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPProgramItem
    {
        void Insert(DALExecuteArgs args, out t_BigID ProgramItemID,
           t_BigID ProgramID, t_BigID ItemNCodeID);
        void Update(DALExecuteArgs args, t_BigID ProgramItemID,
           t_BigID ProgramID, t_BigID ItemNCodeID);
        void Delete(DALExecuteArgs args, t_BigID ProgramItemID);
    }
}
