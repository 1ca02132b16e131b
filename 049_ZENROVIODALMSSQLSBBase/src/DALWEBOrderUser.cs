/*
 * Reads and writes rows of dbo.WEBOrderUser, a table of web order users with their login details
 * and permission flags. Every method builds a TSDbParameterCollection whose names match the
 * @-placeholders in an inline SQL text, then passes both to DBHelper with the DALExecuteArgs the
 * caller supplied. Insert, the two updates and delete go through ExecuteNonQuery, and the two bool
 * checks go through ExecuteQueryUnCommitted. Those two checks return true when at least one row
 * comes back. No state is kept between calls, so the methods can be called in any order.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data.SqlClient;

namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    /// DALWEBOrderUser
    /// </summary>
    public class DALWEBOrderUser : ZENROVIO.IDALSBBase.IDALWEBOrderUser
    {

        /// <summary>
        /// 过程【WEBOrderUser_Insert】的插入操作
        /// </summary>
        public void WEBOrderUser_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_ID UserID, CYSAREX.DWPUB.BLL.t_NumCode LoginCode, CYSAREX.DWPUB.BLL.t_nUser UserName, CYSAREX.DWPUB.BLL.t_Desc Password, CYSAREX.DWPUB.BLL.t_Status Status, CYSAREX.DWPUB.BLL.t_ID T3UserID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Bool CanSeeOrder, CYSAREX.DWPUB.BLL.t_Bool CanAddOrder, CYSAREX.DWPUB.BLL.t_Bool CanDeleteOrder, CYSAREX.DWPUB.BLL.t_Bool CanUpdateOrder, CYSAREX.DWPUB.BLL.t_Bool CanSubmitOrder, CYSAREX.DWPUB.BLL.t_Bool CanUploadImage, CYSAREX.DWPUB.BLL.t_Bool CanSeeLog, CYSAREX.DWPUB.BLL.t_Bool CanDelLog, CYSAREX.DWPUB.BLL.t_Bool CanResetOrder, CYSAREX.DWPUB.BLL.t_Bool CanPrint, CYSAREX.DWPUB.BLL.t_Bool CanExcel, CYSAREX.DWPUB.BLL.t_Bool IsDeleteReport, CYSAREX.DWPUB.BLL.t_Bool IsPreviewReport, CYSAREX.DWPUB.BLL.t_Bool IsDownReport, CYSAREX.DWPUB.BLL.t_Bool IsConfigReport, CYSAREX.DWPUB.BLL.t_Bool IsInsertReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReportParm, CYSAREX.DWPUB.BLL.t_Bool IsAppUser, CYSAREX.DWPUB.BLL.t_Bool CanReadReferPrice)
        {
            TSDbParameterCollection tsPC = null;
            string cmdText = null;
            tsPC = new TSDbParameterCollection();
            // UserID is passed by ref so the caller receives the identity value of the new row:
            // @UserID is an output parameter, read back after ExecuteNonQuery.
            tsPC.Add(new TSDbParameter("UserID", UserID, true));
            tsPC.Add(new TSDbParameter("LoginCode", LoginCode));
            tsPC.Add(new TSDbParameter("UserName", UserName));
            tsPC.Add(new TSDbParameter("Password", Password));
            tsPC.Add(new TSDbParameter("Status", Status));
            tsPC.Add(new TSDbParameter("T3UserID", T3UserID));
            // Description is passed through IsNullToEmpty before it is bound, and it is the only
            // argument given this treatment, so the other text values reach SQL exactly as the
            // caller set them.
            Description.IsNullToEmpty();
            tsPC.Add(new TSDbParameter("Description", Description));
            tsPC.Add(new TSDbParameter("CanSeeOrder", CanSeeOrder));
            tsPC.Add(new TSDbParameter("CanAddOrder", CanAddOrder));
            tsPC.Add(new TSDbParameter("CanDeleteOrder", CanDeleteOrder));
            tsPC.Add(new TSDbParameter("CanUpdateOrder", CanUpdateOrder));
            tsPC.Add(new TSDbParameter("CanSubmitOrder", CanSubmitOrder));
            tsPC.Add(new TSDbParameter("CanUploadImage", CanUploadImage));
            tsPC.Add(new TSDbParameter("CanSeeLog", CanSeeLog));
            tsPC.Add(new TSDbParameter("CanDelLog", CanDelLog));
            tsPC.Add(new TSDbParameter("CanResetOrder", CanResetOrder));
            tsPC.Add(new TSDbParameter("CanPrint", CanPrint));
            tsPC.Add(new TSDbParameter("CanExcel", CanExcel));
            tsPC.Add(new TSDbParameter("IsDeleteReport", IsDeleteReport));
            tsPC.Add(new TSDbParameter("IsPreviewReport", IsPreviewReport));
            tsPC.Add(new TSDbParameter("IsDownReport", IsDownReport));
            tsPC.Add(new TSDbParameter("IsConfigReport", IsConfigReport));
            tsPC.Add(new TSDbParameter("IsInsertReport", IsInsertReport));
            tsPC.Add(new TSDbParameter("IsUpdateReport", IsUpdateReport));
            tsPC.Add(new TSDbParameter("IsUpdateReportParm", IsUpdateReportParm));
            tsPC.Add(new TSDbParameter("IsAppUser", IsAppUser));
            tsPC.Add(new TSDbParameter("CanReadReferPrice", CanReadReferPrice));

            // Caller values fill only some columns; the rest get fixed values. OrderPower,
            // CodePower, UserPower, LogPower, ParmPower and UserOnline are 1. CanAddUser,
            // CanDeleteUser, CanUpdateUser and CanSeeOnline are 0, OnlineTime is the server clock
            // and LoginIP is null. So a user created through this method cannot add, delete or
            // update other users until some other code changes those columns. scope_identity()
            // returns the identity made by this insert in this scope, not one made by a trigger.
            cmdText = @"
insert	dbo.WEBOrderUser
(	LoginCode, UserName, Password, Status, T3UserID, Description, OrderPower, CanSeeOrder, CanAddOrder, CanDeleteOrder, CanUpdateOrder, 
	CanSubmitOrder, CanAddUser, CanDeleteUser, CanUpdateUser, CanUploadImage, CanSeeLog, CanDelLog, CodePower, UserPower, LogPower, 
	CanResetOrder, CanPrint, CanExcel, ParmPower, UserOnline, CanSeeOnline, OnlineTime, LoginIP, 
IsDeleteReport,IsPreviewReport,IsDownReport,IsConfigReport,IsInsertReport,IsUpdateReport,IsUpdateReportParm,IsAppUser,CanReadReferPrice)
values(	@LoginCode, @UserName, @Password, @Status, @T3UserID, @Description, 1, @CanSeeOrder, @CanAddOrder, @CanDeleteOrder, @CanUpdateOrder, 
	@CanSubmitOrder, 0, 0, 0, @CanUploadImage, @CanSeeLog, @CanDelLog, 1, 1, 1, @CanResetOrder, @CanPrint, @CanExcel, 1, 1, 0, getdate(), null,
	@IsDeleteReport,@IsPreviewReport,@IsDownReport,@IsConfigReport,@IsInsertReport,@IsUpdateReport,@IsUpdateReportParm, @IsAppUser,@CanReadReferPrice )

set	@UserID = scope_identity()
";
            // The identity is only present in the output parameter after this call returns, so the
            // read-back below must stay after it.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, tsPC, false);
            // If the insert throws, this line is never reached and the caller's UserID keeps the
            // value it was passed in with.
            UserID.SetValueWithObject(((TSDbParameter)tsPC["UserID"]).Value);
            return;
        }
        /// <summary>
        /// 过程【WEBOrderUser_UpdateFew】的更新操作
        /// </summary>
        public void WEBOrderUser_UpdateFew(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID, CYSAREX.DWPUB.BLL.t_Status Status, CYSAREX.DWPUB.BLL.t_Bool CanSeeOrder, CYSAREX.DWPUB.BLL.t_Bool CanAddOrder, CYSAREX.DWPUB.BLL.t_Bool CanDeleteOrder, CYSAREX.DWPUB.BLL.t_Bool CanUpdateOrder, CYSAREX.DWPUB.BLL.t_Bool CanSubmitOrder, CYSAREX.DWPUB.BLL.t_Bool CanUploadImage, CYSAREX.DWPUB.BLL.t_Bool CanSeeLog, CYSAREX.DWPUB.BLL.t_Bool CanDelLog, CYSAREX.DWPUB.BLL.t_Bool CanResetOrder, CYSAREX.DWPUB.BLL.t_Bool CanPrint, CYSAREX.DWPUB.BLL.t_Bool CanExcel, CYSAREX.DWPUB.BLL.t_Bool IsDeleteReport, CYSAREX.DWPUB.BLL.t_Bool IsPreviewReport, CYSAREX.DWPUB.BLL.t_Bool IsDownReport, CYSAREX.DWPUB.BLL.t_Bool IsConfigReport, CYSAREX.DWPUB.BLL.t_Bool IsInsertReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReportParm, CYSAREX.DWPUB.BLL.t_Bool IsAppUser, CYSAREX.DWPUB.BLL.t_Bool CanReadReferPrice)
        {
            // Updates only Status and the permission flags of one user. LoginCode, UserName,
            // Password, T3UserID and Description are not touched. Neither are the columns the
            // insert fixes, such as CanAddUser or UserPower.
            TSDbParameterCollection tsPC = null;
            string cmdText = null;

            tsPC = new TSDbParameterCollection();
            // UserID is bound as input here and only selects the row; it is never written.
            tsPC.Add(new TSDbParameter("UserID", UserID));
            tsPC.Add(new TSDbParameter("Status", Status));
            tsPC.Add(new TSDbParameter("CanSeeOrder", CanSeeOrder));
            tsPC.Add(new TSDbParameter("CanAddOrder", CanAddOrder));
            tsPC.Add(new TSDbParameter("CanDeleteOrder", CanDeleteOrder));
            tsPC.Add(new TSDbParameter("CanUpdateOrder", CanUpdateOrder));
            tsPC.Add(new TSDbParameter("CanSubmitOrder", CanSubmitOrder));
            tsPC.Add(new TSDbParameter("CanUploadImage", CanUploadImage));
            tsPC.Add(new TSDbParameter("CanSeeLog", CanSeeLog));
            tsPC.Add(new TSDbParameter("CanDelLog", CanDelLog));
            tsPC.Add(new TSDbParameter("CanResetOrder", CanResetOrder));
            tsPC.Add(new TSDbParameter("CanPrint", CanPrint));
            tsPC.Add(new TSDbParameter("CanExcel", CanExcel));
            tsPC.Add(new TSDbParameter("IsDeleteReport", IsDeleteReport));
            tsPC.Add(new TSDbParameter("IsPreviewReport", IsPreviewReport));
            tsPC.Add(new TSDbParameter("IsDownReport", IsDownReport));
            tsPC.Add(new TSDbParameter("IsConfigReport", IsConfigReport));
            tsPC.Add(new TSDbParameter("IsInsertReport", IsInsertReport));
            tsPC.Add(new TSDbParameter("IsUpdateReport", IsUpdateReport));
            tsPC.Add(new TSDbParameter("IsUpdateReportParm", IsUpdateReportParm));
            tsPC.Add(new TSDbParameter("IsAppUser", IsAppUser));
            tsPC.Add(new TSDbParameter("CanReadReferPrice", CanReadReferPrice));

            // OnlineTime is reset to the server clock on every call, even though no caller value
            // is involved. If no row has this UserID, the statement affects zero rows and raises
            // no SQL error.
            cmdText = @"
update	dbo.WEBOrderUser
set	Status = @Status,
	CanSeeOrder = @CanSeeOrder,
	CanAddOrder = @CanAddOrder,
	CanDeleteOrder = @CanDeleteOrder,
	CanUpdateOrder = @CanUpdateOrder,
	CanSubmitOrder = @CanSubmitOrder,
	CanUploadImage = @CanUploadImage,
	CanSeeLog = @CanSeeLog,
	CanDelLog = @CanDelLog,
	CanResetOrder = @CanResetOrder,
	CanPrint = @CanPrint,
	CanExcel = @CanExcel,
	OnlineTime = getdate(),
    IsDeleteReport=@IsDeleteReport,
    IsPreviewReport=@IsPreviewReport,
    IsDownReport=@IsDownReport,
    IsConfigReport=@IsConfigReport,
    IsInsertReport=@IsInsertReport,
    IsUpdateReport=@IsUpdateReport,
    IsUpdateReportParm=@IsUpdateReportParm,
    IsAppUser=@IsAppUser,
    CanReadReferPrice=@CanReadReferPrice
where   UserID = @UserID
";
            // The affected-row count is not returned, so a caller cannot tell from this method
            // whether the user existed.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, tsPC, false);
            return;
        }
        /// <summary>
        /// 过程【WEBOrderUser_Delete】的删除操作
        /// </summary>
        public void WEBOrderUser_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID)
        {
            // Removes the single row whose UserID matches; an id with no row deletes nothing and
            // the call still returns normally.
            TSDbParameterCollection tsPC = null;
            string cmdText = null;
            tsPC = new TSDbParameterCollection();
            tsPC.Add(new TSDbParameter("UserID", UserID));

            cmdText = @"
delete	dbo.WEBOrderUser
where   UserID = @UserID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, tsPC, false);
            return;
        }
 
        /// <summary>
        /// 过程【WEBOrderUser_Update】的更新操作
        /// </summary>
        public void WEBOrderUser_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID, CYSAREX.DWPUB.BLL.t_NumCode LoginCode, CYSAREX.DWPUB.BLL.t_nUser UserName, CYSAREX.DWPUB.BLL.t_Desc Password, CYSAREX.DWPUB.BLL.t_Status Status, CYSAREX.DWPUB.BLL.t_ID T3UserID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Bool CanSeeOrder, CYSAREX.DWPUB.BLL.t_Bool CanAddOrder, CYSAREX.DWPUB.BLL.t_Bool CanDeleteOrder, CYSAREX.DWPUB.BLL.t_Bool CanUpdateOrder, CYSAREX.DWPUB.BLL.t_Bool CanSubmitOrder, CYSAREX.DWPUB.BLL.t_Bool CanUploadImage, CYSAREX.DWPUB.BLL.t_Bool CanSeeLog, CYSAREX.DWPUB.BLL.t_Bool CanDelLog, CYSAREX.DWPUB.BLL.t_Bool CanResetOrder, CYSAREX.DWPUB.BLL.t_Bool CanPrint, CYSAREX.DWPUB.BLL.t_Bool CanExcel, CYSAREX.DWPUB.BLL.t_Bool IsDeleteReport, CYSAREX.DWPUB.BLL.t_Bool IsPreviewReport, CYSAREX.DWPUB.BLL.t_Bool IsDownReport, CYSAREX.DWPUB.BLL.t_Bool IsConfigReport, CYSAREX.DWPUB.BLL.t_Bool IsInsertReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReport, CYSAREX.DWPUB.BLL.t_Bool IsUpdateReportParm, CYSAREX.DWPUB.BLL.t_Bool IsAppUser, CYSAREX.DWPUB.BLL.t_Bool CanReadReferPrice)
        {
            // Rewrites every caller-editable column of one user, including LoginCode and Password.
            // The columns fixed at insert time keep their current values. Callers that want a
            // unique LoginCode can check it first with WEBOrderUser_ExistsLoginCode.
            TSDbParameterCollection tsPC = null;
            string cmdText = null;
            // Description is normalised before the collection is built here. In the insert it
            // happens just before its Add; either way it must come before the value is bound.
            Description.IsNullToEmpty();
            tsPC = new TSDbParameterCollection();
            tsPC.Add(new TSDbParameter("UserID", UserID));
            tsPC.Add(new TSDbParameter("LoginCode", LoginCode));
            tsPC.Add(new TSDbParameter("UserName", UserName));
            tsPC.Add(new TSDbParameter("Password", Password));
            tsPC.Add(new TSDbParameter("Status", Status));
            tsPC.Add(new TSDbParameter("T3UserID", T3UserID));
            tsPC.Add(new TSDbParameter("Description", Description));
            tsPC.Add(new TSDbParameter("CanSeeOrder", CanSeeOrder));
            tsPC.Add(new TSDbParameter("CanAddOrder", CanAddOrder));
            tsPC.Add(new TSDbParameter("CanDeleteOrder", CanDeleteOrder));
            tsPC.Add(new TSDbParameter("CanUpdateOrder", CanUpdateOrder));
            tsPC.Add(new TSDbParameter("CanSubmitOrder", CanSubmitOrder));
            tsPC.Add(new TSDbParameter("CanUploadImage", CanUploadImage));
            tsPC.Add(new TSDbParameter("CanSeeLog", CanSeeLog));
            tsPC.Add(new TSDbParameter("CanDelLog", CanDelLog));
            tsPC.Add(new TSDbParameter("CanResetOrder", CanResetOrder));
            tsPC.Add(new TSDbParameter("CanPrint", CanPrint));
            tsPC.Add(new TSDbParameter("CanExcel", CanExcel));
            tsPC.Add(new TSDbParameter("IsDeleteReport", IsDeleteReport));
            tsPC.Add(new TSDbParameter("IsPreviewReport", IsPreviewReport));
            tsPC.Add(new TSDbParameter("IsDownReport", IsDownReport));
            tsPC.Add(new TSDbParameter("IsConfigReport", IsConfigReport));
            tsPC.Add(new TSDbParameter("IsInsertReport", IsInsertReport));
            tsPC.Add(new TSDbParameter("IsUpdateReport", IsUpdateReport));
            tsPC.Add(new TSDbParameter("IsUpdateReportParm", IsUpdateReportParm));
            tsPC.Add(new TSDbParameter("IsAppUser", IsAppUser));
            tsPC.Add(new TSDbParameter("CanReadReferPrice", CanReadReferPrice));

            // Same column set as the insert's caller-supplied values plus OnlineTime = getdate().
            // An unknown UserID updates nothing and raises no SQL error.
            cmdText = @"
update	dbo.WEBOrderUser
set	LoginCode = @LoginCode,
    UserName = @UserName,
    Password = @Password,
    Status = @Status,
	T3UserID = @T3UserID,
	Description = @Description,
	CanSeeOrder = @CanSeeOrder,
	CanAddOrder = @CanAddOrder,
	CanDeleteOrder = @CanDeleteOrder,
	CanUpdateOrder = @CanUpdateOrder,
	CanSubmitOrder = @CanSubmitOrder,
	CanUploadImage = @CanUploadImage,
	CanSeeLog = @CanSeeLog,
	CanDelLog = @CanDelLog,
	CanResetOrder = @CanResetOrder,
	CanPrint = @CanPrint,
	CanExcel = @CanExcel,
	OnlineTime = getdate(),
    IsDeleteReport=@IsDeleteReport,
    IsPreviewReport=@IsPreviewReport,
    IsDownReport=@IsDownReport,
    IsConfigReport=@IsConfigReport,
    IsInsertReport=@IsInsertReport,
    IsUpdateReport=@IsUpdateReport,
    IsUpdateReportParm=@IsUpdateReportParm,
    IsAppUser=@IsAppUser,
    CanReadReferPrice=@CanReadReferPrice
where   UserID = @UserID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, tsPC, false);
            return;
        }
        /// <summary>
        /// 过程WEBOrderUser_IsAdmin的调用
        /// </summary>

        public bool WEBOrderUser_IsAdmin(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID)
        {
            // Reports whether the given user's row has the login code admin. Identity is decided
            // by LoginCode, not by any permission flag. The string comparison follows the column's
            // collation, so its case rules come from the database.
            TSDbParameterCollection tsPC = null;
            string cmdText = null;
            DataTable rtDT = null;
            tsPC = new TSDbParameterCollection();
            tsPC.Add(new TSDbParameter("UserID", UserID));
            // The literal 'admin' is part of the SQL text rather than a parameter; only UserID is
            // bound.
            cmdText = @"
select  1
from    dbo.WEBOrderUser
where   UserID = @UserID and LoginCode = 'admin'
";
            // The helper's result is cast to DataTable. A null result and an empty table both fall
            // through to false below.
            rtDT = (DataTable)DBHelper.ExecuteQueryUnCommitted(args,cmdText,tsPC);
            // Example: if UserID 5 has LoginCode admin, one row with the value 1 returns and the
            // method gives true. An unknown UserID, or one with any other login code, returns zero
            // rows and gives false.
            if (rtDT != null && rtDT.Rows.Count > 0)
                return true;

            return false;
        }
        /// <summary>
        /// 过程WEBOrderUser_ExistsLoginCode的调用
        /// </summary>

        public bool WEBOrderUser_ExistsLoginCode(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID,CYSAREX.DWPUB.BLL.t_NumCode LoginCode)
        {
            // Tells whether some other user already holds the given LoginCode, with the row whose
            // UserID is passed left out of the check. For example, when user 7 is edited and keeps
            // its own code, its own row is excluded and the result is false. If user 9 already
            // uses that code, the result is true.
            TSDbParameterCollection tsPC = null;
            string cmdText = null;
            DataTable rtDT = null;
            tsPC = new TSDbParameterCollection();
            // To check a code before an insert, the caller passes a UserID that no row has, so
            // that no row is left out of the match.
            tsPC.Add(new TSDbParameter("UserID", UserID));
            tsPC.Add(new TSDbParameter("LoginCode", LoginCode));
            // Under SQL Server's default ANSI null handling, UserID <> NULL is never true. So if
            // @UserID reaches the server as NULL, no row matches and the method returns false.
            cmdText = @"
select  1
from    dbo.WEBOrderUser
where   UserID <> @UserID and LoginCode = @LoginCode
";
            // The result is read the same way as in WEBOrderUser_IsAdmin: a null table or an empty
            // table means the code is free.
            rtDT = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, tsPC);
            if (rtDT != null && rtDT.Rows.Count > 0)
                return true;

            // False only means no other row held the code at the time of this query. The check and
            // any later insert or update run as separate commands.
            return false;
        }
    }
}
