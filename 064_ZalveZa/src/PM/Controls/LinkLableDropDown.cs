/*
 * Draws a link label with a small downward arrow at its right edge. OnPaint lets LinkLabel draw
 * the text first, then overlays four shrinking horizontal lines in the fore color. The container
 * constructor registers the control with a component container, which then owns its disposal.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.PM.Controls
{
    public class LinkLableDropDown : LinkLabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// linklabel dropdown
        /// </summary>
        public LinkLableDropDown()
        {
            InitializeComponent();
        }
        public LinkLableDropDown(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics G = e.Graphics;

            Pen p = new Pen(this.ForeColor);

            // For example, Height 20 and Width 100 give iHalf 8, so rows 8 to 11 span x 89–96,
            // 90–95, 91–94 and 92–93, forming a triangle that narrows from eight pixels to two.
            int iHalf = (this.Height - 4) / 2;
            G.DrawLine(p, this.Width - 11, iHalf, this.Width - 4, iHalf);
            G.DrawLine(p, this.Width - 10, iHalf + 1, this.Width - 5, iHalf + 1);
            G.DrawLine(p, this.Width - 9, iHalf + 2, this.Width - 6, iHalf + 2);
            G.DrawLine(p, this.Width - 8, iHalf + 3, this.Width - 7, iHalf + 3);
            p.Dispose();
        }

        #region 生成InitializeComponent方法

        /// <summary>
        /// dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
