using System;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.AppShop;
using ZalveZa.Helper;



namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 用户类查询Button层
    /// </summary>
    public class UserManage_Button : ZalveZa.Adapter.AdapterButtonToolStrip
    {

#region 控制器
        /// <summary>
        /// 按钮控制器初始化
        /// </summary>
        protected override void OnButtonCreated()
        {
            try
            {
                //调用基类方法
                base.OnButtonCreated();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


#endregion


#region 基类方法
#endregion
}   //UserManage_Button

}
