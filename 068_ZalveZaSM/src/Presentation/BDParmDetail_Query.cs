/*
 * Order-parameter query page: it routes toolbar actions by name and restricts every query to
 * parameters that are not disabled. Each handled action first writes a system log entry from a
 * module, an operation type, a page path and a description. It then opens a dialog page or works
 * on the selected grid rows. Disabling gathers the selected IDs and looks up which door headers
 * use them. If any header does, a validation dialog opens. Otherwise the IDs go to a stored
 * procedure once the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.CM;


namespace ZalveZa.SM.Presentation
{
	public class BDParmDetail_Query : ZalveZa.Presentation.PresentationQuery
	{
		public BDParmDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
        /// <summary>
        /// 自定义功能按钮
        /// </summary>
        /// <param name="strAction">bt必钮值列表中bt的名称</param>
        protected override void CustomAction(string strAction)
        {
            // The base handler runs first for every action, including names no branch below
            // matches, so these branches only add logging and dialogs on top of it.
            base.CustomAction(strAction);
            // Both strings build log text and end with a trailing separator, e.g. codes A1 and B2
            // give "A1、B2、".
            string _ParmCode = "";
            string _ParmName = "";
            if (strAction == "btnSave")//【保存】
            {
                string strModule = "下单参数";//模块
                string struMDescription = "操作";//具体操作
                string strPage = "系统管理_基础资料_下单参数_所有参数_保存";//页面路径
                string strOper = "下单参数保存数据";//操作
                ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
            }
            else if (strAction == "btnParmTemplate") //下单参数模板
            {
                string strModule = "下单参数";//模块
                string struMDescription = "操作";//具体操作
                string strPage = "系统管理_基础资料_下单参数_所有参数_参数说明设置";//页面路径
                string strOper = "打开下单参数说明设置界面操作";//操作
                ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
                ZalveZa.BaseType.RequestPage.ShowDialogPage(new BDParmTemplateConfig_d());
            }
            else if (strAction == "Forbidden") //禁用选中参数
            {
                List<DataRow> rows = ((ZalveZa.SM.Adapter.BDParmDetail_Result)this.AdapterResult).ReadSelectedLines();
                // With nothing selected the branch stops before logging or querying, so the IDs
                // used in the filters below are never empty.
                if (rows.Count == 0)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择需要禁用的参数行！");
                    return;
                }
                // The IDs are held twice: as a comma list for the "in" filter (IDs 5 and 9 give
                // "5,9") and as one-column rows in dt_time for the stored procedure.
                string BOMDoorParmIDs = "";
                DataTable dt_time = new DataTable();
                dt_time.Columns.Add("BOMDoorParmID", typeof(long));//下单参数ID
                foreach (DataRow row in rows)
                {
                    DataRow row_head = dt_time.NewRow();
                    row_head["BOMDoorParmID"] = row["BOMDoorParmID"];
                    dt_time.Rows.Add(row_head);
                    // The comma goes in only before the second and later IDs, so the list has no
                    // leading or trailing comma.
                    if (BOMDoorParmIDs != "")
                    {
                        BOMDoorParmIDs = BOMDoorParmIDs + ",";
                    }
                    BOMDoorParmIDs = BOMDoorParmIDs + row["BOMDoorParmID"].ToString();
                    //门参数编码
                    _ParmCode = _ParmCode + row["BOMParmCode"].ToString().Trim() + "、";
                    _ParmName = _ParmName + row["BOMParmName"].ToString().Trim() + "、";
                }
                string strModule = "下单参数";//模块
                string struMDescription = "操作";//具体操作
                string strPage = "系统管理_基础资料_下单参数_所有参数_禁用选中参数";//页面路径
                string strOper = string.Format("下单参数禁用【参数代码】为{0},【参数名称】为{1}的数据", _ParmCode, _ParmName);//操作
                ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
                // Loads only the parameter rows matching the selected IDs, to find which door
                // headers reference them. At least one row is selected here, so the ID list is
                // never empty.
                DataView dv_parm = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorParmID,BOMDoorHeaderID,BOMParmCode,BOMParmName", "BOMDoorParmID in (" + BOMDoorParmIDs + ")");
                // Several selected parameters can share a header, so this list may repeat an ID,
                // which an SQL "in" filter accepts.
                string BOMDoorHeaderIDs = "";
                foreach (DataRowView row in dv_parm)
                {
                    if (BOMDoorHeaderIDs != "")
                    {
                        BOMDoorHeaderIDs = BOMDoorHeaderIDs + ",";
                    }
                    BOMDoorHeaderIDs = BOMDoorHeaderIDs + row["BOMDoorHeaderID"].ToString();
                }
                // A non-empty list means at least one selected parameter is referenced by a door
                // header. The dialog path is taken instead of disabling directly, and no stored
                // procedure runs in this method.
                if (BOMDoorHeaderIDs != "")
                {
                    DataView dv_head = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "BOMDoorHeaderID,ItemNCodeName", "BOMDoorHeaderID in (" + BOMDoorHeaderIDs + ")");
                    // The dialog gets the selected rows, the matched parameter rows and the header
                    // rows with ItemNCodeName, so it can show which headers use which parameters.
                    BDParmDetailForbidValidate bdptv = new BDParmDetailForbidValidate(rows, dv_parm, dv_head);
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(bdptv);
                }
                else if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否确定禁用所选参数？") == DialogResult.Yes)
                {
                    DataView dv_out = null;
                    DataSet ds_out = null;
                    // The procedure receives the one-column ID table; its output view and dataset
                    // are not read afterwards.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34909, dt_time, ref dv_out, ref ds_out);
                }
            }
            else if (strAction == "btnNCodeMag")
            {
                string strModule = "下单参数";//模块
                string struMDescription = "操作";//具体操作
                string strPage = "系统管理_基础资料_下单参数_所有参数_编码项目管理";//页面路径
                string strOper = "打开下单参数编码项目管理界面操作";//操作
                ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
                // The log entry is written before the permission check, and the page opens only
                // after the check call returns.
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("M10.M");
                ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURL("31013?_BizObjID=303&TreeType=1"));
            }
            else if (strAction == "btnDelete") //删除选中参数
            {
                // This branch reads the selection through the interface method ReadSelectedLine,
                // unlike ReadSelectedLines above, and within the branch it only logs or warns.
                List<DataRow> rows = ((ZalveZa.IAdapter.IAdapterResult)this.AdapterResult).ReadSelectedLine();
                //当前选中行为没有选中任何数据
                if (rows.Count > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        //门参数编码
                        _ParmCode = _ParmCode + row["BOMParmCode"].ToString() + "、";
                        _ParmName = _ParmName + row["BOMParmName"].ToString() + "、";
                    }
                    string strModule = "下单参数";//模块
                    string struMDescription = "操作";//具体操作
                    string strPage = "系统管理_基础资料_下单参数_所有参数_删除";//页面路径
                    string strOper = string.Format("下单参数删除【参数代码】为{0}，【参数名称】为{1}的数据", _ParmCode, _ParmName);//操作
                    ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
                }
                else
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择需要删除的参数行！");
                }
            }
            else if (strAction == "UnForbidden")
            {
                string strModule = "下单参数";//模块
                string struMDescription = "操作";//具体操作
                string strPage = "系统管理_基础资料_下单参数_所有参数_已禁用参数列表";//页面路径
                string strOper = "打开下单参数已禁用参数列表界面操作";//操作
                ZalveZa.PageCommon.CommonHelper.SysLog(strModule, struMDescription, strPage, strOper);
                //已禁用参数列表
                ZalveZa.BaseType.RequestPage.ShowDialogPage(new BDParmDetailForbidden_q());
            }
        }
        /// <summary>
        /// Caller criteria and paging values pass through unchanged, except that the field criteria
        /// always gain the Forbidden = 0 condition.
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string _FieldsCriteria = string.Empty;
            string _GridCriteria = string.Empty;
            int _ToPageIndex = 0;
            bool _ToFirstPage = false;
            bool _ToLasePage = false;
            _FieldsCriteria = e.FieldsCriteria;
            _GridCriteria = e.GridCriteria;
            _ToPageIndex = e.ToPageIndex;
            _ToFirstPage = e.ToFirstPage;
            _ToLasePage = e.ToLastPage;
            // " and " is added only when the caller supplied criteria. For example, "Code like
            // 'A%'" becomes "Code like 'A%' and  Forbidden = 0 ", while an empty string becomes "
            // Forbidden = 0 ".
            if (_FieldsCriteria != "")
            {
                _FieldsCriteria = _FieldsCriteria + " and ";
            }
            _FieldsCriteria = _FieldsCriteria + " Forbidden = 0 ";
            // A new argument object carries the changed field criteria with the original grid
            // criteria, page index and first/last page flags.
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(_FieldsCriteria, _GridCriteria, _ToPageIndex, _ToFirstPage, _ToLasePage));
		}
	}
}
