/*
 * Event handlers and helpers for an edit form that marks a border item as approved or unapproved.
 * Each of the two approval handlers builds a one-row table holding mlItemNCodeID and passes it by
 * number to a stored procedure. Each then sets the flag atk, calls awb, and updates atg through
 * ayz. awi loads the same flag from the NCodeApproved field of atl. A link click opens page
 * "44011", and awl takes a header image and header ID from the row that page returns.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class frmEditBorderItem : ZalveZa.UIBase.UIPageBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awg(object sender, EventArgs e)
        {
            DataTable table = default;
            DataRow row = default;
            DataView view = default;
            DataSet dataSet = default;
            try
            {
                // Nothing runs unless the prompt returns Yes; the prompt asks the user to confirm
                // the reverse approval (反审核).
                if (azj("确实要执行<反审核>操作吗？") == System.Windows.Forms.DialogResult.Yes)
                {
                    table = new System.Data.DataTable();
                    // The table has a single long column, NCodeItemID, so the procedure receives
                    // exactly one item key, mlItemNCodeID, in one row.
                    azm(azk(table), "NCodeItemID",
                        azl(typeof (long).TypeHandle));
                    row = (System.Data.DataRow)azn(table);
                    azo(row, "NCodeItemID", mlItemNCodeID);
                    azq(azp(table), row);
                    azr(table);
                    // This handler calls procedure 1001704, while awh calls 1001703. The view and
                    // dataSet are passed by ref but are not read afterwards.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001704, table, ref view,
                        ref dataSet);
                    // atk is set before awb runs, and ayz receives false to match the 0.
                    atk = 0;
                    awb();
                    if (atg != null)
                    {
                        ayz(atg, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the procedure call, goes to axx. If it happens
                // before atk is assigned, atk keeps its old value.
                axx(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awh(object sender, EventArgs e)
        {
            DataTable table = default;
            DataRow row = default;
            DataView view = default;
            DataSet dataSet = default;
            try
            {
                // The flow is the same as awg, but for approval (审核): procedure 1001703, atk set
                // to 1, and true passed to ayz.
                if (azj("确实要执行<审核>操作吗？") == System.Windows.Forms.DialogResult.Yes)
                {
                    table = new System.Data.DataTable();
                    azm(azk(table), "NCodeItemID",
                        azl(typeof (long).TypeHandle));
                    row = (System.Data.DataRow)azn(table);
                    azo(row, "NCodeItemID", mlItemNCodeID);
                    azq(azp(table), row);
                    azr(table);
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001703, table, ref view,
                        ref dataSet);
                    atk = 1;
                    awb();
                    if (atg != null)
                    {
                        ayz(atg, true);
                    }
                }
            }
            catch (Exception ex)
            {
                axx(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awi()
        {
            // The null check comes first, so aya never receives null. If either test fails, atk
            // keeps its previous value.
            if (atl != null && aya(this.atl) == 1)
            {
                // bbd converts the NCodeApproved value into atk, the same flag that awg and awh
                // set to 0 and 1.
                atk =
                    bbd(
                        ayc(ayb(atl, 0),
                            "NCodeApproved"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awj()
        {
            bbe(130001);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awk(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // awl is attached before azv is called on the page, so the page's prompt-return
                // event reaches this form.
                ZalveZa.UIBase.UIPageBase page = (ZalveZa.UIBase.UIPageBase) azy("44011");
                bbf(page, new ZalveZa.UIControl.PromptReturnEventHandler(awl));
                azv(page);
            }
            catch (Exception ex)
            {
                axx(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awl(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            try
            {
                System.Data.DataRow row = (System.Data.DataRow) bad(e);
                // The as-cast passes null to baw, rather than throwing, when DoorStructHeaderImg
                // holds something other than an Image.
                baw(ayu(row, "DoorStructHeaderImg") as System.Drawing.Image);
                // BOMDoorStructHeaderID from the same returned row goes through bae into atm.
                atm =
                    bae(ayu(row,
                        "BOMDoorStructHeaderID"));
            }
            catch (Exception ex)
            {
                axx(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void awm(object sender, TSPanelParmHeightArgs e)
        {
            try
            {
                // ato receives the value bbg reads from the args, and auq receives that value plus
                // 10; for example, 200 gives 200 and 210.
                bbh(ato,
                    bbg(e));
                bbh(auq, bbg(e) +
                         10);
            }
            catch (Exception ex)
            {
                axx(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // atp is released only when disposing is true, but bbi runs in both cases.
            if (disposing && atp != null)
            {
                ayr(atp);
            }

            bbi(this, disposing);
        }
    }
}
