/*
 * A modal dialog edits how a BuildSurface's top face is split into cells on each axis, either by a
 * cell span or by a cell count. The constructor reads the surface and, for each axis, selects the
 * count option when the count is positive and otherwise shows the span. The radio handlers enable
 * only the text box of the checked option. Confirm parses and checks the chosen values, asks for
 * confirmation if any check failed, then writes all four cell settings and closes with OK; Cancel
 * closes without writing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


using ZalveZa.DoorDesign;
using ZalveZa.TDRef;
namespace ZalveZa.TD.BuildDesigner
{
    public partial class frmEditTopFace : Form
    {
        /// <summary>
        /// Confirm writes the four cell settings into this object; Cancel leaves it as it was.
        /// </summary>
        private BuildSurface surface;
        private System.ComponentModel.IContainer components;
        public frmEditTopFace(BuildSurface topFace)
        {
            Support.StartupHelper.maj();
            ApplyFormSettings(this);
            InitializeComponent();
            if (ModelHelper.AppIcon != null)
            {
                this.Icon = ModelHelper.AppIcon;
            }
            surface = topFace;
            // A positive count wins over the span; checking the count radio unchecks the span
            // radio in the same group box, and their CheckedChanged handlers swap which text box
            // is enabled.
            if (topFace.HorizontalCellCount > 0)
            {
                txtHorizontalCellCount.Text = topFace.HorizontalCellCount.ToString();
                radHorizontalCellCount.Checked = true;
            }
            else
            {
                // The format "0.########" prints up to eight decimals with no trailing zeros, so
                // 300 shows as "300" and 250.5 shows as "250.5".
                txtCellHorizontalSpan.Text = topFace.CellHorizontalSpan.ToString("0.########");
            }
            if (topFace.VerticalCellCount > 0)
            {
                txtVerticalCellCount.Text = topFace.VerticalCellCount.ToString();
                radVerticalCellCount.Checked = true;
            }
            else
            {
                txtCellVerticalSpan.Text = topFace.CellVerticalSpan.ToString("0.########");
            }
        }
        private void btnConfirm_Click(object b, System.EventArgs e)
        {
            // Counts and spans all start at zero, so the option not chosen on each axis is written
            // back as zero and at most one setting per axis is nonzero.
            int horizontalCount = 0, verticalCount = 0;
            string message = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                double horizontalSpan = 0;
                double verticalSpan = 0;
                if (radCellHorizontalSpan.Checked)
                {
                    horizontalSpan = ZalveZa.DoorDesign.DoorHelper.ToDouble(txtCellHorizontalSpan.Text);
                    // A span below 100 fails the check: a line is queued for the warning and the
                    // span is reset to 0, so a typed 80 becomes 0 if the user still goes on.
                    if (horizontalSpan < 100)
                    {
                        sb.AppendLine("");
                        horizontalSpan = 0;
                    }
                }
                else
                {
                    horizontalCount = ZalveZa.DoorDesign.DoorHelper.ToInt(txtHorizontalCellCount.Text);
                    // A count of zero fails the check and stays zero.
                    if (horizontalCount == 0)
                        sb.AppendLine("");
                }
                if (radCellVerticalSpan.Checked)
                {
                    verticalSpan = ZalveZa.DoorDesign.DoorHelper.ToDouble(txtCellVerticalSpan.Text);
                    if (verticalSpan < 100)
                    {
                        sb.AppendLine("");
                        verticalSpan = 0;
                    }
                }
                else
                {
                    verticalCount = ZalveZa.DoorDesign.DoorHelper.ToInt(txtVerticalCellCount.Text);
                    if (verticalCount == 0)
                        sb.AppendLine("");
                }
                // Each failed check has added at least one line, so a non-empty builder here means
                // a closing line is added and the confirmation is shown.
                if (sb.ToString() != "")
                    sb.AppendLine("");
                message = sb.ToString();
                if (message != "")
                {
                    // Any answer other than Yes returns before the surface is touched and leaves
                    // the dialog open.
                    if (ModelHelper.ShowConfirmMessage(message) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
                // This is reached only with no failed check or after Yes; for example, span mode
                // with 80 typed and Yes gives CellHorizontalSpan 0 and HorizontalCellCount 0.
                surface.CellHorizontalSpan = horizontalSpan;
                surface.CellVerticalSpan = verticalSpan;
                surface.HorizontalCellCount = horizontalCount;
                surface.VerticalCellCount = verticalCount;
                // Setting DialogResult closes a modally shown form and returns OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception dx)
            {
                // Exceptions from parsing or from the setters are shown to the user, DialogResult
                // is not set, and the dialog stays open.
                ModelHelper.ShowInfoMessage(dx);
            }
        }
        private void btnCancel_Click(object b, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }
        /// <summary>
        /// Each of the four handlers ties a text box's Enabled state to its radio, so only the
        /// chosen input can be edited.
        /// </summary>
        private void radCellHorizontalSpan_CheckedChanged(object b, EventArgs e)
        {
            txtCellHorizontalSpan.Enabled = radCellHorizontalSpan.Checked;
        }
        private void radHorizontalCellCount_CheckedChanged(object b, EventArgs e)
        {
            txtHorizontalCellCount.Enabled = radHorizontalCellCount.Checked;
        }
        private void radCellVerticalSpan_CheckedChanged(object b, EventArgs e)
        {
            txtCellVerticalSpan.Enabled = radCellVerticalSpan.Checked;
        }
        private void radVerticalCellCount_CheckedChanged(object b, EventArgs e)
        {
            txtVerticalCellCount.Enabled = radVerticalCellCount.Checked;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds two group boxes, each holding a span radio, a count radio and their text boxes;
        /// the span radios start checked and the count boxes disabled, which matches what the
        /// constructor leaves when both counts are zero.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHorizontalCellCount = new System.Windows.Forms.TextBox();
            this.txtCellHorizontalSpan = new System.Windows.Forms.TextBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radCellHorizontalSpan = new System.Windows.Forms.RadioButton();
            this.radHorizontalCellCount = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radCellVerticalSpan = new System.Windows.Forms.RadioButton();
            this.radVerticalCellCount = new System.Windows.Forms.RadioButton();
            this.txtVerticalCellCount = new System.Windows.Forms.TextBox();
            this.txtCellVerticalSpan = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHorizontalCellCount
            // 
            this.txtHorizontalCellCount.Enabled = false;
            this.txtHorizontalCellCount.Location = new System.Drawing.Point(87, 49);
            this.txtHorizontalCellCount.Name = "txtHorizontalCellCount";
            this.txtHorizontalCellCount.Size = new System.Drawing.Size(104, 21);
            this.txtHorizontalCellCount.TabIndex = 1;
            // 
            // txtCellHorizontalSpan
            // 
            this.txtCellHorizontalSpan.Location = new System.Drawing.Point(87, 20);
            this.txtCellHorizontalSpan.Name = "txtCellHorizontalSpan";
            this.txtCellHorizontalSpan.Size = new System.Drawing.Size(104, 21);
            this.txtCellHorizontalSpan.TabIndex = 5;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(18, 185);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 8;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(128, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radCellHorizontalSpan
            // 
            this.radCellHorizontalSpan.AutoSize = true;
            this.radCellHorizontalSpan.Checked = true;
            this.radCellHorizontalSpan.Location = new System.Drawing.Point(6, 22);
            this.radCellHorizontalSpan.Name = "radCellHorizontalSpan";
            this.radCellHorizontalSpan.Size = new System.Drawing.Size(59, 16);
            this.radCellHorizontalSpan.TabIndex = 10;
            this.radCellHorizontalSpan.TabStop = true;
            this.radCellHorizontalSpan.Text = "";
            this.radCellHorizontalSpan.UseVisualStyleBackColor = true;
            this.radCellHorizontalSpan.CheckedChanged += new System.EventHandler(this.radCellHorizontalSpan_CheckedChanged);
            // 
            // radHorizontalCellCount
            // 
            this.radHorizontalCellCount.AutoSize = true;
            this.radHorizontalCellCount.Location = new System.Drawing.Point(6, 51);
            this.radHorizontalCellCount.Name = "radHorizontalCellCount";
            this.radHorizontalCellCount.Size = new System.Drawing.Size(71, 16);
            this.radHorizontalCellCount.TabIndex = 11;
            this.radHorizontalCellCount.Text = "";
            this.radHorizontalCellCount.UseVisualStyleBackColor = true;
            this.radHorizontalCellCount.CheckedChanged += new System.EventHandler(this.radHorizontalCellCount_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radCellHorizontalSpan);
            this.groupBox1.Controls.Add(this.radHorizontalCellCount);
            this.groupBox1.Controls.Add(this.txtHorizontalCellCount);
            this.groupBox1.Controls.Add(this.txtCellHorizontalSpan);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 80);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radCellVerticalSpan);
            this.groupBox2.Controls.Add(this.radVerticalCellCount);
            this.groupBox2.Controls.Add(this.txtVerticalCellCount);
            this.groupBox2.Controls.Add(this.txtCellVerticalSpan);
            this.groupBox2.Location = new System.Drawing.Point(12, 98);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 80);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // radCellVerticalSpan
            // 
            this.radCellVerticalSpan.AutoSize = true;
            this.radCellVerticalSpan.Checked = true;
            this.radCellVerticalSpan.Location = new System.Drawing.Point(6, 22);
            this.radCellVerticalSpan.Name = "radCellVerticalSpan";
            this.radCellVerticalSpan.Size = new System.Drawing.Size(59, 16);
            this.radCellVerticalSpan.TabIndex = 10;
            this.radCellVerticalSpan.TabStop = true;
            this.radCellVerticalSpan.Text = "";
            this.radCellVerticalSpan.UseVisualStyleBackColor = true;
            this.radCellVerticalSpan.CheckedChanged += new System.EventHandler(this.radCellVerticalSpan_CheckedChanged);
            // 
            // radVerticalCellCount
            // 
            this.radVerticalCellCount.AutoSize = true;
            this.radVerticalCellCount.Location = new System.Drawing.Point(6, 51);
            this.radVerticalCellCount.Name = "radVerticalCellCount";
            this.radVerticalCellCount.Size = new System.Drawing.Size(71, 16);
            this.radVerticalCellCount.TabIndex = 11;
            this.radVerticalCellCount.Text = "";
            this.radVerticalCellCount.UseVisualStyleBackColor = true;
            this.radVerticalCellCount.CheckedChanged += new System.EventHandler(this.radVerticalCellCount_CheckedChanged);
            // 
            // txtVerticalCellCount
            // 
            this.txtVerticalCellCount.Enabled = false;
            this.txtVerticalCellCount.Location = new System.Drawing.Point(87, 49);
            this.txtVerticalCellCount.Name = "txtVerticalCellCount";
            this.txtVerticalCellCount.Size = new System.Drawing.Size(104, 21);
            this.txtVerticalCellCount.TabIndex = 1;
            // 
            // txtCellVerticalSpan
            // 
            this.txtCellVerticalSpan.Location = new System.Drawing.Point(87, 20);
            this.txtCellVerticalSpan.Name = "txtCellVerticalSpan";
            this.txtCellVerticalSpan.Size = new System.Drawing.Size(104, 21);
            this.txtCellVerticalSpan.TabIndex = 5;
            // 
            // frmEditTopFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(221, 216);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditTopFace";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Each group box holds the controls for one axis, horizontal in groupBox1 and vertical in
        /// groupBox2.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radCellHorizontalSpan;
        private System.Windows.Forms.TextBox txtHorizontalCellCount;
        private System.Windows.Forms.TextBox txtCellHorizontalSpan;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.RadioButton radHorizontalCellCount;
        private System.Windows.Forms.RadioButton radCellVerticalSpan;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radVerticalCellCount;
        private System.Windows.Forms.TextBox txtVerticalCellCount;
        private System.Windows.Forms.TextBox txtCellVerticalSpan;
    }
}
