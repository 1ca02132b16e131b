/*
 * Lays child controls out on a grid whose rows are 25 pixels tall and whose column width is the
 * padded client width divided by the column count. Each positioned child has a cell rectangle in
 * _dicChildControlInfo. SetControlPosition stores that rectangle, and SetCtrlRectangle turns it
 * into pixel bounds and resets the panel height. ReAlign fits the column count to the controls and
 * the width, then either repaints the dotted design grid or repacks the children row by row.
 * ResumeLayout ends a SuspendLayout batch and raises ResumeLayoutEvent. In design mode, child
 * clicks and removals surface as DesignControlConfig and DesignControlRemoved.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ZalveZa.UIControl;

#endregion

namespace ZalveZa.WP.Controls.WPProgram
{
    /// <summary>
    /// CYSAREX Panel
    /// </summary>
    public class TSAutoPanelFormula
        : Panel
    {
        #region Class TSRectangleInfo

        /// <summary>
        /// 区域
        /// </summary>
        internal class TSRectangleInfo
        {
            #region Constructor
            /// <summary>
            /// Right and bottom are exclusive edges computed once here: x = 2 with columnSpan = 3
            /// gives _mRight = 5, covering columns 2, 3 and 4. The fields are public and are not
            /// recomputed, so changing _mX or a span afterwards leaves _mRight and _mBottom stale.
            /// SetControlPosition builds a new instance each time instead.
            /// </summary>
            public TSRectangleInfo(int x, int y, int columnSpan, int rowSpan)
            {
                _mX = x;
                _mY = y;
                _mRowSpan = rowSpan;
                _mColSpan = columnSpan;
                _mRight = x + columnSpan;
                _mBottom = y + rowSpan;
            }
            #endregion

            #region Properties

            /// <summary>
            /// X属性
            /// </summary>
            public int _mX;

            /// <summary>
            /// Y属性
            /// </summary>
            public int _mY;

            /// <summary>
            /// 占用行数
            /// </summary>
            public int _mRowSpan;

            /// <summary>
            /// 占用列数
            /// </summary>
            public int _mColSpan;

            /// <summary>
            /// 矩形区域的右下点X属性
            /// </summary>
            public int _mRight;

            /// <summary>
            /// 矩形区域的右下点Y属性
            /// </summary>
            public int _mBottom;

            public int _mTag;
            #endregion

            #region Method

            /// <summary>
            /// Format string with specific format.
            /// </summary>
            /// <returns>Formatted string.</returns>
            public override string ToString()
            {
                // Returns only the type name, without the cell coordinates.
                return this.GetType().Name;
            }
            #endregion
        }
        #endregion

        #region Const/InitValue Des: 常量、初始值

        /// <summary>
        /// 间隔 25
        /// </summary>
        private static int SplitGap = 25;

        /// <summary>
        /// Ts设计控件最小宽度
        /// </summary>
        private static int TSDesignControlMinWidth = 20;

        /// <summary>
        /// Ts设计控件最小高度
        /// </summary>
        private static int TSDesignControlMinHeight = 300;

        /// <summary>
        ///  行数
        /// </summary>
        private int _miRow = 0;

        /// <summary>
        /// 列数
        /// </summary>
        private int _miColumn = 0;

        /// <summary>
        /// 已经注册子控件信息 
        /// Control 挂件实例
        /// TSRectangleInfo 子控件所占用面积信息
        /// </summary>
        private Dictionary<Control, TSRectangleInfo> _dicChildControlInfo = new Dictionary<Control, TSRectangleInfo>();

        /// <summary>
        /// 变量：是否在设计模式
        /// </summary>
        private bool _mblIsInDesignMode = false;

        /// <summary>
        /// 变量：是否显示设计模式Panel
        /// </summary>
        private bool _mbIsShowConfigInDesginMode = false;

        /// <summary>
        /// 变量：设计模式中包含的最小列数
        /// </summary>
        private int _mAostrDesignModeMinColumnCount = 0;

        /// <summary>
        /// 缺省初始化为false，只允许在代码内调用，不开放.代表当前控件没有正在进行AddControl,即不是处于布局状态
        /// </summary>
        private bool _mbIsSuspendLayout = false;

        /// <summary>
        /// 鼠标最后按下的位置
        /// </summary>
        private Point _mptMouseDown;

        /// <summary>
        /// 已经绑定Opening事件的右键菜单
        /// </summary>
        private List<ContextMenuStrip> _lstBoundContextMenuStrips = new List<ContextMenuStrip>();

        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Event

        /// <summary>
        /// Raised from OnControlRemoved, only for a child that had a cell in the layout dictionary
        /// and only while in design mode.
        /// </summary>
        public event TSDesignControlEventHandler DesignControlRemoved;
        /// <summary>
        /// Raised from ctrl_Click while in design mode, carrying the clicked child; the argument's
        /// control is null if the sender is not a Control.
        /// </summary>
        public event TSDesignControlEventHandler DesignControlConfig;

        /// <summary>
        /// 通知订阅者应该刷新最新数据了
        /// </summary>
        public event EventHandler ResumeLayoutEvent;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor - Default
        /// </summary>
        public TSAutoPanelFormula()
        {
        }
        /// <summary>
        /// Seeds the column count used for cell width; the first ReAlign with registered children
        /// replaces it with the value from CalcColumnCount.
        /// </summary>
        public TSAutoPanelFormula(int iTSColumnCount)
        {
            _miColumn = iTSColumnCount;
        }
        #endregion

        #region Property
        /// <summary>
        /// 前台设计器 _miRow
        /// </summary>
        public int RowCount
        {
            get
            {
                return this._miRow;
            }
            set
            {
                // SetCtrlRectangle overwrites this with the lowest rectangle bottom each time a
                // control is positioned, so a value set here lasts only until the next placement.
                this._miRow = value;
            }
        }

        /// <summary>
        /// 前台设计器 _miColumn
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return this._miColumn;
            }
            set
            {
                // Drives the cell width in SetControlPosition and OnPaint, where a value below 1
                // is treated as 1. It is also the wrap limit in ReAlignControlPos, which does
                // nothing below 1. Setting it moves no child until ReAlign or SetControlPosition
                // runs.
                this._miColumn = value;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// 设置属性中的布局状态为暂停布局状态
        /// </summary>
        public void SuspendLayout()
        {
            // Only sets this class's flag. Because it hides Control.SuspendLayout instead of
            // overriding it, the base WinForms layout suspension is not engaged, and a call
            // through a Control or Panel reference reaches the base method. While the flag is set,
            // OnControlAdded and OnControlRemoved do not raise ResumeLayoutEvent.
            this._mbIsSuspendLayout = true;
        }

        /// <summary>
        /// 设置属性中的 布局状态 为执行布局状态 _mbIsSuspendLayout = false
        /// </summary>
        public void ResumeLayout()
        {
            // Realigns the children first, then raises ResumeLayoutEvent.
            ResumeLayout(true);
        }

        /// <summary>
        /// 属性：是否处于默认布局状态
        /// </summary>
        public bool IsSuspendLayout
        {
            get { return this._mbIsSuspendLayout; }
        }

        /// <summary>
        /// 重载：判断是否为执行布局状态
        /// </summary>
        /// <param name="performLayout">true 矫正位置，false 不矫正</param>
        public void ResumeLayout(bool performLayout)
        {
            this._mbIsSuspendLayout = false;

            // With false, only the event is raised and children keep their current cells and pixel
            // bounds; OnControlAdded and OnControlRemoved use that form.
            if (performLayout)
            {
                //进行格式矫正
                this.ReAlign();
            }
            //抛出ResumeLayout 事件 使可以在挂件控制类调用各挂件布局更新
            OnResumeLayoutEvent(new EventArgs());
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.ResumeLayoutEvent event.
        /// </summary>
        /// <param name="e">An System.EventArgs that contains the event data</param>
        protected virtual void OnResumeLayoutEvent(EventArgs e)
        {
            if (this.ResumeLayoutEvent != null)
            {
                ResumeLayoutEvent(this, e);
            }
        }

        /// <summary>
        /// 功能：往当前TsPanel放入1个子控件（Control对象），返回当前控件在当前行列的位置,可以自由定义跨列，跨行数.不考虑FlowLayoutPanel的流式布局排序.
        /// 该方法推荐在Suspendlayout() 和ResumeLayout() 的范围内。挂件调用Addcontrol结束后会自行调用ResumeLayout()方法.
        /// </summary>
        /// <param name="ctrl">控件对象：不可为NULL</param>
        /// <param name="columnSpan">要使用几列（横向能占用几个单元格），该值>0</param>
        /// <param name="rowSpan">要使用几行（纵向能占用几个单元格），该值>0 </param>
        /// <param name="column">out参数：返回控件的Column值，如果Column，Row的值都为-1时代表添加控件失败</param>
        /// <param name="row">out参数：返回控件的Row</param>
        public void AddControlToEndPOS(Control ctrl, int columnSpan, int rowSpan, out int column, out int row)
        {
            // Checked first because every later step, including SetControlPosition, uses the
            // control as the dictionary key.
            if (ctrl == null)
                throw new Exception("AddControl中，ctrl参数不可为NULL");

            //预设错误信息，当返回-1时代表添加控件失败
            column = -1;
            row = -1;

            int iRow;

            //计算放置控件的行，参数不合法时返回5
            int iReturn = FindEndRow(columnSpan, rowSpan, 0, out iRow);

            // FindEndRow returns 5 only for a span below 1, since the start column passed here is
            // 0.
            if (iReturn == 5)
            {
                throw new Exception(string.Format("添加控件{0}时，失败，原因{1}", ctrl.Name, "columnSpan、rowSpan值不可小于1."));
            }

            // Registers the control, adding it to Controls if it is not a child yet, then
            // validates the cell and sets the pixel bounds and panel height. ReAlign is not called
            // here, so the new control is repacked only on a later ResumeLayout.
            this.SetControlPosition(ctrl, 0, iRow, columnSpan, rowSpan);

            int iColumnSpan;
            int iRowSpan;

            //把信息赋值给输出参数 column，row
            this.GetControlPosition(ctrl, out column, out row, out iColumnSpan, out iRowSpan);
        }

        /// <summary>
        /// 计算出放置控件的行：指定列范围内所有挂件的最下方
        /// </summary>
        /// <param name="columnSpan">要使用几列</param>
        /// <param name="rowSpan">要使用几行</param>
        /// <param name="column">起始列</param>
        /// <param name="row">返回可以放置控件的行</param>
        /// <returns>0 成功，5 参数不合法</returns>
        private int FindEndRow(int columnSpan, int rowSpan, int column, out int row)
        {
            // Row stays -1 when the arguments are rejected.
            row = -1;

            if (columnSpan < 1 || rowSpan < 1 || column < 0)
                return 5;

            int iRow = 0;
            // Example: A covers columns 0..1 with _mBottom 2 and B covers 3..4 with _mBottom 4.
            // For column 0 and columnSpan 2 only A overlaps (B's _mX 3 is not below 2), so row =
            // 2. With columnSpan 4 both overlap and row = 4. With no children the row is 0.
            foreach (KeyValuePair<Control, TSRectangleInfo> kv in this._dicChildControlInfo)
            {
                // Half-open interval test: [X, Right) must intersect [column, column +
                // columnSpan). A rectangle ending exactly at column does not count.
                TSRectangleInfo info = kv.Value;

                //与指定列范围重叠的挂件
                if (info._mX < column + columnSpan && info._mRight > column && info._mBottom > iRow)
                    iRow = info._mBottom;
            }

            row = iRow;
            return 0;
        }

        /// <summary>
        /// 返回基础框架板的横向最大宽度
        /// </summary>
        /// <returns></returns>
        public int GetPanelPreferMinWidth()
        {
            // The value is a column count, not pixels: the largest exclusive right edge of any
            // registered rectangle, or 1 when there are none.
            return this.GetMaxColumn();
        }

        /// <summary>
        /// 重新矫正控件区域位置
        /// </summary>
        public void ReAlignControlPos()
        {
            // Below 1 there are no columns to pack into; returning here also keeps the wrap check
            // from throwing for every control.
            if (this.ColumnCount < 1)
                return;

            List<KeyValuePair<Control, TSRectangleInfo>> list;
            // Working on a sorted copy keeps the loop independent of the dictionary, whose entries
            // SetControlPosition replaces as it goes. The sort is row-major, so children keep
            // their reading order when repacked.
            list = new List<KeyValuePair<Control, TSRectangleInfo>>(this._dicChildControlInfo);

            // 根据挂件的行、列坐标从小到大排序
            list.Sort((a, b) => a.Value._mY != b.Value._mY
                ? a.Value._mY.CompareTo(b.Value._mY)
                : a.Value._mX.CompareTo(b.Value._mX));

            //已经占了的列
            int mShare = 0;
            //当前行
            int nextRow = 0;
            //当前行中挂件占用的最大行数
            int iRowHeight = 1;

            //i 挂件
            foreach (KeyValuePair<Control, TSRectangleInfo> ql in list)
            {
                //获取挂件区域矩形
                TSRectangleInfo rectalge = ql.Value;

                //判断Col值是否足够用于挂件布局矫正
                if (mShare + rectalge._mColSpan > this.ColumnCount)
                {
                    // A control wider than the whole grid cannot fit even at the start of a new
                    // row, so it throws here instead of being placed past the right edge.
                    if (rectalge._mColSpan > this.ColumnCount)
                        throw new Exception(string.Format("{0}挂件 的 ColSpan 值异常，超出基础板的格位。", ql.Key.Name));
                    //增加行，重置col
                    nextRow += iRowHeight;

                    // Example with ColumnCount 4: A (span 2×1) goes to (0,0), leaving mShare 2 and
                    // row height 1. B (span 3×2) does not fit the 2 remaining columns, so nextRow
                    // becomes 0 + 1 = 1, B goes to (0,1), mShare becomes 3 and the height becomes
                    // 2. C (span 1×1) fits since 3 + 1 = 4 and goes to (3,1). A next control would
                    // wrap to row 1 + 2 = 3.
                    SetControlPosition(ql.Key, 0, nextRow, rectalge._mColSpan, rectalge._mRowSpan);

                    //重新累计计算已经占有的列数
                    mShare = rectalge._mColSpan;
                    // The height of the new row starts from this control alone.
                    iRowHeight = rectalge._mRowSpan;
                }
                else
                {
                    SetControlPosition(ql.Key, mShare, nextRow, rectalge._mColSpan, rectalge._mRowSpan);

                    //用下次累加Cols值 
                    mShare = mShare + rectalge._mColSpan;
                    // Rows advance by the tallest control in the row, so shorter neighbours leave
                    // empty cells beneath them; iRowHeight starts at 1, matching the minimum
                    // rowSpan.
                    if (rectalge._mRowSpan > iRowHeight)
                        iRowHeight = rectalge._mRowSpan;
                }
            }
        }

        /// <summary>
        /// 返回挂件占用的最大列数
        /// </summary>
        /// <returns></returns>
        private int GetMaxColumn()
        {
            // Starting at 1 keeps the result usable as a column count even with no children.
            int count = 1;

            foreach (KeyValuePair<Control, TSRectangleInfo> kv in this._dicChildControlInfo)
            {
                TSRectangleInfo info = kv.Value;
                if (info._mRight > count) count = info._mRight;
            }

            return count;
        }

        /// <summary>
        /// 当挂件被添加的时候，挂件占有区域矩形改变时后，重新矫正基础板的大小
        /// </summary>
        /// <param name="column">向上矫正TS面板好的 col</param>
        private void CalcColumnCount(out int column)
        {
            //最大行像量
            int iColMax = GetMaxColumn();

            int iGridColMax;
            int iGridLeft;
            int iGridTop;
            int iGridWidth;
            int iGridHeight;

            // Only the usable width matters here: it decides how many columns of at least
            // TSDesignControlMinWidth (20) pixels fit.
            this.GetCanvasInfo(Point.Empty, this.ClientSize, out iGridLeft, out iGridTop, out iGridWidth, out iGridHeight);

            if (iGridWidth >= TSAutoPanelFormula.TSDesignControlMinWidth)
            {
                // Example: a 210-pixel client with 5 pixels of padding on each side leaves 200,
                // giving 200 / 20 = 10 columns.
                iGridColMax = iGridWidth / TSAutoPanelFormula.TSDesignControlMinWidth;
            }
            else
            {
                iGridColMax = 1;
            }

            // The result is the smaller of the columns the controls need and the columns that fit
            // the width, but never less than the widest control's column span.
            if (iGridColMax >= iColMax)
            {
                // 当前需要的列数小于等于 栅格化后的列数则更新，
                // 否则不更新
                column = iColMax;
            }
            else
            {
                // Example: controls reach column 12 but only 10 columns fit, so the count is 10.
                // If one control spans 11 columns, the count is raised to 11, letting
                // ReAlignControlPos place it instead of throwing. The cells then shrink to 200 /
                // 11 = 18 pixels.
                column = iGridColMax;
                foreach (TSRectangleInfo info in this._dicChildControlInfo.Values)
                {
                    if (info._mColSpan > column) column = info._mColSpan;
                }
            }
        }

        /// <summary>
        /// 重新矫正坐标
        /// </summary>
        public void ReAlign()
        {
            // 有存在控件
            if (this._dicChildControlInfo.Count > 0)
            {
                // Reached only when at least one child has a cell; otherwise ReAlign leaves
                // ColumnCount and the children untouched.
                int column;

                //计算TS面板的最大列值
                this.CalcColumnCount(out column);

                //设置最大列值
                this.ColumnCount = column;

                // In design mode the children keep their cells and their pixel bounds are not
                // refreshed here, even though ColumnCount may just have changed. They are
                // recomputed only when SetControlPosition next runs for each one. Outside design
                // mode everything is repacked from the sorted order.
                if (_mblIsInDesignMode)
                {
                    //在设计模式下根据TS面板的横纵方向自动构造一个网格层.           
                    ShowDesignGrid();
                }
                else
                {
                    //取消网格层显示
                    HideDesignGrid();

                    //矫正位置
                    this.ReAlignControlPos();
                }
            }
        }

        /// <summary>
        /// 进入设计模式
        /// </summary>
        public void EnterDesignMode()
        {
            // Set before hooking and realigning so that ReAlign and OnPaint already see design
            // mode.
            this._mblIsInDesignMode = true;

            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is TSAutoPanelFormula)
                    continue;

                // Removing first keeps exactly one subscription per child, because delegates for
                // the same instance method on the same target compare equal; repeated calls don't
                // stack handlers. Nested TSAutoPanelFormula children are skipped.
                ctrl.Click -= new EventHandler(ctrl_Click);
                ctrl.Click += new EventHandler(ctrl_Click);
            }

            // ReAlign does nothing while no child has a cell, so the grid is not invalidated in
            // that case.
            this.ReAlign();
        }

        /// <summary>
        /// 退出设计模式
        /// </summary>
        public void ExitDesignMode()
        {
            this._mblIsInDesignMode = false;

            foreach (Control ctrl in this.Controls)
            {
                // Unsubscribing a handler that was never added does nothing, so nested panels and
                // children added outside design mode need no special case.
                ctrl.Click -= new EventHandler(ctrl_Click);
            }

            // Leaving design mode repacks the children through ReAlignControlPos.
            this.ReAlign();
        }

        /// <summary>
        /// 获取控件的布局信息
        /// </summary>
        /// <param name="ctrl">控件挂件</param>
        /// <param name="displayColumn">返回控件的Col位置，未注册时为-1</param>
        /// <param name="displayRow">返回控件的Row位置，未注册时为-1</param>
        /// <param name="columnSpan">返回控件占用的列数</param>
        /// <param name="rowSpan">返回控件占用的行数</param>
        public void GetControlPosition(Control ctrl, out int displayColumn, out int displayRow, out int columnSpan, out int rowSpan)
        {
            TSRectangleInfo info;

            // A null control, or one never positioned through SetControlPosition, yields -1 for
            // the cell and 0 for the spans. A child added directly to Controls stays in that state
            // until it is positioned.
            if (ctrl != null && this._dicChildControlInfo.TryGetValue(ctrl, out info))
            {
                displayColumn = info._mX;
                displayRow = info._mY;
                columnSpan = info._mColSpan;
                rowSpan = info._mRowSpan;
            }
            else
            {
                displayColumn = -1;
                displayRow = -1;
                columnSpan = 0;
                rowSpan = 0;
            }
        }

        /// <summary>
        /// Format string with specific format.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public override string ToString()
        {
            return string.Format("{0}(Name = [{1}])", this.GetType().Name, this.Name);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Raises the ControlAdded event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            Control ctrl = e.Control;
            // Nested panels of this type get no click forwarding and cause no layout notification.
            if (ctrl is TSAutoPanelFormula)
            {
                return;
            }

            // Controls added while in design mode get the same click hook that EnterDesignMode
            // installs.
            if (this._mblIsInDesignMode)
            {
                ctrl.Click += new EventHandler(ctrl_Click);
            }

            // When SetControlPosition adds a new child, this runs before the child's cell is
            // stored. ResumeLayoutEvent subscribers therefore see the control in Controls, while
            // GetControlPosition still returns -1 for it.
            if (this.IsSuspendLayout == false)
            {
                // Notification only, no realignment: the existing children stay where they are.
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Raises the ControlRemoved event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            Control ctrl = e.Control;
            // Unhooked unconditionally, since removing an absent handler does nothing.
            ctrl.Click -= new EventHandler(ctrl_Click);

            //移除已经注册的区域信息
            if (this._dicChildControlInfo.Remove(ctrl) && this._mblIsInDesignMode)
            {
                // Fires only for controls that had a cell (Remove returns false for the rest). The
                // remaining children keep their cells, leaving a gap until the next ReAlign
                // outside design mode.
                OnDesignControlRemoved(new TSDesignControlEventArgs(ctrl));
            }

            if (this.IsSuspendLayout == false)
            {
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// 子控件被点击时转发给当前Panel，设计模式下通知配置该控件
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        void ctrl_Click(object sender, EventArgs e)
        {
            // Makes the panel's own Click subscribers see clicks on hooked children. This handler
            // is attached only in design mode, so forwarding happens only then.
            this.OnClick(e);

            if (this.IsInDesignMode)
            {
                // A sender that is not a Control is passed on as null.
                OnDesignControlConfig(new TSDesignControlEventArgs(sender as Control));
            }
        }

        /// <summary>
        /// Perform a validation on all the child of this controls.
        /// </summary>
        /// <param name="strErrorMsg">The message of error.</param>
        /// <returns>The valid or not.</returns>
        public bool Validation(out string strErrorMsg)
        {
            // 不用验证是否可以放置控件。因为Add中已经验证了
            strErrorMsg = string.Empty;
            // Always succeeds with an empty message; no check is made on the children.
            return true;
        }

        /// <summary>
        /// Raises the DesignControlRemoved event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected internal virtual void OnDesignControlRemoved(TSDesignControlEventArgs e)
        {
            // Derived classes can override this to act before or instead of raising the event;
            // code in the same assembly can call it directly.
            if (this.DesignControlRemoved != null)
            {
                DesignControlRemoved(this, e);
            }
        }

        /// <summary>
        /// Raises the DesignControlConfig event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected internal virtual void OnDesignControlConfig(TSDesignControlEventArgs e)
        {
            // Same pattern as OnDesignControlRemoved; the argument may carry a null control when
            // the click sender was not a Control.
            if (this.DesignControlConfig != null)
            {
                DesignControlConfig(this, e);
            }
        }

        #endregion

        #region Des: 属性

        /// <summary>
        /// 获取控件是否处于设计模式 添加 2008-05-06
        /// </summary>
        public bool IsInDesignMode
        {
            get
            {
                return this._mblIsInDesignMode;
            }
        }

        /// <summary>
        /// 设置当前Panel在设计模式中时是否进行显示
        /// </summary>
        public bool IsShowConfigInDesgionMode
        {
            get
            {
                return this._mbIsShowConfigInDesginMode;
            }
            set
            {
                this._mbIsShowConfigInDesginMode = value;
            }
        }

        /// <summary>
        /// 在设计模式中添加的最小的列数
        /// </summary>
        public int DesignModeMinColumnCount
        {
            get { return this._mAostrDesignModeMinColumnCount; }
            set
            {
                this._mAostrDesignModeMinColumnCount = value;
            }
        }
        #endregion

        #region PrivateMethod

        /// <summary>
        /// 在设计模式下根据TS面板的横纵方向自动构造一个网格层，用来指导用户进行自定义布局
        /// </summary>
        private void ShowDesignGrid()
        {
            // The grid itself is drawn in OnPaint, which reads _mblIsInDesignMode, so invalidating
            // is enough to show it.
            this.Invalidate();
        }

        /// <summary>
        /// 取消设计模式视图
        /// </summary>
        private void HideDesignGrid()
        {
            // The same invalidation hides the grid, because OnPaint draws nothing extra once
            // design mode is off.
            this.Invalidate();
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.ContextMenuStripChanged event.
        /// </summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            // Each strip is subscribed once and tracked so that Dispose can unsubscribe it. A
            // strip later replaced by another stays subscribed and listed until Dispose.
            if (this.ContextMenuStrip != null && !this._lstBoundContextMenuStrips.Contains(this.ContextMenuStrip))
            {
                this.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                this._lstBoundContextMenuStrips.Add(this.ContextMenuStrip);
            }

            base.OnContextMenuStripChanged(e);
        }

        /// <summary>
        /// Handles the Opening event of the ContextMenuStrip control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip contextMenuStrip =
                sender as ContextMenuStrip;

            if (contextMenuStrip != null)
            {
                // SourceControl is the control the menu opened on. The menu's Enabled follows that
                // control's form, so items cannot be used while the form is disabled.
                if (contextMenuStrip.SourceControl != null)
                {
                    // A source control that is not on any form leaves Enabled unchanged.
                    if (contextMenuStrip.SourceControl.FindForm() != null)
                    {
                        contextMenuStrip.Enabled =
                            contextMenuStrip.SourceControl.FindForm().Enabled;
                    }
                }
                else
                {
                    // An opening with no source control is reported as an error, naming both the
                    // menu and this panel.
                    throw new Exception(string.Format(
                        "Error found: When try to ContextMenuStrip_Opening, the ContextMenuStrip " +
                        "Name = [{0}], Text = [{1}] component which is bound by this TSAutoPanelFormula(Name = [{2}]," +
                        " caption = [{3}]) 's SourceControl is null.",
                        contextMenuStrip.Name,
                        contextMenuStrip.Text,
                        this.Name,
                        this.Text));
                }
            }
        }

        /// <summary>
        /// 控件被按下时记录位置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //记录鼠标按下的位置
            this._mptMouseDown = e.Location;

            // Stores the panel-relative press point, then lets the base raise MouseDown.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 尺寸改变时，设计模式下重绘网格层
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Cell width depends on ClientSize, so in design mode the grid is redrawn on every
            // resize; child bounds are not recomputed here.
            if (this._mblIsInDesignMode)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// 设计模式下绘制网格层
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Outside design mode nothing is drawn beyond the base panel.
            if (!this._mblIsInDesignMode)
                return;

            int iCanvasLeft;
            int iCanvasTop;
            int iCanvasWidth;
            int iCanvasHeight;

            this.GetCanvasInfo(Point.Empty, this.ClientSize, out iCanvasLeft, out iCanvasTop, out iCanvasWidth, out iCanvasHeight);

            // Uses the same cell-width rule as SetControlPosition, so vertical lines fall on the
            // children's left edges. Example: a 403-pixel canvas with 4 columns gives 100-pixel
            // cells and lines at left + 0, 100, 200, 300 and 400, leaving 3 pixels past the last
            // line.
            int iColumnCount = Math.Max(1, this._miColumn);
            int iCellWidth = iCanvasWidth / iColumnCount;

            using (Pen pen = new Pen(Color.LightGray))
            {
                pen.DashStyle = DashStyle.Dot;

                //纵向网格线
                for (int i = 0; i <= iColumnCount; i++)
                {
                    int x = iCanvasLeft + i * iCellWidth;
                    e.Graphics.DrawLine(pen, x, iCanvasTop, x, iCanvasTop + iCanvasHeight);
                }

                //横向网格线
                for (int y = iCanvasTop + SplitGap / 2; y <= iCanvasTop + iCanvasHeight; y += SplitGap)
                {
                    // Lines start SplitGap / 2 = 12 pixels below the canvas top, the same offset
                    // SetCtrlRectangle adds to a child's Top. They repeat every 25 pixels, so each
                    // line marks a row boundary.
                    e.Graphics.DrawLine(pen, iCanvasLeft, y, iCanvasLeft + iCanvasWidth, y);
                }
            }
        }

        /// <summary>
        /// 设计模式矫正布局
        /// </summary>
        /// <param name="ctrl">参与该布局更改的控件挂件</param>
        /// <param name="column">要放置ctrl控件的Col位置</param>
        /// <param name="row">要放置ctrl控件的Row位置</param>
        /// <param name="columnSpan">放置范围内应该占多少列</param>
        /// <param name="rowSpan">放置范围内应该占多少行</param>
        public void SetControlPosition(Control ctrl, int column, int row, int columnSpan, int rowSpan)
        {
            //添加控件                
            if (ctrl != null)
            {
                // A registered control is taken to be a child already; only unregistered ones go
                // through the Controls search.
                if (!this._dicChildControlInfo.ContainsKey(ctrl))
                {
                    //判断是否在当前控件的子集中,放置在Panel上
                    bool bFlag = false;
                    // Adding the control fires OnControlAdded before the cell is stored below.
                    foreach (Control ctr in this.Controls)
                    {
                        if (ctrl == ctr)
                        {
                            bFlag = true;
                            break;
                        }
                    }
                    if (bFlag == false)
                        this.Controls.Add(ctrl);
                }
            }

            //列号
            if (column < 0)
                throw new Exception("要设置的布局信息中，column值不可小于0");
            //行号
            if (row < 0)
                throw new Exception("要设置的布局信息中，row值不可小于0");
            //cols占用的列宽
            if (columnSpan < 1)
                throw new Exception("要设置的布局信息中，columnSpan值不可小于1");
            //rows占用的行宽
            if (rowSpan < 1)
                throw new Exception("要设置的布局信息中，QRowSpan值不可小于1");

            // A fresh rectangle replaces any earlier one, because the indexer inserts or
            // overwrites; calling again with new values moves the control.
            TSRectangleInfo info = new TSRectangleInfo(column, row, columnSpan, rowSpan);
            this._dicChildControlInfo[ctrl] = info;

            int iCanvasLeft;
            int iCanvasTop;
            int iCanvasWidth;
            int iCanvasHeight;

            // All calls here pass Point.Empty and ClientSize. The cell width passed on is the
            // usable width divided by ColumnCount (at least 1) using integer division.
            this.GetCanvasInfo(Point.Empty, this.ClientSize, out iCanvasLeft, out iCanvasTop, out iCanvasWidth, out iCanvasHeight);

            //设置Control坐标位置
            SetCtrlRectangle(ctrl, iCanvasWidth / Math.Max(1, this._miColumn), iCanvasLeft, info);
        }

        /// <summary>
        /// 计算容器可用区域的左点、上点、宽度与高度
        /// </summary>
        /// <param name="startPos">起始点</param>
        /// <param name="size">容器大小</param>
        /// <param name="iCanvasLeft">返回可用区域的Left值</param>
        /// <param name="iCanvasTop">返回可用区域的Top值</param>
        /// <param name="iCanvasWidth">返回可用区域的宽度</param>
        /// <param name="iCanvasHeight">返回可用区域的高度</param>
        internal void GetCanvasInfo(Point startPos, Size size, out int iCanvasLeft, out int iCanvasTop, out int iCanvasWidth, out int iCanvasHeight)
        {
            // The canvas is the area inside Padding, offset by startPos.
            iCanvasLeft = startPos.X + this.Padding.Left;
            iCanvasTop = startPos.Y + this.Padding.Top;
            // Clamped at zero, so a panel narrower than its padding gives a 0-width canvas and
            // 0-width cells.
            iCanvasWidth = Math.Max(0, size.Width - this.Padding.Horizontal);
            iCanvasHeight = Math.Max(0, size.Height - this.Padding.Vertical);
        }

        /// <summary>
        /// 矫正个挂件坐标位置 
        /// </summary>
        /// <param name="ctrl">控件挂件</param>
        /// <param name="iCellWidth">单元格宽度</param>
        /// <param name="iCanvasLeft">可用区域的Left值</param>
        /// <param name="info">挂件所占用的区域信息</param>
        internal void SetCtrlRectangle(Control ctrl, int iCellWidth, int iCanvasLeft, TSRectangleInfo info)
        {
            // Example with Padding 0, 100-pixel cells and a rectangle at x 1, y 2, span 2×1: Top =
            // 0 + 50 + 12 = 62, Left = 100, Width = 200 - 25 = 175 and Height = 25. The 25 pixels
            // taken off the width separate horizontal neighbours; rows get no vertical gap.
            ctrl.Top = this.Padding.Top + info._mY * SplitGap + SplitGap / 2;
            ctrl.Left = iCanvasLeft + info._mX * iCellWidth;
            // Clamped so that a narrow span on cells thinner than 25 pixels gets width 0 instead
            // of a negative value.
            ctrl.Width = Math.Max(0, iCellWidth * info._mColSpan - SplitGap);
            ctrl.Height = SplitGap * info._mRowSpan;

            //重新选定 Panel 的高度
            int iMaxBottom = 0;
            // The row count is taken over all registered rectangles, not just this one. During
            // ReAlignControlPos the height therefore reflects a mix of moved and not-yet-moved
            // cells until the last call.
            foreach (TSRectangleInfo item in this._dicChildControlInfo.Values)
            {
                if (item._mBottom > iMaxBottom)
                    iMaxBottom = item._mBottom;
            }
            this._miRow = iMaxBottom;

            // Example: a lowest bottom of 3 with Padding 0 gives 0 + 75 + 25 = 100 pixels. In
            // design mode this is raised to TSDesignControlMinHeight, 300.
            int iHeight = this.Padding.Vertical + this._miRow * SplitGap + SplitGap;
            if (this._mblIsInDesignMode && iHeight < TSDesignControlMinHeight)
                iHeight = TSDesignControlMinHeight;

            // Changing Height raises SizeChanged, which in design mode repaints the grid through
            // OnSizeChanged.
            this.Height = iHeight;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing. Strips subscribed in
            // OnContextMenuStripChanged are unsubscribed so their Opening events stop calling into
            // this panel.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                foreach (ContextMenuStrip contextMenuStrip in this._lstBoundContextMenuStrips)
                {
                    contextMenuStrip.Opening -= ContextMenuStrip_Opening;
                }
                this._lstBoundContextMenuStrips.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
