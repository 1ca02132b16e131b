/*
 * Builds a clickable button from three stacked, docked picture labels for the normal, hover and
 * pressed looks, and shows exactly one of them at a time. The constructor wires mouse events so
 * that moving over the normal label shows the hover label, pressing on the hover label shows the
 * pressed label, and leaving returns to normal. A release shows the hover look again and raises
 * Click. ButtonText keeps one string and copies it to all three labels.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using ZalveZa.Helper;
using System.ComponentModel;
namespace ZalveZa.CM.Controls
{
    public partial class TSCMButton : UserControl
    {
        /// <summary>
        /// Default caption; the designer leaves the labels' Text empty, so this value only reaches
        /// them once ButtonText is set.
        /// </summary>
        string text = "按 钮";

        /// <summary>
        /// Raised by the release handler, with the label or button that received the release as
        /// sender and its MouseEventArgs as the args.
        /// </summary>
        public event EventHandler Click;

        [Browsable(true),
        Description("按钮显示文字")]
        public string ButtonText
        {
            get { return text; }
            set
            {
                text = value;
                SetLabelText();
            }
        }

        public TSCMButton()
        {
            InitializeComponent();
            this.plNormal.MouseMove += new MouseEventHandler(this.plNormal_MouseMove);
            this.plMouseMove.MouseUp += new MouseEventHandler(this.plMouseMove_MouseUp);
            // a press that comes before the pointer's arrival is handled lands on plNormal (or, while the panels swap, on the button): it clicks too
            this.plNormal.MouseUp += new MouseEventHandler(this.plMouseMove_MouseUp);
            this.MouseUp += new MouseEventHandler(this.plMouseMove_MouseUp);
            // Pressing on the hover label swaps in the pressed label; plMouseMove keeps mouse
            // capture from the press, so the release still reaches plMouseMove_MouseUp.
            this.plMouseMove.MouseDown += new MouseEventHandler(this.plMouseDown_MouseMove);
            this.plMouseMove.MouseLeave += new EventHandler(plMouseMove_MouseLeave);
            // Leaving the pressed label resets to the normal look.
            this.plMouseDown.MouseLeave += new EventHandler(plMouseDown_MouseLeave);
        }

        /// <summary>
        /// Every release ends in the hover look because the pointer is still over the button, then
        /// notifies Click subscribers; exceptions they throw also go to DealWithError.
        /// </summary>
        public virtual void plMouseMove_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.plNormal.Visible = false;
                this.plMouseMove.Visible = true;
                this.plMouseDown.Visible = false;
                if (Click != null)
                    Click(sender, e);
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        public virtual void plMouseDown_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                this.plNormal.Visible = true;
                this.plMouseMove.Visible = false;
                this.plMouseDown.Visible = false;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }

        }

        public virtual void plMouseMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.plNormal.Visible = true;
                this.plMouseMove.Visible = false;
                this.plMouseDown.Visible = false;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        void plMouseDown_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.plNormal.Visible = false;
                this.plMouseMove.Visible = false;
                this.plMouseDown.Visible = true;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        public void plNormal_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.plNormal.Visible = false;
                this.plMouseMove.Visible = true;
                this.plMouseDown.Visible = false;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }


        /// <summary>
        /// Called from the ButtonText setter so the caption stays the same whichever look is
        /// visible.
        /// </summary>
        private void SetLabelText()
        {
            this.plNormal.Text = text;
            this.plMouseMove.Text = text;
            this.plMouseDown.Text = text;
        }
    }
}
