/*
 * A query screen that shows product color door-width results in the grid inherited from the base
 * query class and narrows the rows as the user edits two code editors. It names the result type
 * for the base class and moves the filter panel to the top of the form on load. Either editor's
 * change handler rebuilds one DataView RowFilter from both editors' escaped values, so the order
 * of edits doesn't matter.
 */
using System;
using System.Data;
using System.Text;

namespace ZalveZa.BD
{
    /// <summary>
    /// 产品配色门幅表-查询UI
    /// </summary>
    public partial class MMItemColorDoorNum_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        private System.ComponentModel.IContainer components = null;

        public MMItemColorDoorNum_q()
            : base()
        {
            InitializeComponent();
        }

        #region 继承父类的属性及方法

        /// <summary>
        /// Gives the base query class the adapter result type this screen works with.
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.BD.Adapter.MMItemColorDoorNum_Result); }
        }

        #endregion

        #region 重载系统方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Controls.Add(this.pnlButton);
            // The designer placed panel1 inside pnlTitle; adding it here moves it to the form
            // itself, since a WinForms control has only one parent.
            this.Controls.Add(this.panel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.BringToFront();

            this.grdMain.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 事件方法

        private void ValueChangedByEdit_txtNCode(object sender, EventArgs e)
        {
            // The grid's source must be a DataView for the filter to be set.
            object o = this.grdMain.DataSource;
            string strMN = EscapeLikeValue(txtNCode.Value4DB.ToString());
            string strItemNCode = EscapeLikeValue(txtItemNCode.Value4DB.ToString());

            (o as DataView).RowFilter = "MeterialSeriesNCodeName like '%" + strMN + "%' and ItemAttrib4 like '%" + strItemNCode + "%'";
        }

        /// <summary>
        /// Builds the same combined filter as the other handler, so both conditions always apply
        /// together.
        /// </summary>
        private void txtItemNCode_ValueChangedByEdit(object sender, EventArgs e)
        {
            object o = this.grdMain.DataSource;
            string strMN = EscapeLikeValue(txtNCode.Value4DB.ToString());
            string strItemNCode = EscapeLikeValue(txtItemNCode.Value4DB.ToString());

            (o as DataView).RowFilter = "MeterialSeriesNCodeName like '%" + strMN + "%' and ItemAttrib4 like '%" + strItemNCode + "%'";
        }

        /// <summary>
        /// Brackets make wildcards and brackets literal inside a LIKE pattern, and a quote is
        /// doubled to stay inside the string literal; for example, a%b' becomes a[%]b''.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtItemNCode = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtNCode = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.panel1);
            this.pnlTitle.Size = new System.Drawing.Size(385, 44);
            this.pnlTitle.Controls.SetChildIndex(this.panel1, 0);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(385, 40);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtNCode);
            this.panel1.Controls.Add(this.txtItemNCode);
            this.panel1.Location = new System.Drawing.Point(66, 6);
            this.panel1.Name = "pnlFilter";
            this.panel1.Size = new System.Drawing.Size(298, 32);
            this.panel1.TabIndex = 12;
            // 
            // txtItemNCode
            // 
            this.txtItemNCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtItemNCode.CaculateCanEdit = false;
            this.txtItemNCode.CanBeEmpty = true;
            this.txtItemNCode.Caption = "产品";
            this.txtItemNCode.CaptionForeColor = System.Drawing.Color.Black;
            this.txtItemNCode.CodeColumnName = "NCode";
            this.txtItemNCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txtItemNCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtItemNCode.fTVNCodeClassID = 0;
            this.txtItemNCode.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.txtItemNCode.IncludeNCodeForbidden = false;
            this.txtItemNCode.Location = new System.Drawing.Point(186, 3);
            this.txtItemNCode.Name = "txtBmNodecodecolor";
            this.txtItemNCode.NCodeClassID = 1008;
            this.txtItemNCode.PromptBizObjID = 0;
            this.txtItemNCode.PromptStepAllowNotExists = true;
            this.txtItemNCode.ResetInputPromptDataNextTime = false;
            this.txtItemNCode.SelectionStart = 0;
            this.txtItemNCode.ShowImageBox = false;
            this.txtItemNCode.Size = new System.Drawing.Size(109, 20);
            this.txtItemNCode.TabIndex = 35;
            this.txtItemNCode.Text = "";
            this.txtItemNCode.TSEditorStyle = ZalveZa.Enums.EditorStyle.Code;
            this.txtItemNCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.txtItemNCode.WordWrap = true;
            this.txtItemNCode.ValueChangedByEdit += new System.EventHandler(this.txtItemNCode_ValueChangedByEdit);
            // 
            // txtNCode
            // 
            this.txtNCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtNCode.CaculateCanEdit = false;
            this.txtNCode.CanBeEmpty = true;
            this.txtNCode.Caption = "物料系列";
            this.txtNCode.CaptionForeColor = System.Drawing.Color.Black;
            this.txtNCode.CodeColumnName = "NCode";
            this.txtNCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txtNCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtNCode.fTVNCodeClassID = 0;
            this.txtNCode.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.txtNCode.IncludeNCodeForbidden = false;
            this.txtNCode.Location = new System.Drawing.Point(3, 3);
            this.txtNCode.Name = "txtEditorNew1";
            this.txtNCode.NCodeClassID = 0;
            this.txtNCode.PromptBizObjID = 0;
            this.txtNCode.PromptStepAllowNotExists = true;
            this.txtNCode.ResetInputPromptDataNextTime = false;
            this.txtNCode.SelectionStart = 0;
            this.txtNCode.ShowImageBox = false;
            this.txtNCode.Size = new System.Drawing.Size(173, 20);
            this.txtNCode.TabIndex = 36;
            this.txtNCode.Text = "";
            this.txtNCode.TSEditorStyle = ZalveZa.Enums.EditorStyle.Code;
            this.txtNCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.txtNCode.WordWrap = true;
            this.txtNCode.ValueChangedByEdit += new System.EventHandler(this.ValueChangedByEdit_txtNCode);
            // 
            // MMItemColorDoorNum_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MMItemColorDoorNum_q";
            this.Size = new System.Drawing.Size(385, 549);
            this.pnlTitle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// txtNCode filters MeterialSeriesNCodeName and txtItemNCode filters ItemAttrib4.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtNCode;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCode;
    }
}
