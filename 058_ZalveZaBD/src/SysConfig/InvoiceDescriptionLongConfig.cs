/*
 * A WinForms page for viewing and editing one long text setting. On load it runs view query 6700
 * filtered on LongSettingFieldName 'InvoiceDescriptionLong' and shows the first row's
 * LongSettingFieldValue in a multiline text box. OK wraps the edited text in a one-row table and
 * sends it to ExecuteSP with the same 6700 id. Every exception in load, close and save goes to
 * WinFunction.DealWithError instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Helper;
namespace ZalveZa.BD.SysConfig
{
    public class InvoiceDescriptionLongConfig : UIPageBase
    {
        private IContainer components;
        private GroupBox gbTextBox;
        private TextBox txtInvoiceDescriptionLong;
        private Panel pnlButton;
        private Button btnClose;
        private Button btnOK;

        #region 页面初始化
        public InvoiceDescriptionLongConfig()
            : base()
        {
            InitializeComponent();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            //分发完成事件
            UIReadyEventArgs params_UIReady = new UIReadyEventArgs();
            // The ready event is raised only after the base pre-show step has run.
            this.OnPageReady(params_UIReady);
        }
        #endregion

        #region 加载页面

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                DataTable systemLongConfigTable = (DataTable)ClientExcuteSQL.ExecuteViewQuery(6700, "LongSettingFieldName='InvoiceDescriptionLong'").ToTable();
                // Rows[0] expects the query to return at least one row; an empty result throws
                // here and the catch below reports it.
                txtInvoiceDescriptionLong.Text = systemLongConfigTable.Rows[0]["LongSettingFieldValue"].ToString();
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #endregion 加载页面

        #region 按钮事件
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataView resultView = null;
            DataSet resultSet = null;
            try
            {
                DataTable temp = new DataTable();
                // The table carries only the value column, with no field name, so ExecuteSP
                // receives just the text.
                temp.Columns.Add("LongSettingFieldValue", typeof(string));
                DataRow r = temp.NewRow();
                r["LongSettingFieldValue"] = txtInvoiceDescriptionLong.Text;
                temp.Rows.Add(r);
                ClientExcuteSQL.ExecuteSP(6700, temp, ref resultView, ref resultSet);
                // The message appears only when ExecuteSP returns without throwing.
                WinFunction.ShowNormalMessage("设置完成");
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group box fills the space left above the 43-pixel button panel docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTextBox = new GroupBox();
            this.pnlButton = new Panel();
            this.txtInvoiceDescriptionLong = new TextBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.gbTextBox.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTextBox
            // 
            this.gbTextBox.Controls.Add(this.txtInvoiceDescriptionLong);
            this.gbTextBox.Dock = DockStyle.Fill;
            this.gbTextBox.Location = new Point(0, 0);
            this.gbTextBox.Name = "gbTextBox";
            this.gbTextBox.Size = new Size(540, 206);
            this.gbTextBox.TabIndex = 0;
            this.gbTextBox.TabStop = false;
            this.gbTextBox.Text = "";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnClose);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 206);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(540, 43);
            this.pnlButton.TabIndex = 1;
            // 
            // txtInvoiceDescriptionLong
            // 
            this.txtInvoiceDescriptionLong.Dock = DockStyle.Fill;
            this.txtInvoiceDescriptionLong.Location = new Point(3, 17);
            this.txtInvoiceDescriptionLong.Multiline = true;
            this.txtInvoiceDescriptionLong.Name = "txtInvoiceDescriptionLong";
            this.txtInvoiceDescriptionLong.Size = new Size(534, 186);
            this.txtInvoiceDescriptionLong.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(88, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(334, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // InvoiceDescriptionLongConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbTextBox);
            this.Controls.Add(this.pnlButton);
            this.DialogSizeAuto = true;
            this.Name = "InvoiceDescriptionLongConfig";
            this.PageTitle = "";
            this.Size = new Size(540, 249);
            this.gbTextBox.ResumeLayout(false);
            this.gbTextBox.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
