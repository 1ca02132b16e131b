/*
 * Declares the delegate types that events in the grid, prompt, wizard, callback and popup code
 * use. Each delegate takes an object sender plus an arguments object of one specific type,
 * following the standard .NET event pattern. The declarations span four namespaces:
 * ZalveZa.UIControl, ZalveZa.Wizard, Callbacks and PopupCallbacks. Delegates in the last two are
 * internal, so only this assembly can subscribe to or raise events of those types.
 */
using FormEvents;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows;
using System.Data.Common;
using ZalveZa.Wizard;

namespace ZalveZa.UIControl
{
    public delegate void SetSelectedImageEventHandler(object sender, SetSelectedImageEventArgs e);

    public delegate void TSDesignControlEventHandler(object sender, TSDesignControlEventArgs e);

    /// <summary>
    /// TSDataGridView控件的那部分界面外观更改之后触发的事件代理
    /// </summary>
    public delegate void TSDataGridViewAlternatingEventHandler(object sender, TSDataGridViewAlternatingEventArgs e);

    public delegate void PromptClickEventHandler(object sender, PromptClickEventArgs e);

    public delegate void PromptPageCreatedEventHandler(object sender, PromptPageCreatedArgs e);

    /// <summary>
    /// ITSPromptForm.PromptReturn is declared with this type, so subscribers receive a prompt
    /// window's result as PromptReturnArgs.
    /// </summary>
    public delegate void PromptReturnEventHandler(object sender, PromptReturnArgs e);

    public delegate void QuickFilterSortEventHandler(object sender, QuickFilterSortEventArgs e);

    public delegate void TabKeyPressEventHandler(object sender, TabKeyPressEventArgs e);

    /// <summary>
    /// 处理数据源在前台放生更改之后触发的事件
    /// </summary>
    public delegate void TSDataGridViewCopyRowEventHandler(object sender, TSDataGridViewCopyRowEventArgs e);

    /// <summary>
    ///  获取数据的事件
    /// </summary>
    public delegate void TSGetOverviewDataEventHandler(object sender, TSGetOverviewDataEventArgs e);

    /// <summary>
    /// 获取列数据的事件
    /// </summary>
    public delegate void TSGetColumnDataEventHandler(object sender, TSGetColumnDataEventArgs e);

    /// <summary>
    /// 获取行详细数据的事件
    /// </summary>
    public delegate void TSGetDataEventHandler(object sender, TSGetDataEventArgs e);

    /// <summary>
    /// 获取提示窗体中的更多字段数据
    /// </summary>
    public delegate void TSGetDataMoreFieldsEventHandler(object sender, TSGetDataMoreFieldsEventArgs e);

    ///<summary>
    /// 编辑框获取前台数据的事件
    ///</summary>
    public delegate void TSEditorInputPromptGetDataEventHandler(object sender, TSEditorInputPromptGetDataEventArgs e);

    /// <summary>
    /// 给编辑框设置值的事件
    /// </summary>
    public delegate void TSEditorSetValueEventHandler(object sender, TSEditorSetValueEventArgs e);

    public delegate void TSBeforeColumnHeaderFilterSortShowEventHandler(object sender, TSBeforeColumnHeaderFilterSortShowArgs e);

    public delegate void TSDealErrorEventHandler(object sender, TSDealErrorEventArgs e);

    /// <summary>
    /// The four paging delegates here each take their own arguments type, so a handler written for
    /// one cannot be attached to an event declared with another.
    /// </summary>
    public delegate void TSPagingEventHandler(object sender, TSPagingEventArgs e);

    public delegate void TSParseErrorEventHandler(object sender, TSParseErrorEventArgs e);

    public delegate void TSGetPageDataEventHandler(object sender, TSGetPageDataEventArgs e);

    public delegate void TSGetPagingStatusEventHandler(object sender, TSGetPagingStatusEventArgs e);

    public delegate void TSNeedPagingEventHandler(object sender, TSNeedPagingEventArgs e);

    public delegate void ImageBoxClickedEventHandler(object sender, ImageBoxClickEventArgs e);

}

namespace ZalveZa.Wizard
{
    /// <summary>
    /// This delegate belongs to ZalveZa.Wizard even though it is declared in this file. Callers
    /// reference it through that namespace, not through ZalveZa.UIControl.
    /// </summary>
    public delegate void PageEventHandler(object sender, PageEventArgs e);
}

namespace Callbacks
{
    /// <summary>
    /// Because it is internal, this delegate is visible only within this assembly, and no public
    /// member can expose it.
    /// </summary>
    internal delegate void ActionEventHandler(object sender, ActionEventArgs e);
}

namespace PopupCallbacks
{
    /// <summary>
    /// Uses the fully qualified type because this namespace does not import ZalveZa.UIControl.
    /// </summary>
    internal delegate void PopupCancelEventHandler(object sender, ZalveZa.UIControl.PopupCancelEventArgs e);
}
