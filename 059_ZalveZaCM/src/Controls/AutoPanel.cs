using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Controls;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 自动排列布局面板
    /// </summary>
    public class AutoPanel : Panel
    {
        #region [field]

        /// <summary>
        /// 调整后的实际总行数
        /// </summary>
        private int actualRowCount;

        /// <summary>
        /// 调整后的实际总列数
        /// </summary>
        private int actualColumnCount;

        /// <summary>
        /// 水平垂直轴距和
        /// </summary>
        private readonly float margin = 0.12f;

        /// <summary>
        /// 全局调整执行标志
        /// </summary>
        private bool isLocked;

        /// <summary>
        /// 控件项集合
        /// </summary>
        private AutoPanelItemCollection items;
        #endregion

        #region [event]

        /// <summary>
        /// 调整完毕发生的事件
        /// </summary>
        public event EventHandler Built;

        #endregion

        #region [property]

        /// <summary>
        /// 控件项集合
        /// </summary>
        public AutoPanelItemCollection Items
        {
            get { return this.items; }
        }
        #endregion

        #region [method]

        /// <summary>
        /// 默认构造器
        /// </summary>
        public AutoPanel()
        {
            this.items = new AutoPanelItemCollection();

            // 默认事件处理设置
            this.items.ItemsChanged += new EventHandler(this.items_ItemsChanged);
        }

        /// <summary>
        /// 控件集合内容发生变化后的处理：解锁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void items_ItemsChanged(object sender, EventArgs e)
        {
            // Any item change clears the lock so the next Build recomputes totals and re-adds
            // items.
            this.isLocked = false;
        }

        /// <summary>
        /// 调整控件在指定的布局区域中的过程
        /// </summary>
        public void Build()
        {
            // 未锁定时才进行调整
            if (!this.isLocked)
            {
                // 计算实际的总列数和总行数
                int totalColumnCount = 0,
                    totalRowCount = 0;

                // Grid size is recomputed from the current items, so removing items can shrink
                // the row or column count. Items are re-added to Controls on every
                // unlocked build.
                foreach (AutoPanelItem item in this.Items)
                {
                    if (item.ColumnIndex + item.ColumnSpan > totalColumnCount)
                    {
                        totalColumnCount = item.ColumnIndex + item.ColumnSpan;
                    }
                    if (totalRowCount < item.RowIndex + item.RowSpan)
                    {
                        totalRowCount = item.RowIndex + item.RowSpan;
                    }

                    // 加入控件容器
                    this.Controls.Add(item);
                }

                // 保存实际总列数和总行数
                this.actualColumnCount = totalColumnCount;
                // Example: items at column 0 span 2 and column 2 span 1 give 3 columns.
                this.actualRowCount = totalRowCount;

                // 锁定资源，防止重复调整
                this.isLocked = true;

                // 调整布局发生完成
                this.OnBuilt(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 调整布局发生完毕后，触发此方法
        /// </summary>
        protected void OnBuilt(EventArgs e)
        {
            // Raised after isLocked is set, so a Built handler that calls AdustItems does not
            // rebuild again.
            if (this.Built != null)
            {
                this.Built(this, e);
            }
        }

        /// <summary>
        /// 按照Items中的列键强制调整列位置和列宽
        /// </summary>
        public void AdustItems()
        {
            // Reuses the resize path to force Build plus a full layout pass without a real size
            // change.
            this.OnSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 大小改变时重新计算各控件项的位置和大小
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // 调整布局
            this.Build();

            // 计算可用区域的宽高
            int clientWidth = this.Width - this.Padding.Left - this.Padding.Right,
                clientHeight = this.Height - this.Padding.Top - this.Padding.Bottom;

            // Guards division by zero when no item has been added or built.
            if (this.actualColumnCount > 0 && this.actualRowCount > 0 && this.Items.Count > 0)
            {
                // 计算每个区域的宽度和水平间距
                int rawWidth = (int)(clientWidth / (this.actualColumnCount + (this.actualColumnCount - 1) * this.margin));
                // Truncation to int can leave a few unused pixels at the right edge.
                int horizonMargin = (int)(rawWidth * this.margin);

                // 计算每个区域的高度
                int rawHeight = clientHeight / this.actualRowCount;

                foreach (AutoPanelItem item in this.Items)
                {
                    // 调整大小
                    item.Size = new Size(item.ColumnSpan * rawWidth + (item.ColumnSpan - 1) * horizonMargin, item.RowSpan * rawHeight);

                    // 调整位置
                    item.Top = this.Padding.Top + (item.RowIndex * rawHeight);
                    // Left offset counts one gap per preceding column; a spanned item's width
                    // includes its inner gaps, so edges stay aligned across spans. Rows have no
                    // gap.
                    item.Left = this.Padding.Left + (item.ColumnIndex * rawWidth) + (item.ColumnIndex * horizonMargin);
                } 
            }
        }

        /// <summary>
        /// The item is added to Items, which unlocks the panel, and to Controls at once; layout
        /// only happens on the next size change or AdustItems.
        /// </summary>
        public void SetControl(Control control, int rowIndex, int columnIndex, int columnSpan, int rowSpan)
        {
            AutoPanelItem item = new AutoPanelItem(control);
            item.RowIndex = rowIndex;
            item.ColumnIndex = columnIndex;
            item.ColumnSpan = columnSpan;
            item.RowSpan = rowSpan;
            this.Items.Add(item);
            this.Controls.Add(item);
        }
        #endregion
    }
}
