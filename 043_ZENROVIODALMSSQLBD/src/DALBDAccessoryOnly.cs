/*
 * Stores, reads, approves and deletes attachment rows in dbo.BDAccessoryOnly by running inline
 * T-SQL through DBHelper. Each method writes its SQL text, fills a TSDbParameterCollection whose
 * names match the @ variables, and runs it as CommandType.Text. The caller's args.LoginName is
 * passed as @LoginName and looked up in dbo.SBUser to get the UserID recorded as uploader or
 * approver. Approval gates other steps: a row with a non-null AccessoryApprover can be neither
 * deleted nor approved again until the unapprove method clears it.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;


namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// DALBDAccessoryOnly 的摘要说明
	/// </summary>
    public class DALBDAccessoryOnly : 
	ZENROVIO.IDALBD.IDALBDAccessoryOnly
	{
		#region BDAccessoryOnly
		/// <summary>
		/// Deletes one attachment by ID unless it has been approved; the approval check and the
		/// delete run in one batch.
		/// </summary>
		public void BDAccessoryOnly_DeleteExt(DALExecuteArgs args, 
			t_BigID AccessoryID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql 
    
			// When the row has an approver, raiserror reports an error and return ends the batch,
			// so the delete is never reached; an ID with no row deletes nothing and raises
			// nothing.
			strSQL=
				@"
--删除附件

-- with encryption

set nocount on

if	exists(select	1
		from	dbo.BDAccessoryOnly
		where	AccessoryID = @AccessoryID	and
			AccessoryApprover is not null)
begin
	-- 该附件已审核，无法删除！
	raiserror( 80000, 11, 1,63241 )
	return
end

delete 	dbo.BDAccessoryOnly
where	AccessoryID = @AccessoryID
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID));
			
			sqlDbParams.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			#endregion ExecuteSQL

		}
		/// <summary>
		/// Inserts a new attachment and hands its identity value back through AccessoryID. The
		/// uploader comes from the logged-in user and the upload time from the server clock, not
		/// from the caller.
		/// </summary>
		public void BDAccessoryOnly_Insert(DALExecuteArgs args, 
			out t_BigID AccessoryID, 
			t_BigID AccessoryBillID, 
			t_Status AccessorySourceType, 
			t_Desc AccessoryDesc, 
			t_nLongDesc AccessoryFileName, 
			t_ID AccessoryFileSize, 
			t_Image AccessoryData,
			t_Desc AccessorySuffixName)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";

			AccessoryID = new t_BigID();
    
			#region Use Stored Procedure

			#region tsql
    
			// A null description is stored as an empty string. If no SBUser row matches
			// @LoginName, @AccessoryUploader stays null and the row is inserted with no uploader.
			// scope_identity() gives the identity made by this insert in this scope.
			strSQL=
				@"
--添加修改附件
declare	@AccessoryUploader	t_ID

set 	@AccessoryDesc = isnull(@AccessoryDesc,'')

select	@AccessoryUploader = UserID
from	dbo.SBUser
where 	LoginName =@LoginName

insert	dbo.BDAccessoryOnly
(AccessoryBillID, AccessorySourceType, AccessoryDesc,  AccessoryFileName,AccessoryFileSize,
AccessoryData, AccessoryUploader, AccessoryUploadTime,AccessorySuffixName )
values
(@AccessoryBillID, @AccessorySourceType, @AccessoryDesc,  @AccessoryFileName, @AccessoryFileSize,
@AccessoryData, @AccessoryUploader, getdate(),@AccessorySuffixName)

set @AccessoryID = scope_identity()

"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			// AccessoryID is the only parameter built with the extra true argument, and its Value
			// is read back after the batch has set it.
			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID,true));
			sqlDbParams.Add(new TSDbParameter("AccessoryBillID",AccessoryBillID));
			sqlDbParams.Add(new TSDbParameter("AccessorySourceType",AccessorySourceType));
			sqlDbParams.Add(new TSDbParameter("AccessoryDesc",AccessoryDesc));
			sqlDbParams.Add(new TSDbParameter("AccessorySuffixName",AccessorySuffixName));
			sqlDbParams.Add(new TSDbParameter("AccessoryFileName",AccessoryFileName));
			sqlDbParams.Add(new TSDbParameter("AccessoryFileSize",AccessoryFileSize));
			sqlDbParams.Add(new TSDbParameter("AccessoryData",AccessoryData));
			sqlDbParams.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			// Copies the identity the batch assigned to @AccessoryID into the caller's t_BigID.
			AccessoryID.SetValueWithObject(((TSDbParameter)sqlDbParams["AccessoryID"]).Value);
			#endregion ExecuteSQL

		}
		/// <summary>
		/// Only the description and file name are changed; the other value arguments are not added
		/// as parameters, so the batch never sees them.
		/// </summary>
		public void BDAccessoryOnly_Update(DALExecuteArgs args, 
			ref t_BigID AccessoryID, 
			t_BigID AccessoryBillID, 
			t_Status AccessorySourceType, 
			t_Desc AccessoryDesc, 
			t_nLongDesc AccessoryFileName, 
			t_ID AccessoryFileSize, 
			t_Image AccessoryData)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql

			// As in the insert, a null description becomes an empty string before the update; an
			// ID with no row updates nothing.
			strSQL=
				@"
declare	@AccessoryUploader	t_ID

set 	@AccessoryDesc = isnull(@AccessoryDesc,'')

select	@AccessoryUploader = UserID
from	dbo.SBUser
where 	LoginName =@LoginName
begin
	update	dbo.BDAccessoryOnly
		set	AccessoryDesc = @AccessoryDesc,
			AccessoryFileName  = @AccessoryFileName
	where	AccessoryID = @AccessoryID
end
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID,true));

			sqlDbParams.Add(new TSDbParameter("AccessoryDesc",AccessoryDesc));
			
			sqlDbParams.Add(new TSDbParameter("AccessoryFileName",AccessoryFileName));

			sqlDbParams.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			AccessoryID.SetValueWithObject(((TSDbParameter)sqlDbParams["AccessoryID"]).Value);
			#endregion ExecuteSQL

		}
		/// <summary>
		/// Returns the AccessoryData column for the given ID; the query matches no row when the ID
		/// is unknown.
		/// </summary>
		public System.Data.DataTable BDAccessoryOnly_GetData(DALExecuteArgs args, 
			t_BigID AccessoryID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql 
    
			strSQL=
				@"
select	AccessoryData
from	dbo.BDAccessoryOnly
where	AccessoryID = @AccessoryID
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID));

			#endregion Use DirectSQL

			#region ExecuteSQL

			// The helper's result is cast to DataTable, so the call throws if it returns any other
			// type.
			return 
				
                (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(
				args,
				strSQL,
				sqlDbParams);

            #endregion ExecuteSQL
		}
		/// <summary>
		/// Records the logged-in user as approver together with the server time.
		/// </summary>
		public void BDAccessoryOnly_ApproveExt(DALExecuteArgs args, 
			t_BigID AccessoryID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql 
    
			// The existence check runs before the update, so a second approval raises an error and
			// leaves the first approver and time in place.
			strSQL=
				@"
declare	@AccessoryApprover	t_ID

select	@AccessoryApprover = UserID
from	dbo.SBUser
where 	LoginName =@LoginName

if exists(select 1 from	dbo.BDAccessoryOnly
	where	AccessoryID = @AccessoryID and AccessoryApprover is not null)
begin
	raiserror(80000,11, 1, 63309 ) with seterror
	return
end

update	dbo.BDAccessoryOnly
set	AccessoryApprover = @AccessoryApprover,
	AccessoryApproveTime = getdate()
where	AccessoryID = @AccessoryID
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID));

			sqlDbParams.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			#endregion ExecuteSQL

		}
		/// <summary>
		/// Clears the approver and approval time without any check, which lets the delete and
		/// approve methods act on the row again.
		/// </summary>
		public void BDAccessoryOnly_UnApproveExt(DALExecuteArgs args, 
			t_BigID AccessoryID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql 
    
			strSQL=
				@"
update	dbo.BDAccessoryOnly
set	AccessoryApprover = null,
	AccessoryApproveTime = null
where	AccessoryID = @AccessoryID
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID));

			sqlDbParams.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			#endregion ExecuteSQL

		}
		/// <summary>
		/// Gives the row an AccessoryAutoName built from the current server time and kept unique
		/// within the table.
		/// </summary>
		public void BDAccessoryOnly_GenRandomName(DALExecuteArgs args, 
			t_BigID AccessoryID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql 
    
			// Each date part is cast to text without zero padding and joined, so month 3 and day 5
			// add the digits "35". While another row already holds the name, it is read as a
			// bigint and raised by one, so a name ending in 45 becomes one ending in 46. The first
			// free name is then written to the row with the given ID.
			strSQL=
				@"
select rand(141000)

declare @Year			int
declare @Month			int
declare @Day			int
declare @Hour			int
declare @Min			int
declare @Sec			int
declare @Ms			int
declare @AccessoryAutoName	varchar(100)

set @Year = datepart(yyyy,getdate())
set @Month = datepart(MM,getdate())
set @Day = datepart(dd,getdate())
set @Hour = datepart(HH,getdate())
set @Min = datepart(mi,getdate())
set @Sec = datepart(ss,getdate())
set @Ms = datepart(ms,getdate())
set @AccessoryAutoName = cast(@Year as varchar(10))+
			cast(@Month as varchar(10))+
			cast(@Day as varchar(10))+
			cast(@Hour as varchar(10))+
			cast(@Min as varchar(10))+
			cast(@Sec as varchar(10))+
			cast(@Ms as varchar(10))

select cast(@AccessoryAutoName as bigint)

while exists(	select 1 
		from dbo.BDAccessoryOnly
		where AccessoryAutoName = @AccessoryAutoName)
begin
	set @AccessoryAutoName =cast( (cast(@AccessoryAutoName as bigint)+1) as varchar(100))
end

update dbo.BDAccessoryOnly
set AccessoryAutoName = @AccessoryAutoName
where AccessoryID = @AccessoryID
"; 
			
			#endregion tsql

			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AccessoryID",AccessoryID));

			#endregion Use DirectSQL

			#region ExecuteSQL

			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSQL,
				sqlDbParams,
				true);

			#endregion ExecuteSQL

		}
		#endregion BDAccessoryOnly
	}
}
