/*
 * Drives the glass-item sales order detail page. gcl turns the shared page state (fza, fyz, the
 * "_PageStatus" entry of fym, fzn, fzo, fzq) into a true/false flag for each control, so it has to
 * run after those fields are set. gcm reads sizes, open modes and description texts from
 * solreLiaDrawWindowCal. gcn turns price-adjustment rows into a tooltip and a total. The remaining
 * handlers record tracking labels, open the picture form or close the page, and each one hands any
 * exception to ggb instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.SM.Args;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcl()
        {
          // With fza set, a base flag pattern is written first and then the modify status
          // overrides some of it; the last gfr call for a control decides its flag.
          if (fza) {
            gfr(gag, true);
            gfr(gad, false);
            gfr(gay, false);
            gfr(gaf, true);
            gfo(gab, false);
            gfr(gae, false);
            gfr(gac, false);
            // gap and gaz take the two halves of one choice: when fzo is true exactly one of them
            // is true, picked by fzn, and when fzo is false both are false.
            gfr(gap, !fzn && fzo);
            gfr(gaz, fzn && fzo);
            gfr(gaq, false);
            gfr(gbe, false);
            //改单状态
            if (fyz == default(ModifyStatus)) {
              gfr(gas, true);
              gfr(gau, false);
              gfr(gat, false);
              gfr(gav, false);
              gfr(gaw, false);
              gfr(gap, false);
              gfr(gaz, false);
              gfr(gaf, false);
            }
            else if (fyz == ModifyStatus.BeginModify) {
              gfr(gas, false);
              gfr(gat, true);
              gfr(gav, true);
              gfr(gaw, false);
              gfr(gau, true);
              gfr(gaq, true);
            }
            else if (fyz == ModifyStatus.ApplyModify || fyz == ModifyStatus.UnderModify) {
              gfr(gas, false);
              gfr(gau, false);
              gfr(gat, false);
              gfr(gav, false);
              gfr(gaw, true);
              gfr(gap, false);
              gfr(gaz, false);
              gfr(gaf, false);
            }
          }
          else {
            gfr(gau, false);
            gfr(gas, false);
            gfr(gat, false);
            gfr(gav, false);
            gfr(gaw, false);
            gfr(gbe, false);
            // The indexer throws if fym has no "_PageStatus" key, and that exception leaves gcl,
            // which has no try block.
            string pageStatus = ((Dictionary<string, string>)fym)["_PageStatus"];
            if (pageStatus == "_Edit") {
              gfr(gag, true);
              gfr(gad, true);
              gfr(gay, true);
              gfr(gaf, true);
              gfo(gab, true);
              gfr(gae, true);
              gfr(gac, true);
              gfr(gap, !fzn && fzo);
              gfr(gaz, fzn && fzo);
              gfr(gaq, true);
            }
            else if (pageStatus == "_Add") {
              gfr(gag, false);
              gfr(gad, true);
              gfr(gay, false);
              gfr(gaf, false);
              gfo(gab, true);
              gfr(gae, false);
              gfr(gac, false);
              gfr(gap, !fzn && fzo);
              gfr(gaz, fzn && fzo);
              gfr(gbe, true);
            }
            else {
              //多级审批时定版后的状态
              gfr(gau, ApplicationPermission.App_MultiApprove && pageStatus == "_VersionDone");
              gfr(gag, true);
              gfr(gad, false);
              gfr(gay, false);
              gfr(gaf, true);
              gfo(gab, true);
              gfr(gae, false);
              gfr(gac, false);
              gfr(gap, false);
              gfr(gaz, false);
              gfr(gaq, false);
            }
          }
          // This check runs after every branch, so fzq == 4 turns gbe off even in "_Add", which
          // set it true.
          if (fzq == 4) {
            gfr(gbe, false);
          }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcm(out decimal height, out decimal width, out string openMode, out string innerOpenMode, out string outerOpenMode, out string styleText, out string codeText, out string nameText, out string countText, out string specText, out string seriesText, out string editorText)
        {
          string comboName;
          // fyt picks the ComboName used in the size lookups below: 1 or 2 gives "C1", 3 gives
          // "Z", and any other value gives "G1".
          if (fyt == 1 || fyt == 2) {
            comboName = "C1";
            }
          else if (fyt == 3) {
            comboName = "Z";
            }
          else {
            comboName = "G1";
            }
          DataTable sizeTable = (DataTable)gom(solreLiaDrawWindowCal);
          SizeF drawSize = gon(solreLiaDrawWindowCal);

          //判断是否是内外开
          bool isInout = gjk(solreLiaDrawWindowCal);
          string innerMode = (string)gjl(solreLiaDrawWindowCal);
          string outerMode = (string)gjm(solreLiaDrawWindowCal);
          string singleMode = (string)ggf(solreLiaDrawWindowCal);
          styleText = (string)glv(solreLiaDrawWindowCal);
          innerOpenMode = innerMode;
          outerOpenMode = outerMode;
          codeText = (string)goo(solreLiaDrawWindowCal);
          nameText = (string)gop(solreLiaDrawWindowCal);
          specText = (string)goq(solreLiaDrawWindowCal);
          seriesText = (string)glu(solreLiaDrawWindowCal);
          countText = glw(solreLiaDrawWindowCal).ToString();
          editorText = (string)gor(gar);
          // For in/out windows, the pair that fzr selects goes first to gmw: the outer pair when
          // fzr is 1, the inner pair for any other value.
          if (isInout) {
            if (fzr == 1) {
              openMode = (string)gmw("外", outerMode, "内", innerMode);
              }
            else {
              openMode = (string)gmw("内", innerMode, "外", outerMode);
            }
          }
          else {
            openMode = singleMode;
          }

          //获取宽度
          DataRow[] sizeRows = (DataRow[])gos(sizeTable, gky("SizeName='W' and ComboName='{0}'", comboName));
          DataRow[] defaultRows = (DataRow[])gos(sizeTable, "SizeName='W' and ComboName='C2'");
          // Any 'W' row under ComboName 'C2' wins over the combo row and falls back to the drawn
          // size. For example, with combo "C1", a W row of 1200 and no C2 row, width becomes 1200.
          if (sizeRows.Length == 0 || defaultRows.Length != 0) {
            width = got(drawSize.Width);
            }
          else {
            // If SizeValue does not parse, TryParse leaves width at 0 and no error is raised.
            decimal.TryParse(ggm(sizeRows[0], "SizeValue").ToString(), out width);
          }
          //获取高度
          sizeRows = (DataRow[])gos(sizeTable, gky("SizeName='H' and ComboName='{0}'", comboName));
          // defaultRows still holds the C2 width query, so a C2 'W' row also forces the drawn
          // height.
          if (sizeRows.Length == 0 || defaultRows.Length != 0) {
            height = got(drawSize.Height);
            }
          else {
            decimal.TryParse(ggm(sizeRows[0], "SizeValue").ToString(), out height);
          }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcn(object sender, AdjustPriceItemArgs e)
        {
          try {
            // The adjustment table is kept in fyy, so it stays available after this handler
            // returns.
            fyy = (DataTable)gou(e);
            bool lockPrice = false;
            bool showZeroItems = false;
            using (DataView dt = (DataView)ghh(1105800, "ProjectID=" + fyv.ToString()))
              {
                DataTable projPar = (DataTable)gov(dt);
                #region 校验相关参数
                // When the project has no parameter row, both flags stay false: zero-amount items
                // are skipped and the price is not locked.
                if (projPar.Rows.Count > 0) {
                //参数禁用修改客户价格
                lockPrice = projPar.Rows[0]["IsForbidEditPrice"] != DBNull.Value && Convert.ToBoolean(projPar.Rows[0]["IsForbidEditPrice"]);
                //参数显示金额为0调整项
                showZeroItems = projPar.Rows[0]["IsShowZeroAdjustPriceItem"] != DBNull.Value && Convert.ToBoolean(projPar.Rows[0]["IsShowZeroAdjustPriceItem"]);
                }
              }
            #endregion
            string toolTipStr = "";
            decimal projTotal = 0m;
            foreach (DataRow row in fyy.Rows) {
              #region
              //单价，百分比值，单项金额
              decimal price = row["InvoiceAdjusNum"] != DBNull.Value ? Convert.ToDecimal(row["InvoiceAdjusNum"]) : Decimal.Zero;
              decimal percent = row["DiscountRate"] != DBNull.Value ? Convert.ToDecimal(row["DiscountRate"]) : Decimal.Zero;
              decimal amount = row["DiscountAmount"] != DBNull.Value ? Convert.ToDecimal(row["DiscountAmount"]) : Decimal.Zero;
              string itemName = row["AdjustProjectName"].ToString();
              // When zero-amount items are hidden, skipped rows add nothing to the tooltip or to
              // the total.
              if (!showZeroItems) { //若参数控制不显示金额为0的项目，则跳过金额为0的行
                if (amount == Decimal.Zero) continue;
                }
              if (toolTipStr != "") {
                toolTipStr += ",";
                }
              // Each entry reads name:adjustPrice×price[×percent%]=amount, and the percent part is
              // left out when it is exactly 100. For example, 10, 2.5, 80 and 20 give
              // "Item:10×2.5×80%=20", though the digits shown depend on the scale of the stored
              // values.
              toolTipStr = string.Concat(toolTipStr, itemName, ":", row["InvoiceAdjusPrice"] != DBNull.Value ? Convert.ToDecimal(row["InvoiceAdjusPrice"]).ToString() : "0", "×", Math.Round(price, 2), percent != new decimal(100) ? "×" + Math.Round(percent, 2) + "%" : "", "=", amount);
              // The total adds up only the rows included in the tooltip, so it matches the listed
              // amounts.
              projTotal = projTotal + amount;
              #endregion
            }
            gpb(gal, toolTipStr, projTotal, lockPrice);
          } catch (Exception ex) {
            ggb(ex);
          }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string gco(string itemNCodeID)
        {
          string referenceProgramID = "";
          long ncodeID;
          // An empty or non-numeric ID skips the query and returns "".
          if (itemNCodeID != "" && long.TryParse(itemNCodeID, out ncodeID)) {
            DataView view = (DataView)ghh(1220600, " ItemNCodeID = " + ncodeID.ToString());
            if (gkf(view) > 0) {
              // Only the first matching row is read, and its ProgramID goes through ggn with an
              // empty char array.
              referenceProgramID = (string)ggn(gko(gkg(view, 0), "ProgramID").ToString(), new char[0]);
              }
            }
          return referenceProgramID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView gcp(string condition)
        {
          // The condition string goes into the filter unchanged, and only these four columns come
          // back.
          return (DataView)gkn(80400, "InvoiceDetailID,ItemNCodeID,BOMHeaderID,BOMDoorHeaderID", condition);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcq(object sender, EventArgs e)
        {
          try {
            // The four tracking fields are set before gpc, which receives them as arguments.
            fzh = "订单流程";
            fzi = "操作";
            fzj = "订单流程_订单接单_新窗订单行_保存";
            fzk = "订单流程订单接单新窗订单行界面的保存";
            gpc(fzh, fzi, fzj, fzk);
            gpd(fyu, true);
          } catch (Exception ex) {
            ggb(ex);
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcr(object sender, EventArgs e)
        {
          frmBillPicture frm = null;
          try {
            // A zero fyq means the detail has not been saved yet, so the user gets a message and
            // no picture form is opened.
            if (fyq != 0) {
                frm = new frmBillPicture(fyq);
                gga(frm);
                // gpe reads its value from the form after gga has been called with it, and the
                // result is stored in fzv.
                fzv = (string)gpe(frm);
                }
            else {
              gmq("请先保存明细！");
            }
          } catch (Exception ex) {
            ggb(ex);
          }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcs(object sender, EventArgs e)
        {
          try {
            // gpd is called with false here and with true in gcq, and gcc runs only after it.
            gpd(fyu, false);
            gcc();
          } catch (Exception ex) {
            ggb(ex);
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gct(object sender, EventArgs e)
        {
          try {
            // Tracking and gpf(this) run only when the user answers Yes; any other answer leaves
            // the page open.
            if (ghl("是否确定关闭？") == DialogResult.Yes) {
                #region 埋点埋点
                fzh = "订单流程";
                fzi = "操作";
                fzj = "订单流程_订单接单_新窗订单行/改单_关闭";
                fzk = "订单流程订单接单新窗订单行界面/改单界面的关闭";
                gpc(fzh, fzi, fzj, fzk);
                #endregion
                gpf(this);
                }
          } catch (Exception ex) {
            ggb(ex);
          }
        }
    }
}
