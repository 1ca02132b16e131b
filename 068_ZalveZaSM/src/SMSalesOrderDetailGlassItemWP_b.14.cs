/*
 * Steps through one sales order's detail rows of item type 30 or 40 by InvoiceDetailID, and maps
 * function keys to toolbar clicks. Both paging handlers build a filter on the parent key held in
 * fym, fetch rows through Sys.GetDataSrc, write the chosen row's keys back into fym and redraw
 * with OnShowNewRow(false). Previous moves to higher IDs and next moves to lower ones. Dispose
 * releases fzw before the base cleanup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

using ZalveZa.Controls;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        #region 导航翻页

        private void OnToolBtnPreviousPageClick(object sender, EventArgs e)
        {
            try
            {
                string q = string.Empty;

                // With no current row, every matching row of the order passes, so the ascending
                // sort below lands on the lowest ID.
                if (fym["_PKeyValue"].EqIgnCaseBlank(""))
                {
                    q = "ItemType in (30,40) and InvoiceNo=" + fym["_ParentPKeyValue"];
                }
                else
                {
                    // Only IDs above the current one pass; e.g. current 105 with rows 101, 108 and
                    // 112 yields 108, the nearest higher ID.
                    q = "ItemType in (30,40) and InvoiceDetailID>" + fym["_PKeyValue"] + " and InvoiceNo=" + fym["_ParentPKeyValue"];
                    // Edit status is written into fym only when moving away from an existing row.
                    if (DBPageState.EDIT == this.DBPageState)
                    {
                        fym["_PageStatus"] = "_Edit";
                    }

                }

                DataView dv = Sys.GetDataSrc(q);

                if (dv.Count > 0)
                {
                    // The ascending sort makes dv[0] the nearest ID after the current one.
                    dv.Sort = "InvoiceDetailID asc";
                    DataRow row = dv[0].Row;

                    fym["_PKeyValue"] = row["InvoiceDetailID"].ToString();
                    fym["ItemNCodeID"] = row["ItemNCodeID"].ToString();
                    fym["BOMHeaderID"] = row["BOMHeaderID"].ToString();

                    fym["BOMDoorHeaderID"] = row["BOMDoorHeaderID"].ToString();

                    // fym must hold all four new keys before this call redraws the page.
                    OnShowNewRow(false);
                }
                else
                {
                    // Reached when no higher ID exists, and also when the order has no matching
                    // rows at all.
                    UtilDialog.Warning("已经是最后一张！");
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.Handle(ex);
            }
        }


        private void OnToolBtnNextPageClick(object sender, EventArgs e)
        {
            try
            {
                string q = string.Empty;
                q = "ItemType in (30,40) and InvoiceNo=" + fym["_ParentPKeyValue"];
                if (!fym["_PKeyValue"].EqIgnCaseBlank(""))
                {
                    // Mirrors the previous handler: only lower IDs pass, and with no current row
                    // every row does, so the descending sort picks the highest ID; e.g. current
                    // 108 with rows 101 and 105 yields 105.
                    q += " and InvoiceDetailID<" + fym["_PKeyValue"];
                    if (DBPageState.EDIT == this.DBPageState)
                    {
                        fym["_PageStatus"] = "_Edit";

                    }

                }

                DataView dv = Sys.GetDataSrc(q);

                if (dv.Count > 0)
                {
                    dv.Sort = "InvoiceDetailID desc";
                    DataRow row = dv[0].Row;
                    fym["_PKeyValue"] = row["InvoiceDetailID"].ToString();

                    fym["ItemNCodeID"] = row["ItemNCodeID"].ToString();

                    fym["BOMHeaderID"] = row["BOMHeaderID"].ToString();

                    fym["BOMDoorHeaderID"] = row["BOMDoorHeaderID"].ToString();

                    OnShowNewRow(false);
                }
                else
                {
                    // Shown whenever nothing is found, even when the order has rows but none below
                    // the current ID.
                    UtilDialog.Warning("该订单没有物料！");
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.Handle(ex);
            }
        }
        #endregion 导航翻页

        private void OnWPShortcutKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys keys = KeysAssist.GetEnumWithUserText(e);
                switch (keys)
                {
                    case Keys.F4:
                        // F4 and F3 click only when their button is enabled, while F2 clicks gad
                        // in every case.
                        if (gac.Enabled)
                        {
                            gac.PerformClick();
                        }
                        break;
                    case Keys.F3:
                        if (gay.Enabled)
                        {
                            gay.PerformClick();
                        }
                        break;
                    case Keys.F2:
                        gad.PerformClick();
                        break;
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.Handle(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // fzw is disposed only when disposing is true and fzw is not null.
            if (disposing && (fzw != null))
            {
                fzw.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
