/*
 * A query screen that, once loaded, widens its tree view to fit its widest node and tells the base
 * query class which presentation query type and adapter result type to use. The adapter result is
 * built from the grid, the tree and this screen. maxLayer is shared by SeeLayerMax and the
 * recursive walk, so SeeLayerMax resets it before each walk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TSDWP;
using ZalveZa.Styles;

namespace ZalveZa.SBBase
{
    public partial class SBConfigMeterial_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        private System.ComponentModel.IContainer components = null;

        private TreeView treeView1;

        internal int StartLayer { get; set; }

        #region XX. 移轉區
        /// <summary>
        /// 載入後的專屬事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Measuring comes after the base load, so node bounds reflect whatever that load has
            // already put into the tree.
            base.OnLoad(e);

            // 依最大階層調整樹狀寬度
            SeeLayerMax();
        }
        /// <summary>
        /// 取得該 Table 啟始最大的階層基礎數值
        /// </summary>
        int maxLayer = 0;

        /// <summary>
        /// 依最大階層調整樹狀寬度
        /// </summary>
        private void SeeLayerMax()
        {
            // The reset lets a repeated call shrink the width, not only grow it. The field holds a
            // pixel x-coordinate, not a depth.
            maxLayer = 0;
            TVMaxLayerForeach(treeView1.Nodes);

            // A tree with no nodes leaves maxLayer at 0, so the width stays unchanged. For
            // example, a widest right edge of 180 plus a 17-pixel scroll bar gives a width of 197.
            if (maxLayer > 0)
            {
                // The right edge of the widest node, with room for a vertical scroll bar, becomes
                // the width, so the widest node's text is not clipped.
                treeView1.Width = maxLayer + SystemInformation.VerticalScrollBarWidth;
            }
        }

        /// <summary>
        /// 巡覽、找取最大階層
        /// </summary>
        /// <param name="e"></param>
        private void TVMaxLayerForeach(TreeNodeCollection e)
        {
            // This is a depth-first walk that visits every node at every depth, including the
            // children of collapsed nodes.
            foreach (TreeNode item in e)
            {
                Rectangle t1 = item.Bounds;
                int t2 = t1.Right;
                // Only the largest right edge seen so far is kept, so the order of the walk does
                // not affect the result.
                if (t2 > maxLayer) { maxLayer = t2; }
                if (item.Nodes.Count > 0)
                {
                    TVMaxLayerForeach(item.Nodes);
                }
            }
        }

        #endregion //X.X

        #region 轉換固定設定

        // UI Query : [start]
        #region 固化

        /// <summary>
        /// 原型
        /// </summary>
        protected override Type PresentationQueryType
        {
            // The base query class uses this type for its presentation query.
            get { return typeof(ZalveZa.SBBase.Presentation.SBConfigMeterial_Query); }
        }

        /// <summary>
        /// 原型
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components may still be null here, so it is disposed only when it was created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// [專屬設定]
        /// 更換後要狀態轉換的圖層
        /// </summary>
        private void WindowsFormsApplication1_Form1_New()
        {
            // Layout is suspended so the size changes are applied together. ResumeLayout(false)
            // then resumes without forcing an immediate layout pass.
            this.SuspendLayout();
            this.pnlTitle.Size = new System.Drawing.Size(751, 44);
            this.pnlButton.Size = new System.Drawing.Size(751, 40);
            // Scaling is font-based against a 6 by 12 design unit, so the 751 by 549 size grows
            // with the system font.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SBConfigMeterial_q";
            this.Size = new System.Drawing.Size(751, 549);
            this.ResumeLayout(false);
        }
        #endregion

        // UI Query : [end]
        #endregion

        #region 鎖定Binding屬性

        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.SBBase.Adapter.SBConfigMeterial_Result);
            }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Each call returns a new result bound to grdMain, treeView1 and this screen.
            return new ZalveZa.SBBase.Adapter.SBConfigMeterial_Result(grdMain, treeView1, this);
        }

        #endregion
    }
}
