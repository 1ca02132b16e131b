/*
 * Event handlers for a door order-line page. They redraw a preview when parameters change, load
 * the chosen product and set up the parameter editor for it, and handle buttons that write page
 * logs and open product-edit, BOM or calculation work. The product-selection handler fills fields
 * that the other handlers read later: neq, nfc, nfd, nfe, nff and the "BOMDoorHeaderID" entry of
 * the nep dictionary. For example, the W1 default in the parameter handler and the BOM check in
 * the remove handler both depend on it. Saving can start timer nfw; its Tick handler stops the
 * timer first and then runs the follow-up steps once. Each handler sends caught exceptions to
 * ExceptionManager.ThrowException, except for the one message that the Tick handler turns into a
 * prompt.
 */
using System;
using ZalveZa.SM;
using ZalveZa.SM.Controls;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace ZalveZa.SM
{
    /// <summary>
    /// 订单接单行级_b(门)的页面
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        #region 方法

        /// <summary>
        /// 参数值改变
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _OrderParmPanel_ParamValueChanged(object senders ,ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueArgs args)
        {
            try
            {
                // Nothing is redrawn while ngc is null, and the W1 default below is skipped too,
                // because both sit inside this check.
                if (ngc != null)
                {
                    // W1 is added only when nfc is 0, W is present and W1 is absent. nfc is set
                    // from FactorySeriesID during product selection, so a value that was already
                    // supplied is never overwritten.
                    if (nfc == 0 && !args.DictParmValue.ContainsKey("W1") && args.DictParmValue.ContainsKey("W"))
                    {
                        // An empty W counts as 0, so W1 becomes "0". Otherwise integer division
                        // halves it: W "1200" gives W1 "600", and W "1201" also gives "600".
                        int width = args.DictParmValue["W"] == "" ? 0 : Convert.ToInt32(args.DictParmValue["W"]);
                        args.DictParmValue.Add("W1", (width / 2).ToString());
                    }
                    // The dictionary passed here may now contain the added W1, so the image uses
                    // that default.
                    ngc.ReDrawImage(args.CurrentParamCode, args.FrameColor, args.GlassStyle, args.DictParmValue);
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 产品已选择
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _ChooseItem_OnAfterSelect(object senders, InvoiceInfoArgs args)
        {
            try
            {
                // The selection arguments are filled from the current product in neo and the nep
                // page dictionary. nep must hold a "CustomerNCodeID" entry that parses as a long.
                args.ItemNCodeID = neo.ItemNCodeID;
                args.CustomerNCodeID = Convert.ToInt64(((Dictionary<string, string>)nep)["CustomerNCodeID"]);

                string parmCode, parmValue, oldCode;
                // Only the parameter codes and values are passed on; the oldCode output is
                // discarded.
                nen.GetParmValuesStr(out parmCode, out parmValue, out oldCode);
                args.ParmCode = parmCode;
                args.ParmValue = parmValue;
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 产品选择值改变
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _ChooseItem_OnItemValueChanged(object senders, ItemValueChangedArgs args)
        {
            try
            {
                // When either the item info or the item row is missing, the page is reset to a
                // no-product state and the handler returns early.
                if (args.ItemInfoArgs == null || args.ItemRow == null)
                {
                    #region 产品信息值无效

                    ItemInfoArgs emptyInfo = new ItemInfoArgs(null, null);
                    ngq.ItemInfo = emptyInfo;
                    ((Dictionary<string, string>)nep)["BOMDoorHeaderID"] = "0";
                    ngq.UOM = "";
                    // Input is turned off before the editor is refreshed and cleared, so no
                    // parameters can be entered without a product.
                    nen.CanInput = false;
                    nen.ScreenRefresh();
                    nen.GetParmMemo();
                    nen.ClearParamEditor();
                    // nim and nip are called with 0 so that their product-dependent state is reset
                    // as well.
                    nim(0L);
                    nip(0L);

                    #endregion

                    return;
                }

                DataRow drItemInfo;

                // nit looks up the product by its ID and returns the info row through drItemInfo,
                // which may be null. That case is handled below.
                nit(Convert.ToInt64(args.ItemInfoArgs), out drItemInfo);

                ngq.ItemInfo = new ItemInfoArgs(args.ItemRow, drItemInfo);
                ngq.ItemValue = args.ItemInfoArgs;
                ngq.UOM = args.ItemRow["UOM"].ToString();

                if (drItemInfo != null)
                {
                    #region 产品信息

                    // BOMDoorHeaderID is read without a DBNull check. ProjectID, DoorFanQty and
                    // IsForbidEditPrice fall back to 0 or false when their column is DBNull.
                    neq = Convert.ToInt64(drItemInfo["BOMDoorHeaderID"]);

                    nfd = drItemInfo["ProjectID"] == DBNull.Value ? 0 : Convert.ToInt64(drItemInfo["ProjectID"]);

                    nfe = drItemInfo["DoorFanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drItemInfo["DoorFanQty"]);
                    nff = drItemInfo["IsForbidEditPrice"] == DBNull.Value ? false : Convert.ToBoolean(drItemInfo["IsForbidEditPrice"]);

                    #endregion
                }
                else
                {
                    // nff is reset here so no value is kept from the previous product.
                    neq = 0;
                    nfd = 0;
                    nfe = 0;
                    nff = false;
                }

                ((Dictionary<string, string>)nep)["BOMDoorHeaderID"] = neq.ToString();

                // The forbid-edit-price flag is passed to ngq after it has been set from the row
                // or reset to false.
                ngq.IsForbidEditPrice = nff;

                Dictionary<string, string> oldParamValues;
                // The current parameter values are captured before ScreenRefresh, so they can be
                // put back if the product changed.
                nen.GetParmValuesDict(out oldParamValues);

                nen.ScreenRefresh();
                nen.GetParmMemo();
                nen.CanInput = true;
                // The pricing methods are set only when the product has an info row.
                if (drItemInfo != null)
                {
                    nen.SetComputePriceMethod(Convert.ToInt32(drItemInfo["DoorComputePriceMethod"]));
                    nen.SetDoorPriceQtyFormulaMethod(drItemInfo["DoorPriceQtyFormula"].ToString().TrimEnd());
                }

                // Parameter modification stays allowed only in NEW status; any other ModifyBill
                // status locks it.
                if (nes != ModifyBill.ModifyStatus.NEW)
                    nen.CanModify = false;

                string IntemNcodeID = ((Dictionary<string, string>)nep)["ItemNCodeID"];
                // An empty stored ItemNCodeID is tested first, so Convert.ToInt64 never sees "".
                // If the stored ID differs from the selected one, the captured values are restored
                // into the editor; if it matches, ApplyEditWork runs instead.
                if (IntemNcodeID == "" || Convert.ToInt64(IntemNcodeID) != Convert.ToInt64(args.ItemInfoArgs))
                {
                    nen.SetOldParamEditorValue(oldParamValues);
                    nen.RefreshParamEditor();
                }
                else
                {
                    nen.ApplyEditWork();
                }

                // nln returns a value into nfo and a string into nfp. nip runs for this product
                // only when nfp is "" or "0".
                nfo = nln(Convert.ToInt64(args.ItemInfoArgs), out nfp);

                if (nfp == "" || nfp == "0")
                    nip(Convert.ToInt64(args.ItemInfoArgs));

                // A null row or a DBNull column gives 0 for both the struct header ID and nfc. A 0
                // nfc lets the W1 default apply in the parameter handler.
                long BOMDoorStructHeaderID = (drItemInfo == null || drItemInfo["BOMDoorStructHeaderID"] == DBNull.Value) ? 0 : Convert.ToInt64(drItemInfo["BOMDoorStructHeaderID"]);
                nfc = (drItemInfo == null || drItemInfo["FactorySeriesID"] == DBNull.Value) ? 0 : Convert.ToInt64(drItemInfo["FactorySeriesID"]);

                nku(BOMDoorStructHeaderID);
                nkv(BOMDoorStructHeaderID);
                // nkh receives the page's modify status nes.
                nkh(nes);
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 点击[保存当前产品按钮]
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _OrderParmPanel_OnSaveCurrentBtnClicked(object senders, EventArgs args)
        {
            try
            {
                bool isPageLogEngaged;
                // niv reports whether page logging is on. Both the log entry and the timer start
                // happen only when it is.
                niv(out isPageLogEngaged);

                if (isPageLogEngaged)
                {
                    #region 存日志

                    long nProductids = neo.ItemNCodeID;

                    // The four log fields nfx, nfy, nfz and nga are shared with the other logging
                    // handlers and are set again before each SavePageLog call.
                    nfx = @"订单流程";
                    nfy = "操作";
                    nfz = @"订单流程_订单接单_门订单行_保存";
                    nga = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}的保存界面", nProductids);
                    ApplicationPermission.SavePageLog(nfx, nfy, nfz, nga);

                    #endregion

                    // Enabling nfw starts the delayed follow-up that _AutoCalMsgTime_Tick runs.
                    nfw.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 自动算料提示计时到达
        /// </summary>
        private void _AutoCalMsgTime_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first, so the steps below run once for each time it is
                // enabled.
                nfw.Enabled = false;

                // The steps run in this order: nlm for the current product, then niw, then
                // ApplyEditWork on the editor, then nkc.
                nlm(neo.ItemNCodeID);

                niw();

                nen.ApplyEditWork();

                nkc();
            }
            catch (Exception ex)
            {
                // The check compares exact message text. Only this one message becomes a prompt,
                // with a hint about the related order parameters; any other error goes to
                // ExceptionManager.
                if (ex.Message.ToString() == "亮窗高度值尺寸异常，生成图形发生错误！")
                {
                    TSMessage.ShowPrompt(ex.Message.ToString() +
                                        "\n请检查参数含义为[腰头高]的下单参数是否存在," +
                                        "或者相关的下单参数参数值是否过小");
                }
                else
                    ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 点击[添加新产品btn]
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _OrderParmPanel_OnAddNewBtnClicked(object senders, EventArgs args)
        {
            try
            {
                #region 存日志

                long nProductids = neo.ItemNCodeID;

                nfx = @"订单流程";
                nfy = "操作";
                nfz = @"订单流程_订单接单_门订单行_添加新产品";
                nga = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}的打开添加新产品界面", nProductids);
                ApplicationPermission.SavePageLog(nfx, nfy, nfz, nga);

                #endregion

                // A blank product is opened by passing "0" for both IDs. It shares the StringDict
                // key scheme used by btnProductModify_Click, with a different business object ID.
                StringDict ProduceParam = new StringDict();
                ProduceParam.Add("ItemNCodeID", "0");
                ProduceParam.Add("BOMDoorHeaderID", "0");
                ProduceParam.Add("_BizObjID", "30010");

                frmEditItem fee = new frmEditItem(ProduceParam);

                // The new frmEditItem form is shown through AddForm; nothing on this page is
                // refreshed afterwards.
                AddForm(fee);
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// 点击[关闭当前参数面板按钮]
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _OrderParmPanel_OnCloseCurrentBtnClicked(object senders, EventArgs args)
        {
        }

        /// <summary>
        /// 点击[另存新产品按钮]
        /// </summary>
        /// <param name="args">事件参数</param>
        private void _OrderParmPanel_OnAsNewBtnClicked(object senders, EventArgs args)
        {
        }

        /// <summary>
        /// 点击[关闭按钮]
        /// </summary>
        private void btnClose_Click(object senders, EventArgs args)
        {
            try
            {

                // The log entry and the close happen only after a Yes answer; answering No leaves
                // the page unchanged.
                if (MessageBox.Show("是否确定关闭？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    #region 存日志

                    long nProductids = neo.ItemNCodeID;

                    nfx = @"订单流程";
                    nfy = "操作";
                    nfz = @"订单流程_订单接单_门订单行_关闭";
                    nga = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}的关闭界面", nProductids);
                    ApplicationPermission.SavePageLog(nfx, nfy, nfz, nga);

                    #endregion

                    // This calls the Close override below, which releases the drawing object
                    // before the base close runs.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }
        /// <summary>
        /// 关闭时触发
        /// </summary>
        public override void Close()
        {
            // When ngc exists, it is marked closed and removed from SLDrawItemDisplay before
            // base.Close runs.
            if (ngc != null)
            {
                ngc.IsClose = true;
                SLDraw.SLDrawItemDisplay.DeleteSLDrawItemDisplay(ngc);
            }

            base.Close();
        }

        /// <summary>
        /// 【修改当前产品btn】点击
        /// </summary>
        /// <param name="args">事件参数</param>
        private void btnProductModify_Click(object senders, EventArgs args)
        {
            try
            {
                // An ItemNCodeID of 0 means no product is selected; a prompt is shown instead of
                // opening the editor.
                if (neo.ItemNCodeID != 0)
                {
                    #region 存日志

                    long nProductids = neo.ItemNCodeID;

                    nfx = @"订单流程";
                    nfy = "操作";
                    nfz = @"订单流程_订单接单_门订单行_修改当前产品";
                    nga = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}的修改当前产品", nProductids);
                    ApplicationPermission.SavePageLog(nfx, nfy, nfz, nga);

                    #endregion
                    StringDict productInfoParam = new StringDict();
                    productInfoParam.Add("_BizObjID", "10016");
                    productInfoParam.Add("ItemNCodeID", neo.ItemNCodeID.ToString());
                    // neq comes from the last product selection, so the edit form opens with that
                    // product's BOMDoorHeaderID in "_Edit" status.
                    productInfoParam.Add("BOMDoorHeaderID", neq.ToString());
                    productInfoParam.Add("_PageStatus", "_Edit");

                    frmEditItem fei = new frmEditItem(productInfoParam);

                    AddForm(fei);

                    // ItemValue is set again to the current product ID after the edit form has
                    // been opened.
                    ngq.ItemValue = neo.ItemNCodeID;
                }
                else
                {
                    TSMessage.ShowPrompt("未选择物料，无法编辑当前物料！");
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <summary>
        /// [算料激活]btn点击
        /// </summary>
        /// <param name="args">事件参数</param>
        private void btnCalMethodActive_Click(object senders, EventArgs args)
        {
            try
            {
                // This licence gate applies only when web registration is required and
                // auto-calculate is not licensed. The purchase prompt appears only if mbExpire is
                // set, and the handler stops if the licence is still missing after the dialog.
                if (AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate)
                {
                    frmBuyPrompt buyPrompt = new frmBuyPrompt("", new List<DayOfWeek?>() { null }, ApplicationPermission.RENVATORGreen_AutoCalculate, StartServer.eSoftWareType.AutoCalculate, -30, "");
                    if (buyPrompt.mbExpire)
                    {
                        buyPrompt.ShowDialog();
                        if (!ApplicationPermission.RENVATORGreen_AutoCalculate)
                        {
                            return;
                        }
                    }
                }
                // A positive nfg stops recalculation with a prompt.
                if (nfg > 0)
                {
                    TSMessage.ShowPrompt("该明细已完成生产,无需再算料.");

                    return;
                }

                // A one-row table is built to be passed to ExecuteSP. Only InvoiceDetailID,
                // BOMHeaderID and IsReCal are filled; the other columns stay empty.
                DataTable dt = new DataTable();
                dt.Columns.Add("InvoiceDetailID", typeof(long));
                dt.Columns.Add("BOMHeaderID", typeof(long));
                dt.Columns.Add("IsReCal", typeof(bool));
                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));
                dt.Columns.Add("IsCalculate", typeof(bool));
                dt.Columns.Add("CalculateMsg", typeof(string));

                DataRow dr = dt.NewRow();

                // Both IDs are copied as strings from nep's "_PKeyValue" and "BOMHeaderID" entries
                // into the long columns.
                dr["InvoiceDetailID"] = ((Dictionary<string, string>)nep)["_PKeyValue"];

                dr["BOMHeaderID"] = ((Dictionary<string, string>)nep)["BOMHeaderID"];

                dr["IsReCal"] = 1;

                dt.Rows.Add(dr);

                // AcceptChanges commits the added row, so it is no longer marked as added when the
                // table is passed on.
                dt.AcceptChanges();

                DataView showInfoDV = null;
                DataSet LogInfoDS = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dt, ref showInfoDV, ref LogInfoDS);

                // The success prompt and nir run only if ExecuteSP returns without throwing; an
                // exception skips both.
                TSMessage.ShowPrompt("算料成功");

                nir();
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }

        /// <param name="args">事件参数</param>
        private void btnCalMethodRemove_Click(object senders, EventArgs args)
        {
            try
            {
                // This is the same licence gate as in btnCalMethodActive_Click.
                if (AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate)
                {
                    frmBuyPrompt buyPrompt = new frmBuyPrompt("", new List<DayOfWeek?>() { null }, ApplicationPermission.RENVATORGreen_AutoCalculate, StartServer.eSoftWareType.AutoCalculate, -30, "");
                    if (buyPrompt.mbExpire)
                    {
                        buyPrompt.ShowDialog();
                        if (!ApplicationPermission.RENVATORGreen_AutoCalculate)
                        {
                            return;
                        }
                    }
                }
                // An empty row list is passed to the BOM detail form below.
                List<System.Data.DataRow> drs = new List<System.Data.DataRow>();

                // The BOMDoorHeaderID entry is written by product selection. It is "0" when no
                // product or no info row was found, and then the BOM form is not opened.
                if (((Dictionary<string, string>)nep)["BOMDoorHeaderID"] == "" || ((Dictionary<string, string>)nep)["BOMDoorHeaderID"] == "0")
                {
                    TSMessage.ShowPrompt("该物料还没有设置公式BOM!");
                    return;
                }
                AddForm(new SMBOMDoorDetailCustomer(nep, drs));
            }
            catch (Exception ex)
            {
                ExceptionManager.ThrowException(ex);
            }
        }
        #endregion
    }
}
