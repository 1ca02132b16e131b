using System;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
 

namespace ZalveZa.IUI
{
    /// <summary>
    /// Contract the form manager uses to show, track and close a page.
    /// </summary>
    public interface IPageApp : ITSPromptForm
    {
        #region///__Property (Status )___

        string PageTitle { get; set; }

        bool IsPageReady { get; }

        /// <summary>
        /// Paired with IsPageReady and the PageReady event.
        /// </summary>
        bool PageReadyBindByShow { get; set; }
        ///这是一个属性，用于在Common Plugin的ShowTSPromptForm方法中使用，用于在判断新窗体展示应该使用Dialog 方式还是DialogShow方式
        ///当窗体对象实现这个字段时，传入参数应为false，则应使用Dialog方式展示窗体，如为true或不实现则按照对象内部之设置动态使用Dialog方式还是DialogShow方式
        bool DialogSizeAuto { get; set; }
        /// <summary>
        /// 界面没有修改
        /// 对象已经已Close方式关闭
        /// 对象已经Dispose
        /// </summary>
        bool IsDataDirty { get; }

        bool IsCurrentAppTab { get; set; }

        IPlugin Plugin { get; }
        #endregion

        #region///__Method__

        void Close();

        /// <summary>
        /// Shows the page (the control's own Show).
        /// </summary>
        void Show();

        void PreShowPage();

        void ShortcutProcess(KeyEventArgs e);

        /// <summary>
        /// 要求对象进行触发TSPromptForm.TSStyleChanged方法
        /// FormManager在采取SetWorkspace时调用
        /// </summary>
        void TSStyleChanged();

        #endregion

        #region///___Event___

        event EventHandler SWClosePage;

        event EventHandler PageTitleChanged;

        /// <summary>
        /// Handlers may cancel through UIReadyEventArgs.UICancel.
        /// </summary>
        event UIReadyEventHandler PageReady;

        event EventHandler PageDataDirty;

        #endregion
    }

    public static class PageAppExtensions
    {
        /// <summary>
        /// Stores the grid cell (X column, Y row) the page's chosen value goes back to.
        /// </summary>
        public static void SetPoint(this IPageApp page, System.Drawing.Point cellAddress)
        {
            page.PromptCellAddress = cellAddress;
        }
    }
}
