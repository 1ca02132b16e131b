/*
 * A button for one report document type that keeps a selected flag and raises ClickReportType with
 * its stored type value. Both click handlers put it in the selected state, showing the pressed
 * panel, and then notify subscribers. The overridden hover and leave handlers call the base colour
 * changes only while it is unselected, so a selected button keeps its pressed look until
 * SetSelectOrNot(false) is called.
 */
using System;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.CM.Args;
using ZalveZa.Helper;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 显示报表单据类型控件
    /// </summary>
    public class TSCMReportTypeButton : TSCMButton
    {
        /// <summary>
        /// 报表单据类型
        /// </summary>
        private long mlReportType;
        /// <summary>
        /// 单据按钮是否被选中
        /// </summary>
        private bool mbIsClick = false;

        /// <summary>
        /// 单击事件
        /// </summary>
        public event TSCMReportTypeEventHandle ClickReportType;

        #region 控件变色

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        void plMouseDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Selection is set before the event is raised, so a subscriber that reads the
                // button's state already sees it selected.
                this.SetSelectOrNot(true);

                // Without subscribers the event is skipped. The args carry mlReportType so a
                // subscriber can tell which report type was chosen.
                if (this.ClickReportType != null)
                {
                    TSCMReportTypeArgs oArgs = new TSCMReportTypeArgs(this.mlReportType);
                    // The original sender and EventArgs are passed through unchanged, together
                    // with the type args.
                    this.ClickReportType(sender, e, oArgs);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from selecting or from any subscriber go to WinFunction.DealWithError
                // and do not escape the WinForms event handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标悬浮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        void plMouseMove_Click(object sender, EventArgs e)
        {
            try
            {
                // This follows the same path as the mouse-down click: select the button, then
                // raise ClickReportType with the same args.
                this.SetSelectOrNot(true);

                if (this.ClickReportType != null)
                {
                    TSCMReportTypeArgs oArgs = new TSCMReportTypeArgs(this.mlReportType);
                    this.ClickReportType(sender, e, oArgs);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 鼠标移动至按钮上
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        public override void plMouseMove_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // While the button is selected, hover recolouring is skipped so the pressed panel
                // stays visible.
                if (!this.mbIsClick)
                {
                    base.plMouseMove_MouseUp(sender, e);//将按钮设置为鼠标停留的颜色
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 鼠标离开了按钮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        public override void plMouseMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Without this guard, moving the mouse off a selected button would replace its
                // pressed look.
                if (!this.mbIsClick)
                {
                    base.plMouseMove_MouseLeave(sender, e);//移除按钮鼠标停留颜色
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 从点击状态离开
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        public override void plMouseDown_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The base reset runs only for unselected buttons, so a selected button keeps its
                // pressed colour after the mouse leaves.
                if (!this.mbIsClick)
                {
                    base.plMouseDown_MouseLeave(sender, e);//将按钮颜色重置为原来颜色
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// 设置按钮是否被选中
        /// </summary>
        /// <param name="bIsSelected">按钮被选中true,否则false</param>
        public void SetSelectOrNot(bool bIsSelected)
        {
            // The flag is stored first so the overridden mouse handlers check the new state on
            // later events.
            this.mbIsClick = bIsSelected;

            // With true, the pressed panel is shown and the normal panel hidden; with false it is
            // the reverse.
            if (bIsSelected)
            {
                this.plMouseDown.Visible = true;
                this.plNormal.Visible = false;
            }
            else
            {
                this.plNormal.Visible = true;
                this.plMouseDown.Visible = false;
            }
            // The hover panel is hidden in both cases, so after this call only the normal or the
            // pressed panel is visible.
            this.plMouseMove.Visible = false;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class cleanup runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
