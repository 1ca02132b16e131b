/*
 * Reads the TSUseTabAppStyle configuration value on each access and uses it to pick between
 * RequestPage.ShowMainPage and RequestPage.ShowDialogPage for showing a page.
 */
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.GA;
using ZalveZa.IUI;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 参数设置帮助类
    /// </summary>
    public class SettingHelper
    {
        #region 业务参数
        private static bool tSUseTabAppStyle;
        /// <summary>
        /// 是否采用Tab标签样式界面
        /// </summary>
        public static bool TSUseTabAppStyle
        {
            get
            {
                // The field starts as false and is passed by ref for Settings to fill in on every
                // get.
                Settings.GetConfigValue("TSUseTabAppStyle", ref tSUseTabAppStyle);
                return tSUseTabAppStyle;
            }
        }
        #endregion

        public static void ShowPage4TabApp(IPageApp ipage)
        {
           
            // The setting is read again on every call, so each page follows the current value.
            if (SettingHelper.TSUseTabAppStyle)
            {
                RequestPage.ShowMainPage(ipage);
            }
            else
            {
                RequestPage.ShowDialogPage(ipage);
            }
        }
    }
}
