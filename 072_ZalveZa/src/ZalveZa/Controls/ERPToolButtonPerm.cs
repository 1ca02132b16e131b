/*
 * A tool button that checks a permission before letting a click through. When ButtonOperationCode
 * is set, OnClick asks PerformVerifyPermission whether the current account holds it; a refusal
 * shows a message naming the permission and skips the base click, while a null or empty code lets
 * every click pass.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
namespace ZalveZa.Controls
{
    #region 临时

    public class ERPToolButtonPerm : ERPToolButton
    {
        private System.ComponentModel.IContainer components = null;

        public ERPToolButtonPerm()
        {
            InitializeComponent();
        }

        private string _ButtonOperationCode;
        /// <summary>
        /// 菜单操作代码. 如果定义了代码则自动进行权限检测. 
        /// </summary>
        public string ButtonOperationCode
        {
            get { return _ButtonOperationCode; }
            set { _ButtonOperationCode = value; }
        }

        /// <summary>
        /// 重载 OnClick() 事件.
        /// </summary>
        /// <param name="e">参数.</param>
        protected override void OnClick(EventArgs e)
        {
            //增加别的权限处理操作
            try
            {
            // Defaults to allowed, so with no operation code the check is skipped and the click
            // proceeds.
            bool LimitPermission = true;
            string strLimitName = "";

            if (ButtonOperationCode != null
                && ButtonOperationCode != "")
            {
            //权干验证
                PerformVerifyPermission.VerifyPermission(ButtonOperationCode, out LimitPermission, out strLimitName);
                
            }
            if (!LimitPermission)
            {
                WinFunction.ShowNormalMessage("该账户没有[" + strLimitName + "]权限，操作被取消");
            }
            else
            {
                // Runs only when the check passed; any exception it throws is also caught below
                // and sent to WinFunction.DealWithError.
                base.OnClick(e);
            }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //释放掉这些资源.
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing is true, before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>Alignment setting the tree control's designer clears (sets null); nothing reads it.</summary>
        public object BtnAlignType { get; set; }

    }
    #endregion
}
