/*
 * Approval UI definition that tells the framework to use BillMultiApprove_Edit for record editing
 * and BillApproveFieldPanel as the field adapter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
	public partial class BillMultiApprove_b : UIDefine
	{
		private StringDict stringDict;

		private IContainer components;

		protected override Type PresentationEditType
		{
			get
			{
				return typeof(BillMultiApprove_Edit);
			}
		}

		protected override Type AdapterFieldType
		{
			get
			{
				return typeof(ZalveZa.UIBase.Adapters.BillApproveFieldPanel);
			}
		}

		/// <summary>
		/// Disposes the designer container before base cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
