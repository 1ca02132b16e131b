/*
 * Lets the user search a data grid that the caller passes in, but does no matching itself: each
 * search button packs the typed text, the search type and the grid into a SearchInfoArgs and
 * raises TSSearchActionEvent. The subscriber does the search and writes ResultCount, which the
 * form then shows in lblResultCount. Every handler passes any exception to
 * Helper.WinFunction.DealWithError. bolIsClose is false from construction until the form has
 * closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 快速查询窗口类
    /// </summary>
    public partial class TSSpeedQuery : Form
    {
        private TSDataGridViewExt grdMain;
        private IContainer components;

        private Button btnCancel;

        private Button btnSearchAll;

        private Button btnSearchNext;

        private Label lblResultCount;

        private TSEditor txtRange;

        private TSEditor txtSearchContent;

        public event TSSearchActionEventHandler TSSearchActionEvent;

        public TSSpeedQuery(TSDataGridViewExt grdMain,string strHistorySearchText)
        {
            // Kept only so that each search request can hand the grid on to the event subscriber.
            this.grdMain = grdMain;
            bolIsClose = false;
            this.InitializeComponent();
            this.Icon = Settings.IconMain;
            // Pre-fills the box with the text from an earlier search.
            this.txtSearchContent.Value4DB = strHistorySearchText;
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Set after base.OnClosed, so code holding this instance can tell that it is no longer
            // open.
            this.bolIsClose = true;
        }
        /// <summary>
        /// 点击查询按钮
        /// </summary>
        private void btnSearchAll_Click(object sender, EventArgs e)
        {
            try
            {
                // TrimEnd strips only trailing whitespace, so leading spaces stay part of the
                // search text.
                SearchInfoArgs oSearchInfoArgs = new SearchInfoArgs(
                    this.txtSearchContent.Value4DB.ToString().TrimEnd(),
                    SearchType.SearchAll,
                    this.grdMain
                    );

                this.OnTSSearchActionEvent(oSearchInfoArgs);
                // Read after the event returns, so it shows whatever the subscriber stored; if
                // nothing subscribed, it shows the value from the SearchInfoArgs constructor.
                this.lblResultCount.Text = oSearchInfoArgs.ResultCount + "个单元格被找到";
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 点击下一个按钮
        /// </summary>
        private void btnSearchNext_Click(object sender, EventArgs e)
        {
            try
            {
                SearchInfoArgs oSearchInfoArgs = new SearchInfoArgs(
                    this.txtSearchContent.Value4DB.ToString().TrimEnd(),
                    SearchType.SearchNextOne,
                    this.grdMain
                    );

                this.OnTSSearchActionEvent(oSearchInfoArgs);
                this.lblResultCount.Text = oSearchInfoArgs.ResultCount + "个单元格被找到";
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
     
        protected virtual void OnTSSearchActionEvent(SearchInfoArgs e)
        {
            // With no subscriber the event is null and no search happens.
            if(this.TSSearchActionEvent != null)
            {
                this.TSSearchActionEvent(this, e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this null check guards the
            // call.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearchContent = new TSEditor();
            this.txtRange = new TSEditor();
            this.btnSearchAll = new Button();
            this.btnSearchNext = new Button();
            this.btnCancel = new Button();
            this.lblResultCount = new Label();
            base.SuspendLayout();
            this.txtSearchContent.CanBeEmpty = true;
            this.txtSearchContent.Caption = "";
            this.txtSearchContent.FormatString = "0";
            this.txtSearchContent.IncludeNCodeForbidden = false;
            this.txtSearchContent.Location = new System.Drawing.Point(12, 12);
            this.txtSearchContent.Name = "txtSearchContent";
            this.txtSearchContent.NCodeClassID = 0;
            this.txtSearchContent.PromptBizObjID = 0;
            this.txtSearchContent.ResetInputPromptDataNextTime = false;
            this.txtSearchContent.SelectionStart = 0;
            this.txtSearchContent.Size = new System.Drawing.Size(343, 25);
            this.txtSearchContent.TabIndex = 35;
            this.txtSearchContent.Text = "";
            this.txtSearchContent.TSValueType = enTSTextBoxValueType.String;
            this.txtRange.Caption = "";
            this.txtRange.CodeColumnName = "ConstText";
            this.txtRange.IDColumnName = "ConstValue";
            this.txtRange.IncludeNCodeForbidden = false;
            this.txtRange.Location = new System.Drawing.Point(12, 43);
            this.txtRange.Name = "txtRange";
            this.txtRange.NCodeClassID = 0;
            this.txtRange.PromptBizObjID = 0;
            this.txtRange.PromptButtonType = enPromptButtonType.Combo;
            this.txtRange.ResetInputPromptDataNextTime = false;
            this.txtRange.SelectionStart = 0;
            this.txtRange.Size = new System.Drawing.Size(343, 25);
            this.txtRange.TabIndex = 36;
            this.txtRange.Text = "";
            this.txtRange.TextColumnName = "ConstText";
            this.txtRange.ValueMember = enTSTextBoxMemberType.Text;
            this.btnSearchAll.Location = new System.Drawing.Point(123, 80);
            this.btnSearchAll.Name = "btnSearchAll";
            this.btnSearchAll.Size = new System.Drawing.Size(75, 23);
            this.btnSearchAll.TabIndex = 37;
            this.btnSearchAll.Text = "";
            this.btnSearchAll.UseVisualStyleBackColor = true;
            this.btnSearchAll.Click += this.btnSearchAll_Click;
            this.btnSearchNext.Location = new System.Drawing.Point(204, 80);
            this.btnSearchNext.Name = "btnSearchNext";
            this.btnSearchNext.Size = new System.Drawing.Size(75, 23);
            this.btnSearchNext.TabIndex = 38;
            this.btnSearchNext.Text = "";
            this.btnSearchNext.UseVisualStyleBackColor = true;
            this.btnSearchNext.Click += this.btnSearchNext_Click;
            this.btnCancel.Location = new System.Drawing.Point(285, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += this.btnCancel_Click;
            this.lblResultCount.AutoSize = true;
            this.lblResultCount.Location = new System.Drawing.Point(13, 87);
            this.lblResultCount.Name = "lblResultCount";
            this.lblResultCount.Size = new System.Drawing.Size(41, 12);
            this.lblResultCount.TabIndex = 40;
            this.lblResultCount.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(367, 111);

            base.Controls.Add(this.lblResultCount);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSearchNext);
            base.Controls.Add(this.btnSearchAll);
            base.Controls.Add(this.txtRange);
            base.Controls.Add(this.txtSearchContent);
            base.Name = nameof(TSSpeedQuery);
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            base.TopMost = true;
           
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

}
