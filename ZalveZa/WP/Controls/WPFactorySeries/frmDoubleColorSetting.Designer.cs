// The designer piece of frmDoubleColorSetting (double colour: supply, light and bright colours of a material
// item), lost but for its components field: the three colour boxes and the supply-count check box its code reads, the OK and cancel buttons
// joined to their handlers, the load handler. A colour box carries the colour code chosen in it (SelectColorCodeID).
using System.Windows.Forms;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    partial class frmDoubleColorSetting
    {
        private Label lblSupItemColor;
        private Label lblLigItemColor;
        private Label lblAluItemColor;
        private TSColorCodeTextBox txtSupItemColor;
        private TSColorCodeTextBox txtLigItemColor;
        private TSColorCodeTextBox txtAluItemColor;
        private CheckBox ckbSupCount;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblSupItemColor = new Label();
            this.lblLigItemColor = new Label();
            this.lblAluItemColor = new Label();
            this.txtSupItemColor = new TSColorCodeTextBox();
            this.txtLigItemColor = new TSColorCodeTextBox();
            this.txtAluItemColor = new TSColorCodeTextBox();
            this.ckbSupCount = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblSupItemColor.Location = new System.Drawing.Point(20, 23);
            this.lblSupItemColor.Name = "lblSupItemColor";
            this.txtSupItemColor.Location = new System.Drawing.Point(120, 20);
            this.txtSupItemColor.Name = "txtSupItemColor";
            this.txtSupItemColor.Size = new System.Drawing.Size(180, 21);
            this.lblLigItemColor.Location = new System.Drawing.Point(20, 58);
            this.lblLigItemColor.Name = "lblLigItemColor";
            this.txtLigItemColor.Location = new System.Drawing.Point(120, 55);
            this.txtLigItemColor.Name = "txtLigItemColor";
            this.txtLigItemColor.Size = new System.Drawing.Size(180, 21);
            this.lblAluItemColor.Location = new System.Drawing.Point(20, 93);
            this.lblAluItemColor.Name = "lblAluItemColor";
            this.txtAluItemColor.Location = new System.Drawing.Point(120, 90);
            this.txtAluItemColor.Name = "txtAluItemColor";
            this.txtAluItemColor.Size = new System.Drawing.Size(180, 21);
            this.ckbSupCount.Location = new System.Drawing.Point(120, 125);
            this.ckbSupCount.Name = "ckbSupCount";
            this.ckbSupCount.Size = new System.Drawing.Size(180, 20);
            this.btnOK.Location = new System.Drawing.Point(120, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(210, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.lblSupItemColor);
            this.Controls.Add(this.txtSupItemColor);
            this.Controls.Add(this.lblLigItemColor);
            this.Controls.Add(this.txtLigItemColor);
            this.Controls.Add(this.lblAluItemColor);
            this.Controls.Add(this.txtAluItemColor);
            this.Controls.Add(this.ckbSupCount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmDoubleColorSetting";
            this.Size = new System.Drawing.Size(330, 220);
            this.Load += new System.EventHandler(this.frmDoubleColorSetting_Load);
            this.ResumeLayout(false);
        }
    }

    /// <summary>A colour's text box: the text shown and the colour code chosen in it (0: none chosen).</summary>
    public class TSColorCodeTextBox : TextBox
    {
        public long SelectColorCodeID { get; set; }
    }
}
