/*
 * Sets up the state of a query page from the design-time page parameters. The constructor parses
 * the business object ID and creates the business object. It then resolves the title, chooses the
 * paging mode and copies key field names and display flags from that object. It may also look up a
 * menu, and in scroll-bar paging mode it wires a page retriever to this class's data callbacks.
 * Last, it hands a plugin query to the object's plugin manager. The remaining members read flags
 * and values from the stored parameter dictionary or forward to the business object, and
 * SetParentPresentation links an edit presentation to this query in both directions.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BizObj;
using ZalveZa.BizObjLib;
using ZalveZa.BaseType;
using ZalveZa.Configuration;
using ZalveZa.DataAccess;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.ConfigData;
using ZalveZa.ConfigDict;
using ZalveZa.PERef;
using ZalveZa.MultiCropLib;
using ZalveZa.RecordLog;
using ZalveZa.SystemMgr;
using ZalveZa.DWPanel;
using ZalveZa.Constants.QuateVik;
using ZalveZa.Constants.Business;
using ZalveZa.UIGeneral;
using ZalveZa.EMailLib;
using ZalveZa.Plugin;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 输出演示式查询相关的属性。通常用于画面的DataProvider参数，
    /// 很少在其它场合使用。
    /// </summary>
    public partial class PresentationQuery
    {
        /// <summary>
        /// pageParms must hold "_BizObjID" as integer text; int.Parse throws before any other state
        /// is built if the text is not a number.
        /// </summary>
        public PresentationQuery(StringDict pageParms, 
            Control.ControlCollection controls)
        {
            // dlx takes the RowsPerPage value before any other setting is read.
            this.dlx = RowsPerPage;

            //-----------------------------------------------------------------------
            // 设计时附加的动态参数。
            //-----------------------------------------------------------------------
            this.dli = pageParms;

            //-----------------------------------------------------------------------
            // 通过商业对象ID创建商业对象
            //-----------------------------------------------------------------------
            int bizObjID = int.Parse(pageParms["_BizObjID"]);

            // dmh starts as the page's own business object ID; OperationBizObjID can later replace
            // it without changing _obj.
            this.dmh = bizObjID;

            this._obj = new ERPBizObjBase(bizObjID);

            // Title precedence: the "_PageTitle" parameter, then the object's PageTitle, then
            // BizObjName when the chosen text is empty. For example, a "_PageTitle" of "" still
            // falls back to BizObjName; a null title is not caught by the empty check.
            string pageTitle;
            if (this.PageParms.ContainsKey("_PageTitle"))
            {
                pageTitle = this.PageParms["_PageTitle"];
            }
            else
            {
                pageTitle = this._obj.PageTitle;
            }

            if (pageTitle == "")
            {
                pageTitle = this._obj.BizObjName;
            }

            // Written to the field rather than through the PageTitle setter, so UISetPageTitle is
            // not raised during construction.
            this.dlu = pageTitle;

            // Mode 1 (scroll-bar paging) and modes 3 and any other value all set
            // PageIndexModeRowsPerPage to -1; only mode 2 keeps a positive count.
            switch (this._obj.PageIndexMode)
            {
                case 1:
                    PageIndexModeRowsPerPage = -1;
                    this.dly = true;
                    break;
                case 2:
                    // In mode 2 a zero or negative count is replaced, e.g. 0 becomes RowsPerPage,
                    // while an existing 50 is kept.
                    if (this.PageIndexModeRowsPerPage <= 0)
                    {
                        PageIndexModeRowsPerPage = RowsPerPage;
                    }
                    break;
                case 3:
                    PageIndexModeRowsPerPage = -1;
                    break;
                default:
                    PageIndexModeRowsPerPage = -1;
                    break;
            }

            this.dls = this._obj.PKeyField;
            this.dlt = this._obj.RecordLogKeyFieldName;
            this.dmb = this._obj.AutoQuery; // dmb, dmc, dmd back AutoQuery, HideCriteriaPage, HideQueryTabCloseButton
            this.dmc = this._obj.HideCriteriaPage;
            this.dmd = this._obj.HideQueryTabCloseButton;

            // A "_MenuType" that is not numeric is stored as 0 by TryParse; when the key is absent
            // dmj keeps its prior value.
            if (pageParms.ContainsKey("_MenuType"))
            {
                int menuType = 0;
                int.TryParse(pageParms["_MenuType"], out menuType);
                this.dmj = menuType;
            }

            // The menu is looked up only for menu type 2 with no "_ParentPKeyField" and a numeric
            // "_MenuID"; in every other case dmi and dmk are not touched here.
            if (this.dmj == 2 &&
                !pageParms.ContainsKey("_ParentPKeyField") &&
                pageParms.ContainsKey("_MenuID"))
            {
                int menuID;
                if (int.TryParse(pageParms["_MenuID"], out menuID))
                {
                    this.dmi = menuID;
                    this.dmk = ZalveZa.Helper.WinFunction.GetMenuFromMenuID(menuID);
                }
            }

            // Only mode 1 sets dly, so the scroll-bar retriever below exists only in that mode; in
            // every other mode dwpRD is left unassigned here.
            if (this.dly)
            {
                // Scroll-bar paging cannot run without key fields, so an empty PageKeyFields stops
                // construction with an exception naming the object ID.
                if (this._obj.PageKeyFields == "")
                {
                    throw new Exception(string.Format(
                        "商业对象[{0}]设置为滚动条翻页模式，必须同时设置关键字段。", bizObjID));
                }

                // Split on commas with no trimming, so "A, B" gives the keys "A" and " B".
                string[] keyFields = this._obj.PageKeyFields.Split(',');
                this.dwpRD = new TSDataPageRetrieve(RowsPerPage, keyFields);

                // The retriever fetches nothing itself; it calls back into these six handlers of
                // this object for schema, overview, page, total, extra-field and column data.
                this.dwpRD.GetData = new TSGetDataEventHandler(this.DataPage_GetSchemaData);
                this.dwpRD.GetByOverview = 
                    new TSGetOverviewDataEventHandler(this.DataPage_GetOverviewData);
                this.dwpRD.GetPageData = new TSGetPageDataEventHandler(this.RetrievePageDataCallbackHandler);
                this.dwpRD.GetTotalData = new TSGetDataEventHandler(this.DataPage_GetAllData);
                this.dwpRD.GetPageDataWithMoreFields = 
                    new TSGetDataMoreFieldsEventHandler(this.DataPage_GetMoreFieldsData);
                this.dwpRD.GetColumn = new TSGetColumnDataEventHandler(this.RetrieveColumnDataCallbackHandler);
            }

            //==============================================================
            // 将插件查询存储在商业对象的插件里。
            //==============================================================
            this._PluginQuery = new  PluginQuery(this, controls);
            // Registered last, after every setting above is in place, so the plugin manager
            // receives a fully built query.
            this._obj.GetPluginManager(true).SetPluginQuery(this._PluginQuery);
        }

        /// <summary>
        /// 得到与查询画面相关的设置
        /// </summary>
        public PresentationEdit ParentPresentation
        {
            // Null until SetParentPresentation is called; IsBillChild depends on this.
            get { return this._PresentationEdit; }
        }
        /// <summary>
        /// 用于配置界面设置查询项目（3.0集合项目的动态显示）
        /// </summary>
        public PluginQuery PluginQuery
        {
            get { return this._PluginQuery; }
        }
        internal ERPBizObjBase BizObj
        {
            get { return this._obj; }
        }

        /// <summary>
        /// 是否初始化查询条件
        /// </summary>
        public bool BuildConfigCriteria
        {
            get { return dme; }
            set { dme = value; }
        }

        /// <summary>
        /// 是否隐藏所有查询条件（只显示翻页工具）
        /// </summary>
        public bool HideAllQuery
        {
            get { return this.dmf; }
            set { this.dmf = value; }
        }

        /// <summary>
        /// 修订日志前、后数据的主键名称
        /// </summary>
        public string PKey
        {
            get { return this.dls; }
        }

        /// <summary>
        /// 修订日志的主键字段名
        /// </summary>
        public string RecordLogKeyFieldName
        {
            get { return this.dlt; }
        }
        /// <summary>
        /// 取得业务类型。业务类型属于V3.3的表头业务类型。属于商业对象的业务类型。
        /// 也属于画面的业务类型。
        /// 画面业务类型也是从商业对象业务类型继承而来的。
        /// </summary>
        public int BDBillClassID
        {
            // Returns 0 instead of throwing when no business object is held.
            get
            {
                if (this._obj != null)
                {
                    return this._obj.BillClassID;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Links both directions: this query keeps the parent, and the parent is told about this
        /// query. A null parent throws on the second call after the first assignment has already
        /// happened.
        /// </summary>
        public void SetParentPresentation(PresentationEdit parent)
        {
            this._PresentationEdit = parent;
            parent.SetQueryPresentation(this);
        }

        /// <summary>
        /// 画面设计时附加的动态参数。
        /// </summary>
        protected internal StringDict PageParms
        {
            get { return this.dli; }
        }

        public string PageTitle
        {
            get
            {
                return this.dlu;
            }
            set
            {
                // 加此判断是为防止再调用下面的代码触发设置标题时的事件
                if ((dlu == null && value != null) ||
                    (dlu != null && !dlu.Equals(value)))
                {
                    dlu = value;
                    OnSetPageTitle(value);
                }
            }
        }

        /// <summary>
        /// 触发设置标题事件
        /// </summary>
        /// <param name="value"></param>
        private void OnSetPageTitle(string value)
        {
            // With no subscriber the event is skipped, so setting the title is harmless on a page
            // without handlers.
            if (this.UISetPageTitle != null)
            {
                this.UISetPageTitle(this, value);
            }
        }

        /// <summary>
        /// 设置总记录数
        /// </summary>
        /// <param name="result"></param>
        /// <param name="allpages"></param>
        private void OnSetPageCount(string result, string allpages)
        {
            // Both counts are passed as text to subscribers; nothing happens when none are
            // attached.
            if (this.UISetPageCount != null)
            {
                this.UISetPageCount(this, result, allpages);
            }
        }

        public int OperationBizObjID
        {
            get
            {
                return this.dmh;
            }
            set
            {
                this.dmh = value;
            }
        }

        /// <summary>
        /// 当前处理数据的来源。一般情况下与BizObjID相同。
        /// </summary>
        public int OperationNCodeClassID
        {
            get
            {
                return this.dmg;
            }
            set
            {
                this.dmg = value;
                // The value is also pushed into the business object, so reading it back from _obj
                // reflects the last assignment here.
                this._obj.BDObjClassID = value;    // 将节点定义的ConfigID设置到对象中
            }
        }

        /// <summary>
        /// 可以返回当前布局中的自定义表
        /// 返回自定义表是为了演示式编辑覆盖本property
        /// </summary>
        protected string DPCustomTableNameReal
        {
            // A field presentation answers with its own DPCustomTableName; otherwise the value
            // comes from DBEntity, or "" when DBEntity is null.
            get
            {
                string temp = "";
                if (IsFieldPresentation)
                {
                    temp = this.DPCustomTableName;
                }
                else
                {
                    if (this.DBEntity != null)
                    {
                        temp = this.DBEntity.DPCustomTableName;
                    }

                }
                return temp;
            }
        }

        /// <summary>
        /// 取得父商业对象的BizObjID
        /// </summary>
        private int ParentBizObjID
        {
            get
            {
                // Gives 0 when the parameter is absent; a present but non-numeric value makes
                // int.Parse throw.
                if (this.PageParms.ContainsKey("_ParentBizObjID"))
                {
                    return int.Parse(this.PageParms["_ParentBizObjID"]);
                }

                return 0;
            }
        }

        /// <summary>
        /// 取得指定的父商业对象的字段名
        /// 由于有的画面的参数在PageParams内，需要调整参数来源。
        /// </summary>
        public string ParentPKeyField
        {
            get
            {
                // An absent key gives "" rather than null, so callers test for the empty string,
                // as SetParentPKeyValue does.
                if (this.PageParms.ContainsKey("_ParentPKeyField"))
                {
                    return this.PageParms["_ParentPKeyField"];
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 父商业对象的主键字段值
        /// 由于有的画面的参数在PageParams内，需要调整参数来源。
        /// </summary>
        public string ParentPKeyValue
        {
            get
            {
                if (this.PageParms.ContainsKey("_ParentPKeyValue"))
                {
                    return this.PageParms["_ParentPKeyValue"];
                }
                else
                {
                    return "";
                }
            }
        }

        private bool IsFromAlarm
        {
            get
            {
                if (this.PageParms.ContainsKey("_FromAlarm"))
                {
                    // The flag is stored as a number and converted by Convert.ToBoolean (nonzero is true); a
                    // present but non-numeric value throws.
                    return Convert.ToBoolean(
                           int.Parse(this.PageParms["_FromAlarm"]));
                }

                return false;
            }
        }

        private bool IsOperate
        {
            get
            {
                bool resbool = false;
                // Same rule as IsFromAlarm: a missing key is false, a number is true when nonzero,
                // and non-numeric text throws.
                if (this.PageParms.ContainsKey("_FromOperate"))
                {
                    resbool = Convert.ToBoolean(
                           int.Parse(this.PageParms["_FromOperate"]));
                }

                return resbool;
            }
        }
        
        /// <summary>
        /// 主要用于直接设置从PageParms中取得的ParentPKeyValue值。。
        /// </summary>
        /// <param name="parentPKeyValue"></param>
        internal void SetParentPKeyValue(string parentPKeyValue)
        {
            // "_ParentPKeyValue" is always inserted or updated. When a parent key field is named,
            // the same value is also stored under that field's name; for example, with
            // "_ParentPKeyField" = "OrderID" and input "100", both "_ParentPKeyValue" and
            // "OrderID" become "100".
            const string ParentPkeyValue = "_ParentPKeyValue";
            string parentPKeyField = this.ParentPKeyField;
            if (parentPKeyField == "")
            {
                if (this.PageParms.ContainsKey(ParentPkeyValue))
                {
                    this.PageParms[ParentPkeyValue] = parentPKeyValue;
                }
                else
                {
                    this.PageParms.Add(ParentPkeyValue, parentPKeyValue);
                }
            }
            else
            {
                if (this.PageParms.ContainsKey(ParentPkeyValue))
                {
                    this.PageParms[ParentPkeyValue] = parentPKeyValue;
                }
                else
                {
                    this.PageParms.Add(ParentPkeyValue, parentPKeyValue);
                }  

                if (this.PageParms.ContainsKey(parentPKeyField))
                {
                    this.PageParms[parentPKeyField] = parentPKeyValue;
                }
                else
                {
                    this.PageParms.Add(parentPKeyField, parentPKeyValue);
                }
            }
        }

        public bool IsPromptMode
        {
            // The && short-circuits, so a missing "_PromptMode" gives false without parsing; "0"
            // gives false and "1" gives true.
            get { return this.PageParms.ContainsKey("_PromptMode") &&
                    Convert.ToBoolean(
                    int.Parse(this.PageParms["_PromptMode"])); 
            }
        }

        public bool IsMultiPromptMode
        {
            // Same pattern as IsPromptMode, read from "_MultiPromptMode".
            get { return (this.PageParms.ContainsKey("_MultiPromptMode") && 
                    Convert.ToBoolean(
                     int.Parse(this.PageParms["_MultiPromptMode"]))); }
        }

        /// <summary>
        /// 取得当前商业类型的BizObjID信息,
        /// 应该为当前表体的BizObjID信息
        /// </summary>
        public int BizObjID
        {
            get
            {
                // Read from _obj, so it can differ from OperationBizObjID once that property has
                // been reassigned.
                return this._obj.BizObjID;
            }
        }

        /// <summary>
        /// 当前商业对象是否有子商业对象
        /// </summary>
        public bool HasChildBizObj
        {
            get
            {
                // Checks _obj for null first, giving false rather than throwing.
                return (this._obj != null && _obj.HasChildBizObj);
            }
        }

        /// <summary>
        /// 是否子单据演示式
        /// </summary>
        public bool IsBillChild
        {
            get
            {
                // True exactly when SetParentPresentation has supplied a parent edit presentation.
                if (ParentPresentation == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 直接从报表中调用的时候，附加查询条件时，只查询选中的全部的数据,
        /// 此项由报表加载时进行设置
        /// </summary>
        public bool RetrieveSelectedCheckedDataForReport
        {
            get { return this.dmv; }
            set { this.dmv = value; }
        }

        /// <summary>
        /// 把点击打开查询框事件交给适配器管理
        /// </summary>
        /// <param name="e"></param>
        private void DoUIOpenFilter(UIOpenFilterEventArgs e)
        {
            if (this._PluginQuery != null)
            {
                // The adapter sees the filter request first and may fill args.CriteriaAdapter, in which
                // case OnUIOpenFilter does not raise the event.
                this._PluginQuery.Adapter.OpenFilter(e);
            }

            this.OnUIOpenFilter(e);
        }

        /// <summary>
        /// 过滤查询条件
        /// </summary>
        protected virtual void OnUIOpenFilter(UIOpenFilterEventArgs args)
        {
            // If no handler is attached and the adapter set no criteria adapter, the filter
            // request has no effect.
            if (args.CriteriaAdapter == null)
            {
                if (this.UIOpenFilter != null)
                {
                    this.UIOpenFilter(this, args);
                }
            }
        }

        /// <summary>
        /// 配置界面获取画面配置信息的数据
        /// </summary>
        /// <returns></returns>
        protected internal virtual DataTable GetFieldControlData()
        {
            // The configuration screen is always asked with the true (query page) flag.
            return this._obj.GetFieldControlData(this.OperationNCodeClassID, true);
        }
    }
}
