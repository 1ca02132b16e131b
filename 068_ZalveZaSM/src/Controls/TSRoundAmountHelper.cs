/*
 * A help panel that explains the rounding modes and is shown inside a popup. Hovering its question
 * icon shows a hand cursor, and clicking the icon closes the popup held in the public mPopup
 * field. Errors from either handler go to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.SM.Controls
{
    public partial class TSRoundAmountHelper : UserControl
    {
        public TSRoundAmountHelper()
        {
            InitializeComponent();

            // Replaces the designer's ActiveCaptionText background so the label matches the
            // control's white background.
            this.lblText.BackColor = System.Drawing.Color.White;
            this.picQuestion.MouseHover += delegate
            {
                try
                {
                    this.picQuestion.Cursor = Cursors.Hand;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            this.picQuestion.Click += delegate
            {
                try
                {
                    // The caller must assign mPopup before the icon is clicked.
                    this.mPopup.Close();
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
        }

    }
}
