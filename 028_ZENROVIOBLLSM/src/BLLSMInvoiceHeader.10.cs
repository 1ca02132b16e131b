/*
 * Handles adding, changing, deleting, counting and calculating receivable invoice headers at the
 * business layer. Each step hands its work to the mSMInvoiceHeader and mSMInvoiceDetail data
 * objects. Writes are wrapped in anonymous delegates passed to ExecuteInTransaction, which calls
 * each delegate with its own DALExecuteArgs. Values produced inside a delegate reach the caller
 * only through captured locals that are copied out afterwards. Insert4CM adds a payment record
 * through mBDBill after the header, Update4CM adjusts the stored detail quantity, and Delete4CM
 * runs permission and status checks before deleting and then starts a refresh.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALCommon;
using ZENROVIO.IDALPT;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSBBase;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;
using System.Runtime.CompilerServices;


namespace ZENROVIO.BLLSM
{
	/// <summary>
	/// 财务应收账单（BLLSMInvoiceHeader）
	/// </summary>
	public partial class BLLSMInvoiceHeader:BLLObjectBase,IBLLSMInvoiceHeader
	{
        /// <summary>
        /// BLL新增
        /// </summary>
		/// <param name="args">DALExecuteArgs，DAL基本构成参数。</param>
        /// <param name="InvoiceNo">输出 ,应收账单序号[out]</param>
        /// <param name="InvoiceName">输入 输出 ,应收账单名称[ref]</param>
        /// <param name="BillDate">输入 ,账单日期</param>
        /// <param name="CustomerNCodeID">输入 ,应收客户</param>
        /// <param name="ContractNumber">输入 ,合同编码</param>
        /// <param name="InvoiceDetailID">输出 ,财务应收账单子项序号[out]</param>
        /// <param name="BOMHeaderID">输出 ,BOM清单头序号[out]</param>
        /// <param name="BOMDoorHeaderID">输入 ,门的BOM清单头序号</param>
        /// <param name="ItemNCodeID">输入 ,款式</param>
        /// <param name="InvoiceQty">输入 ,订单数量</param>
        /// <param name="BOMParmCode">输入 ,BOM参数编码</param>
        /// <param name="BOMDoorParmValue">输入 ,BOMDoor参数值</param>
        /// <param name="BOMDoorParmIsVerifyStr">输入 ,BOMDoor参数是否需要审核</param>
        /// <param name="GlassStyleID">输入 ,玻璃夹层</param>
        /// <param name="OpenModeID">输入 ,开启方向</param>
        /// <param name="PutModeID">输入 ,安装类型</param>
        /// <param name="GlassStyleValue">输入 ,玻璃夹层</param>
        /// <param name="OpenModeValue">输入 ,开启方向</param>
        /// <param name="PutModeValue">输入 ,安装类型</param>
        /// <param name="DescriptionLong">输入 ,订单备注</param>
        /// <param name="DTWPDoorInfo">输入 </param>
        /// <param name="InvoiceDetailWPDoorInfoID">输入 输出 ,财务应收账单子项――明细[ref]</param>
        /// <param name="DoorPricePolicy">输入 ,单价策略参数</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert4CM(DALExecuteArgs args,
            out t_BigID InvoiceNo,
            ref t_nDesc InvoiceName,
            t_DTSmall BillDate,
            t_BigID CustomerNCodeID,
            t_nDesc ContractNumber,
            out t_BigID InvoiceDetailID,
            out t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigID ItemNCodeID,
            t_Qty InvoiceQty,
            t_nDesc BOMParmCode,
            t_nDesc BOMDoorParmValue,
            t_nDesc BOMDoorParmIsVerifyStr,
            t_BigID GlassStyleID,
            t_BigID OpenModeID,
            t_BigID PutModeID,
            t_nDesc GlassStyleValue,
            t_nDesc OpenModeValue,
            t_nDesc PutModeValue,
            t_nText DescriptionLong,
            t_Table DTWPDoorInfo,
            ref t_BigID InvoiceDetailWPDoorInfoID,
            t_Price DoorPricePolicy
        )
		{
            #region  变量
            // These six amounts for the payment record start at zero and are only read, so the
            // record is created with zero deposit ratio, deposit, increase, receipt ratio, receipt
            // and transferred money.
            Nullable<decimal> PreDepositRatio = 0;
            Nullable<decimal>  AlreadyDepositMoney = 0;
            Nullable<decimal> AlreadyIncreaseMoney = 0;
            Nullable<decimal> DepositReceiptRatio=0;
            Nullable<decimal> AlreadyReceiptMoney = 0;
            Nullable<decimal> AlreadyShift2OtherModuleMoney = 0 ;
            #endregion
            DALExecuteArgs Inner_args = args;
            // Out parameters must be assigned before the method returns; giving them empty values
            // here means they hold something even if ExecuteInTransaction throws before the
            // copy-back below.
            InvoiceNo = new t_BigID();
            InvoiceDetailID = new t_BigID();
            BOMHeaderID = new t_BigID();
            // C# anonymous methods cannot use ref or out parameters, so the delegate works on
            // these locals; HeaderNote and LinkId are seeded from the ref inputs so the DAL sees
            // the caller's values.
            t_BigID NewHeaderId = new t_BigID();
            t_nDesc HeaderNote = new t_nDesc(InvoiceName.Value);
            t_BigID DetailId = new t_BigID();
            t_BigID DetailNo = new t_BigID();
            t_BigID LinkId = new t_BigID(InvoiceDetailWPDoorInfoID.Value);
            DBHelper.ExecInTransDelegate myInternalInsert;
            myInternalInsert = delegate(DALExecuteArgs newArgs)
            { 
                              
                // Fills NewHeaderId, HeaderNote, DetailId, DetailNo and LinkId; the bill insert
                // below reads NewHeaderId, so it must stay after this call.
                mSMInvoiceHeader.Insert4CM(newArgs, out NewHeaderId, ref HeaderNote, BillDate, CustomerNCodeID, ContractNumber, out DetailId, out DetailNo, BOMDoorHeaderID, ItemNCodeID, InvoiceQty, BOMParmCode, BOMDoorParmValue, BOMDoorParmIsVerifyStr, GlassStyleID, OpenModeID, PutModeID, GlassStyleValue, OpenModeValue, PutModeValue, DescriptionLong, DTWPDoorInfo, ref LinkId, DoorPricePolicy);
               //账单成功生成时。插入账单付款附表
                t_BigID? p = new t_BigID();
                // Adds the payment record with the new header's ID as source bill, a fixed
                // sales-order label, the current operator as user, the class ID from
                // BDB1401.BDBillClassID and the zero amounts above. The new record's ID in p is
                // not passed back. Both calls get the same newArgs from the one
                // ExecuteInTransaction call.
                mBDBill.Insert(newArgs, out p, new t_DT(new Nullable<DateTime>())
                    , new t_BigID(new Nullable<long>(0)), new t_SourceBillID(NewHeaderId.Value)
                    , new t_nDesc(@"销售订单"), new t_DTSmall(new Nullable<Int32>(0)), new t_nUser(newArgs.op.ID)
                    , new t_BigID(new Nullable<long>(0)), new t_BigID(new Nullable<long>(BDB1401.BDBillClassID))
                    , new t_AmountCommon(PreDepositRatio)
                    ,new t_AmountCommon(AlreadyDepositMoney)
                    ,new t_AmountCommon(AlreadyIncreaseMoney)
                    ,new t_AmountCommon(DepositReceiptRatio)
                    ,new t_AmountCommon(AlreadyReceiptMoney)
                    ,new t_AmountCommon(AlreadyShift2OtherModuleMoney)
                    ,new t_nDesc(),new t_BigID());

            };

            ExecuteInTransaction(Inner_args, myInternalInsert);
            // Results are copied back only after ExecuteInTransaction returns; if it throws,
            // InvoiceName and InvoiceDetailWPDoorInfoID keep the caller's values and the out
            // parameters stay empty.
            InvoiceNo.Value = NewHeaderId.Value;
            InvoiceName.Value = HeaderNote.Value;
            InvoiceDetailID.Value = DetailId.Value;
            // The DAL's DetailNo output is what the caller receives as BOMHeaderID.
            BOMHeaderID.Value = DetailNo.Value;
            InvoiceDetailWPDoorInfoID.Value = LinkId.Value;
		}


        /// <summary>
        /// BLL修改
        /// </summary>
		/// <param name="args">DALExecuteArgs，DAL基本构成参数。</param>
        /// <param name="InvoiceNo">输入 ,应收账单序号</param>
        /// <param name="InvoiceName">输入 ,应收账单名称</param>
        /// <param name="BillDate">输入 ,账单日期</param>
        /// <param name="CustomerNCodeID">输入 ,应收客户</param>
        /// <param name="ContractNumber">输入 ,合同编码</param>
        /// <param name="InvoiceDetailID">输入 ,财务应收账单子项序号</param>
        /// <param name="BOMHeaderID">输入 ,BOM清单头序号</param>
        /// <param name="BOMDoorHeaderID">输入 ,门的BOM清单头序号</param>
        /// <param name="ItemNCodeID">输入 ,款式</param>
        /// <param name="InvoiceQty">输入 ,订单数量</param>
        /// <param name="BOMParmCode">输入 ,BOM参数编码</param>
        /// <param name="BOMDoorParmValue">输入 ,BOMDoor参数值</param>
        /// <param name="BOMDoorParmIsVerifyStr">输入 ,BOMDoor参数是否需要审核</param>
        /// <param name="GlassStyleID">输入 ,玻璃夹层</param>
        /// <param name="OpenModeID">输入 ,开启方向</param>
        /// <param name="PutModeID">输入 ,安装类型</param>
        /// <param name="GlassStyleValue">输入 ,玻璃夹层</param>
        /// <param name="OpenModeValue">输入 ,开启方向</param>
        /// <param name="PutModeValue">输入 ,安装类型</param>
        /// <param name="DescriptionLong">输入 ,订单备注</param>
        /// <param name="DTWPDoorInfo">输入 </param>
        /// <param name="InvoiceDetailWPDoorInfoID">输入 引用 ,财务应收账单子项――明细</param>
        /// <param name="DoorPricePolicy">输入 ,单价策略参数</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Update4CM(DALExecuteArgs args,
            t_BigID InvoiceNo,
            t_nDesc InvoiceName,
            t_DTSmall BillDate,
            t_BigID CustomerNCodeID,
            t_nDesc ContractNumber,
            t_BigID InvoiceDetailID,
            t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigID ItemNCodeID,
            t_Qty InvoiceQty,
            t_nDesc BOMParmCode,
            t_nDesc BOMDoorParmValue,
            t_nDesc BOMDoorParmIsVerifyStr,
            t_BigID GlassStyleID,
            t_BigID OpenModeID,
            t_BigID PutModeID,
            t_nDesc GlassStyleValue,
            t_nDesc OpenModeValue,
            t_nDesc PutModeValue,
            t_nText DescriptionLong,
            t_Table DTWPDoorInfo,
            ref t_BigID InvoiceDetailWPDoorInfoID,
            t_Price DoorPricePolicy
        )
		{
            t_Qty RemainingQuantity = new t_Qty();
            t_Price ListPrice = new t_Price();
            t_Amount Amount = new t_Amount();
            t_Amount TaxAmount = new t_Amount();

            t_Qty ResultQuantity = new t_Qty();
            // Copied so the delegate can read the ref parameter; the DAL receives VersionId, and
            // this method never writes back to the caller's InvoiceDetailWPDoorInfoID.
            t_BigID VersionId = new t_BigID(InvoiceDetailWPDoorInfoID.Value);

            DBHelper.ExecInTransDelegate myInternalUpdate = delegate(DALExecuteArgs newArgs)
            {

                mSMInvoiceHeader.Update4CM(newArgs, InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, ContractNumber, InvoiceDetailID, BOMHeaderID, BOMDoorHeaderID, ItemNCodeID, InvoiceQty, BOMParmCode, BOMDoorParmValue, BOMDoorParmIsVerifyStr, GlassStyleID, OpenModeID, PutModeID, GlassStyleValue, OpenModeValue, PutModeValue, DescriptionLong, DTWPDoorInfo, VersionId, DoorPricePolicy);
                // A zero ID skips the quantity adjustment entirely.
                if (VersionId.Value != 0)
                {
                    mSMInvoiceDetail.GetByID(newArgs, out ResultQuantity, out ListPrice, out Amount, out TaxAmount, VersionId);
                    // Takes the detail row's quantity read by VersionId and subtracts the new
                    // InvoiceQty; for example a stored 10 with InvoiceQty 3 is saved as 7. This
                    // runs after the header update, inside the same delegate.
                    ResultQuantity = new t_Qty(ResultQuantity.Value - InvoiceQty.Value);
                    mSMInvoiceDetail.UpdateSalesOrderQty(newArgs, VersionId, ResultQuantity);
                }

            };
            ExecuteInTransaction(args, myInternalUpdate);
		}


        /// <summary>
        /// BLL删除
        /// </summary>
		/// <param name="args">DALExecuteArgs，DAL基本构成参数。</param>
        /// <param name="InvoiceNo">输入 ,应收账单序号</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete4CM(DALExecuteArgs args,t_BigID InvoiceNo)
		{
            DataTable DetailRows = null;
            DBHelper.ExecInTransDelegate myInternalDelete = delegate(DALExecuteArgs newArgs)
            {
                mSMInvoiceHeader.Delete4CM(newArgs, InvoiceNo);
            };

            // Both verification calls run before any read or delete, so a bill that fails them is
            // left untouched.
            VerifyBillIsVersionDone(args,InvoiceNo);
            CallVerifyStatus(mSMInvoiceHeader, args, new t_BigID(), InvoiceNo);

            DataTable dtRtn;  // 返回的数据集
            // Fetches the header row that drives the permission and status checks; if it has no
            // rows, every check below is skipped and the delete still goes ahead.
            dtRtn = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);
            try
            {
                if (dtRtn.Rows.Count > 0)
                {
                    int BillVersionDone = 0;
                    int ApproveStatus = 0;
                    // Checks the logged-in user's rights on the row's customer, with status 5,
                    // before any flag is looked at.
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(dtRtn.Rows[0]["CustomerNCodeID"])
                        , new t_Status(new Nullable<byte>((byte)5)));

                    // DBNull or blank text counts as 0; otherwise the trimmed column text must
                    // parse as an int.
                    BillVersionDone = int.Parse(dtRtn.Rows[0]["BillVersionDone"] == DBNull.Value || dtRtn.Rows[0]["BillVersionDone"].ToString().TrimEnd() == "" ? "0" : dtRtn.Rows[0]["BillVersionDone"].ToString().TrimEnd());
                    ApproveStatus = int.Parse(dtRtn.Rows[0]["ApproveStatus"] == DBNull.Value || dtRtn.Rows[0]["ApproveStatus"].ToString().TrimEnd() == "" ? "0" : dtRtn.Rows[0]["ApproveStatus"].ToString().TrimEnd());

                    // The order decides the message: allowed-to-produce is tested first, then the
                    // confirmation status, then the review flag; any non-zero value throws and
                    // stops the delete.
                    if (int.Parse(dtRtn.Rows[0]["IsAllowProduce"] == DBNull.Value || dtRtn.Rows[0]["IsAllowProduce"].ToString().TrimEnd() == "" ? "0" : dtRtn.Rows[0]["IsAllowProduce"].ToString().TrimEnd()) != 0)
                    {
                        throw new Exception(@"所选的订单已经允许生产，无法进行删除！");
                    }
                    if (ApproveStatus != 0)
                    {
                        throw new Exception(@"所选的订单已回传确认，无法进行删除！");
                    }
                    if (BillVersionDone != 0)
                    {
                        throw new Exception(@"所选的订单已审核，无法进行删除！");
                    }

                    t_ID temp_BDBillClassID = new t_ID();
                    t_Bool temp_BillVersionDone = new t_Bool();
                    t_Status temp_ApproveStatus = new t_Status();
                    t_Bool temp_IsCompleted = new t_Bool();
                    t_Bool temp_IsCanceled = new t_Bool();
                    t_nUser temp_User = new t_nUser((string)GetLoginName(args));
                    DataRow dr;
                    dr = dtRtn.Rows[0];
                    #region 判断有效性
                    // Null columns leave the temporary values empty rather than set; all five are
                    // then handed to the bill-level delete check below.
                    if (dr["BDBillClassID"] != DBNull.Value)
                    {
                        temp_BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    }
                    if (dr["BillVersionDone"] != DBNull.Value)
                    {
                        temp_BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    }
                    if (dr["ApproveStatus"] != DBNull.Value)
                    {
                        temp_ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    }
                    if (dr["IsCompleted"] != DBNull.Value)
                    {
                        temp_IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    }
                    if (dr["IsCanceled"] != DBNull.Value)
                    {
                        temp_IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    }
                    #endregion

                    // This bill-level delete check runs with ID 0, after the three flag checks
                    // have passed.
                    CallBillDeleteVerify(mBDBill, args, new t_BigID(new Nullable<long>(0)), temp_User, temp_BDBillClassID, temp_BillVersionDone, temp_ApproveStatus, temp_IsCompleted, temp_IsCanceled);
                }
            }
            finally
            {
                // The header table is disposed whether the checks pass or throw.
                if (dtRtn != null)
                {
                    dtRtn.Dispose();
                }
            }

            // Detail IDs are read before the delete runs.
            DetailRows = (DataTable)CallGetInvoiceDetailId(mSMInvoiceDetail, args, new t_BigID(), InvoiceNo);
            // Only the header DAL delete runs in the transaction; the checks above run outside it.
            ExecuteInTransaction(args, myInternalDelete);
            // The refresh starts with status 1 only after the transaction returns, so an exception
            // from the delete means it is never started.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, new t_BigID(), new t_Status(new Nullable<byte>((byte)1)));
		}

        /// <summary>
        /// BLL新增存储过程修改账单数量及状态
        /// </summary>
        /// <param name="args">DALExecuteArgs，DAL基本构成参数。</param>
        /// <param name="TotalInvoiceQty">输出 ,订单总数量[out]</param>
        /// <param name="ApproveInvoiceQty">输出 ,审核通过订单总数量[out]</param>
        /// <param name="DateStart">输入 ,查询起始时间</param>
        /// <param name="DateEnd">输入 ,查询结束时间</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void GetInvoiceQty4CM(DALExecuteArgs args,out t_Qty TotalInvoiceQty, out t_Qty ApproveInvoiceQty, t_DTSmall DateStart, t_DTSmall DateEnd
        )
		{
            // Passes straight through to the DAL with the caller's args and no transaction; both
            // totals come directly from it.
            mSMInvoiceHeader.GetInvoiceQty4CM(args, out TotalInvoiceQty, out ApproveInvoiceQty, DateStart, DateEnd);
		}

        /// <summary>
        /// 标准commit触发的相应cal
        /// </summary>
        /// <param name="args">DALExecuteArgs，DAL基本构成参数。</param>
        /// <param name="SessionID">输入 ,SessionID</param>
        /// <param name="InvoiceNo">输入 ,应收账单序号</param>
        /// <param name="InvoiceDetailID">输入 ,InvoiceDetailID</param>
        /// <param name="MoreInfo">输入 ,拓展信息</param>
        /// <param name="CalculateMsg">输出 ,CalculateMsg[out]</param>
        /// <param name="IsCalculate">输出 ,是否成功计算[out]</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SubmitToCal4Simple(DALExecuteArgs args, t_BigID SessionID,t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_Object MoreInfo
          , out t_nDesc CalculateMsg, out t_Bool IsCalculate)
		{
            t_Status PreferenceBill = new t_Status();
            // These empty values are what the caller gets when no detail row is found.
            CalculateMsg = new t_nDesc();
            IsCalculate = new t_Bool();

            // The calculation object is fetched once through GetBLLObject and kept in the field
            // for later calls.
            if (mMMBOMHeaderCal == null)
            {
                mMMBOMHeaderCal = (IBLLMMBOMHeaderCal)GetBLLObject(271505);
            }

            DataTable dtOut;
            // Reads the detail row for this session and detail ID; BOMHeaderID, IsAllowProduce and
            // PreferenceBill all come from its first row.
            dtOut = (DataTable)CallGetHeaderDetailFew(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);

            if (dtOut.Rows.Count > 0)
            {
                t_BigID BOMHeaderID = new t_BigID();
                BOMHeaderID.SetValueWithObject(dtOut.Rows[0]["BOMHeaderID"]);

                //订单是否允许生产
                int IsAllowProduce = int.Parse(dtOut.Rows[0]["IsAllowProduce"] == DBNull.Value || dtOut.Rows[0]["IsAllowProduce"].ToString().TrimEnd() == "" ? "0" : dtOut.Rows[0]["IsAllowProduce"].ToString().TrimEnd());

                // When production is not allowed, the same query runs again and its first row
                // replaces dtOut before PreferenceBill is read.
                if (IsAllowProduce == 0)
                {
                    dtOut = (DataTable)CallGetHeaderDetailFew(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);
                }

                // Convert.ToByte throws on DBNull, so the PreferenceBill column must hold a value
                // here.
                PreferenceBill.Value = new Nullable<byte>(Convert.ToByte(dtOut.Rows[0]["PreferenceBill"]));

                DBHelper.ExecInTransDelegate myInternalUpdate = delegate(DALExecuteArgs newArgs)
                {
                    // Only a bill whose preference equals cNewPreBill reloads dtOut by re-order
                    // inside the transaction.
                    if (PreferenceBill.Value == cValue.DWNewBillClor.cNewPreBill)
                    {
                        mSMInvoiceDetail.GetByReOrder(newArgs, out dtOut, SessionID);
                    }

                    // The flag passed on is "1" when IsAllowProduce equals cYes and "0" otherwise.
                    string UpdateOrInsert = IsAllowProduce == (byte)cValue.DWIsAllowProduce.cYes ? "1" : "0";
                    // Marks the detail for calculation with cAllStatus, an empty date and empty
                    // text.
                    mSMInvoiceDetail.SubmitToCal4Simple(newArgs, SessionID, InvoiceDetailID, new t_DT(), new t_IsAllowProduce(UpdateOrInsert), new t_Status(cValue.DWStatus.cAllStatus), new t_nDesc());
                };
                ExecuteInTransaction(args, myInternalUpdate);

                // Starts at 0 and is passed by ref, so the calculator may change it.
                t_Bool OutStatus = new t_Bool(new Nullable<byte>((byte)0));
                t_Status TypeStauts1;
                // Runs after ExecuteInTransaction returns, outside it, using the caller's args.
                // InvoiceDetailID and BOMHeaderID are passed by ref, and IsCalculate and
                // CalculateMsg are filled only here.
                mMMBOMHeaderCal.CalBySalesOrder(args, SessionID, new t_nUser((string)GetLoginName(args)), ref InvoiceDetailID, ref BOMHeaderID, ref OutStatus, out TypeStauts1, out IsCalculate, out CalculateMsg, MoreInfo);
            }
		}
	}
}
