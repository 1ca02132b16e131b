/*
 * Carries what an edit page needs to initialise its fields: the edit presentation, group, field
 * and prompt relation tables, current primary key, page status, page parameters and the edit
 * plugin. Every member is a public field that the single constructor fills by copying its
 * arguments unchanged.
 */
namespace ZalveZa.IAdapter
{
    using System.Data;
    using ZalveZa.BaseType;
    using ZalveZa.UIControl;

    /// <summary>
    /// 初始化界面字段的参数，用于参数传递，保持接口的稳定性
    /// </summary>
    public class IAdapterFieldInitArgs
    {
#pragma warning disable

        public ZalveZa.Presentation.PresentationEdit Presentation;
        #region 表、字段、参照关系
        public System.Data.DataTable GroupConfig;
        public System.Data.DataTable FieldConfig;
        public System.Data.DataTable PromptRelationConfig;
        #endregion
        /// <summary>
        /// 当前主键值，当是新增时，值为空
        /// </summary>
        public string PKey;
        /// <summary>
        /// 页面状态 如：列表、新增、查看、修改、序时簿、流程、汇总打印、常用、个性化新增等状态
        /// </summary>
        public string PageStatus = "_Edit";
        /// <summary>
        /// 原先页面传的pageParms
        /// </summary>
        public StringDict PageParms;
        /// <summary>
        /// 框提供给页面的具有事件处理功能类  写法对应适配器发布插件的写法
        /// UI 模块wpf/.net 传过来  现统一
        /// </summary>
        public ZalveZa.Plugin.PluginEdit PluginEdit;
#pragma warning restore
        /// <summary>
        /// The "_Edit" initializer on PageStatus is always overwritten by strPageStatus, so a null
        /// argument leaves the status null instead of falling back to "_Edit".
        /// </summary>
        public IAdapterFieldInitArgs(ZalveZa.Presentation.PresentationEdit presentation, DataTable dtGroupConfig,
            DataTable dtFieldConfig, DataTable dtPromptRelation,
            string strPKey, string strPageStatus,
            StringDict pageParms, Plugin.PluginEdit pluginEdit)
        {
            this.Presentation = presentation;
            this.GroupConfig = dtGroupConfig;
            this.FieldConfig = dtFieldConfig;
            this.PromptRelationConfig = dtPromptRelation;
            //当前主键值，
            this.PKey = strPKey;
            this.PageStatus = strPageStatus;
            this.PageParms = pageParms;
            this.PluginEdit = pluginEdit;
        }
    }
}
