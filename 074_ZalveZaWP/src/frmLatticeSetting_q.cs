/*
 * Sets up a query form that stores the page parameters it was opened with and then runs Init. Both
 * of its query overrides return null.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.TD;
using devDept.Eyeshot;
using ZalveZa.DoorDesign;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ZalveZa.DoorDesign.Control;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP
{
	public partial class frmLatticeSetting_q : UIQuery
	{
		#region 构造函数
		public frmLatticeSetting_q(StringDict pageParms)
		{
			InitializeComponent();
			InitializePage();
            //设置窗体的背景颜色及字体样式
            ZalveZa.BaseType.UIStyles.FrmStyles.Set(this);
			// Assigned before Init so the parameters exist by the time Init executes.
			OpenQueryParams = pageParms;

			this.Init();
		}
		#endregion

		protected override Type PresentationQueryType
		{
			get { return null; }
		}

		#region 获取适配器结果
		protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
		{
			return null;
		}
		#endregion

		#region 释放资源
		protected override void Dispose(bool disposing)
		{
			// components is released only when disposing is true and the designer created it. Base
			// disposal runs in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
