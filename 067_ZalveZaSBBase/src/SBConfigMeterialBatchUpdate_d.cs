/*
 * A dialog page that collects a length, a spacing and a range value and hands them back to its
 * caller after it closes. The constructor builds the controls, applies the current style and swaps
 * in themed button images. The submit button reads the three editors into private fields, sets a
 * flag and closes the page. The close button clears the flag and closes. Callers check IsSubmit
 * first, then read the three Output properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Styles;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 物料批量修改对话框
    /// </summary>
    public class SBConfigMeterialBatchUpdate_d : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// The outputs start as empty strings and are filled only by btnSubmit_Click, so after a
        /// cancel the caller gets "" rather than null.
        /// </summary>
        private string outputLength = "";           //修改长度
        private string outputLeave = "";            //修改离隔
        private string outputRange = "";            //设定范围
        /// <summary>
        /// Only btnSubmit_Click sets this to true, so any other way of closing leaves it at its
        /// default of false.
        /// </summary>
        private bool isSubmit;                      //是否单击确定

        private System.ComponentModel.IContainer components;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSubmit;
        private ZalveZa.Controls.TSEditor txtBatchUpdateLength;
        private ZalveZa.Controls.TSEditor txtRange;
        private ZalveZa.Controls.TSEditor txtBatchUpdateLeave;

        #region 窗体初始化

        /// <summary>
        ///  构造方法
        /// </summary>
        public SBConfigMeterialBatchUpdate_d()
        {
            InitializeComponent();
            // TSStyleChanged sets the toolbar colour, so it has to run after InitializeComponent
            // has created erpToolStrip1.
            TSStyleChanged();
            // These images replace the ones InitializeComponent loaded from resources, which is
            // why they are set after it.
            this.btnClose.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnClose");
            this.btnSubmit.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnGenTarget");
            this.DialogSizeAuto = true;
        }

        /// <summary>
        /// 样式变更
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            erpToolStrip1.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }
        #endregion

        #region 窗体加载
        /// <summary>
        /// 窗体加载
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs args = new ZalveZa.BaseType.UIReadyEventArgs();
            // The ready event is raised only after the base class has finished preparing the page.
            OnPageReady(args);
        }

        #endregion

        #region 按钮事件
        /// <summary>
        /// 确定按钮点击事件,传出修改信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(Object sender, EventArgs e)
        {
            try
            {
                // TrimEnd removes only trailing whitespace; leading spaces are kept. The length
                // and spacing editors are typed Int, and the range editor has no value type set.
                this.outputLength = txtBatchUpdateLength.Value4DB.ToString().TrimEnd();
                this.outputLeave = txtBatchUpdateLeave.Value4DB.ToString().TrimEnd();
                this.outputRange = txtRange.Value4DB.ToString().TrimEnd();
                // The flag is set only after all three values are read. If any read throws, the
                // error is handled, isSubmit stays false and the page stays open.
                this.isSubmit = true;
                this.Close();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.isSubmit = false;
                this.Close();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }
        #endregion

        #region 对外提供属性
        /// <summary>
        /// 是否单击确定
        /// </summary>
        internal bool IsSubmit
        {
            get
            {
                // Check this before using the outputs. When it is false they keep whatever they
                // held before.
                return this.isSubmit;
            }
        }

        /// <summary>
        /// 修改长度
        /// </summary>
        internal string OutputLength
        {
            get
            {
                return this.outputLength;
            }
        }
        /// <summary>
        ///  修改离隔
        /// </summary>
        internal string OutputLeave
        {
            get
            {
                return this.outputLeave;
            }
        }
        /// <summary>
        /// 设定范围
        /// </summary>
        internal string OutputRange
        {
            get
            {
                return this.outputRange;
            }
        }
        #endregion

        #region 窗体Dispose方法
        /// <summary>
        /// 【释放当前窗体对象占用的内存空间】
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container's components are disposed here. The base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SBConfigMeterialBatchUpdate_d));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSubmit = new System.Windows.Forms.ToolStripButton();
            this.txtBatchUpdateLength = new ZalveZa.Controls.TSEditor();
            this.txtRange = new ZalveZa.Controls.TSEditor();
            this.txtBatchUpdateLeave = new ZalveZa.Controls.TSEditor();
            this.erpToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(269, 35);
            this.erpToolStrip1.TabIndex = 0;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // txtBatchUpdateLength
            // 
            this.txtBatchUpdateLength.CanBeEmpty = true;
            this.txtBatchUpdateLength.Caption = "";
            this.txtBatchUpdateLength.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.BoundText;
            this.txtBatchUpdateLength.Location = new System.Drawing.Point(37, 50);
            this.txtBatchUpdateLength.Name = "txtBatchUpdateLength";
            this.txtBatchUpdateLength.NCodeClassID = 0;
            this.txtBatchUpdateLength.PromptBizObjID = 0;
            this.txtBatchUpdateLength.ResetInputPromptDataNextTime = false;
            this.txtBatchUpdateLength.Size = new System.Drawing.Size(188, 21);
            this.txtBatchUpdateLength.TabIndex = 18;
            this.txtBatchUpdateLength.Text = "";
            this.txtBatchUpdateLength.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            // 
            // txtRange
            // 
            this.txtRange.CanBeEmpty = true;
            this.txtRange.Caption = "";
            this.txtRange.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.BoundText;
            this.txtRange.Location = new System.Drawing.Point(37, 110);
            this.txtRange.Name = "tsRange";
            this.txtRange.NCodeClassID = 0;
            this.txtRange.PromptBizObjID = 0;
            this.txtRange.ResetInputPromptDataNextTime = false;
            this.txtRange.Size = new System.Drawing.Size(188, 21);
            this.txtRange.TabIndex = 19;
            this.txtRange.Text = "";
            // 
            // txtBatchUpdateLeave
            // 
            this.txtBatchUpdateLeave.CanBeEmpty = true;
            this.txtBatchUpdateLeave.Caption = "";
            this.txtBatchUpdateLeave.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.BoundText;
            this.txtBatchUpdateLeave.Location = new System.Drawing.Point(37, 80);
            this.txtBatchUpdateLeave.Name = "txtBatchUpdateLeave";
            this.txtBatchUpdateLeave.NCodeClassID = 0;
            this.txtBatchUpdateLeave.PromptBizObjID = 0;
            this.txtBatchUpdateLeave.ResetInputPromptDataNextTime = false;
            this.txtBatchUpdateLeave.Size = new System.Drawing.Size(188, 21);
            this.txtBatchUpdateLeave.TabIndex = 20;
            this.txtBatchUpdateLeave.Text = "";
            this.txtBatchUpdateLeave.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            // 
            // SBConfigMeterialBatchUpdate_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBatchUpdateLeave);
            this.Controls.Add(this.txtRange);
            this.Controls.Add(this.txtBatchUpdateLength);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "SBConfigMeterialBatchUpdate_d";
            this.Size = new System.Drawing.Size(269, 140);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
