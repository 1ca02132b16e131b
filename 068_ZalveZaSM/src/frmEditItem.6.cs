/*
 * A borderless form shows a parameter panel and a formula editor inside a movable panel. It asks
 * before closing when formula data is unsaved, and it moves the close button whenever the editor's
 * selected row changes. It switches between a parameter-only layout and a layout that shows the
 * formula editor. While the left mouse button is held, the window can be dragged sideways along
 * the screen with its top fixed. Window size comes from the fields `_Width` and `_Height`, and
 * `SideRight` keeps the right edge against the working area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;

using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.Styles;

using ZalveZa.WP.Controls.NewFormulaModule;
using ZalveZa.WP.IArgs;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.Controls;
using NCode = ZalveZa.Controls.TSEditorConst.NumberCodeRuleApplication;

namespace ZalveZa.SM
{
    public partial class frmEditItem : UIPageBase
    {
        public frmEditItem()
        {
            InitializeComponent();
        }

        private void TSStyleChagned()
        {

            // The formula editor takes the application background colour so it matches the current
            // style.
            tabControlMain.BackColor = CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// Gives outside code direct access to the embedded formula editor.
        /// </summary>
        public ZalveZa.WP.Controls.NewFormulaModule.NewFormulaModuleMain FormFormula
        {
            get
            {
                return this.tabControlMain;
            }
        }

        #region 公式配置
        /// <summary>
        ///  切换方案后订单明细编号改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_DataRowChange2(object sender, EventArgs e)
        {
            //配置调整默认是隐藏的
            splitterExtFormuleParm.SetVisible(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation appears only when the editor reports changes; an unchanged
                // editor closes at once.
                if(tabControlMain.VerifyFormIsChange())
                {
                    DialogResult dr = WinFunction.ShowConfirmMessage("公式数据已被修改，尚未保存，\r\n关闭界面会丢失修改信息，确认关闭界面？");
                    // Any answer other than OK keeps the form open with its edits.
                    if (dr != System.Windows.Forms.DialogResult.OK)
                        return;
                }
            }
            catch (Exception ex)
            {
                // If the change check throws, the error is reported and the form stays open.
                WinFunction.DealWithError(ex);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// 配置组件树形选中时切动他切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_DataRowChange(object sender, EventArgs e)
        {
            try
            {

                if (tabControlMain.Visible)
                {
                    // The button is placed 27 pixels in from the editor's right edge and 135 below
                    // its master row; with width 526 and MasterRowYLocation 37 this gives (499,
                    // 172).
                    btnClose.Location =
                        new System.Drawing.Point(tabControlMain.Width - 27, tabControlMain.MasterRowYLocation + 135);
                    // Sends the button behind sibling controls so the editor's content is not
                    // covered.
                    btnClose.SendToBack();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 移动
        /// <summary>
        /// Dragging works only when this is true; while it is false, the MouseDown handler returns
        /// immediately.
        /// </summary>
        private bool IsMove = false;//设置当前窗口不允许移动
        private int X = 0;//原X坐标值
        private int Y = 0;//原Y坐标值
        private int _Width = 0;//原宽度
        private int _Height = 0;//原高度
        public int setX = 0;
        public int setY = 0;
        /// <summary>
        /// When the panel has child controls, the window is made 2 pixels wider and taller than
        /// `_Width` × `_Height`. The window is then pinned at y = 100 with its right edge X pixels
        /// from the working area's right edge. For a 1920-wide area, X = 0 and width 532, x becomes
        /// 1388.
        /// </summary>
        private void AdjustSize()
        {
            if (tsMovePanel1.Panel.Controls.Count > 0)
            {
                //窗体的宽度为：Panel + 两边边框
                this.Width = _Width + 2;
                this.Height = _Height + 2;

                tsMovePanel1.Panel.Width = _Width;
                tsMovePanel1.Panel.Height = _Height;
                
            }

            this.Location = new System.Drawing.Point(SystemInformation.WorkingArea.Width - X - this.Size.Width, 100);
        }

        private void panelMovePanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsMove)//判断是否可移动
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // The 80 ms sleep is divided by rate, so the position is sampled about every 40
                // ms.
                int rate = 2;//采样率，避免线程等待时间。自调
                int s_width = Screen.PrimaryScreen.Bounds.Width;
                int c_height = this.Height;
                int c_width = this.Width;
                // Half the window width, rounded, so the cursor holds the window's centre; a width
                // of 531 gives 266.
                int hed_x = (int)((double)c_width / 2 + 0.5);  //水平板块点
                int hed_y = (int)((double)c_height / 2 + 0.5); //垂直板块点
                int low, high;//移动的范围

                // Polls the cursor until every mouse button is released, so the whole drag runs
                // inside this handler.
                while (Control.MouseButtons != MouseButtons.None)
                {
                    Points rePT = PretreatLocation();
                    // When p1 lies right of p2, the window must stay fully on screen; otherwise
                    // the range allows it to slide partly off the left side.
                    if (rePT.p1.X > rePT.p2.X)
                    { high = s_width - hed_x; low = hed_x; }
                    else
                    { high = s_width - this.Width - hed_x; low = -this.Width + hed_x; }

                    /*点轨迹坏境*/
                    if (MousePosition.X - hed_x <= high && MousePosition.X - hed_x >= low)
                    {
                        // Landing exactly flush with the working area's right edge ends the drag
                        // without moving the window.
                        if (MousePosition.X - hed_x + this.Width == SystemInformation.WorkingArea.Width)//限定左边不执行
                        {
                            return;
                        }
                        // The top is always 60, so only the horizontal position follows the
                        // cursor.
                        this.Location = new System.Drawing.Point(MousePosition.X - hed_x, 60);
                    }
                    else
                    {
                        /*开始动作限制*/
                        if (MousePosition.X - hed_x > high)
                        {
                            this.Location = new System.Drawing.Point(high, 60);
                        }
                        else
                        {
                            this.Location = new System.Drawing.Point(low, 60);
                        }
                    }

                    // DoEvents lets the form repaint during the busy loop.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(80 / rate);
                    rePT.p2 = rePT.p1;
                    rePT.p1 = MousePosition;
                }
            }
        }

        private void panelMovePanel_SizeChanged(object sender, EventArgs e)
        {
            /*需要控制的宽度和高度*/
            AdjustSize();
            
        }


        /// <summary>
        /// 对点轨迹进行预处理产生左移右移左移
        /// </summary>
        /// <returns></returns>
        private Points PretreatLocation()
        {
            Points points = new Points();
            // Half the primary screen width, rounded, which is the horizontal centre.
            int radius = (int)((double)Screen.PrimaryScreen.Bounds.Width / 2 + 0.5);//半径
            float perimeter = (float)(2.5128
                        * radius);//面积这里期初设置的是参数移动距离
            // The cursor's distance from the centre is scaled to a percentage of perimeter. On a
            // 1920 screen with the cursor at 1560, sweep ≈ 24.87, giving p1.X = 1572 and p2.X =
            // 1548. Within about 24 pixels of the centre the half-sweep rounds to 0, the two
            // points are equal, and the p1.X > p2.X test fails.
            float sweep = (Math.Abs(MousePosition.X - radius) / perimeter) * 100;
            points.p1 = new Point(MousePosition.X + (int)((double)sweep / 2 + 0.5), MousePosition.Y);
            points.p2 = new Point(MousePosition.X - (int)((double)sweep / 2 + 0.5), MousePosition.Y);
            return points;
        }


        #endregion

        #region liEditPanlParm  配置参数窗口
        /// <summary>
        /// ***窗口上移
        /// </summary>
        /// <param name="will"></param>
        private void liEditPanlParm(bool will)
        {

            // True shows the formula editor under the parameter panel; false collapses back to
            // parameters only.
            if (will)
            {
                this.btnClose.Visible = false;
                //配置调整默认是显示的
                splitterExtFormuleParm.SetVisible(true);
                //格局大小改变
                tsBillParmPanelEx1.MyAutoSize(false);
                // Sizing runs before placement, so the formula splitter is set 15 pixels below the
                // parameter splitter's updated position.
                this.AdjustSize();
                splitterExtFormuleParm.Location = new System.Drawing.Point(splitterExt1.Location.X, splitterExt1.Location.Y + 15);
                tabControlMain.MasterRowYLocation = 37;
                tabControlMain.Visible = true;

                tabControlMain.BringToFront();
            }
            else
            {
                this.btnClose.Visible =false;
                //配置调整默认是隐藏的
                splitterExtFormuleParm.SetVisible(false);
                // Moves the editor's master row upward, out of the visible area, while the editor
                // is hidden.
                tabControlMain.MasterRowYLocation = -24;
                this.tabControlMain.RowMasterYLocation = -90;
                //格局大小改变
                tsBillParmPanelEx1.MyAutoSize(true);
                // Clears right-side mode before resizing, so the window goes back to the editor's
                // preferred width.
                SideRight = false;
                this.AdjustSize();

                tabControlMain.SendToBack();
            }
        }
        #endregion
        #endregion

         #region 自动调整参数
        private bool _SideLocation = false;
        /// <summary>
        /// The setter acts only when the value actually changes, so repeated assignments do not
        /// resize or move the window again.
        /// </summary>
        private bool SideRight
        {
            get
            {
                return _SideLocation;
            }
            set
            {
                if (_SideLocation != value)
                {
                    // This local X is the working area's right edge and hides the field X inside
                    // the setter.
                    int X = SystemInformation.WorkingArea.Location.X + SystemInformation.WorkingArea.Width;
                    int newWidth = tabControlMain.Width - 10;

                    // The window takes the editor's width, the master row is limited to that width
                    // minus 8, and the window is placed flush against the right edge.
                    if (value)
                    {
                        //新的面板整体宽度
                        this.FastSetSize(tabControlMain.Width);

                        tabControlMain.SetRowMasterMaxWidth(newWidth + 2);

                        this.FastSetLocation(new Point(X - this.Width, this.Location.Y));

                    }
                    else
                    {
                        // The window is moved first, by preferred width, and then resized, so its
                        // right edge stays on the working area's edge.
                        this.FastSetLocation(new Point(X - tabControlMain.PreferredWidth, this.Location.Y));
                        this.FastSetSize(tabControlMain.PreferredWidth);
                        tabControlMain.SetRowMasterMaxWidth(tabControlMain.PreferredWidth);
                    }

                    tabControlMain.IsSideRight = value;
                    _SideLocation = value;
                }
            }
        }
        #endregion

        #region CadViewHook

        public Func<long,bool,bool,bool> CadViewHook;

        //关闭公式配置
        public bool GetMunuButtonMenuVisible()
        {
            // The menu button should show only while the formula editor has no unsaved changes.
            if (tabControlMain.IsChange)
                return false;
            else
                return true;
        }
        #endregion


    }
}
