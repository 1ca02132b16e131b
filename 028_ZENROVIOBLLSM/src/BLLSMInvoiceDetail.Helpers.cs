using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>Status values the detail pieces pass (numbers as the AssemblyStart-era files use them).</summary>
    internal enum e_Status : byte
    {
        Normal = 0,
        Cancel = 1,
    }

    internal enum e_DefaultInt
    {
        Zero = 0,
    }

    internal enum e_SBCBillType
    {
        /// <summary>The print bill coding: no file gives its number.</summary>
        SBC_InvoiceDetail_Print = 0,
    }

    internal enum EnumStatus : byte
    {
        /// <summary>The customer data check the edit paths make (they pass 4).</summary>
        ValidData = 4,
    }

    /// <summary>The SM DAL and BD BLL objects under the factory names BLLSMInvoiceDetail.22 calls them by.</summary>
    internal static class DALFactorySMServer
    {
        public static IDALSMInvoiceHeader GetDALSMInvoiceHeader() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader(); }
        public static IDALSMInvoiceDetail GetDALSMInvoiceDetail() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }
        public static IDALSMInvoiceDetailEX GetDALSMInvoiceDetailEX() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailEX(); }
    }

    internal static class BLLFactoryBDServer
    {
        /// <summary>BLLInvoiceHistoryPrice (BD registers it for 1006200-1006203).</summary>
        public static IBLLInvoiceHistoryPrice GetBLLInvoiceHistoryPrice() { return (IBLLInvoiceHistoryPrice)BLLHelper.RaiseGetBLLObjectEvent(1006200); }
    }

    /// <summary>Conversions the detail pieces call on cell values (row["X"].ToInt()).</summary>
    internal static class SMObjectConversions
    {
        public static int ToInt(this object value) { return Convert.ToInt32(value); }
        public static long ToLong(this object value) { return Convert.ToInt64(value); }
        public static decimal ToDecimal(this object value) { return Convert.ToDecimal(value); }
        public static byte ToTrueOrFalse(this object value) { return Convert.ToBoolean(value) ? (byte)1 : (byte)0; }
        public static byte ToByteValue(this object value) { return Convert.ToByte(value); }
        public static decimal ToDecimalValue(this object value) { return Convert.ToDecimal(value); }
    }

    /// <summary>The helpers of BLLSMInvoiceDetail that its pieces call and no piece declares: its contexts'
    /// fields from their use, and pass-throughs to the DAL and BLL methods of those names. Queries and
    /// transaction bodies that no file holds refuse.</summary>
    public partial class BLLSMInvoiceDetail
    {
        private sealed partial class BomImageSaveContext
        {
            public BLLSMInvoiceDetail InvoiceDetailOwner;
            public t_BigID InvoiceNo;
            public t_BigID InvoiceDetailId;
            public t_nUser OperatorId;
            public t_BigID ImageId;
            public t_BigID BillId;
        }

        private sealed partial class DetailState
        {
            public t_Bool codingFlag;
        }

        private sealed class PlannedInvoiceWorker
        {
            public BLLSMInvoiceDetail Owner;
            public t_BigID InvoiceId;
            public t_nUser UserId;
            public t_BigID DetailId;
            public t_BigID ProjectId;
            public t_DTSmall InStockTime;
            public t_BigID BillId;

            internal void RunPlanned(DALExecuteArgs args)
            {
                throw new NotSupportedException("Planning a sales order line is not available: its transaction is in no file.");
            }
        }

        private sealed class SNSaveContext
        {
            public BLLSMInvoiceDetail Owner;
            public t_BigID InvoiceId;
            public t_BigID DetailId;
            public t_Qty Quantity;
            public t_nDesc Description;

            internal void RunSaveSerialNumber(DALExecuteArgs args)
            {
                throw new NotSupportedException("Saving a sales order line's serial numbers is not available: its transaction is in no file.");
            }
        }

        // Construction hook; nothing in the files shows more.
        private void RegisterBllObject(object instance) { }

        /// <summary>The BOM header sync after a detail's door BOM is saved (obfuscated name in .23, plain name in
        /// .21); no file holds its body, so it does nothing.</summary>
        internal void dby(DALExecuteArgs args, t_BigID bomDoorHeaderID, t_BigID bomHeaderID) { }
        internal void SyncBOMHeader(DALExecuteArgs args, t_BigID bomDoorHeaderID, t_BigID bomHeaderID) { dby(args, bomDoorHeaderID, bomHeaderID); }

        private static object Refuse(string what)
        {
            throw new NotSupportedException(what + " is not available: no file holds it.");
        }

        internal static string UserID(DALExecuteArgs args) { return args.LoginName; }
        internal static string GetOperator(DALExecuteArgs args) { return args.LoginName; }
        internal static float ParseFloat(string text) { return float.Parse(text); }
        internal static decimal ParseDecimal(string text) { return decimal.Parse(text); }
        internal static decimal RoundDecimal(decimal value) { return Math.Round(value); }
        internal static decimal CeilingDecimal(decimal value) { return Math.Ceiling(value); }
        internal static int DecimalToInt(decimal value) { return (int)value; }
        internal static long ToInt64(object value) { return Convert.ToInt64(value); }
        internal static decimal ConvertLongToDecimal(long value) { return value; }

        private void DALArgsExecInTrans(DALExecuteArgs args, DBHelper.ExecInTransDelegate method) { ExecuteInTransaction(args, method); }
        internal static object CreateInvoiceDetailWindow() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailWindowFrame(); }

        // Pass-throughs to the DAL/BLL methods of those names.
        internal static object InvokeGetBomParmValue(object dal, object args, t_BigID bomHeaderID) { return ((IDALSMInvoiceDetail)dal).GetBOMParmValue((DALExecuteArgs)args, (dynamic)bomHeaderID); }
        internal static object InvokeGetAllParm(object dal, object args) { return ((IDALSMInvoiceDetail)dal).GetAllParm((DALExecuteArgs)args); }
        internal static object InvokeGetDoorAllParm(object dal, object args) { return ((IDALSMInvoiceDetail)dal).GetAllParm((DALExecuteArgs)args); }
        internal static object InvokeGetParmTemplate(object dal, object args) { return ((dynamic)dal).GetParmTemplate((DALExecuteArgs)args); }
        internal static object InvokeGetBillCodingRuleHeader(object rule, object args, t_BigID billClassID) { return ((IBLLBDBillCodingRule)rule).GetBDBillCodingRuleHeader((DALExecuteArgs)args, billClassID); }
        internal static void InvokeAllowProduce(object dal, object args, t_BigID invoiceDetailID, t_DTSmall time) { ((IDALSMInvoiceDetail)dal).AllowProduce2((DALExecuteArgs)args, (dynamic)invoiceDetailID, (dynamic)time); }
        internal static object InvokeGetInvoiceDetailWpDoorInfo(object dal, object args, t_BigID id) { return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailWPDoorInfo((DALExecuteArgs)args, (dynamic)id); }
        internal static object InvokeGetInvoiceDetailWpDoor(object dal, object args, t_BigID id) { return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailWPDoor((DALExecuteArgs)args, (dynamic)id); }
        internal static object InvokeGetInvoiceDetailWpDistrictFitting(object dal, object args, t_BigID id) { return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailWPDistrictFitting((DALExecuteArgs)args, (dynamic)id); }
        internal static void InvokeDeleteAllWpDoor(object dal, object args, t_BigID id) { ((IDALSMInvoiceDetail)dal).WPDelete((DALExecuteArgs)args, (dynamic)id); }
        internal static object GetBomDoorHeaderFew(object dal, object args, t_BigID id) { return ((IDALSMInvoiceDetail)dal).GetMMBOMDoorHeaderFew((DALExecuteArgs)args, id); }
        internal static object GetSmInvoiceDetailByInvoiceDetailId(object dal, object args, t_BigID sessionID, t_BigID id) { return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceDetailID((DALExecuteArgs)args, sessionID, id); }
        internal static object InvokeGetInvoiceDetailByInvoiceNo(object dal, object args, t_BigID sessionID, t_BigID invoiceNo) { return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceNoFew((DALExecuteArgs)args, sessionID, invoiceNo); }
        internal static void InvokeUpdateOutStockDescription(object dal, object args, params object[] values) { ((dynamic)dal).OutStockDescription_Update((DALExecuteArgs)args, (dynamic)values[0], (dynamic)values[1], (dynamic)values[2], (dynamic)values[3]); }
        internal static void InvokeAutoCompleteHeader(object dal, object args, t_BigID invoiceNo, t_Bool isCompleted) { ((IDALSMInvoiceHeader)dal).AutoComplete((DALExecuteArgs)args, invoiceNo, isCompleted); }
        internal static void InvokeVerifyInvoiceStatus(object dal, object args, t_BigID sessionID, t_BigID invoiceNo) { ((IDALSMInvoiceHeader)dal).VerifyStatus((DALExecuteArgs)args, sessionID, invoiceNo); }
        internal static void InvokeVerifyBillUpdateStatus(object bill, object args, t_BigID sessionID, t_nUser loginName, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_VerifyUpdateStatus((DALExecuteArgs)args, sessionID, loginName, billVersionDone, approveStatus, isCompleted, isCanceled);
        }
        internal static void DeleteAllProductionByInvoiceDetail(object process, object args, t_BigID invoiceDetailID) { ((ZENROVIO.IBLLPT.IBLLPTProductionProcess)process).DeleteAllByInvoiceDetailID((DALExecuteArgs)args, invoiceDetailID); }
        /// <summary>IDALSMInvoiceDetail.Update: the detail update passes its 36 values in that method's order.</summary>
        internal static void UpdateInvoiceDetail(object dal, object args, params object[] v)
        {
            ((IDALSMInvoiceDetail)dal).Update((DALExecuteArgs)args, (t_BigID)v[0], (t_nUser)v[1], (t_BigID)v[2], (t_BigID)v[3], (t_BigID)v[4], (t_BigID)v[5], (t_BigID)v[6],
                (t_BigDesc)v[7], (t_BigDesc)v[8], (t_Qty)v[9], (t_Qty)v[10], (t_Qty)v[11], (t_nDesc)v[12], (t_nDesc)v[13], (t_nDesc)v[14], (t_Price)v[15], (t_Amount)v[16],
                (t_Amount)v[17], (t_Float)v[18], (t_Qty)v[19], (t_Qty)v[20], (t_Price)v[21], (t_Price)v[22], (t_Bool)v[23], (t_nText)v[24], (t_Amount)v[25], (t_Qty)v[26],
                (t_Float)v[27], (t_nDesc)v[28], (t_Desc)v[29], (t_Price)v[30], (t_Price)v[31], (t_Bool)v[32], (t_Status)v[33], (t_BigID)v[34], (t_ID)v[35]);
        }
        internal static void UpdateWPDoorInfo(object dal, object args, t_BigID invoiceDetailID, t_BigID doorInfoID) { ((dynamic)dal).SMInvoiceDetail_UpdateWPDoorInfo((DALExecuteArgs)args, invoiceDetailID, doorInfoID); }
        internal static void UpdateWpDoorInfo(object dal, object args, t_BigID invoiceDetailID, t_BigID doorInfoID) { ((dynamic)dal).SMInvoiceDetail_UpdateWPDoorInfo((DALExecuteArgs)args, invoiceDetailID, doorInfoID); }
        internal static void UpdateWpDoorInfoDetail(object dal, object args, params object[] values) { Refuse("Updating a door's info details"); }
        internal static void UpdateRepairInfo2(object dal, object args, t_BigID id, t_nDesc reason, t_Status principal, t_Price price) { ((dynamic)dal).UpdateRepairInfo((DALExecuteArgs)args, id, reason, principal, price); }
        internal static void InsertRepairInfo2(object dal, object args, t_BigID id, t_nDesc reason, t_Status principal, t_BigID other, t_nDesc desc, t_Price price) { ((dynamic)dal).InsertRepairInfo((DALExecuteArgs)args, id, reason, principal, other, desc, price); }
        internal static void DeleteBomParmValueList(object dal, object args, t_BigID bomHeaderID, t_BigID key) { ((dynamic)dal).MMBOMHeaderParmValueList_Delete((DALExecuteArgs)args, bomHeaderID, key); }
        internal static void MMBOMHeaderParmValueListDelete(object dal, object args, t_BigID bomHeaderID, t_BigID key) { ((dynamic)dal).MMBOMHeaderParmValueList_Delete((DALExecuteArgs)args, bomHeaderID, key); }
        internal static void InsertBomParmValueList(object dal, object args, params object[] values) { ((dynamic)dal).MMBOMHeaderParmValueList_Insert((DALExecuteArgs)args, (dynamic)values[0], (dynamic)values[1], (dynamic)values[2], (dynamic)values[3], (dynamic)values[4]); }
        internal static void MMBOMHeaderParmValueListInsert(object dal, object args, params object[] values) { ((dynamic)dal).MMBOMHeaderParmValueList_Insert((DALExecuteArgs)args, (dynamic)values[0], (dynamic)values[1], (dynamic)values[2], (dynamic)values[3], (dynamic)values[4]); }
        internal static void UpdateFinishProductUsedQty(object dal, object args, t_BigID id, t_Qty qty) { ((IDALSMInvoiceDetailEX)dal).DALSMInvoiceDetailEX_UpdateFinishProductUsedQty((DALExecuteArgs)args, (dynamic)id, (dynamic)qty); }
        internal static void UpdateFinishProductInvoiceDetailId(object dal, object args, t_BigID id, t_BigID finishId) { ((IDALSMInvoiceDetailEX)dal).DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID((DALExecuteArgs)args, (dynamic)id, (dynamic)finishId); }
        internal static void DeductInvoiceQty2(object dal, object args, t_BigID a, t_Qty qty, t_BigID b, t_BigID c) { ((dynamic)dal).DeductInvoiceQty((DALExecuteArgs)args, a, qty, b, c); }
        internal static void DeductInvoiceQty3(object dal, object args, t_BigID a, t_Qty qty, t_BigID b, t_BigID c) { ((dynamic)dal).DeductInvoiceQty((DALExecuteArgs)args, a, qty, b, c); }
        internal static void ModifyHistoryPrice2(object bll, object args, t_BigID invoiceDetailID) { ((IBLLInvoiceHistoryPrice)bll).ModifyHistoryPrice((DALExecuteArgs)args, invoiceDetailID); }
        internal static void ModifyHistoryPrice3(object bll, object args, t_BigID invoiceDetailID) { ((IBLLInvoiceHistoryPrice)bll).ModifyHistoryPrice((DALExecuteArgs)args, invoiceDetailID); }
        internal static bool VerifyDetailCodingExists(object dal, object args, t_BigID id, t_Desc coding) { return ((IDALSMInvoiceDetail)dal).VerfiyDetailCodingIsExists((DALExecuteArgs)args, id, coding); }
        internal static void UpdateDetailIndex2(object dal, object args, t_BigID invoiceNo, t_ID index) { ((dynamic)dal).UpdateDetailIndex((DALExecuteArgs)args, invoiceNo, index); }
        internal static void InvokeUpdateInvoiceCode(object dal, object args, t_BigID id, t_nDesc code) { ((dynamic)dal).UpdateInvoiceCode((DALExecuteArgs)args, id, code); }
        internal static void UpdateDetailCoding2(object dal, object args, t_BigID id, t_Desc coding) { ((dynamic)dal).UpdateDetailCoding((DALExecuteArgs)args, id, coding); }
        internal static void UpdateHeaderAmount2(object dal, object args, t_BigID invoiceNo) { ((dynamic)dal).UpdateHeaderAmount((DALExecuteArgs)args, invoiceNo); }
        internal static void CopyMMBOMDoorDetailCustomer2(object dal, object args, t_BigID a, t_BigID b) { ((dynamic)dal).CopyMMBOMDoorDetailCustomer((DALExecuteArgs)args, a, b); }
        internal static void UpdateAppOrderDetail(object dal, object args, t_BigID a, t_BigID b, t_BigID c) { ((dynamic)dal).SMInvoiceDetail_UpdateAppOrderDetail((DALExecuteArgs)args, a, b, c); }
        internal static object InvokeGetAllUsedParm(object dal, object args) { return ((dynamic)dal).GetAllUsedParm((DALExecuteArgs)args); }
        internal static object InvokeGetMmBomHeaderParmValue(object dal, object args, t_nDesc bomHeaderIDs) { return ((dynamic)dal).GetMMBOMHeaderParmValueByBOM((DALExecuteArgs)args, bomHeaderIDs); }

        // Queries and updates no file holds.
        internal static object IfNewOriginalBillPrice(params object[] values) { return Refuse("Recording a line's original bill price"); }
        internal static object InvokeGetInvoiceDetailByCustomBrand(params object[] values) { return Refuse("Finding sales order lines by production number"); }
        internal static object InvokeGetInvoiceDetailWpDistrict(params object[] values) { return Refuse("A door's districts"); }
        internal static object InvokeSaveInvoiceDetailWpDoorInfo(params object[] values) { return Refuse("Saving a door's glass and gauze counts"); }
        internal static object InvokeGetAppPicture(params object[] values) { return Refuse("A door's app picture"); }
        internal static object InvokeSaveImageForBillDetail(params object[] values) { return Refuse("Saving a line's picture"); }
        internal static object InvokeUpdateInStockTime(params object[] values) { return Refuse("Updating a line's in-stock time"); }
        internal static object InvokeGetInvoiceDetailWpSubject(params object[] values) { return Refuse("A line's costing subjects"); }
        internal static object InvokeUpdateDoorPriceAddMinusDesc(params object[] values) { return Refuse("Updating a line's price adjustment text"); }
        internal static object InvokeGetBillNew(params object[] values) { return Refuse("The bill record of a sales order"); }
        internal static object InvokeCloseDetail(params object[] values) { return Refuse("Closing a sales order line"); }
        internal static object InvokeUnCloseDetail(params object[] values) { return Refuse("Re-opening a sales order line"); }
        internal static object InvokeModifyExInvoiceDetail(params object[] values) { return Refuse("Changing a line's extra field"); }
        internal static object InvokeCancelAllOutStock(params object[] values) { return Refuse("Cancelling a line's out-stock"); }
        internal static object InvokePrintSn(params object[] values) { return Refuse("Printing a line's serial numbers"); }
    }

    /// <summary>Members the detail pieces call under names the interfaces do not hold (see SMOtherNames).</summary>
    internal static class SMDetailOtherNames
    {
        public static DataTable GetTable(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable GetSingle(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable GetSingle(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo) { return dal.GetSMInvoiceHeader(args, invoiceNo); }
        public static DataTable SMInvoiceHeader_Get(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo) { return dal.GetSMInvoiceHeader(args, invoiceNo); }
        public static DataTable GetRWForUpdate(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable SMInvoiceDetail_Get(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable GetInvoiceDetailByInvoiceDetailID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable GetInvoiceDetailByInvoiceDetailID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, new t_BigID(), invoiceDetailID); }
        public static DataTable GetInvoiceDetailByInvoiceNo(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo) { return dal.GetSMInvoiceDetailByInvoiceNoFew(args, sessionID, invoiceNo); }
        public static DataTable Get_InvoiceDetailByInvoiceNo(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo) { return dal.GetSMInvoiceDetailByInvoiceNoFew(args, sessionID, invoiceNo); }
        public static DataTable SMInvoiceDetail_GetByInvoiceID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo) { return dal.GetSMInvoiceDetailByInvoiceNoFew(args, sessionID, invoiceNo); }
        public static DataTable SMInvoiceDetail_GetWPDoorInfo(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID doorInfoID) { return ((dynamic)dal).GetSMInvoiceDetailWPDoorInfo(args, doorInfoID); }
        public static DataTable SMInvoiceDetail_GetDoorInfoByWPDoorInfoID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID doorInfoID) { return ((dynamic)dal).GetSMInvoiceDetailWPDoor(args, doorInfoID); }
        public static DataTable SMInvoiceDetail_GetFittingByWPDoorInfoID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID doorInfoID) { return ((dynamic)dal).GetSMInvoiceDetailWPDistrictFitting(args, doorInfoID); }
        public static DataTable SMInvoiceDetail_GetDistrictByWPDoorInfoID(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID doorInfoID) { throw new NotSupportedException("A door's districts are not available: no query for them exists."); }
        public static void UnAllowProduceBill(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID invoiceDetailID) { ((dynamic)dal).UnAllowProduce2(args, invoiceDetailID); }
        public static void OutStock4Simple(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("The simple out-stock of a line is not available: no statement for it exists."); }
        public static void SMInvoiceDetailPlane_Save(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Saving a line's plane pictures is not available: no statement for it exists."); }
        public static void SMInvoiceDetail_SetItemOutStock(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Setting a line's item out-stock is not available: no statement for it exists."); }
        public static void SMInvoiceDetail_UnSetItemOutStock(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Reversing a line's item out-stock is not available: no statement for it exists."); }
        public static void UpdateState(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Updating a line's state in this form is not available: no statement for it exists."); }
        public static void UnInStockByInvoiceNo(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Reversing an order's in-stock is not available: no statement for it exists."); }
        public static DataTable GetInvoiceBychildbom(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID invoiceDetailID) { throw new NotSupportedException("A line's child BOMs are not available: no query for them exists."); }
        public static DataTable GetInvoiceOutStocksByInvoiceDetailID(this IDALSMInvoiceOutStockDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.DALSMinvoiceOutStockDetail_GetByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static void Delete(this IBLLMMBOMHeaderAndPram bll, DALExecuteArgs args, t_BigID sessionID, t_nUser loginName, t_BigID bomHeaderID) { ((ZENROVIO.BLLMM.BLLMMBOMHeaderAndPram)bll).Delete(args, sessionID, loginName, bomHeaderID); }
        public static void CheckOperateType(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType) { permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType); }
        public static void IsValid(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType) { permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType); }
        public static void Verify(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType) { permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType); }
        public static void VerifyPermissionByWhere(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType) { permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType); }
        public static void IsInPermissionCustomerDataOfUser(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType) { permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType); }
        public static void FleshInvDetailByInvDetailID(this IBLLAutoFlesh autoFlesh, DALExecuteArgs args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType) { autoFlesh.StartReFlesh(args, invoiceNo, invoiceDetailID, fleshType); }
        public static void AutoFleshInvoiceDetailCloseOrOpen(this IBLLAutoFlesh autoFlesh, DALExecuteArgs args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType) { autoFlesh.StartReFlesh(args, invoiceNo, invoiceDetailID, fleshType); }
        public static void CancelInfo(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Cancelling a line's info is not available: no statement for it exists."); }
        public static void Update_OITEMQTY(this IDALSMInvoiceDetail dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Updating a line's item quantity in this form is not available: no statement for it exists."); }
        public static DataTable GetBillCodingByID(this IBLLBDBillCoding billCoding, DALExecuteArgs args, t_ID billClassID) { throw new NotSupportedException("A bill coding by id is not available: no file holds it."); }
    }
}

namespace Bootstrap
{
    /// <summary>The start-up hook two detail pieces call; nothing in the files shows more.</summary>
    internal static class BootstrapHelper
    {
        public static void DoNothing() { }
    }
}
