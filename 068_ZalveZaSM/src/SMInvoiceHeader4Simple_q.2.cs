/*
 * Toolbar handlers for a sales-order query form, part of the SMInvoiceHeader4Simple_q class. Most
 * buttons either pass an action name to BtnActionToolStrip or open another page by code, and some
 * first run a permission gate that can show a frmBuyPrompt. The calculation-result and
 * material-summary buttons read the checked rows from the result adapter, copy their key columns
 * into a parameter dictionary or comma-joined strings, and open a detail page with them. Helpers
 * at the end build small id/name DataTables and bind filtered lookup views to the status
 * drop-downs.
 */
using ZalveZa.Adapter;
using ZalveZa.UIBase_Perm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.IUI;
using ZalveZa.Base;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.UIBase;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM
{
    /// <summary>
    ///  查询窗体_简单风格
    /// </summary>
    public partial class SMInvoiceHeader4Simple_q : UIQueryPerm
    {
        /// <summary>
        /// 算料结果
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btn141_Click_1(Object e, EventArgs o)
        {
            try
            {

				// The prompt is built only when web registration is required and the
				// auto-calculate permission is off. If the prompt reports mbExpire it is shown,
				// and the permission is read again afterwards, so the handler stops only if the
				// permission is still false after the prompt closes. When mbExpire is false the
				// handler goes on.
				if(AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate)
				{
					var frm = new frmBuyPrompt("销售明细表", new List<DayOfWeek?> { null }, ApplicationPermission.RENVATORGreen_AutoCalculate, PageCommon.StartServer.eSoftWareType.ltr, -30, "");
					if (frm.mbExpire)
					{
						UIHelper.ShowMsgBox(frm);
						if (!ApplicationPermission.RENVATORGreen_AutoCalculate)
						{
							return;
						}
					}
				}
                // Falls back to the literal module name when the decorate dictionary has no
                // _ModuleLog entry.
                string moduleName = this._DataDecorate.ContainsKey("_ModuleLog") ? _DataDecorate["_ModuleLog"] : "订单管理";
                // Concatenating with an empty string turns a null entry into "", so later code
                // never sees a null module name.
                moduleName = moduleName + "";
                // A fresh dictionary is created on each click, so keys from an earlier click
                // cannot remain or collide on Add.
                oaQueryParams = new StringDict();
                var dbya = UIHelper.SafeConvertAdapterResults(resultAdapters) as SMInvoiceHeader4Simple_Result;
                // ReadSelectedCheckBox returns the rows whose check boxes are ticked; the checks
                // below require exactly one of them.
                var list = dbya.ReadSelectedCheckBox();
                if (list.Count <= 0)
                {
                    Global.ShowMessage("请选择数据行查看算料结果。");
                    return;
                }
                if (list.Count > 1)
                {
                    Global.ShowMessage("请选择其中一行查看算料结果。");
                    return;
                }

                long BOMDoorHeaderID = 0;
                long BOMHeaderID = 0;
                string InvoiceNo = "";
                string InvoiceDetailID = "";
                string InvoiceDetailWPDoorInfoID = "";
                string ItemNCodeID = "";
                BillStatus btnStatus = BillStatus.Approve;
                // With exactly one row in the list, this loop runs once and fills every variable
                // from that row; BillStatus.Approve stays only if the loop does not assign it.
                foreach (DataRow dr in list)
                {
                    BOMDoorHeaderID = UIHelper.SafeConvertNullable<long>(dr["BOMDoorHeaderID"]);
                    BOMHeaderID = UIHelper.SafeConvertNullable<long>(dr["BOMHeaderID"]);
                    InvoiceNo = dr["InvoiceNo"].ToString().Trim();
                    InvoiceDetailID = dr["InvoiceDetailID"].ToString().Trim();
                    ItemNCodeID = dr["ItemNCodeID"].ToString().Trim();
                    InvoiceDetailWPDoorInfoID = dr["InvoiceDetailWPDoorInfoID"].ToString().Trim();
                    btnStatus = UIHelper.SafeConvertNullable<BillStatus>(dr["BillStatus"]);
                }
                // The dictionary is filled before the BOM check, but it is only used when that
                // check passes.
                oaQueryParams.Add("BOMDoorHeaderID", BOMDoorHeaderID.ToString());
                oaQueryParams.Add("BOMHeaderID", BOMHeaderID.ToString());
                oaQueryParams.Add("_ParentPKeyValue", InvoiceNo);
                oaQueryParams.Add("_PKeyValue", InvoiceDetailID);
                oaQueryParams.Add(InvoiceDetailWPDoorInfoQuery.InitConditionKey, InvoiceDetailWPDoorInfoQuery.InitConditionValueFK);
                oaQueryParams.Add("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID);
                oaQueryParams.Add("ItemNCodeID", ItemNCodeID);
                oaQueryParams.Add("_ModuleLog", moduleName);
                oaQueryParams.Add("BillStatus", btnStatus.ToString());
                List<DataRow> manualDataRows = new List<DataRow>();
                // A zero BOMDoorHeaderID from the row means no formula BOM, so nothing is opened.
                if (BOMDoorHeaderID == 0)
                {
                    Global.ShowMessage("该物料还没有设置公式BOM!");
                    return;
                }
                else
                {
                    // The detail page receives the parameter dictionary and an empty list of
                    // manual rows.
                    SMBOMDoorDetailCustomer paramsDataStd = new SMBOMDoorDetailCustomer(oaQueryParams, manualDataRows);
                    Show(paramsDataStd);
                }
            }
            catch (Exception ex)
            {

                UIHelper.ShowAppError(ex);
            }
        }

        /// <summary>
        /// 材料汇总
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ToolMeterial_Click(Object e, EventArgs o)
        {
            List<DataRow> list;
            string invoiceNames = "";
            string BOMHeaderIDStr = "";
            string InvoiceDetailID = "";
            string InvoiceDetailIDStr = "";
            #region 修改操作
			// Same gate as in the calculation-result handler, here guarding the material summary.
			if(AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate)
			{
				var frm = new frmBuyPrompt("销售明细表", new List<DayOfWeek?> { null }, ApplicationPermission.RENVATORGreen_AutoCalculate, PageCommon.StartServer.eSoftWareType.ltr, -30, "");
				if (frm.mbExpire)
				{
					UIHelper.ShowMsgBox(frm);
					if (!ApplicationPermission.RENVATORGreen_AutoCalculate)
					{
						return;
					}
				}
			}

			list = new List<DataRow>();
            #endregion

            // Replaces the empty list assigned above with the rows that are checked in the result
            // grid.
            list = (resultAdapters as SMInvoiceHeader4Simple_Result).ReadSelectedCheckBox();
            if (list.Count <= 0)
            {
                Global.ShowMessage("请选择有效的数据行！");
                return;
            }
            // Builds comma-joined id strings. For BOMHeaderID values "a", "", "b" the result is
            // "a,,b", because a comma is added whenever the string is already non-empty. Detail
            // ids skip empty values: "5", "", "7" gives "5,7".
            foreach (DataRow dr in list)
            {
                string BOMHeaderID = dr["BOMHeaderID"].ToString().Trim();
                if (BOMHeaderIDStr != "")
                { BOMHeaderIDStr = BOMHeaderIDStr + ","; }
                BOMHeaderIDStr = BOMHeaderIDStr + BOMHeaderID;

                InvoiceDetailID = dr["InvoiceDetailID"].ToString().Trim();
                if (InvoiceDetailIDStr != "" && InvoiceDetailID != "")
                { InvoiceDetailIDStr = InvoiceDetailIDStr + ","; }
                InvoiceDetailIDStr = InvoiceDetailIDStr + InvoiceDetailID;

                invoiceNames = invoiceNames + dr["InvoiceName"].ToString() + "、";
            }
            // Stops when no checked row has a detail id, even if BOM ids were collected.
            if (string.IsNullOrEmpty(InvoiceDetailIDStr))
            {
                Global.ShowMessage("没有订单明细行号，无法查询数据。");
                return;
            }
            string moduleName = this._DataDecorate.ContainsKey("_ModuleLog") ? this._DataDecorate["_ModuleLog"] : "订单管理";
            moduleName = moduleName + "";
            // The array is laid out as a page code followed by key and value pairs, the same shape
            // ShowScaledPage passes to oxd; the result of oxd is passed straight to Show.
            Show(oxd(new string[] { "30018", "_BizObjID", "10039", "_ModuleLog", moduleName, "BOMHeaderIDStr", BOMHeaderIDStr, "InvoiceDetailIDStr", InvoiceDetailIDStr, "Action", "btnMeterial" }));
        }

        /// <summary>
        /// CRM
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btn153_Click(Object e, EventArgs o)
        {

            try
            {
                string moduleName = this._DataDecorate.ContainsKey("_ModuleLog") ? this._DataDecorate["_ModuleLog"] : "订单管理";
                moduleName = moduleName + "";
                // Opens a page by code with only the business object id and module name as
                // parameters.
                Show(oxd(new string[] { "36017", "_BizObjID", "20077", "_ModuleLog", moduleName }));
            }
            catch (Exception ex)
            {

                // Shows the full exception text, including the stack trace, rather than going
                // through ShowAppError.
                Global.ShowMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 工厂下单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void 工厂下单ToolStripButton_Click(object e, EventArgs o)
        {
            try
            {
                // Opens the form by its code with no extra parameters.
                UIHelper.ShowForm("37001");
            }
            catch (Exception ex)
            {
                Global.ShowMessage(ex.ToString());
            }
        }
        #region 销售单菜单生成对应生产单
        /// <summary>
        /// 生成生产单
        /// </summary>
        private void BtnGenIn_Click(object e, EventArgs o)
        {
            try
            {
                // The string names the toolbar action that BtnActionToolStrip runs; the same
                // pattern is used by the stock and cancel handlers below.
                this.BtnActionToolStrip("btnGenSN");
       }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        #endregion
        #region SN生产出库
        /// <summary>
        /// 生产出库
        /// </summary>
        private void tsb_OutStockSN_Click(object e, EventArgs o)
        {
            try
            {
                this.BtnActionToolStrip("btnSNOutStock");
          }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }

        }
        #endregion
        #region SN生产入库
        /// <summary>
        /// 生产入库
        /// </summary>
        private void tsb_InStockSN_Click(object e, EventArgs o)
        {
            try
            {
                this.BtnActionToolStrip("btnSNInStock");
        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }

        }
        #endregion
        #region SN生产出入库查询
        /// <summary>
        /// 生产出入库查询
        /// </summary>
        private void TsShowRuKuChaXun_Click(object e, EventArgs o)
        {
            try
            {

                // 成品, 订单入库跟踪(成品订单出入库查询)
               this.ttnTest_Click("M146.M");
                // ttnTest_Click is called with a menu code before the form opens; the form code
                // carries its parameter in a query-string form after the question mark.
                UIHelper.ShowForm("31035?_BizObjID=10124");

        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        private void tsShowDingDan_Click(object e, EventArgs o)
        {
            try
            {

                // 原材料, 工作中心入库跟踪(工厂订单出入库查询)
                this.ttnTest_Click("M144.M");
                // Same pattern: menu code first, then the form code with its business object id.
                UIHelper.ShowForm("31033?_BizObjID=11068");

        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        private void 生产出入库统计查询ToolStripButton_Click(object e, EventArgs o)
        {
            try
            {

                // 生产, 生产出入库查询
                this.ttnTest_Click("M133.M");
                // Same pattern as the two query handlers above.
                UIHelper.ShowForm("31029?_BizObjID=10216");

        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        #endregion
        #region SN取消生产,反生产,(取消发货,反发货)
        /// <summary>
        /// 取消生产,
        /// </summary>
        private void tsb_ClearSN_Click(object e, EventArgs o)
        {
            try
            {
                // Forwards the cancel-production action name; no permission gate runs first.
                this.BtnActionToolStrip("btnClearSN");
        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        /// <summary>
        /// 反生产
        /// </summary>
        private void tsbUnIn_Click(object e, EventArgs o)
        {
            frmBuyPrompt frm;
            try
            {
				// Writes the permission flag and the registration setting to the ClientErrerLog
				// log before the gate runs, so both values are recorded even when the handler
				// returns early.
				UIHelper.WriteLog("ApplicationPermission.RENVATORGreen_StockBillManager", ApplicationPermission.RENVATORGreen_StockBillManager.ToString(), "ClientErrerLog");
				UIHelper.WriteLog(" AppConfig.Settings.NeedWebRegister", AppConfig.Settings.NeedWebRegister.ToString(), "ClientErrerLog");

				if(AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_StockBillManager)
				{
					frm = new frmBuyPrompt("销售明细表", new List<DayOfWeek?> { null }, ApplicationPermission.RENVATORGreen_StockBillManager, PageCommon.StartServer.eSoftWareType.ltr, -30, "");
					// mbExpire is logged as the text "true" or "false" before the prompt may be
					// shown.
					UIHelper.WriteLog(" frm.mbExpire ", frm.mbExpire?"true" : "false", "ClientErrerLog");

					if (frm.mbExpire)
					{
						UIHelper.ShowMsgBox(frm);

						// Rechecks the stock-bill permission after the prompt, so the
						// reverse-in-stock action runs if it is true by then.
						if (!ApplicationPermission.RENVATORGreen_StockBillManager)
						{
							return;
						}
					}
				}

				// Reached when registration is not required, the permission is on, the prompt did
				// not report expiry, or the permission became true during the prompt.
				this.BtnActionToolStrip("btnUnInStock");
        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        // 反订单出库
        private void tsb_UnOut_Click(object e, EventArgs o)
        {
            frmBuyPrompt frm;
            try
            {
				// Same gate as reverse production, keyed on the stock-bill permission, without the
				// log entries.
				if(AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_StockBillManager)
				{
					frm = new frmBuyPrompt("销售明细表", new List<DayOfWeek?> { null }, ApplicationPermission.RENVATORGreen_StockBillManager, PageCommon.StartServer.eSoftWareType.ltr, -30, "");
					if (frm.mbExpire)
					{
						UIHelper.ShowMsgBox(frm);

						if (!ApplicationPermission.RENVATORGreen_StockBillManager)
						{
							return;
						}
					}
				}

				this.BtnActionToolStrip("btnUnOutStock");
        }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }
        #endregion
        #region 强制发货
        /// <summary>
        /// Runs on mouse down rather than click and holds only the gate keyed on the SN permission;
        /// no action call follows the gate in this method.
        /// </summary>
        private void TsbTouchPart_MouseDown(object e, MouseEventArgs o)
        {
            frmBuyPrompt frm;

			if(AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_SNManager)
			{
				frm = new frmBuyPrompt("销售明细表", new List<DayOfWeek?> { null }, ApplicationPermission.RENVATORGreen_SNManager, PageCommon.StartServer.eSoftWareType.ltr, -30, "");
				if (frm.mbExpire)
				{
					UIHelper.ShowMsgBox(frm);

					if (!ApplicationPermission.RENVATORGreen_SNManager)
					{
						return;
					}
				}
			}
        }
        #endregion

        private void InitToolStrip()
        {
            // ott runs first, then ono and onp are each passed to oya in that order.
            ott();
            oya(ono);
            oya(onp);
        }

        private void tsbPage32009_Click(object e, EventArgs o)
        {
            try
            {
                // Both page buttons share ShowScaledPage and differ only in the page code and
                // business object id.
                ShowScaledPage("32009", "20009");
            }
            catch (Exception ex)
            {
                Global.ShowMessage(ex.ToString());
            }
        }

        private void tsbPage32001_Click(object e, EventArgs o)
        {
            try
            {
                ShowScaledPage("32001", "10044");
            }
            catch (Exception ex)
            {
                Global.ShowMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 按屏幕工作区大小打开页面
        /// </summary>
        private void ShowScaledPage(string pageCode, string bizObjID)
        {
            // The as-cast yields null if oxd returns something that is not a Control; the Size
            // assignment below would then throw, and the calling handlers catch that.
            Control page = oxd(new string[] { pageCode, "_BizObjID", bizObjID }) as Control;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Sizes the page to 95% of the primary screen's working width and 90% of its height,
            // truncated to whole pixels; a 1920×1040 working area gives 1824×936.
            page.Size = new Size((int)(area.Width * 0.95), (int)(area.Height * 0.9));
            IPageApp pageApp = page as IPageApp;
            // oyd is called with true on the page before Show displays it.
            oyd(pageApp, true);
            Show(pageApp);
        }

        private void tsbPage31026_Click(object e, EventArgs o)
        {
            try
            {
                UIHelper.ShowForm("31026");
            }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }

        private void InitQuery()
        {
        }

        private void tsbAction_Click(object e, EventArgs o)
        {
            try
            {
                // The action name is the button name without its first seven characters, so a
                // button named "tsbAct_btnGenSN" runs "btnGenSN". A name shorter than seven
                // characters, or a sender that is not a ToolStripButton, throws, and the catch
                // below shows the error.
                string action = (e as ToolStripButton).Name.Substring(7);
                this.BtnActionToolStrip(action);
            }
            catch (System.Exception ex)
            {
                UIHelper.ShowAppError(ex);
            }
        }

        #region 状态列表
        private void InitBillStatusTable()
        {
            DataTable dt = CreateStatusTable();
            // The first row has null id and name, giving a blank choice at the top of the list
            // before the numbered statuses.
            AddStatusRow(dt, DBNull.Value, DBNull.Value);
            AddStatusRow(dt, 0, "未确认算料订单");
            AddStatusRow(dt, 1, "已确认算料未派单");
            AddStatusRow(dt, 2, "已派单生产");
            AddStatusRow(dt, 3, "未收完款");
            AddStatusRow(dt, 4, "未完全入库");
            AddStatusRow(dt, 5, "未完全发货");
        }

        private void InitDateRangeTable()
        {
            // Reuses the same two-column layout, so the date-range choices are also stored under
            // the BillStatusID and BillStatusName columns.
            DataTable dt = CreateStatusTable();
            AddStatusRow(dt, DBNull.Value, DBNull.Value);
            AddStatusRow(dt, 0, "默认");
            AddStatusRow(dt, 1, "今天");
            AddStatusRow(dt, 2, "当前星期");
            AddStatusRow(dt, 3, "当前月份");
            AddStatusRow(dt, 4, "上月");
        }

        private static DataTable CreateStatusTable()
        {
            DataTable dt = new DataTable();
            // The id column is typed int, so each id passed to AddStatusRow must be an int or
            // DBNull.Value.
            dt.Columns.Add("BillStatusID", typeof(int));
            dt.Columns.Add("BillStatusName", typeof(string));
            return dt;
        }

        private static void AddStatusRow(DataTable dt, object id, object name)
        {
            DataRow dr = dt.NewRow();
            dr["BillStatusID"] = id;
            dr["BillStatusName"] = name;
            dt.Rows.Add(dr);
        }
        #endregion

        private DataView FixedSelectView(string fieldName)
        {
            // The filter text is built by concatenation with the name in single quotes; the
            // callers here pass fixed names that contain no quotes.
            return (DataView)oym(18700, "FieldName='" + fieldName + "'");
        }

        #region 绑定查询可结束标志
        private void AddConstValues()
        {
            // For each lookup box the list columns are cleared and reset to ConstText only, so the
            // drop-down shows that one column, and then the filtered view is bound through oyn.
            tsGatheringStatus.TextBox.ListColumns.Clear();
            tsGatheringStatus.TextBox.ListColumns.Add("ConstText");
            oyn(tsGatheringStatus, FixedSelectView("GatheringStatus"));
            tsInvoiceInStockStatus.TextBox.ListColumns.Clear();
            tsInvoiceInStockStatus.TextBox.ListColumns.Add("ConstText");
            oyn(tsInvoiceInStockStatus, FixedSelectView("InvoiceInStockStatus"));
            tsInvoiceDispatchStatus.TextBox.ListColumns.Clear();
            tsInvoiceDispatchStatus.TextBox.ListColumns.Add("ConstText");
            oyn(tsInvoiceDispatchStatus, FixedSelectView("InvoiceDispatchStatus"));
            tsBillType.TextBox.ListColumns.Clear();
            tsBillType.TextBox.ListColumns.Add("ConstText");
            DataView dv = FixedSelectView("PreferenceBill");
            // The row filter is set before binding, so the bill-type box lists only rows whose
            // ConstValue is 0, 1 or 3.
            dv.RowFilter = "ConstValue in (0,1,3)";
            oyn(tsBillType, dv);
        }
        #endregion
    }
}
