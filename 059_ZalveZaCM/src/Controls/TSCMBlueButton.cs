/*
 * Draws a button from two stacked, same-sized picture labels: a normal image and a pressed image,
 * with only one visible at a time. Mouse-down swaps to the pressed image, mouse-up swaps back and
 * then raises the Click event. ButtonText is copied to both labels so the caption stays the same
 * in either state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.CM.Controls
{
	/// <summary>
	/// 蓝色按钮控件
	/// </summary>
	public class TSCMBlueButton : UserControl
	{
		//按钮点击事件
		public event EventHandler Click;

		//按钮文本
		private string mButtonText = "按钮";

		private System.ComponentModel.IContainer components = null;
		private TSCMPictureLabel plNormal;
		private TSCMPictureLabel plDown;

		public TSCMBlueButton()
		{
			InitializeComponent();
			// Both handlers are attached only to plNormal, the label shown before a press; plDown
			// gets no mouse handlers.
			this.plNormal.MouseDown += new MouseEventHandler(this.OnButtonDown);
			this.plNormal.MouseUp += new MouseEventHandler(this.OnButtonUp);
		}

		/// <summary>
		/// 鼠标抬起：恢复正常状态并触发点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnButtonUp(object sender, MouseEventArgs e)
		{
			try
			{
				plNormal.Visible = true;
				this.plDown.Visible = false;
				if (Click != null)
				{
					// Click fires on every mouse-up, for any button and wherever the pointer is
					// released, with the inner label as sender rather than this control.
					Click(sender, e);
				}
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

		/// <summary>
		/// 鼠标按下：显示按下状态
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnButtonDown(object sender, MouseEventArgs e)
		{
			try
			{
				plDown.Visible     = true;
				plNormal.Visible   = false;
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

		/// <summary>
		/// 按钮文本
		/// </summary>
		[Browsable(true)]
		public string ButtonText
		{
			get {   return mButtonText; }
			set {   
				mButtonText = value; 
				UpDateLabelText();
			}
		}

		/// <summary>
		/// 更新按钮文本
		/// </summary>
		private void UpDateLabelText()
		{
			// Both labels get the same text, so swapping images on press never changes the
			// caption.
			plNormal.Text = mButtonText; 
			plDown.Text   = mButtonText; 
		}

		/// <summary>
		/// Designer-owned components are released only on an explicit Dispose, not during
		/// finalization.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMBlueButton));
			this.plNormal = new ZalveZa.CM.Controls.TSCMPictureLabel();
			this.plDown = new ZalveZa.CM.Controls.TSCMPictureLabel();
			((System.ComponentModel.ISupportInitialize)(this.plNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plDown)).BeginInit();
			this.SuspendLayout();
			// 
			// plNormal
			// 
			this.plNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plNormal.Image = ((System.Drawing.Image)(resources.GetObject("plNormal.Image")));
			this.plNormal.LabelColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(102)), ((System.Byte)(124)));
			this.plNormal.Location = new System.Drawing.Point(0, 0);
			this.plNormal.Name = "plNormal";
			this.plNormal.Size = new System.Drawing.Size(95, 24);
			this.plNormal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.plNormal.TabIndex = 0;
			this.plNormal.TabStop = false;
			this.plNormal.Text = "";
			// 
			// plDown
			// 
			this.plDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plDown.Image = ((System.Drawing.Image)(resources.GetObject("plDown.Image")));
			this.plDown.LabelColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(102)), ((System.Byte)(124)));
			this.plDown.Location = new System.Drawing.Point(0, 0);
			this.plDown.Name = "plDown";
			this.plDown.Size = new System.Drawing.Size(95, 24);
			this.plDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.plDown.TabIndex = 1;
			this.plDown.TabStop = false;
			this.plDown.Text = "";
			this.plDown.Visible = false;
			// 
			// TSCMBlueButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.plDown);
			this.Controls.Add(this.plNormal);
			this.Name = "TSCMBlueButton";
			this.Size = new System.Drawing.Size(95, 24);
			((System.ComponentModel.ISupportInitialize)(this.plDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plNormal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
