/*
 * A Windows Forms user control that holds one button item inside a button collection;
 * InitializeComponent builds and lays them out, then the constructor gives the item an image read
 * from disk and an empty caption.
 */
namespace ZalveZa.ControlsNew
{
    using System.Windows.Forms;

    public class TestControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TSButtonCollection tsButtonCollection1;
        private TSButtonItem tsButtonItem1;

        public TestControl()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent, so it replaces the designer's null image;
            // Image.FromFile throws if the file is missing.
            this.tsButtonItem1.TSImage = System.Drawing.Image.FromFile(@"P:\Dev\WorkFolder\M3v37\DotNet\ZalveZa\ZalveZa.StyleResource\Resources\btnNewSave3.png");
            this.tsButtonItem1.TSCaption = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsButtonCollection1 = new ZalveZa.ControlsNew.TSButtonCollection(this.components);
            this.tsButtonItem1 = new TSButtonItem();
            this.tsButtonCollection1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonCollection1
            // 
            this.tsButtonCollection1.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonCollection1.Controls.Add(this.tsButtonItem1);
            this.tsButtonCollection1.IsMouseEnter = false;
            this.tsButtonCollection1.Location = new System.Drawing.Point(20, 89);
            this.tsButtonCollection1.Name = "tsButtonCollection1";
            this.tsButtonCollection1.Size = new System.Drawing.Size(387, 81);
            this.tsButtonCollection1.TabIndex = 0;
            this.tsButtonCollection1.TSPanelText = "";
            // 
            // tsButtonItem1
            // 
            this.tsButtonItem1.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonItem1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.tsButtonItem1.FlatAppearance.BorderSize = 0;
            this.tsButtonItem1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tsButtonItem1.Font = new System.Drawing.Font("SimSun", 9F);
            this.tsButtonItem1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsButtonItem1.Location = new System.Drawing.Point(12, 14);
            this.tsButtonItem1.Name = "tsButtonItem1";
            this.tsButtonItem1.Size = new System.Drawing.Size(80, 22);
            this.tsButtonItem1.TabIndex = 0;
            this.tsButtonItem1.Text = "tsButtonItem1";
            this.tsButtonItem1.TSButtonType = ETSButtonType.Small;
            this.tsButtonItem1.TSCaption = "";
            this.tsButtonItem1.TSDropDown = false;
            this.tsButtonItem1.TSImage = null;
            this.tsButtonItem1.UseVisualStyleBackColor = true;
            // 
            // TestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsButtonCollection1);
            this.Name = "TestControl";
            this.Size = new System.Drawing.Size(466, 216);
            this.tsButtonCollection1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
