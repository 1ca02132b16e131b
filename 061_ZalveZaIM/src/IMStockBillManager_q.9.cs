/*
 * Opens, re-docks or rebuilds three side panels of the stock bill page through the docking
 * manager, then copies the page's service objects, codes and flags onto the panel. ShowRPage and
 * ShowLPage share one three-way choice. With no live panel, they create a floating one. If the
 * panel has its floating width, they move it and either make it an auto-hide child of frmMain or
 * rebuild it in the dock container. Any other width closes it and rebuilds it there. The form
 * fields keep panels between calls, so the branch taken depends on what earlier calls left.
 * TSDockingManagerSize fits the document area to the right dock container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking;
using CYSAREX.ToolLibrary;
using CYSAREX;
using System.Resources;
using ZalveZa.IM.Common;
using ZalveZa.IM.Controls;

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : ZalveZa.UIBase.UIPageBase
    {

        /// <summary>
        /// 转运单货物看板
        /// </summary>
        public void ShowRPage()
        {
            Form frmRI;
            // An open in-transit panel is closed before the out-stock panel is shown.
            frmRI = TSDockedForms.GetForm(typeof(frmRightInTransit));
            if (frmRI != null)//当前窗体已打开
            {
                frmRI.Close();
            }
            // A null or disposed field means there is no live panel. A new one is registered on
            // the right under a fixed Guid and floated.
            if (frmRO == null || frmRO.IsDisposed)//窗体未打开时执行,点击[最大化]时标志为:true
            {
                frmRO = new frmRightOutStock();
                DockingManager.Add(frmRO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, new Guid("{3AAA6F39-1D40-4a17-910E-57EB56E3E321}"));
                DockingManager.DockForm(DockingManager.GetFormInfo(frmRO), DockStyle.Bottom, Enums.zDockMode.FloatOnly);//新窗体在桌面显示
                frmRO.Show();//Show小窗体
            }
            else if (frmRO.Bounds.Width == 250)//最大化时执行
            {
                // Width 250 is the floating width this branch itself assigns. Such a panel is
                // moved to x 643, y -589 at 250x200 before it is re-docked.
                frmRO.Bounds = new Rectangle(643, -589, 250, 200);
                if (frmRO.TopLevel == true)
                {
                    // A top-level form cannot be placed inside another control in WinForms.
                    // TopLevel is therefore cleared before the panel is docked into frmMain as a
                    // passive auto-hide pane.
                    frmRO.TopLevel = false;
                    //标准思维                             
                    frmRO.Refresh();
                    frmRO.Text = string.Empty;
                    frmRO.Show();
                    DockingManager.DockForm(DockingManager.GetFormInfo(frmRO), frmMain, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, Enums.zDockMode.PassiveAutoHide);//小窗体显示为可自动隐藏的大窗体
                }
                else
                {
                    // A panel that is already a child form is closed and replaced by a fresh one,
                    // which is shown in frmMain's dock container on the right.
                    frmRO.Close();
                    //特殊思维
                    frmRO = new frmRightOutStock();
                    ShowFormInDockContainer(null, frmMain,frmRO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, true);//frmMain:DockContainer
                }
            }
            else
            {
                // At any other width the panel is discarded and a new one is hosted in the dock
                // container.
                frmRO.Close();
                frmRO = new frmRightOutStock();
                ShowFormInDockContainer(null, frmMain, frmRO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, true);//frmMain:DockContainer
            }
            if (frmRO != null)
            {                
                // Runs after every branch, so whichever panel instance is now in frmRO gets the
                // page's current settings. It then starts its query with a null argument.
                frmRO.ImSVRRedel = ImSVRRedel;
                frmRO.FixCode = FixCode;
                frmRO.ImSVRCurd = ImSVRCurd;
                frmRO.ImSVRQuery = ImSVRQuery;
                frmRO.EnableWhse = EnableWhse;
                frmRO.EnableProduct = EnableProduct;
                frmRO.ImSVRComm = ImSVRComm;
                frmRO.CommMainID = CommMainID; //2014-5-15开发反馈sprint2_bug581
                frmRO.WhseID = WhseID;
                frmRO.EProduct_Status = EProduct_Status;
                frmRO.PerformQuery(null);
            }
        }

       

        /// <summary>
        /// 添加新的看板
        /// </summary>
        public void ShowLPage()
        {
            // Same branch scheme as ShowRPage, but docks on the left with its own Guid, a floating
            // width of 200 and x position 340.
            if (frmLO == null || frmLO.IsDisposed)
            {
                frmLO = new frmLeftStockBoard();
                DockingManager.Add(frmLO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Left, new Guid("{BFF85BBD-5E20-4984-9BF5-69F5C081F2C2}"));
                DockingManager.DockForm(DockingManager.GetFormInfo(frmLO), DockStyle.Bottom, Enums.zDockMode.FloatOnly);
                frmLO.Show();
            }
            else if (frmLO.Bounds.Width == 200)
            {
                frmLO.Bounds = new Rectangle(340, -589, 200, 200);
                if (frmLO.TopLevel == true)
                {
                    frmLO.TopLevel = false;
                    //标准思维                             
                    frmLO.Refresh();
                    frmLO.Text = string.Empty;
                    frmLO.Show();
                    DockingManager.DockForm(DockingManager.GetFormInfo(frmLO), frmMain, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Left, Enums.zDockMode.PassiveAutoHide);
                }
                else
                {
                    frmLO.Close();
                    //特殊思维
                    frmLO = new frmLeftStockBoard();
                    ShowFormInDockContainer(null, frmMain, frmLO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Left, true);
                }

            }
            else
            {
                frmLO.Close();
                frmLO = new frmLeftStockBoard();
                ShowFormInDockContainer(null, frmMain, frmLO, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Left, true);
            }
            if (frmLO != null)
            {
                // Unlike the right panel, the left one receives the stock bill service. It gets no
                // warehouse id or product status, and no query is started here.
                frmLO.ImSVRRedel = ImSVRRedel;
                frmLO.FixCode = FixCode;
                frmLO.ImSVRCurd = ImSVRCurd;
                frmLO.ImSVRQuery = ImSVRQuery;
                frmLO.EnableWhse = EnableWhse;
                frmLO.EnableProduct = EnableProduct;
                frmLO.ImSVRComm = ImSVRComm;
                frmLO.CommMainID = CommMainID;//2014-5-15开发反馈sprint2_bug581
                frmLO.ImSVRStockBill = ImSVRStockBill;
            }
        }

        /// <summary>
        /// Uses the same creation and auto-hide path as ShowRPage for the lot number panel, at x 0
        /// with width 250. In the other two branches it only closes the panel and creates no
        /// replacement.
        /// </summary>
        public void ShowOther()
        {
            if (frmOther == null || frmOther.IsDisposed)
            {
                frmOther = new frmLotNumDelist();
                DockingManager.Add(frmOther, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, new Guid("{34094AFA-D61A-491f-ACA7-CDED164EBE15}"));
                DockingManager.DockForm(DockingManager.GetFormInfo(frmOther), DockStyle.Bottom, Enums.zDockMode.FloatOnly);
                frmOther.Show();
            }
            else if (frmOther.Bounds.Width == 250)
            {
                frmOther.Bounds = new Rectangle(0, -589, 250, 200);
                if (frmOther.TopLevel == true)
                {
                    frmOther.TopLevel = false;
                    //标准思维                             
                    frmOther.Refresh();
                    frmOther.Text = string.Empty;
                    frmOther.Show();
                    DockingManager.DockForm(DockingManager.GetFormInfo(frmOther), frmMain, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, Enums.zDockMode.PassiveAutoHide);
                }
                else
                {
                    // Closes the panel without creating a new one, and the field still refers to
                    // the closed form.
                    frmOther.Close();
                }

            }
            else
            {
                frmOther.Close();
            }
            if (frmOther != null)
            {
                // These settings are written to whatever form frmOther refers to, including one
                // just closed above.
                frmOther.ImSVRRedel = ImSVRRedel;
                frmOther.FixCode = FixCode;
                frmOther.ImSVRCurd = ImSVRCurd;
                frmOther.ImSVRQuery = ImSVRQuery;
                frmOther.EnableWhse = EnableWhse;
                frmOther.EnableProduct = EnableProduct;
                frmOther.ImSVRComm = ImSVRComm;
                frmOther.CommMainID = CommMainID;//2014-5-15开发反馈sprint2_bug581
                frmOther.ImSVRStockBill = ImSVRStockBill;
            }
        }

        #region ShowFormInDockContainer
        /// <summary>
        /// Sets the docking manager's document area to the right dock container's width less 5
        /// pixels, keeping its height. For example, a 400x600 container gives 395x600. Nothing
        /// changes when no right dock container is open.
        /// </summary>
        public void TSDockingManagerSize()
        {
            try
            {
                Form m_frmRightDock = TSDockedForms.GetForm(typeof(frmRightDockContainer));
                //由于窗体显示过来后，默认右键是不存在滚动条，不需要关闭窗体就去掉滚动条
                if (m_frmRightDock != null)
                {
                    Size newsize = new Size(m_frmRightDock.Bounds.Size.Width - 5, m_frmRightDock.Bounds.Size.Height);
                    DockingManager.ExDocument.Size = newsize;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and swallowed, so callers never see a
                // resize failure.
                FunctionsManager.WriteError("TSDockingManagerSize事件出错"+ex.Message);
            }
        }
        #endregion
    }
}
