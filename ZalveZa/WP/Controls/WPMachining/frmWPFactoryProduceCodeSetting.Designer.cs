// The designer piece of frmWPFactoryProduceCodeSetting, lost: InitializeComponent as its constructors call
// it, with the two controls its code reads (the material's produce code list and the produce X text).
namespace ZalveZa.WP.Controls.WPMachining
{
    partial class frmWPFactoryProduceCodeSetting
    {
        private System.Windows.Forms.ComboBox cbMaterialXCode;
        private System.Windows.Forms.TextBox suibXCode;

        private void InitializeComponent()
        {
            this.cbMaterialXCode = new System.Windows.Forms.ComboBox();
            this.suibXCode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.cbMaterialXCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMaterialXCode.Location = new System.Drawing.Point(12, 12);
            this.cbMaterialXCode.Name = "cbMaterialXCode";
            this.cbMaterialXCode.Size = new System.Drawing.Size(200, 20);
            this.suibXCode.Location = new System.Drawing.Point(220, 12);
            this.suibXCode.Name = "suibXCode";
            this.suibXCode.Size = new System.Drawing.Size(120, 21);
            this.Controls.Add(this.cbMaterialXCode);
            this.Controls.Add(this.suibXCode);
            this.Name = "frmWPFactoryProduceCodeSetting";
            this.Size = new System.Drawing.Size(360, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// An item of the produce code list (in no file): its Tag marks the manual entry ("Manual").
    /// </summary>
    public class TSComboBoxItem
    {
        public object Tag { get; set; }
    }
}
