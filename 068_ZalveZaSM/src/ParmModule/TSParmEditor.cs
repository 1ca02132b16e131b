/*
 * Wraps one parameter input control in a container with two modes. In Common mode the inner
 * control fills the width and can be used. In Edit mode it is disabled and narrowed, and it sits
 * between left and right drop zones with a settings label that opens a context menu. Pressing a
 * drop zone drags the whole container, and a drop on another container raises EndDragDropEvent
 * with the dragged container, the target and the side, leaving the reordering to the subscriber.
 * The menu items raise removal, edit and limit events with ids read from the DataRow in the inner
 * control's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// Must be built through the constructor with a non-null control, because the layout, mode and
    /// drag methods all dereference the inner control.
    /// </summary>
    public class TSParmEditor : UserControl
    {
        #region   成员变量

        //编辑的控件
        private Control tsParmIEditor;

        //编辑模式
        public EditorMode mEditorMode;
        
        //事件
        public event EndDragDropHandle EndDragDropEvent;
        /// <summary>
        /// Raised by the tsDelete menu item after the permission check; the subscriber does the
        /// actual removal.
        /// </summary>
        public event System.EventHandler AfterRemoveParmEditorEvent;
        /// <summary>
        /// Raised by btnChoose_Click, which the tsEdit menu item triggers, with a ParamEventArgs
        /// built from the inner control's DataRow.
        /// </summary>
        public event EditParamEventHandler EditParamClick;
        /// <summary>
        /// Raised by tsbtnEditParmLimit_Click, which the btnChoose menu item triggers, and also
        /// carries NCodeClassID.
        /// </summary>
        public event EditParamEventHandler EditParamLimitClick;

        //左右拖放区域
        private Label lblLeftDrag;
        private Label lblRightDrag;

        //是否MouseDown
        private bool bMouseDown = false;

        /// <summary>
        /// Graphics captured in the Paint handler; drawFocusConstraint and drawRect draw through
        /// it, so they only work once a paint callback has stored it.
        /// </summary>
        Graphics gDraw;
        /// <summary>
        /// Side length in pixels of the square handles drawn at the midpoints of the frame's left
        /// and right edges.
        /// </summary>
        float fSquareWidth = 5;
        /// <summary>
        /// Bounds of the last drawn handles, stored by drawRect and hit-tested by the mouse-move
        /// handler; both stay empty, and match no point, until a frame is drawn.
        /// </summary>
        RectangleF rectLeft;
        RectangleF rectRight;

        //初始参数控件左边距
        int iInitLabWidth;

        private IContainer components;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem tsEdit;
        private ToolStripMenuItem tsDelete;
        private Label lbl;
        private ToolStripMenuItem btnChoose;

        #endregion

        #region   构造

        /// <summary>
        /// Adds the given control to Controls, then builds the two drop-zone labels. Both labels
        /// share the enter, leave and mouse handlers, which branch on the sender where needed, so
        /// only the DragDrop handlers differ per side. ChangeEditorMode runs last because it needs
        /// the labels and lays everything out.
        /// </summary>
        public TSParmEditor(Control ctlParm, EditorMode eEditorMode)
        {
            // Must run first, because it creates lbl and the menu that the handler wiring below
            // uses.
            InitializeComponent();

            //编辑控件以及拖动区域
            tsParmIEditor = ctlParm;
            this.Controls.Add(ctlParm);

            lblLeftDrag = new Label();
            lblRightDrag = new Label();
            lblLeftDrag.AutoSize = false;
            lblRightDrag.AutoSize = false;
            lblLeftDrag.TextAlign = ContentAlignment.BottomLeft;
            lblRightDrag.TextAlign = ContentAlignment.BottomRight;
            // AllowDrop lets the labels receive DragEnter and DragDrop; the container itself is
            // not made a drop target here.
            lblLeftDrag.AllowDrop = true;
            lblRightDrag.AllowDrop = true;
            lblLeftDrag.Dock = DockStyle.Left;
            lblRightDrag.Dock = DockStyle.Right;
            this.Controls.Add(lblLeftDrag);
            this.Controls.Add(lblRightDrag);

            lblLeftDrag.DragEnter += new DragEventHandler(lblLeftDrag_DragEnter);
            lblLeftDrag.DragLeave += new EventHandler(lblLeftDrag_DragLeave);
            lblRightDrag.DragEnter += new DragEventHandler(lblLeftDrag_DragEnter);
            lblRightDrag.DragLeave += new EventHandler(lblLeftDrag_DragLeave);
            lblLeftDrag.DragDrop += new DragEventHandler(lblLeftDrag_DragDrop);
            lblRightDrag.DragDrop += new DragEventHandler(lblRightDrag_DragDrop);

            lblLeftDrag.MouseEnter += new EventHandler(lblLeftDrag_MouseEnter);
            lblLeftDrag.MouseLeave += new EventHandler(lblLeftDrag_MouseLeave);
            lblLeftDrag.MouseDown += new MouseEventHandler(lblLeftDrag_MouseDown);
            lblRightDrag.MouseEnter += new EventHandler(lblLeftDrag_MouseEnter);
            lblRightDrag.MouseLeave += new EventHandler(lblLeftDrag_MouseLeave);
            lblRightDrag.MouseDown += new MouseEventHandler(lblLeftDrag_MouseDown);

            // ChangeEditorMode below disables the control again when the mode is Edit.
            tsParmIEditor.Enabled = true;

            this.ClientSizeChanged += new System.EventHandler(TSParmEditor_ClientSizeChanged);
            lbl.Click += new EventHandler(lbl_Click);
            lbl.MouseHover += new EventHandler(lbl_MouseHover);
            this.Paint += new PaintEventHandler(TSParmEditor_Paint);
            lbl.Paint += new PaintEventHandler(lbl_Paint);

            ChangeEditorMode(eEditorMode);
        }

        #endregion

        #region   属性

        /// <summary>
        /// 参数控件
        /// </summary>
        public Control TSParmIEditor
        {
            get { return tsParmIEditor; }
            // Swaps the inner control. The old one is only removed from Controls and the new one
            // added, then layout and mode are applied again so the new control gets the right
            // width, position and Enabled state.
            set
            {
                this.Controls.Remove(tsParmIEditor);
                tsParmIEditor = value;
                this.Controls.Add(value);
                CalcParmIEditor();
                ChangeEditorMode(mEditorMode);
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            // Write-only. The value is passed on to the inner control, which must be a TSEditor or
            // else a TSCheckBox; any other type makes the cast throw InvalidCastException.
            set
            {
                if (this.TSParmIEditor is TSEditor)
                    ((TSEditor)this.TSParmIEditor).ReadOnly = value;
                else
                    ((TSCheckBox)this.TSParmIEditor).ReadOnly = value;
            }
        }
        #endregion

        /// <summary>
        /// 鼠标按下时 开始拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Both labels use this handler. DoDragDrop blocks until the drop completes or is
                // cancelled, and the data is this container, which the targets read back with
                // GetData(typeof(TSParmEditor)).
                DragDropEffects eEffect = this.DoDragDrop(this, DragDropEffects.Move);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 离开拖动区域后 鼠标变默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Both labels use this handler; it undoes the SizeAll cursor set on entry.
                this.Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 进入拖动区域时 鼠标变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Set on the container, not the label, to show that the zone can be grabbed to
                // drag it.
                this.Cursor = Cursors.SizeAll;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 拖动进入区域时 调整参数控件位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Compares the dragged container with this one, so dragging a container over its
                // own zones grants no Move effect and shows no preview.
                if (e.Data.GetData(typeof(TSParmEditor)) != this)
                {
                    e.Effect = DragDropEffects.Move;
                    ((Label)sender).BackColor = this.BackColor;
                    ((Label)sender).BringToFront();

                    // Preview of the drop position. Over the left zone the inner control moves to
                    // half the width, opening a gap on the left; over the right zone it stays at
                    // its resting left. For example, a width of 212 moves it to 106.
                    if ((Label)sender == lblLeftDrag)
                    {
                        TSParmIEditor.Left = this.Width / 2;
                    }
                    else
                    {
                        TSParmIEditor.Left = iInitLabWidth;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 拖动离开区域时 参数控件位置复原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_DragLeave(object sender, EventArgs e)
        {
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                // Undoes the DragEnter preview and sends the label behind the inner control again.
                TSParmIEditor.Left = iInitLabWidth;
                ((Label)sender).SendToBack();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Same as lblLeftDrag_MouseLeave, which is the handler the constructor attaches to both
        /// labels.
        /// </summary>
        private void lblRightDrag_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void lblRightDrag_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.SizeAll;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void lblRightDrag_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Same drag start as lblLeftDrag_MouseDown, without keeping the returned effect.
                this.DoDragDrop(this, DragDropEffects.Move);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void lbl_Click(object sender, EventArgs e)
        {
            try
            {
                Point ptLocation = lbl.Location;
                // Converts the label's client position to screen coordinates so the menu opens
                // right under the label.
                ptLocation = this.PointToScreen(lbl.Location);
                cmsMenu.Show(ptLocation.X, ptLocation.Y + lbl.Height);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 鼠标移动到Label上时鼠标变成Hand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Hand;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 画个下拉三角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Pen pen = new Pen(this.lbl.ForeColor);
                // Draws a small downward triangle as three shrinking horizontal lines at y 13 to
                // 15, placed 12 to 17 pixels from the label's right edge; with the designer width
                // of 29 that is x 12 to 17.
                g.DrawLine(pen, this.lbl.Width - 17, 13, this.lbl.Width - 12, 13);
                g.DrawLine(pen, this.lbl.Width - 16, 14, this.lbl.Width - 13, 14);
                g.DrawLine(pen, this.lbl.Width - 15, 15, this.lbl.Width - 14, 15);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region   画右侧区域
        private void TSParmEditor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
			{
            // Stores the paint Graphics for the focus-frame helpers, which draw through gDraw.
            gDraw = e.Graphics;

            SolidBrush sBrush;
            if (this.mEditorMode == EditorMode.Edit)
            {
                sBrush = new SolidBrush(Color.LightBlue);
            }
            else
            {
                sBrush = new SolidBrush(this.BackColor);
            }
            // Fills a 10-pixel strip along the right edge, light blue in Edit mode and the back
            // colour otherwise; a width of 212 fills x 202 to 211.
            gDraw.FillRectangle(sBrush, (this.Width - 10), 0, 10, this.Height);
            }
            catch (System.Exception tExp)
            {	    
			    ZalveZa.Helper.WinFunction.DealWithError(tExp);
            }
        }

        #endregion

        #region   放到右边区域时
        /// <summary>
        /// 放到右边区域时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRightDrag_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                ((Label)sender).SendToBack();

                // Reads the dragged container from the drag data (null if it is not a
                // TSParmEditor) and reports it with this container as target and Right as side.
                // Left needs no reset here, because the right-zone preview already uses the
                // resting position.
                EndDragDropArgs eArgs = new EndDragDropArgs(e.Data.GetData(typeof(TSParmEditor)) as TSParmEditor, this, TOLeftOrRight.Right);
                OnEndDragDropEvent(eArgs);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region   放到左边区域时
        /// <summary>
        /// 放到左边区域时 参数控件位置复原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLeftDrag_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                ((Label)sender).BackColor = this.BackColor;
                ((Label)sender).SendToBack();
                // Undoes the half-width shift from DragEnter before the drop is reported.
                TSParmIEditor.Left = iInitLabWidth;

                EndDragDropArgs eArgs = new EndDragDropArgs(e.Data.GetData(typeof(TSParmEditor)) as TSParmEditor, this, TOLeftOrRight.Left);
                OnEndDragDropEvent(eArgs);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion


        /// <summary>
        /// 窗体大小变化时 计算控件位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSParmEditor_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Repaints the right strip for the new size, then lays the children out again;
                // exceptions are swallowed without any message.
                this.Invalidate();
                CalcParmIEditor();
            }
            catch
            {
            }
        }

        private void TSParmEditor_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the layout without a repaint; errors are ignored.
                CalcParmIEditor();
            }
            catch
            {
            }
        }

        private void TSParmEditor_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Shows the horizontal resize cursor over either handle square recorded by
                // drawRect, and the default cursor elsewhere.
                if (rectLeft.Contains(new PointF((float)e.X, (float)e.Y)))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else if (rectRight.Contains(new PointF((float)e.X, (float)e.Y)))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                if (bMouseDown)
                {
                    // While the button is held the width follows the pointer, so X 200 gives a
                    // width of 205.
                    this.Width = e.X + 5;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void TSParmEditor_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bMouseDown = true;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void TSParmEditor_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bMouseDown = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void drawFocusConstraint(RectangleF rect)
        {
            // Draws a dotted frame (1 on, 1 off) from x 3 to Width-2 and y 1 to rect.Height-1,
            // then both handle squares. The frame uses only the rectangle's height; the squares
            // use its edges and vertical centre.
            Pen pDraw = new Pen(Color.Black, 1);
            pDraw.DashStyle = DashStyle.Custom;
            pDraw.DashPattern = new float[]{1,1};
            gDraw.DrawLine(pDraw, new Point(3, 1), new Point(3, (int)rect.Height - 1));//框Left
            gDraw.DrawLine(pDraw, new Point(3, 1), new Point(this.Width - 2, 1));//框Top 
            gDraw.DrawLine(pDraw, new Point(this.Width - 2, (int)rect.Height - 1), new Point(3, (int)rect.Height - 1));//框Bottom
            gDraw.DrawLine(pDraw, new Point(this.Width - 2, (int)rect.Height - 1), new Point(this.Width - 2, 1));//框Right
            drawRect(rect, SquareLocation.Left);
            drawRect(rect, SquareLocation.Right);
        }

        /// <summary>    
        /// 焦点框 区域
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="squareLocation">左侧或右侧</param>
        private void drawRect(RectangleF rect,SquareLocation squareLocation)
        {
            // fHalf is zero, so the square sits exactly where RectFRound puts it. It is filled
            // white, outlined black, and its bounds are stored for hit testing; any value other
            // than Left is stored as rectRight.
            float fHalf = 0;
            RectangleF rCliped = RectFRound(rect, squareLocation);
            gDraw.FillRectangle(Brushes.White, rCliped.Left, rCliped.Top - fHalf, rCliped.Width, rCliped.Height);
            gDraw.DrawRectangle(Pens.Black, rCliped.Left, rCliped.Top - fHalf, rCliped.Width, rCliped.Height);
            switch(squareLocation)
            {
                case SquareLocation.Left:
                    rectLeft = new RectangleF(rCliped.Left, rCliped.Top - fHalf, rCliped.Width, rCliped.Height);
                    break;
                default:
                    rectRight = new RectangleF(rCliped.Left, rCliped.Top - fHalf, rCliped.Width, rCliped.Height);
                    break;
            }
        }

        /// <summary>
        /// 焦点框左右线段中点
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private RectangleF RectFRound(RectangleF rect,SquareLocation squareLocation)
        {
            // Picks the midpoint of the rectangle's left or right edge; if neither case matches, p
            // stays at (0,0).
            PointF p = PointF.Empty;
            switch (squareLocation)
            {
                case SquareLocation.Left:
                    p = new PointF(rect.Left, rect.Top + rect.Height / 2);
                    break;
                case SquareLocation.Right:
                    p = new PointF(rect.Right, rect.Top + rect.Height / 2);
                    break;
            }
            PointF ptPoint = RectFRoundPoint(p, squareLocation);
            return new RectangleF(ptPoint, new SizeF(fSquareWidth, fSquareWidth));
        }

        /// <summary>
        /// 焦点框线段中点
        /// </summary>
        /// <param name="ptPoint"></param>
        /// <param name="squareLocation"></param>
        /// <returns></returns>
        private PointF RectFRoundPoint(PointF ptPoint,SquareLocation squareLocation)
        {
            // Centres the square vertically by moving up half its side, so a midpoint at y 30 with
            // side 5 gives a top of 27.5. The left square keeps the point's X. The right square
            // ignores it and sits one pixel inside the control's right edge, so width 212 gives X
            // 206.
            float fSquareY = ptPoint.Y;
            float fSquareX = ptPoint.X;
            if (squareLocation == SquareLocation.Left)
            {
                fSquareX = ptPoint.X;
                fSquareY = ptPoint.Y - (float)(fSquareWidth / 2);
            }
            else if (squareLocation == SquareLocation.Right)
            {
                fSquareX = this.Width - fSquareWidth -1;
                fSquareY = ptPoint.Y - (float)(fSquareWidth / 2);
            }
            return new PointF(fSquareX, fSquareY);
            
        }

        /// <summary>
        /// 计算控件位置
        /// </summary>
        private void CalcParmIEditor()
        {
            int iHeight = Height;
            int iWidth = Width;

            //编辑时，参数控件变窄，右侧放设置Label
            if (this.mEditorMode == EditorMode.Edit)
            {
                // Edit mode makes the inner control 60 pixels narrower and starts it at 15,
                // leaving room for the settings label at its right. At 212 by 63 with a 21-high
                // editor this gives width 152, top 21 and the label at left 167.
                tsParmIEditor.BringToFront();
                tsParmIEditor.Width = iWidth - 60;
                tsParmIEditor.Left = 15;
                tsParmIEditor.Top = (iHeight - tsParmIEditor.Height) / 2;

                //设置的Label
                lbl.Top = (iHeight - tsParmIEditor.Height) / 2;
                lbl.Left = tsParmIEditor.Left + tsParmIEditor.Width;
            }
            else
            {
                // Common mode: the inner control spans the full width from 0 and is centred
                // vertically.
                tsParmIEditor.BringToFront();
                tsParmIEditor.Width = iWidth;
                tsParmIEditor.Left = 0;
                tsParmIEditor.Top = (iHeight - tsParmIEditor.Height) / 2;
            }

            //拖动的Label各占一半
            int iHalfWidth = iWidth / 2;
            // Splits the surface into two equal drop targets, so a width of 212 gives 106 each.
            lblLeftDrag.Width = iHalfWidth;
            lblRightDrag.Width = iHalfWidth;

            // Must follow the positioning above; it records the resting left (15 or 0) that the
            // drag handlers return to.
            iInitLabWidth = tsParmIEditor.Left;
        }
        /// <summary>
        /// 触发dragdrop事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnEndDragDropEvent(EndDragDropArgs e)
        {
            // Does nothing when no handler is attached.
            if (EndDragDropEvent != null)
            {
                EndDragDropEvent(this, e);
            }
        }

        /// <summary>
        /// 触发删除parmedit事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAfterRemoveParmEditorEvent(EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (AfterRemoveParmEditorEvent != null)
            {
                AfterRemoveParmEditorEvent(this, e);
            }
        }

        /// <summary>
        /// 改变编辑器的属性
        /// </summary>
        /// <param name="eEditorMode"></param>
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            // Stored first, because CalcParmIEditor reads mEditorMode to choose the layout.
            mEditorMode = eEditorMode;

            // Common shows only the usable inner control with no border or padding. Edit disables
            // the inner control, shows the drop zones and settings label, and adds a single border
            // with 7-by-2 padding.
            if (eEditorMode == EditorMode.Common)
            {
                lbl.Visible = false;
                TSParmIEditor.Enabled = true;
                lblLeftDrag.Visible = false;
                lblRightDrag.Visible = false;
                this.BorderStyle = BorderStyle.None;
                CalcParmIEditor();
                this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            }
            else
            {
                lbl.Visible = true;
                TSParmIEditor.Enabled = false;
                lblLeftDrag.Visible = true;
                lblRightDrag.Visible = true;
                this.BorderStyle = BorderStyle.FixedSingle;
                CalcParmIEditor();
                this.Padding = new System.Windows.Forms.Padding(7, 2, 7, 2);
            }
        }

        #region   删除参数 菜单
        /// <summary>
        /// 删除参数 菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnEditParm_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission check runs first; if it throws, the catch handles the error and
                // the removal event is not raised.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                OnAfterRemoveParmEditorEvent(e);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #endregion

        #region 直接编辑选择参数
        private void btnChoose_Click(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                DataRow drTag;
                // Without a subscriber nothing is read or raised.
                if (EditParamClick != null)
                {
                    // The inner control's Tag must hold a DataRow. A missing column or a DBNull
                    // value leaves the id at 0.
                    drTag = this.tsParmIEditor.Tag as DataRow;
                    long lBOMDoorParmID = 0;
                    Int64 iBOMDoorHeaderID = 0;
                    if (drTag.Table.Columns.Contains("BOMDoorParmID"))
                    {
                        if (drTag["BOMDoorParmID"] != DBNull.Value)
                        {
                            lBOMDoorParmID = Convert.ToInt64(drTag["BOMDoorParmID"]);
                        }
                    }
                    // A header id is required unless the row's table has a DoorParmGroupHeaderID
                    // column. Otherwise a message is shown and no event is raised, for example for
                    // a row whose BOMDoorHeaderID is DBNull and whose table lacks the group
                    // column.
                    if (drTag.Table.Columns.Contains("BOMDoorHeaderID") && drTag["BOMDoorHeaderID"] != DBNull.Value)
                    {
                        iBOMDoorHeaderID = Convert.ToInt64(drTag["BOMDoorHeaderID"]);
                    }
                    else if (!drTag.Table.Columns.Contains("DoorParmGroupHeaderID"))
                    {
                        WinFunction.ShowNormalMessage("该参数添加后请先保存修改！");
                        return;
                    }

                    // Raised through OnEditParamClick, so derived classes can override how it is
                    // raised.
                    ParamEventArgs e1 = new ParamEventArgs(this.TSParmIEditor, lBOMDoorParmID, iBOMDoorHeaderID, drTag);
                    OnEditParamClick(e1);
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void tsbtnEditParmLimit_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drTag;
                // Reads the DataRow like btnChoose_Click but skips the permission check, and the
                // header id is optional. Here NCodeClassID is the value that must be set unless
                // DoorParmGroupHeaderID exists.
                if (this.EditParamLimitClick != null)
                {
                    drTag = this.tsParmIEditor.Tag as DataRow;
                    long lBOMDoorParmID = 0;
                    Int64 iBOMDoorHeaderID = 0;
                    long lNCodeClassID = 0;

                    if (drTag.Table.Columns.Contains("BOMDoorParmID"))
                    {
                        if (drTag["BOMDoorParmID"] != DBNull.Value)
                        {
                            lBOMDoorParmID = Convert.ToInt64(drTag["BOMDoorParmID"]);
                        }
                    }
                    if (drTag.Table.Columns.Contains("BOMDoorHeaderID"))
                    {
                        if (drTag["BOMDoorHeaderID"] != DBNull.Value)
                        {
                            iBOMDoorHeaderID = Convert.ToInt64(drTag["BOMDoorHeaderID"]);
                        }
                    }
                    if (drTag.Table.Columns.Contains("NCodeClassID") && drTag["NCodeClassID"] != DBNull.Value)
                    {
                        lNCodeClassID = Convert.ToInt64(drTag["NCodeClassID"]);
                    }
                    else if (!drTag.Table.Columns.Contains("DoorParmGroupHeaderID"))
                    {
                        WinFunction.ShowNormalMessage("该参数添加后请先保存修改！");
                        return;
                    }
                    ParamEventArgs e1 = new ParamEventArgs(this.TSParmIEditor, lBOMDoorParmID, iBOMDoorHeaderID, drTag);
                    e1.NCodeClassID = lNCodeClassID;
                    // Raised directly instead of through a protected On method.
                    EditParamLimitClick(this, e1);
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion

        /// <summary>
        /// 触发编辑参数事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnEditParamClick(ParamEventArgs e)
        {
            if (EditParamClick != null)
            {
                EditParamClick(this, e);
            }
        }

        /// <summary>
        /// Disposes the designer container; the child controls in Controls, including the inner
        /// control and the drop labels, are disposed by the base Control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the context menu with three items and the settings label. Item and handler names
        /// differ: tsEdit runs btnChoose_Click, tsDelete runs tsbtnEditParm_Click and btnChoose
        /// runs tsbtnEditParmLimit_Click. The menu is not attached as this control's
        /// ContextMenuStrip; lbl_Click opens it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl = new System.Windows.Forms.Label();
            this.btnChoose = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEdit,
            this.tsDelete,
            this.btnChoose});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(153, 92);
            // 
            // tsEdit
            // 
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(152, 22);
            this.tsEdit.Text = "";
            this.tsEdit.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(152, 22);
            this.tsDelete.Text = "";
            this.tsDelete.Click += new System.EventHandler(this.tsbtnEditParm_Click);
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(180, 18);
            this.lbl.Name = "lblSetting";
            this.lbl.Size = new System.Drawing.Size(29, 21);
            this.lbl.TabIndex = 3;
            this.lbl.Text = "";
            // 
            // btnChoose
            // 
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(152, 22);
            this.btnChoose.Text = "";
            this.btnChoose.Click += new System.EventHandler(this.tsbtnEditParmLimit_Click);
            // 
            // TSParmEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lbl);
            this.Name = "TSParmEditor";
            this.Size = new System.Drawing.Size(212, 63);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Signature of the edit and limit events; being nested, it is referred to from outside as
        /// TSParmEditor.EditParamEventHandler.
        /// </summary>
        public delegate void EditParamEventHandler(object sender, ParamEventArgs e);

	}
}
