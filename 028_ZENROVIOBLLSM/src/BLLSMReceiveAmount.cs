/*
 * Sales receipt bills are handled here: the constructor wires up data-access and service objects,
 * OnGetSPTypeMethod maps operation codes to stored-procedure names, and Insert writes a receipt
 * header. Insert copies its parameters into an InsertHeaderContext and checks customer permission
 * unless the request is a web order. It then fetches the bill class and branches on ReceiveType.
 * Type 1 checks the customer's advance balance and inserts directly, type 2 writes the header
 * through a ReceiveContext callback inside a transaction, and type 9 stores the amount as a
 * negative value. The bill number and name are handed back through out parameters.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;
using ZENROVIO.IDALSN;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {
        /// <summary>
        /// 销售收款单数据接口引用
        /// </summary>
        public IDALSMReceiveAmount mSMReceiveAmount;

        /// <summary>
        /// 单据编码接口引用
        /// </summary>
        private ZENROVIO.IBLLBD.IBLLBDBill billService;
        /// <summary>
        /// Insert uses this both to read the bill class table and, through Verify_New, to fill the
        /// bill name and coding id before each header write.
        /// </summary>
        private IBLLBDBillCoding billCoding;

        /// <summary>
        /// 销售收款单数据项接口引用
        /// </summary>
        private IDALSMReceiveAmountDetail receiveAmountDetail;

        /// <summary>
        /// 销售发票表头数据接口引用
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader;

        /// <summary>
        /// 销售发票数据项接口引用
        /// </summary>
        public IDALSMInvoiceDetail mSMInvoiceDetail;

        /// <summary>
        /// 价格权限接口引用
        /// </summary>
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData;

        public IBLLAutoFlesh mBLLAutoFlesh;

        private IDALSMReceiveAmountDetailSourceDetail receiveDetailSource;

        public IDALBDCustomer mBDCustomer;

        public IDALSMInvoiceHeaderEX mSMInvoiceHeaderEX;

        public IBLLSBConfig mSBConfig;

        /// <summary>
        /// 销售收款单构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLSMReceiveAmount()
        {
            //创建数据接口对象
            this.mSMReceiveAmount = (IDALSMReceiveAmount)this.CreateReceiveAmountDAL();
            // Each field is set once here; the explicit casts mean a non-null object that does not
            // implement the expected interface fails construction with an InvalidCastException
            // rather than failing at first use.
            this.receiveAmountDetail = (IDALSMReceiveAmountDetail)this.CreateReceiveAmountDetailDAL();
            this.billService = (ZENROVIO.IBLLBD.IBLLBDBill)this.GetBLLObject(1009900);
            this.billCoding = (IBLLBDBillCoding)this.GetBLLObject(39401);
            //创建选单业务接口对象
            this.mSMInvoiceHeader = (IDALSMInvoiceHeader)this.CreateInvoiceHeaderDAL();
            this.mSMInvoiceDetail = (IDALSMInvoiceDetail)this.CreateInvoiceDetailDAL();
            this.mSBPermissionCustomerData = (IBLLSBPermissionCustomerData)this.GetBLLObject(1010700);
            this.mBLLAutoFlesh =
                (IBLLAutoFlesh)this.GetBLLObject(1010050);
            this.receiveDetailSource = (IDALSMReceiveAmountDetailSourceDetail)this.CreateReceiveAmountDetailSourceDetailDAL();
            this.mBDCustomer = (IDALBDCustomer)this.CreateCustomerDAL();
            this.mSMInvoiceHeaderEX = (IDALSMInvoiceHeaderEX)this.CreateInvoiceHeaderExDAL();

            this.mSBConfig =
                (IBLLSBConfig)this.GetBLLObject(1009802);
        }

        #region 获取SP名称

        /// <summary>
        /// 按业务类型获取SP名称。
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>返回SP名称</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes not listed fall through to default and keep the empty string, so an
            // unsupported operation yields ""; for example 1001003 yields "Update".
            string strSPType = "";          

            switch (iSPType)
            {
                case 1001001:
                    strSPType = "Insert";
                    break;
                case 1001003:
                    strSPType = "Update";
                    break;
                case 1001004:              
                    strSPType = "Delete";
                    break;
                case 1001005:                
                    strSPType = "Approve";
                    break;
                case 1001002:                
                    strSPType = "UnApprove";
                    break;
                case 1001006:
                    strSPType = "BLLSMReceiveAmount_AutoFlow";
                    break;
                default:                
                    break;
            }

            return strSPType;
        }

        #endregion

        #region 数据操作
      
        /// <summary>
        /// 添加销售收款单数据表头
        /// </summary>
        /// <param name="args">数据库执行参数</param>
        /// <param name="SessionID">会话编号</param>
        /// <param name="LoginName">用户名</param>
        /// <param name="ReceiveNo">单据编号</param>
        /// <param name="ReceiveName">单据名称</param>
        /// <param name="CustomerNCodeID">客户编码ID</param>
        /// <param name="DepartmentNCodeID">部门编码ID</param>
        /// <param name="OriginalReceiveAmount">原始应收金额</param>
        /// <param name="OriginalDiscountAmount">原币折扣金额</param>
        /// <param name="DiscountRate">折扣比率</param>
        /// <param name="AccountNCodeID">付款账户编码ID</param>
        /// <param name="Description">备注</param>
        /// <param name="MarkUserNCodeID">制单人编码ID</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="SettlementNCodeID">结算方式编码ID</param>
        /// <param name="CustomDescription">自定义备注</param>
        /// <param name="CurrentAdvanceAmount">本次预收金额</param>
        /// <param name="CurrentShouldReceiveAmount">本次应收金额</param>
        /// <param name="OriginalShouldReceiveAmount">原币收款金额</param>
        /// <param name="OriginalRefundAmount">原币退款金额</param>
        /// <param name="ReceiveType">收款类型</param>
        /// <param name="BeforeReceiveAmount">原币收款前余额</param>
        /// <param name="AfterReceiveAmount">原币收款后余额</param>
        /// <param name="IsWebOrder">是否从WEB订单</param>
        /// <param name="InvoiceNoStr">对账单</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID ReceiveNo, out t_nDesc ReceiveName,
            t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_Amount OriginalReceiveAmount, t_Amount OriginalDiscountAmount,
            t_Float DiscountRate, t_BigID AccountNCodeID, t_nDesc Description, t_BigID MarkUserNCodeID, t_DTSmall BillDate,
            t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Amount CurrentAdvanceAmount, t_Amount CurrentShouldReceiveAmount,
            ref t_Amount OriginalShouldReceiveAmount, ref t_Amount OriginalRefundAmount,
            t_Status ReceiveType, t_Amount BeforeReceiveAmount, t_Amount
        AfterReceiveAmount, t_Bool IsWebOrder, t_BigDesc InvoiceNoStr)
        {

            #region 临时变量

            // m carries every header value through the branches below; several members differ from
            // the parameter names (DepartmentNCodeID goes to CompanyId, DiscountRate to
            // ExchangeRate), so trace by the assignments rather than the names.
            InsertHeaderContext m = new InsertHeaderContext();
            t_ID DW_ST_SM_SKDJ_P;

            DataTable PushDownTable;
            DataTable BillClassTable;
            t_Table ReceiveOrderTable;
            DataRow dr;
            // Zero defaults keep the balance check well defined when the customer row has null
            // columns.
            decimal AdvanceReceived = 0, PaymentAmount = 0, AmountBalance = 0;
            t_ID CodingID;
            t_ID CancelVerificationNCodeID;
            ReceiveContext receive;

            #endregion

            m.Owner = this;
            m.ReceiveId = SessionID;
            m.UserId = LoginName;
            m.CustomerId = CustomerNCodeID;
            m.CompanyId = DepartmentNCodeID;
            m.Amount = OriginalReceiveAmount;
            m.PaidAmount = OriginalDiscountAmount;
            m.ExchangeRate = DiscountRate;
            m.BankId = AccountNCodeID;
            m.BankDesc = Description;
            m.AccountId = MarkUserNCodeID;
            m.DateValue = BillDate;
            m.ReferenceId = SettlementNCodeID;
            m.Memo = CustomDescription;
            m.StatusValue = ReceiveType;
            m.ChargeAmount = CurrentAdvanceAmount;
            m.FeeAmount = CurrentShouldReceiveAmount;
            m.BalanceAmount = BeforeReceiveAmount;
            m.RoundingAmount = AfterReceiveAmount;
            m.Description = InvoiceNoStr;

            // Normalising first makes a null flag count as zero, so a missing IsWebOrder takes the
            // permission-check path.
            IsWebOrder.IsNullToZero();
            if (!ToBool(IsWebOrder.Value)) //当不是WEB订单插入时才核对客户权限
            {
                VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), m.CustomerId,
                    new t_Status((byte)4));
            }

            // Null advance and current amounts become zero so the balance comparison and the
            // subtraction in the type 1 branch work on numbers.
            m.ChargeAmount.IsNullToZero();
            m.FeeAmount.IsNullToZero();
            // The out parameters must be assigned on every path; they get their real values only
            // at the end, from m.
            ReceiveNo = default(t_BigID);
            ReceiveName = default(t_nDesc);
            m.ReceiveNo = default(t_BigID);
            m.Note = default(t_nDesc);
            // The caller's ref amounts are copied into m; types 1 and 2 write m's values back to
            // the ref parameters after the insert.
            m.DiscountAmount = new t_Amount(OriginalShouldReceiveAmount.Value);
            m.TaxAmount = new t_Amount(OriginalRefundAmount.Value);

            // The bill class table is fetched once before branching and reused by the Verify_New
            // call of whichever branch runs.
            DW_ST_SM_SKDJ_P = new t_ID(8); //单据编码类型为销售收款单
            BillClassTable = (DataTable)GetBillClass(billCoding, args, DW_ST_SM_SKDJ_P);
            ReceiveOrderTable = new t_Table(BillClassTable);

            // ReceiveType drives the flow: 1, 2 and 9 each get a bill code and write a header; any
            // other value writes nothing and the out parameters return whatever m.ReceiveNo and
            // m.Note hold.
            if (m.StatusValue.Value == 1)
            {
                #region 核对预收款是否超出上限

                PushDownTable = (DataTable)FetchCustomer(mSMReceiveAmount, args, m.CustomerId);
                if (PushDownTable.Rows.Count > 0)
                {
                    dr = PushDownTable.Rows[0];
                    AdvanceReceived = dr["CustomerAdvanceReceived"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["CustomerAdvanceReceived"]);//客户预收款
                    PaymentAmount = dr["CustomerPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["CustomerPaymentAmount"]);
                    // Example: 500 received in advance and 150 already paid gives a balance of
                    // 350, so a ChargeAmount of 400 throws and nothing is inserted. Without a
                    // customer row this check is skipped.
                    AmountBalance = AdvanceReceived - PaymentAmount;//预收款余额

                    if (m.ChargeAmount.Value > AmountBalance)
                        throw new Exception("预收支付金额超出预收金额，保存失败！");
                }

                #endregion

                CodingID = default(t_ID);
                CancelVerificationNCodeID = default(t_ID);
                //取得单据编码
                billCoding.Verify_New(args, DW_ST_SM_SKDJ_P, m.DateValue, ReceiveOrderTable, ref m.Note, out CodingID);
                // Verify_New fills m.Note by reference with the bill name and returns the coding
                // id that is stored with the header.
                CancelVerificationNCodeID.Value = CodingID.Value;

                // A second advance check runs after the bill code is issued and before the insert.
                CheckAdvanceSufficient(args, m.CustomerId, m.ChargeAmount);
                // This overrides the caller's CurrentShouldReceiveAmount with the part not covered
                // by advance; e.g. a total of 1000 with 300 from advance stores 700.
                m.FeeAmount.Value = m.Amount.Value - m.ChargeAmount.Value;
                mSMReceiveAmount.InsertHeader(args, m.ReceiveId, m.UserId, out m.ReceiveNo, m.Note, m.CustomerId, m.CompanyId, m.Amount, m.PaidAmount, m.ExchangeRate, m.BankId, m.BankDesc, m.AccountId, m.DateValue, m.ReferenceId, m.Memo, m.StatusValue, m.DiscountAmount, m.TaxAmount, CancelVerificationNCodeID, m.ChargeAmount, m.FeeAmount, m.BalanceAmount, m.RoundingAmount);
                // Passes the amounts held in m back to the caller's ref parameters.
                OriginalShouldReceiveAmount.SetValueWithObject(m.DiscountAmount.Value);
                OriginalRefundAmount.SetValueWithObject(m.TaxAmount.Value);
            }
            else if (m.StatusValue.Value == 2)
            {
                // Type 2 writes through ReceiveContext so the header insert runs inside
                // ExecuteInTransaction; the context takes m as its Parameters and carries the
                // coding id in HeaderId.
                receive = new ReceiveContext();
                receive.Parameters = m;
                CodingID = default(t_ID);
                receive.HeaderId = default(t_ID);
                //取得单据编码
                billCoding.Verify_New(args, DW_ST_SM_SKDJ_P, receive.Parameters.DateValue, ReceiveOrderTable, ref receive.Parameters.Note, out CodingID);
                receive.HeaderId.Value = CodingID.Value;

                ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(receive.ProcessReceiveHeader));
                // The ref amounts are read back from receive.Parameters once the transaction
                // callback has run.
                OriginalShouldReceiveAmount.SetValueWithObject(receive.Parameters.DiscountAmount.Value);
                OriginalRefundAmount.SetValueWithObject(receive.Parameters.TaxAmount.Value);
            }
            else if (m.StatusValue.Value == 9)
            {
                CodingID = default(t_ID);
                CancelVerificationNCodeID = default(t_ID);
                //取得单据编码
                billCoding.Verify_New(args, DW_ST_SM_SKDJ_P, m.DateValue, ReceiveOrderTable, ref m.Note, out CodingID);
                CancelVerificationNCodeID.Value = CodingID.Value;

                // Type 9 always stores a non-positive amount: 200 becomes -200, while -200 and 0
                // are left unchanged.
                if (m.Amount.Value > 0)
                    m.Amount = new t_Amount(-Convert.ToDecimal(m.Amount.Value));
                // Unlike type 1, the caller's ref amounts are passed straight to InsertHeader
                // instead of m's copies, and the fee is not recomputed.
                mSMReceiveAmount.InsertHeader(args, m.ReceiveId, m.UserId, out m.ReceiveNo, m.Note, m.CustomerId, m.CompanyId, m.Amount, m.PaidAmount, m.ExchangeRate, m.BankId, m.BankDesc, m.AccountId, m.DateValue, m.ReferenceId, m.Memo, m.StatusValue, OriginalShouldReceiveAmount, OriginalRefundAmount, CancelVerificationNCodeID, m.ChargeAmount, m.FeeAmount, m.BalanceAmount, m.RoundingAmount);
            }

            // The bill number from the insert and the bill name from Verify_New are returned here
            // whichever branch ran.
            ReceiveNo.SetValueWithObject(m.ReceiveNo.Value);
            ReceiveName.SetValueWithObject(m.Note.Value);
        }

        #endregion
    }
}
