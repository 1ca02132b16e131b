/*
 * Carries the configuration needed to initialise a query page. It holds the query presentation,
 * criteria and prompt relation tables, several metadata views, default ordering, key field, page
 * parameters, tab-hiding flags, the quick-filter flag and the plugin. Most values are public
 * fields copied from constructor arguments. ResultConfig is not stored; it is read from the
 * presentation on each access. The constructor also derives IsUserDefineMenu from the "_MenuType"
 * page parameter.
 */
namespace ZalveZa.IAdapter
{
    /* 绑定数据源的参数对象 
     * 主要有BizObjdId，表Config，属性Config，对象关系Config，还有数据源*/
    using System;
    using System.Data;
    using ZalveZa.BaseType;

    /// <summary>
    /// 初始化查询界面的参数，用于参数传递，保持接口的稳定性
    /// </summary>
    public class IAdapterCriteriaInitArgs
    {
       
        /// <summary>
        /// ResultConfig reads through this field, so reassigning it changes what ResultConfig
        /// returns.
        /// </summary>
        public ZalveZa.Presentation.PresentationQuery Presentation;

        /// <summary>
        /// 查询界面的查询表达式配置，分为几个区
        /// </summary>
        public System.Data.DataTable CriteriaConfig;       
        /// <summary>
        /// 查询列表配置，取自Presentation
        /// </summary>
        public System.Data.DataTable ResultConfig
        {
            // Nothing is cached: every access calls GetResultConfigData again, so two reads may
            // return different tables.
            get
            {
                if (Presentation != null)
                {
                    return this.Presentation.GetResultConfigData();
                }
                // With no presentation the property returns null instead of throwing, so callers
                // must handle a null table.
                return null;
            }
        }
        /// <summary>
        /// 提示框关系，查询参照配置
        /// </summary >
        public System.Data.DataTable PromptRelationConfig;
        /// <summary>
        /// 对象原数据视图
        /// </summary>
        public System.Data.DataView CSTProject;
        /// <summary>
        /// 查询界面原数据视图
        /// </summary>
        public System.Data.DataView CSTCriteria;
        /// <summary>
        /// 供应商查询条件过滤原数据视图
        /// </summary>
        public System.Data.DataView SupplierCriteria;
        /// <summary>
        /// 查询列表原数据视图
        /// </summary>
        public System.Data.DataView CSTResult;
        /// <summary>
        /// 当前的业务对象id
        /// </summary>
        public int BizObjID;
        /// <summary>
        /// 默认排序
        /// </summary>
        public String DefaultOrderBy = "";
        /// <summary>
        /// 主键字段
        /// </summary>
        public String PKey;
        /// <summary>
        /// PageParms传递的数据
        /// </summary>
        public ZalveZa.BaseType.StringDict PageParms;
        /// <summary>
        /// 是否是查询参照
        /// </summary>
        public bool IsPromptMode;
        /// <summary>
        /// SettingData 控制列表PageResult 页签是否显示            
        /// </summary>
        public bool CriteriaPageHideGrid;
        /// <summary>
        /// SettingData 控制  PageSortOrder 页签是否显示
        /// </summary>
        public bool CriteriaPageHideSort;
        /// <summary>
        /// SettingData 控制  PageResultEdit 页签是否显示
        /// </summary>
        public bool CriteriaPageHideResult;
        /// <summary>
        /// SettingData 控制  PageCriteria 页签是否显示
        /// </summary>
        public bool CriteriaPageHideAllQuery;
        /// <summary>
        /// 列表在dgl的列快速过滤功能是否开启
        /// </summary>
        public bool DGColumnQuickFilterEnabled;
        /// <summary>
        /// 插件管理
        /// </summary>
        public ZalveZa.Plugin.PluginQuery PluginQuery;

        /// <summary>
        /// 是否来自用户自定义菜单（PageParms中_MenuType为2）
        /// </summary>
        public bool IsUserDefineMenu;
        /// <summary>
        /// SupplierCriteria has no matching parameter and stays null until assigned. pageParms must
        /// not be null, because ContainsKey is called on it.
        /// </summary>
        public IAdapterCriteriaInitArgs(Presentation.PresentationQuery presentation, DataTable dtCriteriaConfig, DataTable dtPromptFieldRelation, 
            DataView dvCSTProject, DataView  dvCSTCriteria, DataView dvCSTResult,
            String strDefaultOrderBy, int iBizObjID, String strPKey, BaseType.StringDict pageParms, bool bIsPromptMode,
            bool bCriteriaPageHideGrid, bool bCriteriaPageHideSort, bool bCriteriaPageHideResult, bool bDGColumnQuickFilterEnabled,
            ZalveZa.Plugin.PluginQuery pluginQuery)
        {
            this.Presentation = presentation;
            this.CriteriaConfig = dtCriteriaConfig;
            this.PromptRelationConfig = dtPromptFieldRelation;
            this.CSTProject = dvCSTProject;
            this.CSTCriteria = dvCSTCriteria;
            this.CSTResult = dvCSTResult;
            // The "" field initializer is replaced by the argument, so passing null leaves
            // DefaultOrderBy null.
            this.DefaultOrderBy = strDefaultOrderBy;
            this.BizObjID = iBizObjID;
            this.PKey = strPKey;
            this.PageParms = pageParms;
            this.IsPromptMode = bIsPromptMode;
            this.CriteriaPageHideGrid = bCriteriaPageHideGrid;
            this.CriteriaPageHideSort = bCriteriaPageHideSort;
            this.CriteriaPageHideResult = bCriteriaPageHideResult;
            // There is no parameter for this flag; it is false after every construction and can
            // only be turned on by assigning the field later.
            this.CriteriaPageHideAllQuery = false;
            this.DGColumnQuickFilterEnabled = bDGColumnQuickFilterEnabled;
            this.PluginQuery = pluginQuery;
            // IsUserDefineMenu stays false unless all three checks pass. For example, "2" sets it,
            // "1" leaves it false, and a missing key or blank value skips the conversion.
            if (pageParms.ContainsKey("_MenuType"))
            {
                // An empty char array makes TrimEnd remove trailing white space, so a value made
                // only of spaces counts as empty and is never converted.
                if (pageParms["_MenuType"].TrimEnd(new char[] { }) != "")
                {
                    // A non-numeric value makes Convert.ToInt16 throw FormatException, and a value
                    // outside the Int16 range throws OverflowException. Either exception escapes
                    // the constructor.
                    if (Convert.ToInt16(pageParms["_MenuType"]) == 2)//2是来自于用户自定义菜单             
                        IsUserDefineMenu = true;
                }
            }
        }
    }
}
