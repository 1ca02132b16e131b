/*
 * A page that shows an image, given as a string to the constructor, in a picture control and lets
 * the user save it as the company logo. The constructor stores the string, builds the designer
 * controls, then loads the string into the picture. On save, the control's current value is read
 * back into ImageValue and passed to CommonHelper.SaveImageByCompanyLogo. PreShowPage applies the
 * skin colour before raising the page-ready event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase
{
	/// <summary>
	/// 公司logo添加页面
	/// </summary>
	public partial class CompanyLogo : UIPageBase
	{
		private string _ImageValue = "";

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="strImageValue">ImageValue</param>
		public CompanyLogo(string strImageValue)
		{
			// Stored before anything else because SetImageByItemNCodeID at the end of the
			// constructor reads it through ImageValue.
			this._ImageValue = strImageValue;

			CustomStyle.jtl();

			// Must precede the lines below, which use btnClose, btnSave and tsPic1 that this call
			// creates.
			this.InitializeComponent();

			// 设置窗体的背景颜色
			this.BackColor = Color.White;

			this.btnClose.Image = Sheet.GetButtonImage("btnClose");
			this.btnSave.Image = Sheet.GetButtonImage("btnSave");

			this.DialogSizeAuto = true;
			// Only valid after InitializeComponent, since it writes into tsPic1.
			this.SetImageByItemNCodeID();
		}

	

		#region 属性

		#region 图片

		/// <summary>
		///  图片
		/// </summary>
		internal string ImageValue
		{
			get { return _ImageValue; }
			set { _ImageValue = value; }
		}
		#endregion

		#endregion

		#region 重载父类的方法

		/// <summary>
		/// 预显示页面，派生类中重载用于页面自己的 UI 初始化如数据源绑定等。之所以是名为 PreShowPage,
		/// 用 PreShow 前缀是因为后面还具有相同意义(但采用名称不同)的方法
		/// </summary>
		public override void PreShowPage()
		{
			base.PreShowPage();
			this.TSStyleChanged();
			UIReadyEventArgs uiReadyEventArgs = new UIReadyEventArgs();
			this.OnPageReady(uiReadyEventArgs);
		}


		/// <summary>
		/// 重新处理风格改变
		/// </summary>
		public override void TSStyleChanged()
		{
			base.TSStyleChanged();

			#region 皮肤处理

			if (this.erpToolStrip1 != null)
			{
				// 设置皮肤的颜色
				this.erpToolStrip1.BackColor = CustomStyle.ColorAppBack;
			}
			#endregion
		}

		#endregion
		/// <summary>
		/// 根据图片值设置图片
		/// </summary>
		public void SetImageByItemNCodeID()
		{
			this.tsPic1.Value4DBSet(ImageValue);
			// Zooming after setting the value fits the newly loaded image rather than the old one.
			this.tsPic1.ZoomFit();
		}


		#region 事件处理

		/// <summary>
		/// 保存CompanyLogo图片
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// ImageValue is updated before the save call, so it holds the new value even if
				// saving throws; a non-string value fails the cast and lands in the catch.
				ImageValue = (string)this.tsPic1.Value4DBGet();
				CommonHelper.SaveImageByCompanyLogo(ImageValue, true);
			}
			catch (Exception ex)
			{
				// Errors are handed to WinFunction.DealWithError instead of leaving the click
				// handler.
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// 关闭页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
