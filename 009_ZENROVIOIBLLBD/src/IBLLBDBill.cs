/*
 * Declares the business-layer contract for bills, in five groups: DataTable lookups, status
 * transitions keyed by a bill number and a session, Ref* callbacks keyed by a bill class and a
 * header or detail ID, table-name-based _New variants, and Bill_*Verify checks that take the
 * bill's state as explicit flags. Every member takes DALExecuteArgs as its first parameter, so one
 * execution context is passed through each sequence of calls. Create returns the new bill number
 * through an out parameter, and most other members take that number as input.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLBD
{
    public interface IBLLBDBill
    {
        /// <summary>
        /// The three GetBDBill overloads differ by which keys they take: coding, number and class;
        /// coding and class; or the number alone.
        /// </summary>
        DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillNo, t_BigID BDBillClassID);
        DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillClassID);
        DataTable GetBDBill(DALExecuteArgs args, t_BigID BDBillNo);

        /// <summary>
        /// Approve through UnSubmit share the (args, SessionID, BDBillNo) shape, and each Un*
        /// member pairs with Approve, Cancel, Complete or Submit.
        /// </summary>
        void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        /// <summary>
        /// Create is the only member here with an out BDBillNo; BDBillClassID is typed t_ID in
        /// Create but t_BigID in the GetBDBill overloads.
        /// </summary>
        void Create(DALExecuteArgs args, t_BigID SessionID, out t_BigID BDBillNo, t_ID BDBillClassID, t_DTSmall BillDate, t_Status IsRedBill, t_ID OverrideFlowType);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        /// <summary>
        /// This Delete overload takes no SessionID, unlike the overload above it.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID BDBillNo);
        void Submit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void UnCancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        void UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
        /// <summary>
        /// Changes the bill date and class of an existing bill under a session.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_DTSmall BillDate, t_ID BDBillClassID);
        /// <summary>
        /// Sets only BillCoding and takes no SessionID; BillCoding is t_nDesc here but t_Desc in
        /// GetBDBill.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding);
        void VerifyUpdateStatus(DALExecuteArgs args, t_BigID BDBillNo);

        /// <summary>
        /// The Ref* members take a class ID with a header or detail ID rather than a BDBillNo;
        /// RefApprove also carries an ApproveStatus value.
        /// </summary>
        DataTable GetBDBillClassID(DALExecuteArgs args, t_ID BDBillClassID);
        void RefWriteBack(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_BigID BillDetailID);
        void RefApprove(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_ID ApproveStatus);
        void RefDetailDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillDetailID);
        void RefCancelDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID);
        void RefUnCancel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID);

        /// <summary>
        /// BillVersion4CM and UnBillVersion4CM are keyed by bill number; Bill_Version4CM and
        /// Bill_UnVersion4CM below take a table name and key instead.
        /// </summary>
        void BillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo);
        void UnBillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo);

        /// <summary>
        /// 以单据号或者自定义表名方式获取单据信息
        /// </summary>
        /// <param name="args">调用参数</param>        
        /// <param name="BillCoding">单据号</param>           
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="TableName">自定义表名</param>
        /// <returns>单据信息</returns>
        DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName);
        /// <summary>
        /// 以主键值或者自定义表名方式获取单据信息
        /// </summary>
        /// <param name="args">调用参数</param>        
        /// <param name="TableKeyNameValue">表主键值</param>
        /// <param name="TableName">自定义表名</param>
        /// <param name="TableKeyName">表主键名</param>
        /// <returns>单据信息</returns>
        DataTable GetBDBill_New(DALExecuteArgs args, t_BigID TableKeyNameValue, t_nDesc TableName, t_Desc TableKeyName);
        /// <summary>
        /// 以主键值或者自定义表名方式获取单据信息
        /// </summary>
        /// <param name="args">调用参数</param>        
        /// <param name="BillCoding">单据号</param>
        /// <param name="BDBillClassID">单据类型ID</param>        
        /// <param name="TableKeyName">表主键名</param>
        /// <param name="TableKeyNameValue">表主键值</param>
        /// <param name="TableName">自定义表名</param>
        /// <returns>单据信息</returns>
        DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName, t_BigID TableKeyNameValue, t_nDesc TableName);
        /// <summary>
        /// 更新单据单号
        /// </summary>
        /// <param name="args">调用参数</param>
        /// <param name="BillCoding">单据号</param>        
        /// <param name="TableKeyName">自定义表主键名称</param>
        /// <param name="TableKeyValue">表主键Name为自定义表主键名称的值</param>
        /// <param name="TableName">自定义表名</param>
        /// <param name="ExtBillCodingName">单据号字段名称</param>
        void UpdateBillCoding_New(DALExecuteArgs args, t_nDesc BillCoding, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName, t_Desc ExtBillCodingName);

        /// <summary>
        /// The Bill_*Verify members receive SessionID, LoginName and the state flags from the
        /// caller instead of a bill number; Approve and UnApprove also take BillDate.
        /// </summary>
        void Bill_ApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate);
        void Bill_CancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        void Bill_CompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled); 
        /// <summary>
        /// The Create and Update verifiers take only the class and BillDate, with no state flags.
        /// </summary>
        void Bill_CreateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_DTSmall BillDate);
        void Bill_DeleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        void Bill_SubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        /// <summary>
        /// This is the only verifier that takes HeaderPKeyValue, typed t_Desc.
        /// </summary>
        void Bill_UnApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate, t_Desc HeaderPKeyValue);
        void Bill_UnCompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        void Bill_UnSubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        void Bill_UpdateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID,t_DTSmall BillDate);
        /// <summary>
        /// Unlike the other state-based verifiers, this one takes no BDBillClassID.
        /// </summary>
        void Bill_VerifyUpdateStatus(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
        /// <summary>
        /// This verifier receives only the completion and cancel flags, with no class ID or
        /// approval status.
        /// </summary>
        void Bill_UnCancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool IsCompleted, t_Bool IsCanceled);
        /// <summary>
        /// These take the same TableName, TableKeyName and key-value trio used by GetBDBill_New and
        /// UpdateBillCoding_New.
        /// </summary>
        void Bill_Version4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName);
        void Bill_UnVersion4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName);
    }
}
