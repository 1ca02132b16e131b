/*
 * Handles the employee button on a user edit page. It finds the employee record linked to the
 * user, by stored employee ID or else by current login name, and opens that employee's edit page
 * as a dialog. If the user has no stored employee ID yet, a server operation is also called to
 * fetch one, and the result is kept on the field object. Every action reaches the base handler at
 * the end, unless no employee is found.
 */
namespace ZalveZa.SBBase.Presentation {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.Presentation;
    using ZalveZa.SBBase.Adapter;
    
    public partial class UserCopy_Edit : PresentationEdit {
        
        #region 属性
        
        // 页面状态
        public string PageStatus {
            get { return this.EditPageStatus; }
        }	
    
        #endregion

        #region 事件处理
        
        protected override void CustomAction(string strAction) {
            
            if (_Field == null) {
                _Field = this.AdapterField as UserCopy_Field;
            }
            
            #region 选择职员
            if (strAction == @"btnEmployee") {
                int intReturnValue = 0;
                enDataProxyError enuErr = enDataProxyError.None;
                string strMsg = "";
                string strFilter = "";
                string strEmployeeNCodeID = "0";
                //取得当前职员信息
                if (_Field.EmployeeNCodeID != 0) {
                    strFilter = @"NCodeItemID = " + _Field.EmployeeNCodeID;
                } else {
                    strFilter = @"NCodeName = '" + (_Field.LoginNameCurr ?? "").Replace("'", "''") + "'";
                }

                // The return code, error and message filled in by this lookup are handed to
                // ParseDBReturn before the result is checked.
                DataView dvNCode = WSSynCaller.GetOnePage(false, 32500, strFilter,
                    ref intReturnValue, ref enuErr, ref strMsg);
                WinFunction.ParseDBReturn(intReturnValue, enuErr, strMsg);
                // With no match the user is told, and the method returns before base.CustomAction
                // runs.
                if (dvNCode == null || dvNCode.Count == 0) {
                    WinFunction.ShowNormalMessage("此用户不在职员资料中。");
                    return;
                }
                // Only the first matching row is used, and its ID becomes the key value passed to
                // the dialog page.
                strEmployeeNCodeID = dvNCode[0]["NCodeItemID"].ToString().TrimEnd(new Char[] { });

                // With no stored ID the lookup went by name, so the ID is also resolved through a
                // server call and written back to the field.
                if (_Field.EmployeeNCodeID == 0) {
                    // The input table holds one row, and only LoginNameCurr and EmployeeNCodeID
                    // are set, so the other columns stay DBNull.
                    DataTable dtIn = new DataTable("IN");
                    dtIn.Columns.Add("SessionID", typeof(long));
                    dtIn.Columns.Add("LoginName", typeof(string));
                    dtIn.Columns.Add("LockerID", typeof(long));
                    dtIn.Columns.Add("LoginNameCurr", typeof(string));
                    dtIn.Columns.Add("EmployeeNCodeID", typeof(long));

                    DataRow drIn = dtIn.NewRow();
                    drIn["LoginNameCurr"] = _Field.LoginNameCurr;
                    drIn["EmployeeNCodeID"] = 0;
                    dtIn.Rows.Add(drIn);
                    dtIn.AcceptChanges();

                    DataView dvOut = null;
                    DataSet dsOut = null;
                    int intFilterValue = 0;
                    WSSynCaller.Execute(1101, dtIn, "", ref dvOut, ref dsOut,
                                        ref intReturnValue, ref enuErr, ref strMsg, ref intFilterValue);
                    WinFunction.ParseDBReturn(intReturnValue, enuErr, strMsg);

                    if (dvOut != null && dvOut.Count > 0) {
                        long lngEmployeeNCodeID = Convert.ToInt64(dvOut[0]["@EmployeeNCodeID"]);
                        // The result comes back in a column named @EmployeeNCodeID, and a zero
                        // leaves the field's ID unchanged.
                        if (lngEmployeeNCodeID != 0) {
                            _Field.EmployeeNCodeID = lngEmployeeNCodeID;
                        }
                    }
                }

                string strPageID = 31002.ToString();

                // The dialog always opens in edit mode on the employee found by the filter lookup,
                // not on the ID returned by the server call.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]{
                                                                strPageID,
                                                                "_ParentBizObjID", "0",         // 父页面的BizObjID
                                                                "_BizObjID", "325",             // 职员的BizObjID
                                                                "_PKeyValue", strEmployeeNCodeID, // 主键值
                                                                "_PageStatus", "_Edit",         // 页面状态
                                                                "NCodeClassID", "9",            // 节点类型
                                                                "fTVParentItemID", "9",         // 父节点的ID
                                                                "_PageTitle", "职员"}));         // 页头的标题文本
            }
            
            #endregion

            base.CustomAction(strAction);
        }
        
        #endregion
    }
}
