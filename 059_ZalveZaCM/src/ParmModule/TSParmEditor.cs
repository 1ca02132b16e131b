/*
 * Hosts one parameter control in a bordered panel that switches between an edit (layout) mode and
 * a read-only (use) mode, and lets editors be dragged onto one another. ChangeEditorMode stores
 * the mode and calls ParamResize, which places the hosted control, the settings label and the two
 * half-width side labels; every client-size change repeats that layout. In edit mode, clicking the
 * settings label opens a context menu whose items read IDs from the DataRow in the hosted
 * control's Tag and raise EditParamClick, EditParamLimitClick or AfterRemoveParmEditorEvent for
 * the owner to act on. Dropping an editor on the name or limit label raises EndDragDropEvent with
 * the dragged editor, this editor and a Left or Right side, and the subscriber does the actual
 * move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.DW;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using TS.DWPUB.Contants;

namespace ZalveZa.CM.ParmModule
{
    /// <summary> - 
    /// 包含若干个参数项的一个容器,注意:参数编辑器构造函数可以设置模式
    /// </summary>
    public partial class TSParmEditor : UserControl
    {
        #region - 成员及变量 region -

        /// <summary>
        /// Signature shared by EditParamClick and EditParamLimitClick; the ParamEventArgs carry the
        /// hosted control, the parameter and header IDs and the source DataRow.
        /// </summary>
        public delegate void EditParamEventHandler(object sender, ParamEventArgs e);
        /// <summary>
        /// The hosted parameter control. All layout, enable and drop-preview steps act on it, and
        /// the menu handlers expect its Tag to hold a DataRow.
        /// </summary>
        private Control ctlParm;
        /// <summary> - 
        /// 记录编辑器状态（只读/编辑）
        /// </summary>
        public EditorMode mEditorMode;
        /// <summary> - 
        /// 参数名称标签
        /// </summary>
        private Label lblName;
        /// <summary> - 
        /// 限定标签
        /// </summary>
        private Label lblLimit;
        /// <summary> - 
        /// 鼠标是否按下并左右移动，用来调整参数编辑器长度
        /// </summary>
        private bool IsMouseDown;
        /// <summary> - 
        /// 绘图用的GDI
        /// </summary>
        private Graphics g;
        /// <summary> - 
        /// 小方块的宽度
        /// </summary>
        private float BIG_SQUARE_WIDTH = 5f;
        /// <summary> - 
        /// 左边小方块的位置
        /// </summary>
        private RectangleF RECT_SQUARE_LEFT;
        /// <summary> - 
        /// 右边小方块的位置
        /// </summary>
        private RectangleF RECT_SQUARE_RIGHT;
        /// <summary> - 
        /// 参数编辑器控件的左边位置
        /// </summary>
        private Int32 selectedLeft;
        #endregion - 成员及变量 region -

        #region - 事件 region -

        /// <summary> - 
        /// 结束拖放时
        /// </summary>
        public event EndDragDropHandle EndDragDropEvent;

        /// <summary> - 
        /// 参数移除之后
        /// </summary>
        public event EventHandler AfterRemoveParmEditorEvent;

        /// <summary> - 
        /// 选择参数
        /// </summary>
        public event EditParamEventHandler EditParamClick;

        /// <summary> - 
        /// 选择参数限制
        /// </summary>
        public event EditParamEventHandler EditParamLimitClick;

        #endregion - 事件 region -

        #region - 构造方法 regions -

        #region 用来代替ParmEditotUc的构造方法，预先放入参数编辑器

        /// <summary> - 
        /// 构造方法
        /// </summary>
        /// <param name="ctlParm">参数编辑器控件</param>
        /// <param name="eEditorMode">编辑器状态</param>
        public TSParmEditor(Control ctlParm, EditorMode eEditorMode)
        {
            // Must run first: lblSetting and cmsMenu are created there, and handlers are attached
            // to lblSetting further down.
            InitializeComponent();
            // 初始化参数编辑器容器
            this.ctlParm = ctlParm;
            // Added ahead of the two labels, so it sits above them in z-order; a label shows only
            // where the hosted control does not cover it, or after DragEnter brings it to the
            // front.
            this.Controls.Add(this.ctlParm);
            // 初始化名称标签
            this.lblName = new Label();
            this.lblName.AutoSize = false;
            // ParamResize sizes this label to half the editor's width. It is docked left, so it
            // fills the left half behind the hosted control.
            this.lblName.TextAlign = ContentAlignment.BottomLeft;
            this.lblName.AllowDrop = true;
            this.lblName.Dock = DockStyle.Left;
            this.Controls.Add(this.lblName);
            this.lblName.DragEnter += new DragEventHandler(lblName_DragEnter);
            this.lblName.DragLeave += new EventHandler(lblName_DragLeave);
            // The two labels share their enter and leave handlers but have separate drop handlers,
            // so the drop event can report which side was hit.
            this.lblName.DragDrop += new DragEventHandler(lblName_DragDrop_DragLeft);
            this.lblName.MouseEnter += new EventHandler(SetLabelName_MouseEnter);
            this.lblName.MouseLeave += new EventHandler(SetLabelName_MouseLeave);
            this.lblName.MouseDown += new MouseEventHandler(lblName_MouseDown);
            // 初始化限定按钮
            this.lblLimit = new Label();
            this.lblLimit.AutoSize = false;
            this.lblLimit.TextAlign = ContentAlignment.BottomRight;
            this.lblLimit.AllowDrop = true;
            // Docked right and sized to half the width, so it mirrors the name label as the drop
            // target for the right side.
            this.lblLimit.Dock = DockStyle.Right;
            this.Controls.Add(this.lblLimit);
            this.lblLimit.DragEnter += new DragEventHandler(lblName_DragEnter);
            this.lblLimit.DragLeave += new EventHandler(lblName_DragLeave);
            this.lblLimit.DragDrop += new DragEventHandler(lblName_DragDrop_DragRight);
            this.lblLimit.MouseEnter += new EventHandler(SetLabelName_MouseEnter);
            this.lblLimit.MouseLeave += new EventHandler(SetLabelName_MouseLeave);
            this.lblLimit.MouseDown += new MouseEventHandler(lblName_MouseDown);
            // This is only provisional; ChangeEditorMode below sets Enabled again according to the
            // mode.
            this.ctlParm.Enabled = true;
            // 大小改变时重新定位
            this.ClientSizeChanged += new EventHandler(TSParmEditor_ClientSizeChanged);
            // 初始化设置按钮
            this.lblSetting.Click += new EventHandler(lblSetting_Click);
            this.lblSetting.MouseHover += new EventHandler(lblSetting_MouseHover);
            this.Paint += new PaintEventHandler(TSParmEditor_Paint);
            this.lblSetting.Paint += new PaintEventHandler(lblSetting_Paint);
            // Must stay last. It calls ParamResize, which reads lblName, lblLimit and lblSetting,
            // so all three must already exist.
            ChangeEditorMode(eEditorMode);
        }
        #endregion

        #endregion - 构造方法 regions -

        #region - 属性 region -

        #region 参数编辑器

        /// <summary> - 
        /// 参数编辑器
        /// </summary>
        public Control TSParmIEditor
        {
            get { return ctlParm; }
            // Swaps the hosted control. The old one is removed and the new one added, then layout
            // and mode are reapplied so the new control gets the current position and Enabled
            // state. ParamResize runs twice, because ChangeEditorMode calls it again.
            set
            {
                // 先删除掉目前的控件 
                this.Controls.Remove(ctlParm);
                // 将控件放置在容器上
                this.Controls.Add(value);
                ctlParm = value;
                this.ParamResize();
                ChangeEditorMode(mEditorMode);
            }
        }

        #endregion

        #region 只读状态

        /// <summary> - 
        /// 参数编辑器是否只读
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                // Write-only. Any hosted control that is not a TSEditor is cast to TSCheckBox, so
                // only those two kinds can take this setting.
                if (ctlParm is TSEditor)
                {
                    ((TSEditor)ctlParm).ReadOnly = value;
                }
                else
                {
                    ((TSCheckBox)ctlParm).ReadOnly = value;
                }
            }
        
        }

        #endregion

        #endregion - 属性 region -

        #region - 方法 region -

        #region private method

        #region 参数名称区域鼠标按下时拖放

        /// <summary> - 
        /// 参数名称区域鼠标按下时拖放
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblName_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // DoDragDrop blocks until the drag ends. The data object is this editor, which
                // drop targets read back with GetData(typeof(TSParmEditor)).
                this.DoDragDrop(this, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 鼠标移动时

        /// <summary> - 
        /// 鼠标离开标签时恢复默认鼠标形状
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void SetLabelName_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Sets the cursor on the whole editor, not just the label, so leaving either label
                // resets it for the entire control.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 鼠标进入标签时显示移动形状
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void SetLabelName_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The four-arrow cursor marks the labels as drag handles for moving the editor.
                this.Cursor = Cursors.SizeAll;//鼠标形状为四个箭头
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 设置按钮

        /// <summary> - 
        /// 鼠标悬停在设置按钮上时显示手形
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblSetting_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Like the other cursor handlers, this changes the editor's own Cursor.
                this.Cursor = Cursors.Hand;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 单击设置按钮时在其下方弹出菜单
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Location is relative to this control, so PointToScreen turns it into the screen
                // point that ContextMenuStrip.Show(x, y) expects.
                Point pt = this.lblSetting.Location;
                pt = this.PointToScreen(pt);
                // Opens the menu just under the label by adding its height. For example, with the
                // label at client (167, 21) and height 21, the menu top is the screen Y of 21 plus
                // 21.
                cmsMenu.Show(pt.X, pt.Y + lblSetting.Height);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 在设置按钮上绘制下拉三角
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblSetting_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Pen pen = new Pen(this.lblSetting.ForeColor);
                // The three lines, 5, 3 and 1 pixels long on rows 13 to 15, form a small downward
                // triangle near the right edge. With the designer width of 29, they span x 12–17,
                // 13–16 and 14–15.
                graphics.DrawLine(pen, this.lblSetting.Width - 17, 13, this.lblSetting.Width - 12, 13);
                graphics.DrawLine(pen, this.lblSetting.Width - 16, 14, this.lblSetting.Width - 13, 14);
                graphics.DrawLine(pen, this.lblSetting.Width - 15, 15, this.lblSetting.Width - 14, 15);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 栏位名文本框（用于拖放参数位置和调整参数长度）

        /// <summary> - 
        /// 限定标签上放下时，放到本参数编辑器的右边
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblName_DragDrop_DragRight(object sender, DragEventArgs e)
        {
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                ((Label)sender).SendToBack();
                // When the drag carries no TSParmEditor, the 'as' cast yields null, and null is
                // what goes out as the source. Unlike the left drop, this does not reset
                // ctlParm.Left, because DragEnter on this label already set it back to
                // selectedLeft.
                EndDragDropArgs args = new EndDragDropArgs(e.Data.GetData(typeof(TSParmEditor)) as TSParmEditor, this, TOLeftOrRight.Right);
                OnEndDragDropEvent(args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 名称标签上放下时，放到本参数编辑器的左边
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblName_DragDrop_DragLeft(object sender, DragEventArgs e)
        {
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                ((Label)sender).SendToBack();
                // Restores the layout position before raising the event. DragEnter on the name
                // label had moved the hosted control to half width.
                this.ctlParm.Left = selectedLeft;
                EndDragDropArgs args = new EndDragDropArgs(e.Data.GetData(typeof(TSParmEditor)) as TSParmEditor, this, TOLeftOrRight.Left);
                OnEndDragDropEvent(args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void SetLabelName_MouseLeave_DragLeft(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void SetLabelName_MouseEnter_DragLeft(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.SizeAll;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 拖放离开标签时恢复颜色和参数编辑器位置
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblName_DragLeave(object sender, EventArgs e)
        {
            // Undoes the DragEnter preview: the colour is reset, the hosted control returns to its
            // saved left edge, and the label goes back behind it.
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                this.ctlParm.Left = selectedLeft;
                ((Label)sender).SendToBack();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 参数栏位名字
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void lblName_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // 只有参数编辑器之间的拖放能被接受
                if (e.Data.GetData(typeof(TSParmEditor)) != this)
                {
                    Label label = (Label)sender;
                    // Move matches the effect offered by DoDragDrop; without it the cursor would
                    // show no-drop and DragDrop would not fire.
                    e.Effect = DragDropEffects.Move;
                    label.BackColor = this.BackColor;
                    // 将选中的标签放到顶端
                    label.BringToFront();
                    if (label == this.lblName)
                    {
                        // 参数名称区域的大小是编辑器总长的一半
                        this.ctlParm.Left = this.Width / 2;
                    }
                    else
                    {
                        // On the limit label the hosted control stays in its layout position;
                        // bringing the label to the front is enough to expose the right half.
                        this.ctlParm.Left = selectedLeft;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 鼠标按下时拖放参数编辑器
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Starts the same drag as the label mouse-down, with this editor as the payload.
                this.DoDragDrop(this, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 大小改变时重绘并重新定位
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Invalidate forces a repaint so the right-hand strip drawn in Paint follows the
                // new width. ParamResize then re-lays out the children. Any exception in either
                // step is dropped without a message.
                this.Invalidate();
                this.ParamResize();
            }
            catch
            {
            }
        }

        /// <summary> - 
        /// 大小改变时重新定位
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_Resize(object sender, EventArgs e)
        {
            try
            {
                this.ParamResize();
            }
            catch
            {
            }
        }

        #endregion

        #region 绘制两个小方块、然后响应它们的鼠标事件（调整参数长度）

        /// <summary> - 
        /// 鼠标按下调整控件宽度
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // 改变鼠标状态
                if (this.RECT_SQUARE_LEFT.Contains(new PointF(e.X, e.Y)) || this.RECT_SQUARE_RIGHT.Contains(new PointF(e.X, e.Y)))
                {
                    //到达调整大小的位置时鼠标为东西方向调整形状
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    //当鼠标离开调整大小区域时恢复为默认形状
                    this.Cursor = Cursors.Default;
                }
                // IsMouseDown is set by TSParmEditor_ResizeMouseDown and cleared by
                // TSParmEditor_MouseUp, so width follows the mouse only between those two calls.
                if (IsMouseDown)
                {
                    //鼠标左右移动调整参数编辑器的长度
                    this.Width = e.X + 5;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_ResizeMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Starts resize tracking for TSParmEditor_MouseMove.
                this.IsMouseDown = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Stops resize tracking, so later moves only update the cursor.
                this.IsMouseDown = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 绘制右侧的调整区域
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void TSParmEditor_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The Graphics is stored for lblBorder_Paint and DealSquareLeft, which draw
                // through g. PaintEventArgs graphics are only valid during the paint call, so
                // those helpers must run inside it.
                this.g = e.Graphics;
                SolidBrush sb;
                if (mEditorMode == EditorMode.Edit)
                    sb = new SolidBrush(Color.LightBlue);
                else
                    sb = new SolidBrush(this.BackColor);
                // Fills a 10-pixel strip along the right edge. For width 212 it covers x 202–211
                // at full height, light blue in edit mode and the background colour otherwise,
                // which erases the strip.
                this.g.FillRectangle(sb, this.Width - 10, 0, 10, this.Height);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 绘制虚线边框和两侧的小方块
        /// </summary>
        /// <param name="rectangleF">参数：rectangleF</param>
        private void lblBorder_Paint(RectangleF rectangleF)
        {
            // The custom 1-on/1-off dash pattern gives a dotted border.
            Pen pen = new Pen(Color.Black, 1f);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            pen.DashPattern = new float[] { 1f, 1f };
            // The four lines join (3,1), (Width-2,1), (Width-2,Height-1) and (3,Height-1). Width
            // comes from the control, while height comes from the passed rectangle.
            g.DrawLine(pen, new Point(3, 1), new Point(3, (Int32)rectangleF.Height - 1)); //左边框
            g.DrawLine(pen, new Point(3, 1), new Point(this.Width - 2, 1)); //上边框
            g.DrawLine(pen, new Point(this.Width - 2, (Int32)rectangleF.Height - 1), new Point(3, (Int32)rectangleF.Height - 1)); //下边框
            g.DrawLine(pen, new Point(this.Width - 2, (Int32)rectangleF.Height - 1), new Point(this.Width - 2, 1)); //右边框
            // Draws the left and right squares after the border so they sit on top of it, and
            // records their rectangles for hit testing.
            DealSquareLeft(rectangleF, SquareLocation.Left);
            DealSquareLeft(rectangleF, SquareLocation.Right);
        }

        /// <summary> - 
        /// 在指定位置绘制小方块并记录它的位置
        /// </summary>
        /// <param name="rectangleF"></param>
        /// <param name="squareLocation"></param>
        private void DealSquareLeft(RectangleF rectangleF, SquareLocation squareLocation)
        {
            // The offset is zero, so each square is drawn exactly where Rectangle places it.
            float offset = 0f;
            RectangleF rectangleF2 = Rectangle(rectangleF, squareLocation);//该方法返回一个矩形
            // A white fill plus a black outline makes each square visible over the dotted border.
            // The same rectangle is then stored for the mouse-move hit test.
            g.FillRectangle(Brushes.White, rectangleF2.Left, rectangleF2.Top - offset, rectangleF2.Width, rectangleF2.Height);
            g.DrawRectangle(Pens.Black, rectangleF2.Left, rectangleF2.Top - offset, rectangleF2.Width, rectangleF2.Height);
            if (squareLocation == SquareLocation.Left)
                this.RECT_SQUARE_LEFT = new RectangleF(rectangleF2.Left, rectangleF2.Top - offset, rectangleF2.Width, rectangleF2.Height);
            else
                this.RECT_SQUARE_RIGHT = new RectangleF(rectangleF2.Left, rectangleF2.Top - offset, rectangleF2.Width, rectangleF2.Height);
        }

        /// <summary> - 
        ///指定小方块的位置并且匹配相应数据
        /// </summary>
        /// <param name="rectangleF"></param>
        /// <param name="squareLocation"></param>
        /// <returns></returns>
        private RectangleF Rectangle(RectangleF rectangleF, SquareLocation squareLocation)
        {
            PointF pointf = PointF.Empty;
            if (squareLocation == SquareLocation.Left)
            {
                // Anchors the left square at the vertical middle of the rectangle's left edge. For
                // top 0 and height 63, the anchor is (Left, 31.5).
                pointf = new PointF(rectangleF.Left, rectangleF.Top + rectangleF.Height / 2f);
            }
            else if (squareLocation == SquareLocation.Right)
            {
                // Anchors the right square on the rectangle's right edge. BelowPoint then replaces
                // X with a position based on the control's own width.
                pointf = new PointF(rectangleF.Right, rectangleF.Top + rectangleF.Height / 2f);
            }
            // The anchor is shifted by BelowPoint into a top-left corner, and the square measures
            // BIG_SQUARE_WIDTH on each side (5 pixels).
            return new RectangleF(BelowPoint(pointf, squareLocation), new SizeF(BIG_SQUARE_WIDTH, BIG_SQUARE_WIDTH));
        }

        /// <summary> - 
        ///指定小方块的坐标：
        ///左边方块x轴坐标不变，y轴坐标上移半个方块宽度
        ///右边方块靠控件右边缘，y轴坐标上移半个方块宽度
        /// </summary>
        /// <param name="pointf"></param>
        /// <param name="squareLocation"></param>
        private PointF BelowPoint(PointF pointf, SquareLocation squareLocation)
        {
            float num = pointf.Y;
            float num2 = pointf.X;
            if (squareLocation == SquareLocation.Left)
            {
                num2 = pointf.X;
                // Moves up by half a square so the square is centred on the anchor. A middle of
                // 31.5 gives Y = 29.
                num = pointf.Y - BIG_SQUARE_WIDTH / 2f;
            }
            else if (squareLocation == SquareLocation.Right)
            {
                // Ignores the anchor's X and keeps the square one pixel inside the right edge.
                // Width 212 gives X = 212 - 5 - 1 = 206.
                num2 = base.Width - BIG_SQUARE_WIDTH - 1f;
                num = pointf.Y - BIG_SQUARE_WIDTH / 2f;
            }
            return new PointF(num2, num);
        }

        #endregion

        #region 重新定位

        /// <summary> - 
        /// 按编辑器状态重新定位参数编辑器、设置按钮和标签
        /// </summary>
        private void ParamResize()
        {
            int height = this.Height;
            int width = this.Width;
            // The layout depends on mEditorMode, so ChangeEditorMode must assign the mode before
            // calling this method.
            if (mEditorMode == EditorMode.Edit)
            {
                // 编辑模式：参数编辑器右边留出设置按钮的位置
                this.ctlParm.BringToFront();
                // Leaves 60 pixels: 15 on the left as a margin and the rest on the right for the
                // settings label. Width 212 gives a hosted control 152 wide at x 15, with the
                // settings label at x 167.
                this.ctlParm.Width = width - 60;
                this.ctlParm.Left = 15;
                // Centres the hosted control vertically. Height 63 with a control 21 high gives
                // Top = 21, and the settings label shares that top.
                this.ctlParm.Top = (height - this.ctlParm.Height) / 2;
                this.lblSetting.Top = (height - this.ctlParm.Height) / 2;
                this.lblSetting.Left = this.ctlParm.Left + this.ctlParm.Width;
            }
            else
            {
                // 只读模式：参数编辑器占满整个宽度
                this.ctlParm.BringToFront();
                this.ctlParm.Width = width;
                this.ctlParm.Left = 0;
                this.ctlParm.Top = (height - this.ctlParm.Height) / 2;
            }
            // Each side label takes half the width (106 for 212). Together they cover the whole
            // editor behind the hosted control.
            this.lblName.Width = this.lblLimit.Width = width / 2;
            // Saves the laid-out left edge so the drag-leave and drop handlers can put the hosted
            // control back after a preview.
            this.selectedLeft = this.ctlParm.Left;
        }

        #endregion

        #endregion - private method region -

        #region- public method region -

        #region 结束编辑触发事件

        /// <summary> - 
        /// 结束编辑触发事件
        /// </summary>
        /// <param name="e">参数</param>
        protected virtual void OnEndDragDropEvent(EndDragDropArgs e)
        {
            // The null check avoids invoking an event that has no subscribers.
            if (EndDragDropEvent != null)
                EndDragDropEvent(this, e);
        }

        #endregion

        #region 移除之后触发事件

        /// <summary> 
        /// 移除之后触发事件
        /// </summary>
        protected virtual void OnAfterRemoveParmEditorEvent(EventArgs e)
        {
            if (AfterRemoveParmEditorEvent != null)
                AfterRemoveParmEditorEvent(this, e);
        }

        #endregion

        #region 改变编辑状态

        /// <summary> - 
        /// 改变编辑状态
        /// </summary>
        /// <param name="eEditorMode">参数：编辑状态</param>
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            // 设置模式
            mEditorMode = eEditorMode;
            // Read-only mode is for entering values: the hosted control is enabled, and the
            // labels, the settings label and the border are hidden.
            if (eEditorMode == EditorMode.ReadOnly)
            {
                // 只读模式：隐藏设置按钮和标签，参数编辑器可用
                this.lblSetting.Visible = false;
                ctlParm.Enabled = true;
                this.lblName.Visible = false;
                this.lblLimit.Visible = false;
                this.BorderStyle = BorderStyle.None;
                // Layout runs after the settings label and side labels have their new visibility
                // and before Padding is changed.
                ParamResize();
                this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            }
            else
            {
                // 编辑模式：显示设置按钮和标签，参数编辑器不可用
                this.lblSetting.Visible = true;
                // Edit mode is for arranging: the hosted control is disabled so clicks do not
                // reach it, and the labels and border are shown.
                ctlParm.Enabled = false;
                this.lblName.Visible = true;
                this.lblLimit.Visible = true;
                this.BorderStyle = BorderStyle.FixedSingle;
                ParamResize();
                // The 7-pixel side padding and 2-pixel vertical padding only affect children laid
                // out by docking, which here means the two side labels.
                this.Padding = new System.Windows.Forms.Padding(7, 2, 7, 2);
            }
        }
        #endregion

        #region 单击编辑触发事情

        /// <summary> - 
        /// 触发选择参数事件
        /// </summary>
        /// <param name="e">参数：参数编辑器ID</param>
        protected virtual void OnEditParamClick(ParamEventArgs e)
        {
            if (EditParamClick != null)
                EditParamClick(this, e);
        }
        #endregion

        #endregion - public method region -
        #endregion - 方法 region -

        #region 菜单项
        /// <summary> - 
        /// 删除菜单单击事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void tsDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission check runs first. If it throws, the catch handles the error and
                // the remove event is not raised.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                // Removal itself is left to the subscriber; this editor only raises the event.
                this.OnAfterRemoveParmEditorEvent(e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary> - 
        /// 编辑菜单单击事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void tsEdit_Click(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                if (this.EditParamClick != null)
                {
                    // The IDs default to 0 when their column is missing or holds DBNull.
                    DataRow dr = this.ctlParm.Tag as DataRow;
                    long BOMDoorParmID = 0;
                    long BOMDoorHeaderID = 0;
                    if (dr.Table.Columns.Contains("BOMDoorParmID") && dr["BOMDoorParmID"] != DBNull.Value)
                    {
                        BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    }
                    if (dr.Table.Columns.Contains("BOMDoorHeaderID") && dr["BOMDoorHeaderID"] != DBNull.Value)
                    {
                        BOMDoorHeaderID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                    }
                    else if (!dr.Table.Columns.Contains("DoorParmGroupHeaderID"))
                    {
                        // 新添加的参数未保存时不能编辑
                        WinFunction.ShowNormalMessage("该参数添加后请先保存修改！");
                        return;
                    }
                    // Goes through OnEditParamClick, so overrides of that method also see menu
                    // edits.
                    OnEditParamClick(new ParamEventArgs(this.ctlParm, BOMDoorParmID, BOMDoorHeaderID, dr));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> - 
        /// 限制菜单单击事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">参数</param>
        private void btnChoose_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no permission check here, unlike the edit and delete items.
                if (this.EditParamLimitClick != null)
                {
                    DataRow dr = this.ctlParm.Tag as DataRow;
                    long BOMDoorParmID = 0;
                    long BOMDoorHeaderID = 0;
                    long NCodeClassID = 0;
                    if (dr.Table.Columns.Contains("BOMDoorParmID") && dr["BOMDoorParmID"] != DBNull.Value)
                    {
                        BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    }
                    if (dr.Table.Columns.Contains("BOMDoorHeaderID") && dr["BOMDoorHeaderID"] != DBNull.Value)
                    {
                        BOMDoorHeaderID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                    }
                    // Same rule as the edit item, but the gate is NCodeClassID: when it is missing
                    // or DBNull and the table has no DoorParmGroupHeaderID column, a message is
                    // shown and nothing is raised.
                    if (dr.Table.Columns.Contains("NCodeClassID") && dr["NCodeClassID"] != DBNull.Value)
                    {
                        NCodeClassID = Convert.ToInt64(dr["NCodeClassID"]);
                    }
                    else if (!dr.Table.Columns.Contains("DoorParmGroupHeaderID"))
                    {
                        WinFunction.ShowNormalMessage("该参数添加后请先保存修改！");
                        return;
                    }
                    ParamEventArgs peArgs = new ParamEventArgs(this.ctlParm, BOMDoorParmID, BOMDoorHeaderID, dr);
                    peArgs.NCodeClassID = NCodeClassID;
                    // The event is raised directly rather than through an On method, with
                    // NCodeClassID added to the arguments after construction.
                    this.EditParamLimitClick(this, peArgs);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
    }
}
