/*
 * Handles sales invoice detail lines of the material (outsourcing) type: inserting, updating and
 * deleting them. Each operation loads the invoice header by invoice number and runs its checks
 * first, then does its writes inside one DBHelper.ExecInTrans callback. Insert and update check
 * the salesperson's permission on the header's customer. They also reject lines flagged as needing
 * production unless the header's PreferenceBill is 4. Delete reads the detail and header rows,
 * refuses to remove the last line, compares received amounts and checks the header status. The
 * data-access and BLL objects in the fields are created once per instance and shared by all the
 * methods.
 */
using System;
using System.Data;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLPT;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 物料(外协)类型销售发票明细
    /// </summary>
    public class BLLSMInvoiceMaterialDetail : BLLObjectBase
    {
        /// <summary>
        /// Detail data-access object. Only the delete path uses it: to read the detail row, to
        /// count the invoice's lines and to remove the row.
        /// </summary>
        public IDALSMInvoiceDetail mSMInvoiceDetail = (IDALSMInvoiceDetail)DataOpeartion.CreateSMInvoiceDetail();
        /// <summary>
        /// Header data-access object. All three operations read the header row with it. Insert also
        /// calls UpdateHeaderAmount, and delete calls VerifyStatus.
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader = (IDALSMInvoiceHeader)DataOpeartion.CreateSMInvoiceHeader();
        /// <summary>
        /// Extension data-access object that stores the A/B item colours and the IsNeedProduce flag
        /// per detail ID. It is written by insert and by update.
        /// </summary>
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX = (IDALSMInvoiceDetailEX)DataOpeartion.CreateSMInvoiceDetailEX();
        //添加对数据库的操作
        public IDALSMInvoiceMaterialDetail mSMInvoiceMaterialDetail = (IDALSMInvoiceMaterialDetail)DataOpeartion.CreateSMInvoiceMaterialDetail();

        /// <summary>
        /// Fetched through BLLHelper with code 1010700. VerifyPermissionDirect is called with
        /// status 4 from insert and update, and with status 5 from delete.
        /// </summary>
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData = (IBLLSBPermissionCustomerData)BLLHelper.RaiseGetBLLObjectEvent(1010700);//操作数据权限
        /// <summary>
        /// NCode BLL object fetched with code 1001700. Only VerifyNCodeIsForbid uses it.
        /// </summary>
        public IBLLBDNCode mIBLLBDNCode = (IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(1001700);

        /// <summary>
        /// Maps a stored-procedure type code to the name of the public method that handles it; any
        /// code not listed returns String.Empty. For example, 2002301 yields
        /// "BLLSMInvoiceMaterialDetail_Update". The strings must match the method names below
        /// exactly, so renaming a method means changing its string here too.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            String sRetV = String.Empty;
            switch (iSPType)
            {
                case 2002300:
                    sRetV = "BLLSMInvoiceMaterialDetail_Insert";
                    break;
                case 2002301:
                    sRetV = "BLLSMInvoiceMaterialDetail_Update";
                    break;
                case 2002302:
                    sRetV = "BLLSMInvoiceMaterialDetail_Delete";
                    break;

            }
            return sRetV;
        }

        /// <summary>
        /// 添加 SMInvoiceMaterialDetail。
        /// </summary>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID">InvoiceDetailID</param>
        /// <param name="InvoiceNo">InvoiceNo</param>
        /// <param name="ItemNCodeID">ItemNCodeID</param>
        /// <param name="InvoiceQty">InvoiceQty</param>
        /// <param name="UOMID">UOMID</param>
        /// <param name="SndInvoiceQty">SndInvoiceQty</param>
        /// <param name="SndUOMID">SndUOMID</param>
        /// <param name="SndUOMRate">SndUOMRate</param>
        /// <param name="IsLockRate">IsLockRate</param>
        /// <param name="OriginalBillPrice">OriginalBillPrice</param>
        /// <param name="OriginalTotalAmount">OriginalTotalAmount</param>
        /// <param name="Description">Description</param>
        /// <param name="DetailIndex">DetailIndex</param>
        /// <param name="AllCube">总立方(方)</param>
        /// <param name="MateriaPrice">材料单价（元/立方）</param>
        /// <param name="MateriaAmount">材料金额（元）</param>
        /// <param name="MachiningPrice">加工单价（元/立方) </param>
        /// <param name="MachiningAmount">加工金额（元)</param>
        /// <param name="ChildAItemColor">甲方品名颜色</param>
        /// <param name="ChildBItemColor">乙方品名颜色</param>
        /// <param name="ClassifyNum">加工序列号</param>
        /// <param name="IsNeedProduce">产品是否需要生产</param>
        /// <param name="args">args</param>
        public void BLLSMInvoiceMaterialDetail_Insert(DALExecuteArgs args
                                                    , t_BigID SessionID
                                                    , out t_BigID InvoiceDetailID
                                                    , t_BigID InvoiceNo
                                                    , t_BigID ItemNCodeID
                                                    , t_Qty ItemAttrib1
                                                    , t_nDesc ItemAttrib4
                                                    , t_Qty InvoiceQty
                                                    , t_ID UOMID
                                                    , t_Qty SndInvoiceQty
                                                    , t_ID SndUOMID
                                                    , t_Float SndUOMRate
                                                    , t_Bool IsLockRate
                                                    , t_Price OriginalBillPrice
                                                    , t_Amount OriginalTotalAmount
                                                    , t_BigDesc Description
                                                    , t_ID DetailIndex

                                                    , t_Qty AllCube
                                                    , t_Price MateriaPrice
                                                    , t_Amount MateriaAmount
                                                    , t_Price MachiningPrice
                                                    , t_Amount MachiningAmount
                                                    , t_nDesc ChildAItemColor
                                                    , t_nDesc ChildBItemColor
                                                    , t_ID ClassifyNum
                                                    , t_Bool IsNeedProduce
            )
        {
            // Null inputs are turned into defined values before anything reaches the DAL. For
            // example, a null InvoiceQty is stored as 0 and a null Description as an empty value.
            InvoiceQty.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            Description.IsNullToEmpty();
            IsNeedProduce.IsNullToZero();
            //装载订单
            DataTable dt = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);

            #region 验证
            // If no header row is found, both the permission check and the production check are
            // skipped and the insert still proceeds. When rows are found, only the first one is
            // used.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                //业务员权限验证
                this.mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), new t_BigID(row["CustomerNCodeID"]), new t_Status((byte)4));
                // Only a header whose PreferenceBill is 4 may take a line with IsNeedProduce equal
                // to 1. For example, PreferenceBill 2 with IsNeedProduce 1 throws, while
                // IsNeedProduce 0 passes whatever PreferenceBill is. A DBNull PreferenceBill makes
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(row["PreferenceBill"]) != 4 && IsNeedProduce.Value == 1)
                {
                    throw new Exception("该订单不是生产订单，不允许添加需生产的明细行！");
                }
            }
            #endregion

            // The out parameter gets an empty t_BigID here and receives the new ID only after the
            // transaction returns. A separate local is needed because an anonymous delegate cannot
            // capture an out parameter.
            InvoiceDetailID = new t_BigID();
            t_BigID NewInvoiceDetailID = new t_BigID();

            // The forbidden-item check runs before the transaction opens. A forbidden ItemNCodeID
            // therefore throws before anything is written.
            this.VerifyNCodeIsForbid(args, ItemNCodeID);

            // Every DAL call inside uses argss rather than args, so the detail insert, the header
            // amount update and the colour save share the transaction that ExecInTrans supplies.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argss)
            {
                // NewInvoiceDetailID is filled in by ref here, and the colour row written next is
                // keyed on that value, so the order of these two calls must stay as it is.
                this.mSMInvoiceMaterialDetail.DALSMInvoiceMaterialDetail_Insert(argss, SessionID, out NewInvoiceDetailID, InvoiceNo, ItemNCodeID, ItemAttrib1, ItemAttrib4, InvoiceQty, UOMID, SndInvoiceQty, SndUOMID, SndUOMRate, IsLockRate, OriginalBillPrice, OriginalTotalAmount, new t_Float(0), Description, DetailIndex, AllCube, MateriaPrice,
                                                      MateriaAmount, MachiningPrice, MachiningAmount, ClassifyNum);
                // Runs after the detail insert, so the header amount update for InvoiceNo already
                // sees the new line.
                this.mSMInvoiceHeader.UpdateHeaderAmount(argss, InvoiceNo);
                this.mSMInvoiceDetailEX.DALSMInvoiceDetailEX_SaveABChildItemColor(argss, NewInvoiceDetailID, ChildAItemColor, ChildBItemColor, IsNeedProduce);
            });

            // Copies the Value rather than replacing the object, so the caller's out variable
            // keeps the instance created above.
            InvoiceDetailID.Value = NewInvoiceDetailID.Value;
        }


        /// <summary>
        /// 更新 SMInvoiceMaterialDetail。
        /// </summary>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID">InvoiceDetailID</param>
        /// <param name="InvoiceNo">InvoiceNo</param>
        /// <param name="ItemNCodeID">ItemNCodeID</param>
        /// <param name="InvoiceQty">InvoiceQty</param>
        /// <param name="UOMID">UOMID</param>
        /// <param name="SndInvoiceQty">SndInvoiceQty</param>
        /// <param name="SndUOMID">SndUOMID</param>
        /// <param name="SndUOMRate">SndUOMRate</param>
        /// <param name="IsLockRate">IsLockRate</param>
        /// <param name="OriginalBillPrice">OriginalBillPrice</param>
        /// <param name="OriginalTotalAmount">OriginalTotalAmount</param>
        /// <param name="Description">Description</param>
        /// <param name="DetailIndex">DetailIndex</param>
        /// <param name="AllCube">总立方(方)</param>
        /// <param name="MateriaPrice">材料单价（元/立方）</param>
        /// <param name="MateriaAmount">材料金额（元）</param>
        /// <param name="MachiningPrice">加工单价（元/立方) </param>
        /// <param name="MachiningAmount">加工金额（元)</param>
        /// <param name="ChildAItemColor">甲方品名颜色</param>
        /// <param name="ChildBItemColor">乙方品名颜色</param>
        /// <param name="ClassifyNum">加工序列号</param>
        /// <param name="IsNeedProduce">产品是否需要生产</param>
        /// <param name="args">args</param>
        public void BLLSMInvoiceMaterialDetail_Update(DALExecuteArgs args
                                                    , t_BigID SessionID
                                                    , t_BigID InvoiceDetailID
                                                    , t_BigID InvoiceNo
                                                    , t_BigID ItemNCodeID
                                                    , t_Qty ItemAttrib1
                                                    , t_nDesc ItemAttrib4
                                                    , t_Qty InvoiceQty
                                                    , t_ID UOMID
                                                    , t_Qty SndInvoiceQty
                                                    , t_ID SndUOMID
                                                    , t_Float SndUOMRate
                                                    , t_Bool IsLockRate
                                                    , t_Price OriginalBillPrice
                                                    , t_Amount OriginalTotalAmount
                                                    , t_BigDesc Description
                                                    , t_ID DetailIndex
                                                    
                                                    , t_Qty AllCube
                                                    , t_Price MateriaPrice
                                                    , t_Amount MateriaAmount
                                                    , t_Price MachiningPrice
                                                    , t_Amount MachiningAmount
                                                    , t_nDesc ChildAItemColor
                                                    , t_nDesc ChildBItemColor
                                                    , t_ID ClassifyNum
                                                    , t_Bool IsNeedProduce)
        {
            #region 验证
            // Same null normalisation as insert, with DetailIndex also defaulted to zero here.
            InvoiceQty.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            DetailIndex.IsNullToZero();
            Description.IsNullToEmpty();
            IsNeedProduce.IsNullToZero();

            //装载订单
            DataTable dt = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);
            // The try/finally disposes the header table even when the permission check or the
            // production rule throws.
            try
            {
                // As in insert, a missing header row skips both checks and the update goes ahead.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];

                    //业务员权限验证
                    this.mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), new t_BigID(row["CustomerNCodeID"]), new t_Status((byte)4));
                    // Same PreferenceBill 4 rule as insert. A DBNull PreferenceBill makes the
                    // conversion throw.
                    if (Convert.ToInt32(row["PreferenceBill"]) != 4 && IsNeedProduce.Value == 1)
                    {
                        throw new Exception("该订单不是生产订单，不允许拥有需生产的明细行！");
                    }
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
            #endregion
            // Both writes use targs inside one callback. The detail row is located by
            // InvoiceDetailID; InvoiceNo is only used for the header lookup above.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs targs)
            {
                mSMInvoiceMaterialDetail.DALSMInvoiceMaterialDetail_Update(targs, SessionID, InvoiceDetailID
                                            , ItemNCodeID, ItemAttrib1, ItemAttrib4, InvoiceQty, UOMID, SndInvoiceQty, SndUOMID
                                            , SndUOMRate, IsLockRate, OriginalBillPrice, OriginalTotalAmount, new t_Float(0), Description, DetailIndex
                                            , AllCube, MateriaPrice, MateriaAmount, MachiningPrice, MachiningAmount, ClassifyNum);

                // The colour and production flags are saved against the existing InvoiceDetailID,
                // since no new ID is created on update.
                mSMInvoiceDetailEX.DALSMInvoiceDetailEX_SaveABChildItemColor(targs, InvoiceDetailID, ChildAItemColor, ChildBItemColor, IsNeedProduce);
            });
        }

        /// <summary>
        /// 删除 SMInvoiceMaterialDetail。
        /// </summary>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID">InvoiceDetailID</param>
        /// <param name="args">args</param>
        public void BLLSMInvoiceMaterialDetail_Delete(DALExecuteArgs args
                                                    , t_BigID SessionID
                                                    , t_BigID InvoiceDetailID)
        {
            // Loads a row for this detail by SessionID and InvoiceDetailID. It carries the line's
            // amounts together with InvoiceNo and CustomerNCodeID, which the later checks need.
            DataTable dt = (DataTable)mSMInvoiceDetail.GetSMInvoiceHeaderDetailFew(args, SessionID, InvoiceDetailID);

            // These locals start empty. Any that are not set because a lookup returned no rows
            // keep their default values through the checks below.
            t_BigID InvoiceNo = new t_BigID();
            t_Amount OriginalTotalAmount = new t_Amount();
            t_Amount OriginalTotalAmount4Tax = new t_Amount();
            t_Amount OriginalTotalAmount4TaxReal = new t_Amount();
            t_Amount TotalAmount4Tax = new t_Amount();
            t_Amount TotalAmount4TaxReal = new t_Amount();
            t_ID InvoiceType = new t_ID();
            t_Status ApproveStatus = new t_Status();

            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_Bool BillVersionDone = new t_Bool();

            try
            {
                // If the detail row is not found, InvoiceNo stays empty and the method goes on to
                // the header lookup with it.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    // A null line amount counts as 0. The receipt check below then compares
                    // against the full invoice amount.
                    OriginalTotalAmount.Value =
                         row["OriginalTotalAmount"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(row["OriginalTotalAmount"]);

                    InvoiceNo.Value = Convert.ToInt64(row["InvoiceNo"]);

                    #region 验证
                    // Lists the detail IDs under this invoice, passing an empty t_BigID as the
                    // session.
                    DataTable dtTemp = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailIDByInvoiceNo(args, new t_BigID(), InvoiceNo);
                    try
                    {
                        // Exactly one row means the line being deleted is the invoice's last one,
                        // so the delete is refused. A count of zero does not throw here.
                        if (dtTemp.Rows.Count == 1)
                        {
                            throw new Exception("该订单只有一行明细，无法删除！");
                        }
                    }
                    finally
                    {
                        if (dtTemp != null)
                        {
                            dtTemp.Dispose();
                        }
                    }

                    ////业务员权限验证
                    this.mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), new t_BigID(row["CustomerNCodeID"]), new t_Status((byte)5));
                    #endregion
                    // Each tax amount is parsed only when it is non-null and not blank. TrimEnd
                    // with an empty char array trims trailing white space, so a value of spaces is
                    // skipped rather than passed to Convert.ToDecimal.
                    if (row["OriginalTotalAmount4Tax"] != DBNull.Value && (Convert.ToString(row["OriginalTotalAmount4Tax"]).TrimEnd(new char[] { }) != ""))
                    {
                        OriginalTotalAmount4Tax.Value = Convert.ToDecimal(row["OriginalTotalAmount4Tax"]);
                    }
                    if (row["OriginalTotalAmount4TaxReal"] != DBNull.Value && (Convert.ToString(row["OriginalTotalAmount4TaxReal"]).TrimEnd(new char[] { }) != ""))
                    {
                        OriginalTotalAmount4TaxReal.Value = Convert.ToDecimal(row["OriginalTotalAmount4TaxReal"]);
                    }
                    if (row["TotalAmount4Tax"] != DBNull.Value && (Convert.ToString(row["TotalAmount4Tax"]).TrimEnd(new char[] { }) != ""))
                    {
                        TotalAmount4Tax.Value = Convert.ToDecimal(row["TotalAmount4Tax"]);
                    }
                    if (row["TotalAmount4TaxReal"] != DBNull.Value && (Convert.ToString(row["TotalAmount4TaxReal"]).TrimEnd(new char[] { }) != ""))
                    {
                        TotalAmount4TaxReal.Value = Convert.ToDecimal(row["TotalAmount4TaxReal"]);
                    }
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }

            //装载订单
            DataTable dtHeader = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);
            try
            {
                if (dtHeader.Rows.Count > 0)
                {
                    DataRow headerRow = dtHeader.Rows[0];
                    // Null header amounts count as 0 in the receipt comparison.
                    decimal OriginalGenReceivedAmount = headerRow["OriginalGenReceivedAmount"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(headerRow["OriginalGenReceivedAmount"]);
                    decimal OriginalInvoiceAmount = headerRow["OriginalInvoiceAmount"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(headerRow["OriginalInvoiceAmount"]);

                    if (headerRow["BDBillClassID"] != DBNull.Value)
                    {
                        // SetValueWithObject is only called for non-null columns, so a DBNull
                        // leaves the local at its default.
                        InvoiceType.SetValueWithObject(headerRow["BDBillClassID"]);
                    }
                    if (headerRow["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDone.SetValueWithObject(headerRow["BillVersionDone"]);
                    }
                    if (headerRow["ApproveStatus"] != DBNull.Value)
                    {
                        ApproveStatus.SetValueWithObject(headerRow["ApproveStatus"]);
                    }
                    if (headerRow["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted.SetValueWithObject(headerRow["IsCompleted"]);
                    }
                    if (headerRow["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled.SetValueWithObject(headerRow["IsCanceled"]);
                    }

                    #region 订单删除前需要检查订单是否已生成收款单
                    // Deleting must not push the invoice total below the amount already turned
                    // into receipts. For example, with a total of 1000, 300 received and a line of
                    // 800, 1000 − 800 = 200 and 300 > 200, so it throws. With a line of 500, 500 ≥
                    // 300 and it passes; equality also passes.
                    if (OriginalGenReceivedAmount > (OriginalInvoiceAmount - OriginalTotalAmount.Value))
                    {
                        throw new Exception("该订单总额为:" + OriginalInvoiceAmount.ToString("0.00") +
                            ",\n其中已生成收款单金额为:" + OriginalGenReceivedAmount.ToString("0.00") +
                            ",当前明细行金额为:" + OriginalTotalAmount.Value.Value.ToString("0.00") +
                            "\n删除后订单总额少于已生成收款单金额，无法删除！");
                    }
                    #endregion
                }
            }
            finally
            {
                if (dtHeader != null)
                {
                    dtHeader.Dispose();
                }
            }

            // An approved (ApproveStatus above 0), completed or canceled invoice blocks deletion.
            // This uses the values read from the header above.
            if (ApproveStatus.Value > 0 || IsCompleted.Value != 0 || IsCanceled.Value != 0)
            {
                throw new Exception("单据当前状态不允许更改，不能删除明细行。");
            }

            // VerifyStatus on the header is the last check before writing. Like every check above,
            // it runs outside the transaction.
            this.mSMInvoiceHeader.VerifyStatus(args, SessionID, InvoiceNo);

            // Only DeleteByInvoiceDetailID runs inside the transaction. Any failing check earlier
            // leaves the data untouched.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argss)
            {
                this.mSMInvoiceDetail.DeleteByInvoiceDetailID(argss, SessionID, InvoiceDetailID);
            });
        }

        /// <summary>
        /// 验证NCode项是否被禁用
        /// </summary>
        /// <param name="NCodeItemID">NCodeItemID</param>
        /// <param name="args">args</param>
        public void VerifyNCodeIsForbid(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // VerifyIfForbid fills both out values. When IsForbid is true, the Forbidder text,
            // with its trailing white space trimmed, is put into the exception message.
            t_Bool IsForbid = new t_Bool();
            t_nDesc Forbidder = new t_nDesc();
            mIBLLBDNCode.VerifyIfForbid(args, NCodeItemID, out Forbidder, out IsForbid);
            // Convert.ToBoolean turns the stored flag into a bool. A true result throws, which
            // stops the calling insert before its transaction.
            if (Convert.ToBoolean(IsForbid.Value))
            {
                throw new Exception("[" + Convert.ToString(Forbidder.Value).TrimEnd(new char[] { }) + "]已禁用！操作失败！");
            }
        }

    }
}
