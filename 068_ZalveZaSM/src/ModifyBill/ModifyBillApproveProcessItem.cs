/*
 * Displays one approval step as a bordered control, with the approver name on the left and a
 * result line above an information line to its right. Each property setter stores the value in its
 * backing field and updates the matching label at once, so each getter returns what was last
 * assigned. The status setter only changes the result line's colour and clears its text. A click
 * handler forwards link clicks to subscribers of the public event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// 修改单审批进度项
    /// </summary>
    public partial class ModifyBillApproveProcessItem : UserControl
    {
        public ModifyBillApproveProcessItem()
        {
            InitializeComponent();
        }

        #region event
        /// <summary>
        /// Raised with this control as sender and empty event arguments. Exceptions thrown by
        /// handlers are caught and passed to the shared error routine instead of propagating.
        /// </summary>
        public event EventHandler TSLinkLabelClick;
        #endregion

        #region private var

        private ModifyApproveStatus rTSApproveStatus;
        
        private string rTSApproveObjectName;

        private string rTSApproveInfo;

        #endregion

        #region Property

        public ModifyApproveStatus TSModifyApproveStatus
        {
            set
            {
                this.rTSApproveStatus = value;
                // Every branch clears the result text. Only a not-passed result turns it red, so
                // setting any other status afterwards restores black.
                switch (this.rTSApproveStatus)
                {
                    case ModifyApproveStatus.UnApplyBill:
                        this.lblProcessResult.Text = string.Empty;
                        this.lblProcessResult.ForeColor = Color.Black;
                        break;

                    case ModifyApproveStatus.ApplyBill:
                        this.lblProcessResult.Text = string.Empty;
                        this.lblProcessResult.ForeColor = Color.Black;
                        break;
                    case ModifyApproveStatus.ApproveAndUnPass:
                        this.lblProcessResult.Text = string.Empty;
                        this.lblProcessResult.ForeColor = Color.Red;
                        break;
                    case ModifyApproveStatus.ApproveAndPass:
                        this.lblProcessResult.Text = string.Empty;
                        this.lblProcessResult.ForeColor = Color.Black;
                        break;
                    default:
                        this.lblProcessResult.ForeColor = Color.Black;
                        this.lblProcessResult.Text = string.Empty;
                        break;
                }
            }
            get { return this.rTSApproveStatus; }
        }


        public string TSApproveObjectName
        {
            set
            {
                this.rTSApproveObjectName = value;
                this.lblApprover.Text = value;
            }
            get
            {
                return this.rTSApproveObjectName;
            }
        }

        public string TSApproveInfo
        {
            set
            {
                this.rTSApproveInfo = value;
                this.lblApproveBy.Text = value;
            }
            get
            {
                return this.rTSApproveInfo;
            }
        }

        #endregion

        private void linkCheckMark_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Without this check, a click with no subscribers would throw when the null
                // delegate is invoked.
                if (this.TSLinkLabelClick != null)
                {
                    this.TSLinkLabelClick(this, new EventArgs());
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true, not when the method is
            // called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
