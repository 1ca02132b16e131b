/*
 * Grid text cell that draws a tree-style expand button, indented by a depth read from its dotted
 * DetailIndex. Paint lets the base cell draw first, then turns DetailIndex into a depth and an
 * indent and caches a button size from the cell height. Only when HasChildren is set does it draw
 * a white square holding a plus or minus chosen by IsDisplay. HasChildren, IsDisplay and
 * DetailIndex are set from outside.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing;

namespace ZalveZa.AM
{
  /// <summary>
  /// 左侧树形缩进 单元格
  /// </summary>
  public class RPCurrentAccountButtonCell : TSDataGridViewTextBoxCell
  {
    #region 构造方法...
    /// <summary>
    /// 左侧树形缩进 构造方法
    /// </summary>
    public RPCurrentAccountButtonCell()
    {
      mDetailIndex = "";
      mChildLibrary = new Dictionary<int, Rectangle>(100);
    }
    #endregion

    #region 属性声明...
    /// <summary>
    /// The getter returns the stored text's segment count as a string, not the text: "1.2.3" gives
    /// "3", while any value without a dot, including the initial empty string, gives "0". A dotted
    /// value always yields at least "2".
    /// </summary>
    public string DetailIndex
    {
      get
      {
        int count = 0;
        if (mDetailIndex.Contains("."))
          count = mDetailIndex.Split('.').Length;
        return count.ToString();
      }
      set
      {
        mDetailIndex = value;
      }
    }

    public Dictionary<int, Rectangle> mChildLibrary;
    public bool IsClickInRectangle(int x, int y, int intColumnHeader, int intRowHeadersWidth, int rowIndex)
    {
      return true;
    }
    #endregion

    #region 全局变量声明...
    bool mIsDisplay;
    string mDetailIndex;
    /// <summary>
    /// 判断是否有子项
    /// </summary>
    private bool mHasChildren;
    private int mPoint_X;
    public int Point_X
    {
      get { return mPoint_X; }
      set { mPoint_X = value; }
    }

    private int mPoint_Y;

    public int Point_Y
    {
      get { return mPoint_Y; }
      set { mPoint_Y = value; }
    }
    #endregion

    #region 重载方法...
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
      string strSymbol = "";
      base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
      int result = Convert.ToInt32(DetailIndex);
      int x = 0;
      // Indent is (2*depth - 2) * 10 pixels: depth 2 gives 20, depth 3 gives 40, and depth 0 gives
      // none.
      if (result > 1)
        x = (result + (result - 2)) * 10;//缩进要比父级多一级，所以要同时加result和(result-2)
      int h = cellBounds.Height;
      // Width and offset are computed only while zero, so the first painted cell's height sets
      // them and later heights are ignored: height 25 gives width 10 and offset 7. This runs even
      // for cells without children.
      if (mRectangleWidth == 0)
        mRectangleWidth = (int)(h * 0.4);//宽度
      if (mRectangleOffsetY == 0)
        mRectangleOffsetY = (h - mRectangleWidth) / 2;
      if (!HasChildren)
        return;
      // The offset is added to the left edge as well as the top, after the indent.
      Rectangle mBtnRectangle = new Rectangle(cellBounds.X + mRectangleOffsetY + x, cellBounds.Y + mRectangleOffsetY, mRectangleWidth, mRectangleWidth);//有增加mRectangleOffsetY所以左侧有偏移
      Brush brush;
      brush = Brushes.White;
      graphics.FillRectangle(brush, mBtnRectangle);
      using (Pen pen = new Pen(Color.Black))
        graphics.DrawRectangle(pen, mBtnRectangle);
      // Records the cell's top-left corner shifted by the indent, and only for cells that draw a
      // button.
      Point_X = cellBounds.X + x;
      Point_Y = cellBounds.Y;
      if (!IsDisplay)
      {
        strSymbol = "+";
      }
      else
      {
        strSymbol = "-";
      }
      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Center;
      format.LineAlignment = StringAlignment.Center;
      // The symbol is centred on a point 4 and 6 pixels past the square's top-left corner, not on
      // the square's centre.
      using (Font font = new Font("SimSun", 13))
        graphics.DrawString(strSymbol, font, Brushes.Black, mBtnRectangle.X + 4, mBtnRectangle.Y + 6, format);
    }

    protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
    {
      base.OnMouseClick(e);
    }
    #endregion
    /// <summary>
    /// 按键宽度
    /// </summary>
    private int mRectangleWidth;
    /// <summary>
    /// 边距偏移量
    /// </summary>
    private int mRectangleOffsetY;
    public override Type ValueType
    {
        get { return typeof(string); }
    }
    public override object DefaultNewRowValue
    {
      get
      {
        return String.Empty;
      }
    }

    public bool IsDisplay
    {
      get { return mIsDisplay; }
      set { mIsDisplay = value; }
    }
    public bool HasChildren
    {
      get { return mHasChildren; }
      set { mHasChildren = value; }
    }
  }
}
