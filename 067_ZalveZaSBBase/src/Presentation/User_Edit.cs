/*
 * Edit page for a user record that handles three custom actions before passing the action on to
 * the base handler. ChangePassword validates the field adapter and opens an add dialog that
 * carries the current login name. Copy refreshes the control status. btnEmployee finds the
 * matching employee row, by the stored employee ID or else by login name, and opens that row in an
 * edit dialog. The field adapter is taken from AdapterField on the first action and kept for later
 * calls.
 */
#pragma warning disable 1591

namespace ZalveZa.SBBase.Presentation
{
	
	
	public partial class User_Edit : ZalveZa.Presentation.PresentationEdit
	{
		
		ZalveZa.SBBase.Adapter.User_Field User_Field1;
		
		
		/// <summary>
		/// 返回当前页面状态
		/// </summary>
		new public string PageStatus{
			get {return EditPageStatus;}
		}
		
		
		/// <summary>
		/// 自定义按钮的动作
		/// </summary>
		/// <param name="strAction">动作名: btnXXXX</param>
		/// <returns>无返回值</returns>
		protected override void CustomAction(string strAction)
		{// 调用自定义方法
			
			int intErrMsgID = 0;
			CYSAREX.Data.Contants.enDataProxyError enErrProxy = CYSAREX.Data.Contants.enDataProxyError.None;
			string strErrMsg = "";
			
			// The cast uses as, so the field stays null if AdapterField is not a User_Field.
			if(null == User_Field1)
			{
				User_Field1 = this.AdapterField as ZalveZa.SBBase.Adapter.User_Field;
			}
			
			if(strAction.Equals("ChangePassword"))
			{
				ChangePassword();
			}
			else if(strAction.Equals("Copy"))
			{
				User_Field1.SetControlStatus();
			}
			else if(strAction.Equals("btnEmployee"))
			{
				string strFilter;
				string strPKeyValue = "0";
				System.Data.DataView dvEmployee;
				
				// A nonzero employee ID is preferred; otherwise the lookup falls back to matching
				// the current login name.
				if(0 != User_Field1.EmployeeNCodeID)
				{
					strFilter = "NCodeItemID = " + User_Field1.EmployeeNCodeID;
				}
				else
				{
					string strLoginNameCurr = User_Field1.LoginNameCurr;
					// Single quotes are doubled so the name fits inside the quoted filter literal;
					// a null name becomes an empty string.
					strFilter = "NCodeName = '" + (null == strLoginNameCurr ? "" : strLoginNameCurr.Replace("'", "''")) + "'";
				}
				
				dvEmployee = ZalveZa.Data.WSSynCaller.GetOnePage(false, 32500, 
					strFilter, ref intErrMsgID, ref enErrProxy, ref strErrMsg);
				ZalveZa.Helper.WinFunction.ParseDBReturn(intErrMsgID, enErrProxy, strErrMsg);
				
				if(null == dvEmployee || 0 == dvEmployee.Count)
				{
					ZalveZa.Helper.WinFunction.ShowNormalMessage("此用户不在职员资料中。");
					// This return also skips base.CustomAction below.
					return;
				}
				
				// TrimEnd with an empty array trims trailing whitespace from the ID.
				strPKeyValue = dvEmployee[0]["NCodeItemID"].ToString().TrimEnd(new char[]{});
				
				// With no stored ID, the server call can hand back an employee ID, and a nonzero
				// one is written to the field. The dialog still opens on strPKeyValue from the
				// lookup.
				if(0 == User_Field1.EmployeeNCodeID)
				{
					System.Data.DataTable dtIn;
					dtIn = new System.Data.DataTable("IN");
					dtIn.Columns.Add("SessionID", typeof(long));
					dtIn.Columns.Add("LoginName", typeof(string));
					dtIn.Columns.Add("LockerID", typeof(long));
					dtIn.Columns.Add("LoginNameCurr", typeof(string));
					dtIn.Columns.Add("EmployeeNCodeID", typeof(long));
					
					System.Data.DataRow drNew = dtIn.NewRow();
					drNew["LoginNameCurr"] = User_Field1.LoginNameCurr;
					drNew["EmployeeNCodeID"] = 0;
					dtIn.Rows.Add(drNew);
					dtIn.AcceptChanges();
					
					int intErrorMsgID = 1101;
					int nDialogResult = 0;
					System.Data.DataView dvDataSave = null;
					System.Data.DataSet dsSave = null;
					
					ZalveZa.Data.WSSynCaller.Execute(intErrorMsgID, dtIn, "",
						ref dvDataSave, ref dsSave, ref intErrMsgID,
						ref enErrProxy, ref strErrMsg, ref nDialogResult);
					ZalveZa.Helper.WinFunction.ParseDBReturn(intErrMsgID, enErrProxy, strErrMsg);
					
					if(null != dvDataSave && dvDataSave.Count > 0)
					{
						long newEmployeeNCodeID = System.Convert.ToInt64(dvDataSave[0]["@EmployeeNCodeID"]);
						if(0 != newEmployeeNCodeID)
						{
							User_Field1.EmployeeNCodeID = newEmployeeNCodeID;
						}
					}
				}
				
				ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[]{ "31002",
					"_ParentBizObjID", "0",
					"_BizObjID", "10011", "_PKeyValue", strPKeyValue,
					"_PageStatus", "_Edit",
					"NCodeClassID", "9", "fTVParentItemID", "9",
					"_PageTitle", "职员"}));
			}
			
			// Reached for every action name, handled here or not, except the early return above.
			base.CustomAction(strAction);
		}
		
		
		private void ChangePassword()
		{
			User_Field1.ValidateControls();
			ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[]{ "202",
				"_BizObjID", "11", "_PKeyValue", "",
				"_PageStatus", "_Add",
				"LoginNameCurr", User_Field1.LoginNameCurr}));
		}
	}
}

#pragma warning restore 1591
