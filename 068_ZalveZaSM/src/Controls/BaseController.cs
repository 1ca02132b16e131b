/*
 * Defines two small argument holders, one for values returned from a popup and one for prompt
 * criteria, both keyed by a door parameter id. It also defines a Splitter that paints a labelled
 * button in its vertical middle. Clicking that button flips the Visible state of the attached
 * ShowControl. After a click on the button, a splitter move or a SetVisible call, every control in
 * the parent is invalidated so the whole layout repaints. The button label tracks the attached
 * control: ShowedText while it is visible, HiddenedText while hidden, and empty when no control is
 * attached.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using CYSAREX.Data;
using ZalveZa.WP;
using ZalveZa.BLSteel;

using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Controls
{
    public class PopReturnParmValueArgs
    {
        public string NameStringReturn;
        public DataTable DTSelect;
        public bool bIsDelete;
        public int miBOMDoorParmID;
        public PopReturnParmValueArgs(string strNameString, DataTable dt, bool _bIsDelete, int iBOMDoorParmID)
        {
            NameStringReturn = "";
            DTSelect = dt;
            NameStringReturn = strNameString;
            bIsDelete = _bIsDelete;
            miBOMDoorParmID = iBOMDoorParmID;
        }
    }

    public class ItemPromptCriteriaArgs
    {
        public String ItemParmPromptCriteria { set; get; }
        private int miBOMDoorParmID;

        /// <summary>
        /// The id can only be given through the constructor, so it stays fixed for the life of the
        /// object.
        /// </summary>
        public int BOMDoorParmID
        {
            get { return miBOMDoorParmID; }
        }
        public ItemPromptCriteriaArgs(int iBOMDoorParmID)
        {
            ItemParmPromptCriteria = "";
            miBOMDoorParmID = iBOMDoorParmID;
        }
    }

    public class SplitterExt : Splitter
    {
        private Control oShowControl;
        private Rectangle ButtonRect;
        /// <summary>
        /// Height of the painted button in pixels. Its width always follows the splitter's width.
        /// </summary>
        private readonly int ButtonHeight = 60;
        private Color mButtonBackColor;
        private Color mButtonForeColor;
        private StringFormat mStringFormat;
        private Font mButtonFont;



        public Color ButtonBackColor { set { mButtonBackColor = value; } get { return mButtonBackColor; } }
        public Color ButtonForeColor { set { mButtonForeColor = value; } get { return mButtonForeColor; } }
        public Font ButtonFont { set { mButtonFont = value; } get { return mButtonFont; } }
        public SplitterExt()
        {
            mButtonBackColor = SystemColors.Info;
            mButtonForeColor = Color.Black;
            mButtonFont = new Font("SimSun", 9, FontStyle.Regular, GraphicsUnit.Point);
            mStringFormat = new StringFormat();
            mStringFormat.Alignment = StringAlignment.Center;
            mStringFormat.LineAlignment = StringAlignment.Center;
            // The labels must be set before the first paint, because ButtonText returns them
            // directly.
            ShowedText = "<"; HiddenedText = ">";
            SetButtonRect();
        }
        public Control ShowControl
        {
            set { oShowControl = value; }
            get { return oShowControl; }
        }
        /// <summary>
        /// Centres the button vertically using the current size, which is why OnSizeChanged calls
        /// it again. For example, Height 300 gives Y = (300 - 60) / 2 = 120, so the button spans
        /// rows 120 to 180. If Height is below 60, Y is negative and the button overhangs both
        /// edges.
        /// </summary>
        private void SetButtonRect()
        {
            ButtonRect.Size = new Size(this.Width, ButtonHeight);
            ButtonRect.Location = new Point(0, (Height - ButtonHeight) / 2);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetButtonRect();
        }

        private string mShowedText;

        public string ShowedText
        {
            get { return mShowedText; }
            set { mShowedText = value; }
        }

        private string mHiddenedText;

        public string HiddenedText
        {
            get { return mHiddenedText; }
            set { mHiddenedText = value; }
        }

        protected string ButtonText
        {
            // The label depends on the live Visible state of the attached control, so each repaint
            // shows the current state without any extra bookkeeping.
            get { return (oShowControl != null) ? (oShowControl.Visible ? ShowedText : HiddenedText) : ""; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush lBackBrush = new SolidBrush(ButtonBackColor))
            using (SolidBrush lForeBrush = new SolidBrush(ButtonForeColor))
            {
                e.Graphics.FillRectangle(lBackBrush, ButtonRect);
                e.Graphics.DrawString(ButtonText, mButtonFont, lForeBrush, ButtonRect, mStringFormat);
            }

            using (Pen lPen = new Pen(ButtonBackColor))
            {
                // Draws a line down the rightmost pixel column (x = Width - 1) over the full
                // height, in the button's back colour.
                e.Graphics.DrawLine(lPen, new Point(ButtonRect.Width - 1, 0), new Point(ButtonRect.Width - 1, this.Height));
            }
        }
        protected override void OnSplitterMoved(SplitterEventArgs sevent)
        {
            base.OnSplitterMoved(sevent);
            // The parent's collection also contains this splitter, so the loop repaints the
            // splitter and all of its neighbours after a drag.
            var enumerator = this.Parent.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                (enumerator.Current as Control).Invalidate();
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // An arrow cursor over the button shows that it is clickable. Elsewhere the split
            // cursor shows that the bar can be dragged.
            if (ButtonRect.Contains(e.Location))
            {
                this.Cursor = Cursors.Arrow;
                return;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // A click inside the button returns early and skips base.OnMouseClick, so MouseClick
            // handlers see only clicks outside the button.
            if (ButtonRect.Contains(e.Location))
            {
                if (oShowControl != null)
                {
                    oShowControl.Visible = !oShowControl.Visible;
                }
                var enumerator = this.Parent.Controls.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    (enumerator.Current as Control).Invalidate();
                }
                return;
            }
            base.OnMouseClick(e);
        }


        /// <summary>
        /// Sets a fixed state rather than toggling it. The siblings are still invalidated even when
        /// no control is attached.
        /// </summary>
        public void SetVisible(bool bVisible)
        {
            if (oShowControl != null)
            {
                oShowControl.Visible = bVisible;
            }
            var enumerator = this.Parent.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                (enumerator.Current as Control).Invalidate();
            }
        }


    }



}
