/*
 * Reads and writes invoice modification headers in SQL Server, along with their linked invoice
 * detail rows, user and employee lookups, and notice rows. Each method fills a
 * TSDbParameterCollection for one fixed T-SQL text and passes it, with the caller's
 * DALExecuteArgs, to DBHelper. A header is created from an invoice detail row, then has its
 * numeric BillModifyStatus set by ChangeModifyStatus, ChangeModifyStatusToApply and Approve.
 * Approve also sets DetailModifyStatus on SMInvoiceDetail rows whose CurrentModifyBillDetailID
 * equals the header ID. The class has no fields, so calls share state only through the tables and
 * whatever connection or transaction args carries.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// DAL层:发票修改 表头
    /// </summary>
    public class DALSMModifyBillHeader : IDALSMModifyBillHeader
    {        
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="ModifyBillHeaderID">表头编号</param>
        /// <param name="InvoiceDetailID">发票表体编号</param>
        public void InsertHeader(DALExecuteArgs args, out t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID)
        {           
            TSDbParameterCollection parameters;
            // InvoiceNo is not a parameter: the batch copies it from the SMInvoiceDetail row
            // first. If no row matches @InvoiceDetailID, @InvoiceNo stays null and the insert is
            // still attempted with a null InvoiceNo. A new header always starts with
            // BillModifyStatus 0. scope_identity() returns the identity created by this insert in
            // this batch, not one made by other statements.
            string
                sqlText = @"
declare @InvoiceNo  t_BigID

select @InvoiceNo = InvoiceNo
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

insert into dbo.SMModifyBillHeader(InvoiceNo,BillModifyStatus,InvoiceDetailID)
values(@InvoiceNo,0,@InvoiceDetailID)

set	@ModifyBillHeaderID = scope_identity()
";            
           
            #region 设置参数值
            // An out parameter must be assigned before it is read. Its default value becomes the
            // initial value of the parameter sent to the server.
            ModifyBillHeaderID = default(t_BigID);
            // This block runs once and ends at the break; it only groups the parameter setup.
            while (true)
            {
                parameters = new TSDbParameterCollection();
                // The third constructor argument true marks this parameter as the one whose Value
                // is read back after execution. That read-back is how the identity set in the
                // batch reaches the caller.
                parameters.Add
                    (
                        new TSDbParameter
                            (
                                        "ModifyBillHeaderID",
                                        ModifyBillHeaderID,
                                        true
                            )
                    );

                // Only the detail ID is sent; the invoice number and starting status come from
                // inside the SQL.
                parameters.Add
                    (
                        new TSDbParameter
                        (
                                "InvoiceDetailID",
                                InvoiceDetailID
                        )
                    );
                
                break;
            }            
            #endregion

            #region 执行语句
            // The condition is always true, so the statement runs and the method returns right
            // after the read-back.
            if (1 == 1)           
            {
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);
                // Copies the value the ModifyBillHeaderID parameter holds after the batch into the
                // out argument, so the caller gets the new header's identity.
                ModifyBillHeaderID.SetValueWithObject(((TSDbParameter)parameters["ModifyBillHeaderID"]).Value);
                return;
            }                  
            #endregion
        }
        

        /// <summary>
        /// 删除表头
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="ModifyBillHeaderID">表头编号</param>
        public void DeleteHeader(DALExecuteArgs args, t_BigID ModifyBillHeaderID)
        {
            #region 语句
            // Only the SMModifyBillHeader row is deleted. SMModifyBillInform notices and
            // SMInvoiceDetail columns tied to this header are left as they are. An ID that matches
            // no row deletes nothing and raises no error from this statement.
            string
                sqlText = @"delete dbo.SMModifyBillHeader where ModifyBillHeaderID = @ModifyBillHeaderID";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {                
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyBillHeaderID",
                            ModifyBillHeaderID
                    )
                );
                
                break;
            }          
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);
            #endregion
        }

        /// <summary>
        /// 获取表头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <returns></returns>
        public DataTable GetHeader(DALExecuteArgs args, t_BigID ModifyBillHeaderID )
        {
            #region 语句
            // The inner join means a header whose InvoiceDetailID has no SMInvoiceDetail row
            // yields an empty table, not a header without detail. select * returns the columns of
            // both tables in one row.
            string
                sqlText = @"select * from dbo.SMModifyBillHeader h 
                                inner join dbo.SMInvoiceDetail sd on 
                                       sd.InvoiceDetailID = h.InvoiceDetailID
                                where ModifyBillHeaderID = @ModifyBillHeaderID";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyBillHeaderID",
                            ModifyBillHeaderID
                    )
                );
               
                break;
            }           
            #endregion

            #region 执行语句
            // The result of ExecuteQueryUnCommitted is cast straight to DataTable. An unknown ID
            // gives a table with no rows.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, parameters);           
            #endregion
        }

        /// <summary>
        /// 变更状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <param name="BillModifyStatus"></param>
        public void ChangeModifyStatus(DALExecuteArgs args, t_BigID ModifyBillHeaderID,t_Status BillModifyStatus )
        {     
            string sqlText;

            #region 语句
            // Status 0 or 1 resets the approval cycle: need-approve flags and approve statuses
            // become 0, the three approve times and approver IDs become null, approver names and
            // ModifyDiffValue become empty strings. Any other value changes only BillModifyStatus;
            // for example, 3 leaves every approval field as it was. Neither branch clears the
            // Explain and Description columns, ModifyApplyer or HeaderModifyPassTime.
            sqlText = @"  
            if @BillModifyStatus in (0,1)
            begin
                   update dbo.SMModifyBillHeader 
                   set  BillModifyStatus = @BillModifyStatus,                    
                        IsNeedProducerApprove = 0,
                        ProducerApproveStatus = 0,
                        IsNeedStockerApprove = 0,
                        StockerApproveStatus = 0,
                        IsNeedReceiverApprove = 0,
                        ReceiverApproveStatus = 0,
                        ProducerApproveTime = null,
                        StockerApproveTime = null,
                        FinancerApproveTime = null,
                        ProducerID = null,
                        ProducerName = '',
                        StockerID = null,
                        StockerName = '',
                        ReceiverID = null,
                        ReceiverName = '',
                        ModifyDiffValue=''
                   where ModifyBillHeaderID = @ModifyBillHeaderID
            end
            else
            begin
                    update dbo.SMModifyBillHeader 
                    set  BillModifyStatus = @BillModifyStatus
                    where ModifyBillHeaderID = @ModifyBillHeaderID
            end
";
            #endregion

            #region 参数
            TSDbParameterCollection
                    parameters = new TSDbParameterCollection();
            while (true)
            {
               

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ModifyBillHeaderID",
                                ModifyBillHeaderID
                        )
                    );

                    // The status goes to the SQL unchanged, and the SQL alone chooses the branch
                    // by comparing it with 0 and 1.
                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "BillModifyStatus",
                                BillModifyStatus
                        )
                    );
                
               
                break;
            }           
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }

        /// <summary>
        /// 变更修改状态 -申请修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <param name="ApplyerID"></param>
        /// <param name="ModifyApplyer"></param>
        /// <param name="IsNeedProducerApprove"></param>
        /// <param name="IsNeedStockerApprove"></param>
        /// <param name="IsNeedReceiverApprove"></param>
        public void ChangeModifyStatusToApply(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID ApplyerID, t_nUser ModifyApplyer, t_Bool IsNeedProducerApprove, t_Bool IsNeedStockerApprove, t_Bool IsNeedReceiverApprove)
        {
            #region 语句
            // Sets BillModifyStatus to 2, stores which of the three approvals are needed, and
            // records who applied. The apply time comes from the server clock via getdate().
            // Approve statuses and times are not touched here. In this class they are reset only
            // by ChangeModifyStatus with 0 or 1, or by a rejection in Approve.
            string sqlText = @"  
                                update dbo.SMModifyBillHeader 
                                set  BillModifyStatus = 2,
                                     IsNeedProducerApprove = @IsNeedProducerApprove,
                                     IsNeedStockerApprove = @IsNeedStockerApprove,
                                     IsNeedReceiverApprove = @IsNeedReceiverApprove,
                                     ModifyApplyerID = @ApplyerID,
                                     ModifyApplyer = @ModifyApplyer,
                                     ModifyApplyTime = getdate()
                                where ModifyBillHeaderID = @ModifyBillHeaderID";
            #endregion

            #region 参数
            TSDbParameterCollection
                    parameters = new TSDbParameterCollection();
            while (true)
            {                

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ModifyBillHeaderID",
                                ModifyBillHeaderID
                        )
                    );

                    // The parameter is named ApplyerID, but the SQL writes it to the
                    // ModifyApplyerID column.
                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ApplyerID",
                                ApplyerID
                        )
                    );

                    // This name value is stored as given; it is not looked up from SBUser here.
                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ModifyApplyer",
                                ModifyApplyer
                        )
                    );

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "IsNeedProducerApprove",
                                IsNeedProducerApprove
                        )
                    );
                    
                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "IsNeedStockerApprove",
                                IsNeedStockerApprove
                        )
                    );

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "IsNeedReceiverApprove",
                                IsNeedReceiverApprove
                        )
                    );         
                break;
            }            
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetSBUser(DALExecuteArgs args, t_BigID UserID)
        {
            #region 语句
            // Returns every column of the matching SBUser row, or an empty table when no user has
            // that ID.
            string
                sqlText = @"select * from dbo.SBUser where UserID = @UserID";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "UserID",
                            UserID
                    )
                );
                break;
            }           
            #endregion

            #region 执行语句
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, parameters);
            #endregion
        }

        /// <summary>
        /// The same read as GetSBUser, but with no filter, so it returns all SBUser rows and uses
        /// the DBHelper overload without parameters.
        /// </summary>
        public DataTable GetAllUser(DALExecuteArgs args)
        {
            #region 语句
            string
                sqlText = @"select * from dbo.SBUser";            
            #endregion

            #region 执行语句
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText);
            #endregion
        }
        

        /// <summary>
        /// 获取员工
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <returns></returns>
        public DataTable GetEmployer(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            #region 语句
            // Filters BDEmployee by NCodeItemID, so the table can hold zero, one or several
            // employees.
            string
                sqlText = @"select * from dbo.BDEmployee where NCodeItemID = @NCodeItemID";
            TSDbParameterCollection
                 parameters = new TSDbParameterCollection();
            while (true)
            {                
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "NCodeItemID",
                            NCodeItemID
                    )
                );
                break;
            }           
            #endregion

            #region 执行语句
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, parameters);
            #endregion
        }


        /// <summary>
        /// 审批修改单  -审批
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID">修改单头标识</param>
        /// <param name="UserID">审批人标识</param>
        /// <param name="ApproveExplain">审批说明</param>
        /// <param name="ApproveDescription1">审批描述1</param>
        /// <param name="ApproveDescription2">审批描述2</param>
        /// <param name="ApproveDescription3">审批描述3</param>
        /// <param name="IsPass">是否通过</param>
        /// <param name="ApproverOjbect">审批人对象</param>
        public void Approve(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID UserID, t_nDesc ApproveExplain, t_nDesc ApproveDescription1, t_nDesc ApproveDescription2, t_nDesc ApproveDescription3, t_Bool IsPass, t_Status ApproverOjbect)
        {
            #region 语句
            // The user's name comes from SBUser.LoginName; an unknown UserID leaves @UserName
            // null. A null or 0 @IsPass rejects: it sets header status 1, zeroes the three approve
            // statuses, nulls the approve times, sets linked detail rows to 1, and ignores
            // @ApproverOjbect and the explain texts. Otherwise @ApproverOjbect picks the columns
            // written. With 0 or 1 the header and details move to 3. With 2 they become header 4,
            // details 0, and HeaderModifyPassTime is stamped. Any other value updates nothing.
            string
                    sqlText = @"
declare @UserName      t_nUser

select @UserName = LoginName
from dbo.SBUser
where UserID = @UserID

if(isnull(@IsPass,0)=0)--不同意
begin
    update dbo.SMModifyBillHeader 
    set StockerApproveTime = null,
        StockerApproveStatus = 0,
        BillModifyStatus=1,
        ProducerApproveTime = null,
        ProducerApproveStatus = 0,
        FinancerApproveTime = null,
        ReceiverApproveStatus = 0
    where ModifyBillHeaderID = @ModifyBillHeaderID

     update dbo.SMInvoiceDetail
    set DetailModifyStatus = 1
    where CurrentModifyBillDetailID = @ModifyBillHeaderID
end
else
begin
    if @ApproverOjbect = 0
    begin
        update dbo.SMModifyBillHeader 
        set StockerExplain = @ApproveExplain,
            StockerDescription1 = @ApproveDescription1,
            StockerDescription2 = @ApproveDescription2,
            StockerDescription3 = @ApproveDescription3,
            StockerApproveTime = getdate(),
            StockerApproveStatus = (case when @IsPass = 0 then 1 else 2 end),
            ProducerID = @UserID,
            ProducerName = @UserName,
            BillModifyStatus = 3    --审批中
        where ModifyBillHeaderID = @ModifyBillHeaderID

        update dbo.SMInvoiceDetail
        set DetailModifyStatus = 3
        where CurrentModifyBillDetailID = @ModifyBillHeaderID
    end
    else if @ApproverOjbect = 1
    begin
        update dbo.SMModifyBillHeader 
        set ProducerExplain = @ApproveExplain,
            ProducerDescription1 = @ApproveDescription1,
            ProducerDescription2 = @ApproveDescription2,
            ProducerDescription3 = @ApproveDescription3,
            ProducerApproveTime = getdate(),
            ProducerApproveStatus = (case when @IsPass = 0 then 1 else 2 end)  ,
            StockerID = @UserID,
            StockerName = @UserName,
            BillModifyStatus = 3  --审批中
        where ModifyBillHeaderID = @ModifyBillHeaderID

        update dbo.SMInvoiceDetail
        set DetailModifyStatus = 3
        where CurrentModifyBillDetailID = @ModifyBillHeaderID
    end 
    else if @ApproverOjbect = 2
    begin
        update dbo.SMModifyBillHeader 
        set ReceiverExplain = @ApproveExplain,
            ReceiverDescription1 = @ApproveDescription1,
            ReceiverDescription2 = @ApproveDescription2,
            ReceiverDescription3 = @ApproveDescription3,
            FinancerApproveTime = getdate(),
            ReceiverApproveStatus = (case when @IsPass = 0 then 1 else 2 end) ,
            ReceiverID = @UserID,
            ReceiverName = @UserName,
            BillModifyStatus = 4,   --完成审批
            HeaderModifyPassTime = getdate()--审批最终通过时间
        where ModifyBillHeaderID = @ModifyBillHeaderID

        update dbo.SMInvoiceDetail
        set DetailModifyStatus = 0
        where CurrentModifyBillDetailID = @ModifyBillHeaderID
    end
end

";
            #endregion

            #region 参数
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                // Linked SMInvoiceDetail rows are found by comparing their
                // CurrentModifyBillDetailID with this header ID, not by the header's own
                // InvoiceDetailID.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyBillHeaderID",
                            ModifyBillHeaderID
                    )
                );

                // The same ID is stored as the approver ID and also used to look up the stored
                // name. For object 0 it goes into ProducerID/ProducerName, for 1 into
                // StockerID/StockerName, and for 2 into ReceiverID/ReceiverName.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "UserID",
                            UserID
                    )
                );

                // The explain text and the three descriptions go to the Stocker, Producer or
                // Receiver columns according to @ApproverOjbect. They are written only on the
                // passing branch.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ApproveExplain",
                            ApproveExplain
                    )
                );

                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ApproveDescription1",
                            ApproveDescription1
                    )
                );

                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ApproveDescription2",
                            ApproveDescription2
                    )
                );

                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ApproveDescription3",
                            ApproveDescription3
                    )
                );

                // The approve-status expression sits inside the branch reached only when @IsPass
                // is non-null and non-zero. So there it always yields 2; for example, IsPass 1
                // stores StockerApproveStatus 2.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "IsPass",
                            IsPass
                    )
                );

                // Object 0 writes the Stocker* columns and StockerApproveTime. Object 1 writes the
                // Producer* columns and ProducerApproveTime. Object 2 writes the Receiver* columns
                // and FinancerApproveTime.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ApproverOjbect",
                            ApproverOjbect
                    )
                );
                
                break;
            }
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }


        /// <summary>
        /// 发送修改单通知消息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <param name="ReceiverID"></param>
        public void SendModifyInformMessage(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID ReceiverID, t_Desc ModifyMessage)
        {
            #region 语句
            // Any existing notice for the same header and receiver is deleted before the insert.
            // So each call leaves one row for that pair, with the new message and IsReaded 0. For
            // example, resending to a receiver who already read the notice makes it unread again.
            string sqlText = @"
if exists ( select 1 
            from dbo.SMModifyBillInform
            where   ModifyBillHeaderID = @ModifyBillHeaderID and
                    ReceiverID = @ReceiverID)
begin
    delete dbo.SMModifyBillInform
    where   ModifyBillHeaderID = @ModifyBillHeaderID and
            ReceiverID = @ReceiverID
end

insert into dbo.SMModifyBillInform(ModifyBillHeaderID, ReceiverID, IsReaded, InformMessage)
values(@ModifyBillHeaderID,@ReceiverID,0,@ModifyMessage)
";
            #endregion

            #region 参数
            // All three values go into one batch; the header ID is not checked here against
            // SMModifyBillHeader.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            while (true)
            {         

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ModifyBillHeaderID",
                                ModifyBillHeaderID
                        )
                    );

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ReceiverID",
                                ReceiverID
                        )
                    );

                    parameters.Add
                    (
                        new TSDbParameter
                        (
                                "ModifyMessage",
                                ModifyMessage
                        )
                    );
               
                break;
            }           
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }

        /// <summary>
        /// 设置通讯为已读
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        public void SetModifyInformReaded(DALExecuteArgs args, t_BigID ModifyBillHeaderID,t_BigID UserID)
        {     
            string sqlText;
            #region 语句
            // Marks as read the notice row for this header and receiver; UserID is matched against
            // ReceiverID. With no such row the update touches nothing. A later
            // SendModifyInformMessage for the same pair resets IsReaded to 0.
            sqlText = @"
                update dbo.SMModifyBillInform
                set IsReaded = 1
                where ModifyBillHeaderID = @ModifyBillHeaderID and
                    ReceiverID = @UserID
";
            #endregion

            #region 参数
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyBillHeaderID",
                            ModifyBillHeaderID
                    )
                );
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "UserID",
                            UserID
                    )
                );

                break;
            }           
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }


        /// <summary>
        /// 获取通知
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetModifyInformByUser(DALExecuteArgs args, t_BigID UserID)
        {
            #region 语句
            // Returns only unread notices for the receiver, across every header. Rows marked by
            // SetModifyInformReaded drop out of this result.
            string
                sqlText = @"select * from dbo.SMModifyBillInform where ReceiverID = @UserID and IsReaded = 0";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "UserID",
                            UserID
                    )
                );
                break;
            }           
            #endregion

            #region 执行语句
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, parameters);
            #endregion
        }

        /// <summary>
        /// 设置修改次数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void SetModifyTimes(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            #region 语句
            // isnull treats a null counter as 0, so null becomes 1 and 3 becomes 4. The counter
            // rises by one on each call, and nothing here links the call to a header or status
            // change.
            string
                sqlText = @"update dbo.SMInvoiceDetail set ModifyTimes = isnull(ModifyTimes,0) + 1 where InvoiceDetailID = @InvoiceDetailID";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "InvoiceDetailID",
                            InvoiceDetailID
                    )
                );
                break;
            }           
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }

        /// <summary>
        /// 处方修改差异纪录
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <param name="ModifyDiffValue"></param>
        public void SaveDiffValue(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_nDesc ModifyDiffValue)
        {
            #region 语句
            // rtrim removes only trailing spaces, so leading spaces are kept. ChangeModifyStatus
            // with 0 or 1 sets this column back to an empty string.
            string
                sqlText = @"
                update dbo.SMModifyBillHeader 
                set ModifyDiffValue = rtrim(@ModifyDiffValue)
                where ModifyBillHeaderID = @ModifyBillHeaderID
";
            TSDbParameterCollection
                parameters = new TSDbParameterCollection();
            while (true)
            {
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyBillHeaderID",
                            ModifyBillHeaderID
                    )
                );             
                // The difference text is stored as a single value on the header row, replacing any
                // earlier value.
                parameters.Add
                (
                    new TSDbParameter
                    (
                            "ModifyDiffValue",
                            ModifyDiffValue
                    )
                );
                break;
            }           
            #endregion

            #region 执行语句
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, true);            
            #endregion
        }
    }
}
