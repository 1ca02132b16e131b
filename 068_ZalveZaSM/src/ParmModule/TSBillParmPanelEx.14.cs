using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using ZalveZa.PageCommon;
using ZalveZa.BLSteel;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using CYSAREX.Data.Contants;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// These delegates are nested in the panel class, so code outside it must name them through
        /// TSBillParmPanelEx.
        /// </summary>
        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);

        public delegate void ParmAddPriceValueChangedEventHandler(object sender, ParamAddPriceValueEventArgs e);

        public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e);

        /// <summary>
        /// Handlers of this type receive the new panel height in the arguments object rather than
        /// reading it from the sender.
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);
    }

    #region 重绘成标准标签

    /// <summary>
    /// 矩形类，用于区分行的区域。
    /// </summary>
    public class MyRectangle
    {
        /// <summary>
        /// 第几个控件。
        /// </summary>
        public int X;
        /// <summary>
        /// 控件上的参数。
        /// </summary>
        public int Y;
        /// <summary>
        /// 第几行。
        /// </summary>
        public int Row;
        /// <summary>
        /// 第几列。
        /// </summary>
        public int Column;
        /// <summary>
        /// 宽度。
        /// </summary>
        public int Width;
        /// <summary>
        /// 下标。
        /// </summary>
        public int Index;

        /// <summary>
        /// 矩形类，初始化参数。
        /// </summary>
        /// <param name="X">第几个控件。</param>
        /// <param name="Y">控件上的参数。</param>
        /// <param name="iRow">第几行。</param>
        /// <param name="iColumn">第几列。</param>
        /// <param name="iWidth">宽度。</param>
        /// <param name="iIndex">下标。</param>
        public MyRectangle(int X, int Y, int iRow, int iColumn, int iWidth, int iIndex)
        {
            // The parameters X and Y share the field names, so "this." is required; without it
            // each would assign to itself and the fields would stay 0.
            this.X = X;
            this.Y = Y;
            // Values are stored exactly as given, with no range check; zero or negative rows,
            // columns and widths are kept.
            Row = iRow;
            Column = iColumn;
            Width = iWidth;
            Index = iIndex;
        }
    }

    /// <summary>
    /// 区域的矩形类。
    /// </summary>
    public class RegionRectangle
    {
        /// <summary>
        /// 区域左上角的X坐标点，即行的开始值。
        /// </summary>
        public int X;
        /// <summary>
        /// 区域左上角的Y坐标点。
        /// </summary>
        public int Y;
        /// <summary>
        /// 第几行。
        /// </summary>
        public int Row;
        /// <summary>
        /// 第几列。
        /// </summary>
        public int Column;

        /// <summary>
        /// 区域的矩形类。
        /// </summary>
        /// <param name="X">区域左上角的X坐标点，即行的开始值。</param>
        /// <param name="Y">区域左上角的Y坐标点。</param>
        /// <param name="iRow">第几行。</param>
        /// <param name="iColumn">第几列。</param>
        public RegionRectangle(int X, int Y, int iRow, int iColumn)
        {
            // The parameters hide the fields of the same name, so "this." is what makes these
            // assignments reach the fields.
            this.X = X;
            this.Y = Y;
            // Row and column are stored unchecked; the caller decides whether they count from zero
            // or one.
            Row = iRow;
            Column = iColumn;
        }
    }

    /// <summary>
    /// 参数行数的变化参数类。
    /// </summary>
    public class RowCountChangedArgs
    {
        /// <summary>
        /// 行数。
        /// </summary>
        public int RowCount;
        /// <summary>
        /// 高度。
        /// </summary>
        public int Height;

        /// <summary>
        /// 参数行数的变化参数类，初始化操作。
        /// </summary>
        /// <param name="iRowCount">行数。</param>
        /// <param name="iHeight">高度。</param>
        public RowCountChangedArgs(int iRowCount, int iHeight)
        {
            // Row count and height are stored unchecked and unrelated, so a handler receives
            // whatever pair the caller passed.
            RowCount = iRowCount;
            Height = iHeight;
        }
    }

    #endregion
}
