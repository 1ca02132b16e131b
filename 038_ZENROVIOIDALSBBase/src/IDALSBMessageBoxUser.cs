/*
 * Declares data access for per-user message box prompts: find a message box object by name, read a
 * login's row for that object, then insert or update whether the prompt is suppressed next time.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBMessageBoxUser
    {
        #region SBMessageBoxUser 消息框
        DataTable GetSBMessageBoxOjbectByName(DALExecuteArgs args, t_Desc MessageBoxOjbectName);
        DataTable GetSBMessageBoxUserByObjectID(DALExecuteArgs args, t_BigID MessageBoxOjbectID, t_nUser LoginName);
        void Insert(DALExecuteArgs args, t_BigID MessageBoxOjbectID, t_nUser LoginName, t_Bool UnPromptNextTime);
        /// <summary>
        /// Unlike Insert, this is keyed by the user row's own ID rather than object ID and login
        /// name.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID MessageBoxUserID, t_Bool UnPromptNextTime);
        #endregion

    }
}
