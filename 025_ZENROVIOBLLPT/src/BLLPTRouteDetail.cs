/*
 * Business logic for the detail rows of a production route, with all storage work delegated to the
 * route-detail data object built in the constructor. OnGetSPTypeMethod maps the numeric codes
 * 98200 to 98205 to the names of this class's methods. Insert splits a comma-separated list of
 * work-procedure IDs and skips, by name, those already on the route. It writes each remaining
 * procedure with a matching production-process row in its own transaction. Delete removes a detail
 * and its process row together, and DeleteRouteHeader removes a route's details and its code entry
 * together. Factory calendar setup refuses a year whose first day already exists.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLPT
{
	/// <summary>
	/// BLLPTRouteDetail
	/// 生产工艺路线细节表
	/// </summary>
	public class BLLPTRouteDetail : BLLCommon.BLLObjectBase
	{
		/// <summary>
		/// Data-access object shared by every method here; it is assigned only in the constructor.
		/// </summary>
		public ZENROVIO.IDALPT.IDALPTRouteDetail mPTRouteDetail;

        public BLLPTRouteDetail()
        {
            // The factory result is cast to the route-detail interface, so an object of another
            // type fails here with InvalidCastException rather than on first use.
            mPTRouteDetail = (ZENROVIO.IDALPT.IDALPTRouteDetail)DataOpeartion.CreatePTRouteDetail();
        }

        /// <summary>
        /// Create by 2006-9-8 14:48:34
        /// OnGetSPTypeMethod
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPTypeMethodName;
            // Turns a numeric operation code into a method name, so 98203 yields
            // "DeleteRouteHeader"; any code outside 98200 to 98205 yields an empty string.
            switch (iSPType)
            {
                case 98200:
                    strSPTypeMethodName = "Insert";
                    break;
                case 98201:
                    strSPTypeMethodName = "Update";
                    break;
                case 98202:
                    strSPTypeMethodName = "Delete";
                    break;
                case 98203:
                    strSPTypeMethodName = "DeleteRouteHeader";
                    break;
                case 98204:
                    strSPTypeMethodName = "UpdateSNQtyFormula";
                    break;
                case 98205:
                    strSPTypeMethodName = "PTFactoryCalendar_Insert";
                    break;
                default:
                    strSPTypeMethodName = "";
                    break;
            }
            return strSPTypeMethodName;
		}
		/// <summary>
		/// Create by 2006-9-8 14:48:34
		/// 增加
		/// </summary>
		/// <param name="args"></param>
		/// <param name="RouteDetailID"></param>
		/// <param name="WorkProcedureNCodeIDStr"></param>
		/// <param name="RouteNCodeID"></param>
		/// <param name="Description"></param>
		/// <param name="WorkTeamNCodeID"></param>
		/// <param name="WorkDays"></param>
		/// <param name="WarningDate"></param>
		/// <param name="IsAutoInStock"></param>
		/// <param name="WorkProcedureSeq"></param>
		/// <param name="ErrorWorkProcedureNCodeName"></param>
		public void Insert(DALExecuteArgs args,out t_BigID RouteDetailID,t_nDesc WorkProcedureNCodeIDStr,t_BigID RouteNCodeID,t_nDesc Description,t_BigID WorkTeamNCodeID,t_Qty WorkDays,t_Qty WarningDate,t_Bool IsAutoInStock,t_ID  WorkProcedureSeq ,out t_nDesc ErrorWorkProcedureNCodeName)
		{
            t_BigID NewRouteDetailID;
            DBHelper.ExecInTransDelegate dele = null;
            int countTotal, count;

            string[] arrWorkProcedureNCodeOfStr;

            //防止WorkProcedureSeq为空时报转换异常
            WorkProcedureSeq.IsNullToZero();

            //防止WorkDays,WarningDate为空时报转换异常
            WorkDays.IsNullToZero();
            // Zeroing these empty quantities lets the data layer convert them without throwing.
            WarningDate.IsNullToZero();

            // Both out parameters are set before the loop, so the caller gets non-null values even
            // when no procedure is inserted.
            NewRouteDetailID = new t_BigID();
            RouteDetailID = new t_BigID();
            ErrorWorkProcedureNCodeName = new t_nDesc("");

            //备注为空时令备注为""
            Description.IsNullToEmpty();

            // Each comma-separated segment is later parsed with Convert.ToInt64, so an empty or
            // non-numeric segment throws FormatException. For example, "12,15," yields three
            // segments, and the last one fails.
            arrWorkProcedureNCodeOfStr = WorkProcedureNCodeIDStr.Value.Split(',');
            countTotal = arrWorkProcedureNCodeOfStr.Length;
            for (count = 0; count < countTotal; count++)
            {
                //工序编码
                string strWorkProcedureNCodeID = arrWorkProcedureNCodeOfStr[count];
                //同一工艺路线下工序不允许重复
                DataTable VerifyWorkProcedureIfExisted = mPTRouteDetail.VerifyWorkProcedureIfExists(args, new t_BigID(Convert.ToInt64(strWorkProcedureNCodeID)), RouteNCodeID);
                // A procedure already on the route is not inserted; its name is added to the
                // newline-separated error text and the loop moves on. Insert can therefore succeed
                // for some IDs and report others, so callers must check
                // ErrorWorkProcedureNCodeName.
                if (VerifyWorkProcedureIfExisted.Rows.Count != 0)
                {
                    if (ErrorWorkProcedureNCodeName.Value != "")
                    {
                        ErrorWorkProcedureNCodeName.Value += "\n";
                    }
                    ErrorWorkProcedureNCodeName.Value += VerifyWorkProcedureIfExisted.Rows[0]["NCodeName"].ToString();
                    continue;
                }

                // strWorkProcedureNCodeID is declared inside the loop, so each delegate captures
                // that iteration's own ID. NewRouteDetailID is a single variable shared across
                // iterations.
                dele = delegate(DALExecuteArgs o)
                    {
                        mPTRouteDetail.Insert(o, out NewRouteDetailID, new t_BigID(Convert.ToInt64(strWorkProcedureNCodeID)), RouteNCodeID, WorkTeamNCodeID, WorkDays, WarningDate, IsAutoInStock, WorkProcedureSeq, Description);
                        //增加生产工艺路线细节表的同时在生产工艺流程表插入数据
                        mPTRouteDetail.ProductionProcess_Insert(o, RouteNCodeID, new t_BigID(Convert.ToInt64(strWorkProcedureNCodeID)));
                    };
                // Each procedure runs in its own ExecInTrans call, so a failure on a later ID does
                // not undo the ExecInTrans calls already completed for earlier IDs.
                DBHelper.ExecInTrans(args, dele);
                // After the loop, RouteDetailID holds the ID of the last inserted detail; if every
                // ID was skipped, it keeps its freshly constructed value.
                RouteDetailID.Value = NewRouteDetailID.Value;
            }
		}

		/// <summary>
		/// Create by 2006-9-8 14:48:34
		/// 修改
		/// </summary>
		/// <param name="args"></param>
		/// <param name="RouteDetailID"></param>
		/// <param name="WorkProcedureNCodeID"></param>
        /// <param name="RouteNCodeID"></param>
        /// <param name="Description"></param>
		/// <param name="WorkTeamNCodeID"></param>
		/// <param name="WorkDays"></param>
		/// <param name="WarningDate"></param>
		/// <param name="IsAutoInStock"></param>
		/// <param name="WorkProcedureSeq"></param>
        /// <param name="ErrorWorkProcedureNCodeName"></param>
        public void Update(DALExecuteArgs args, t_BigID RouteDetailID, t_BigID WorkProcedureNCodeID, t_BigID RouteNCodeID, t_nDesc Description, t_BigID WorkTeamNCodeID, t_Qty WorkDays, t_Qty WarningDate, t_Bool IsAutoInStock, t_ID WorkProcedureSeq,
            out t_nDesc ErrorWorkProcedureNCodeName)
		{
            DataTable dtVerifyWorkProcedure;

            //备注为空时令备注为""
            Description.IsNullToEmpty();

            //防止WorkDays,WarningDate为空时报转换异常
            WorkDays.IsNullToZero();
            WarningDate.IsNullToZero();

            //防止WorkProcedureSeq为空时报转换异常
            WorkProcedureSeq.IsNullToZero();

            ErrorWorkProcedureNCodeName = new t_nDesc("");
            dtVerifyWorkProcedure = mPTRouteDetail.VerifyWorkProcedureIfExists(args, WorkProcedureNCodeID, RouteNCodeID);
            // The filter ignores rows with the ID being edited, so a procedure that matches only
            // its own row passes. The reported name comes from the first returned row, and the
            // method returns without updating.
            if (dtVerifyWorkProcedure.Select("RouteDetailID<>" + RouteDetailID.Value).Length > 0)
            {
                ErrorWorkProcedureNCodeName.Value = dtVerifyWorkProcedure.Rows[0]["NCodeName"].ToString();
                return;
            }

            // The update runs outside ExecInTrans and leaves production-process rows untouched.
            mPTRouteDetail.Update(args, RouteDetailID, WorkProcedureNCodeID, WorkTeamNCodeID, WorkDays, WarningDate, IsAutoInStock, WorkProcedureSeq, Description);
		}

		/// <summary>
		/// Create by 2006-9-8 14:48:34
		/// 删除
		/// </summary>
		/// <param name="args"></param>
		/// <param name="RouteDetailID"></param>
	    public void Delete(DALExecuteArgs args,t_BigID RouteDetailID)
		{
            t_BigID RouteNCodeID = new t_BigID();
            t_BigID WorkProcedureNCodeID = new t_BigID();

            DataTable dtRouteDetail = null;
            DBHelper.ExecInTransDelegate dele;

            // The route and procedure IDs are read before deletion because the production-process
            // delete needs them. If no row is found, both IDs keep their freshly constructed
            // values.
            dtRouteDetail = mPTRouteDetail.GetRouteDetailByID(args, RouteDetailID);
            try
            {
                if (dtRouteDetail.Rows.Count > 0)
                {
                    RouteNCodeID.Value = Convert.ToInt64(dtRouteDetail.Rows[0]["RouteNCodeID"]);
                    WorkProcedureNCodeID.Value = Convert.ToInt64(dtRouteDetail.Rows[0]["WorkProcedureNCodeID"]);
                }
            }
            finally
            {
                // The table is needed only for the two IDs, so it is disposed at once, even if a
                // conversion throws.
                if (dtRouteDetail!=null)
                dtRouteDetail.Dispose();
            }

            dele = delegate(DALExecuteArgs o)
                {
                    mPTRouteDetail.Delete(o, RouteDetailID);
                    //删除生产工艺路线细节表的同时在生产工艺流程表删除
                    mPTRouteDetail.ProductionProcess_Delete(o, RouteNCodeID, WorkProcedureNCodeID);
                };

            // Both deletes go through one ExecInTrans call, so the detail row and its process row
            // are removed as one unit.
            DBHelper.ExecInTrans(args, dele);
		}
		
		/// <summary>
		/// Create by 2006-12-21
		/// 删除工艺路线头及其所有的路线细节信息
		/// </summary>
		/// <param name="args"></param>
		/// <param name="RouteNCodeID"></param>
        public void DeleteRouteHeader(DALExecuteArgs args, t_BigID RouteNCodeID)
		{
            DBHelper.ExecInTransDelegate dele;

            //删除线路头的同时删除对应的编码
            IBLLBDNCode bllNCode = (IBLLBDNCode)BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1001700);
            t_nUser uUser = new t_nUser((string)args.LoginName);

            // The route's details and its code entry are deleted inside the same delegate, so one
            // ExecInTrans call covers both.
            dele = delegate(DALExecuteArgs o)
                {
                    mPTRouteDetail.DeleteRouteDetail(args, RouteNCodeID);
                    bllNCode.Delete(args, RouteNCodeID);
                };

            DBHelper.ExecInTrans(args, dele);
		}
		
		/// <summary>
		/// Create by 2006-12-22 
		/// 修改
		/// </summary>
		/// <param name="args"></param>
		/// <param name="RouteDetailID"></param>
		/// <param name="SNQtyFormula"></param>
		/// <param name="IsSplitSNCode"></param>
		public void UpdateSNQtyFormula(DALExecuteArgs args, t_BigID RouteDetailID, t_Formula SNQtyFormula, t_Bool IsSplitSNCode)
		{
				// Passes the formula and split flag straight to the data layer, with no null
				// handling and no transaction of its own.
				mPTRouteDetail.UpdateSNQtyFormula(args, RouteDetailID,SNQtyFormula,IsSplitSNCode);
		}
        /// <summary>
        /// Create 2009-07-01
        /// </summary>
        /// <param name="args"></param>
        /// <param name="Year"></param>
        /// <param name="SaturdayIsHoliday"></param>
        /// <param name="SundayIsHoliday"></param>
        public void PTFactoryCalendar_Insert(DALExecuteArgs args, t_ID Year, t_Bool SaturdayIsHoliday, t_Bool SundayIsHoliday)
        {
            DataTable dt;
            // Builds the first day of the given year by concatenating Year.Value with "-01-01" and
            // parsing the result; a non-positive or out-of-range year makes Convert.ToDateTime
            // throw.
            dt = mPTRouteDetail.SelectCommonDate(args, new t_DTSmall(Convert.ToDateTime(Year.Value + "-01-01 00:00:0")));
            //验证数据库中是否存在该年第一天，如果存在抛出异常
            if (dt != null)
            {
                // Any existing row for that day means the year is already set up, so the method
                // throws and inserts nothing; a null table counts as not yet set up.
                if (dt.Rows.Count > 0)
                {
                    throw new Exception("初始化失败，该年份已被初始化！");
                }
            }
            // Weekend holiday handling is decided by the two flags passed through to the data
            // layer.
            mPTRouteDetail.PTFactoryCalendar_Insert(args, Year, SaturdayIsHoliday, SundayIsHoliday);
        }
    }
}
