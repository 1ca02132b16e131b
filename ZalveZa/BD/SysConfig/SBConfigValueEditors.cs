// The system settings' (page 31015, SBConfig_Result) value editors, written from their callers: the item image
// folder (TSItemImagePath: the list's one path), the default material length (DefaultMeterialLenght: a panel in a
// popup under the cell, which it sets on confirmation; the grid saves the changed cell), and the check of a bill's
// parameters when the same bill is created (TSCreateSameBill: "use&first&second", returned in mstrConfigValue once
// confirmed, empty otherwise).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.BD.SysConfig
{
    public class frmImagePath : Form
    {
        public frmImagePath(List<string> lstImgPath)
        {
            TextBox txtPath = new TextBox { Dock = DockStyle.Top, Text = lstImgPath.Count > 0 ? lstImgPath[0] : "" };
            Button btnBrowse = new Button { Text = "...", Dock = DockStyle.Top };
            Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            btnBrowse.Click += delegate
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtPath.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) txtPath.Text = dialog.SelectedPath;
                }
            };
            btnOK.Click += delegate
            {
                lstImgPath.Clear();
                if (txtPath.Text.Trim() != "") lstImgPath.Add(txtPath.Text.Trim());
                DialogResult = DialogResult.OK;
            };
            Controls.Add(btnBrowse);
            Controls.Add(txtPath);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Height = 120;
        }
    }

    public class MeterialLenghtConfig : UserControl
    {
        public TSPopupContainer mpopup;

        public MeterialLenghtConfig(string strValue, TSDataGridViewTextBoxCell cell)
        {
            TextBox txtLenght = new TextBox { Dock = DockStyle.Top, Text = strValue };
            Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            btnOK.Click += delegate
            {
                cell.Value = txtLenght.Text.Trim();
                cell.CellButtonText = txtLenght.Text.Trim();
                if (mpopup != null) mpopup.Close();
            };
            Controls.Add(txtLenght);
            Controls.Add(btnOK);
            Height = 50;
        }
    }

    public class BillParmValidateConfig : UIPageBase
    {
        public string mstrConfigValue = "";

        public BillParmValidateConfig(string strConfigValue)
        {
            string[] parts = (strConfigValue + "&&").Split('&');
            bool use;
            bool.TryParse(parts[0], out use);
            CheckBox chkUse = new CheckBox { Text = "启用", Checked = use, Dock = DockStyle.Top };
            TextBox txtFirst = new TextBox { Text = parts[1], Dock = DockStyle.Top };
            TextBox txtSecond = new TextBox { Text = parts[2], Dock = DockStyle.Top };
            Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            btnOK.Click += delegate
            {
                mstrConfigValue = chkUse.Checked + "&" + txtFirst.Text + "&" + txtSecond.Text;
                Close();
            };
            Controls.Add(txtSecond);
            Controls.Add(txtFirst);
            Controls.Add(chkUse);
            Controls.Add(btnOK);
        }
    }
}
