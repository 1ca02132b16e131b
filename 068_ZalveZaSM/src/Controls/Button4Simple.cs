/*
 * A WinForms control that looks like a button: a colored panel holding a label. Clicks on either
 * child are re-raised as this control's Click with the control as sender, and ButtonText keeps the
 * label in sync.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZalveZa.SM.Controls
{
	public class Button4Simple : UserControl
	{
		private string _ButtonText;
		[Description("按钮显示文字"),Browsable(true)]
		public string ButtonText
		{
			get
			{
				return _ButtonText;
			}
			set
			{
				_ButtonText=value;
				this.lblText.Text=_ButtonText;
				return;
			}
		}
		public event EventHandler Click;
		private IContainer components;
		private Panel pnlBtn;
		private Label lblText;
		public Button4Simple()
		{
			this._ButtonText="按 钮";
			this.InitializeComponent();
			this.pnlBtn.Click+=this.InnerClick;
			this.lblText.Click+=this.InnerClick;
			// InitializeComponent leaves a different default caption on the label, so the stored
			// text is re-applied after it.
			this.lblText.Text=this._ButtonText;
			return;
		}
		private void InnerClick(object sender,EventArgs e)
		{
			// Copying to a local first keeps the null check and the call on the same delegate if a
			// handler unsubscribes in between.
			EventHandler handler=this.Click;
			if(handler!=null)
			{
				handler(this,e);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && this.components!=null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
			return;
		}
		private void InitializeComponent()
		{
			this.pnlBtn=new Panel();
			this.lblText=new Label();
			this.pnlBtn.SuspendLayout();
			this.SuspendLayout();
			this.pnlBtn.BackColor=Color.FromArgb(0x45,0xD8,0xFF);
			this.pnlBtn.Controls.Add(this.lblText);
			this.pnlBtn.Dock=DockStyle.Fill;
			this.pnlBtn.Location=new Point(0,0);
			this.pnlBtn.Name="pnlBtn";
			this.pnlBtn.Size=new Size(70,26);
			this.pnlBtn.TabIndex=0;
			this.lblText.AutoSize=true;
			this.lblText.Font=new Font("黑体",11f);
			this.lblText.ForeColor=SystemColors.ButtonHighlight;
			this.lblText.Location=new Point(15,5);
			this.lblText.Name="lblText";
			this.lblText.Size=new Size(39,15);
			this.lblText.TabIndex=0;
			this.lblText.Text="新增";
			base.AutoScaleDimensions=new SizeF(6f,12f);
			base.AutoScaleMode=AutoScaleMode.Font;
			base.Controls.Add(this.pnlBtn);
			base.Name="Button4Simple";
			base.Size=new Size(70,26);
			this.pnlBtn.ResumeLayout(false);
			this.pnlBtn.PerformLayout();
			this.ResumeLayout(false);
			return;
		}
	}
}
