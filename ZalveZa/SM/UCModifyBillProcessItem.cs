// One step of a change request's approval flow (068 UCModifyBillProcess lays them out one under another):
// the step's name, who handled it and when, and the handler's remark. Written from its caller.
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM.ModifyBill
{
    public class UCModifyBillProcessItem : UserControl
    {
        private readonly Label lblName = new Label();
        private readonly Label lblInfo = new Label();
        private readonly Label lblDescription = new Label();

        public UCModifyBillProcessItem()
        {
            lblName.SetBounds(0, 0, 90, 18);
            lblInfo.SetBounds(90, 0, 190, 18);
            lblDescription.SetBounds(0, 20, 280, 18);
            lblDescription.ForeColor = Color.DimGray;
            Controls.AddRange(new Control[] { lblName, lblInfo, lblDescription });
            Size = new Size(281, 40);
        }

        public string ProcessName
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public string ProcessInfo
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        public string ApproveDescription
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }
    }
}
