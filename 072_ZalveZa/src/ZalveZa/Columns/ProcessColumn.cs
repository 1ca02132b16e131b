/*
 * Defines a grid column whose cells are all TSDataGridViewProcessCell instances, so every cell can
 * draw a progress bar from its text value; the CellTemplate override simply passes through to the
 * base.
 */
using System.Windows.Forms; 
using ZalveZa.Controls;
using ZalveZa.UIControl;
namespace ZalveZa.Columns
{
    /// <summary>
	/// 提供进度条显示的列
	/// </summary>
	class ProcessColumn : TSDataGridViewTextBoxColumn
	{
        #region 构造
		/// <summary>
		/// 创建一个新实例
		/// </summary>
		public ProcessColumn()
		{
            this.CellTemplate = new TSDataGridViewProcessCell();
		}

		#endregion

        #region 成员重写
		/// <summary>
		/// 获取或设置用作该列中所有其他单元格模板的 DataGridViewCell
		/// </summary>
		public override DataGridViewCell CellTemplate
		{
			get
			{
                return base.CellTemplate;
			}
			set
			{
				base.CellTemplate = value;
			}
		}
        #endregion
	}
}
