using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Base;
using ZalveZa.UIBase;
using CYSAREX.DataAccess;
using ZENROVIO.Base;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.WP;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Styles;
using ZalveZa.UIBase_Perm;
using ZalveZa.IUI;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Args;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        #region 重写方法
        /// <summary>
        /// 加载
        /// </summary>
        protected override void OnPageReady(UIReadyEventArgs stReadyArgs)
        {
            base.OnPageReady(stReadyArgs);
            ActionTime.SMWindowDetailDoor(this.Handle.ToString(), enActionTime.OnLoad);
            // The centred location is overridden by Dock Fill a few lines below.
            tsItemInfo.Location = new Point((this.Width - tsItemInfo.Width) / 2, 1);
            tsItemInfo.Name = "tsItemInfo";
            tsItemInfo.TabIndex = 0;
            // The item info reads the same shared parameter dictionary that the key handler
            // checks.
            tsItemInfo.PageParam = ZenroVioContext.ZenroVioCurrentParamDict;
            tsItemInfo.IsWPInvoiceDetail = true;
            tsItemInfo.Dock = DockStyle.Fill;
            tsSplitterParmAdd.Dock = DockStyle.Bottom;
            zenrovioCal.AutoScroll = true;
            zenrovioCal.Dock = DockStyle.Fill;
            // FindForm returns null while the page is not yet on a form. KeyPreview lets the form
            // pass Ctrl+A to this page's KeyDown even when a child control has focus.
            if (this.FindForm() != null)
            {
                this.FindForm().KeyPreview = true;
            }
            // The handler is added on every OnPageReady call, so a second call would add Ctrl+A
            // twice.
            this.KeyDown += new KeyEventHandler(SMSalesOrderDetailGlassItemWP_KeyDown);
        }
        #endregion


        #region 重写事件
        /// <summary>
        /// 页面展示之前激发的事件
        /// </summary>
        protected override void PreShowPage()
        {
            base.PreShowPage();
        }
        #endregion


        #region SplitContainer样式修改
        /// <summary>
        /// SplitContainer是否自动调整 修改为控制Panel1的高度
        /// </summary>
        /// <param name="e"></param>
        private void scCalutateQty_Panel1_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            // All four scCalutateQty handlers share this rule. Above 300 px, Panel1 takes all but
            // 40 px, e.g. 609 - 40 = 569. Otherwise the splitter is pinned at 300. The second
            // check reads Panel1 again after the first branch has resized it.
            if (scCalutateQty.Panel1.Height > 300)
            {
                // Setting SplitterDistance fires Layout again. This branch settles because Panel1
                // then stays above 300.
                scCalutateQty.SplitterDistance = scCalutateQty.Height - 40;
                pSetItemInfoControlHeight();
            }
            if (scCalutateQty.Panel1.Height <= 300)
            {
                CalSplitContainerValues(scCalutateQty.Height);
                pSetItemInfoControlHeight();
            }
        }

        /// <summary>
        /// SplitContainer自动调整时区域重新布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scCalutateQty_Panel1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (scCalutateQty.Panel1.Height > 300)
            {
                scCalutateQty.SplitterDistance = scCalutateQty.Height - 40;
                pSetItemInfoControlHeight();
            }
            if (scCalutateQty.Panel1.Height <= 300)
            {
                CalSplitContainerValues(scCalutateQty.Height);
                pSetItemInfoControlHeight();
            }
        }

        /// <summary>
        /// SplitContainer是否自动调整 , 修改自身的高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scCalutateQty_Panel2_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            if (scCalutateQty.Panel1.Height > 300)
            {
                scCalutateQty.SplitterDistance = scCalutateQty.Height - 40;
                pSetItemInfoControlHeight();
            }
            if (scCalutateQty.Panel1.Height <= 300)
            {
                CalSplitContainerValues(scCalutateQty.Height);
                pSetItemInfoControlHeight();
            }
        }

        /// <summary>
        /// SplitContainer自动调整时区域重新布局 , 修改自身的高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scCalutateQty_Panel2_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (scCalutateQty.Panel1.Height > 300)
            {
                scCalutateQty.SplitterDistance = scCalutateQty.Height - 40;
                pSetItemInfoControlHeight();
            }
            if (scCalutateQty.Panel1.Height <= 300)
            {
                CalSplitContainerValues(scCalutateQty.Height);
                pSetItemInfoControlHeight();
            }
        }

        /// <summary>
        /// SplitContainer是否自动调整 , 修改自身的高度
        /// </summary>
        /// <param name="e"></param>
        private void scDoor_Panel1_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            // The drawing keeps all but the bottom 80 px of scDoor, e.g. 504 - 80 = 424. A scDoor
            // of 80 px or less keeps its splitter, since SplitContainer rejects a distance that
            // does not fit.
            if (scDoor.Height > 80)
                scDoor.SplitterDistance = scDoor.Height - 80;
        }

        /// <summary>
        /// SplitContainer自动调整时区域重新布局 , 修改自身的高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scDoor_Panel1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (scDoor.Height > 80)
                scDoor.SplitterDistance = scDoor.Height - 80;
        }

        #region 确定大小比例值
        /// <summary>
        /// 确定大小比例值
        /// </summary>
        /// <param name="iHeight"></param>
        private void CalSplitContainerValues(int iHeight)
        {
            // iHeight is not used. The splitter is always set to 300 whatever the height.
            scCalutateQty.SplitterDistance = 300;
        }
        #endregion

        #region 设置ItemInfo的高度
        /// <summary>
        /// 设置ItemInfo的高度
        /// </summary>
        private void pSetItemInfoControlHeight()
        {
            // A Panel2 above 300 px keeps the item info at its designer height of 69. Smaller
            // panels leave a 20 px margin, e.g. 40 - 20 = 20. A Panel2 under 20 px would give a
            // negative height.
            if (scCalutateQty.Panel2.Height > 300)
            {
                tsItemInfo.Height = 69;
            }
            else
            {
                tsItemInfo.Height = scCalutateQty.Panel2.Height - 20;
            }
        }
        #endregion
        #endregion

        #region
        private void SMSalesOrderDetailGlassItemWP_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A adds a parameter only when OPPEnable is 0 and the ZENROVIOState is WP or Both.
            // The tab timer is stopped around the call and restarted after it. OPPEnable must be
            // present and convertible to Int16, or Convert throws.
            if (Convert.ToInt16(ZenroVioContext.ZenroVioCurrentParamDict["OPPEnable"]) == 0 && (ModifgBillConfig.GetModifyStatus("ZENROVIOState") == ModifyStatus.ZENROVIOState_WP || ModifgBillConfig.GetModifyStatus("ZENROVIOState") == ModifyStatus.ZENROVIOState_Both) && (e.Control && e.KeyCode == Keys.A))
            {
                timerTabFire.Enabled = false;
                toolMenu_Click(toolMenuAddParm, null);
                timerTabFire.Enabled = true;
            }
            // With OPPEnable set to 1 the ZENROVIOState is ignored, and Ctrl+A works in any TSOPPState
            // except Init. The two conditions need OPPEnable to be 0 and 1, so one key press never
            // runs both branches.
            if ((Convert.ToInt16(ZenroVioContext.ZenroVioCurrentParamDict["OPPEnable"]) == 1) && (e.Control && e.KeyCode == Keys.A) && ModifgBillConfig.GetModifyStatus("TSOPPState") != ModifyStatus.TSOPPState_Init)
            {
                timerTabFire.Enabled = false;
                toolMenu_Click(toolMenuAddParm, null);
                timerTabFire.Enabled = true;
            }
        }

        #endregion
    }
}
