/*
 * Holds the state for deleting one sales invoice detail and runs its cascading delete.
 * DeleteContext is filled with the detail's ids, project, reference and return quantity, and then
 * RunDeleteFlow clears the detail's dependent data through the owner's data objects. It then
 * refreshes project-level state, and where there is a reference it reverses the used quantity.
 * CopyContext bundles arguments, two data-access objects, four column texts and the owner for copy
 * helpers.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSN;

namespace ZENROVIO.BLLSM
{
	/// <summary>
    /// 明细金额(销售发票明细表) 业务逻辑类
	/// </summary>
	public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
	{
        #region 删除数据

        /// <summary>
        /// 删除销售明细
        /// </summary>
        private sealed class DeleteContext
        {
            /// <summary>
            /// Object type id passed to BLLHelper.RaiseGetBLLObjectEvent to obtain the invoice SN
            /// logic object.
            /// </summary>
            private const int InvoiceSnObjectType = 1013302;

            public DALExecuteArgs ExecuteArgs;
            public t_BigID BomHeaderKey;
            public t_BigID InvoiceDetailId;
            public t_BigID AdjustDetailId;
            public t_BigID ProjectId;
            public t_BigID ReferenceId;
            public t_Qty ReturnQty;
            /// <summary>
            /// Supplies every data object and helper that RunDeleteFlow calls, so it must be set
            /// first.
            /// </summary>
            public BLLSMInvoiceDetail Owner;

            /// <summary>
            /// Every step runs with the passed e, but the BOM delete takes its user name from the
            /// ExecuteArgs field, so both must be set.
            /// </summary>
            internal void RunDeleteFlow(DALExecuteArgs e)
            {
                //删除BOM
                this.Owner.mMMBOMHeader.Delete(e, default(t_BigID), new t_nUser(this.ExecuteArgs.LoginName), this.BomHeaderKey);
                //删除BOM参数LIST
                this.Owner.mSMInvoiceDetail.MMBOMHeaderParmValueList_Delete(e, this.BomHeaderKey);
                this.Owner.mSMInvoiceDetail.DeleteParmValue(e, this.BomHeaderKey);
                //删除SN
                IBLLInvoiceSN mBLLInvoiceSN = (IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent(InvoiceSnObjectType);
                mBLLInvoiceSN.DeleteSNCodeByInvoiceDetailID(e, this.InvoiceDetailId);
                //调价参数项
                this.Owner.mSMInvoiceAdjustPriceItem.DeleteByInvoiceDetailID(e, this.InvoiceDetailId);
                //产品组成
                this.Owner.mSMInvoiceDetail.DeleteByInvoiceDetailID(e, this.AdjustDetailId, this.InvoiceDetailId);
                //删除项目信息
                this.Owner.mSMInvoiceDetail.DeleteProjectInfo(e, this.InvoiceDetailId);
                //删除木门
                this.Owner.mSMInvoiceDetail.WPDelete(e, this.InvoiceDetailId);

                this.Owner.BillAutoComplete(e, this.ProjectId);
                this.Owner.LoadOriginalAmounts(e, this.ProjectId);

                // A zero or negative reference id skips the used-quantity update.
                if (this.ReferenceId.Value > 0)
                {
                    // The return quantity is negated, so a return of 5 is sent as -5.
                    decimal? usedQty = -this.ReturnQty.Value.Value;
                    this.Owner.mSMInvoiceDetailEX.DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(e, this.ReferenceId, new t_Qty(usedQty));
                }
            }
        }
        #endregion

        #region 帮助方法

        private sealed partial class CopyContext
        {
            public t_Desc Description;
            public DALExecuteArgs Args;
            public IDALSMInvoiceDetailSN SnDal;
            public IDALSMInvoiceDetailWindowFrame WindowFrameDal;
            public t_nDesc Column1Text;
            public t_nDesc Column2Text;
            public t_nDesc Column3Text;
            public t_nDesc Column4Text;
            /// <summary>
            /// Owning business object whose members the copy helpers use.
            /// </summary>
            public BLLSMInvoiceDetail Owner;
        }

        #endregion
    }
}
