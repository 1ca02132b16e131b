/*
 * A business-layer part of the invoice-detail class that forwards each call to a data-access or
 * business object. Most methods ask DALFactorySMServer for the invoice-detail or detail-extension
 * data-access object, UpdateHeaderAmount uses the header data-access object, and
 * ModifyHistoryPrice goes to a business object from BLLFactoryBDServer. The caller's
 * DALExecuteArgs is handed through unchanged on every call, so each call runs in whatever
 * execution context the caller set up. No fields are declared here, and each method asks its
 * factory for the target object on every call.
 */
using System;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceDetail : BLLObjectBase,IBLLSMInvoiceDetail
	{
	    #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Although declared on the detail business object, this sends the update to the invoice
        /// header's data-access object, keyed only by InvoiceID.
        /// </summary>
        public void UpdateHeaderAmount(DALExecuteArgs args, t_BigID InvoiceID)
        {
            IDALSMInvoiceHeader DALSMInvoiceHeader = DALFactorySMServer.GetDALSMInvoiceHeader();

            DALSMInvoiceHeader.UpdateHeaderAmount(args, InvoiceID);

        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Links one SM detail row to one WP detail row by passing both IDs to the detail
        /// data-access object in that order.
        /// </summary>
        public void UpdateWPDoorInfo(DALExecuteArgs args, t_BigID SMInvoiceDetailID, t_BigID WPInvoiceDetailID)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();

            DALSMInvoiceDetail.SMInvoiceDetail_UpdateWPDoorInfo(args, SMInvoiceDetailID, WPInvoiceDetailID);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Adapts the data layer's plain bool to the t_Bool wrapper used by this interface.
        /// </summary>
        public t_Bool VerfiyDetailCodingIsExists(DALExecuteArgs args, t_BigID InvoiceID, t_Desc Coding)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();

            // True becomes byte 1 and false becomes byte 0, so a coding already present on invoice
            // 5 yields t_Bool(1).
            return new t_Bool(DALSMInvoiceDetail.VerfiyDetailCodingIsExists(args, InvoiceID, Coding) ? (byte)1 : (byte)0);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Forwards the index unchanged, with no range check in this method.
        /// </summary>
        public void UpdateDetailIndex(DALExecuteArgs args, t_BigID InvoiceID, t_ID Index)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();

            DALSMInvoiceDetail.UpdateDetailIndex(args, InvoiceID, Index);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        public void UpdateDetailCoding(DALExecuteArgs args, t_BigID InvoiceID, t_Desc Coding)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();

            DALSMInvoiceDetail.UpdateDetailCoding(args, InvoiceID, Coding);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Repair info is written through the detail-extension data-access object rather than the
        /// detail one, with the seven arguments passed in the same order.
        /// </summary>
        public void InsertRepairInfo(DALExecuteArgs args, t_BigID InvoiceID, t_nDesc Qty, t_Status Type, t_BigID RPInvoiceID
            , t_nDesc Coding, t_Price Price)
        {
            IDALSMInvoiceDetailEX DALSMInvoiceDetailEX = DALFactorySMServer.GetDALSMInvoiceDetailEX();

            DALSMInvoiceDetailEX.InsertRepairInfo(args, InvoiceID, Qty, Type, RPInvoiceID, Coding, Price);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Delegates to the BD module's business object instead of a data-access object, so any
        /// rules that object applies run as part of this call.
        /// </summary>
        public void ModifyHistoryPrice(DALExecuteArgs args, t_BigID InvoiceID)
        {
            IBLLInvoiceHistoryPrice BLLInvoiceHistoryPrice = BLLFactoryBDServer.GetBLLInvoiceHistoryPrice();

            BLLInvoiceHistoryPrice.ModifyHistoryPrice(args,InvoiceID);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Removes the BOM parameter values held for one detail and BOM header pair; no existence
        /// check is made here first.
        /// </summary>
        public void MMBOMHeaderParmValueList_Delete(DALExecuteArgs args, t_BigID SMInvoiceDetailID, t_BigID MMBOMHeaderID)
        {
            
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();
            DALSMInvoiceDetail.MMBOMHeaderParmValueList_Delete(args, SMInvoiceDetailID, MMBOMHeaderID);

        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// The fifteen values are passed by position, and several share t_Qty or t_nDesc, so
        /// swapping two of them, such as ParmMinValue and ParmMaxValue, would still compile.
        /// </summary>
        public void MMBOMHeaderParmValueList_Insert(DALExecuteArgs args, t_BigID SMInvoiceDetailID, t_BigID MMBOMHeaderID, t_BigID MMBOMDetailID, t_BigID ParmID, t_Qty ParmValue, t_Price ParmValueCoefficient, t_nDesc ParmAlias,
             t_Qty ParmMinValue, t_Qty ParmMaxValue, t_Qty DefaultValue, t_Qty ValueShownBase, t_nDesc MinIndicate, t_nDesc MaxIndicate, t_nDesc Remark)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();
            DALSMInvoiceDetail.MMBOMHeaderParmValueList_Insert(args, SMInvoiceDetailID, MMBOMHeaderID, MMBOMDetailID, ParmID, ParmValue, ParmValueCoefficient, ParmAlias,
            ParmMinValue, ParmMaxValue, DefaultValue, ValueShownBase, MinIndicate, MaxIndicate, Remark);

        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// From and To detail IDs are forwarded in that order, and swapping them reverses which
        /// detail is updated.
        /// </summary>
        public void DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailIDFrom, t_BigID InvoiceDetailIDTo)
        {
            IDALSMInvoiceDetailEX DALSMInvoiceDetailEX = DALFactorySMServer.GetDALSMInvoiceDetailEX();

            DALSMInvoiceDetailEX.DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID(args, InvoiceDetailIDFrom, InvoiceDetailIDTo);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// The quantity reaches the data layer exactly as given, with no sign or zero check in this
        /// method.
        /// </summary>
        public void DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty Qty)
        {
            IDALSMInvoiceDetailEX DALSMInvoiceDetailEX = DALFactorySMServer.GetDALSMInvoiceDetailEX();

            DALSMInvoiceDetailEX.DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(args, InvoiceDetailID, Qty);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members


        /// <summary>
        /// Qty, ProductID and StorageID are passed on unchecked, so any limit on the deduction
        /// comes from the data layer.
        /// </summary>
        public void DeductInvoiceQty(DALExecuteArgs args, t_BigID InvoiceID, t_Qty Qty, t_BigID ProductID, t_BigID StorageID)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();
            DALSMInvoiceDetail.DeductInvoiceQty(args, InvoiceID, Qty, ProductID, StorageID);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Copies customer door details for a BOM detail onto the given invoice detail through the
        /// detail data-access object.
        /// </summary>
        public void CopyMMBOMDoorDetailCustomer(DALExecuteArgs args
            , t_BigID SMInvoiceDetailID, t_BigID MMBOMDetailID)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();
            DALSMInvoiceDetail.CopyMMBOMDoorDetailCustomer(args, SMInvoiceDetailID, MMBOMDetailID);
        }

        #endregion

        #region IBLLSMInvoiceDetail Members

        /// <summary>
        /// Both app-order design IDs are forwarded together for one invoice detail.
        /// </summary>
        public void SMInvoiceDetail_UpdateAppOrderDetail(DALExecuteArgs args, t_BigID SMInvoiceDetailID, t_BigID PIC_AppOrderItemDesignID, t_BigID PIC_AppOrderDesignCustomID)
        {
            IDALSMInvoiceDetail DALSMInvoiceDetail = DALFactorySMServer.GetDALSMInvoiceDetail();
            DALSMInvoiceDetail.SMInvoiceDetail_UpdateAppOrderDetail(args, SMInvoiceDetailID, PIC_AppOrderItemDesignID, PIC_AppOrderDesignCustomID);
        }

        #endregion

    }

}
