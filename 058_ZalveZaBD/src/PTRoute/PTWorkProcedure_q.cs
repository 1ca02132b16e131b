/*
 * Shows a query grid of work procedures, using the two types the base query form reads through the
 * overrides, and next to it a barcode image of the selected row's WorkProcedureSN. On each
 * selection change the serial goes through the barcode helper into the picture box at the top of
 * the right-hand group box, and a blank serial clears the picture.
 */
using System.Drawing;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.BarcodeLib;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using PresentationType = ZalveZa.BD.Presentation.PTWorkProcedure_Query;
using AdapterType = ZalveZa.BD.Adapter.PTWorkProcedure_Result;

namespace ZalveZa.BD.PTRoute
{
    public partial class PTWorkProcedure_q : UIQueryPerm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pbSNBar;

        /// <summary>
        /// Takes the row of the first selected cell, so when several cells are selected only that
        /// row's barcode is shown. Any exception, such as a missing column or a null cell value,
        /// goes to the shared error handler and does not escape the event.
        /// </summary>
        private void dgvData_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.grdMain.SelectedCells.Count > 0)
                {
                    // Trailing spaces are trimmed, so a serial padded with blanks counts as empty
                    // and clears the image.
                    string codeString = this.grdMain.Rows[this.grdMain.SelectedCells[0].RowIndex].Cells["WorkProcedureSN"].Value.ToString().TrimEnd();
                    if (codeString != "")
                    {
                        byte[] codeBytes = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(codeString);
                        System.Drawing.Image imageCodeImage = System.Drawing.Image.FromStream(new System.IO.MemoryStream(codeBytes, 0, codeBytes.Length));//获取二进制数据进行图片转换功能
                        pbSNBar.Image = imageCodeImage;
                    }
                    else
                    {
                        pbSNBar.Image = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(PresentationType);
            }
        }

        protected override System.Type AdapterResultType
        {
            get
            {
                return typeof(AdapterType);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbSNBar = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSNBar)).BeginInit();
            this.SuspendLayout();
            //
            // pnlTitle
            //
            this.pnlTitle.Size = new System.Drawing.Size(687, 44);
            //
            // pnlButton
            //
            this.pnlButton.Size = new System.Drawing.Size(687, 40);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.pbSNBar);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox2.Location = new System.Drawing.Point(487, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 465);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            //
            // pbSNBar
            //
            this.pbSNBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbSNBar.Location = new System.Drawing.Point(3, 17);
            this.pbSNBar.Name = "pbSN";
            this.pbSNBar.Size = new System.Drawing.Size(194, 49);
            this.pbSNBar.TabIndex = 0;
            this.pbSNBar.TabStop = false;
            //
            // PTWorkProcedure_q
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PTWorkProcedure_q";
            this.Size = new System.Drawing.Size(687, 549);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSNBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
