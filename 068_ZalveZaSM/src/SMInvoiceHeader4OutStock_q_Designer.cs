/*
 * Sends toolbar commands of a shipment query form to whichever object matches the selected tab.
 * Each handler gets the selected tab from lny(lhd) and uses loa to compare lnz of that tab with
 * fixed tab titles. It then passes an action name such as btnFilter or PreviewReport to lnu,
 * together with one of lhu, lhv, lhw, lhx or lhy. When lhk is not 1 the tab is ignored and lhu
 * receives the action, while lhl picks between two tab layouts and two ID sets. The report
 * template handlers end with lld, lle builds extra buttons whose clicks reach llf, and every
 * sender/e handler passes any exception to lnh.
 */
namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4OutStock_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// Sends btnFieldShow to the object for the selected tab. On the yard receipt tab lhw is
        /// preferred and lhy is used only when lhw is null, so nothing is sent when both are null.
        /// With lhk equal to 1, a tab title that matches no branch also sends nothing.
        /// </summary>
        private void lks(object sender, System.EventArgs e)
        {
            try
            {
                if (lhk == 1)
                {
                    // The cast throws if lny returns something other than a TabPage, and the catch
                    // below hands that exception to lnh.
                    System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                    if (loa(lnz(tabPage), "订单可发货清单"))
                    {
                        lnu(lhu, "btnFieldShow");
                    }
                    else if (loa(lnz(tabPage), "计划发货清单"))
                    {
                        lnu(lhv, "btnFieldShow");
                    }
                    else if (loa(lnz(tabPage), "货场收货确认"))
                    {
                        if (lhw != null)
                        {
                            lnu(lhw, "btnFieldShow");
                        }
                        else if (lhy != null)
                        {
                            lnu(lhy, "btnFieldShow");
                        }
                    }
                    else if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "btnFieldShow");
                    }
                }
                else
                {
                    lnu(lhu, "btnFieldShow");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// Routing for btnTaxis also depends on lhl. With lhl equal to 1, the yard receipt tab goes
        /// to lhy and the shipping note tab to lhx. Otherwise the yard tab goes to lhw and the
        /// planned shipment tab to lhv. In both cases a title matching no branch sends nothing.
        /// </summary>
        private void lkt(object sender, System.EventArgs e)
        {
            try
            {
                if (lhk == 1)
                {
                    System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                    if (lhl == 1)
                    {
                        if (loa(lnz(tabPage), "订单可发货清单"))
                        {
                            lnu(lhu, "btnTaxis");
                        }
                        else if (loa(lnz(tabPage), "发货单清单"))
                        {
                            lnu(lhx, "btnTaxis");
                        }
                        else if (loa(lnz(tabPage), "货场收货确认"))
                        {
                            lnu(lhy, "btnTaxis");
                        }
                    }
                    else
                    {
                        if (loa(lnz(tabPage), "订单可发货清单"))
                        {
                            lnu(lhu, "btnTaxis");
                        }
                        else if (loa(lnz(tabPage), "计划发货清单"))
                        {
                            lnu(lhv, "btnTaxis");
                        }
                        else if (loa(lnz(tabPage), "货场收货确认"))
                        {
                            lnu(lhw, "btnTaxis");
                        }
                    }
                }
                else
                {
                    lnu(lhu, "btnTaxis");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// Here the tab is fetched before lhk is checked. Any tab other than the shipping note and
        /// yard receipt tabs falls through to lhu, so ReportTemplateConfig2 always reaches some
        /// object before lld runs.
        /// </summary>
        private void lku(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (lhk == 1)
                {
                    if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "ReportTemplateConfig2");
                    }
                    else if (loa(lnz(tabPage), "货场收货确认"))
                    {
                        lnu(lhy, "ReportTemplateConfig2");
                    }
                    else
                    {
                        lnu(lhu, "ReportTemplateConfig2");
                    }
                }
                else
                {
                    lnu(lhu, "ReportTemplateConfig2");
                }
                // lld runs whichever branch was taken; it calls llg and then passes ljb and ljc to
                // loi.
                lld();
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// Uses the same routing as lku, but for ReportTemplateConfig1. The yard receipt tab goes
        /// to lhy only while lhy is not null; otherwise that tab falls through to lhu.
        /// </summary>
        private void lkv(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (lhk == 1)
                {
                    if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "ReportTemplateConfig1");
                    }
                    else if (loa(lnz(tabPage), "货场收货确认") && lhy != null)
                    {
                        lnu(lhy, "ReportTemplateConfig1");
                    }
                    else
                    {
                        lnu(lhu, "ReportTemplateConfig1");
                    }
                }
                else
                {
                    lnu(lhu, "ReportTemplateConfig1");
                }
                lld();
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// GenReportTemp follows the lku routing exactly, including the closing lld call.
        /// </summary>
        private void lkw(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (lhk == 1)
                {
                    if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "GenReportTemp");
                    }
                    else if (loa(lnz(tabPage), "货场收货确认"))
                    {
                        lnu(lhy, "GenReportTemp");
                    }
                    else
                    {
                        lnu(lhu, "GenReportTemp");
                    }
                }
                else
                {
                    lnu(lhu, "GenReportTemp");
                }
                lld();
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// btnFilter uses the same tab-to-object choice as btnFieldShow in lks, including the
        /// lhw-before-lhy preference on the yard receipt tab.
        /// </summary>
        private void lkx(object sender, System.EventArgs e)
        {
            try
            {
                if (lhk == 1)
                {
                    System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                    if (loa(lnz(tabPage), "订单可发货清单"))
                    {
                        lnu(lhu, "btnFilter");
                    }
                    else if (loa(lnz(tabPage), "计划发货清单"))
                    {
                        lnu(lhv, "btnFilter");
                    }
                    else if (loa(lnz(tabPage), "货场收货确认"))
                    {
                        if (lhw != null)
                        {
                            lnu(lhw, "btnFilter");
                        }
                        else if (lhy != null)
                        {
                            lnu(lhy, "btnFilter");
                        }
                    }
                    else if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "btnFilter");
                    }
                }
                else
                {
                    lnu(lhu, "btnFilter");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// The strings mark this handler as a refresh, and it never checks lhk. For three tabs it
        /// sets lik, lil, lim and lin, passes them to lob, and then calls loc with that tab's
        /// object. The shipping note tab calls loc(lhx) without the lob step.
        /// </summary>
        private void lky(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (loa(lnz(tabPage), "订单可发货清单"))
                {
                    // lik, lil, lim and lin are fields, so the values written last stay set after
                    // the handler returns.
                    lik = "订单发货";
                    lil = "操作";
                    lim = "订单流程_订单发货_刷新";
                    lin = "对订单流程订单发货界面中的订单可发货清单页签进行刷新操作。";
                    lob(lik, lil, lim, lin);
                    loc(lhu);
                }
                else if (loa(lnz(tabPage), "计划发货清单"))
                {
                    lik = "订单发货";
                    lil = "操作";
                    lim = "订单流程_订单发货_刷新";
                    lin = "对订单流程订单发货界面中的计划发货清单页签进行刷新操作。";
                    lob(lik, lil, lim, lin);
                    loc(lhv);
                }
                else if (loa(lnz(tabPage), "货场收货确认"))
                {
                    lik = "订单发货";
                    lil = "操作";
                    lim = "订单流程_订单发货_刷新";
                    lin = "对订单流程订单发货界面中的货场收货确认页签进行刷新操作。";
                    lob(lik, lil, lim, lin);
                    // On the yard receipt tab, lod of the tab picks the object. A match against
                    // the empty string selects lhw, OutStockFactNew selects lhy, and any other
                    // value calls no loc.
                    if (loa(lod(tabPage), ""))
                    {
                        loc(lhw);
                    }
                    else if (loa(lod(tabPage), "OutStockFactNew"))
                    {
                        loc(lhy);
                    }
                }
                else if (loa(lnz(tabPage), "发货单清单"))
                {
                    loc(lhx);
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// PreviewReport reaches lhy only when lhl is 1 and the yard receipt tab is selected. With
        /// lhl not 1, that tab goes to lhu, as does every tab except the shipping note list.
        /// </summary>
        private void lkz(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (lhk == 1)
                {
                    if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "PreviewReport");
                    }
                    else if (lhl == 1 && loa(lnz(tabPage), "货场收货确认"))
                    {
                        lnu(lhy, "PreviewReport");
                    }
                    else
                    {
                        lnu(lhu, "PreviewReport");
                    }
                }
                else
                {
                    lnu(lhu, "PreviewReport");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// DirectPrint uses the same routing as PreviewReport in lkz, and neither handler calls
        /// lld.
        /// </summary>
        private void lla(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TabPage tabPage = (System.Windows.Forms.TabPage)lny(lhd);
                if (lhk == 1)
                {
                    if (loa(lnz(tabPage), "发货单清单"))
                    {
                        lnu(lhx, "DirectPrint");
                    }
                    else if (lhl == 1 && loa(lnz(tabPage), "货场收货确认"))
                    {
                        lnu(lhy, "DirectPrint");
                    }
                    else
                    {
                        lnu(lhu, "DirectPrint");
                    }
                }
                else
                {
                    lnu(lhu, "DirectPrint");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// Passes log's result for a string array to loh. The module log name is the _ModuleLog
        /// entry of the dictionary loe returns for this form, or the fixed order-flow shipping name
        /// when that key is absent. That name is then passed through lof with an empty string. lhl
        /// picks the ID pair: 30039 with 10226 when it is 1, otherwise 30040 with 10043.
        /// </summary>
        private void llb(object sender, System.EventArgs e)
        {
            try
            {
                string moduleLog;
                // A null result from loe makes ContainsKey throw, and lnh then receives the
                // exception.
                System.Collections.Generic.Dictionary<string, string> parameters = (System.Collections.Generic.Dictionary<string, string>)loe(this);
                if (parameters.ContainsKey("_ModuleLog"))
                {
                    moduleLog = parameters["_ModuleLog"];
                }
                else
                {
                    moduleLog = "订单流程_订单发货";
                }
                moduleLog = (string)lof(moduleLog, "");
                if (lhl == 1)
                {
                    // The array holds, in order, the leading ID, _BizObjID, its ID, _ModuleLog and
                    // the resolved module log name.
                    loh(log(new string[] { "30039", "_BizObjID", "10226", "_ModuleLog", moduleLog }));
                }
                else
                {
                    loh(log(new string[] { "30040", "_BizObjID", "10043", "_ModuleLog", moduleLog }));
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// btnSaveSN is forwarded to lhx only while the shipping note tab is selected, without
        /// checking lhk; other tabs do nothing.
        /// </summary>
        private void llc(object sender, System.EventArgs e)
        {
            try
            {
                if (loa(lnz(lny(lhd)), "发货单清单"))
                {
                    lnu(lhx, "btnSaveSN");
                }
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
        /// <summary>
        /// Shared tail of the three report template handlers. It has no catch of its own, so an
        /// exception from llg or loi reaches the calling handler's catch and then lnh.
        /// </summary>
        private void lld()
        {
            llg();
            loi(ljb);
            loi(ljc);
        }
        /// <summary>
        /// Builds the buttons grouped under btnMore from the rows of lic, returning at once when
        /// lic is null. The view from lok(loj(lic)) is filtered on MTButtonParent, and with lhl not
        /// 1 the btnOldOutStock and btnOldOutStockRecord actions are also excluded. If rows remain,
        /// the buttons go to liy through loy and lme receives lix with true; with no rows, lme
        /// receives false.
        /// </summary>
        private void lle()
        {
            if (lic == null)
            {
                return;
            }
            System.Data.DataView view = (System.Data.DataView)lok(loj(lic));
            if (lhl == 1)
            {
                lol(view, "MTButtonParent='btnMore'");
            }
            else
            {
                lol(view, "MTButtonParent='btnMore' and MTButtonAction<>'btnOldOutStock'and MTButtonAction<>'btnOldOutStockRecord' ");
            }
            System.Data.DataTable table = (System.Data.DataTable)lom(view);
            // The row count is read three times, for the test, the array size and the loop bound.
            // Each row fills the button slot with the same index.
            if (loo(lon(table)) > 0)
            {
                System.Windows.Forms.ToolStripButton[] buttons = new System.Windows.Forms.ToolStripButton[loo(lon(table))];
                int count = loo(lon(table));
                for (int index = 0; index < count; index++)
                {
                    System.Data.DataRow row = (System.Data.DataRow)lop(lon(table), index);
                    // lle has no catch, so a null from loq makes ToString throw out to whoever
                    // called lle.
                    string text = (string)lor(loq(row, "MTButtonText").ToString(), new char[0]);
                    string action = (string)lor(loq(row, "MTButtonAction").ToString(), new char[0]);
                    System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton(text);
                    // The width comes from lov, measuring the text with lou of the button and
                    // lot(los(this)). The int cast drops the fraction, so a measured 57.8 becomes
                    // a width of 57.
                    System.Drawing.SizeF size = lov(lot(los(this)), text, lou(button));
                    low(button, (int)size.Width);
                    // Here lof receives the empty string first and the action second, the reverse
                    // of the order used in llb.
                    lox(button, lof("", action));
                    lng(button, new System.EventHandler(llf));
                    buttons[index] = button;
                }
                lme(lix, true);
                loy(liy, buttons);
            }
            else
            {
                lme(lix, false);
            }
        }
        /// <summary>
        /// Handles clicks on the buttons lle creates. It passes loz of the clicked button and 7 to
        /// lpa, and sends the resulting string to lnu for lhu whatever tab is selected.
        /// </summary>
        private void llf(object sender, System.EventArgs e)
        {
            try
            {
                // For any sender that is not a ToolStripButton, the as cast gives null, and that
                // null goes straight to loz.
                string action = (string)lpa(loz(sender as System.Windows.Forms.ToolStripButton), 7);
                lnu(lhu, action);
            }
            catch (System.Exception ex)
            {
                lnh(ex);
            }
        }
    }
}
