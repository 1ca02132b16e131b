/*
 * Holds one record's position, grid row and column, and size as public fields that the constructor
 * fills in once. The constructor first calls InitializeRuntime and then gsb, passing the instance
 * before any field is assigned, so gsb sees X, Y, RowIndex, ColumnIndex, Width and Height still at
 * zero.
 */
using ZalveZa.UIBase;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 行范围类，用于存放一条记录的信息，如坐标位置，宽度等
    /// </summary>
    public partial class ControlRectangle
    {
        /// <summary>
        /// 控件横坐标
        /// </summary>
        public int X;
        /// <summary>
        /// 控件纵坐标
        /// </summary>
        public int Y;
        /// <summary>
        /// 控件行计数
        /// </summary>
        public int RowIndex;
        /// <summary>
        /// 控件列计数
        /// </summary>
        public int ColumnIndex;
        /// <summary>
        /// 控件宽度
        /// </summary>
        public int Width;
        /// <summary>
        /// 控件高度
        /// </summary>
        public int Height;
        /// <summary>
        /// 初始化控件范围类
        /// </summary>
        public ControlRectangle(int X, int Y, int iRow, int iColumn, int iWidth, int iHeight)
        {
            InitializeRuntime();
            gsb(this);
            // The this. prefix is needed because the parameters X and Y shadow the fields; a bare
            // X = X would only reassign the parameter.
            this.X = X;
            this.Y = Y;
            RowIndex = iRow;
            ColumnIndex = iColumn;
            Width = iWidth;
            Height = iHeight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            q.bc.lke();
        }
    }
}
