/*
 * Draws a Windows Forms button in one of three layouts and drops a context menu under it. OnPaint
 * first sizes the button to fit its image and the trimmed ButtomText for the chosen ButtonStyle.
 * It then paints the background, a three-slice hover or pressed backdrop from Styles.Sheet, the
 * image, the text and, when DropDown is set, a small arrow. Mouse enter, left press and release
 * each rebuild the shared mnu field from Items, MenuItems or ItemCollection and show it below the
 * button. Leave handlers on the button, the menu and submenus hide the menu and clear the hover
 * state once the pointer is outside the areas each of them checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Styles;

namespace ZalveZa.Controls
{
    public partial class TSImageButtonNew : System.Windows.Forms.Button
    {
        /// <summary>
        /// True while the pointer is over the button, or has moved from it onto its menu.
        /// DrawButtonTitle paints a backdrop only while this is set.
        /// </summary>
        private bool TheMuseIsEnter = false;
        /// <summary>
        /// True between a left press and the next mouse-up. It picks the pressed backdrop over the
        /// hover one.
        /// </summary>
        private bool IsKeyDown = false;
        /// <summary>
        /// Layout selector: 0 is a tall 58-pixel button with a 36-pixel image above centred text, 1
        /// is a 22-pixel row with a 16-pixel image left of the text, and 2 is a 22-pixel row with
        /// text only. Other values skip sizing and all drawing except the background.
        /// </summary>
        private int tsImageButtonStyle = 0;
        private System.Drawing.Color backgroundColor;
        private string buttonText = null;
        private bool dropDown = false;
        private ToolStripButton[] buttonItems = null;
        private ToolStripItemCollection itemCollection;
        private ERPToolStripMenuItem[] menuItems;

        /// <summary>
        /// The menu currently built for this button. ShowDropDownMenu and ResetDropDownItem replace
        /// it with a fresh instance each time, and the leave handlers read its size to test pointer
        /// positions.
        /// </summary>
        private ContextMenuStrip mnu = null;

        /// <summary>
        /// The setter invalidates, so the next paint re-runs ResizeButton with the new layout.
        /// </summary>
        public int ButtonStyle
        {
            get
            {
                return tsImageButtonStyle;
            }
            set
            {
                tsImageButtonStyle = value;
                this.Invalidate();
            }
        }

        public Color DefaultBackColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
            }
        }

        /// <summary>
        /// Only this text is measured and drawn by OnPaint, after trailing white space is trimmed.
        /// The Text property, which the mouse handlers set to digit strings, is never painted by
        /// this override.
        /// </summary>
        public string ButtomText
        {
            get
            {
                return buttonText;
            }
            set
            {
                buttonText = value;
                this.Invalidate();
            }
        }

        public bool DropDown
        {
            get
            {
                return dropDown;
            }
            set
            {
                dropDown = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting any of the three item sources does not change a menu that is already open. The
        /// new items appear the next time the menu is rebuilt on hover, press or release.
        /// </summary>
        public ToolStripButton[] Items
        {
            get
            {
                return buttonItems;
            }
            set
            {
                buttonItems = value;
                this.Invalidate();
            }
        }

        public ToolStripItemCollection ItemCollection
        {
            get
            {
                return itemCollection;
            }
            set
            {
                itemCollection = value;
            }
        }

        public ERPToolStripMenuItem[] MenuItems
        {
            get
            {
                return menuItems;
            }
            set
            {
                menuItems = value;
            }
        }

        /// <summary>
        /// Starts at the style-0 size of 48 by 58 with a transparent back colour. Double buffering
        /// avoids flicker from the several draw passes in OnPaint.
        /// </summary>
        public TSImageButtonNew()
        {
            fuq(this);
            this.BackColor = Color.Transparent;
            this.DefaultBackColor = Color.FromArgb(218, 233, 250);
            Size = new System.Drawing.Size(48, 58);
            this.DoubleBuffered = true;
            this.ForeColor = Color.FromArgb(21, 66, 139);

        }

        /// <summary>
        /// The order matters. ResizeButton runs first so that the backdrop, image, text and arrow
        /// all use the adjusted Width and Height. The arrow comes last so it sits on top of the
        /// backdrop.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            Graphics g;
            g = pevent.Graphics;
            ResizeButton(g);
            OnPaintBackground(pevent);
            DrawButtonTitle(g);
            DrawButtonImage(g);
            DrawButtonText(g);

            if (dropDown == true)
                DrawButtonBorder(g);
        }

        /*ResizeButton(System.Drawing.Graphics g)-------------按内容调整按钮的大小
          DrawButtonBorder(System.Drawing.Graphics g)---------绘制按钮的下拉标记线
          DrawButtonTitle(System.Drawing.Graphics g)----------绘制按钮的左右的背景图片
          DrawButtonText(System.Drawing.Graphics g)------------绘制按钮的文字
          DrawButtonImage(System.Drawing.Graphics g)---------绘制按钮的图片------
        */
        #region 调整按钮大小 绘制按钮类型标记线 绘制按钮左右背景图片 绘制按钮的文字 绘制按钮图片

        private void ResizeButton(System.Drawing.Graphics g)
        {
            System.Drawing.SizeF size = new System.Drawing.SizeF();
            Image StrImage;
            // Text that is null or only white space counts as absent. Every size and draw step
            // uses the trimmed string.
            bool hasText = buttonText != null && buttonText.TrimEnd((char[])null) != "";
            if (hasText)
            {
                size = g.MeasureString(buttonText.TrimEnd((char[])null), Font);
            }
            switch (tsImageButtonStyle)
            {
                // The width is the larger of 48 and the wider of image and text plus 5. For
                // example, text measuring 60.4 pixels is truncated to 60; with a 32-pixel image
                // that gives max 60, so Width is 65. The width follows the source image size even
                // though the image is drawn at 36 pixels.
                case 0:
                    {
                        if (this.Image == null)
                        {
                            Width = 48;
                        }
                        else if (hasText)
                        {
                            int max = (int)size.Width > this.Image.Width ? (int)size.Width : this.Image.Width;
                            Width = 48 > max + 5 ? 48 : max + 5;
                        }
                        else
                        {
                            Width = 48 > this.Image.Width + 5 ? 48 : this.Image.Width + 5;
                        }
                        Height = 58;
                        break;
                    }
                case 1:
                    {
                        Height = 22;
                        // Without an image, style 1 stays at 85 wide even when it has text.
                        if (this.Image == null)
                        {
                            Width = 85;
                            break;
                        }
                        StrImage = this.Image.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                        // The width is compared with the current Width, so in this style the
                        // button grows to fit its content but never shrinks back.
                        Width = Width > 85 ? Width : 85;
                        if (hasText)
                        {
                            // Room for text, the 16-pixel icon and padding, with 5 extra pixels
                            // for the arrow. For example, text of 50.2 with DropDown set gives
                            // 50.2 + 16 + 20 = 86.2, which rounds to 86.
                            int textWidth = System.Convert.ToInt32(size.Width + StrImage.Width + (dropDown ? 20f : 15f));
                            Width = Width > textWidth ? Width : textWidth;
                        }
                        break;
                    }
                case 2:
                    {
                        if (hasText)
                        {
                            // For example, text of 70.6 rounds to 71; adding 15 for the arrow
                            // gives 86, which exceeds the minimum of 65.
                            int textWidth = System.Convert.ToInt32(size.Width) + (dropDown ? 15 : 10);
                            Width = textWidth > 65 ? textWidth : 65;
                        }
                        else
                        {
                            Width = 65;
                        }
                        Height = 22;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws a small downward triangle as three centred lines that are 5, 3 and 1 pixels wide.
        /// With Width 48, style 0 draws x 21–26 at y 53, 22–25 at y 54 and 23–24 at y 55, just
        /// under the text. Styles 1 and 2 place the triangle near the right edge on rows 10–12.
        /// </summary>
        private void DrawButtonBorder(System.Drawing.Graphics g)
        {
            switch (tsImageButtonStyle)
            {
                case 0:
                    Pen p = new Pen(this.ForeColor);
                    g.DrawLine(p, (this.Width - 5) / 2, 53, (this.Width + 5) / 2, 53);
                    g.DrawLine(p, (this.Width - 3) / 2, 54, (this.Width + 3) / 2, 54);
                    g.DrawLine(p, (this.Width - 1) / 2, 55, (this.Width + 1) / 2, 55);
                    return;
                case 1:
                case 2:
                    Pen p1 = new Pen(this.ForeColor);
                    g.DrawLine(p1, this.Width - 10, 10, this.Width - 5, 10);
                    g.DrawLine(p1, this.Width - 9, 11, this.Width - 6, 11);
                    g.DrawLine(p1, this.Width - 8, 12, this.Width - 7, 12);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Nothing is drawn while the pointer is away, so the transparent background shows. Style 0
        /// and styles 1/2 use different named image sets, with a separate set for the pressed
        /// state.
        /// </summary>
        private void DrawButtonTitle(System.Drawing.Graphics g)
        {
            switch (tsImageButtonStyle)
            {
                case 0:
                    if (TheMuseIsEnter)
                    {
                        if (IsKeyDown)
                        {
                            DrawButtonBack(g, "ButtonBackBLeft", "ButtonBackBMiddle", "ButtonBackBRight");
                        }
                        else
                        {
                            DrawButtonBack(g, "ButtonBackALeft2", "ButtonBackAMiddle2", "ButtonBackARight2");
                        }
                    }
                    return;
                case 1:
                case 2:
                    if (TheMuseIsEnter)
                    {
                        if (IsKeyDown)
                        {
                            DrawButtonBack(g, "ButtonBackDLeft", "ButtonBackDMiddle", "ButtonBackDRight");
                        }
                        else
                        {
                            DrawButtonBack(g, "ButtonBackCLeft", "ButtonBackCMiddle", "ButtonBackCRight");
                        }
                    }
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// Three-slice drawing: the left piece sits at x 0, the right piece is flush with the right
        /// edge, and the middle is stretched between them with one pixel of overlap. For example,
        /// with Width 48 and 3-pixel end pieces, the middle starts at x 3 and is 43 wide, and the
        /// right piece starts at x 45.
        /// </summary>
        private void DrawButtonBack(System.Drawing.Graphics g, string leftName, string middleName, string rightName)
        {
            Image ButtonBackL = Styles.Sheet.GetMenuImage(leftName);
            Image ButtonBackM = Styles.Sheet.GetMenuImage(middleName);
            Image ButtonBackR = Styles.Sheet.GetMenuImage(rightName);
            // Each piece keeps its own image height and is not scaled to the button's Height.
            g.DrawImage(ButtonBackL, 0, 0, ButtonBackL.Width, ButtonBackL.Height);
            g.DrawImage(ButtonBackM, ButtonBackL.Width, 0, Width - (ButtonBackL.Width + ButtonBackR.Width - 1), ButtonBackM.Height);
            g.DrawImage(ButtonBackR, Width - ButtonBackR.Width, 0, ButtonBackR.Width, ButtonBackR.Height);
        }

        private void DrawButtonText(System.Drawing.Graphics g)
        {
            System.Drawing.SizeF size;

            if (buttonText != null && buttonText.TrimEnd((char[])null) != "")
            {
                switch (tsImageButtonStyle)
                {
                    case 0:
                        {
                            size = g.MeasureString(buttonText.TrimEnd((char[])null), Font);
                            // Centred horizontally at y 38, below the 36-pixel image drawn from y
                            // 1.
                            Point p5 = new Point((Width - (int)size.Width) / 2, 38);
                            g.DrawString(buttonText.TrimEnd((char[])null), Font, new SolidBrush(ForeColor), p5.X, p5.Y);
                            break;
                        }
                    case 1:
                        {
                            size = g.MeasureString(buttonText.TrimEnd((char[])null), Font);
                            // The x of 25 clears the 16-pixel icon, which is drawn at x 5. The
                            // vertical centre is shifted down by 3 pixels.
                            Point p7 = new Point(25, (this.Height - (int)size.Height) / 2 + 3);
                            g.DrawString(buttonText.TrimEnd((char[])null), Font, new SolidBrush(ForeColor), p7.X, p7.Y);
                            break;
                        }
                    case 2:
                        {
                            size = g.MeasureString(buttonText.TrimEnd((char[])null), Font);
                            // Style 2 has no image, so the text starts at the left padding of 5.
                            Point X = new Point(5, (this.Height - (int)size.Height) / 2 + 3);
                            g.DrawString(buttonText.TrimEnd((char[])null), Font, new SolidBrush(ForeColor), X.X, X.Y);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void DrawButtonImage(System.Drawing.Graphics g)
        {
            // The image is scaled to a fixed square thumbnail whatever its aspect ratio. Style 2
            // never draws it.
            Image StrImage = this.Image;
            if (StrImage == null)
            {
                return;
            }
            switch (tsImageButtonStyle)
            {
                case 0:
                    {
                        StrImage = (Image)StrImage.GetThumbnailImage(36, 36, null, IntPtr.Zero);
                        // Centred horizontally, one pixel from the top.
                        Point XX = new Point((Width - StrImage.Width) / 2, 1);
                        g.DrawImage(StrImage, XX.X, XX.Y, StrImage.Width, StrImage.Height);
                        break;
                    }
                case 1:
                    {
                        StrImage = (Image)StrImage.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                        // Vertically centred and shifted down by one pixel, at x 5.
                        Point YY = new Point(5, (Height - StrImage.Height) / 2 + 1);
                        g.DrawImage(StrImage, YY.X, YY.Y, StrImage.Width, StrImage.Height);
                        break;
                    }
                case 2:
                    {
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            TheMuseIsEnter = true;
            Text = "1";
            // A new menu is built on every hover, press and release, in place of the one before;
            // it opens below the button's bottom-left corner only when it has items.
            ShowDropDownMenu();
        }

        /// <summary>
        /// Builds a new menu without showing it. Only the first non-empty source is used, in the
        /// order Items, MenuItems, ItemCollection, and the leave handler is attached only when a
        /// source filled it.
        /// </summary>
        public void ResetDropDownItem()
        {
            ToolStripButton[] itms;
            int i;
            ToolStripButton itm;

            ERPToolStripMenuItem[] mens;
            ERPToolStripMenuItem men;

            mnu = new ContextMenuStrip();
            if (buttonItems != null && buttonItems.Length > 0)
            {
                itms = buttonItems;
                for (i = 0; i < itms.Length; i++)
                {
                    itm = itms[i];
                    mnu.Items.Add(itm);
                }
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }

            else if (menuItems != null && menuItems.Length > 0)
            {
                mens = menuItems;
                for (i = 0; i < mens.Length; i++)
                {
                    men = mens[i];
                    if (men == null)
                    {
                        continue;
                    }
                    mnu.Items.Add(men);
                }
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }

            else if (itemCollection != null && itemCollection.Count > 0)
            {
                AddCollectionItems();
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }
        }

        /// <summary>
        /// The open menu is hidden before it is replaced. Unlike ResetDropDownItem, each of the
        /// three sources is checked on its own, so every non-empty source adds its items, calls
        /// Show at the bottom-left corner and attaches its own leave handler. The menu is shown
        /// whether or not DropDown is set.
        /// </summary>
        private void ShowDropDownMenu()
        {
            ToolStripButton[] itms;
            int i;
            ERPToolStripMenuItem[] mens;

            if (mnu != null)
            {
                mnu.Hide();
            }
            mnu = new ContextMenuStrip();
            if (buttonItems != null && buttonItems.Length > 0)
            {
                itms = buttonItems;
                for (i = 0; i < itms.Length; i++)
                {
                    mnu.Items.Add(itms[i]);
                }
                mnu.Show(this, new Point(0, this.Height));
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }

            if (menuItems != null && menuItems.Length > 0)
            {
                mens = menuItems;
                for (i = 0; i < mens.Length; i++)
                {
                    if (mens[i] == null)
                    {
                        continue;
                    }
                    mnu.Items.Add(mens[i]);
                }
                mnu.Show(this, new Point(0, this.Height));
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }

            if (itemCollection != null && itemCollection.Count > 0)
            {
                AddCollectionItems();
                mnu.Show(this, new Point(0, this.Height));
                mnu.MouseLeave += new EventHandler(ContextMenu_Leave);
            }
        }

        /// <summary>
        /// Items whose Name starts with "erpTSDDB" are cast to ERPToolStripDropDownButton. If they
        /// have a submenu, DropDown_Leave is attached to it so that leaving the submenu can also
        /// close this menu.
        /// </summary>
        private void AddCollectionItems()
        {
            foreach (ToolStripItem item in itemCollection)
            {
                if (item.Name.StartsWith("erpTSDDB") == true)
                {
                    ERPToolStripDropDownButton ite = item as ERPToolStripDropDownButton;
                    if (ite.HasDropDownItems)
                    {
                        ite.DropDown.MouseLeave += new EventHandler(DropDown_Leave);
                    }
                }
                mnu.Items.Add(item);
            }
        }

        /// <summary>
        /// With DropDown set and some source non-empty, the hover state survives when the pointer
        /// has left onto the menu area directly below the button. This area is measured in button
        /// client coordinates from (0, Height) using mnu's size. In any other case the hover state
        /// is cleared and the menu is hidden.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            bool hideMenu = true;
            if (dropDown == true)
            {
                if ((buttonItems != null && buttonItems.Length > 0)
                    || (menuItems != null && menuItems.Length > 0)
                    || (itemCollection != null && itemCollection.Count > 0))
                {
                    Point Location = this.PointToClient(Control.MousePosition);
                    Rectangle r = new Rectangle(new Point(0, this.Height), new Size(mnu.Width, mnu.Height));
                    if (r.Contains(Location))
                    {
                        hideMenu = false;
                    }
                }
            }

            if (hideMenu)
            {
                TheMuseIsEnter = false;
                this.Text = "2";
                if (mnu != null)
                {
                    mnu.Hide();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Only the left button shows the pressed backdrop. Any press still rebuilds the menu
            // through OnMouseUp.
            if (mevent.Button == MouseButtons.Left)
            {
                IsKeyDown = true;
                Text = "3";
                ShowDropDownMenu();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // Handlers run by the base call may have disposed the button. The state changes and
            // menu rebuild below are skipped in that case.
            if (IsDisposed)
            {
                return;
            }

            IsKeyDown = false;
            Text = "4";
            ShowDropDownMenu();
        }

        #region ContextMenu

        /// <summary>
        /// Runs when the pointer leaves a submenu of an "erpTSDDB" item. The menu stays open if the
        /// pointer is back on the button or inside the main menu area below it; otherwise the menu
        /// closes and the hover state is cleared.
        /// </summary>
        private void DropDown_Leave(object sender, EventArgs e)
        {
            Point location = this.PointToClient(Control.MousePosition);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            Rectangle rect1 = new Rectangle(new Point(0, this.Height), new Size(mnu.Width, mnu.Height));
            if (rect.Contains(location) || rect1.Contains(location))
            {
                return;
            }
            mnu.Hide();
            this.TheMuseIsEnter = false;
            this.Text = "6";
        }

        /// <summary>
        /// Runs when the pointer leaves the main menu. Returning to the button keeps everything
        /// open.
        /// </summary>
        private void ContextMenu_Leave(object sender, EventArgs e)
        {
            Point location = this.PointToClient(Control.MousePosition);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            if (rect.Contains(location))
            {
                return;
            }

            // Submenus are tested in screen coordinates, because RectangleToScreen is compared
            // with Control.MousePosition. Moving into any open submenu of an "erpTSDDB" item keeps
            // the menu open. The MenuItems submenus are checked only when ItemCollection is null
            // or empty.
            if (itemCollection != null && itemCollection.Count > 0)
            {
                foreach (ToolStripItem item in itemCollection)
                {
                    if (item.Name.StartsWith("erpTSDDB") == false)
                    {
                        continue;
                    }
                    ERPToolStripDropDownButton ite = item as ERPToolStripDropDownButton;
                    Point mousePosition = Control.MousePosition;
                    Rectangle rect1 = ite.DropDown.RectangleToScreen(new Rectangle(new Point(0, 0), ite.DropDown.Size));
                    if (rect1.Contains(mousePosition))
                    {
                        return;
                    }
                }
            }
            else if (menuItems != null && menuItems.Length > 0)
            {
                for (int i = 0; i < menuItems.Length; i++)
                {
                    ERPToolStripMenuItem item = menuItems[i];
                    Point mousePosition = Control.MousePosition;
                    Rectangle rect1 = item.DropDown.RectangleToScreen(new Rectangle(new Point(0, 0), item.DropDown.Size));
                    if (rect1.Contains(mousePosition))
                    {
                        return;
                    }
                }
            }

            mnu.Hide();
            this.TheMuseIsEnter = false;
            this.Text = "5";
        }

        #endregion

    }
}
