/*
 * Reads and changes customer data permissions in SQL Server. Users hold rows in
 * SBPermissionCustomer, each with an id that the SBPermissionCustomerRight rows hang off, one per
 * granted customer, while per-object rights for users or groups live in SBPermissionCustomerData.
 * Each method builds a TSDbParameterCollection and an SQL text and passes both with the caller's
 * DALExecuteArgs to DBHelper.ExecuteNonQuery or ExecuteQueryUnCommitted. The class keeps no state,
 * but right rows need a PermissionCustomerID, which ExistsPermissionCustomer or
 * InsertPermissionCustomer supplies. Comma-separated id strings are turned into numeric lists by
 * ToIdList before they go into IN clauses, and GetGroupPermission merges several permission rows
 * per object into single 0/1 flags.
 */
#pragma warning restore 1591

namespace ZENROVIO.DALMSSQLSBBase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.Contants;
    using CYSAREX.DWPUB.BLL;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// Has no fields, so each call depends only on its arguments and the database; every method
    /// carries NoInlining, which keeps the JIT from inlining it into callers.
    /// </summary>
    public class DALSBPermissionCustomerData : IDALSBPermissionCustomerData
    {
        /// <summary>
        /// Lists customers, with region, customer employee and bill-making employee names, that are
        /// not yet in any right row of the given user. Left joins keep customers lacking a type,
        /// region or employee, and each "or ... is null" test keeps those rows, since a missed join
        /// leaves the class column null. A customer whose type or region id points at a code of
        /// another class is dropped instead, because the class test then sees a non-null other
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetUnPermissionCustomer(DALExecuteArgs args, t_BigID UserID, t_BigID RegionNCodeID, t_BigID CustomerNCodeID, t_BigID MakeBillEmpNCodeID, t_Bool DisplayUnPermission)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            // Only UserID goes in as a parameter; the optional filters below are appended to the
            // text.
            par.Add(new TSDbParameter("UserID", UserID));

            // Inside the not-in subquery the alias c means SBPermissionCustomer and hides the
            // outer BDCustomer c, so c.UserID there is the permission owner.
            string sql = @"
select c.NCodeItemID as CustomerNCodeID,c.NCode as CustomerNCode,c.NCodeName as CustomerNCodeName,
    nr.NCodeItemID as RegionNCodeID,nr.NCodeName as RegionNCodeName,
    bde.NCodeItemID as CustomerEmpNCodeID,bde.NCodeName as CustomerEmpNCodeName,
    be.NCodeItemID as MakeBillEmpNCodeID,be.NCodeName as MakeBillEmpNCodeName
from BDCustomer c
	left outer join dbo.BDNCode nt on
		c.CustomerTypeNCodeID = nt.NCodeItemID
	left outer join dbo.BDNCode nr on
		c.RegionNCodeID = nr.NCodeItemID
	left outer join dbo.BDEmployee bde on
		c.CustomerEmpNCodeID = bde.NCodeItemID
	left outer join dbo.BDNCode ced on
		bde.DepartmentNCodeID =  ced.NCodeItemID
	left outer join dbo.BDNCode gcd on
		c.GatherCondNCodeID =  gcd.NCodeItemID
	left outer join dbo.EXCustomerExtend ex on
		c.NCodeItemID = ex.CustomerNCodeID
	left outer join dbo.BDEmployee be on
		c.MakeBillEmpNCodeID = be.NCodeItemID
where	
	( nt.NCodeClassID = 1017 or nt.NCodeClassID is null )	and	-- 客户类型
	( nr.NCodeClassID = 1005 or nr.NCodeClassID is null )	and	-- 客户区域
	( ced.NCodeClassID = 1 or ced.NCodeClassID is null ) and
    c.NCodeItemID not in (  select CustomerNCodeID 
                            from SBPermissionCustomerRight r
                                inner join SBPermissionCustomer c on
                                    c.PermissionCustomerID = r.PermissionCustomerID
                            where c.UserID = @UserID)

";

            // A filter is added only when the value is non-null and prints as a non-empty string;
            // a region id of 12 appends " and c.RegionNCodeID=12" after the not-in test.
            if (RegionNCodeID.Value != null && RegionNCodeID.Value.ToString() != "")
            {
                sql = sql + " and c.RegionNCodeID=" + RegionNCodeID.Value;
            }

            if (MakeBillEmpNCodeID.Value != null && MakeBillEmpNCodeID.Value.ToString() != "")
            {
                sql = sql + " and c.MakeBillEmpNCodeID=" + MakeBillEmpNCodeID.Value;
            }

            // A single-customer filter still passes through the not-in test, so a customer already
            // granted to this user gives an empty table.
            if (CustomerNCodeID.Value != null && CustomerNCodeID.Value.ToString() != "")
            {
                sql = sql + " and c.NCodeItemID=" + CustomerNCodeID.Value;
            }

            // The flag is read as int?; only 1 adds the extra test, while null or 0 leaves it off.
            int? isUnPermssion = DisplayUnPermission.Value;
            if (isUnPermssion == 1)
            {
                // This test drops customers granted to any user at all, not just @UserID, so only
                // customers nobody holds remain.
                sql = sql + " and c.NCodeItemID not in (select CustomerNCodeID from SBPermissionCustomerRight) ";
            }

            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Finds the user's PermissionCustomerID through an output parameter. When no row matches,
        /// the SQL never assigns the variable and it keeps the value it was sent with; with several
        /// matching rows, T-SQL assignment in a select keeps a value from one of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExistsPermissionCustomer(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionCustomerID)
        {
            // The out argument must be set before it is used as the parameter's value; this
            // default is also what comes back when no row matches.
            PermissionCustomerID = default(t_BigID);

            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID, true));

            string sql = @"
                select @PermissionCustomerID = PermissionCustomerID
                from SBPermissionCustomer
                where UserID = @UserID
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);

            // Copies whatever the SQL left in the parameter, looked up by name, into the out
            // argument.
            PermissionCustomerID.SetValueWithObject(((TSDbParameter)par["PermissionCustomerID"]).Value);
        }

        /// <summary>
        /// Adds a SBPermissionCustomer row for the user and returns its key from scope_identity(),
        /// which yields the identity made in this same scope. Nothing here looks for an existing
        /// row for the user; ExistsPermissionCustomer is the lookup for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertPermissionCustomer(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllCustomerRight, out t_BigID PermissionCustomerID)
        {
            PermissionCustomerID = default(t_BigID);

            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("HasAllCustomerRight", HasAllCustomerRight));
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID, true));

            string sql = @"
               insert dbo.SBPermissionCustomer(UserID, HasAllCustomerRight)
                values(@UserID, @HasAllCustomerRight)

set	@PermissionCustomerID = scope_identity()
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);

            PermissionCustomerID.SetValueWithObject(((TSDbParameter)par["PermissionCustomerID"]).Value);
        }

        /// <summary>
        /// Sets the all-customer flag on one row picked by its id; an unknown id changes zero rows
        /// and raises no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePermissionCustomer(DALExecuteArgs args, t_Bool HasAllCustomerRight, t_BigID PermissionCustomerID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("HasAllCustomerRight", HasAllCustomerRight));
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));

            string sql = @"
               Update dbo.SBPermissionCustomer
                set HasAllCustomerRight = @HasAllCustomerRight
                where PermissionCustomerID = @PermissionCustomerID
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Removes every right row under the id but leaves the SBPermissionCustomer row itself, so
        /// InsertPermissionCustomerRight can rebuild the list afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));

            string sql = @"
               delete dbo.SBPermissionCustomerRight
               where PermissionCustomerID = @PermissionCustomerID
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Grants the listed customers to one permission id, taking only ids that exist in
        /// BDCustomer and are not already granted to that id, so a second call with the same list
        /// adds nothing. A list "5,7,x,7" becomes "5,7,7", and IN still matches customers 5 and 7
        /// once each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_nDesc CustomerNCodeIDStr)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));

            // Only ToIdList output reaches the IN list, that is, digits, minus signs and commas or
            // the word null; "in (null)" matches no row, so an unparseable list inserts nothing.
            string sql = @"
               insert dbo.SBPermissionCustomerRight(CustomerNCodeID, PermissionCustomerID)
               select c.NCodeItemID,@PermissionCustomerID
                from dbo.BDCustomer c   
                where c.NCodeItemID not in (select CustomerNCodeID
                                            from dbo.SBPermissionCustomerRight r
                                            where PermissionCustomerID = @PermissionCustomerID) and
                        c.NCodeItemID in (" + ToIdList(CustomerNCodeIDStr.Value) + @")
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Removes only the listed customers, and only under this permission id; ids that are not
        /// granted are ignored, and an unparseable list becomes "in (null)" and deletes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeletePermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_nDesc CustomerNCodeIDStr)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));

            string sql = @"
                delete dbo.SBPermissionCustomerRight
                where PermissionCustomerID = @PermissionCustomerID and
                         CustomerNCodeID in (" + ToIdList(CustomerNCodeIDStr.Value) + ")";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Returns one row per right row on a listed customer, with the owning user and login name;
        /// the inner joins drop right rows whose permission row or user is gone. No parameter
        /// collection is built because the id list is the only input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetUserInfoByCustomerID(DALExecuteArgs args, t_nDesc CustomerNCodeIDStr)
        {
            string sql = @"
select c.UserID,r.CustomerNCodeID,u.LoginName
from dbo.SBPermissionCustomerRight r
    inner join SBPermissionCustomer c on
        c.PermissionCustomerID = r.PermissionCustomerID
    inner join dbo.SBUser u on
        c.UserID = u.UserID
where r.CustomerNCodeID in (" + ToIdList(CustomerNCodeIDStr.Value) + @")
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql);
        }

        /// <summary>
        /// Filters by UserID, not by PermissionCustomerID, and returns just the id and flag;
        /// GetSBPermissionCustomerByUserID runs the same filter but returns all columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionCustomerByID(DALExecuteArgs args, t_BigID UserID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            string sql = "select PermissionCustomerID, HasAllCustomerRight from SBPermissionCustomer where UserID = @UserID";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionCustomerByUserID(DALExecuteArgs args, t_BigID UserID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            string sql = @"select * from SBPermissionCustomer where UserID = @UserID";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Returns the right rows for one permission id and one customer; an empty table means that
        /// customer is not granted under that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_BigID CustomerNCodeID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));
            par.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            string sql = @"select * from SBPermissionCustomerRight where PermissionCustomerID = @PermissionCustomerID and CustomerNCodeID = @CustomerNCodeID";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Overload without a customer: returns every right row of the permission id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));

            string sql = @"select * from SBPermissionCustomerRight where PermissionCustomerID = @PermissionCustomerID";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Writes the auto-add flag with an update, not an insert, so a user without a
        /// SBPermissionCustomer row gets nothing written and no error; InsertPermissionCustomer
        /// must have created the row first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertAutoAddCustomerRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddCustomerRight)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("IsAutoAddCustomerRight", IsAutoAddCustomerRight));

            string sql = @"
              update SBPermissionCustomer 
              set IsAutoAddCustomerRight = @IsAutoAddCustomerRight
              where UserID = @UserID
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Returns the auto-add flag of the user's SBPermissionCustomer row and sets the out id
        /// from that same row. With no row it returns false and leaves the out at its default; a
        /// null flag also counts as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyAutoAddCustomerRight(DALExecuteArgs args, t_ID UserID, out t_BigID PermissionCustomerID)
        {
            PermissionCustomerID = default(t_BigID);

            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            // The lines starting with -- are SQL comments; only the final select runs.
            string sql = @"
--declare @PermissionCustomerID t_BigID
--                select @PermissionCustomerID = PermissionCustomerID
--                from dbo.SBPermissionCustomer
--                where UserID = @UserID

                select IsAutoAddCustomerRight,PermissionCustomerID
                from dbo.SBPermissionCustomer
                where UserID = @UserID
";
            DataTable dt = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);

            bool IsAutoAddCustomerRight = false;
            // With several rows for the user, only the first row as returned is read.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["IsAutoAddCustomerRight"] != DBNull.Value)
                {
                    IsAutoAddCustomerRight = Convert.ToBoolean(dt.Rows[0]["IsAutoAddCustomerRight"]);
                }
                else
                {
                    IsAutoAddCustomerRight = false;
                }
                // The raw cell, which can be DBNull, is handed to SetValueWithObject as it is.
                PermissionCustomerID.SetValueWithObject(dt.Rows[0]["PermissionCustomerID"]);
            }
            return IsAutoAddCustomerRight;
        }

        /// <summary>
        /// Despite its name, always inserts a new SBPermissionCustomerData row holding every given
        /// flag plus both UserID and UserGroupID. Existing rows for the same object are left in
        /// place; Delete is the method here that removes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_Status PermissionObjectType, 
            t_Bool PermissionWholeRight, t_Bool BaseRightDataQuery, t_Bool BaseRightDataOperate, t_Bool BaseRightDataDelete, 
            t_Bool BillRightDataQuery, t_Bool BillRightDataOperate, t_Bool BillRightDataDelete, t_BigID PermissionObjectDataID, 
            t_Bool IsRightByParent, t_Bool IsTopRegionNCode)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("UserGroupID", UserGroupID));
            par.Add(new TSDbParameter("PermissionObjectType", PermissionObjectType));
            par.Add(new TSDbParameter("PermissionWholeRight", PermissionWholeRight));
            par.Add(new TSDbParameter("BaseRightDataQuery", BaseRightDataQuery));
            par.Add(new TSDbParameter("BaseRightDataOperate", BaseRightDataOperate));
            par.Add(new TSDbParameter("BaseRightDataDelete", BaseRightDataDelete));
            par.Add(new TSDbParameter("BillRightDataQuery", BillRightDataQuery));
            par.Add(new TSDbParameter("BillRightDataOperate", BillRightDataOperate));
            par.Add(new TSDbParameter("BillRightDataDelete", BillRightDataDelete));
            par.Add(new TSDbParameter("PermissionObjectDataID", PermissionObjectDataID));
            par.Add(new TSDbParameter("IsRightByParent", IsRightByParent));
            par.Add(new TSDbParameter("IsTopRegionNCode", IsTopRegionNCode));

            string sql = @"
insert into dbo.SBPermissionCustomerData( PermissionObjectType, PermissionWholeRight, BaseRightDataQuery, BaseRightDataOperate, BaseRightDataDelete, BillRightDataQuery, BillRightDataOperate, BillRightDataDelete, PermissionObjectDataID, UserGroupID, UserID,IsRightByParent,IsTopRegionNCode)
values(@PermissionObjectType, @PermissionWholeRight, @BaseRightDataQuery, @BaseRightDataOperate, @BaseRightDataDelete, @BillRightDataQuery, @BillRightDataOperate, @BillRightDataDelete, @PermissionObjectDataID, @UserGroupID, @UserID,@IsRightByParent,@IsTopRegionNCode)

";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Branches on ObjectType: 0 matches rows by UserID, any other value by UserGroupID. Each
        /// branch deletes the row for the object id itself and also rows for every customer whose
        /// region equals that id, so for region 40 with customers 101 and 102, rows for 40, 101 and
        /// 102 of that owner all go.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_Status ObjectType, t_Status PermissionObjectType, t_BigID PermissionObjectDataID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("UserGroupID", UserGroupID));
            par.Add(new TSDbParameter("ObjectType", ObjectType));
            par.Add(new TSDbParameter("PermissionObjectType", PermissionObjectType));
            par.Add(new TSDbParameter("PermissionObjectDataID", PermissionObjectDataID));

            string sql = @"
if @ObjectType = 0--用户
begin
    delete dbo.SBPermissionCustomerData
    where PermissionObjectDataID = @PermissionObjectDataID and
        UserID = @UserID

    delete dbo.SBPermissionCustomerData
    where PermissionObjectDataID in (select NCodeItemID from dbo.BDCustomer where RegionNCodeID = @PermissionObjectDataID ) and
        UserID = @UserID
end
else--用户组
begin
    delete dbo.SBPermissionCustomerData
    where PermissionObjectDataID = @PermissionObjectDataID and
        UserGroupID = @UserGroupID

    delete dbo.SBPermissionCustomerData
    where PermissionObjectDataID in (select NCodeItemID from dbo.BDCustomer where RegionNCodeID = @PermissionObjectDataID )  and
        UserGroupID = @UserGroupID
end
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Returns the SBUserRelation rows of one user; GetUserByGroupID reads the same table from
        /// the group side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetGroupByUserID(DALExecuteArgs args, t_ID UserID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            string sql = @"
                select *
                from dbo.SBUserRelation
                where UserID = @UserID
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetUserByGroupID(DALExecuteArgs args, t_ID UserGroupID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserGroupID", UserGroupID));

            string sql = @"
                select *
                from dbo.SBUserRelation
                where UserGroupID = @UserGroupID
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }


        /// <summary>
        /// True when at least one joined row has IsAdminGroup = 1. A user with no relation or group
        /// gets nulls from the left joins, which fail the = 1 test, so the result is false; an
        /// unknown user also gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VermissionUserIsAdmin(DALExecuteArgs args, t_ID UserID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            string sql = @"
                select 1
                from dbo.SBUser u
                    left outer join dbo.SBUserRelation r on
                        u.UserID = r.UserID
                    left outer join dbo.SBUserGroup g on    
                        g.UserGroupID = r.UserGroupID
                where u.UserID = @UserID and
                    IsAdminGroup = 1
";
            DataTable dt = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the group's own row has IsAdminGroup = 1; an unknown id gives no row and so
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VermissionGroupIsAdmin(DALExecuteArgs args, t_ID UserGroupID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserGroupID", UserGroupID));

            string sql = @"
                select 1
                from dbo.SBUserGroup u
                where u.UserGroupID = @UserGroupID and
                    IsAdminGroup = 1
";
            DataTable dt = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns only the customer's name column; an unknown id gives an empty table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomer(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            string sql = @"
                select  c.NCodeName
                from    dbo.BDCustomer c 
                where   c.NCodeItemID = @NCodeItemID
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Returns the code row only if it is in class 1005 and at least one customer uses it as
        /// region. The inner join repeats n.* once per such customer, so a region used by 3
        /// customers comes back as 3 identical rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRegion(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            string sql = @"
                select  n.*
                from    dbo.BDNCode n
                    inner join dbo.BDCustomer c on
                        n.NCodeItemID = c.RegionNCodeID
                where n.NCodeItemID = @NCodeItemID and
                        n.NCodeClassID = 1005
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Returns one code row joined to any permission rows on it owned by user ObjectID when
        /// ObjectType is 0, or by group ObjectID otherwise. The owner test sits in the join, not
        /// the where, so the code row comes back even without a permission, with the pd columns
        /// null; several permission rows give several result rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetNCode(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_ID ObjectID, t_Status ObjectType)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            par.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            par.Add(new TSDbParameter("ObjectID", ObjectID));
            par.Add(new TSDbParameter("ObjectType", ObjectType));

            string sql = @"
                if @ObjectType = 0
                begin
                    select *
                    from dbo.BDNCode n
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserID = @ObjectID
                    where NCodeItemID = @NCodeItemID    and
                        NCodeClassID = @NCodeClassID
                end
                else
                begin
                    select *
                    from dbo.BDNCode n
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserGroupID = @ObjectID
                    where NCodeItemID = @NCodeItemID    and
                        NCodeClassID = @NCodeClassID
                end
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Same join as GetNCode but returns the children of a parent; isnull maps a null parent to
        /// 0, so ParentNCodeItemID 0 returns codes whose parent is null or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetChildNCodePerm(DALExecuteArgs args, t_BigID ParentNCodeItemID, t_ID NCodeClassID, t_ID ObjectID, t_Status ObjectType)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("ParentNCodeItemID", ParentNCodeItemID));
            par.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            par.Add(new TSDbParameter("ObjectID", ObjectID));
            par.Add(new TSDbParameter("ObjectType", ObjectType));

            string sql = @"
                if @ObjectType = 0
                begin
                    select *
                    from dbo.BDNCode n
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserID = @ObjectID
                    where isnull(ParentNCodeItemID,0) = @ParentNCodeItemID    and
                        NCodeClassID = @NCodeClassID
                end
                else
                begin
                    select *
                    from dbo.BDNCode n
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserGroupID = @ObjectID
                    where isnull(ParentNCodeItemID,0) = @ParentNCodeItemID    and
                        NCodeClassID = @NCodeClassID
                end
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Returns every customer of one region, with no permission data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomerByRegion(DALExecuteArgs args, t_BigID RegionNCodeID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));

            string sql = @"
                select  n.*
                from    dbo.BDCustomer n
                where   n.RegionNCodeID = @RegionNCodeID
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Lists a region's customers joined to their BDNCode row, matched on the same NCodeItemID,
        /// so customers without such a row are dropped; the left join adds permission rows of the
        /// user (ObjectType 0) or group (otherwise).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomerByRegionPerm(DALExecuteArgs args, t_BigID RegionNCodeID, t_ID ObjectID, t_Status ObjectType)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            par.Add(new TSDbParameter("ObjectID", ObjectID));
            par.Add(new TSDbParameter("ObjectType", ObjectType));

            string sql = @"
                if @ObjectType = 0
                begin
                    select  *
                    from    dbo.BDCustomer n
                        inner join dbo.BDNCode bn on    
                            bn.NCodeItemID = n.NCodeItemID
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserID = @ObjectID
                    where   n.RegionNCodeID = @RegionNCodeID
               end
                else
                begin
                    select  *
                    from    dbo.BDCustomer n
                        inner join dbo.BDNCode bn on    
                            bn.NCodeItemID = n.NCodeItemID
                        left outer join dbo.SBPermissionCustomerData pd on
                            n.NCodeItemID = pd.PermissionObjectDataID and
                            pd.UserGroupID = @ObjectID
                    where   n.RegionNCodeID = @RegionNCodeID
                end 
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Reads the user's SBPermissionUserConfig rows; UpdateSBPermissionUserConfig is the
        /// writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionUserConfig(DALExecuteArgs args, t_ID UserID)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));

            string sql = @"
                select *
                from dbo.SBPermissionUserConfig
                where UserID = @UserID
";
            return (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql, par);
        }

        /// <summary>
        /// Merges permission rows from several sources into one row per object. Each input row
        /// becomes an insert into the temp table #dtGroup, the flags are summed per object, and
        /// each sum is mapped back to 0 or 1, which works as an OR. For object 55 with
        /// BaseRightDataQuery 1 in one group and 0 in another the sum is 1; with 1 in both it is 2,
        /// and both end as 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetGroupPermission(DALExecuteArgs args, t_Table DTGroupPerm)
        {
            string sql = @"
                create table #dtGroup
                (
                    PermissionObjectType int, 
                    PermissionWholeRight int, 
                    BaseRightDataQuery int, 
                    BaseRightDataOperate int, 
                    BaseRightDataDelete int, 
                    BillRightDataQuery int, 
                    BillRightDataOperate int, 
                    BillRightDataDelete int, 
                    PermissionObjectDataID bigint, 
                    UserGroupID int, 
                    UserID int
                 )
            
";

            // The input must be a DataTable with the columns read below; a missing column makes
            // the DataRow indexer throw.
            foreach (DataRow dr in ((DataTable)DTGroupPerm.Value).Rows)
            {
                // Flags are brought to 0 or 1 before insert, so each sum counts how many rows
                // granted the right.
                int PermissionWholeRight = ConverSqlIntNull(dr["PermissionWholeRight"]);
                int BaseRightDataQuery = ConverSqlIntNull(dr["BaseRightDataQuery"]);
                int BaseRightDataOperate = ConverSqlIntNull(dr["BaseRightDataOperate"]);
                int BaseRightDataDelete = ConverSqlIntNull(dr["BaseRightDataDelete"]);
                int BillRightDataQuery = ConverSqlIntNull(dr["BillRightDataQuery"]);
                int BillRightDataOperate = ConverSqlIntNull(dr["BillRightDataOperate"]);
                int BillRightDataDelete = ConverSqlIntNull(dr["BillRightDataDelete"]);

                // The object id comes from the input's NCodeItemID column; null ids become 0, so
                // all such rows are grouped together under object 0.
                long PermissionObjectDataID = dr["NCodeItemID"] != System.DBNull.Value ? Convert.ToInt64(dr["NCodeItemID"]) : 0L;
                int UserGroupID = dr["UserGroupID"] != System.DBNull.Value ? Convert.ToInt32(dr["UserGroupID"]) : 0;
                int UserID = dr["UserID"] != System.DBNull.Value ? Convert.ToInt32(dr["UserID"]) : 0;
                int PermissionObjectType = dr["PermissionObjectType"] != System.DBNull.Value ? Convert.ToInt32(dr["PermissionObjectType"]) : 0;

                // Every value is an int or long formatted into the text, so each insert holds only
                // numeric literals.
                string strInsertSql = string.Format(@"insert into #dtGroup(PermissionObjectType,PermissionWholeRight,BaseRightDataQuery,BaseRightDataOperate,BaseRightDataDelete,
                            BillRightDataQuery,BillRightDataOperate,BillRightDataDelete,PermissionObjectDataID,UserGroupID,UserID)
                            values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})"
                    , PermissionObjectType, PermissionWholeRight, BaseRightDataQuery, BaseRightDataOperate, BaseRightDataDelete,
                    BillRightDataQuery, BillRightDataOperate, BillRightDataDelete, PermissionObjectDataID, UserGroupID, UserID);

                // sql starts with the create table text and only grows, so this test always passes
                // and each insert is put on a new line.
                if (sql != "")
                {
                    sql = string.Concat(sql, "\n");
                }
                sql = string.Concat(sql, strInsertSql);
            }

            // With an empty input table only the create and this select run, and the result has no
            // rows.
            sql = string.Concat(sql, @"
            select PermissionObjectDataID as NCodeItemID,
                    sum(PermissionWholeRight) as PermissionWholeRight,
                    sum(BaseRightDataQuery) as BaseRightDataQuery,
                    sum(BaseRightDataOperate) as BaseRightDataOperate,
                    sum(BaseRightDataDelete) as BaseRightDataDelete,
                    sum(BillRightDataQuery) as BillRightDataQuery,
                    sum(BillRightDataOperate) as BillRightDataOperate,
                    sum(BillRightDataDelete) as BillRightDataDelete
            from #dtGroup
            group by PermissionObjectDataID
            ");

            // The create, the inserts and the select go as one batch, so the temp table is filled
            // and read within the same call.
            DataTable dtPermRoot = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql);

            // The sums come back as counts; each is mapped through ConverSqlIntNull so 2 or more
            // becomes 1 and 0 stays 0.
            foreach (DataRow dr in dtPermRoot.Rows)
            {
                dr["PermissionWholeRight"] = ConverSqlIntNull(dr["PermissionWholeRight"]);
                dr["BaseRightDataQuery"] = ConverSqlIntNull(dr["BaseRightDataQuery"]);
                dr["BaseRightDataOperate"] = ConverSqlIntNull(dr["BaseRightDataOperate"]);
                dr["BaseRightDataDelete"] = ConverSqlIntNull(dr["BaseRightDataDelete"]);
                dr["BillRightDataQuery"] = ConverSqlIntNull(dr["BillRightDataQuery"]);
                dr["BillRightDataOperate"] = ConverSqlIntNull(dr["BillRightDataOperate"]);
                dr["BillRightDataDelete"] = ConverSqlIntNull(dr["BillRightDataDelete"]);
            }

            return dtPermRoot;
        }

        /// <summary>
        /// Updates the user's config row if one exists, otherwise inserts it, so one call works for
        /// both new and known users.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSBPermissionUserConfig(DALExecuteArgs args, t_ID UserID, t_Bool IsNotRightByGroup)
        {
            TSDbParameterCollection par = new TSDbParameterCollection();
            par.Add(new TSDbParameter("UserID", UserID));
            par.Add(new TSDbParameter("IsNotRightByGroup", IsNotRightByGroup));

            string sql = @"
                if exists (select 1 from dbo.SBPermissionUserConfig where UserID = @UserID)
                begin
                    update dbo.SBPermissionUserConfig
                    set IsNotRightByGroup = @IsNotRightByGroup
                    where UserID = @UserID

                end
                else
                begin
                    insert dbo.SBPermissionUserConfig(UserID,IsNotRightByGroup)
                    values(@UserID,@IsNotRightByGroup)
                end
";
            ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, par, true);
        }

        /// <summary>
        /// Reads the application switch row named App_CustomerDataPermission and returns its
        /// IsRightForAppShop value; a missing row or a null value gives false, and with several
        /// rows only the first is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyAppCustomerDataPermission(DALExecuteArgs args)
        {
            string sql = @"
                select *
                from dbo.SBApplicationShopRight
                where ApplicationShopName = 'App_CustomerDataPermission'
";
            DataTable dt = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sql);

            bool obj = false;
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["IsRightForAppShop"] != DBNull.Value)
                {
                    obj = Convert.ToBoolean(dt.Rows[0]["IsRightForAppShop"]);
                }
                else
                {
                    obj = false;
                }
            }
            return obj;
        }

        /// <summary>
        /// Maps any value to 0 or 1 through its string form: null, DBNull, non-integer text, 0 and
        /// negatives give 0, and positive ints give 1. "3" gives 1, "-2" gives 0, "1.5" fails
        /// int.TryParse and gives 0, a bool prints as "True" and also gives 0, and 3000000000
        /// overflows int and gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ConverSqlIntNull(object obj)
        {
            if (obj == null)
            {
                return 0;
            }
            if (obj == DBNull.Value)
            {
                return 0;
            }

            int tmp;
            if (!int.TryParse(obj.ToString(), out tmp))
            {
                return 0;
            }
            if (tmp > 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps those that parse as long, printed again in
        /// plain form, so " 5, x ,007," becomes "5,7". A null input or a list with no valid id
        /// returns "null", which keeps the IN clause valid while matching nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim(), out id))
                    {
                        list.Add(id.ToString());
                    }
                }
            }
            return list.Count > 0 ? string.Join(",", list.ToArray()) : "null";
        }
    }
}
