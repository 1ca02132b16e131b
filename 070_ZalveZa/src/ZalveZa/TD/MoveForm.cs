/*
 * Collects up to four move distances into a dictionary owned by the caller, keyed 1 for up, 2 for
 * down, 3 for left and 4 for right. Confirm parses each non-blank box into its key and closes the
 * form, and Cancel empties the dictionary and closes it. The caller reads the outcome from the
 * same dictionary after the form closes, so an empty dictionary means no move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZalveZa.TD
{
	public class MoveForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MoveForm(Dictionary<int, double> moveArgs)
		{
			this.InitializeComponent();
			if (ModelHelper.AppIcon != null)
			{
				base.Icon = ModelHelper.AppIcon;
			}
			// Stores the reference itself, so every write below lands in the caller's dictionary.
			this.moveArgs = moveArgs;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConfirm_Click(object sender, EventArgs e)
		{
			try
			{
				string text = this.txtUp.Text.Trim();
				string text2 = this.txtDown.Text.Trim();
				string text3 = this.txtLeft.Text.Trim();
				string text4 = this.txtRight.Text.Trim();
				if (!string.IsNullOrEmpty(text))
				{
					this.moveArgs[1] = Convert.ToDouble(text);
				}
				if (!string.IsNullOrEmpty(text2))
				{
					this.moveArgs[2] = Convert.ToDouble(text2);
				}
				if (!string.IsNullOrEmpty(text3))
				{
					this.moveArgs[3] = Convert.ToDouble(text3);
				}
				if (!string.IsNullOrEmpty(text4))
				{
					this.moveArgs[4] = Convert.ToDouble(text4);
				}
				// The count includes entries that were in the dictionary before the dialog opened,
				// so the prompt appears only when there were none and all four boxes were blank.
				// The form closes after the prompt either way.
				if (this.moveArgs.Count == 0)
				{
					MessageBox.Show("请输入移动的尺寸。");
				}
				base.Close();
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing tells the caller that no move was chosen.
				this.moveArgs.Clear();
				base.Close();
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtUp_TextChanged(object sender, EventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtLeft_TextChanged(object sender, EventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtRight_TextChanged(object sender, EventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtDown_TextChanged(object sender, EventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				ModelHelper.ShowInfoMessage(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.txtUp = new TextBox();
			this.txtDown = new TextBox();
			this.label2 = new Label();
			this.txtLeft = new TextBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.txtRight = new TextBox();
			this.btnConfirm = new Button();
			this.btnCancel = new Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(115, 53);
			this.label1.Name = "label1";
			this.label1.Size = new Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			this.txtUp.Location = new Point(162, 50);
			this.txtUp.Name = "txtUp";
			this.txtUp.Size = new Size(55, 21);
			this.txtUp.TabIndex = 1;
			this.txtUp.TextChanged += this.txtUp_TextChanged;
			this.txtDown.Location = new Point(162, 193);
			this.txtDown.Name = "txtDown";
			this.txtDown.Size = new Size(55, 21);
			this.txtDown.TabIndex = 3;
			this.txtDown.TextChanged += this.txtDown_TextChanged;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(115, 196);
			this.label2.Name = "label2";
			this.label2.Size = new Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "";
			this.txtLeft.Location = new Point(32, 119);
			this.txtLeft.Name = "txtLeft";
			this.txtLeft.Size = new Size(55, 21);
			this.txtLeft.TabIndex = 5;
			this.txtLeft.TextChanged += this.txtLeft_TextChanged;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(93, 122);
			this.label3.Name = "label3";
			this.label3.Size = new Size(29, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(211, 122);
			this.label4.Name = "label4";
			this.label4.Size = new Size(29, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "";
			this.txtRight.Location = new Point(246, 119);
			this.txtRight.Name = "txtRight";
			this.txtRight.Size = new Size(55, 21);
			this.txtRight.TabIndex = 7;
			this.txtRight.TextChanged += this.txtRight_TextChanged;
			this.btnConfirm.Location = new Point(95, 254);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new Size(75, 23);
			this.btnConfirm.TabIndex = 8;
			this.btnConfirm.Text = "";
			this.btnConfirm.UseVisualStyleBackColor = true;
			this.btnConfirm.Click += this.btnConfirm_Click;
			this.btnCancel.Location = new Point(213, 254);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += this.btnCancel_Click;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(379, 320);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnConfirm);
			base.Controls.Add(this.txtRight);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.txtLeft);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.txtDown);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtUp);
			base.Controls.Add(this.label1);
			base.Name = "MoveForm";
			this.Text = "";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private Dictionary<int, double> moveArgs;

		private IContainer components = null;

		private Label label1;

		private TextBox txtUp;

		private TextBox txtDown;

		private Label label2;

		private TextBox txtLeft;

		private Label label3;

		private Label label4;

		private TextBox txtRight;

		private Button btnConfirm;

		private Button btnCancel;
	}
}
