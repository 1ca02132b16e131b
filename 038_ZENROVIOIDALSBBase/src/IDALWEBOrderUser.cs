/*
 * Declares the data-access operations on the WEBOrderUser table: insert, full update, partial
 * update and delete of a user row, plus two yes/no queries. Every operation takes a DALExecuteArgs
 * as its first argument, followed by the column values it touches. The interface holds no state
 * and imposes no call order of its own; the behaviour comes from whichever implementation is
 * supplied.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// Table:WEBOrderUser
    /// </summary>
    public interface IDALWEBOrderUser
    {
        /// <summary>
        /// UserID is passed by ref, so the implementation can write a value back into the caller's
        /// variable. Callers should read UserID again after the call rather than keep the value
        /// they passed in. The remaining arguments give one value for each column of the row.
        /// </summary>
        void WEBOrderUser_Insert(DALExecuteArgs args,
             ref t_ID UserID,
             t_NumCode LoginCode,
             t_nUser UserName,
             t_Desc Password,
             t_Status Status,
             t_ID T3UserID,
             t_nDesc Description,
             t_Bool CanSeeOrder,
             t_Bool CanAddOrder,
             t_Bool CanDeleteOrder,
             t_Bool CanUpdateOrder,
             t_Bool CanSubmitOrder,
             t_Bool CanUploadImage,
             t_Bool CanSeeLog,
             t_Bool CanDelLog,
             t_Bool CanResetOrder,
             t_Bool CanPrint,
             t_Bool CanExcel,
             t_Bool IsDeleteReport,
             t_Bool IsPreviewReport,
             t_Bool IsDownReport,
             t_Bool IsConfigReport,
             t_Bool IsInsertReport,
             t_Bool IsUpdateReport,
             t_Bool IsUpdateReportParm,
             t_Bool IsAppUser,
             t_Bool CanReadReferPrice
            );
        /// <summary>
        /// Takes the same column list as the insert, but UserID is passed by value. Here it
        /// identifies the row to change instead of receiving a result.
        /// </summary>
        void WEBOrderUser_Update(DALExecuteArgs args,
             t_ID UserID,
             t_NumCode LoginCode,
             t_nUser UserName,
             t_Desc Password,
             t_Status Status,
             t_ID T3UserID,
             t_nDesc Description,
             t_Bool CanSeeOrder,
             t_Bool CanAddOrder,
             t_Bool CanDeleteOrder,
             t_Bool CanUpdateOrder,
             t_Bool CanSubmitOrder,
             t_Bool CanUploadImage,
             t_Bool CanSeeLog,
             t_Bool CanDelLog,
             t_Bool CanResetOrder,
             t_Bool CanPrint,
             t_Bool CanExcel,
             t_Bool IsDeleteReport,
             t_Bool IsPreviewReport,
             t_Bool IsDownReport,
             t_Bool IsConfigReport,
             t_Bool IsInsertReport,
             t_Bool IsUpdateReport,
             t_Bool IsUpdateReportParm,
             t_Bool IsAppUser,
             t_Bool CanReadReferPrice
            );
        /// <summary>
        /// Takes UserID, Status and the permission flags only. LoginCode, UserName, Password,
        /// T3UserID and Description are not parameters, so this call cannot change them; use the
        /// full update when those columns must change.
        /// </summary>
        void WEBOrderUser_UpdateFew(DALExecuteArgs args,
             t_ID UserID,
             t_Status Status,
             t_Bool CanSeeOrder,
             t_Bool CanAddOrder,
             t_Bool CanDeleteOrder,
             t_Bool CanUpdateOrder,
             t_Bool CanSubmitOrder,
             t_Bool CanUploadImage,
             t_Bool CanSeeLog,
             t_Bool CanDelLog,
             t_Bool CanResetOrder,
             t_Bool CanPrint,
             t_Bool CanExcel,
             t_Bool IsDeleteReport,
             t_Bool IsPreviewReport,
             t_Bool IsDownReport,
             t_Bool IsConfigReport,
             t_Bool IsInsertReport,
             t_Bool IsUpdateReport,
             t_Bool IsUpdateReportParm,
             t_Bool IsAppUser,
             t_Bool CanReadReferPrice
            );
        /// <summary>
        /// Only the key UserID is needed to name the row to remove.
        /// </summary>
        void WEBOrderUser_Delete(DALExecuteArgs args,t_ID UserID);

        /// <summary>
        /// 该用户是否为管理员
        /// </summary>
        bool WEBOrderUser_IsAdmin(DALExecuteArgs args, t_ID UserID);

        /// <summary>
        /// 是否已经存在该登录号
        /// </summary>
        bool WEBOrderUser_ExistsLoginCode(DALExecuteArgs args,t_ID UserID,t_NumCode LoginCode);
    }
}
