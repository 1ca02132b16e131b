/*
 * Reads and writes outer collect-in bill headers in dbo.PTOuterCollectInHeader with parameterized
 * SQL, plus a few helpers on PTOuterCollectInDetail, PTOuterOrdeInStockDetail and the stock bill
 * tables. Every method builds a fresh TSDbParameterCollection, sets an inline command text and
 * hands both, with the caller's DALExecuteArgs, to DBHelper. Writes go through ExecuteNonQuery and
 * reads through ExecuteQueryUnCommitted, cast to DataTable. No state lives on the instance between
 * calls. The header number returned by Insert is the key that every later call takes, and
 * IMStockBillHeader.TicketHeaderID links stock bills back to a header.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLPT
{ 
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls, and each call's parameters
    /// stay local to it.
    /// </summary>
    public class DALPTOuterCollectInHeader : ZENROVIO.IDALPT.IDALPTOuterCollectInHeader
    {
        /// <summary>
        /// Inserts one header and returns its new identity through OuterCollectInHeaderNo.
        /// SessionID is accepted but not bound into the SQL.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID,
            out t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_Desc Description,
            t_DTSmall BillDate, t_Desc OuterCollectInCoding, t_BigID BDBillClassID,
            t_Bool IsRedBill)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
            #region Get Add
                        
            dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            dbParameters.Add(new TSDbParameter("Description", Description));
            dbParameters.Add(new TSDbParameter("BillDate", BillDate));
            dbParameters.Add(new TSDbParameter("OuterCollectInCoding", OuterCollectInCoding));
            dbParameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            dbParameters.Add(new TSDbParameter("IsRedBill", IsRedBill));
            #endregion

            // The out parameter must hold a value before it can be wrapped in a TSDbParameter
            // below, because C# does not allow reading an unassigned out variable.
            OuterCollectInHeaderNo = default(t_BigID);
            
	        // OuterCollectInCoding is stored in the BillCoding column. CreateTime comes from the
	        // server clock through Getdate(), not from the client. scope_identity() returns the
	        // identity made by this insert in the same batch, so identities from other sessions or
	        // triggers do not leak into the result.
	        commandText = @"
insert dbo.PTOuterCollectInHeader
    (SupplierNCodeID,Description
    ,BillDate,BillCoding,BDBillClassID,IsRedBill,CreateTime,CreatedBy)
values(@SupplierNCodeID,@Description,@BillDate,@OuterCollectInCoding,@BDBillClassID,@IsRedBill,Getdate(),@LoginName)

    set @OuterCollectInHeaderNo = scope_identity()";
            #region Add Get Identity ParameterName
            // CreatedBy is taken from the login carried in args, not from a method argument, so
            // the caller cannot set it directly.
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));           
            // It is added with a third argument of true, unlike the inputs. Its value is read back
            // by the same name after execution, so this name must stay in step with both the SQL
            // variable and the lookup below.
            dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo, true));
             #endregion

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);

             #region Get Value
            // Copies the value the batch assigned to @OuterCollectInHeaderNo into the caller's out
            // variable. If the execute call throws, this line never runs and the out variable
            // keeps its default.
            OuterCollectInHeaderNo.SetValueWithObject(((TSDbParameter)dbParameters["OuterCollectInHeaderNo"]).Value);
            #endregion
        }


        
        /// <summary>
        /// DALPTOuterCollectInHeader.Update
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID SessionID,
            t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_Desc Description,
            t_DTSmall BillDate, t_Desc OuterCollectInCoding)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
	        // Overwrites supplier, description, date and coding, and stamps ChangedBy/ChangeTime.
	        // BDBillClassID and IsRedBill are not in the SET list, so after Insert they can only
	        // change through other code. If no row matches the number, nothing is updated and no
	        // error is raised here.
	        commandText = @"
update dbo.PTOuterCollectInHeader 
    set SupplierNCodeID=@SupplierNCodeID,
        Description=@Description,
        BillDate = @BillDate,
        ChangedBy = @LoginName,
        ChangeTime = getdate(),
        BillCoding=@OuterCollectInCoding
    where OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
            			            
            #region Add ParaName
            dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            dbParameters.Add(new TSDbParameter("Description", Description));
            dbParameters.Add(new TSDbParameter("BillDate", BillDate));
            dbParameters.Add(new TSDbParameter("OuterCollectInCoding", OuterCollectInCoding));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            #endregion
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }
        /// <summary>
        /// DALPTOuterCollectInHeader.Delete
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID,t_BigID OuterCollectInHeaderNo)
        {            
            TSDbParameterCollection dbParameters;
            string commandText;
		   
            dbParameters = new TSDbParameterCollection();
	        // Removes only the header row with this number. This statement does not touch detail
	        // rows or stock bills whose TicketHeaderID points at it.
	        commandText = @"
delete dbo.PTOuterCollectInHeader
where OuterCollectInHeaderNo=@OuterCollectInHeaderNo";
	        dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
	        
	        DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText,  dbParameters, true);
        }

        /// <summary>
        /// DALPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo
        /// </summary>
	    public DataTable GetPTOuterCollectInHeaderInfo(DALExecuteArgs args, t_BigID SessionID,
		    t_BigID OuterCollectInHeaderNo)
	    {
		    TSDbParameterCollection dbParameters;
		    string commandText;

		    dbParameters = new TSDbParameterCollection();
            // Returns the status and class columns for one header, such as approve, complete and
            // cancel flags, red-bill flag and date. An unknown number yields an empty table rather
            // than null.
            commandText = @"
select 
    BDBillClassID,BillVersionDone,ApproveStatus,IsCompleted,IsCanceled , BillDate,IsRedBill,IsCompleted
from 
    dbo.PTOuterCollectInHeader 
where OuterCollectInHeaderNo=@OuterCollectInHeaderNo
";
		    dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
    		
		    return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, dbParameters);
	    }

        
	   #region PTOuterCollectInHeader_Approve
        /// <summary>
        /// Sets ApproveStatus to 2 and records who approved and when, using the login from args.
        /// </summary>
        public void PTOuterCollectInHeader_Approve(DALExecuteArgs args,t_BigID SessionID,t_BigID OuterCollectInHeaderNo)
        {
	        TSDbParameterCollection dbParameters;
	        string commandText;

		    dbParameters = new TSDbParameterCollection();
	        commandText = @"
update 
    dbo.PTOuterCollectInHeader
set 
    ApproveStatus = 2,
    ApproveBy = @LoginName, 
    ApproveTime = getdate()
where 
    OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
	                dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
	                dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
    		
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            
        }
        #endregion
        #region PTOuterCollectInHeader_UnApprove
        /// <summary>
        /// Puts ApproveStatus back to 0 but leaves ApproveBy and ApproveTime as the approve step
        /// wrote them, so those columns can hold values on an unapproved header.
        /// </summary>
        public void PTOuterCollectInHeader_UnApprove(DALExecuteArgs args,  t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
	        TSDbParameterCollection dbParameters;
	        string commandText;

		    dbParameters = new TSDbParameterCollection();
	        commandText = @"
update 
    dbo.PTOuterCollectInHeader
set 
    ApproveStatus = 0
where 
    OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
	        dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
	                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            
        }
        #endregion
        #region PTOuterCollectInHeader_Cancel
        /// <summary>
        /// Sets IsCanceled to 1 with no user or time stamp. No method here sets it back to 0.
        /// </summary>
        public void PTOuterCollectInHeader_Cancel(DALExecuteArgs args,  t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
	        TSDbParameterCollection dbParameters;
	        string commandText;

            dbParameters = new TSDbParameterCollection();
		    commandText = @"
update 
    dbo.PTOuterCollectInHeader
set 
    IsCanceled = 1
where 
    OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
	                dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
           
        }
        #endregion
        #region 订单处理完成
        /// <summary>
        /// Marks the header completed and writes the same login and server time into both the
        /// Complete and Change columns.
        /// </summary>
        public void PTOuterCollectInHeader_Complete(DALExecuteArgs args,t_BigID SessionID,t_BigID OuterCollectInHeaderNo)
        {
	        TSDbParameterCollection dbParameters;
	        string commandText;

		    dbParameters = new TSDbParameterCollection();
	        commandText = @"
update 
    dbo.PTOuterCollectInHeader
set 
    IsCompleted = 1,
    CompleteBy = @LoginName,
	CompleteTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where 
    OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
	        dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
	        dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
    		
	        DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            
        }
        #endregion 
        #region 订单处理撤消
        /// <summary>
        /// Reverses the complete step. IsCompleted goes to 0, CompleteBy becomes an empty string
        /// rather than null, CompleteTime becomes null, and the change stamp is refreshed.
        /// </summary>
        public void PTOuterCollectInHeader_UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
	        TSDbParameterCollection dbParameters;
	        string commandText;

		    dbParameters = new TSDbParameterCollection();
	        commandText = @"
update 
    dbo.PTOuterCollectInHeader
set 
    IsCompleted = 0,
	CompleteBy = '',
	CompleteTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where 
    OuterCollectInHeaderNo = @OuterCollectInHeaderNo";
	                dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
	                dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
    		
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            
        }

        #endregion


        
        /// <summary>
        /// DALPTOuterCollectInHeader.GetInStockDetailInfo
        /// </summary>
	    public DataTable GetInStockDetailInfo(DALExecuteArgs args, t_BigID SessionID,
            t_BigID SupplierNCodeID, t_BigID ItemNCodeID,
		    t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, 
		    t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
	    {
		    TSDbParameterCollection dbParameters;
		    string commandText;

		    dbParameters = new TSDbParameterCollection();
		    // Finds outer order detail lines for one supplier and one item with exactly matching
		    // attributes that still have secondary quantity left to receive. The header must have
		    // ApproveStatus 2, IsCompleted 0, IsCanceled 0 and OrderInStockStatus not 2. Because
		    // the WHERE clause tests header columns, detail rows with no matching header drop out,
		    // so the left join acts like an inner join. Remaining quantity is SndOrderQty minus
		    // GenedSndInStockQty with nulls as 0: 10 ordered and 4 generated leaves 6 and is kept,
		    // while 10 and 10 leaves 0 and is dropped. Rows come oldest bill date first, then by
		    // header number and detail ID.
		    commandText = @"
select 
    d.SndOrderQty,d.SndUOMRate,d.MachiningPrice,d.CommonQty,d.MachiningAmount,
    h.WarehouseNCodeID,h.BDBillClassID,d.Description,h.SupplierNCodeID,h.IsRedBill,
    h.BillDate,h.DispatchAddress,d.ItemNCodeID,d.ItemAttrib1,d.ItemAttrib2,
    d.ItemAttrib2,d.ItemAttrib3,d.ItemAttrib4,d.ItemAttrib5,d.ItemAttrib6,
    d.UOMID,d.SndUOMID,d.SndUOMRate,d.IsLockRate,d.StockBillUOMID,
    d.MachiningPrice,d.MachiningAmount,d.OuterOrdeInStockDetailID,d.OrderQty,d.OuterOrderHeaderNo
from PTOuterOrdeInStockDetail d
left outer join PTOuterOrderHeader h on
    d.OuterOrderHeaderNo=h.OuterOrderHeaderNo
where 
    h.SupplierNCodeID =@SupplierNCodeID  and
    d.ItemNCodeID=@ItemNCodeID and 
    isnull(d.ItemAttrib1,0)=@ItemAttrib1 and
    isnull(d.ItemAttrib2,0)=@ItemAttrib2 and
    isnull(d.ItemAttrib3,0)=@ItemAttrib3 and
    isnull(d.ItemAttrib4,'')=@ItemAttrib4 and
    isnull(d.ItemAttrib5,'')=@ItemAttrib5 and
    isnull(d.ItemAttrib6,'')=@ItemAttrib6 and
    h.ApproveStatus = 2 and
    h.IsCompleted = 0 and 
    h.IsCanceled = 0 and
    isnull(d.SndOrderQty,0) - isnull(d.GenedSndInStockQty,0)>0 and
    h.OrderInStockStatus<>2
    order by h.BillDate,h.OuterOrderHeaderNo,d.OuterOrdeInStockDetailID
";

		    // The attribute parameters are compared against isnull(column, 0) for the first three
		    // and isnull(column, '') for the last three. A caller looking for lines with no
		    // attribute value must therefore pass 0 or an empty string, not null. For example,
		    // @ItemAttrib1 = 0 matches a detail whose ItemAttrib1 is null.
		    dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
		    dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
		    dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
		    dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
		    dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
		    dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
		    dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
		    dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));

		    return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, dbParameters);
	    }


        #region IMStockBill odp
        //update 
        public void UpdateStock_OuterCollectInHeaderNo(DALExecuteArgs args, t_BigID StockBillNo, 
                                        t_BigID OuterCollectInHeaderNo)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
            // Links a stock bill to a collect-in header by writing the header number into
            // TicketHeaderID. Select_StockBillNo and GetIMStockBillDetail find stock bills through
            // this column, and Update_TicketHeaderID clears it.
            commandText = @"
update dbo.IMStockBillHeader set TicketHeaderID=@OuterCollectInHeaderNo where StockBillNo=@StockBillNo";
            dbParameters.Add(new TSDbParameter("StockBillNo", StockBillNo));
            dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }

        //select
        public DataTable Select_StockBillNo(DALExecuteArgs args, t_BigID OuterCollectInHeaderNo)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
            // Returns every stock bill number linked to the header. There can be zero, one or
            // several rows, since nothing here limits how many bills share a TicketHeaderID.
            commandText = @"
select StockBillNo 
from dbo.IMStockBillHeader
where TicketHeaderID=@OuterCollectInHeaderNo";
            dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, dbParameters);
        }
        #endregion

        /// <summary>
        /// Overwrites both generated quantities on one collect-in detail line with the given
        /// values. They are set as absolute values, not added, so the caller must pass running
        /// totals. SessionID is not used in the SQL.
        /// </summary>
        public void Update_PTOuterCollectInDetail(DALExecuteArgs args, t_BigID SessionID,
                                                    t_BigID OuterCollectInDetailID,
                                                    t_Qty GenedSndInStockQty,
                                                    t_Qty GenedInStockQty         
                                                    )
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
            commandText = @"
update PTOuterCollectInDetail 
set 
    GenedSndInStockQty=@GenedSndInStockQty,
    GenedInStockQty=@GenedInStockQty
where OuterCollectInDetailID=@OuterCollectInDetailID";

            dbParameters.Add(new TSDbParameter("OuterCollectInDetailID", OuterCollectInDetailID));
            dbParameters.Add(new TSDbParameter("GenedSndInStockQty", GenedSndInStockQty));
            dbParameters.Add(new TSDbParameter("GenedInStockQty", GenedInStockQty));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }
        /// <summary>
        /// Sets TicketHeaderID to NULL on one stock bill. That removes it from the results of
        /// Select_StockBillNo and GetIMStockBillDetail for its former header.
        /// </summary>
        public void Update_TicketHeaderID(DALExecuteArgs args, t_BigID StockBillNo)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters=new TSDbParameterCollection();
            commandText=@"update IMStockBillHeader set TicketHeaderID=NULL where StockBillNo=@StockBillNo";
            dbParameters.Add(new TSDbParameter("StockBillNo",StockBillNo));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }
        
        
        /// <summary>
        /// Runs the same overwrite as Update_PTOuterCollectInDetail but takes the quantities in the
        /// opposite order, GenedInStockQty first. Callers switching between the two must match
        /// arguments by name, not by position.
        /// </summary>
        public void RefWriteBack_PTOuterCollectInDetail(DALExecuteArgs args, t_BigID OuterCollectInDetailID,
                                                    t_Qty GenedInStockQty, t_Qty GenedSndInStockQty)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters=new TSDbParameterCollection();
            commandText=@"
update 
    PTOuterCollectInDetail 
set 
    GenedInStockQty=@GenedInStockQty,
    GenedSndInStockQty=@GenedSndInStockQty
where 
    OuterCollectInDetailID=@OuterCollectInDetailID";
            dbParameters.Add(new TSDbParameter("GenedInStockQty",GenedInStockQty));
            dbParameters.Add(new TSDbParameter("GenedSndInStockQty",GenedSndInStockQty));
            dbParameters.Add(new TSDbParameter("OuterCollectInDetailID",OuterCollectInDetailID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }

        /// <summary>
        /// Lists the detail lines of all stock bills linked to one collect-in header through
        /// TicketHeaderID, each with its bill number, item, secondary quantity, rate and the six
        /// attributes.
        /// </summary>
        public DataTable GetIMStockBillDetail(DALExecuteArgs args,t_BigID OuterCollectInHeaderNo)
        {
            TSDbParameterCollection dbParameters;
            string commandText;

            dbParameters = new TSDbParameterCollection();
            // TicketHeaderID is unqualified and exists on the header table, so the filter acts on
            // the joined header. Detail rows with no header row fail the comparison and are left
            // out.
            commandText = @"
select 
    d.StockBillDetailID,h.StockBillNo,d.ItemNCodeID,d.SndUOMRate,d.SndPureQty,
    d.ItemAttrib1,d.ItemAttrib2,d.ItemAttrib3,d.ItemAttrib4,d.ItemAttrib5,d.ItemAttrib6
from dbo.IMStockBillDetail d
	left outer join IMStockBillHeader h on d.StockBillNo=h.StockBillNo
where TicketHeaderID=@OuterCollectInHeaderNo";

            dbParameters.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, dbParameters);
        }

    }
}
