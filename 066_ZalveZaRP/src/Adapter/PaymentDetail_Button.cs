using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Common;
using ZalveZa.PERef.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.RP.Adapter
{
   public partial class PaymentDetail_Button: AdapterButtonToolStrip
   {
       public PaymentDetail_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
       // Lost button fields, declared from their use (OnButtonCreated fills them from GetButton).
       private IERPButton AddUp, Apportion;

       #region"【方法】"
       /// <summary>
       /// 按钮初始化
       /// </summary>
       protected override void OnButtonCreated()
       {
           base.OnButtonCreated();
           // These lookups need base.OnButtonCreated to run first, and SetButtonsEnabled relies on
           // both fields being set by then.
           AddUp = (IERPButton)GetButton("AddUp");
           Apportion = (IERPButton)GetButton("Apportion");
       }
       /// <summary>
       /// 按钮控制。
       /// </summary>
       /// <param name="bEnable">TRUE=Enable；FALSE=Disable</param>
       internal void SetButtonsEnabled(bool bEnable)
       {
           // Both buttons take the same flag, so they are always switched together.
           AddUp.Enabled = bEnable;
           Apportion.Enabled = bEnable;
       }

       /// <summary>
       /// The base class sets the status first, and only then are the login details loaded.
       /// </summary>
       public override void ChangeButtonStatus(string strPageStatus)
       {
           base.ChangeButtonStatus(strPageStatus);
           //取得登录信息
           LoadLoginInfo();
       }

       /// <summary>
       /// 得到登录信息
       /// </summary>
       private void LoadLoginInfo()
       {
           var presentation = Presentation;
       }
       #endregion
   }
}
