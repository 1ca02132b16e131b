/*
 * Keeps per-record locks in dbo.SBLocker, keyed by table name and primary key value. SBLocker_Lock
 * adds a lock row and reports through Locked and LockerID whether it took the lock, and Unlock
 * removes a lock by the LockerID that locking returned.
 */
using System;
using System.Data;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSBBase
{
	/// <summary>
	/// Object:	dbo.SBLocker
	/// </summary>
	public class DALSBLocker : IDALSBLocker
	{
		/// <summary>
		/// 对单据按用户进行锁定
		/// </summary>
		public void SBLocker_Lock( DALExecuteArgs args, t_BigID SessionID, out t_BigID LockerID, t_nUser LoginName, t_Desc LockTable, t_nDesc LockPKeyValue, t_nDesc LockDesc, ref t_Bool Locked )
		{
			// LockerID keeps this default when the record is already locked, since the batch
			// assigns it only after an insert.
			LockerID=default(t_BigID);
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID",SessionID));
			parameters.Add(new TSDbParameter("LockerID",LockerID,true));
			parameters.Add(new TSDbParameter("LoginName",LoginName));
			parameters.Add(new TSDbParameter("LockTable",LockTable));
			parameters.Add(new TSDbParameter("LockPKeyValue",LockPKeyValue));
			parameters.Add(new TSDbParameter("LockDesc",LockDesc));
			parameters.Add(new TSDbParameter("Locked",Locked,true));

			// When the lookup finds exactly one row, Locked becomes 0 and nothing is added.
			// Otherwise a row is inserted, scope_identity supplies the new LockerID, and Locked
			// becomes 1.
			string strSQL=@"
select	1
from	dbo.SBLocker
where	LockTable = @LockTable and
    	LockPKeyValue = @LockPKeyValue
	
if	@@rowcount = 1
begin
    set @Locked = 0
end
else
begin
    insert	dbo.SBLocker
	(	SessionID, LoginName, LockTable, LockPKeyValue, LockDesc )
	values(	@SessionID, @LoginName, @LockTable, @LockPKeyValue, @LockDesc )

    set @LockerID= scope_identity()
    set @Locked = 1
end
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameters,true);
			// Locked is a ref argument registered as output, so the caller's value is replaced
			// with what the batch set.
			Locked.SetValueWithObject(parameters["Locked"].Value);
			LockerID.SetValueWithObject(parameters["LockerID"].Value);
		}

		/// <summary>
		/// 对单据按用户进行解锁
		/// </summary>
		public void Unlock( DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID )
		{
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID",SessionID));
			parameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("LockerID",LockerID));

			// Deletion matches only on LockerID; an ID with no row deletes nothing.
			string strSQL=@"
delete	SBLocker
where	LockerID = @LockerID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameters,true);
		}
	}
}
