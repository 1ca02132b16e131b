/*
 * Lays out registered child controls in rows, with each width given as a fraction of the panel
 * width. SetControl records each control's row, column and width fraction in a DataTable. The
 * ClientSizeChanged handler walks those records sorted by row and column, sizing and placing each
 * control. Errors raised during layout go to WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Geometry;
using ZalveZa.Helper;

namespace ZalveZa.Controls
{
    public partial class TSAutoPanel : UserControl
	{
		/// <summary>
		/// Used as the divisor that splits the height minus 20 into one band per row index; zero
		/// makes layout throw, and the catch handles it.
		/// </summary>
		public int MaxColumnsCount { get;set; }//指排版的最大列数
		public int MaxRowsCount { get; set; }//指一列排版的最大行数
		private Dictionary<long, CellBounds> _SizeDic = new Dictionary<long, CellBounds>();
		public TSAutoPanel()
		{
            InitializeComponent();
			this.DataControlTable = new DataTable();
            DataControlTable.Columns.Add("RowIndex", typeof(int));
            DataControlTable.Columns.Add("ColumnIndex", typeof(int));
            DataControlTable.Columns.Add("WidthRate", typeof(float));
            DataControlTable.Columns.Add("Control", typeof(Control));
			this.Padding = new Padding(10);
            this.ClientSizeChanged += new EventHandler(TSAutoPanel_ClientSizeChanged);
		}

        /// <summary>
        /// 缓存所有控件当前的大小（行数，列数，控件，这行的宽度比）
        /// </summary>
        private DataTable DataControlTable;

        public void SetControl(Control ctl, int iRowIndex, int iColumnIndex, float fRate)
		{
            // Only records the placement; the control is sized and positioned on the next client
            // size change.
            DataRow newrow = this.DataControlTable.NewRow();
            newrow["RowIndex"] = iRowIndex;
            newrow["ColumnIndex"] = iColumnIndex;
            newrow["Control"] = ctl;
            newrow["WidthRate"] = fRate;
            this.DataControlTable.Rows.Add(newrow);
            this.DataControlTable.AcceptChanges();           
		}

		void TSAutoPanel_ClientSizeChanged(object sender, EventArgs e)
		{
			try
			{
                //为每一排分配控件时，每一排占的控件数
                Dictionary<int, int> dicControlCountOnOneRow = new Dictionary<int, int>();
                // Counts entries per row index; the order does not matter here, so this runs
                // before sorting.
                foreach (DataRowView drv in this.DataControlTable.DefaultView)
                {
                    int iRowIndex = Convert.ToInt32(drv["RowIndex"]);
                    int iIndex = Convert.ToInt32(drv["ColumnIndex"]);
                    if (!dicControlCountOnOneRow.ContainsKey(iRowIndex))
                        dicControlCountOnOneRow.Add(iRowIndex,1);
                    else
                        dicControlCountOnOneRow[iRowIndex]++;
                }

                // Sorting keeps each row's controls consecutive and left to right, which the
                // running x below relies on.
                this.DataControlTable.DefaultView.Sort = "RowIndex asc,ColumnIndex asc";

				int conWidth = this.Width;
				int conHeight = this.Height;


                int iCurRowIndex = -1;
                int x = this.Padding.Left;
                int y = this.Padding.Top;
                int prevWidth = 0;

				int space = (conHeight - 20) / this.MaxRowsCount;

                foreach (DataRowView drv in this.DataControlTable.DefaultView)
                {
                    Control ctl = drv["Control"] as Control;
                    int iRowIndex = Convert.ToInt32(drv["RowIndex"]);
                    int iColumnIndex = Convert.ToInt32(drv["ColumnIndex"]);
                    decimal dWidthRate = Convert.ToDecimal(drv["WidthRate"]);

                    // Row width minus 5-pixel gaps: width 400 with three controls gives 390, so a
                    // rate of 0.5 yields 195.
                    int allContentWidth = (conWidth - (dicControlCountOnOneRow[iRowIndex] - 1) * 5);
                    int realWidth = (int)(dWidthRate * allContentWidth);

				    int spaceY = (conHeight - 20) / this.MaxColumnsCount;//此控件的高度

                    ctl.Width = realWidth;

				    //找到此控件应该在的当前行数和当前列数
				    if (iCurRowIndex == iRowIndex)
					    x += prevWidth + 5;
				    else
				    {
					    iCurRowIndex = iRowIndex;
					    x = this.Padding.Left;
					    // Band height times row index: height 170 with divisor 5 gives 30, so row
					    // 2 starts at 10 + 60 = 70.
					    y = this.Padding.Top + iRowIndex * spaceY;
				    }
				    prevWidth = realWidth;

				    // Centers the control vertically in its band; a 20-pixel-high control in a
				    // 30-pixel band sits 5 below y.
				    ctl.Location = new Point(x, y + (spaceY - ctl.Height) / 2);
                } 
            }
			catch (Exception exp)
			{
				WinFunction.DealWithError(exp);
			}
		}
    }
}
