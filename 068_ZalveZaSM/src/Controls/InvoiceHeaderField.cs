/*
 * Draws a grid of "caption：value" pairs, each underlined from the end of its caption to the end of
 * the cells it spans. InitDataHeader stores the field list and asks for a repaint, and a size
 * change also repaints. OnPaint rebuilds the layout on each paint: it takes the row and column
 * counts from the largest indices and spans in the list, then splits the control's height and
 * width evenly among them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
    public class InvoiceHeaderField : UserControl
    {
        /// <summary>
        /// Held by reference, not copied, so later edits to these objects show up at the next
        /// repaint.
        /// </summary>
        private List<FieldObject> m_DynamicFieldObjectList;
        private IContainer components = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public InvoiceHeaderField()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化数据头
        /// </summary>
        /// <param name="lstFieldObject"></param>
        public void InitDataHeader(List<FieldObject> lstFieldObject)
        {
            m_DynamicFieldObjectList = lstFieldObject;
            this.Invalidate();
        }

        /// <summary>
        /// 大小变化事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }
        /// <summary>
        /// 重写绘制事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // With no list or an empty list, only the base background is painted.
            if (m_DynamicFieldObjectList != null && m_DynamicFieldObjectList.Count>0)
            {
                System.Drawing.Font fontCaption = new System.Drawing.Font("宋体",9,System.Drawing.FontStyle.Regular);
                var sizef = g.MeasureString("测试",fontCaption);
                int itemHeight = (int)sizef.Height;
                int column = 0,row=0;
                foreach (var item in m_DynamicFieldObjectList)
                {
                    if (item.RowIndex+1>row)
                    {
                        row = item.RowIndex+1;
                    }
                    // The column count is the furthest right edge reached by any field, so a field
                    // at column 1 spanning 2 columns needs 3 columns.
                    if (item.ColumnIndex+item.SpanColumn>column)
                    {
                        column = item.ColumnIndex+item.SpanColumn;
                    }
                }

                int cspace = 10;
                // Vertical gap between lines of text, with one extra gap below the last row; for
                // example, height 114, 2 rows and a text height of 12 give (114-24)/3 = 30.
                int rowHeight = (this.Height-(row*itemHeight))/(row+1);
                // With width 722 and 3 columns, the four 10-pixel gaps leave 682, so each column
                // is 227 pixels wide.
                int columnWidth = (this.Width - cspace*(column+1))/column;

                foreach (var fitem in m_DynamicFieldObjectList)
                {
                    var caption = fitem.Caption;
                    var fieldValue = fitem.FieldValue;
                    var rindex = fitem.RowIndex;//行索引
                    var cindex = fitem.ColumnIndex;//列索引
                    var scolumn = fitem.SpanColumn;
                    string strAll = caption + "：" + fieldValue;

                    // The left margin is two gaps wide, so column 1 starts at 10*3 + 227 = 257 in
                    // the example above.
                    int x = cspace* (cindex+2) + columnWidth*cindex,
                        y = rowHeight*(rindex+1)+itemHeight*rindex;

                    g.DrawString(strAll, fontCaption, System.Drawing.Brushes.Black, new PointF(x,y));

                    var width = g.MeasureString(caption + "：", fontCaption);
                    int startX = x+(int)width.Width;
                    int lineY = y+(int)width.Height;
                    // The underline runs across the spanned columns and the gaps between them,
                    // minus the caption's width; with a span of 2 that is 227*2 + 10 = 464 pixels
                    // before the caption is taken off.
                    int width1 = (columnWidth*scolumn+(cspace*(scolumn-1)))-(int)width.Width;
                    g.DrawLine(new Pen(Brushes.Black), new Point(startX,lineY), new Point(startX+width1, lineY));
                }
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InvoiceHeaderField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InvoiceHeaderField";
            this.Size = new System.Drawing.Size(722, 114);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
