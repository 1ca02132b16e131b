/*
 * Turns a business object ID plus a toolbar button name into an operation code, then asks the
 * server whether the current login holds that operation. The toolbar constructor stamps each
 * permission button with its code. The static helpers either return the yes/no answer or show a
 * refusal message and throw, so the caller's action stops. Every check funnels into
 * VerifyPermission, which sends a one-row table to stored procedure 1003700 and reads back the
 * "@HasPermission" and "@OperationName" columns. The price/amount viewing right is fetched once
 * and cached in static fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.UIBase_Perm
{
	public class PerformVerifyPermission
	{
		#region CONSTRUCTORS
		public PerformVerifyPermission()
		{
		}

		/// <summary>
		/// Lazily loaded: the first get queries the server for "FieldName_ViewPriceAmount" and sets
		/// the flag, and later gets return the cached value without a call. Setting
		/// mbolIsLoadPAPermission back to false forces a reload.
		/// </summary>
		public static bool HasPAPermisson
		{
			get
			{
				if(!mbolIsLoadPAPermission)
				{
					dbolViewPriceAmount = VerifyFieldNamePermissionDirect("FieldName_ViewPriceAmount");
					mbolIsLoadPAPermission = true;
				}

				return dbolViewPriceAmount;
			}
		}

		#region 加载进销存对象的权限

		//top,初始化对象，按钮
		public PerformVerifyPermission(object objStripButton, int iBizObjID)
		{
			mintBizObjID = iBizObjID;

			// Only an ERPToolStrip is processed, and within it only ERPToolButtonPerm items; any
			// other object leaves buttons untouched. The button's Name is the lookup key, so an
			// unmatched name gets an empty code.
			if (objStripButton is ERPToolStrip)
			{
				foreach(object obj in ((ERPToolStrip)objStripButton).Items)
				{
					if (obj is ERPToolButtonPerm)
					{
						ERPToolButtonPerm tsBtn = (ERPToolButtonPerm) obj;
						tsBtn.ButtonOperationCode = GetButtonOperationCode(mintBizObjID, Convert.ToString(tsBtn.Name));	
					}
				}
			}
		}

		//top,返回按钮操作编码
		public string GetButtonOperationCode(int intBizObjID, string strButtonAction)
		{
			string strButtonOperationCode = "";
			// Several buttons can share one code, e.g. btnOpenAdd and btnCopyDetail under 10001
			// both give "D10000_EnterAdd", and btnCalculate/btnReCalculate both give
			// "D10001_btnCalculate". An unknown object ID or button name yields "", which
			// VerifyPermissionDirect treats as "no check needed".
			switch(intBizObjID)
			{
					#region 进销存对象 代码，用于加载界面权限。

				case 10000:
					switch(strButtonAction)
					{
						case "OpenView":
							strButtonOperationCode = "Q10000_OpenView";
							break;
						case "DetailView":
							strButtonOperationCode = "Q10000_DetailView";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}	
					break;

				case 10001:
					switch(strButtonAction)
					{
						case "btnOpenAdd":
							strButtonOperationCode = "D10000_EnterAdd";
							break;
						case "btnCopyDetail":
							strButtonOperationCode = "D10000_EnterAdd";
							break;
						case "btnDelete":
							strButtonOperationCode = "D10001_btnDelete";
							break;
						case "btnAddSubmit":
							strButtonOperationCode = "D10001_btnAddSubmit";
							break;
						case "btnCalculate":
						case "btnReCalculate":
							strButtonOperationCode = "D10001_btnCalculate";
							break;
						case "btnMeterial":
							strButtonOperationCode = "D10001_btnMeterial";
							break;
						case "btnSave":							
							strButtonOperationCode = "D10001_btnSaveMeterial";
							break;
						case "btnEditParamMode":
							strButtonOperationCode = "D10001_btnEditParamMode";
							break;
						case "btnEditMode":
							strButtonOperationCode = "D10016_btnEditFormula";
							break;
						case "btnSetting":
							strButtonOperationCode = "Q10016_btnAdd";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}	
					break;

				case 10010:
					switch(strButtonAction)
					{
						case "OpenView":
							strButtonOperationCode = "Q10010_OpenView";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}
					break;

				case 10016:
					switch(strButtonAction)
					{
						case "btnEditFormula":
							strButtonOperationCode = "D10016_btnEditFormula";
							break;
						case "btnCopyItem":
							strButtonOperationCode = "D10016_btnCopyItem";
							break;
						case "btnSubmit":
							strButtonOperationCode = "D10016_btnSave";
							break;
						case "btnCalculate":
							strButtonOperationCode = "D10016_btnCalculate";
							break;
						case "btnApprove":
							strButtonOperationCode = "Q10016_Approve";
							break;
						case "btnUnApprove":
							strButtonOperationCode = "Q10016_UnApprove";
							break;
						case "btnDelete":
							strButtonOperationCode = "Q10016_btnDelete";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}
					break;

				case 10031:
					switch(strButtonAction)
					{
						case "btnOpenAdd":
							strButtonOperationCode = "Q10031_btnOpenAdd";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}	
					break;

				case 10033:
					switch(strButtonAction)
					{
						case "btnSave":
							strButtonOperationCode = "Q10033_btnSave";
							break;
						case "btnDelete":
							strButtonOperationCode = "Q10033_btnDelete";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}
					break;

				case 10036:
					switch(strButtonAction)
					{
						case "btnPermissionManage":
							strButtonOperationCode = "Q10036_btnPermissionManage";
							break;
						case "btnUserSave":
							strButtonOperationCode = "Q10036_EditUser";
							break;
						case "btnUserGroupSave":
							strButtonOperationCode = "Q10036_EditGroup";
							break;
						default:
							strButtonOperationCode = "";
							break;
					}
					break;

				default:
					strButtonOperationCode = "";
					break;

				#endregion
			}

			return strButtonOperationCode;
		}//End GetButtonOperationCode

		public static void VerifyNCodePermissionDirect(int iNCodeClassID)
		{
			bool bolHasPermission = true;
			string strOperationName = "";

			new PerformVerifyPermission();

			string strBizPerformSalesBaseClassName = "";
			// Only class IDs 6, 9, 1005, 1009, 1025 and 7 have a mapped code; any other ID leaves
			// the name empty and the method returns without asking the server, so the action is
			// allowed.
			if (iNCodeClassID == 6)
			{
				strBizPerformSalesBaseClassName = "Q10003_Customer";
			}
			else if (iNCodeClassID == 9)
			{
				strBizPerformSalesBaseClassName = "Q10011_Employer";			
			}
			else if(iNCodeClassID == 1005)
			{
				strBizPerformSalesBaseClassName = "Q10003_Region";
			}
			else if(iNCodeClassID == 1009)
			{
				strBizPerformSalesBaseClassName = "Q10016_ItemProperty";			
			}
			else if(iNCodeClassID == 1025)
			{
				strBizPerformSalesBaseClassName = "Q10013_DoorBOMStruct";			
			}
			else if (iNCodeClassID == 7)
			{
				strBizPerformSalesBaseClassName = "Q10147_Supplier";
			}

			if(strBizPerformSalesBaseClassName == "")
			{
				return;
			}


			VerifyPermission(strBizPerformSalesBaseClassName, out bolHasPermission, out strOperationName);

			if (!bolHasPermission)
			{
				WinFunction.ShowNormalMessage("该账户没有[" + strOperationName + "]权限，操作被取消");
				// Denial is signalled by the exception after the message box, so callers must
				// catch it to abandon their action; the exception text is empty because the user
				// has already seen the reason.
				throw new Exception("");
			}
		}

		public static bool VerifyFieldNamePermissionDirect(string strFieldName)
		{
			bool iP = true;
			string sN = "";

			new PerformVerifyPermission();

			// VerifyPermission resets iP to false before querying, so the initial true never
			// survives: an empty server reply means "no permission".
			VerifyPermission(strFieldName, out iP, out sN);

			return iP;
		}

		public static void VerifyPermissionByOptCode(string strOperationCode)
		{
			bool bolHasPermission;
			string strOperationName;

			// Same as VerifyHasPermissionByOptCode but enforcing: a refusal shows the operation
			// name and throws to cancel the caller.
			VerifyPermission(strOperationCode, out bolHasPermission, out strOperationName);

			if (!bolHasPermission)
			{
				WinFunction.ShowNormalMessage("该账户没有[" + strOperationName + "]权限，操作被取消");
				throw new Exception("");
			}
		}

		public static bool VerifyHasPermissionByOptCode(string strOperationCode)
		{
			bool bolHasPermission;
			string strOperationName;

			VerifyPermission(strOperationCode, out bolHasPermission, out strOperationName);

			return bolHasPermission;
		}

		public static void VerifySystemConfigPermission(ref DataView dvConfig)
		{
			bool ihasP;
			string sOperatorName;
			// Adds the column to the underlying table, so calling this twice on the same table
			// fails with a duplicate column name; call it once per table.
			dvConfig.Table.Columns.Add("PermissionType", typeof(int));
			var ienumerator = dvConfig.GetEnumerator();
			while (ienumerator.MoveNext())
			{
				DataRowView drv = (DataRowView)ienumerator.Current;
				string bn = "";
				string strConfigCategoryID = drv["ConfigCategoryID"].ToString();			
				// Known category IDs map to named codes; any other ID becomes "Sys_" plus the ID,
				// e.g. "4000" gives "Sys_4000". Each row costs one server call.
				if (strConfigCategoryID == "100")
				{
					bn = "Sys_SystemSetting";
				}
				else if (strConfigCategoryID == "200")
				{
					bn = "Sys_SystemCommon";
				}
				else if (strConfigCategoryID == "2600")
				{
					bn = "Sys_FaxSetting";
				}				
				else if (strConfigCategoryID == "2700")
				{
					bn = "Sys_InOutSetting";
				}
				else if (strConfigCategoryID == "2800")
				{
					bn = "Sys_StockManager";
				}
				else if (strConfigCategoryID == "2900")
				{
					bn = "Sys_WorkProcess";
				}
				else if (strConfigCategoryID == "3100")
				{
					bn = "Sys_OptimizeSetting";
				}
				else if (strConfigCategoryID == "3200")
				{
					bn = "Sys_APPSetting";
				}
				else if (strConfigCategoryID == "3300")
				{
					bn = "Sys_WebOrderSetting";
				}
				else
				{
					bn = "Sys_" + strConfigCategoryID;
				}

				if (bn != "")
				{
					VerifyPermission(bn, out ihasP, out sOperatorName);
					// Stores 1 for granted and 0 for denied, letting the grid filter or style rows
					// by PermissionType.
					drv["PermissionType"] = ihasP ? "1" : "0";
				}
			}
		}
		

		public static void VerifyPermissionDirect(int intBizObjID, string strButtonAction)
		{
			bool bolHasPermission = true;
			string strOperationName = "";


			String strText1 = new PerformVerifyPermission().GetButtonOperationCode(intBizObjID, strButtonAction);


			// When GetButtonOperationCode finds no mapping, bolHasPermission keeps its initial
			// true and the action proceeds without a server check.
			if (strText1 != "")
			{
				VerifyPermission(strText1, out bolHasPermission, out strOperationName);			
			}


			if (!bolHasPermission)
			{
				WinFunction.ShowNormalMessage("该账户没有[" + strOperationName + "]权限，操作被取消");
				throw new Exception("");
			}
		}


		//VerifyPermission
		//================================================================================
		//功能概要：权限验证，与相应对象进行关联
		//================================================================================
		public static bool VerifyPermission
			(
			string strButtonOperationCode
			, out bool bolHasPermission
			, out string strOperationName
			)
		{
			DataTable dt = null;
			DataRow dr = null;
			DataView dvtemp = null;
			DataSet dsDesignRow = null;
			string sqlPH;

			// Defaults mean "denied, unnamed" whenever the server returns no table or no row.
			bolHasPermission = false;
			strOperationName = "";

			//新方案采用执行存储过程的查询方式,新方案还需要对按钮权限进行判断,所以再将语法修改一下以及加入按钮判断
			dt = new DataTable();
			// The row carries only LoginName and ButtonOperationCode; the other columns stay
			// DBNull in the row sent to the procedure.
			dt.Columns.Add("LoginName", typeof(string));
			dt.Columns.Add("OperationBizObjID", typeof(int));
			dt.Columns.Add("OperationType", typeof(int));
			dt.Columns.Add("ButtonOperationCode", typeof(string));
			dt.Columns.Add("HasPermission", typeof(bool));
			dt.Columns.Add("OperationName", typeof(string));
			dt.Columns.Add("PKey", typeof(string));

			dr = dt.NewRow();
			dr["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
			dr["ButtonOperationCode"] = strButtonOperationCode;

			dt.Rows.Add(dr);
			dt.AcceptChanges();



			// Procedure 1003700 receives the parameter table and fills dsDesignRow with a row
			// whose columns are prefixed with "@".
			ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003700, dt, ref dvtemp, ref dsDesignRow);

			if (dsDesignRow.Tables.Count > 0 && dsDesignRow.Tables[0].Rows.Count > 0)
			{
				sqlPH = dsDesignRow.Tables[0].Rows[0]["@HasPermission"].ToString();
				// TrimEnd with an empty character array removes trailing whitespace from the
				// operation name shown in refusal messages.
				strOperationName = dsDesignRow.Tables[0].Rows[0]["@OperationName"].ToString().TrimEnd(new char[] { });
				// Only the exact strings "True" or "1" grant access; "False", "0", "" or a
				// lowercase "true" all deny, since Equals is case-sensitive here.
				if (sqlPH.Equals("True") || sqlPH.Equals("1"))
				{
					bolHasPermission = true;
				}
				else
				{
					bolHasPermission = false;
				}
			}
			return bolHasPermission;
		}


		#endregion //加载进销存对象的权限
		#endregion //CONSTRUCTORS

		#region PRIVATE METHODS
		/// <summary>
		/// Set by the toolbar constructor and passed to GetButtonOperationCode for each button it
		/// stamps.
		/// </summary>
		private int mintBizObjID;


        /// <summary>
        /// 缓存查看金额权限
        /// </summary>
		static  bool dbolViewPriceAmount = false;
		/// <summary>
		/// Public, so other code can reset it to false to force HasPAPermisson to requery the
		/// server.
		/// </summary>
		public static bool mbolIsLoadPAPermission;			// 是否已经加载了权限

		#endregion //PRIVATE METHODS
	}
}
