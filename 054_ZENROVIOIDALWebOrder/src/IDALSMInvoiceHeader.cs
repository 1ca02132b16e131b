/*
 * Declares the data-access calls for invoice headers. They create a header, update its fields,
 * delete it, read it by InvoiceNo, and move it through status steps: verify, web submit and
 * unsubmit, and factory confirm and unconfirm. Insert hands the new InvoiceNo back through an out
 * argument, and every other member takes that InvoiceNo as its key. Apart from GetSMInvoiceHeader,
 * each member also takes a SessionID.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    /// <summary>
    /// Insert takes fields Update does not, namely InvoiceDailySeq, RepairInvoiceName,
    /// RepairInvoiceNo, IsRedBill and the two AppOrderHeader IDs, so none of these calls offer a
    /// way to change them after creation.
    /// </summary>
    public interface IDALSMInvoiceHeader
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void Insert(
            DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID InvoiceNo,
            t_nDesc InvoiceName,
            t_ID InvoiceDailySeq,
            t_Status SalesMode,
            t_BigID CustomerNCodeID,
            t_BigID DepartmentNCodeID,
            t_nUser MarkUser,
            t_BigID MarkUserNCodeID,
            t_DTSmall ReceiveDeadline,
            t_BigDesc Description,
            t_nDesc ContractNumber,
            t_BigID SalesTypeNCodeID,

            t_nDesc CustomConsigneeBy,
            t_nDesc DispatchAddress,
            t_nDesc OrderCustomerAddress,
            t_DTSmall CustomerRequireDate,

            t_nText DescriptionLong,
            t_nDesc MakeBillEmpNCodeName,
            t_Status PreferenceBill,
            t_nDesc RepairInvoiceName,
            t_BigID RepairInvoiceNo,
            t_nDesc EngineeringAddress,
            t_Status ProduceMode,
            t_Status IsRedBill,
            t_DTSmall BillDate,

            t_ID BDBillClassID,

            t_BigID AppOrderHeaderID,
            t_BigID AppOrderHeaderTempID,
            t_Bool IsNeedToApprove);
        /// <summary>
        /// 更新数据，不更改状态
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo,
            t_nDesc InvoiceName,
            t_Status SalesMode,
            t_BigID CustomerNCodeID,
            t_BigID DepartmentNCodeID,
            t_nUser MarkUser,
            t_BigID MarkUserNCodeID,
            t_DTSmall ReceiveDeadline,
            t_BigDesc Description,
            t_nDesc ContractNumber,
            t_BigID SalesTypeNCodeID,

            t_nDesc CustomConsigneeBy,
            t_nDesc DispatchAddress,
            t_nDesc OrderCustomerAddress,
            t_DTSmall CustomerRequireDate,

            t_nText DescriptionLong,
            t_nDesc MakeBillEmpNCodeName,
            t_Status PreferenceBill,
            t_nDesc EngineeringAddress,
            t_Status ProduceMode,
            t_DTSmall BillDate,

            t_ID BDBillClassID,
            t_Bool IsNeedToApprove);

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void Delete(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);

        /// <summary>
        /// Reads by InvoiceNo alone and returns the header as DataTable rows rather than typed
        /// fields.
        /// </summary>
        DataTable GetSMInvoiceHeader(
            DALExecuteArgs args,
            t_BigID InvoiceNo);

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        void VerifyStatus(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);

        /// <summary>
        /// 网上报价提交
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="CustomerExpectDeliveryDate"></param>
        /// <returns></returns>
        void WebSubmit(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo,
            t_DTSmall CustomerExpectDeliveryDate);

        /// <summary>
        /// Counterpart to WebSubmit without the delivery date, so undoing a submit needs only the
        /// session and invoice number.
        /// </summary>
        void WebUnSubmit(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);

        /// <summary>
        /// Confirm and unconfirm share one signature, so the pair differs only by which member is
        /// called.
        /// </summary>
        void FactoryConfirm(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);

        void FactoryUnConfirm(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);
    }
}
