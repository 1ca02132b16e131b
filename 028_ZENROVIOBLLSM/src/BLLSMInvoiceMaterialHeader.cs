/*
 * Creates and updates sales invoice material headers through the application's business-object
 * base class. The constructor resolves the data-access and business collaborators that the methods
 * use. OnGetSPTypeMethod turns an operation code into the name of a stored-procedure method, and
 * some codes also set this object's two flags. Insert packs its parameters into an InsertData
 * object, runs InsertData.InsertHeader in a transaction, starts auto-flesh for the new id, and
 * hands the id back to the caller. Update builds a SaveHeaderContext, checks customer permission,
 * the bill's creator and the uniqueness of the bill coding, and only then runs
 * SaveHeaderContext.SaveHeader in a transaction.
 */
namespace ZENROVIO.BLLSM
{
    using System;
    using System.Data;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IBLLBD;
    using ZENROVIO.IBLLPT;
    using ZENROVIO.IBLLSBBase;
    using ZENROVIO.IBLLSM;
    using ZENROVIO.IDALBD;
    using ZENROVIO.IDALIM;
    using ZENROVIO.IDALMM;
    using ZENROVIO.IDALPM;
    using ZENROVIO.IDALSM;
    using CYSAREX.DWPUB.BLL;

    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        /// <summary>
        /// Collaborators are assigned once in the constructor and are public, so other code may
        /// read or replace them later.
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader;
        public IDALSMInvoiceDetail mSMInvoiceDetail;
        public IBLLBDBill mBDBill;
        public IBLLBDBillCoding mBDBillCoding;
        public IBLLSMInvoiceDetail mIBLLSMInvoiceDetail;
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData;
        public IBLLAutoFlesh mBLLAutoFlesh;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX;
        public IDALStockBillHeader mIMStockBillHeader;
        public IDALStockBillDetail mStockBillDetail;
        public IDALIMTranslationHeader mIMTranslationHeader;
        public IBLLSBConfig mSBConfig;
        public IDALSMInvoiceMaterialDetail mSMInvoiceMaterialDetail;
        public IDALBDCustomer mBDCustomer;
        public IDALMMBOMHeaderCal mMMBOMHeaderCal;
        public IDALMMUOM mMMUOM;
        public IDALPurchaseOrderDetail mPMPurchaseOrderDetail;
        /// <summary>
        /// These flags are set only as a side effect of OnGetSPTypeMethod, depending on which
        /// operation code was looked up.
        /// </summary>
        private bool creditCheckSkipped;
        private bool pendingApprovalUpdate;

        /// <summary>
        /// The cache reset and InitializeBLLObject run before any collaborator is resolved. DAL
        /// objects come from Create* helpers and business objects from RaiseGetBLLObject with
        /// numeric ids, and each result is cast to the interface its field needs.
        /// </summary>
        public BLLSMInvoiceMaterialHeader()
        {
            ResetDataCache();
            InitializeBLLObject(this);
            this.mSMInvoiceHeader = (IDALSMInvoiceHeader) CreateSMInvoiceHeaderDal();
            this.mSMInvoiceDetail = (IDALSMInvoiceDetail) CreateSMInvoiceDetailDal();
            this.mBDBill = (IBLLBDBill) RaiseGetBLLObject(1009900);
            this.mBDBillCoding = (IBLLBDBillCoding) RaiseGetBLLObject(39401);
            this.mIBLLSMInvoiceDetail = (IBLLSMInvoiceDetail) RaiseGetBLLObject(1000104);
            this.mSBPermissionCustomerData = (IBLLSBPermissionCustomerData) RaiseGetBLLObject(1010700);
            this.mBLLAutoFlesh = (IBLLAutoFlesh) RaiseGetBLLObject(1010050);
            this.mBDBillCodingRule = (IBLLBDBillCodingRule) RaiseGetBLLObject(39500);
            this.mSMInvoiceDetailEX = (IDALSMInvoiceDetailEX) CreateSMInvoiceDetailExDal();
            this.mIMTranslationHeader = (IDALIMTranslationHeader) CreateIMTranslationHeaderDal();
            this.mIMStockBillHeader = (IDALStockBillHeader) CreateIMStockBillHeaderDal();
            this.mStockBillDetail = (IDALStockBillDetail) CreateStockBillDetailDal();
            this.mSBConfig = (IBLLSBConfig) RaiseGetBLLObject(1009802);
            this.mSMInvoiceMaterialDetail = (IDALSMInvoiceMaterialDetail) CreateSMInvoiceMaterialDetailDal();
            this.mBDCustomer = (IDALBDCustomer) CreateBDCustomerDal();
            this.mMMBOMHeaderCal = (IDALMMBOMHeaderCal) CreateMMBOMHeaderCalDal();
            this.mMMUOM = (IDALMMUOM) CreateMMUOMDal();
            this.mPMPurchaseOrderDetail = (IDALPurchaseOrderDetail) CreatePurchaseOrderDetailDal();
        }

        /// <summary>
        /// Maps each known operation code to a method name. Three of the codes reuse the Approve,
        /// UnApprove and AllowOutStock names but also set flags, so calling this lookup changes
        /// this object's state.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string str;
            switch (iSPType)
            {
                case 0x1e8d18:
                    str = "SMInvoiceMaterialHeader_Insert";
                    break;

                case 0x1e8d19:
                    str = "SMInvoiceMaterialHeader_Update";
                    break;

                case 0x1e8d1a:
                    str = "SMInvoiceMaterialHeader_Delete";
                    break;

                case 0x1e8d1b:
                    str = "SMInvoiceMaterialHeader_BillVersionDone";
                    break;

                case 0x1e8d1c:
                    str = "SMInvoiceMaterialHeader_UnBillVersionDone";
                    break;

                case 0x1e8d1d:
                    str = "SMInvoiceMaterialHeader_Approve";
                    break;

                case 0x1e8d1e:
                    str = "SMInvoiceMaterialHeader_UnApprove";
                    break;

                case 0x1e8d1f:
                    str = "SMInvoiceMaterialHeader_AllowOutStock";
                    break;

                case 0x1e8d20:
                    str = "SMInvoiceMaterialHeader_UnAllowOutStock";
                    break;

                case 0x1e8d21:
                    str = "SMInvoiceMaterialHeader_AllowInStock";
                    break;

                case 0x1e8d22:
                    str = "SMInvoiceMaterialHeader_UnAllowInStock";
                    break;

                case 0x1e8d23:
                    str = "SMInvoiceMaterialHeader_CreateFromSOLRELIA";
                    break;

                // This code gives the same name as the plain Approve case but also sets both
                // flags. The code after it sets only creditCheckSkipped for UnApprove, and the one
                // after that sets only pendingApprovalUpdate for AllowOutStock.
                case 0x1e8d24:
                    this.creditCheckSkipped = true;
                    this.pendingApprovalUpdate = true;
                    str = "SMInvoiceMaterialHeader_Approve";
                    break;

                case 0x1e8d25:
                    this.creditCheckSkipped = true;
                    str = "SMInvoiceMaterialHeader_UnApprove";
                    break;

                case 0x1e8d26:
                    this.pendingApprovalUpdate = true;
                    str = "SMInvoiceMaterialHeader_AllowOutStock";
                    break;

                case 0x1e8d27:
                    str = "SMInvoiceMaterialHeader_Complete";
                    break;

                case 0x1e8d28:
                    str = "SMInvoiceMaterialHeader_UnComplete";
                    break;

                // Any code that is not listed returns an empty string at once and leaves both
                // flags as they are.
                default:
                    return "";
            }
            return str;
        }

        /// <summary>
        /// The InsertData member names do not match the parameter names (for example
        /// CustomerNCodeID is stored in SourceId and SalesMode in InvoiceStatus). This block is the
        /// only place that links them, so keep both sides in step when you change either one.
        /// </summary>
        public void SMInvoiceMaterialHeader_Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID InvoiceNo, t_nDesc InvoiceName, t_Status IsRedBill, t_DTSmall BillDate, t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_DTSmall CustomerRequireDate, t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_nDesc EngineeringAddress, t_Status ProduceMode, t_Status PreferenceBillMaterial, t_BigID WarehouseNCodeID, t_Status OutStockType, t_BigID FittingWarehouseNCodeID, t_nDesc DescriptionFitting)
        {
            InsertData data = new InsertData();
            data.Owner = this;
            data.InvoiceId = SessionID;
            data.InvoiceStatus = SalesMode;
            data.SourceId = CustomerNCodeID;
            data.TargetId = DepartmentNCodeID;
            data.UserCode = MarkUser;
            data.BillId = MarkUserNCodeID;
            data.SmallDate = ReceiveDeadline;
            data.LongDescription = Description;
            data.ReferenceName = ContractNumber;
            data.ReferenceId = SalesTypeNCodeID;
            data.Remark = CustomConsigneeBy;
            data.Memo = DispatchAddress;
            data.Code = OrderCustomerAddress;
            data.DocDate = CustomerRequireDate;
            data.Text = DescriptionLong;
            data.Title = MakeBillEmpNCodeName;
            data.Note = EngineeringAddress;
            data.Flag = ProduceMode;
            data.Kind = IsRedBill;
            data.ValidDate = BillDate;
            data.ExtraId = WarehouseNCodeID;
            data.LinkedId = FittingWarehouseNCodeID;
            data.OutStockType = OutStockType;
            data.FittingDescription = DescriptionFitting;
            // The out parameter must be assigned before the method returns, so it starts as an
            // empty id and receives the real value once the insert has run.
            InvoiceNo = new t_BigID();
            // Kind and PreferenceBillMaterial are set to zero when null, so the Value reads that
            // follow always have a number to use.
            data.Kind.IsNullToZero();
            PreferenceBillMaterial.IsNullToZero();
            data.Mode = new t_Status(PreferenceBillMaterial.Value);
            data.InvoiceIdRef = new t_BigID();
            data.InvoiceName = new t_nDesc(InvoiceName.Value);
            data.ClassId = new t_ID(11);
            data.Level = new t_Status(1);
            // InsertHeader runs through the transaction delegate and is expected to fill
            // data.InvoiceIdRef and data.InvoiceName. The lines that follow read both of them.
            ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(data.InsertHeader));
            // Auto-flesh runs after the transaction has returned, using the id that the insert
            // left in InvoiceIdRef together with an empty id and status 0.
            StartAutoFlesh(this.mBLLAutoFlesh, args, data.InvoiceIdRef, new t_BigID(), new t_Status(0));
            // The new id and the final invoice name are copied back into the caller's objects, so
            // the caller sees the values the insert produced.
            InvoiceNo.Value = data.InvoiceIdRef.Value;
            InvoiceName.Value = data.InvoiceName.Value;
        }

        /// <summary>
        /// The parameters are placed in the context under other names, in the same way as Insert
        /// does. All checks run before the transaction, so a failed check leaves the stored header
        /// untouched.
        /// </summary>
        public void SMInvoiceMaterialHeader_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_nDesc InvoiceName, t_Status IsRedBill, t_DTSmall BillDate, t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_DTSmall CustomerRequireDate, t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_nDesc EngineeringAddress, t_Status ProduceMode, t_Status PreferenceBillMaterial, t_BigID WarehouseNCodeID, t_Status OutStockType, t_BigID FittingWarehouseNCodeID, t_nDesc DescriptionFitting)
        {
            SaveHeaderContext context = new SaveHeaderContext();
            context.Owner = this;
            context.CodingNumber = InvoiceName;
            context.InvoiceNo = InvoiceNo;
            context.BillId = SessionID;
            context.Status = SalesMode;
            context.DetailNo = CustomerNCodeID;
            context.VersionId = DepartmentNCodeID;
            context.Operator = MarkUser;
            context.OwnerId = MarkUserNCodeID;
            context.ProcessDate = ReceiveDeadline;
            context.Description = Description;
            context.ExtraNote = ContractNumber;
            context.SourceId = SalesTypeNCodeID;
            context.Reference = CustomConsigneeBy;
            context.Category = DispatchAddress;
            context.Model = OrderCustomerAddress;
            context.ModifyDate = CustomerRequireDate;
            context.Memo = DescriptionLong;
            context.Supplier = MakeBillEmpNCodeName;
            context.Location = EngineeringAddress;
            context.Mode = ProduceMode;
            context.CreateDate = BillDate;
            context.ParentId = WarehouseNCodeID;
            context.LinkId = FittingWarehouseNCodeID;
            context.OutStockType = OutStockType;
            context.FittingDesc = DescriptionFitting;
            // The customer permission check uses the login name, the customer id (held in
            // context.DetailNo) and status 4, and it runs before the header is read.
            VerifyCustomerPermission(this.mSBPermissionCustomerData, args, new t_nUser((string) GetLoginName(args)), context.DetailNo, new t_Status(4));
            // Supplier and Memo are set to empty when null, and the material preference is set to
            // zero when null, before SaveHeader reads them.
            context.Supplier.IsNullToEmpty();
            context.Memo.IsNullToEmpty();
            PreferenceBillMaterial.IsNullToZero();
            context.State = new t_Status(PreferenceBillMaterial.Value);
            context.RowId = new t_ID(11);
            // The current header is read by invoice number, and the finally block disposes the
            // table whether or not the check below throws.
            DataTable dataTable = (DataTable) GetInvoiceHeaderFew(this.mSMInvoiceHeader, args, context.InvoiceNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    object versionDone = dataTable.Rows[0]["BillVersionDone"];
                    // A DBNull value, or a text that becomes empty after TrimEndChars, is treated
                    // as "0". For example, DBNull gives "0", which parses to 0, so the
                    // creator-only rule applies; a stored "1" gives 1, so any user may edit.
                    string versionText = "0";
                    if (versionDone != DBNull.Value)
                    {
                        string trimmed = (string) TrimEndChars(versionDone.ToString(), new char[0]);
                        if (trimmed != "")
                        {
                            versionText = trimmed;
                        }
                    }
                    int billVersionDone = ParseInt(versionText);
                    string createdBy = (string) TrimEndChars(dataTable.Rows[0]["CreatedBy"].ToString(), new char[0]);
                    // When BillVersionDone is anything other than 1, only the login that matches
                    // the trimmed CreatedBy value may update the bill, and any other user gets an
                    // exception. When no header row is found, this check is skipped.
                    if (billVersionDone != 1 && (string) GetLoginName(args) != createdBy)
                    {
                        throw new Exception("当前单据未磅码通知，只允许创建人修改。");
                    }
                }
            }
            finally
            {
                // The null check keeps disposal from adding a second error when the lookup
                // returned no table.
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }
            // The lookup arguments are a field name, a table name, the coding number taken from
            // InvoiceName, and the invoice number.
            context.InvoiceName = new t_Desc("InvoiceNo");
            context.Remark = new t_nDesc("SMInvoiceHeader");
            DataTable table2 = (DataTable) GetBDBillNew(this.mBDBill, args, new t_Desc(context.CodingNumber.Value), context.RowId, context.InvoiceName, context.InvoiceNo, context.Remark);
            // The filter keeps only rows whose BillCoding is not empty. If any such row remains,
            // the update stops with an exception before anything is saved.
            table2.DefaultView.RowFilter = "BillCoding <> ''";
            if (table2.DefaultView.ToTable().Rows.Count > 0)
            {
                throw new Exception("自动编号已存在，修改失败");
            }
            // The save runs only after the permission, creator and coding checks have all passed.
            ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(context.SaveHeader));
        }
    }
}
