/*
 * Declares the data-access calls for invoice detail lines. They insert and update a line with its
 * item, BOM, dimension and pricing fields, read lines by detail ID or invoice number, delete them,
 * and maintain each line's parameter value list, prices and linked door-info and retail records.
 * Insert returns the new InvoiceDetailID through an out argument, and many later members key on
 * that ID. Lines are grouped under an InvoiceNo from the invoice header calls.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    /// <summary>
    /// Reads return DataTable, while writes are void and report any produced value only through out
    /// or ref arguments.
    /// </summary>
    public interface IDALSMInvoiceDetail
    {
        /// <summary>
        /// 插入表数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void Insert(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID InvoiceNo,
            out t_BigID InvoiceDetailID,
            t_BigID ItemNCodeID,
            t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigDesc Description,
            t_BigDesc DoorPriceAddMinusDesc,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Price OriginalBillPrice,
            t_Amount OriginalTotalAmount,
            t_Amount OriginalDiscountAmount,
            t_Float DiscountRate,
            t_Qty InvoiceQty,
            t_Qty DoorComputePriceQty,
            t_Price DoorPricePolicy,
            t_Price DoorPriceAddMinus,
            t_Bool IsSpecial,
            t_nText ParmDescription,
            t_Amount DoorPriceAdjust,
            t_Float MeterialDiscountRate,
            t_Qty SNQty,
            t_Desc UOM,
            t_Price RoundAmount,
            t_Price RoundPrice,
            t_Bool IsCustomDoor,
            t_nDesc CustomBrand,
            t_Status DimensionType,
            t_BigID BOMDoorStructHeaderID,
            t_ID DetailIndex,
            t_Price UnitPrice);

        /// <summary>
        /// Update's list differs from Insert's: InvoiceDetailID comes in by value,
        /// FactDoorComputePriceQty is added, SNQty is absent, and CustomBrand and UOM sit in a
        /// different order, so arguments copied between the two must be matched by name.
        /// </summary>
        void Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID InvoiceNo,
            t_BigID InvoiceDetailID,
            t_BigID ItemNCodeID,
            t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigDesc Description,
            t_BigDesc DoorPriceAddMinusDesc,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Price OriginalBillPrice,
            t_Amount OriginalTotalAmount,
            t_Amount OriginalDiscountAmount,
            t_Float DiscountRate,
            t_Qty InvoiceQty,
            t_Qty DoorComputePriceQty,
            t_Price DoorPricePolicy,
            t_Price DoorPriceAddMinus,
            t_Bool IsSpecial,
            t_nText ParmDescription,
            t_Amount DoorPriceAdjust,
            t_Qty FactDoorComputePriceQty,
            t_Float MeterialDiscountRate,
            t_nDesc CustomBrand,
            t_Desc UOM,
            t_Price RoundAmount,
            t_Price RoundPrice,
            t_Bool IsCustomDoor,
            t_Status DimensionType,
            t_BigID BOMDoorStructHeaderID,
            t_ID DetailIndex,
            t_Price UnitPrice);

        /// <summary>
        /// 获取采购从表数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable GetSMInvoiceDetailByInvoiceDetailID(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceDetailID);

        /// <summary>
        /// 获取采购从表数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        DataTable GetSMInvoiceDetailByInvoiceNo(
            DALExecuteArgs args,
            t_BigID InvoiceNo);

        /// <summary>
        /// 根据单号删除数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void DeleteByInvoiceNo(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceNo);

        /// <summary>
        /// Unlike the adjustment-item delete keyed on the same detail ID, this one also requires a
        /// SessionID.
        /// </summary>
        void DeleteByInvoiceDetailID(
             DALExecuteArgs args,
             t_BigID SessionID,
            t_BigID InvoiceDetailID);

        /// <summary>
        /// Reads item data by item ID; IDALMMItemBase and IDALMMBOMHeader declare a GetItemBase
        /// with the same key.
        /// </summary>
        DataTable GetMMItemBase(
            DALExecuteArgs args,
            t_BigID ItemNCodeID);

        /// <summary>
        /// Reads a door header by BOMDoorHeaderID, the same key that Insert and Update store on
        /// each detail line.
        /// </summary>
        DataTable GetMMBOMDoorHeader(
          DALExecuteArgs args,
          t_BigID BOMDoorHeaderID);


        /// <summary>
        /// InvoiceDetailID is ref, so the caller passes a variable that the call may overwrite with
        /// the line found for the door-info ID and invoice; check it after the call.
        /// </summary>
        void SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID(
          DALExecuteArgs args,
          t_BigID InvoiceDetailWPDoorInfoID,
          t_BigID InvoiceNo,
          ref t_BigID InvoiceDetailID);

        /// <summary>
        /// 删除部件参数列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="BOMDoorParmID"></param>
        void MMBOMHeaderParmValueList_Delete(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_BigID BOMDoorParmID);

        /// <summary>
        /// 修改部件参数列表
        /// </summary>
        /// <param name="args"></param>>
        /// <param name="BOMHeaderID"></param>
        /// <param name="BOMDoorParmID"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="BOMDoorStructID"></param>
        /// <param name="PureQty"></param>
        /// <param name="Price"></param>
        /// <param name="Description"></param>
        void MMBOMHeaderParmValueList_Insert(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_BigID BOMDoorParmID,
            t_BigID NCodeItemID,
            t_BigID BOMDoorStructID,
            t_Qty PureQty,
            t_Price Price,
            t_nDesc Description,
            t_Qty SndPureQty,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6);

        /// <summary>
        /// Keyed on BOMHeaderID, the same header key that the parameter value list insert and
        /// delete take.
        /// </summary>
        DataTable GetBOMParmValue(
         DALExecuteArgs args,
            t_BigID BOMHeaderID
         );

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetDoorAllParm(DALExecuteArgs args);

        /// <summary>
        /// Returns a plain string instead of a DataTable and takes no key beyond the execution
        /// arguments.
        /// </summary>
        string GetParmTemplate(DALExecuteArgs args);

        /// <summary>
        /// Insert has no APPOrderDetailID parameter, so this link can only be set on a line that
        /// already exists.
        /// </summary>
        void UpdateAPPOrderDetailID(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID,
            t_BigID APPOrderDetailID);

        /// <summary>
        /// Price policy, compute quantity, add-minus amount, its description and FloatPrice go in,
        /// while OriginalTotalAmount and APPRetailUnitPrice come back through out arguments; the
        /// method returns nothing, so both outs must be read.
        /// </summary>
        void UpdateInvoiceDetailPrice(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID,
            t_Price DoorPricePolicy,
            t_Qty DoorComputePriceQty,
            t_Price DoorPriceAddMinus,
            out t_Amount OriginalTotalAmount,
            t_BigDesc DoorPriceAddMinusDesc,
            out t_Amount APPRetailUnitPrice,
            t_Float FloatPrice);

        /// <summary>
        /// This and the next read take the same InvoiceDetailID but are separate queries, one for
        /// subject data and one for computing the added price.
        /// </summary>
        DataTable getInvoiceDetailInfo4WPSubject(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID);

        DataTable getInvoiceDetailInfo4CalculateAddPrice(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID);

        /// <summary>
        /// Besides the project rows it separately hands back IsForbidEditPrice and
        /// IsShowZeroAdjustPriceItem through out arguments.
        /// </summary>
        DataTable GetProjectInfoByProjectID(
            DALExecuteArgs args,
            t_BigID ProjectID,
            out t_Bool IsForbidEditPrice,
            out t_Bool IsShowZeroAdjustPriceItem);

        /// <summary>
        /// Sets the door-info ID on an existing line;
        /// SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID looks a line up by that same kind of
        /// ID.
        /// </summary>
        void SMInvoiceDetail_UpdateWPDoorInfo(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID,
            t_BigID InvoiceDetailWPDoorInfoID);

        /// <summary>
        /// Keyed on InvoiceDetailWPSubjectID rather than InvoiceDetailID, with the retail price and
        /// amount passed in separately.
        /// </summary>
        void UpdateAPPRetail(
            DALExecuteArgs args,
            t_BigID InvoiceDetailWPSubjectID,
            t_Price APPRetailPrice,
            t_Amount APPRetailAmount
            );

        /// <summary>
        /// Stores a t_Image value against one detail line.
        /// </summary>
        void SaveWindowSerialize(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID,
            t_Image WindowSerialize);
    }
}
