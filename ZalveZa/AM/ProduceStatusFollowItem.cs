using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.AM.FollowBill
{
    /// <summary>
    /// One work procedure in the production follow strip (ProduceStatusMain places them side by side):
    /// its name, finished quantity and finish time, drawn like its sibling DetailStatusFollowItem.
    /// </summary>
    public class ProduceStatusFollowItem : UserControl
    {
        private string _TSProcessName = "";
        private int _TSFinishQty;
        private DateTime _TSFinishTime;

        public ProduceStatusFollowItem()
        {
            this.Size = new Size(145, 61);
        }

        public string TSProcessName
        {
            get { return _TSProcessName; }
            set { _TSProcessName = value; this.Invalidate(); }
        }

        public int TSFinishQty
        {
            get { return _TSFinishQty; }
            set { _TSFinishQty = value; this.Invalidate(); }
        }

        public DateTime TSFinishTime
        {
            get { return _TSFinishTime; }
            set { _TSFinishTime = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font("宋体", 9))
            {
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawString(_TSProcessName, font, Brushes.Black, 4, 4);
                e.Graphics.DrawString(_TSFinishQty.ToString(), font, Brushes.Black, 4, 22);
                if (_TSFinishTime.Ticks > 0)
                    e.Graphics.DrawString(_TSFinishTime.ToString("yyyy-MM-dd HH:mm"), font, Brushes.Black, 4, 40);
            }
        }
    }
}
