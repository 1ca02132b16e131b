/*
 * Declares the data-access contract for colour-configuration projects. All changes are scoped by
 * SessionID, and Insert returns the new project ID.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrderColorConfigProject
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OOCCProjectID, t_nDesc ColorProject);
        
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCProjectID, t_nDesc ColorProject);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCProjectID);

        /// <summary>
        /// This overload omits a project ID, so its scope is the SessionID alone.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID SessionID);
    }
}
