/*
 * Implements a narrow scroll button that, while the mouse is held down on it, repeatedly shifts
 * its sibling controls sideways inside their shared parent. Pressing starts a 50 ms timer and
 * releasing stops it. Each tick runs ChgPanEvent, which measures how far visible siblings stick
 * out past the parent's edges and moves every sibling by that amount in the button's
 * TurnDirection. Painting replaces the standard button look with a flat light gray face and a
 * small arrowhead pointing in that direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.ControlsNew
{
	/// <summary>
	/// Summary description for TSButtonTurn
	/// </summary>
	/// 移动按钮的功能
	public class TSButtonTurn : System.Windows.Forms.Button
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 鼠标经过
		/// </summary>
		private bool mouseIn;

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private bool mouseDon  ;
        private Timer timer1;
		/// <summary>
		/// 移动量
		/// </summary>
		private int move=3;
		private ZalveZa.Controls.TurnDirection turnDirection;
		public ZalveZa.Controls.TurnDirection TurnDirection
		{
			get
			{
				return turnDirection; 
			}
			set
			{
				turnDirection = value;
			}
		}
		public TSButtonTurn()
		{	
			InitializeComponent();
			// The timer is created outside InitializeComponent and is not added to components, so
			// Dispose releases it separately.
			this.timer1 = new Timer();
			this.timer1.Enabled = false;
			this.timer1.Interval = 50;
			this.timer1.Tick += new EventHandler(ChgPanEvent);
			this.Width=12;
			this.Height=87;
		}

		/// <summary>
		/// Button的构造函数
		/// </summary>
		/// <param name="container"></param>
		public TSButtonTurn(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			this.timer1 = new Timer();
			this.timer1.Enabled = false;
			this.timer1.Interval = 50;
			this.timer1.Tick += new EventHandler(ChgPanEvent);
			this.Width=12;
			this.Height=87;
		}
		/// <summary>
		/// 滚动事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		///产生滚动事件
		private void ChgPanEvent(object sender, System.EventArgs e)
		{
			// Any exception thrown during a tick is caught and ignored, so the timer keeps firing.
			try
			{
                if (this.Parent!=null && this.Parent.Controls!=null)
				{
					int offset=0;
					int ofWidth=0;
					//得到最小的偏移量
					int minIndex = 9999;
					int controlLenth=0;
					int leftWidth=0;
					// The first pass looks only at visible siblings that are not scroll buttons.
					// controlLenth keeps the smallest overflow past the right edge, with room left
					// for this button. leftWidth keeps the smallest shift that brings a control
					// sticking out on the left to x = move + Width. offset and ofWidth track the
					// rightmost control, and minIndex the leftmost x. Example: with parent width
					// 300 and a control at x=290 of width 40, 290+40+3+12-300 gives 45.
					foreach (Control obj in this.Parent.Controls)
					{
						if (!obj.Visible)
							continue;
						//跳过移动按钮本身
						if (obj.GetType() == typeof(TSButtonTurn))
							continue;
						int x = obj.Location.X;
						int width = obj.Width;
						//控件超出父控件右边时需要的偏移量
						if (x + width + move > this.Parent.Width && (controlLenth <= 0 || x + width + move + this.Width - this.Parent.Width < controlLenth))
							controlLenth = x + width + move + this.Width - this.Parent.Width;
						//控件超出父控件左边时需要的偏移量
						if (x < move && (leftWidth <= 0 || move - x + this.Width < leftWidth))
							leftWidth = move - x + this.Width;
						if (offset < x)
						{
							offset = x;
							ofWidth = width;
						}
						if (minIndex > x)
							minIndex = x;
					}
					// The second pass moves all siblings, visible or not, by the same amount so
					// their relative layout is kept, while scroll buttons stay put. Example: a
					// control at x=-20 gives leftWidth 3+20+12 = 35 and ends at x=15.
					foreach (Control obj in this.Parent.Controls)
					{
                        if (obj.GetType() == typeof(TSButtonTurn))
							continue;
						if (this.TurnDirection == ZalveZa.Controls.TurnDirection.Left)
						{
							if (minIndex < move + this.Width && leftWidth > 0)
								obj.Location = new Point(obj.Location.X + leftWidth, obj.Location.Y);
						}
						else if (this.TurnDirection == ZalveZa.Controls.TurnDirection.Right)
						{
							// Right scrolling happens only while the rightmost visible control
							// still extends past the parent width plus margin and button width;
							// otherwise the tick changes nothing.
							if (offset + ofWidth + move + this.Width > this.Parent.Width && controlLenth > 0)
								obj.Location = new Point(obj.Location.X - controlLenth, obj.Location.Y);
						}
					}
				}

			}
			catch  
			{
			}
		}

		#region 重绘TS 按钮
		protected override void OnPaint(PaintEventArgs pevent)
		{
			// Size is reset to 12×87 on every paint, so any other size does not survive the next
			// repaint.
			this.Size = new Size(12, 87);
			PaintButtonBackground(pevent);
			OnPaintSpecial(pevent.Graphics);
		}

		/// <summary>
		/// Three vertical lines of about 5, 3 and 1 pixels on adjacent columns near the center form
		/// a triangle. For Right the longest line is leftmost so the tip points right; otherwise
		/// the order is mirrored.
		/// </summary>
		private void OnPaintSpecial(Graphics g)
		{
			Pen p;
			if (this.TurnDirection == ZalveZa.Controls.TurnDirection.Right)
			{
				p = new Pen(this.ForeColor);
				g.DrawLine(p, ((this.Width - 3) / 2), (this.Height - 5) / 2, ((this.Width - 3) / 2), (this.Height + 5) / 2);
				g.DrawLine(p, ((this.Width - 3) / 2 + 1), (this.Height - 3) / 2, ((this.Width - 3) / 2 + 1), (this.Height + 3) / 2);
				g.DrawLine(p, ((this.Width - 3) / 2 + 2), (this.Height - 1) / 2, ((this.Width - 3) / 2 + 2), (this.Height + 1) / 2);
			}
			else
			{
				p = new Pen(this.ForeColor);
				g.DrawLine(p, ((this.Width - 3) / 2 + 2), (this.Height - 5) / 2, ((this.Width - 3) / 2 + 2), (this.Height + 5) / 2);
				g.DrawLine(p, ((this.Width - 3) / 2 + 1), (this.Height - 3) / 2, ((this.Width - 3) / 2 + 1), (this.Height + 3) / 2);
				g.DrawLine(p, ((this.Width - 3) / 2), (this.Height - 1) / 2, ((this.Width - 3) / 2), (this.Height + 1) / 2);
			}
			p.Dispose();
		}

		private void PaintButtonBackground(PaintEventArgs pevent)
		{
			this.OnPaintBackground(pevent);
			Graphics g = pevent.Graphics;
			// The rectangle runs from -1 to Width-1 and Height-1, so the fill covers every client
			// pixel.
			using (SolidBrush b = new SolidBrush(Color.FromArgb(245, 245, 245)))
				g.FillRectangle(b,
					new Rectangle(-1, -1, this.Width + 1, this.Height + 1));
		}

		#endregion
		/// <summary>
		/// 鼠标进入事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
            base.OnMouseEnter(e);
            mouseIn = true;
            // Text changes on each mouse event, but OnPaint never calls base.OnPaint, so the text
            // is not drawn.
            this.Text = "1";
            this.Cursor = Cursors.Hand;
		}
		/// <summary>
		/// 鼠标离开事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			//鼠标离开时执行的操作
			base.OnMouseLeave (e);
			mouseIn = false;
			this.Text = "2";

		}
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);
			//开启滚动时间
			this.timer1.Enabled = true;
			mouseDon=true;
			this.Text="3";
		}
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
            base.OnMouseUp(mevent);
			//鼠标弹起时取消设置的滚动事件
            timer1.Enabled = false;
            mouseDon = false;
            this.Text = "4";
        }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (timer1 != null)
				{
					timer1.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
