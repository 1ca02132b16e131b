/*
 * Declares the business-layer contract for invoice detail rows, covering writes, deletion, coding,
 * planning, stock in and out, and door information. Every method takes a DALExecuteArgs first and
 * returns void, so any value handed back travels through out or ref parameters. Single rows are
 * addressed by InvoiceDetailID, whole invoices by InvoiceNo, and most calls also carry a
 * SessionID. Insert hands back the InvoiceDetailID that the other per-row methods take as input.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSM
{
    /// <summary>
    /// 提供接口IBLLSMInvoiceDetail的定义
    /// </summary>
    public interface IBLLSMInvoiceDetail
    {
        /// <summary>
        /// Because they are out parameters, InvoiceDetailID, BOMHeaderID, OriginalBillPrice,
        /// OriginalTotalAmount, OriginalDiscountAmount and InvoiceSNCode must be assigned before
        /// Insert returns. DoorComputePriceQty, CustomBrand, DetailIndex and
        /// InvoiceDetailWPDoorInfoID are ref, so the caller supplies a starting value and may get a
        /// different one back. Of the two write methods, only Insert takes RepairInvoiceDetailID,
        /// RepairDetailCoding, FinishProductInvoiceDetailID, AppOrderDetailID and
        /// AppOrderDetailTempID.
        /// </summary>
        void Insert(DALExecuteArgs args,
                    t_BigID SessionID,
                    t_nUser LoginName,
                    t_BigID InvoiceNo,
                    out t_BigID InvoiceDetailID,
                    out t_BigID BOMHeaderID,
                    t_BigID BOMDoorHeaderID,
                    t_BigID ItemNCodeID,
                    t_Qty InvoiceQty,
                    t_Price DoorPricePolicy,
                    ref t_Qty DoorComputePriceQty,
                    t_Price DoorPriceAddMinus,
                    t_Float DiscountRate,
                    out t_Price OriginalBillPrice,
                    out t_Amount OriginalTotalAmount,
                    out t_Amount OriginalDiscountAmount,
                    t_BigDesc Description,
                    t_BigDesc DoorPriceAddMinusDesc,
                    t_nDesc BOMParmCode,
                    t_nDesc BOMDoorParmValue,
                    t_nDesc BOMDoorParmIsVerifyStr,
                    t_Bool IsNeedUpdateBOMDoor,
                    t_Bool IsSpecial,
                    t_Amount DoorPriceAdjust,
                    t_Float MeterialDiscountRate,
                    t_Qty SNQty,
                    t_Desc UOM,
                    t_Price RoundAmount,
                    t_Price RoundPrice,
                    ref t_nDesc CustomBrand,
                    t_nDesc RepairResion,
                    t_Status RepairPrincipal,
                    t_BigID RepairInvoiceDetailID,
                    t_nDesc RepairDetailCoding,
                    t_Price RepairPrice,
                    t_Bool IsCustomDoor,
                    out t_nDesc InvoiceSNCode,
                    t_BigID FinishProductInvoiceDetailID,
                    t_Status DimensionType,
                    t_BigID BOMDoorStructHeaderID,
                    t_Table DTWPDoorInfo,
                    t_Object ParmValueList,
                    ref t_ID DetailIndex,
                    ref t_BigID InvoiceDetailWPDoorInfoID,
                    t_BigID AppOrderDetailID,
                    t_BigID AppOrderDetailTempID);

        /// <summary>
        /// Update takes InvoiceDetailID as input, where Insert returns it. BOMHeaderID,
        /// OriginalBillPrice and OriginalTotalAmount are ref here rather than out, so callers must
        /// pass current values, while CustomBrand and DetailIndex become plain inputs. It adds
        /// IsIngoreModify, ItemType and an out FactDoorComputePriceQty next to the ref
        /// DoorComputePriceQty, and drops InvoiceSNCode.
        /// </summary>
        void Update(DALExecuteArgs args,
                    t_BigID SessionID,
                    t_nUser LoginName,
                    t_BigID InvoiceNo,
                    t_BigID InvoiceDetailID,
                    ref t_BigID BOMHeaderID,
                    t_BigID BOMDoorHeaderID,
                    t_BigID ItemNCodeID,
                    t_Qty InvoiceQty,
                    t_Price DoorPricePolicy,
                    ref t_Qty DoorComputePriceQty,
                    t_Price DoorPriceAddMinus,
                    t_Float DiscountRate,
                    ref t_Price OriginalBillPrice,
                    ref t_Amount OriginalTotalAmount,
                    out t_Amount OriginalDiscountAmount,
                    t_BigDesc Description,
                    t_BigDesc DoorPriceAddMinusDesc,
                    t_nDesc BOMParmCode,
                    t_nDesc BOMDoorParmValue,
                    t_nDesc BOMDoorParmIsVerifyStr,
                    t_Bool IsNeedUpdateBOMDoor,
                    t_Bool IsSpecial,
                    t_Amount DoorPriceAdjust,
                    out t_Qty FactDoorComputePriceQty,
                    t_Float MeterialDiscountRate,
                    t_Bool IsIngoreModify,
                    t_Qty SNQty,
                    t_Desc UOM,
                    t_Price RoundAmount,
                    t_Price RoundPrice,
                    t_nDesc CustomBrand,
                    t_nDesc RepairResion,
                    t_Status RepairPrincipal,                    
                    t_Price RepairPrice,
                    t_Bool IsCustomDoor,
                    t_Status ItemType,
                    t_Status DimensionType,
                    t_BigID BOMDoorStructHeaderID,
                    t_Table DTWPDoorInfo,
                    t_Object ParmValueList,
                    t_ID DetailIndex,                    
                    ref t_BigID InvoiceDetailWPDoorInfoID);
        
        /// <summary>
        /// Addresses one row by InvoiceDetailID with an IsWebOrder flag and, unlike Insert and
        /// Update, takes no login name.
        /// </summary>
        void Delete(DALExecuteArgs args,
                    t_BigID SessionID,
                    t_BigID InvoiceDetailID,
                    t_Bool IsWebOrder);
        
        /// <summary>
        /// Works at invoice level, taking only InvoiceNo and no detail ID.
        /// </summary>
        void MakeDetailCoding(DALExecuteArgs args,
                              t_BigID InvoiceNo);
        
        /// <summary>
        /// Besides the detail ID, takes a LockerID and login name, plus the SNQty and PlannedTime
        /// that UnPlanned lacks.
        /// </summary>
        void Planned(DALExecuteArgs args,
                     t_BigID SessionID,
                     t_nUser LoginName,
                     t_BigID LockerID,
                     t_BigID InvoiceDetailID,
                     t_Qty SNQty,
                     t_DTSmall PlannedTime);
        
        /// <summary>
        /// Takes the same session, login, locker and detail arguments as Planned, without a
        /// quantity or time.
        /// </summary>
        void UnPlanned(DALExecuteArgs  args,
                       t_BigID SessionID,
                       t_nUser LoginName,
                       t_BigID LockerID,
                       t_BigID InvoiceDetailID);
        
        /// <summary>
        /// Receives three separate flags, IsUnInStock, IsPartInStock and IsInStocked, with
        /// CurrentInStockedQty; nothing in the signature restricts which flag combinations a caller
        /// may pass.
        /// </summary>
        void InStock(DALExecuteArgs args,
                     t_BigID SessionID,
                     t_BigID InvoiceDetailID,
                     t_Bool  IsUnInStock,
                     t_Bool IsPartInStock,
                     t_Bool IsInStocked,
                     t_Qty CurrentInStockedQty);
        
        /// <summary>
        /// Mirrors InStock with IsUnOutStock, IsPartOutStock, IsOutStocked and OutStockFactQty.
        /// </summary>
        void OutStock(DALExecuteArgs args,
                      t_BigID SessionID,                      
                      t_BigID InvoiceDetailID,
                      t_Bool  IsUnOutStock,
                      t_Bool IsPartOutStock,
                      t_Bool IsOutStocked,                      
                      t_Qty OutStockFactQty);
        
        /// <summary>
        /// Takes a total CurrentOutStockPlanQty plus one t_Qty for each of seven categories, Fram,
        /// Fan, Glass, Board, Waist, Fitting and Other, and a planning time.
        /// </summary>
        void OutStockPlan(DALExecuteArgs args,
                          t_BigID SessionID,
                          t_BigID InvoiceDetailID,
                          t_Qty CurrentOutStockPlanQty,
                          t_Qty CurrentFramOutStockPlanQty,
                          t_Qty CurrentFanOutStockPlanQty,
                          t_Qty CurrentGlassOutStockPlanQty,
                          t_Qty CurrentBoardOutStockPlanQty,
                          t_Qty CurrentWaistOutStockPlanQty,
                          t_Qty CurrentFittingOutStockPlanQty,
                          t_Qty CurrentOtherOutStockPlanQty,
                          t_DTSmall OutStockPlanTime);
        
        /// <summary>
        /// Same shape as OutStockPlan with Fact quantities; its time parameter is also named
        /// OutStockPlanTime.
        /// </summary>
        void OutStockFact(DALExecuteArgs args,
                          t_BigID SessionID,
                          t_BigID InvoiceDetailID,
                          t_Qty CurrentOutStockFactQty,
                          t_Qty CurrentFramOutStockFactQty,
                          t_Qty CurrentFanOutStockFactQty,
                          t_Qty CurrentGlassOutStockFactQty,
                          t_Qty CurrentBoardOutStockFactQty,
                          t_Qty CurrentWaistOutStockFactQty,
                          t_Qty CurrentFittingOutStockFactQty,
                          t_Qty CurrentOtherOutStockFactQty,
                          t_DTSmall OutStockPlanTime);
       
        /// <summary>
        /// Has exactly OutStock's parameter list, so the signature alone does not tell the two
        /// apart.
        /// </summary>
        void OutStock_Inner(DALExecuteArgs args,
                            t_BigID SessionID,                            
                            t_BigID InvoiceDetailID,
                            t_Bool  IsUnOutStock,
                            t_Bool IsPartOutStock,
                            t_Bool IsOutStocked,                            
                            t_Qty OutStockFactQty);
        
        /// <summary>
        /// Takes no SessionID and no total, only the seven per-category quantities, typed t_ID
        /// rather than the t_Qty used by OutStockPlan and OutStockFact.
        /// </summary>
        void UnOutStockFact(DALExecuteArgs args,
                            t_BigID InvoiceDetailID,
                            t_ID CurrentFramOutStockQty,
                            t_ID CurrentFanOutStockQty,
                            t_ID CurrentGlassOutStockQty,
                            t_ID CurrentBoardOutStockQty,
                            t_ID CurrentWaistOutStockQty,
                            t_ID CurrentFittingOutStockQty,
                            t_ID CurrentOtherOutStockQty);
        
        /// <summary>
        /// Shares UnOutStockFact's parameter list exactly.
        /// </summary>
        void UnOutStockPlan(DALExecuteArgs args, t_BigID InvoiceDetailID,
                            t_ID CurrentFramOutStockQty,
                            t_ID CurrentFanOutStockQty,
                            t_ID CurrentGlassOutStockQty,
                            t_ID CurrentBoardOutStockQty,
                            t_ID CurrentWaistOutStockQty,
                            t_ID CurrentFittingOutStockQty,
                            t_ID CurrentOtherOutStockQty);        
        
        /// <summary>
        /// Takes the door data as a t_Table and InvoiceDetailWPDoorInfoID by ref, the same pair
        /// that Insert and Update carry, so the caller's ID value may be replaced.
        /// </summary>
        void SaveSMInvoiceDetailWPDoorInfo(DALExecuteArgs args,
                                  t_BigID SessionID,
                                  t_nUser LoginName,
                                  t_BigID InvoiceDetailID,
                                  ref t_BigID InvoiceDetailWPDoorInfoID,
                                  t_Table DTWPDoorInfo);

        /// <summary>
        /// Both IDs are plain inputs and there is no out parameter, so nothing comes back to the
        /// caller through the signature.
        /// </summary>
        void SMInvoiceDetail_GetWPDoorInfo(DALExecuteArgs args,
                                           t_BigID InvoiceDetailID,
                                           t_BigID InvoiceDetailWPDoorInfoID,
                                           t_Bool IsReadGlassImage);
        
        /// <summary>
        /// Same name and signature as IBLLSMInvoiceHeader.BillAutoComplete, keyed only by
        /// InvoiceNo.
        /// </summary>
        void BillAutoComplete(DALExecuteArgs args,
                              t_BigID InvoiceNo);       
    }
}
