/*
 * Business-layer object for invoice detail rows. The constructor wires up data-access objects and
 * sibling business objects, and OnGetSPTypeMethod maps numeric operation codes to method-name
 * strings. Planned and SaveSN each run one operation on a single detail row, and both follow the
 * same path: read the detail row by its ID, check the user's modify permission on its customer,
 * reject a bill that is under modification or closed, read the SMInvoiceDetailInOutStockType
 * config, then pass a prepared worker or context object to RunInTransaction. All validation
 * happens before the transaction starts, so a rejected request throws without running the
 * transactional delegate. Planned also calls StartAutoFlesh after the transaction returns.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALPT;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        /// <summary>
        /// These collaborators are shared by the operations below and assigned once in the
        /// constructor; because the fields are public, callers can still replace them after
        /// construction.
        /// </summary>
        public IDALSMInvoiceDetail mSMInvoiceDetail = null;
        public IDALSMInvoiceHeader mSMInvoiceHeader = null;
        public IBLLMMBOMHeaderAndPram mMMBOMHeader = null;
        public IBLLBDBill mBDBill = null;
        public IBLLInvoiceHistoryPrice mInvoiceHistoryPrice = null;
        public IBLLSBConfig mSBConfig = null;
        public IBLLBDNCode mIBLLBDNCode = null;
        public IBLLSMInvoiceDetailHistory mIBLLSMInvoiceDetailHistory = null;
        public IDALSMInvoiceDetailHistory mSMInvoiceDetailHistory = null;

        public IBLLSMModifyBillHeader mIBLLSMModifyBillHeader = null;
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData = null;
        public IBLLBDBillCodingRule mBDBillCodingRule = null;
        public IBLLAutoFlesh mBLLAutoFlesh = null;
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX = null;
        public IDALSMInvoiceAdjustPriceItem mSMInvoiceAdjustPriceItem = null;
        public IDALSMInvoiceFromFinishProduct mSMInvoiceFromFinishProduct = null;
        public IDALSMInvoiceDetailSN mSMInvoiceDetailSN = null;
        /// <summary>
        /// Unlike its neighbours this field is private, so only code inside this class can reach
        /// this data-access object.
        /// </summary>
        private IDALSMInvoiceDetailWPDistrictFittingItem wpDistrictFittingItemDal=null;
        public IBLLBDBillCoding mBDBillCoding = null;
        public IDALPTProductionProcess mDALPTProductionProcess = null;
        public IDALSMInvoiceOutStockDetail mSMInvoiceOutStockDetail = null;
        public BLLSMInvoiceDetail()
        {
            // The data layer is initialised and this instance registered before any data-access
            // object is created or any business object is looked up.
            InitializeDataLayer();
            RegisterBllObject(this);
            // Each factory result is cast to its interface, so a factory that returns an
            // incompatible object makes construction fail with InvalidCastException rather than
            // failing in a later call.
            mSMInvoiceDetail = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            mSMInvoiceHeader = (IDALSMInvoiceHeader)CreateInvoiceHeaderDal();
            mSMInvoiceDetailEX = (IDALSMInvoiceDetailEX)CreateInvoiceDetailExDal();
            mSMInvoiceAdjustPriceItem = (IDALSMInvoiceAdjustPriceItem)CreateInvoiceAdjustPriceItemDal();
            mSMInvoiceFromFinishProduct = (IDALSMInvoiceFromFinishProduct)CreateInvoiceFromFinishProductDal();
            // Business objects are fetched by numeric key through GetBLL and cast to the interface
            // that each field expects.
            mMMBOMHeader = (IBLLMMBOMHeaderAndPram)this.GetBLL(1000101);
            mBDBill = (IBLLBDBill)GetBLL(1009900);
            mSBConfig = (IBLLSBConfig)GetBLL(1009802);
            mInvoiceHistoryPrice = (IBLLInvoiceHistoryPrice)GetBLL(1006200);
            mIBLLBDNCode = (IBLLBDNCode)GetBLL(1001700);
            mIBLLSMModifyBillHeader = (IBLLSMModifyBillHeader)GetBLL(1009901);
            mIBLLSMInvoiceDetailHistory = (IBLLSMInvoiceDetailHistory)GetBLL(1009910);
            mSMInvoiceDetailHistory = (IDALSMInvoiceDetailHistory)CreateInvoiceDetailHistoryDal();
            mSBPermissionCustomerData = (IBLLSBPermissionCustomerData)GetBLL(1010700);
            mBDBillCodingRule = (IBLLBDBillCodingRule)GetBLL(39500);
            mBLLAutoFlesh = (IBLLAutoFlesh)GetBLL(1010050);
            mSMInvoiceDetailSN = (IDALSMInvoiceDetailSN)CreateInvoiceDetailSnDal();
            wpDistrictFittingItemDal = (IDALSMInvoiceDetailWPDistrictFittingItem)CreateInvoiceDetailDistrictFittingDal();
            mBDBillCoding = (IBLLBDBillCoding)GetBLL(39401);
            mDALPTProductionProcess = (IDALPTProductionProcess)CreatePtProductionProcessDal();
            mSMInvoiceOutStockDetail = (IDALSMInvoiceOutStockDetail)CreateInvoiceOutStockDetailDal();
        }
        /// <summary>
        /// Turns an operation-type code into the method name used for it. Codes whose case only
        /// breaks, and any code not listed, yield the empty string; for example SPType_Instock
        /// gives "InStock", while SPType_Save gives "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // This starting value is what gets returned when a case breaks without assigning a
            // name.
            string usp = "";
            switch (iSPType)
            {
                #region common

                case (int)SPType.SPType_Insert:
                    usp = "Insert";
                    break;
                case (int)SPType.SMInvoiceDetail_SPType_Update:
                    usp = "Update";
                    break;
                case (int)SPType.SMInvoiceDetail_SPType_Delete:
                    usp = "Delete";
                    break;
                case (int)SPType.SPType_Save:
                    break;
                case (int)SPType.SPType_AutoSave:
                    break;
                case (int)SPType.SPType_Approve:
                    break;
                case (int)SPType.SPType_UtterAudit:
                    break;
                case (int)SPType.SPType_Audit:
                    break;
                case (int)SPType.SPType_CancelAudit:
                    break;
                case (int)SPType.SPType_AutoCreate:
                    break;
                case (int)SPType.SPType_Create:
                    break;
                case (int)SPType.SPType_AutoSubmit:
                    break;
                case (int)SPType.SPType_UtterAbandon:
                    break;
                case (int)SPType.SPType_Abandon:
                    break;
                case (int)SPType.SPType_AutoBalance:
                    break;
                case (int)SPType.SPType_Balance:
                    break;
                case (int)SPType.SPType_Close:
                    break;
                case (int)SPType.SPType_UnClose:
                    break;
                case (int)SPType.SPType_Instock:
                    usp = "InStock";
                    break;
                case (int)SPType.SPType_UnInstock:
                    usp = "UnInStock";
                    break;
                case (int)SPType.SPType_SubmitBusinessBossApproval:
                    break;
                case (int)SPType.SPType_SubmitFinancialBossApproval:
                    break;
                case (int)SPType.SPType_StartBusinessBossApproval:
                    break;
                case (int)SPType.SPType_StartFinancialBossApproval:
                    break;
                case (int)SPType.SPType_Invalid:
                    break;
                case (int)SPType.SPType_Pass:
                    break;
                case (int)SPType.SPType_Unpass:
                    break;
                case (int)SPType.SPType_Lock:
                    break;
                case (int)SPType.SPType_UnLock:
                    break;
                #endregion common

                case (int)SPType.SPType_OutStock:
                    usp = "OutStock";
                    break;
                case (int)SPType.SPType_UnOutStock:
                    usp = "UnOutStock";
                    break;
                case (int)SPType.SPType_UnOutStockByStep:
                    usp = "UnOutStockByStep";
                    break;
                case (int)SPType.SPType_BuildCustomBrand:
                    usp = "BuildCustomBrand";
                    break;
                case (int)SPType.SPType_OutStock4Simple:
                    usp = "OutStock4Simple";
                    break;
                case (int)SPType.SPType_CopyDetail:
                    usp = "CopyDetail";
                    break;
                case (int)SPType.SPType_UnPlanned:
                    usp = "UnPlanned";
                    break;
                case (int)SPType.SPType_PlannedByStep:
                    break;
                case (int)SPType.SPType_OutStockFact:
                    usp = "OutStockFact";
                    break;
                case (int)SPType.SPType_OutStockPlan:
                    usp = "OutStockPlan";
                    break;
                case (int)SPType.SPType_EXInvoiceDetailModify:
                    usp = "EXInvoiceDetailModify";
                    break;
                case (int)SPType.SPType_UnPlannedByInvoiceNo:
                    usp = "UnPlannedByInvoiceNo";
                    break;
                case (int)SPType.SPType_OutStockDescription_Update:
                    usp = "OutStockDescription_Update";
                    break;
                case (int)SPType.SPType_UnOutStockByInvoiceNo:
                    usp = "UnOutStockByInvoiceNo";
                    break;
                case (int)SPType.SPType_CancelAllOutStock:
                    usp = "CancelAllOutStock";
                    break;
                case (int)SPType.SPType_SaveSMInvoiceDetailProject:
                    usp = "SaveSMInvoiceDetailProject";
                    break;
                case (int)SPType.SPType_InStockByInvoiceNo:
                    break;
                case (int)SPType.SPType_UnInStockByInvoiceNo:
                    usp = "UnInStockByInvoiceNo";
                    break;
                case (int)SPType.SPType_DirectOutStock:
                    usp = "DirectOutStock";
                    break;
                case (int)SPType.SPType_AllowProduceBill:
                    usp = "AllowProduceBill";
                    break;
                case (int)SPType.SPType_UnAllowProduceBill:
                    usp = "UnAllowProduceBill";
                    break;
                case (int)SPType.SPType_SaveSN:
                    usp = "SaveSN";
                    break;
                case (int)SPType.SPType_MMBOMDoorParmGetTable:
                    usp = "MMBOMDoorParmGetTable";
                    break;
                case (int)SPType.SPType_SNPrint:
                    usp = "SNPrint";
                    break;
                case (int)SPType.SPType_DetailClose:
                    usp = "DetailClose";
                    break;
                case (int)SPType.SPType_DetailUnClose:
                    usp = "DetailUnClose";
                    break;
                case (int)SPType.SPType_SMInvoiceDetailWPDoorInfo_Update:
                    usp = "SMInvoiceDetailWPDoorInfo_Update";
                    break;
                case (int)SPType.SPType_UpdateParmsOnly:
                    usp = "UpdateParmsOnly";

                    break;
                case (int)SPType.SPType_SMInvoiceDetail_GetWPDoorInfo:
                    usp = "SMInvoiceDetail_GetWPDoorInfo";
                    break;
                case (int)SPType.SPType_CancelModify:
                    usp = "CancelModify";
                    break;
                case (int)SPType.SPType_ApplyModify://修改申请
                    usp = "ApplyModify";
                    break;
                case (int)SPType.SPType_GetModifyDiff://获取修改差异
                    usp = "GetModifyDiff";
                    break;
                case (int)SPType.SPType_CancelApplyModify://撤销修改申请
                    usp = "CancelApplyModify";
                    break;
                case (int)SPType.SPType_BeginModify://开始修改
                    usp = "BeginModify";
                    break;
                case (int)SPType.SPType_Modified://完成修改
                    break;
                case (int)SPType.SPType_UnPlanned_Factory://工厂撤销安排
                    break;
                case (int)SPType.SPType_AwaitInStockFromFinishedProduct:

                    break;

                // The default label sits in the middle of the switch, but C# takes it only when no
                // case label matches, so the PT cases and the ones after it are still reached.
                default:
                    usp = "";
                    break;
                #region PT
                case (int)SPType.SPType_Planned:
                    usp = "Planned";
                    break;
                case (int)SPType.SPType_PTProductionTask_Planned:
                    usp = "PTProductionTask_Planned";
                    break;
                case (int)SPType.SPType_PTProductionTask_UnPlanned:
                    usp = "PTProductionTask_UnPlanned";
                    break;
                #endregion PT
                #region 20121111
                case (int)SPType.SPType_BLLSMInvoiceDetail_UpdateInStockTime:
                    usp = "BLLSMInvoiceDetail_UpdateInStockTime";
                    break;
                case (int)SPType.SPType_UnInStock:
                    usp = "UnInStock";
                    break;
                #endregion
                case (int)SPType.SPType_BLLSMInvoiceDetail_UpdateDoorPriceAddMinusDesc:
                    usp = "BLLSMInvoiceDetail_UpdateDoorPriceAddMinusDesc";
                    break;
                case (int)SPType.SPType_BLLSMInvoiceDetail_ReOutStock://重新出库
                    break;
            }
            return usp;

        }

        /// <summary>
        /// Dispatches production for one invoice detail, whose ID arrives in InvoiceDetailID while
        /// the invoice ID arrives in SessionID. It throws if the header forbids production or the
        /// detail has no custom brand, then runs the worker's RunPlanned inside a transaction and
        /// afterwards calls StartAutoFlesh for the detail. NoInlining keeps this method out of JIT
        /// inlining.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Planned(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName,t_BigID LockerID, t_BigID InvoiceDetailID, t_Qty SNQty,t_DTSmall PlannedTime)
        {
            // Parameters are copied onto the worker under other names: SessionID becomes
            // InvoiceId, LoginName becomes UserId, LockerID becomes DetailId and InvoiceDetailID
            // becomes ProjectId. ProjectId is the key used for every detail lookup below.
            PlannedInvoiceWorker aWorker = new PlannedInvoiceWorker();
            aWorker.Owner = this;
            aWorker.InvoiceId = SessionID;
            aWorker.UserId = LoginName;
            aWorker.DetailId = LockerID;
            aWorker.ProjectId = InvoiceDetailID;
            aWorker.InStockTime = PlannedTime;
            t_BigID aBOMDoorHeaderID = new t_BigID();
            t_ID aInvoiceQty = new t_ID(0);
            // BillId starts empty and is filled from the detail row's InvoiceNo; the header query
            // below uses it as its key.
            aWorker.BillId = new t_BigID();
            t_Bool aIsAllowProduce = new t_Bool();
            t_nDesc aCustomBrand = new t_nDesc();
            // A missing planned time falls back to the current time, so RunPlanned receives a time
            // even when the caller passes none.
            if (!aWorker.InStockTime.Value.HasValue)
            {
                aWorker.InStockTime.Value = GetCurrentTime();
            }
            // Only the first row returned for the detail ID is read; if none comes back, the
            // permission check is skipped and BillId and CustomBrand keep their initial values.
            DataTable aDataTable = mSMInvoiceDetail.GetTable(args, new t_BigID(), aWorker.ProjectId);
            if (aDataTable.Rows.Count > 0)
            {
                DataRow aDataRow = (DataRow)aDataTable.Rows[0];
                aCustomBrand.Value = aDataRow["CustomBrand"].ToString().TrimEnd();
                aWorker.BillId.Value = Convert.ToInt64(aDataRow["InvoiceNo"]);
                aBOMDoorHeaderID.SetValueWithObject(aDataRow["BOMDoorHeaderID"]);
                // A null InvoiceQty is read as 0.
                aInvoiceQty.SetValueWithObject(aDataRow["InvoiceQty"] == DBNull.Value ? 0 : Convert.ToInt32(aDataRow["InvoiceQty"]));
                //判断此认领部门是否允许用户操作单据
                mSBPermissionCustomerData.Verify(args, new t_nUser(args.LoginName), new t_BigID(aDataRow["CustomerNCodeID"]), new t_Status((byte)CYSAREX.DWPUB.BLL.Specifications.CommonSpecification.PermissionOperateOption.ModifyPermission));
            }
            // The header is found through the InvoiceNo taken from the detail row; when no header
            // row is returned, the production-allowed check is skipped.
            using (DataTable aHeaderTable = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, args, aWorker.BillId))
            {
                if (aHeaderTable.Rows.Count > 0)
                {
                    // A null IsAllowProduce counts as 0, so both null and 0 stop dispatch with an
                    // exception saying production is not allowed.
                    aIsAllowProduce.Value = aHeaderTable.Rows[0]["IsAllowProduce"] == DBNull.Value ? Convert.ToByte(0) : Convert.ToByte(aHeaderTable.Rows[0]["IsAllowProduce"]);
                    if (aIsAllowProduce.Value == 0)
                    {
                        throw new Exception("该订单未允许生产无法派单。");
                    }
                }
            }
            // The custom brand, with trailing spaces removed, must not be blank; a detail without
            // one is rejected with a message saying no production number has been generated.
            if (aCustomBrand.Value.ToString().TrimEnd() == "")
            {
                throw new Exception("该订单未生成生产单号，无法派单。");
            }
            // This check runs on the detail ID, like the closed check that follows; both come
            // before RunInTransaction, so a rejection leaves the transaction unstarted.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, aWorker.ProjectId);
            //验证订单是否锁定
            VerifyBillIsClosed(args, aWorker.ProjectId);
            t_BigID OutStockLocationID;
            t_SmallID OutStockType;
            mSBConfig.GetBigint(args, aWorker.InvoiceId, new t_Desc("SMInvoiceDetailInOutStockType"), out OutStockLocationID, out OutStockType);
            // RunPlanned is wrapped in the DBHelper delegate type that RunInTransaction expects,
            // so the worker's writes share one transaction.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate aExecInTransDelegate = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(aWorker.RunPlanned);
            RunInTransaction(args, aExecInTransDelegate);
            // This runs only after RunInTransaction returns, so an exception inside the
            // transaction skips it; an empty bill ID and status 0 are passed alongside the detail
            // ID.
            StartAutoFlesh(mBLLAutoFlesh, args, new t_BigID(), aWorker.ProjectId, new t_Status((byte)0));
        }

        /// <summary>
        /// Saves serial-number labels for one invoice detail. It checks permission, modification
        /// and closed state, and requires a positive label count when the configured in/out-stock
        /// location is non-zero. It then runs RunSaveSerialNumber in a transaction, and NoInlining
        /// keeps it out of JIT inlining.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveSN(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty SNQty, t_nDesc SNDescription)
        {
            // Unlike in Planned, InvoiceDetailID maps directly to the context's DetailId, and
            // SessionID becomes InvoiceId.
            SNSaveContext aContext = new SNSaveContext();
            aContext.Owner = this;
            aContext.InvoiceId = SessionID;
            aContext.DetailId = InvoiceDetailID;
            aContext.Quantity = SNQty;
            aContext.Description = SNDescription;
            DataTable	aDataTable;
            t_BigID OutStockLocationID;
            t_SmallID	OutStockType;
            // The detail row is read only to find its customer for the permission check; if no row
            // comes back, that check is skipped.
            aDataTable = mSMInvoiceDetail.GetTable(args, new t_BigID(), aContext.DetailId);
            if (aDataTable.Rows.Count > 0)
            {
                DataRow aDataRow = (DataRow)aDataTable.Rows[0];
                //判断此认领部门是否允许用户操作单据
                mSBPermissionCustomerData.Verify(args, new t_nUser(args.LoginName), new t_BigID(aDataRow["CustomerNCodeID"]), new t_Status((byte)CYSAREX.DWPUB.BLL.Specifications.CommonSpecification.PermissionOperateOption.ModifyPermission));
            }
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, aContext.DetailId);
            //验证订单是否锁定
            VerifyBillIsClosed(args, aContext.DetailId);
            // The config lookup is keyed by the invoice ID, and the location it returns decides
            // whether a label count is mandatory.
            mSBConfig.GetBigint(args, aContext.InvoiceId, new t_Desc("SMInvoiceDetailInOutStockType"), out OutStockLocationID, out OutStockType);
            #region 验证
            // A non-zero location means marking by entered quantity: a null, zero or negative
            // SNQty throws, so SNQty 0 is rejected while 3 passes. With location 0, any quantity
            // is accepted, including none.
            if (OutStockLocationID.Value != 0)
            {
                if (!aContext.Quantity.Value.HasValue || aContext.Quantity.Value <= 0)
                {
                    throw new Exception("由于出入库标记类型为“输入数量”，标签数不可为空或小于等于0！");
                }
            }
            #endregion
            // This point is reached only after every check passes, and the serial-number write
            // runs inside RunInTransaction through the context's delegate.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate aExecInTransDelegate = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(aContext.RunSaveSerialNumber);
            RunInTransaction(args, aExecInTransDelegate);
        }

    }
}
