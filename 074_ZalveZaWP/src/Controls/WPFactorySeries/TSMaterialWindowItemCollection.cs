/*
 * Shows the windows of one factory series as a grid of tiles under a title bar. Assigning
 * DRFactorySeries starts the work: the row's child rows are read through the
 * DSFactorySeries.RWindow relation, narrowed to the Dive window type and sorted by G_Ordinal. Each
 * resulting row becomes a TSMaterialWindowItem tile, placed three per row in pnlEmpty and stored
 * in dicWindow under its window series id. The first click on the empty panel changes the title
 * from "选择" to "自定义" and raises TSItemlblParmClickEvent with the factory series row as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.WP.Controls.Constant;using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public class TSMaterialWindowItemCollection : UserControl
    {
        public TSMaterialWindowItemCollection()
        {
            InitializeComponent();
        }

        #region "Fields & Property Definition"
        
        private long lFactorySeriesID;
        private long lDoorStructSeriesID;
        private bool bIsCustom;
        private Dictionary<long, TSMaterialWindowItem> dicWindow;
        private DataRow drFactorySeries;

        /// <summary>
        /// 工厂系列Id
        /// </summary>
        public long FactorySeriesID
        {
            get 
            {
                return lFactorySeriesID;
            }

            set 
            {
                lFactorySeriesID = value;
            }
        }

        /// <summary>
        /// 门套系列Id
        /// </summary>
        public long DoorStructSeriesID
        {
            get 
            {
                return lDoorStructSeriesID;
            }

            set 
            {
                lDoorStructSeriesID = value;
            }
        }

        /// <summary>
        /// 选中的工厂系列行
        /// </summary>
        public DataRow DRFactorySeries
        {
            get
            {
                return drFactorySeries;
            }

            set
            {
                drFactorySeries = value;
                // Tiles are redrawn only when a non-null row is assigned; assigning null keeps the
                // tiles already on the panel.
                if (drFactorySeries != null)
                {
                    DrawWindows();
                }
            }
        }

        /// <summary>
        /// 是否自定义
        /// </summary>
        public bool IsCustom
        {
            get 
            {
                return bIsCustom;
            }

            set 
            {
                bIsCustom = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get 
            {
                return lbTitle.Text;
            }

            set 
            {
                lbTitle.Text = value;
            }
        }
        #endregion

        #region "Events Handle"
        /// <summary>
        /// 这个是后面加入的，否则修改量太大了
        /// </summary>
        public System.EventHandler TSItemlblParmClickEvent;
        /// <summary>
        /// Handlers get drFactorySeries as sender and null EventArgs, so they must cast sender to
        /// DataRow, and it is null if no row has been assigned yet. TSItemlblParmClickEvent is a
        /// public delegate field, not an event, so outside code can replace it as well as add to
        /// it.
        /// </summary>
        private void RaiseItemlblParmClickEvent() {
            if (TSItemlblParmClickEvent != null)
            {
                TSItemlblParmClickEvent(drFactorySeries, null);
            }
        }

        private void pnlEmpty_Click(object sender, EventArgs e)
        {
            // The click has an effect only while the title still holds its initial "选择" text. Once
            // the title reads "自定义", further clicks do nothing, so the event is raised at most
            // once per title reset.
            if (lbTitle.Text == "选择") {
                lbTitle.Text = "自定义";
                this.RaiseItemlblParmClickEvent();
                return;
            }

            return;
        }

        private void lbTitle_Click(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region "Method"

        /// <summary>
        /// 绘制样式
        /// </summary>
        private void DrawWindows()
        {
            DataView dvWindows = GetWindowByDRFactorySeries();
            // When there are no matching windows the method returns before the panel is cleared,
            // so the previous tiles and dicWindow stay as they were.
            if (dvWindows == null || dvWindows.Count == 0)
            {
                return;
            }

            dicWindow = new Dictionary<long, TSMaterialWindowItem>();
            DataRow drWindow = null;
            // Rows needed for three tiles per row, rounded up. For example, 7 windows give
            // ceil(7/3) = 3 rows, and the last row holds one tile.
            int iRow = (int)Math.Ceiling(dvWindows.Count * 1M / 3);
            // j is the running index into the view across all rows. It starts at -1 because it is
            // incremented before each use.
            int i = 0, j = -1;

            pnlEmpty.Controls.Clear();
            for (int n = 0; n < iRow; n++)
            {
                TSMaterialWindowItem txwiWindow = null;
                // Each column gets a third of the panel width, rounded up. For example, a panel
                // 300 wide gives tiles 100 wide.
                int width = (int)Math.Ceiling(pnlEmpty.Width * 1.0 /3);
                for (int m = 0; m <= 2; m++)
                {
                    j++;
                    //门套已选择的样式
                    if (j >= dvWindows.Count)
                    {
                        break;
                    }

                    drWindow = dvWindows[j].Row;
                    
                    TSMaterialWindowItem txwiCurrent = new TSMaterialWindowItem();
                    txwiCurrent.DRWindow = drWindow;
                    txwiCurrent.Dock = DockStyle.None;
                    txwiCurrent.Width = width;
                    txwiCurrent.BorderStyle = BorderStyle.None;
                    // Rows are spaced 60 pixels apart, and the column sets x to m * width.
                    txwiCurrent.Location = new Point(m * width, n * 60);
                    txwiCurrent.btnPick.Visible = false;
                    txwiCurrent.btnUnPick.Visible = false;
                    txwiCurrent.BackColor = Color.White;

                    if (txwiWindow != null)
                    {
                        // Places the tile against the right edge of the previous tile in the same
                        // row. This replaces m * width whenever the earlier tile's actual width
                        // differs from width.
                        txwiCurrent.Left = txwiWindow.Right;
                    }

                    //添加样式
                    pnlEmpty.Controls.Add(txwiCurrent);
                    // The dicWindow.Add below throws ArgumentException if two rows share a window
                    // series id. The cast to long requires that column to hold Int64 values.
                    txwiWindow = txwiCurrent;

                    //添加从样式id以及控件实例到字典中
                    dicWindow.Add((long)drWindow[Const_F_WindowSeries.Fields.F_WindowSeriesID], txwiCurrent);                    
                    i = m;
                }
            }

            // The 30-pixel bottom margin leaves space under the last row when the panel scrolls.
            pnlEmpty.AutoScrollMargin = new Size(0, 30);
            pnlEmpty.AutoScroll = true;
        }

        /// <summary>
        /// 获取工厂系列下的样式数据
        /// </summary>
        /// <returns></returns>
        private DataView GetWindowByDRFactorySeries()
        {
            // This runs only from DrawWindows, after the setter has checked that the row is not
            // null. With no child rows the user sees a message box and DrawWindows gets null.
            DataRow[] arrFSW = DSFactorySeries.RWindow.GetChildRows(drFactorySeries);
            if (arrFSW == null || arrFSW.Length == 0)
            {
                MessageBox.Show("工厂系列未包含样式");

                return null;
            }

            // Filters the table of the first child row down to the children, keeping only
            // the Dive window type sorted by G_Ordinal ascending.
            string strChildIDs = string.Join(",", arrFSW.Select(r => r[Const_F_WindowSeries.Fields.F_WindowSeriesID].ToString()).ToArray());
            // The filter keeps rows of the Dive type whose id is among the child ids. For example,
            // children with ids 5 and 8 give "F_WindowTypeID=<Dive> AND F_WindowSeriesID IN
            // (5,8)". The ids go into the filter unquoted, so they must be numeric. The view
            // covers the whole table of the first child row.
            return new DataView(arrFSW[0].Table) 
            {
                RowFilter = string.Format("{0}={1} AND {2} IN ({3})", Const_F_WindowSeries.Fields.F_WindowTypeID, (int)Common.eWindowType.Dive, Const_F_WindowSeries.Fields.F_WindowSeriesID, strChildIDs),
                Sort = Const_F_WindowSeries.Fields.G_Ordinal + " asc"
            };            
        }

        #endregion

        /// <summary>
        /// Fire Event
        /// </summary>
        private void RaiseChangeEvent()
        {
            // Raises the same delegate as the panel click, again with the factory series row as
            // sender.
            RaiseItemlblParmClickEvent();
        }

        #region "Component Designer generated code"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Panel pnlEmpty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 300x150 control with a 30-pixel title strip. pnlTop is added last, so it
        /// docks to the top first and pnlEmpty fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.pnlEmpty = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTop.Controls.Add(this.lbTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(300, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // lbTitle
            // 
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(300, 30);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "选择";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTitle.Click += new System.EventHandler(this.lbTitle_Click);
            // 
            // pnlEmpty
            // 
            this.pnlEmpty.AutoScroll = true;
            this.pnlEmpty.BackColor = System.Drawing.Color.White;
            this.pnlEmpty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmpty.Location = new System.Drawing.Point(0, 30);
            this.pnlEmpty.Name = "pnlEmpty";
            this.pnlEmpty.Size = new System.Drawing.Size(300, 120);
            this.pnlEmpty.TabIndex = 1;
            this.pnlEmpty.Click += new System.EventHandler(this.pnlEmpty_Click);
            // 
            // TSMaterialWindowItemCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlEmpty);
            this.Controls.Add(this.pnlTop);
            this.Name = "TSMaterialWindowItemCollection";
            this.Size = new System.Drawing.Size(300, 150);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
