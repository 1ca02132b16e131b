/*
 * Defines filter and sort event arguments, and a popup form that positions itself on screen and
 * then hands display to a PopupHost. The filter and sort arguments carry a statement string, an
 * action type and a Handled flag that handlers may change. All three PopupWindow.Show overloads
 * funnel into Show(Point), which keeps the popup inside the screen's working area before passing
 * it to the host. The constructor attaches the host to the owner form's handle. It also routes the
 * host's PopupCancel event to the overridable PopupCancel method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using f;
using PopupCallbacks;


namespace ZalveZa.UIControl
{
    /// <summary>
    /// 给应用过滤事件使用的事件参数类型，具体参数参见其构造函数。
    /// </summary>
    public class ApplyFilterEventArgs
    {
        /// <summary>
        /// The constructor sets only _RowFilter, so RowFilterExt reads null until a handler assigns
        /// it.
        /// </summary>
        private string _RowFilter, _RowFilterExt;
        private bool _Handled;
        private string _QuickFilterFieldNames;
        private TSDataGridView.enQuickFilterSortActionType _ActionType;

        /// <summary>
        /// 设置或获取DataTable的查询语句，可获取用WHERE关键字开始的过滤语句。
        /// </summary>
        public string RowFilter
        {
            get { return _RowFilter; }
            set { _RowFilter = value; }
        }

        /// <summary>
        ///  设置或获取CommandBuilder的Where语句，可获取用WHERE关键字开始的过滤语句。
        /// </summary>
        public string RowFilterExt
        {
            get { return _RowFilterExt; }
            set { _RowFilterExt = value; }
        }

        /// <summary>
        /// 最终的处理，设置为True后事件类处理 将不再继续默认的过滤操作处理。
        /// </summary>
        public bool Handled
        {
            get { return _Handled; }
            set { _Handled = value; }
        }

        /// <summary>
        /// 快速过滤的字段名集，如有3个快速过滤的字段分别为“字段1”,“字段2”,“字段3”。
        /// 在只选择了“字段1”时，返回的值为“字段1”，选择了“字段1”，“字段2”返回的值为
        /// “字段1，字段2”。当只选择第二个字段时返回的是“，字段2”。应用了第二个快速过滤字段后上一次保存的
        /// 第一个字段时被自动取消了的，需要在应用了过滤讲选择的两个字段保存下来。请使用
        /// TSDataGridView.QuickFilterFieldNames的属性至设置快速过滤的选择的字段名。
        /// </summary>
        public string QuickFilterFieldNames
        {
            // An unset or null value is returned as "", so callers can compare or split it without
            // a null check.
            get { return (_QuickFilterFieldNames == null) ? "" : _QuickFilterFieldNames; }
            set { _QuickFilterFieldNames = value; }
        }

        /// <summary>
        /// 快速过滤排序变更动作说明
        /// </summary>
        public TSDataGridView.enQuickFilterSortActionType ActionType
        {
            get {return _ActionType;}
        }

        /// <summary>
        /// 初始化参数类型的实例，参数为TSDataGridView的快速过滤条件。
        /// </summary>
        /// <param name="filter">将要应用的过滤语句</param>
        public ApplyFilterEventArgs(TSDataGridView.enQuickFilterSortActionType actionType,string filter)
        {
            // _QuickFilterFieldNames is left unset here and so reads as "" through its property.
            _RowFilter = filter ;
           
            _ActionType = actionType;
            _Handled = false;
        }

        /// <summary>The sort the filter request carries; a filter request alone carries none.</summary>
        public TSDataGridView.enQuickFilterSortActionType NewSort { get; set; } = TSDataGridView.enQuickFilterSortActionType.NoSort;
    }


    /// <summary>
    /// 应用排序事件参数类型。
    /// </summary>
    public class ApplySortEventArgs
    {
        private string _Sort;
        private bool _Handled;
        private TSDataGridView.enQuickFilterSortActionType _ActionType;

        /// <summary>
        /// 获取或设置目的排序的语句
        /// </summary>
        public string Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }

        /// <summary>
        /// 获取或设置是否取消默认的排序规则。
        /// </summary>
        public bool Handled
        {
            get { return _Handled; }
            set { _Handled = value; }
        }
        /// <summary>
        /// 快速过滤排序事件动作类型
        /// </summary>
        public TSDataGridView.enQuickFilterSortActionType ActionType
        {
            get { return _ActionType; }
        }

        /// <summary>
        /// 应用排序事件参数类型的构造函数。
        /// </summary>
        /// <param name="sort">原默认排序语句，格式如“Field1 ASC，Field2 DESC”</param>
        public ApplySortEventArgs(TSDataGridView.enQuickFilterSortActionType actionType,string sort)
        {
            // The given sort statement is kept as is; a handler may replace it through Sort before
            // the caller reads it back.
            _Sort = sort;
            _ActionType = actionType;
            _Handled = false;
        }
    }




    /// <summary>
    /// 弹出窗体类型
    /// 提供显示窗体的方法
    /// </summary>
    public class PopupWindow : Form
    {
        private Form _OwnerForm;

        /// <summary>
        /// Attached to the owner form's window handle in the constructor; Show(Point) uses it to
        /// display this popup.
        /// </summary>
        private PopupHost _Hook;

        /// <summary>
        /// 显示一个窗体必需象示击发它的控件传递其坐标才可使用，不然无法使用WINDOWS内部的功能
        /// </summary>
        /// <param name="ctl">奖要把弹出窗体的右上左顶点与控件的左上角顶点对齐的控件</param>
        /// <param name="pt">相对控件的坐标</param>
        public void Show(Control ctl, Point pt)
        {
            // PointToScreen turns a point relative to the control into screen coordinates, so pt =
            // (0, ctl.Height) places the popup's top-left just below the control's left edge.
            this.Show(ctl.PointToScreen(pt));
        }
        /// <summary>
        /// 显示一个窗体必需象示击发它的控件传递其坐标才可使用，不然无法使用WINDOWS内部的功能
        /// </summary>
        /// <param name="ctl">奖要把弹出窗体的右上左顶点与控件的左上角顶点对齐的控件</param>
        /// <param name="x">相对控件的x坐标</param>
        /// <param name="y">相对控件的y坐标</param>
        public void Show(Control ctl, Int32 x, Int32 y)
        {
            this.Show(ctl, new Point(x, y));
        }
        /// <summary>
        /// 在屏幕上的pt点处显示窗体
        /// </summary>
        /// <param name="pt">要显示的点</param>
        public void Show(Point pt)
        {
            // The working area is taken from the screen that contains pt and leaves out areas such
            // as the taskbar.
            Rectangle area = Screen.GetWorkingArea(pt);
            // Only the right and bottom edges are checked: with area.Right 1920, Width 300 and
            // pt.X 1800, X becomes 1620, so the popup ends flush with the edge.
            if (pt.X + this.Width > area.Right)
                pt.X = area.Right - this.Width;
            if (pt.Y + this.Height > area.Bottom)
                pt.Y = area.Bottom - this.Height;

            // The owner, the popup and the adjusted point go to the host, which performs the
            // actual display.
            _Hook.Show(_OwnerForm, this, pt);
        }

        /// <summary>
        /// 初始化弹出窗体的类型的实例
        /// </summary>
        /// <param name="ownerForm">拥有该表单的父表单，属性一般应用公共内部类型的作用域</param>
        /// <remarks>
        /// 该类型提供编写弹出窗体的标准模块，使用次模块时将自动设置了嵌入自身（弹出窗体）
        /// 的共通属性
        /// </remarks>
        public PopupWindow(Form ownerForm)
        {
            // The host is created and subscribed first, so its cancel notifications reach
            // PopupCancel, including any override.
            _Hook = new PopupHost();
            _Hook.PopupCancel += new PopupCancelEventHandler(PopupCancel);

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            // Manual placement makes Windows keep the location computed in Show instead of
            // choosing its own.
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;

            _OwnerForm = ownerForm;
            // Reading ownerForm.Handle creates the owner's window handle if it does not exist yet;
            // a null ownerForm throws here, after _OwnerForm has already been assigned.
            this._Hook.AssignHandle(ownerForm.Handle);

        }

        /// <summary>
        /// 弹出窗体界面取消时弹出窗体的值时的事件，弹出窗体可以重写该事件实加加自己的逻辑
        /// </summary>
        protected virtual void PopupCancel(object sender, PopupCancelEventArgs e)
        {
        }
    }
}
