/*
 * Maps outbound stock bills to SQL Server statements. It inserts, updates and deletes rows of
 * dbo.SMInvoiceOutStockHeader, reads a header or its detail lines joined to invoice details, and
 * moves a bill through the submit and approve flags and back. It also counts serial numbers and
 * reads or sets their outbound status in IMSN. Each method builds a SQL text and a
 * TSDbParameterCollection whose names match the @ placeholders, then passes both with the caller's
 * DALExecuteArgs to DBHelper: writes go through ExecuteNonQuery, reads through
 * ExecuteQueryUnCommitted as a DataTable. The flow methods overwrite flag columns without checking
 * the current state, so any order such as submit before approve is left to the caller.
 */
using System;
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using System.Data;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
//********************************************
// 业务类名：入库出库业务
// 摘 要：处理入库的SqlServer 数据库插入、更新、删除、查询，处理流程审批环节的插入、更新、删除、查询    
//********************************************
namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceOutStockHeader  : IDALSMInvoiceOutStockHeader
    {
        #region ==========  入库出库主子表增删改

        /// <summary>
        /// 增加出库单头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <param name="Description"></param>
        public  void DALSMInvoiceOutStockHeader_Insert(DALExecuteArgs args, out t_BigID OutStockHeaderNo, t_nDesc BillCoding, t_DTSmall BillDate, t_nDesc Description)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            // An out parameter must be assigned before the method can return, so it starts at the
            // type's default and is filled from the statement's result afterwards.
            OutStockHeaderNo = default(t_BigID);
            Description.IsNullToEmpty();

            vParameters = new TSDbParameterCollection();
            // The new row gets BDBillClassID 222 and a 0 in every flag column (BillVersionDone,
            // ApproveStatus, IsCompleted, IsCanceled, PrintForbid, IsRedBill), so it starts
            // unsubmitted and unapproved; CreatedBy is the session login and CreateTime the server
            // clock. scope_identity() returns the identity generated in this batch's scope, so
            // rows a trigger inserts elsewhere do not change the number handed back.
            vSQL = ""+
            "\r\n"+
            "\r\n"+
            "insert	dbo.SMInvoiceOutStockHeader\r\n"+
            "(	BDBillClassID,BillDate,BillCoding,Description,CreatedBy,CreateTime,\r\n"+
            "    BillVersionDone,ApproveStatus,IsCompleted,IsCanceled,PrintForbid,IsRedBill)\r\n"+
            "values\r\n"+
            "(	222, @BillDate, @BillCoding, @Description, @LoginName, getdate(),\r\n"+
            "    0, 0, 0, 0, 0, 0)\r\n"+
            "\r\n"+
            "set	@OutStockHeaderNo = scope_identity() \r\n"+
            "";
            // Only this parameter is built with the extra true argument, and it is the one whose
            // Value is read back once the statement has run.
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo, true));
            // The audit login is taken from args rather than from a method argument, so CreatedBy
            // records whoever owns the executing session.
            vParameters.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));
            vParameters.Add(new TSDbParameter("BillCoding", BillCoding));
            vParameters.Add(new TSDbParameter("BillDate", BillDate));
            vParameters.Add(new TSDbParameter("Description", Description));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);
            // After execution the parameter holds the identity assigned in SQL; SetValueWithObject
            // moves it into the out value the caller receives, which is the key later calls such
            // as Update, Submit or Delete expect.
            OutStockHeaderNo.SetValueWithObject(((TSDbParameter)vParameters["OutStockHeaderNo"]).Value);

            return;
        }

        /// <summary>
        /// 更新出库单信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <param name="Description"></param>
        /// <param name="BillCode"></param>
        /// <param name="ActualAddress"></param>
        /// <param name="OutStockDescription"></param>
        /// <param name="DetailedFreight"></param>
        public void DALSMInvoiceOutStockHeader_Update(
            DALExecuteArgs args,
            t_BigID OutStockHeaderNo,
            t_nDesc BillCoding,
            t_DTSmall BillDate,
            t_nDesc Description,
            t_nDesc BillCode,
            t_nDesc ActualAddress,
            t_nDesc OutStockDescription,
            t_nDesc DetailedFreight)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            // Of the text arguments, only OutStockDescription is passed through IsNullToEmpty
            // before binding; the others are bound as given.
            OutStockDescription.IsNullToEmpty();

            vParameters = new TSDbParameterCollection();
            // Every editable column listed is overwritten in one statement, so the caller must
            // pass current values for fields it does not mean to change. ChangedBy and ChangeTime
            // are stamped from the session and server clock, while creation stamps and flag
            // columns stay untouched. If no row has the given number, zero rows change and the
            // statement itself raises no error.
            vSQL = "" +
            "\r\n" +
            "\r\n" +
            "update	dbo.SMInvoiceOutStockHeader\r\n" +
            "set BillDate = @BillDate,\r\n" +
            "    BillCoding = @BillCoding,\r\n" +
            "    Description =  @Description,\r\n" +
            "    BillCode = @BillCode,\r\n" +
            "    ActualAddress =  @ActualAddress,\r\n" +
            "    OutStockDescription = @OutStockDescription,\r\n" +
            "    DetailedFreight = @DetailedFreight,\r\n" +
            "    ChangedBy = @LoginName,\r\n" +
            "    ChangeTime = getdate()\r\n" +
            "where	OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            vParameters.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));
            vParameters.Add(new TSDbParameter("BillDate", BillDate));
            vParameters.Add(new TSDbParameter("BillCoding", BillCoding));
            vParameters.Add(new TSDbParameter("Description", Description));
            vParameters.Add(new TSDbParameter("BillCode", BillCode));
            vParameters.Add(new TSDbParameter("ActualAddress", ActualAddress));
            vParameters.Add(new TSDbParameter("OutStockDescription", OutStockDescription));
            vParameters.Add(new TSDbParameter("DetailedFreight", DetailedFreight));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }

        /// <summary>
        /// 删除出库单信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        public void DALSMInvoiceOutStockHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            // Only the header row with the given number is removed; this statement touches no rows
            // in SMInvoiceOutStockDetail or SMInvoiceOutStockDetailSN.
            vSQL = "" +
            "\r\n" +
            "\r\n" +
            "delete dbo.SMInvoiceOutStockHeader\r\n" +
            "where	OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }
        #endregion


        #region ==========  获取(SELECT)  ==========
        /// <summary>
        /// 获取出库单头信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <returns></returns>
        public DataTable DALSMInvoiceOutStockHeader_GetInvoiceOutStockHeader(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            // The text has no {n} placeholders, so string.Format with an empty argument array
            // returns it unchanged and the header number travels only as a bound parameter.
            // BillVersionDone and ApproveStatus are returned so a caller can see where the bill
            // stands in the submit and approve flow.
            vSQL = string.Format("" +
            "\r\n" +
            "select	OutStockHeaderNo, BillVersionDone, ApproveStatus, BillDate, \r\n" +
            "        BillCode, ActualAddress, OutStockDescription\r\n" +
            "from	SMInvoiceOutStockHeader\r\n" +
            "where	OutStockHeaderNo = @OutStockHeaderNo", new Object[] {
            });
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);
        }
        /// <summary>
        /// 获取出库单信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetInvoiceOutStockDetail(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            // Each row is a detail line with all its own columns plus OutStockDetailTotalSNQty,
            // the sum of its seven per-kind columns: for example 2 frame, 1 fan and 4 glass with
            // the rest 0 gives 7. In SQL a NULL in any of the seven makes that total NULL, whereas
            // OutStockedQty is mapped to 0 by isnull. The inner join drops detail lines with no
            // matching SMInvoiceDetail row; the left join keeps lines without an EXSMInvoiceDetail
            // row and returns BillCode and ActualAddress as NULL for them.
            vSQL = string.Format("" +
            "\r\n" +
            "select sd.*,(sd.OutStcokFrame+sd.OutStcokFan+sd.OutStcokGlass+sd.OutStcokWaist+sd.OutStcokBoard+sd.OutStcokFitting+sd.OutStcokOther) as OutStockDetailTotalSNQty, isnull(d.OutStockedQty,0) as OutStockedQty, d.SNQty, d.InStockStatus, d.InStockedQty,\r\n" +
            "    d.FramOutStockPlanQty, d.FanOutStockPlanQty, d.GlassOutStockPlanQty, d.BoardOutStockPlanQty, \r\n" +
            "    d.WaistOutStockPlanQty, d.FittingOutStockPlanQty,d.OtherOutStockPlanQty, d.OutStockPlanQty, \r\n" +
            "    d.FramOutStockFactQty, d.FanOutStockFactQty, d.GlassOutStockFactQty, d.BoardOutStockFactQty, \r\n" +
            "    d.WaistOutStockFactQty, d.FittingOutStockFactQty, d.OtherOutStockFactQty, d.OutStockFactQty, d.OutStockPlanTime,\r\n" +
            "    exd.BillCode, exd.ActualAddress, d.OutStockDescription\r\n" +
            "    \r\n" +
            "from SMInvoiceOutStockDetail sd \r\n" +
            "inner join SMInvoiceDetail d on\r\n" +
            "    d.InvoiceDetailID = sd.InvoiceDetailID\r\n" +
            "left join EXSMInvoiceDetail exd on\r\n" +
            "    exd.InvoiceDetailID = d.InvoiceDetailID\r\n" +
            "where sd.OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "", new Object[] {
                });

            return(DataTable) DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);
        }
        /// <summary>
        /// 出库明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockDetailID">OutStockDetailID</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetInvoiceOutStockDetailByID(DALExecuteArgs args, t_BigID OutStockDetailID)
        {

            string vSQL;
            // Returns the same column set as GetInvoiceOutStockDetail but for one detail line. The
            // left join is keyed on sd.InvoiceDetailID, which the inner join already makes equal
            // to d.InvoiceDetailID, so the join result is the same. The id's Value is written
            // straight into the text, which is why the query at the end runs with no parameter
            // collection.
            vSQL = string.Format("" +
            "\r\n" +
            "select sd.*,(sd.OutStcokFrame+sd.OutStcokFan+sd.OutStcokGlass+sd.OutStcokWaist+sd.OutStcokBoard+sd.OutStcokFitting+sd.OutStcokOther) as OutStockDetailTotalSNQty, isnull(d.OutStockedQty,0) as OutStockedQty, d.SNQty, d.InStockStatus, d.InStockedQty,\r\n" +
            "    d.FramOutStockPlanQty, d.FanOutStockPlanQty, d.GlassOutStockPlanQty, d.BoardOutStockPlanQty, \r\n" +
            "    d.WaistOutStockPlanQty, d.FittingOutStockPlanQty,d.OtherOutStockPlanQty, d.OutStockPlanQty, \r\n" +
            "    d.FramOutStockFactQty, d.FanOutStockFactQty, d.GlassOutStockFactQty, d.BoardOutStockFactQty, \r\n" +
            "    d.WaistOutStockFactQty, d.FittingOutStockFactQty, d.OtherOutStockFactQty, d.OutStockFactQty, d.OutStockPlanTime,\r\n" +
            "    exd.BillCode, exd.ActualAddress, d.OutStockDescription\r\n" +
            "from SMInvoiceOutStockDetail sd \r\n" +
            "inner join SMInvoiceDetail d on\r\n" +
            "    d.InvoiceDetailID = sd.InvoiceDetailID\r\n" +
            "left join EXSMInvoiceDetail exd on\r\n" +
            "    exd.InvoiceDetailID = sd.InvoiceDetailID\r\n" +
            "where	sd.OutStockDetailID = {0}",OutStockDetailID.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL);
        }

        #endregion

        #region ==========  流程维护
        /// <summary>
        /// 处理单据提交
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="OutStockHeaderNo"></param>
        public void DALSMInvoiceOutStockHeader_Submit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            vParameters.Add(new TSDbParameter("LoginName", LoginName));


            // Marks the bill as submitted with BillVersionDone 1 and records who did it from the
            // LoginName argument, not from args.LoginName as Insert and Update do. Nothing checks
            // the current flag, so submitting twice simply overwrites VersionDoneBy and
            // VersionDoneTime.
            vSQL = "" +
            "\r\n" +
            "Update dbo.SMInvoiceOutStockHeader\r\n" +
            "set BillVersionDone=1,\r\n" +
            "    VersionDoneBy = @LoginName,\r\n" +
            "    VersionDoneTime = getdate()\r\n" +
            "where OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }
        /// <summary>
        /// 处理单据取消提交
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="OutStockHeaderNo"></param>
        public void DALSMInvoiceOutStockHeader_UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            vParameters.Add(new TSDbParameter("LoginName", LoginName));
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            // Reverses Submit by putting BillVersionDone back to 0, VersionDoneBy to an empty
            // string and VersionDoneTime to NULL. ApproveStatus is left as it is, so the caller
            // decides whether an approved bill may be unsubmitted.
            vSQL = "" +
            "\r\n" +
            "Update dbo.SMInvoiceOutStockHeader\r\n" +
            "set BillVersionDone = 0,\r\n" +
            "    VersionDoneBy = '',\r\n" +
            "    VersionDoneTime = null\r\n" +
            "where OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }

        /// <summary>
        /// 处理单据审批
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="OutStockHeaderNo"></param>
        public void DALSMInvoiceOutStockHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            vParameters.Add(new TSDbParameter("LoginName", LoginName));
            // Sets ApproveStatus to 2 and stamps ApproveBy and ApproveTime; the statement does not
            // require BillVersionDone to be 1, so the submit-before-approve order is up to the
            // caller.
            vSQL = "" +
            "\r\n" +
            "Update dbo.SMInvoiceOutStockHeader\r\n" +
            "set ApproveStatus = 2,\r\n" +
            "    ApproveBy = @LoginName,\r\n" +
            "    ApproveTime = getdate()\r\n" +
            "where OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }
        /// <summary>
        /// 处理单据取消审批
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="OutStockHeaderNo"></param>
        public void DALSMInvoiceOutStockHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("LoginName", LoginName));
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            // Undoes Approve by putting ApproveStatus back to 0, the value Insert starts with, and
            // blanking ApproveBy and ApproveTime the same way UnSubmit blanks its stamps.
            vSQL = "" +
            "\r\n" +
            "Update dbo.SMInvoiceOutStockHeader\r\n" +
            "set ApproveStatus = 0,\r\n" +
            "    ApproveBy = '',\r\n" +
            "    ApproveTime = null\r\n" +
            "where OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }
        #endregion

        #region ==========  出库屏幕自动校对方法

        /// <summary>
        /// 清除出库屏幕自动校对人
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="OutStockHeaderNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearAllowSocketBy(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("SessionID", SessionID));
            vParameters.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));
            vParameters.Add(new TSDbParameter("InvoiceNO", OutStockHeaderNo));
            // The target is SMInvoiceHeader, not the outbound header table: the OutStockHeaderNo
            // argument is bound as InvoiceNO and matched against that column. AllowOutStockBy and
            // AllowOutStockTime are both set to an empty string.
            vSQL = "" +
            "\r\n" +
            "Update SMInvoiceHeader \r\n" +
            "set AllowOutStockBy='',\r\n" +
            "    AllowOutStockTime=''\r\n" +
            "where \r\n" +
            "InvoiceNO =@InvoiceNO\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);
            int.Parse(((TSDbParameter)vParameters["InvoiceNO"]).Value.ToString());
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);
        }

        /// <summary>
        /// Counts, kind by kind, the serial numbers of one invoice detail that a list of codes or
        /// labels selects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable DALSMInvoiceOutStockHeader_GetSNQtyBySNCodes(DALExecuteArgs args, t_BigID InvoiceDetailID, string SNCodes)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            

            // SNCodes is pasted as raw text into both IN lists, so the caller must pass a ready
            // SQL list such as 'A1','A2', and a row matches if either its SNCode or its CLableID
            // is in it. SNCodeType 0 to 6 feed FrameQty through OtherQty in the order written, and
            // any row whose SNName contains 合 is left out of every count. Example: matched rows of
            // types 0, 0 and 2, one of the type-0 names containing 合, give FrameQty 1, GlassQty 1
            // and SNQty 2. Grouping by the single detail id yields one row, or none when nothing
            // matches.
            vSQL = string.Format("" +"\r\n" +
            "select  InvoiceDetailID,\r\n" +
            "        sum(case when SNCodeType = 0 and SNName not like '%合%' then 1 else 0 end ) as FrameQty,\r\n" +
            "        sum(case when SNCodeType = 1 and SNName not like '%合%' then 1 else 0 end ) as FanQty,\r\n" +
            "        sum(case when SNCodeType = 2 and SNName not like '%合%' then 1 else 0 end ) as GlassQty,\r\n" +
            "        sum(case when SNCodeType = 3 and SNName not like '%合%' then 1 else 0 end ) as WaistQty,\r\n" +
            "        sum(case when SNCodeType = 4 and SNName not like '%合%' then 1 else 0 end ) as BoardQty,\r\n" +
            "        sum(case when SNCodeType = 5 and SNName not like '%合%' then 1 else 0 end ) as FittingQty,\r\n" +
            "        sum(case when SNCodeType = 6 and SNName not like '%合%' then 1 else 0 end ) as OtherQty,\r\n" +
            "        sum(case when SNName not like '%合%' then 1 else 0 end ) as SNQty\r\n" +
            "from dbo.IMSN\r\n" +
            "where ( SNCode in ({0}) or CLableID in ({0}) ) and \r\n" +
            "    InvoiceDetailID = @InvoiceDetailID\r\n" +
            "group by InvoiceDetailID\r\n" +
            "order by InvoiceDetailID\r\n" +
            "", SNCodes);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);

        }

        /// <summary>
        /// 更新SN状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <param name="SNOuStockStatus"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(DALExecuteArgs args, t_BigID OutStockHeaderNo, t_Status SNOuStockStatus)
        {
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            vParameters.Add(new TSDbParameter("SNOuStockStatus", SNOuStockStatus));
            // Sets the given status on every IMSN row linked through SMInvoiceOutStockDetailSN to
            // any detail line of this header. A serial linked by more than one detail line joins
            // more than once, but every joined row carries the same value, so the result does not
            // depend on which join row SQL Server uses.
            vSQL = "" +
            "\r\n" +
            "Update sn \r\n" +
            "set sn.SNOuStockStatus = @SNOuStockStatus\r\n" +
            "from IMSN sn \r\n" +
            "inner join SMInvoiceOutStockDetailSN dsn on\r\n" +
            "    dsn.SNID = sn.SNID\r\n" +
            "inner join SMInvoiceOutStockDetail d on\r\n" +
            "    d.OutStockDetailID = dsn.OutStockDetailID\r\n" +
            "where d.OutStockHeaderNo = @OutStockHeaderNo\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);

            return;
        }


        /// <summary> 
        /// 获取SN数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable DALSMInvoiceOutStockHeader_GetSNQtyBySNCodes(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {

            // This overload takes an outbound header number instead of a detail id and a code
            // list, and its SQL text is written the same way as the other overload's.
            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            vSQL = string.Format("" +"\r\n" +
            "select  InvoiceDetailID,\r\n" +
            "        sum(case when SNCodeType = 0 and SNName not like '%合%' then 1 else 0 end ) as FrameQty,\r\n" +
            "        sum(case when SNCodeType = 1 and SNName not like '%合%' then 1 else 0 end ) as FanQty,\r\n" +
            "        sum(case when SNCodeType = 2 and SNName not like '%合%' then 1 else 0 end ) as GlassQty,\r\n" +
            "        sum(case when SNCodeType = 3 and SNName not like '%合%' then 1 else 0 end ) as WaistQty,\r\n" +
            "        sum(case when SNCodeType = 4 and SNName not like '%合%' then 1 else 0 end ) as BoardQty,\r\n" +
            "        sum(case when SNCodeType = 5 and SNName not like '%合%' then 1 else 0 end ) as FittingQty,\r\n" +
            "        sum(case when SNCodeType = 6 and SNName not like '%合%' then 1 else 0 end ) as OtherQty,\r\n" +
            "        sum(case when SNName not like '%合%' then 1 else 0 end ) as SNQty\r\n" +
            "from dbo.IMSN\r\n" +
            "where ( SNCode in ({0}) or CLableID in ({0}) ) and \r\n" +
            "    InvoiceDetailID = @InvoiceDetailID\r\n" +
            "group by InvoiceDetailID\r\n" +
            "order by InvoiceDetailID\r\n" +
            ""
  , new object[] {
                });

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);
        }


        /// <summary>
        /// 获取最小修改时间用以判断
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetOutStockMinVersionDoneTime(DALExecuteArgs args, string InvoiceDetailIDStr, t_BigID OutStockHeaderNo)
        {

            TSDbParameterCollection vParameters;
            string vSQL;

            if (InvoiceDetailIDStr == "")
            {
                InvoiceDetailIDStr = "0";
            }

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            vSQL = string.Format("",InvoiceDetailIDStr);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);

        }

        /// <summary>
        /// 更新SN状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        /// <param name="SNOuStockStatus"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(DALExecuteArgs args, t_nDesc SNCode, t_Status SNOuStockStatus)
        {

            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("SNCode", SNCode));
            vParameters.Add(new TSDbParameter("SNOuStockStatus", SNOuStockStatus));
            // This overload reaches IMSN directly by SNCode rather than through the outbound
            // detail links, so every IMSN row with that code gets the status whether or not it
            // belongs to an outbound bill.
            vSQL = "" +
            "\r\n" +
            "Update IMSN \r\n" +
            "set SNOuStockStatus = @SNOuStockStatus \r\n" +
            "where SNCode = @SNCode\r\n" +
            "";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, vSQL, vParameters, false);


            return;
        }

        /// <summary>
        /// 获取出库单SN编码信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockHeaderNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable DALSMInvoiceOutStockHeader_GetOutStock4SNCodeInfo(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {

            TSDbParameterCollection vParameters;
            string vSQL;

            vParameters = new TSDbParameterCollection();
            vParameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            // Uses the same join path as the header overload of UpdateSNCodeOutStockStatus, so it
            // lists the serial rows that update would change, together with their current status.
            // There is one row per link, so a serial tied to two detail lines of the bill appears
            // twice.
            vSQL = "" +
            "\r\n" +
            "select sn.SNCode, sn.SNOuStockStatus, d.OutStockDetailID, d.OutStockHeaderNo\r\n" +
            "from IMSN sn \r\n" +
            "inner join SMInvoiceOutStockDetailSN dsn on\r\n" +
            "    dsn.SNID = sn.SNID\r\n" +
            "inner join SMInvoiceOutStockDetail d on\r\n" +
            "    d.OutStockDetailID = dsn.OutStockDetailID\r\n" +
            "where d.OutStockHeaderNo = @OutStockHeaderNo" +
            "";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, vSQL, vParameters);
        }

        #endregion

    }



}
