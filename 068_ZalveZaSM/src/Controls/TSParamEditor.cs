/*
 * A TSEditor that can be dragged around its parent with the left mouse button while edit mode is
 * on. Setting IsEditMode to true attaches the mouse handlers. MouseDown records the control's
 * position and the screen cursor position. MouseMove shifts the control by how far the cursor has
 * moved since the press. MouseUp settles the final position, pinning an edge to 0 if the control
 * would end up wholly past the left or top. Exceptions raised in the handlers are passed to
 * WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
 

using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.Base;
using ZalveZa.Helper;



namespace ZalveZa.SM.Controls
{
    public class TSParamEditor : TSEditor
    {
        public TSParamEditor()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 初始化 TSParamEditor 类的新实例
        /// </summary>
        /// <param name="container">组件容器</param>
        public TSParamEditor(System.ComponentModel.IContainer container)
        {

            // The control is registered with the container before initialisation, so it is
            // disposed together with that container.
            container.Add(this);
            InitializeComponent();
        }

        
        /// <summary>
        /// Set true by a left-button press; the move and release logic run only while it is true.
        /// </summary>
        bool FlagPoint = false;
        /// <summary>
        /// The control's Left and Top at the moment of the press, used as the base for every move.
        /// </summary>
        Point MoveUcStratPoint = new Point(0,0);
        /// <summary>
        /// Cursor offset in screen pixels since the press; MouseUp resets it to zero.
        /// </summary>
        Point MoveUcPoint = new Point(0, 0);
        /// <summary>
        /// Screen cursor position captured at the press.
        /// </summary>
        Point temp = new Point(0, 0);
        
        bool _IsEditMode = false;
        public bool IsEditMode
        {
            get { return _IsEditMode; }
            set
            {
                if (value)
                {
                    this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iocUcBasicTop_MouseDown);
                    this.MouseMove += new MouseEventHandler(this.iocUcBasicTop_MouseMove);
                    this.MouseUp += new MouseEventHandler(this.iocUcBasicTop_MouseUp);
                    this.MouseEnter += new EventHandler(this.iocUcBasicTop_MouseEnter);

                }
                else
                {
                    // Removing a newly created delegate works because delegates compare equal when
                    // they have the same target and method.
                    this.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.iocUcBasicTop_MouseDown);
                    this.MouseMove -= new MouseEventHandler(this.iocUcBasicTop_MouseMove);
                    this.MouseUp -= new MouseEventHandler(this.iocUcBasicTop_MouseUp);
                }
                // Stored after the handlers are wired, so MouseEnter reads the new value when
                // choosing the cursor.
                this._IsEditMode = value;
            }
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iocUcBasicTop_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (this._IsEditMode)
                {
                    this.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iocUcBasicTop_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (this.FlagPoint)
                    {
                        // A zero offset means the control was not dragged, so its position is left
                        // untouched.
                        if (this.MoveUcPoint.X == 0 && this.MoveUcPoint.Y == 0)
                        {
                            return;
                        }

                        // Example: start X 10, width 30, offset -50 gives 10-50+30 = -10, so Left
                        // becomes 0; offset -30 gives 10, which is above 0, so Left becomes -20
                        // and the control stays partly visible.
                        if (this.MoveUcStratPoint.X + this.MoveUcPoint.X + this.Width > 0)
                            this.Left = this.MoveUcStratPoint.X + this.MoveUcPoint.X;
                        else
                            this.Left = 0;

                        if (this.MoveUcStratPoint.Y + this.MoveUcPoint.Y + this.Height > 0)
                            this.Top = this.MoveUcStratPoint.Y + this.MoveUcPoint.Y;
                        else
                            this.Top = 0;

                        // Zeroing the offset makes the next release without a drag return early at
                        // the check above.
                        MoveUcPoint.X = 0;

                        MoveUcPoint.Y = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

           
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void iocUcBasicTop_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // This runs on every left-button move, before the position is updated.
                    PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");

                    if (this.FlagPoint)
                    {
                        // The dragged control is raised so it draws above its siblings.
                        this.BringToFront();
                        // MousePosition is in screen coordinates, so the offset is not affected by
                        // the control moving under the cursor. Example: press at (200,100), now at
                        // (230,90), gives offset (30,-10); a start of (50,40) moves the control to
                        // (80,30).
                        Point current = new Point(MousePosition.X, MousePosition.Y);
                        MoveUcPoint.X = current.X - temp.X;
                        MoveUcPoint.Y = current.Y - temp.Y;
                        this.Left = this.MoveUcStratPoint.X + this.MoveUcPoint.X;
                        this.Top = this.MoveUcStratPoint.Y + this.MoveUcPoint.Y;
                    }
                } 
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            

        }
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iocUcBasicTop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Position and cursor are captured together so later offsets are measured from
                    // the same moment.
                    MoveUcStratPoint.X = this.Left;
                    MoveUcStratPoint.Y = this.Top;
                    FlagPoint = true;
                    temp = MousePosition;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
          
        }


        #region 释放资源

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        #endregion

    }
}
