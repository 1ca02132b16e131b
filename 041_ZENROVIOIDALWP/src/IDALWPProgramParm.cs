/*
 * Data-access contract for a program's parameters, each with a code, a name, a preceding
 * parameter, a database-type status and SQL text, plus a check on the parameter code.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPProgramParm
    {
        void Insert(DALExecuteArgs args, out t_BigID ProgramParmID,
           t_BigID ProgramID, t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description);
        void Update(DALExecuteArgs args, t_BigID ProgramParmID,
           t_BigID ProgramID, t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description);
        void Delete(DALExecuteArgs args, t_BigID ProgramParmID);
        /// <summary>
        /// This method returns void, so a failed check cannot be reported through a return value.
        /// </summary>
        void CheckParmCode(DALExecuteArgs args, t_BigID ProgramParmID, t_BigID ProgramID, t_nCode ParmCode);       
    }
}
