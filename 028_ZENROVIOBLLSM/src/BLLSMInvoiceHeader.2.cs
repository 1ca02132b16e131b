/*
 * Creates a sales invoice header from the caller's field values. The parameters are first copied
 * into an InsertHeaderContext. The method then runs a customer data-permission check, rejects a
 * duplicate bill code, and decides whether a bill-coding rule applies; if one applies, it builds a
 * one-row table of header values for it. It also rejects a temporary order that has already been
 * converted. The context's RunInsertSequence then runs through ExecuteInTransaction. Afterwards
 * the generated invoice number and name are copied back to the out/ref parameters and an
 * auto-refresh is started.
 */
using System;
using System.Data;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryBD;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSBBase;


namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {



        #region IBLLSMInvoiceHeader 成员

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID InvoiceNo, ref t_nDesc InvoiceName, t_Status IsRedBill, t_DTSmall BillDate, t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_DTSmall CustomerRequireDate, t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_Status PreferenceBill, t_nDesc RepairInvoiceName, t_BigID RepairInvoiceNo, t_nDesc EngineeringAddress, t_Status ProduceMode, t_BigID AppOrderHeaderID, t_BigID AppOrderHeaderTempID)
        {
            // The context carries every input and result into the transactional delegate, and
            // Owner is set to this instance before that delegate is built.
            InsertHeaderContext _f = new InsertHeaderContext();
            _f.Owner = this;

            // Context field names do not match the parameters they receive: for example,
            // DepartmentNCodeID goes into OrderId and IsRedBill into ShippingStatus. The data-row
            // block below maps them back to the parameter names, so both places must be changed
            // together.
            _f.HeaderId = SessionID;
            _f.HeaderStatus = SalesMode;
            _f.CustomerId = CustomerNCodeID;
            _f.OrderId = DepartmentNCodeID;
            _f.OperatorUser = MarkUser;
            _f.WarehouseId = MarkUserNCodeID;
            _f.InvoiceDate = ReceiveDeadline;
            _f.Remark = Description;
            _f.Reference = ContractNumber;
            _f.ProjectId = SalesTypeNCodeID;
            _f.ShipTo = CustomConsigneeBy;
            _f.Contact = DispatchAddress;
            _f.Address = OrderCustomerAddress;
            _f.DueDate = CustomerRequireDate;
            _f.Notes = DescriptionLong;
            _f.Terms = MakeBillEmpNCodeName;
            _f.PaymentStatus = PreferenceBill;
            _f.Currency = RepairInvoiceName;
            _f.ReceiptId = RepairInvoiceNo;
            _f.Carrier = EngineeringAddress;
            _f.ApprovalStatus = ProduceMode;
            _f.ShippingStatus = IsRedBill;
            _f.ValidDate = BillDate;
            _f.AppOrderId = AppOrderHeaderID;
            _f.AppHeaderId = AppOrderHeaderTempID;

            //数据权限校验
            InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), _f.CustomerId, new t_Status((byte)4));

            // InvoiceNo is an out parameter and gets a default value here, before its Value is
            // written after the transaction.
            _f.Terms.IsNullToEmpty();
            InvoiceNo = default(t_BigID);
            _f.PaymentStatus.IsNullToZero();
            _f.Notes.IsNullToEmpty();
            InvoiceName.IsNullToEmpty();

            // BillCoding is seeded from the caller's InvoiceName. After the transaction,
            // InvoiceName returns whatever BillCoding holds then, so the caller sees the final
            // code.
            _f.InvoiceNo = default(t_BigID);
            _f.BillCoding = new t_nDesc(InvoiceName.Value);

            //订单编号重复校验
            if (_f.BillCoding.Value != "" && CallExistsBillCoding(mSMInvoiceHeader, args, _f.BillCoding, _f.InvoiceNo))
            {
                // An empty code skips the lookup, so only a non-empty code supplied by the caller
                // can raise this error.
                throw new Exception("订单编号[" + _f.BillCoding.Value.ToString() + "]已存在，添加失败。");
            }

            // The spec-rule lookup uses the key "SBC_InvoiceHeader_Insert". Bill class 11 in
            // SequenceNo is passed to both later rule lookups.
            _f.HasCoding = CallExistsSpecRule(mdalBillCodingRule, args, new t_Desc("SBC_InvoiceHeader_Insert"));
            _f.SequenceNo = new t_ID(11);

            DataTable table = null;
            // IsPosted ends true only when HasCoding is false, the rule header has a row,
            // UseBillCodingRule is true, and CodingCreateType is 1 or null. For example,
            // UseBillCodingRule true with CodingCreateType 2 gives false, and no rows gives false.
            _f.IsPosted = false;

            if (!_f.HasCoding)
            {
                table = (DataTable)CallGetBillCodingRuleHeader(mBDBillCodingRule, args, new t_BigID((long?)_f.SequenceNo.Value));
                if (table.Rows.Count > 0)
                {
                    // A DBNull in UseBillCodingRule counts as false.
                    _f.IsPosted = table.Rows[0]["UseBillCodingRule"] != DBNull.Value && Convert.ToBoolean(table.Rows[0]["UseBillCodingRule"]);
                    if (_f.IsPosted)
                    {
                        // A null CodingCreateType is treated as 1, so it keeps IsPosted true.
                        int createType = table.Rows[0]["CodingCreateType"] == DBNull.Value ? 1 : Convert.ToInt16(table.Rows[0]["CodingCreateType"]);
                        if (createType != 1)
                        {
                            _f.IsPosted = false;
                        }
                    }
                }
            }

            // These two values are set on every path, whether or not a coding rule applies.
            _f.CodingName = new t_Desc("InvoiceNo");
            _f.CodingRule = new t_nDesc("SMInvoiceHeader");

            DataTable billCodingTable = null;
            DataTable dataTable = null;

            // billCodingTable and dataTable are filled only when IsPosted is true; otherwise both
            // stay null and are wrapped as null below.
            if (_f.IsPosted)
            {
                billCodingTable = (DataTable)CallGetBillClass(mBDBillCoding, args, _f.SequenceNo);

                // The columns use the header parameter names rather than the context field names,
                // typed as short, long, DateTime or string.
                dataTable = new DataTable();
                dataTable.Columns.Add("IsRedBill", typeof(short));
                dataTable.Columns.Add("BillDate", typeof(DateTime));
                dataTable.Columns.Add("SalesMode", typeof(short));
                dataTable.Columns.Add("CustomerNCodeID", typeof(long));
                dataTable.Columns.Add("DepartmentNCodeID", typeof(long));
                dataTable.Columns.Add("MarkUser", typeof(string));
                dataTable.Columns.Add("MarkUserNCodeID", typeof(long));
                dataTable.Columns.Add("ReceiveDeadline", typeof(DateTime));
                dataTable.Columns.Add("Description", typeof(string));
                dataTable.Columns.Add("ContractNumber", typeof(string));
                dataTable.Columns.Add("SalesTypeNCodeID", typeof(long));
                dataTable.Columns.Add("CustomConsigneeBy", typeof(string));
                dataTable.Columns.Add("DispatchAddress", typeof(string));
                dataTable.Columns.Add("OrderCustomerAddress", typeof(string));
                dataTable.Columns.Add("CustomerRequireDate", typeof(DateTime));
                dataTable.Columns.Add("DescriptionLong", typeof(string));
                dataTable.Columns.Add("MakeBillEmpNCodeName", typeof(string));
                dataTable.Columns.Add("PreferenceBill", typeof(short));
                dataTable.Columns.Add("RepairInvoiceName", typeof(string));
                dataTable.Columns.Add("RepairInvoiceNo", typeof(long));
                dataTable.Columns.Add("EngineeringAddress", typeof(string));
                dataTable.Columns.Add("ProduceMode", typeof(short));

                // The row is added before it is filled. Any value that is null is left unset, so
                // that column stays DBNull.
                DataRow dataRow = dataTable.NewRow();
                dataTable.Rows.Add(dataRow);

                // Each assignment reads the context field that received the named parameter; for
                // example, ShippingStatus holds IsRedBill and ValidDate holds BillDate.
                if (_f.ShippingStatus.Value.HasValue)
                    dataRow["IsRedBill"] = _f.ShippingStatus.Value;
                if (_f.ValidDate.Value.HasValue)
                    dataRow["BillDate"] = _f.ValidDate.Value;
                if (_f.HeaderStatus.Value.HasValue)
                    dataRow["SalesMode"] = _f.HeaderStatus.Value;
                if (_f.CustomerId.Value.HasValue)
                    dataRow["CustomerNCodeID"] = _f.CustomerId.Value;
                if (_f.OrderId.Value.HasValue)
                    dataRow["DepartmentNCodeID"] = _f.OrderId.Value;
                if (_f.OperatorUser.Value != null)
                    dataRow["MarkUser"] = _f.OperatorUser.Value;
                if (_f.WarehouseId.Value.HasValue)
                    dataRow["MarkUserNCodeID"] = _f.WarehouseId.Value;
                if (_f.InvoiceDate.Value.HasValue)
                    dataRow["ReceiveDeadline"] = _f.InvoiceDate.Value;
                if (_f.Remark.Value != null)
                    dataRow["Description"] = _f.Remark.Value;
                if (_f.Reference.Value != null)
                    dataRow["ContractNumber"] = _f.Reference.Value;
                if (_f.ProjectId.Value.HasValue)
                    dataRow["SalesTypeNCodeID"] = _f.ProjectId.Value;
                if (_f.ShipTo.Value != null)
                    dataRow["CustomConsigneeBy"] = _f.ShipTo.Value;
                if (_f.Contact.Value != null)
                    dataRow["DispatchAddress"] = _f.Contact.Value;
                if (_f.Address.Value != null)
                    dataRow["OrderCustomerAddress"] = _f.Address.Value;
                if (_f.DueDate.Value.HasValue)
                    dataRow["CustomerRequireDate"] = _f.DueDate.Value;
                if (_f.Notes.Value != null)
                    dataRow["DescriptionLong"] = _f.Notes.Value;
                if (_f.Terms.Value != null)
                    dataRow["MakeBillEmpNCodeName"] = _f.Terms.Value;
                if (_f.PaymentStatus.Value.HasValue)
                    dataRow["PreferenceBill"] = _f.PaymentStatus.Value;
                if (_f.Currency.Value != null)
                    dataRow["RepairInvoiceName"] = _f.Currency.Value;
                if (_f.ReceiptId.Value.HasValue)
                    dataRow["RepairInvoiceNo"] = _f.ReceiptId.Value;
                if (_f.Carrier.Value != null)
                    dataRow["EngineeringAddress"] = _f.Carrier.Value;
                if (_f.ApprovalStatus.Value.HasValue)
                    dataRow["ProduceMode"] = _f.ApprovalStatus.Value;

                // AcceptChanges leaves the single row in the Unchanged state.
                dataTable.AcceptChanges();
            }

            // Both wrappers are built on every path, so a null table is wrapped when no coding
            // rule applies.
            _f.SourceTable = new t_Table(billCodingTable);
            _f.TargetTable = new t_Table(dataTable);

            //使用临时订单上生成一张正式订单，要求此临时订单不可重复生成订单
            if (_f.AppHeaderId.Value.HasValue)
            {
                // This check runs before the transaction opens, and a match stops the insert with
                // TSDbException code 60004.
                if (CallExistsAppOrder(mSMInvoiceHeader, args, _f.AppHeaderId))
                {
                    throw new TSDbException(60004, string.Format("临时订单[{0}]已生成过正式订单，不能重复生成！", _f.AppHeaderId.Value));
                }
            }

            // RunInsertSequence is the transaction body and works on the context prepared above.
            DBHelper.ExecInTransDelegate arv = new DBHelper.ExecInTransDelegate(_f.RunInsertSequence);

            ExecuteInTransaction(args, arv);

            // The number and name are copied back only after ExecuteInTransaction returns, taking
            // whatever the context holds at that point.
            InvoiceNo.Value = _f.InvoiceNo.Value;
            InvoiceName.Value = _f.BillCoding.Value;

            // Auto-refresh is started for the new InvoiceNo, with a default second id and status
            // 0.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)0));
        }

        #endregion
    }
}
