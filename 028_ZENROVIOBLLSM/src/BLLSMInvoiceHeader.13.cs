/*
 * Deletes, approves and unplans supplier sales invoices. Each operation runs its steps inside a
 * delegate passed to ExcuteBLLCommand_Event, which supplies the args every step uses. Approve and
 * UnPlanned take their detail rows from the shared invoicedetail member, read as a DataTable
 * before the delegate runs. Approval marks the header, can update credit, plans production when
 * status is 1, and recodes the bill and its details. It then pushes details linked to a
 * finished-product detail through serial-number creation and stock-in. Unplanning undoes the
 * planning row by row, then withdraws the production permissions.
 */
using System;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using System.Data;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceHeader : BLLObjectBase,IBLLSMInvoiceHeader
	{
        #region 删除供应商_销售单
        /// <summary>
        /// Deletes the invoice's serial-number codes, then its detail rows, then the header, all
        /// with the same args. The method always returns 0.
        /// </summary>
        public int DeleteSMInvoiceHeader(DALExecuteArgs e, t_BigID id, t_BigID warehouseID)
        {
            ExcuteBLLCommand_Event(new ExcuteEventArgs(e, delegate(DALExecuteArgs args)
            {
                // The serial-number business object is fetched through BLLHelper by a numeric
                // identifier, not held in a field.
                IBLLInvoiceSN SN = (IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent(1013302);
                SN.DeleteSNCodeByInvoiceNo(args, id);
                mSMInvoiceDetail.DeleteByInvoiceNo(args, warehouseID, id);
                mSMInvoiceHeader.Delete(args, warehouseID, id);
            }));
            return 0;
        }

        #endregion

        #region 审核供应商_销售单
        /// <summary>
        /// 审核供应商_销售单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="id"></param>
        /// <param name="invoiceType"></param>
        public void Approve(DALExecuteArgs e, t_BigID id,t_DTSmall invoiceType, t_Status status, t_BigID warehouseID, t_Amount creditAmount, t_BigID CreditUnitID,t_nDesc ApproveDesc,t_Desc codingRule,t_nDesc ProduceDesc)
        {
            DataTable dt = (DataTable)invoicedetail;
            ExcuteBLLCommand_Event(new ExcuteEventArgs(e, delegate(DALExecuteArgs args)
            {
                mSMInvoiceHeader.SMInvoiceHeader_Approve(args, id, invoiceType);

                // A CreditUnitID of 0 skips the credit update; any other value applies
                // creditAmount to that unit.
                if (CreditUnitID.Value != 0)
                {
                    mSMInvoiceHeader.UpdateCustomerCreditApproveAmount(args, id, creditAmount, CreditUnitID);
                }

                using (dt)
                {
                    // Only status 1 grants production permission and plans each detail row; other
                    // statuses approve without planning.
                    if (status.Value == 1)
                    {
                        AllowProduce(args, warehouseID, id, invoiceType);

                        //仓库超额发货权限
                        mSMInvoiceHeader.SuperAllowProduce2(args, id, invoiceType);

                        foreach (DataRow row in dt.Rows)
                        {
                            t_BigID invoiceDetailID = new t_BigID(row["InvoiceDetailID"]);
                            // Each row is planned under the login name from args and a default
                            // t_BigID.
                            mSMInvoiceDetail.Planned(args, warehouseID, new t_nUser(args.LoginName), new t_BigID(), invoiceDetailID, invoiceType);
                        }
                    }
                }

                // Bill coding is refreshed after planning, using ApproveDesc, codingRule,
                // ProduceDesc and the InvoiceName description. Detail coding follows it.
                mBDBill.UpdateBillCoding_New(args, new t_nDesc(ApproveDesc.Value), codingRule, id, ProduceDesc, new t_Desc("InvoiceName"));

                mIBLLSMInvoiceDetail.MakeDetailCoding(args, id);

                foreach (DataRow row in dt.Rows)
                {
                    t_BigID invoiceDetailID = new t_BigID(Convert.ToInt64(row["InvoiceDetailID"]));
                    DataTable dtEX = (DataTable)mSMInvoiceDetailEX.GetSMInvoiceDetailEX(args, invoiceDetailID);
                    // A row is skipped when it has no extension record, or when its extension has
                    // no FinishProductInvoiceDetailID. Only rows linked to a finished-product
                    // detail get serial numbers and stock-in.
                    if (dtEX.Rows.Count <= 0)
                    {
                        continue;
                    }
                    if (dtEX.Rows[0]["FinishProductInvoiceDetailID"] == DBNull.Value)
                    {
                        continue;
                    }
                    IBLLInvoiceSN SN = (IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent(1013302);
                    t_BigID snBuildRule;
                    t_SmallID snBuildRuleType;
                    // The serial-number build rule is read for each row from the warehouse config
                    // key TSSNBuildRule, and its value is passed to InsertSNCode.
                    mSBConfig.GetBigint(e, warehouseID, new t_Desc("TSSNBuildRule"), out snBuildRule, out snBuildRuleType);
                    SN.InsertSNCode(args, invoiceDetailID, new t_ID((object)snBuildRule.Value));
                    // After the codes exist, the row is allowed, planned, stocked in with default
                    // status and quantity, and its serial numbers are marked in stock, in that
                    // order.
                    mSMInvoiceDetail.AllowProduce2(args, invoiceDetailID, invoiceType);
                    mSMInvoiceDetail.Planned(args, warehouseID, new t_nUser(args.LoginName), new t_BigID(), invoiceDetailID, invoiceType);
                    mSMInvoiceDetail.InStock(args, warehouseID, invoiceDetailID, new t_Status(), new t_Qty());
                    mSMInvoiceDetailSN.IMSNAllInStock(args, invoiceDetailID, invoiceType);
                }

                #region 安全库存：出库之后考虑虚拟资源
                // Auto-completion runs last, after every detail row has been processed.
                BillAutoComplete(args, id);
                #endregion
            }));
        }
        #endregion

        #region 销售单：撤消排程
        /// <summary>
        /// Reverses Approve's planning. Each detail row is unplanned first, then the production
        /// permission and the warehouse over-limit shipment permission are withdrawn for the
        /// invoice.
        /// </summary>
        public void UnPlanned(DALExecuteArgs e, t_BigID id, t_Status status, t_BigID warehouseID)
        {
            DataTable dt = (DataTable)invoicedetail;
            ExcuteBLLCommand_Event(new ExcuteEventArgs(e, delegate(DALExecuteArgs args)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_BigID invoiceDetailID = new t_BigID(row["InvoiceDetailID"]);
                    mSMInvoiceDetail.UnPlanned(args, warehouseID, new t_nUser(args.LoginName), new t_BigID(), invoiceDetailID);
                }
                UnAllowProduce(args, warehouseID, id);
                mSMInvoiceHeader.UnSuperAllowProduce2(args, id);//仓库超额发货权限
            }));
        }
        #endregion
	}
}
