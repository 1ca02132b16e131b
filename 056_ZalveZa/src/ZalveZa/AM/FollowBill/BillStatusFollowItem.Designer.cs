using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.AM.FollowBill
{
    partial class BillStatusFollowItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BillStatusFollowItem()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 组件设计器生成的代码


        public Enums.EBillFollowStatus TSBillFollowStatus
        {
            get
            {
                return followstatus;
            }
            set
            {
                followstatus = value;
                this.Invalidate();
            }
        }

        public string TSFollowDescription
        {
            get
            {
                return followdescription;
            }
            set
            {
                this.followdescription = value;
                this.Invalidate();
            }
        }

        public Image TSFollowItemImage
        {
            get
            {
                return this.followitemimage;
            }
            set
            {
                this.followitemimage = value;
            }
        }
        public string TSFollowItemCaption
        {
            get
            {
                return this.followitemcapion;
            }
            set
            {
                this.followitemcapion = value;
                this.Invalidate();
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BufferedGraphics buffGrap = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.ClipRectangle);
            Graphics gp = buffGrap.Graphics;
            gp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            this.DoDescription(e.Graphics);
            this.DoLine(e.Graphics);
            this.DoPicture(e.Graphics);
            buffGrap.Dispose();
        }
        //绘制Item对应的图片
        private void DoBackGround(Graphics e)
        {
            if (this.followitemimage != null)
            {
                e.DrawImage(this.followitemimage, 0, 0, (this.Width), this.Height - 20);
            }
        }

        /// <summary>
        /// 绘制文字的描述
        /// </summary>
        /// <param name="e"></param>
        private void DoDescription(Graphics e)
        {
            Font f = new Font("宋体", 9f, FontStyle.Bold);
            SizeF sizeTxt = e.MeasureString(followitemcapion, f);
            int x = (this.Width - (int)sizeTxt.Width) / 2;
            int y = 20 + (20 - (int)sizeTxt.Height) / 2;
            SolidBrush br = new SolidBrush(Color.Black);
            if (IsMouserEnter)
            {
                br.Color = Color.Black;
            }
            e.DrawString(this.followitemcapion, f, br, new PointF(x, y));
            br.Dispose();
            f.Dispose();
        }

        /// <summary>
        /// 绘制单据跟当前进度
        /// </summary>
        /// <param name="e"></param>
        private void DoLine(Graphics g)
        {
            int x;
            int y;
            Rectangle rect;
            SolidBrush br;
            int width2 = 10;
            int height = 10;
            g.DrawLine(Pens.Black, (((this.Width - width2) / 2) + width2) + 10, 10, this.Width, 10);
            g.DrawLine(Pens.Black, 0, 10, (((this.Width - width2) / 2) - 10), 10);
            g.DrawLine(Pens.Black, (((this.Width - width2) / 2) - 15), 5, (((this.Width - width2) / 2) - 10), 10);
            g.DrawLine(Pens.Black, (((this.Width - width2) / 2) - 15), 15, (((this.Width - width2) / 2) - 10), 10);
            x = (this.Width - width2) / 2;
            y = 5;
            rect = new Rectangle(x, y, width2, height);
            g.DrawEllipse(Pens.Black, rect);
            br = new SolidBrush(Color.LightGray);
            switch (this.TSBillFollowStatus)
            {
                case Enums.EBillFollowStatus.CurrentFollow:
                    br.Color = Color.Yellow;
                    break;
                case Enums.EBillFollowStatus.Followed:
                    br.Color = Color.DarkGreen;
                    break;
            }
            g.FillEllipse(br, rect);
            br.Dispose();
            g.DrawLine(Pens.Gray, new Point(this.Width - 2, 0), new Point(this.Width - 2, this.Height));

        }

        /// <summary>
        /// 绘制多行描述文字
        /// </summary>
        /// <param name="e"></param>
        private void DoPicture(Graphics e)
        {
            string[] arrName;
            Font f = new Font("宋体", 9f, FontStyle.Regular);
            arrName = followdescription.Split('\r');
            int y = 2;
            int x = 45;
            foreach (string tmpstr in arrName)
            {
                e.DrawString(tmpstr, f, Brushes.Black, y, x);
                x += 15;
            }
            f.Dispose();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.IsMouserEnter = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsMouserEnter = false;
            this.Invalidate();
        }

        /// <summary>
        /// 清除使用的资源。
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
        
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BillStatusFollowItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BillStatusFollowItem";
            this.Size = new System.Drawing.Size(82, 102);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
