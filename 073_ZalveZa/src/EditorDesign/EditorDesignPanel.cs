/*
 * Wraps one control of a TSAutoPanel in a bordered frame that can be dragged and resized with the
 * mouse at design time, then snapped to the panel's cell layout. ArrangeControls moves the control
 * out of the auto panel into this frame, disables it and adds a remove link, an optional config
 * link and, for a TSTextBox, a transparent move area that forwards its mouse events here. A left
 * press records the drag zone, screen point, size and location; moves then use that state to move
 * or resize within limits, and the release turns the final bounds into cells and lays the frame
 * out again. RefreshLayout reverses ArrangeControls, and handler errors go to
 * CommonFuntion.ShowError instead of escaping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace EditorDesign
{
    internal partial class EditorDesignPanel : System.Windows.Forms.Panel
    {
        // 記錄移動或縮放模式
        private ResizeEdge resizeMode;
        // 滑鼠按下時的螢幕位置
        private System.Drawing.Point mouseDownScreenPoint = System.Drawing.Point.Empty;
        // 滑鼠按下時的尺吋
        private System.Drawing.Size mouseDownSize = System.Drawing.Size.Empty;
        // 滑鼠按下時的位置
        private Point mouseDownLocation = System.Drawing.Point.Empty;
        // 編輯主體
        private ZalveZa.UIControl.TSAutoPanel autoPanel;
        // 編輯區元件
        private System.Windows.Forms.Control editControl;
        // 元件位置設定
        private ZalveZa.UIControl.TSAutoPanel.ControlPosition controlPosition;
        // 紀錄編輯區元件原本是否啟用
        private bool controlEnabled;
        // 移除連結
        private System.Windows.Forms.LinkLabel removeLink = new System.Windows.Forms.LinkLabel();
        // 設定連結
        private System.Windows.Forms.LinkLabel configLink;
        // 標題提示
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        // 移動區
        private System.Windows.Forms.Control moveArea;
        /// <summary>
        /// Saves the panel, control and position; the links are only wired here and get placed in
        /// ArrangeControls.
        /// </summary>
        public EditorDesignPanel(ZalveZa.UIControl.TSAutoPanel autoPanel, System.Windows.Forms.Control control, ZalveZa.UIControl.TSAutoPanel.ControlPosition position) : base()
        {
            this.autoPanel = autoPanel;
            this.editControl = control;
            this.controlPosition = position;
            // Saved before ArrangeControls disables the control, so RefreshLayout can restore the
            // original value.
            this.controlEnabled = control.Enabled;
            //   移除連結
            this.removeLink.AutoSize = true;
            (this.removeLink).Text = ("");
            (this.removeLink).Click += new System.EventHandler(RemoveLink_Click);
            (this.removeLink).MouseDown += new System.Windows.Forms.MouseEventHandler(RemoveLink_MouseDown);
            //   設定連結
            if (autoPanel.IsShowConfigInDesgionMode)
            {
                // configLink exists only when the panel's design option is on; otherwise it stays
                // null, and every later use checks for that.
                this.configLink = new System.Windows.Forms.LinkLabel();
                this.configLink.AutoSize = true;
                (this.configLink).Text = ("");
                (this.configLink).Click += new System.EventHandler(ConfigLink_Click);
                (this.configLink).MouseDown += new System.Windows.Forms.MouseEventHandler(ConfigLink_MouseDown);
            }
            //   一般設定
            this.Name = control.Name;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Only a TSTextBox gets the move area and the caption tooltips; for any other control,
            // moveArea stays null.
            ZalveZa.UIControl.TSTextBox textBox = (control) as ZalveZa.UIControl.TSTextBox;
            if (textBox != null)
            {
                //   移動控制區
                this.moveArea = new ControlStyling.TransparentControl();
                (this.moveArea).MouseDown += new System.Windows.Forms.MouseEventHandler(MoveArea_MouseDown);
                (this.moveArea).MouseUp += new System.Windows.Forms.MouseEventHandler(MoveArea_MouseUp);
                (this.moveArea).MouseMove += new System.Windows.Forms.MouseEventHandler(MoveArea_MouseMove);
                string caption = textBox.Caption;
                this.toolTip = new System.Windows.Forms.ToolTip();
                (this.toolTip).SetToolTip(this, caption);
                (this.toolTip).SetToolTip(this.editControl, caption);
                (this.toolTip).SetToolTip(this.removeLink, caption);
                // Skipped when config links are off.
                if (this.configLink != null)
                    (this.toolTip).SetToolTip(this.configLink, caption);
                (this.toolTip).SetToolTip(this.moveArea, caption);
            }
        }
        // 取得滑鼠事件傳出來的座標位置
        private System.Windows.Forms.MouseEventArgs TranslateMouseEventArgs(System.Windows.Forms.MouseEventArgs g)
        {
            // Goes through screen coordinates so a point over the move area becomes a point in
            // this frame's client area; a move area at (1,1) turns (10,5) into (11,6).
            // GetResizeEdge and the drag code then see one coordinate system.
            Point p = this.PointToClient(moveArea.PointToScreen(g.Location));
            return new System.Windows.Forms.MouseEventArgs(g.Button, g.Clicks, p.X, p.Y, g.Delta);
        }
        // 移動區的滑鼠事件轉給本身處理
        private void MoveArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs g)
        {
            // The same move, resize and cursor logic then runs over the move area as over the
            // frame itself.
            this.OnMouseMove(TranslateMouseEventArgs(g));
        }
        // 移動區的滑鼠事件轉給本身處理
        private void MoveArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs g)
        {
            this.OnMouseUp(TranslateMouseEventArgs(g));
        }
        // 移動區的滑鼠事件轉給本身處理
        private void MoveArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs g)
        {
            this.OnMouseDown(TranslateMouseEventArgs(g));
        }
        // 更換元件位置設定
        internal void SetConfig(ZalveZa.UIControl.TSAutoPanel.ControlPosition m)
        {
            // Only replaces the stored position, which the next left release and RefreshLayout
            // use; nothing is laid out here.
            this.controlPosition = m;
        }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                // 移動或縮放模式
                if (this.resizeMode != ResizeEdge.None)
                {
                    // The deltas are taken in screen coordinates against the press point because
                    // the frame's own location changes during a move, so client coordinates would
                    // drift. A press at (300,200) and a pointer now at (340,190) give f = 40 and
                    // dy = -10.
                    Point p = this.PointToScreen(e.Location);
                    int f = p.X - this.mouseDownScreenPoint.X;
                    int dy = p.Y - this.mouseDownScreenPoint.Y;
                    switch (this.resizeMode)
                    {
                        case ResizeEdge.Move:
                            {
                                //   移動位置，不可超出容器
                                this.BringToFront();
                                // The new location is the location at press time plus the delta,
                                // clamped at zero on the left and top. On the right and bottom,
                                // the frame may pass the panel edge by up to 20 and 15 pixels.
                                // With a panel 400 wide and a frame 100 wide, x is capped at 320.
                                int x = this.mouseDownLocation.X + f;
                                int y = this.mouseDownLocation.Y + dy;
                                if (x < 0)
                                    x = 0;
                                if (y < 0)
                                    y = 0;
                                if (x > this.autoPanel.Width - this.Width + 20)
                                    x = this.autoPanel.Width - this.Width + 20;
                                if (y > this.autoPanel.Height - this.Height + 15)
                                    y = this.autoPanel.Height - this.Height + 15;
                                this.Location = new System.Drawing.Point(x, y);
                                break;
                            }
                        case ResizeEdge.Right:
                            {
                                //   右邊,寬度增加，右邊往右
                                this.BringToFront();
                                // The width is clipped at the panel's right edge first and floored
                                // at 80 last, so the floor wins. With Left 350, a panel 400 wide,
                                // a press width of 60 and f = 20: width 80 is clipped to 50, then
                                // raised back to 80.
                                int width = this.mouseDownSize.Width + f;
                                if (this.Left + width > this.autoPanel.Width)
                                    width = this.autoPanel.Width - this.Left;
                                //   最小寬度
                                if (width < 80)
                                    width = 80;
                                this.Width = width;
                                break;
                            }
                        case ResizeEdge.Bottom:
                            {
                                //   底邊，高度增加，底部往下
                                this.BringToFront();
                                // Same rule as the width: clipped at the panel's bottom edge, then
                                // floored at 22, with the floor applied last.
                                int height = this.mouseDownSize.Height + dy;
                                if (this.Top + height > this.autoPanel.Height)
                                    height = this.autoPanel.Height - this.Top;
                                //   最小高度
                                if (height < 22)
                                    height = 22;
                                this.Height = height;
                                break;
                            }
                        case ResizeEdge.BottomRight:
                            {
                                //   右下角，寬度與高度同時調整
                                this.BringToFront();
                                // Both dimensions use the clip-then-floor order of the Right and
                                // Bottom cases.
                                int width = this.mouseDownSize.Width + f;
                                if (this.Left + width > this.autoPanel.Width)
                                    width = this.autoPanel.Width - this.Left;
                                if (width < 80)
                                    width = 80;
                                int height = this.mouseDownSize.Height + dy;
                                if (this.Top + height > this.autoPanel.Height)
                                    height = this.autoPanel.Height - this.Top;
                                if (height < 22)
                                    height = 22;
                                // Width and height are applied in a single Size assignment.
                                this.Size = new System.Drawing.Size(width, height);
                                break;
                            }
                    }
                }
                else
                {
                    // With no drag under way, only the cursor changes, following the zone under
                    // the pointer.
                    switch (this.GetResizeEdge(e.Location))
                    {
                        case ResizeEdge.Move:
                            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                            break;
                        case ResizeEdge.Right:
                            //   右邊,寬度增加，右邊往右
                            this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            break;
                        case ResizeEdge.Bottom:
                            //   底邊，高度增加，底部往下
                            this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            break;
                        case ResizeEdge.BottomRight:
                            this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                            break;
                        default:
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            break;
                    }
                }
            }
            catch (System.Exception E)
            {
                // Errors are shown to the user instead of being thrown out of the event.
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        // 設定連結按右鍵時選取所在儲存格
        private void ConfigLink_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A right press on the link selects the auto panel cell under the pointer; left
                // clicks go through the Click handler instead.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Link coordinates pass through screen coordinates into the auto panel's
                    // client coordinates, which SetSelectedCell expects.
                    Point p = this.configLink.PointToScreen(e.Location);
                    p = this.autoPanel.PointToClient(p);
                    this.autoPanel.SetSelectedCell(p);
                }
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        // 移除連結按右鍵時選取所在儲存格
        private void RemoveLink_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Same right-press cell selection as the config link, starting from the remove
                // link's coordinates.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    Point p = this.removeLink.PointToScreen(e.Location);
                    p = this.autoPanel.PointToClient(p);
                    this.autoPanel.SetSelectedCell(p);
                }
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            try
            {
                // A left press starts a move or resize in the zone under the pointer and records
                // the start state that OnMouseMove measures from.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // 記錄移動或縮放模式
                    this.resizeMode = this.GetResizeEdge(e.Location);
                    // While the button is held, mouse messages keep coming to this control.
                    this.Capture = true;
                    // 紀錄按下滑鼠時的螢幕位置
                    this.mouseDownScreenPoint = this.PointToScreen(e.Location);
                    // 紀錄按下滑鼠時的Size
                    this.mouseDownSize = this.Size;
                    // 紀錄按下滑鼠時的Location
                    this.mouseDownLocation = this.Location;
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    //   取得滑鼠座標並選取所在儲存格
                    Point p = this.PointToScreen(e.Location);
                    // A right press on the frame selects the auto panel cell under the pointer.
                    p = this.autoPanel.PointToClient(p);
                    this.autoPanel.SetSelectedCell(p);
                }
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                // Only the left button ends a drag; other buttons leave the state as it is.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // 有拖曳時處理
                    if (this.resizeMode != ResizeEdge.None)
                    {
                        int x = 0, y = 0;
                        int width = 0, height = 0;
                        // CalculateCellBounds turns the frame's pixel bounds into a cell column
                        // and row plus spans. A negative x or y means no cell, and then the frame
                        // stays where it was dropped, with no relayout and no change to the
                        // position.
                        autoPanel.CalculateCellBounds(this.Location, this.Size, out x, out y, out width, out height);
                        if (x >= 0 && y >= 0)
                        {
                            // The spans go into the stored position before LayoutControl, so the
                            // panel lays out the frame with its new size in cells.
                            this.controlPosition.ColumnSpan = width;
                            this.controlPosition.RowSpan = height;
                            this.autoPanel.LayoutControl(this, x, y, this.controlPosition);
                        }
                    }
                    // Reset on every left release, even with no valid cell, so later moves only
                    // update the cursor; the press size and location stay and are overwritten on
                    // the next press.
                    this.resizeMode = ResizeEdge.None;
                    this.Capture = false;
                    this.mouseDownScreenPoint = System.Drawing.Point.Empty;
                }
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            try
            {
                // Leaving the frame drops the drag mode, so later moves stop moving or resizing
                // it, and the next left release skips the cell layout.
                this.resizeMode = ResizeEdge.None;
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        // 檢查滑鼠所在範圍
        private ResizeEdge GetResizeEdge(System.Drawing.Point p)
        {
            // The rightmost 5 pixels (Width - 5 up to Width) form the right zone and the rows from
            // Height - 5 down form the bottom zone; where both hold it is the corner, and
            // everywhere else is Move. For 100 by 30: (97,28) is BottomRight, (50,28) Bottom,
            // (97,10) Right, (50,10) Move.
            ResizeEdge edge = ResizeEdge.None;
            // An X beyond Width falls outside the right zone.
            if ((p.X < this.Width - 5) || (p.X > this.Width))
            {
                if (p.Y >= this.Height - 5)
                    //   底邊
                    edge = ResizeEdge.Bottom;
                else
                    //   中心
                    edge = ResizeEdge.Move;
            }
            else
            {
                if (p.Y >= this.Height - 5)
                    //   右下角
                    edge = ResizeEdge.BottomRight;
                else
                    //   右方
                    edge = ResizeEdge.Right;
            }
            return edge;
        }
        // 將編輯區元件放入設計框
        public void ArrangeControls()
        {
            int offset = 0;
            // The frame takes the control's location and is 2 pixels wider and taller, because the
            // control sits at (1,1) inside it.
            this.Location = this.editControl.Location;
            this.Size = new System.Drawing.Size(this.editControl.Width + 2, this.editControl.Height + 2);
            // The control is removed from the auto panel before it is added to the frame, since it
            // can have only one parent.
            this.autoPanel.Controls.Remove(this.editControl);
            // 35 pixels are kept free on the right for the remove link, and 30 more when a config
            // link exists. For a control 200 wide, the frame is 202 wide and the remove link sits
            // at x 167.
            offset = 35;
            this.removeLink.Location = new System.Drawing.Point(this.Width - offset, 2);
            this.removeLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Controls.Add(this.removeLink);
            if (this.configLink != null)
            {
                offset += 30;
                // The config link goes 27 pixels to the left of the remove link, which is x 140 in
                // the 200 example.
                this.configLink.Location = new System.Drawing.Point(this.removeLink.Left - 5 - 22, 2);
                this.configLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                this.Controls.Add(this.configLink);
            }
            // The control stays disabled while it is framed, and RefreshLayout restores the value
            // saved in the constructor.
            this.editControl.Enabled = false;
            // Narrowing by the offset leaves room for the links, for example 200 - 65 = 135. With
            // anchors on all four sides, the gap is kept as the frame resizes.
            this.editControl.Width = this.editControl.Width - offset;
            this.editControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.editControl.Location = new System.Drawing.Point(1, 1);
            this.Controls.Add(this.editControl);
            if (this.moveArea != null)
            {
                // The move area covers the control exactly and shares its anchors, so it follows
                // every resize.
                this.moveArea.Location = this.editControl.Location;
                this.moveArea.Size = this.editControl.Size;
                this.moveArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                this.Controls.Add(this.moveArea);
                //       改到最上層
                this.moveArea.BringToFront();
                this.removeLink.BringToFront();
                if (this.configLink != null)
                    this.configLink.BringToFront();
            }
            // The frame takes the control's place in the auto panel and is registered under the
            // same position.
            this.autoPanel.Controls.Add(this);
            this.autoPanel.AddOrUpdateControlPosition(this, this.controlPosition);
        }
        // 將編輯區元件放回容器
        public void RefreshLayout()
        {
            // The control takes the frame's bounds minus 2, so its width comes from the frame and
            // the link gap is regained. A frame 202 wide gives a control 200 wide.
            this.editControl.Location = this.Location;
            this.editControl.Size = new System.Drawing.Size(this.Width - 2, this.Height - 2);
            this.autoPanel.Controls.Remove(this);
            // Brings back the Enabled value saved in the constructor; the anchor returns to
            // Top|Left before the control is added back and registered.
            this.editControl.Enabled = this.controlEnabled;
            this.editControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.autoPanel.Controls.Add(this.editControl);
            this.autoPanel.AddOrUpdateControlPosition(this.editControl, this.controlPosition);
        }
        // 開啟元件設定
        private void ConfigLink_Click(object sender, System.EventArgs g)
        {
            try
            {
                // The auto panel raises the config request for the framed control.
                this.autoPanel.OnDesignControlConfig(new ZalveZa.UIControl.TSDesignControlEventArgs(this.editControl));
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        // 從控制項容器中移除
        private void RemoveLink_Click(object sender, System.EventArgs g)
        {
            try
            {
                // The frame leaves the auto panel first, with the control still inside it, and
                // only then is removal reported for that control.
                this.autoPanel.Controls.Remove(this);
                this.autoPanel.OnDesignControlRemoved(new ZalveZa.UIControl.TSDesignControlEventArgs(this.editControl));
            }
            catch (System.Exception E)
            {
                ZalveZa.UIControl.CommonFuntion.ShowError(this, E);
            }
        }
        public override string ToString()
        {
            // Name holds the framed control's name, set in the constructor.
            return "{ TSEditorDesign{ Name=" + this.Name + "} }";
        }
    }
}
