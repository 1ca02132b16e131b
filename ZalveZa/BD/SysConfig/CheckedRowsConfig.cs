// The system settings' (page 31015, SBConfig_Result) two check-list dialogs, written from their callers: the bill
// types whose failed faxes are resent (FCResendProgram: constants ConstValue/ConstText) and the users who print
// custom brand barcodes (PTCustomBrandBarcodePrintUser: users UserID/LoginNameCurr). Each lists the rows, checks
// those whose number the caller passes, and returns the checked numbers in LstChecked once confirmed (the
// numbers passed when it is closed otherwise).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;

namespace ZalveZa.BD.SysConfig
{
    public class CheckedRowsConfig : UIPageBase
    {
        private readonly CheckedListBox clbRows = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly List<int> values = new List<int>();

        protected CheckedRowsConfig(DataTable rows, List<int> lstChecked, string valueColumn, string textColumn)
        {
            LstChecked = lstChecked;
            Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            btnOK.Click += btnOK_Click;
            Controls.Add(clbRows);
            Controls.Add(btnOK);
            foreach (DataRow row in rows.Rows)
            {
                int value = Convert.ToInt32(row[valueColumn]);
                values.Add(value);
                clbRows.Items.Add(row[textColumn].ToString().TrimEnd(), lstChecked.Contains(value));
            }
        }

        public List<int> LstChecked { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<int> lstChecked = new List<int>();
            foreach (int index in clbRows.CheckedIndices)
            {
                lstChecked.Add(values[index]);
            }
            LstChecked = lstChecked;
            Close();
        }
    }
}

namespace ZalveZa.BD.FaxConfig
{
    public class FaxResendConfig : ZalveZa.BD.SysConfig.CheckedRowsConfig
    {
        public FaxResendConfig(DataTable dtBillType, List<int> lstChecked)
            : base(dtBillType, lstChecked, "ConstValue", "ConstText")
        {
        }
    }
}

namespace ZalveZa.BD.FrmPrintBarcode
{
    public class PTCustomBrandBarcodePrintUser : ZalveZa.BD.SysConfig.CheckedRowsConfig
    {
        public PTCustomBrandBarcodePrintUser(DataTable dtUser, List<int> lstChecked)
            : base(dtUser, lstChecked, "UserID", "LoginNameCurr")
        {
        }
    }
}
