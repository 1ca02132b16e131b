// The date dialog that SM's order lists open before a dated step (approve, allow production, dispatch, in-stock,
// out-stock plan, return confirm ...): RequestPage.ShowDialogPage(new SetTimer(caption)), then the chosen time and
// whether it was confirmed. Written from its callers, in the pattern of frmSetStartPlanTime.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public class SetTimer : UIPageBase
    {
        private readonly Label lblCaption = new Label();
        private readonly Label lblInfo = new Label();
        private readonly DateTimePicker dtpTime = new DateTimePicker();
        private readonly Button btnConfirm = new Button();
        private readonly Button btnCancel = new Button();
        private bool confirmed;

        public SetTimer(string caption)
        {
            this.PageTitle = caption;
            this.DialogSizeAuto = true;
            lblCaption.Text = caption;
            lblCaption.SetBounds(12, 12, 90, 20);
            dtpTime.Format = DateTimePickerFormat.Custom;
            dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            dtpTime.Value = DateTime.Now;
            dtpTime.SetBounds(104, 9, 160, 20);
            lblInfo.SetBounds(12, 38, 252, 20);
            lblInfo.Visible = false;
            btnConfirm.Text = "确定";
            btnConfirm.SetBounds(104, 64, 75, 23);
            btnConfirm.Click += (s, e) => { confirmed = true; Close(); };
            btnCancel.Text = "取消";
            btnCancel.SetBounds(189, 64, 75, 23);
            btnCancel.Click += (s, e) => { confirmed = false; Close(); };
            Controls.AddRange(new Control[] { lblCaption, dtpTime, lblInfo, btnConfirm, btnCancel });
            Size = new System.Drawing.Size(280, 96);
        }

        /// <summary>Shows InfomationString under the date.</summary>
        public bool IsShowInfo
        {
            get { return lblInfo.Visible; }
            set { lblInfo.Visible = value; }
        }

        public string InfomationString
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        public DateTime GetSelectedTime()
        {
            return dtpTime.Value;
        }

        public bool IsConfirmed()
        {
            return confirmed;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }
    }
}
