/*
 * Declares data-access operations for module receiver rows linking a config header to an employee,
 * with an IsIncept flag.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDMSBossModuleReceiver
    {
        /// <summary>
        /// ModuleReceiverID is out, so Update and Delete need the value Insert assigns.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ModuleReceiverID, t_BigID ModuleConfgHeaderID, t_BigID EmployeeNCodeID, t_Bool IsIncept);
        void Update(DALExecuteArgs args, t_BigID ModuleReceiverID, t_BigID ModuleConfgHeaderID, t_BigID EmployeeNCodeID, t_Bool IsIncept);
        void Delete(DALExecuteArgs args, t_BigID ModuleReceiverID);
    }
}
