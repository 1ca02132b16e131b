/*
 * A panel that lays out its child controls left to right in a single row. BegintInitChildPoint
 * first compacts each visible TSButtonPanel child: the panel's visible buttons slide left over the
 * gaps left by hidden ones, and the panel shrinks to fit them. It then places every visible direct
 * child in order of its current X, two pixels apart. GetAllDataRow supplies the X-sorted order for
 * both passes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 按钮自动排列组件
    /// </summary>
    public class TSAutoButtonPanel : Panel
    {
        /// <summary>
        /// 组件构造函数，专门用于设计器初始化
        /// </summary>
        public TSAutoButtonPanel()
            : base()
        {
            InitializeComponent();
            // Sets the protected DoubleBuffered property through reflection, because it is not
            // public, so the panel paints with double buffering.
            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, true, null);
        }

        public TSAutoButtonPanel(System.ComponentModel.IContainer container)
        {
            // Registering with the container means the container disposes this panel along with
            // its other components.
            container.Add(this);
            InitializeComponent();

            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, true, null);
        }

        /// <summary>
        /// 开始排列按钮
        /// </summary>
        public void BegintInitChildPoint()
        {
            int m_y = 0;
            List<Control> innerControlC = new List<Control>();
            foreach (Control cc in Controls)
            {
                if (cc is TSButtonPanel)
                {
                    if (cc.Visible)
                    {
                        // A panel is compacted only if at least one of its children is visible, so
                        // the list read when sizing the panel always has at least one element.
                        bool m_haveVisibleC = false;
                        foreach (Control cc1 in cc.Controls)
                        {
                            if (cc1.Visible)
                            {
                                m_haveVisibleC = true;
                                break;
                            }
                        }
                        if (m_haveVisibleC)
                        {
                            List<Control> m_sortControlC = new List<Control>();
                            List<Control> m_vControlC;
                            // The panel's children come back in ascending X order, so widths of
                            // hidden buttons pile up from left to right.
                            GetAllDataRow(cc.Controls, out m_vControlC);

                            int m_width = 0;
                            foreach (Control c in m_vControlC)
                            {
                                if (c.Visible)
                                {
                                    m_sortControlC.Add(c);
                                    // Each visible button moves left by the total width of the
                                    // hidden buttons before it. For example, with buttons at X 0
                                    // (width 40), X 40 (hidden, width 30) and X 70 (width 50), the
                                    // third button moves to X 40.
                                    c.Location = new Point(c.Location.X - m_width, c.Location.Y);
                                }
                                else
                                {
                                    m_width += c.Width;
                                }
                            }
                            int m_cw = m_sortControlC[m_sortControlC.Count - 1].Location.X + m_sortControlC[m_sortControlC.Count - 1].Width;
                            // The new width is the right edge of the last visible button plus a
                            // 5-pixel margin, so 40 + 50 + 5 = 95 in the example above.
                            cc.Width = m_cw + 5;
                            m_y += cc.Width;
                        }
                        else
                        {
                            m_y += cc.Width;
                        }
                    }
                }
            }

            // Visible direct children are packed from X 0 with a 2-pixel gap, and Y is kept.
            // Widths 95 and 60 give X 0 and X 97.
            GetAllDataRow(Controls, out innerControlC);
            int i = 0;
            foreach (Control c in innerControlC)
            {
                if (c.Visible)
                {
                    c.Location = new Point(i, c.Location.Y);
                    i += c.Width + 2;
                }
            }
        }

        /// <summary>
        /// Builds a DataTable of (control, X) rows and uses a DataView sorted by "X asc" to return
        /// the controls ordered by horizontal position.
        /// </summary>
        void GetAllDataRow(Control.ControlCollection control, out List<Control> controlC)
        {
            DataTable icCollect = new DataTable();
            icCollect.Columns.Add("Control", typeof(Control));
            icCollect.Columns.Add("X", typeof(int));

            foreach (Control c in control)
            {
                DataRow tmpDr = icCollect.NewRow();
                tmpDr["Control"] = c;
                tmpDr["X"] = c.Location.X;
                icCollect.Rows.Add(tmpDr);
            }
            icCollect.AcceptChanges();
            DataView m_view = new DataView(icCollect);
            m_view.Sort = "X asc";
            controlC = new List<Control>();
            foreach (DataRowView vdr in m_view)
            {
                controlC.Add((Control)vdr["Control"]);
            }
        }

        /// <summary>
        /// 清除所有使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
