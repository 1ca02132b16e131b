/*
 * A menu item control that shows an icon above a text label, with a hover state and a centered
 * layout. Moving the mouse over the control, the picture or the label shows SelectImg and dark red
 * text, and leaving any of them restores unSelectImg and the default color. Setting unSelectImg or
 * MenuText calls ResetLocation, which sizes and arranges the two children. A left-button press
 * raises the MouseDown event between OperationEvent start and end notifications.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZalveZa.BaseType;
using ZalveZa.Helper;
namespace ZalveZa.CM.Controls
{
	/// <summary>
	/// 菜单选中，带图标状态
	/// </summary>
	public class MenuFlowIcon : UserControl
	{
		private int menuid_ = 0;
		private Image _unSelectImg;
		private Image selectImg;


		/// <summary>
		/// 未选中时的图片
		/// </summary>
		public Image unSelectImg
		{
			get { return _unSelectImg; }
			set
			{
				_unSelectImg = value;
				// Because picIco uses AutoSize, assigning the image resizes the picture box first,
				// so ResetLocation measures the new image size.
				PicBox.Image = value;
				this.ResetLocation();
			}
		}
		/// <summary>
		/// 选中时的图片
		/// </summary>
		public Image SelectImg
		{
			get
			{
				return this.selectImg;
			}
			set
			{
				this.selectImg = value;
			}
		}
		/// <summary>
		/// 菜单的ID
		/// </summary>
		[DefaultValue(0)]
		public int MenuID
		{
			get
			{
				return menuid_;
			}
			set
			{
				this.menuid_ = value;
			}
		}
		/// <summary>
		/// 图片对象
		/// </summary>
		public PictureBox PicBox
		{
			get
			{
				return picIco;
			}
		}
		/// <summary>
		/// 文本的标签控件
		/// </summary>
		public Label LabelText
		{
			get
			{
				return this.lblText;
			}
		}
		/// <summary>
		/// 菜单的文本
		/// </summary>
		public string MenuText
		{
			get
			{
				return this.lblText.Text;
			}
			set
			{
				this.lblText.Text = value;
				this.ResetLocation();
			}
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public MenuFlowIcon()
		{
			this.InitializeComponent();
			// Mouse events over a child do not reach the parent, so each handler is attached to
			// the control and to both children.
			this.MouseMove += this.OnGetMouseMove;
			this.picIco.MouseMove += this.OnGetMouseMove;
			this.lblText.MouseMove += this.OnGetMouseMove;

			this.MouseLeave += this.OnMouseMouse;
			this.picIco.MouseLeave += this.OnMouseMouse;
			this.lblText.MouseLeave += this.OnMouseMouse;
			this.lblText.ForeColor = Color.FromArgb(255, 52, 72, 94);
		}
        /// <summary>
        /// 鼠标离开，恢复正常颜色
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void OnMouseMouse(object e, EventArgs o)
        {
            this.picIco.Image = unSelectImg;
            this.lblText.ForeColor = Color.FromArgb(255, 52, 72, 94);
        }
		
		void OnGetMouseMove(object e, MouseEventArgs o)
		{
			this.picIco.Image = SelectImg;
			this.lblText.ForeColor = Color.DarkRed;
		}

		/// <summary>
		/// 鼠标单击时，
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Other buttons return before base.OnMouseDown, so MouseDown subscribers never see
			// them.
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			OperationEvent.RaiseOperationStart();

			try
			{
				// The base call raises MouseDown, so an exception from any subscriber is caught
				// and passed to WinFunction.DealWithError.
				base.OnMouseDown(e);
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
			finally
			{
				// The end notification is in finally, so it pairs with the start even when a
				// handler throws.
				OperationEvent.RaiseOperationEnd();
			}
		}
		/// <summary>
		/// 根据文本值分析位置和大小
		/// </summary>
		private void ResetLocation()
		{
			// Example: label 100 wide and picture 60 wide gives Width 100, picture Left (100-60)/2
			// = 20, and label Left 0.
			int wd = this.lblText.Width;
			wd = Math.Max(wd, this.picIco.Width);
			this.Width = wd;
            this.lblText.Top = this.picIco.Bottom + 4;
			if (this.lblText.Width <= this.picIco.Width)
			{
				this.lblText.Left = (this.picIco.Width - this.lblText.Width) / 2;
				this.picIco.Left = 0;
			}
			else
			{
				this.picIco.Left = (this.lblText.Width - this.picIco.Width)/2;
				this.lblText.Left = 0;
			}
			// The height stops at the label bottom, which sits 4 pixels below the picture.
			this.Height = this.lblText.Bottom;
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing"></param>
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
			this.lblText = new System.Windows.Forms.Label();
			this.picIco = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picIco)).BeginInit();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Font = new System.Drawing.Font("黑体", 10F);
			this.lblText.Location = new System.Drawing.Point(6, 66);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(0, 14);
			this.lblText.TabIndex = 3;
			// 
			// picIco
			// 
			this.picIco.Location = new System.Drawing.Point(3, 3);
			this.picIco.Name = "picIco";
			this.picIco.Size = new System.Drawing.Size(60, 60);
			this.picIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIco.TabIndex = 2;
			this.picIco.TabStop = false;
			// 
			// MenuFlowIcon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picIco);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "MenuFlowIcon";
			this.Size = new System.Drawing.Size(90, 105);
			((System.ComponentModel.ISupportInitialize)(this.picIco)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// 设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Label lblText;
		private PictureBox picIco;

		#endregion
	}
}
