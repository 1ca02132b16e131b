/*
 * Form subclass that runs a shared CommonFuntion hook at construction and before each display:
 * Show calls OnDoBusy_Static and ShowDialog calls OnBeginShowDialog_Static, then the base method
 * runs.
 */
using System;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSForm : Form
    {
        /// <summary>
        /// These methods hide rather than override the base ones, so calls made through a plain
        /// Form reference skip the hooks.
        /// </summary>
        public new void Show()
        {
            CommonFuntion.OnDoBusy_Static(this, EventArgs.Empty);
            base.Show();
        }

        public new void Show(IWin32Window owner)
        {
            CommonFuntion.OnDoBusy_Static(this, EventArgs.Empty);
            base.Show(owner);
        }

        public new DialogResult ShowDialog()
        {
            CommonFuntion.OnBeginShowDialog_Static(this, EventArgs.Empty);
            return base.ShowDialog();
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            CommonFuntion.OnBeginShowDialog_Static(this, EventArgs.Empty);
            return base.ShowDialog(owner);
        }

        public TSForm()
        {
            CommonFuntion.Initialize_Form(this);
        }
    }
}
