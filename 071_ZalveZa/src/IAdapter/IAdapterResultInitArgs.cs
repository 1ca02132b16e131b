/*
 * Carries the options that a result-set view is set up with: the query, page parameters, prompt
 * and column modes, the key and status fields, grid permissions and states, filtering, paging and
 * a plugin query. The constructor takes one argument for each public field and assigns each one
 * unchanged, with no checks, so nulls and any integers pass through as given. The fields stay
 * public and writable after construction, and any code holding the object can change them.
 */
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Plugin;

namespace ZalveZa.IAdapter
{
    /// <summary>
    /// 结果集的一些选项
    /// </summary>
    public class IAdapterResultInitArgs
    {
        public ZalveZa.Presentation.PresentationQuery Presentation;
        public StringDict PageParms;
        public bool IsPromptMode;                   //是否参照模式
        public bool IsMultiPromptMode;              //是否多选
        public bool IsShowViewColumn;
        public bool IsShowEditColumn;
        public string PKey;
        /// <summary>
        /// The table is stored by reference, so changes the caller makes to it later are seen
        /// through this field.
        /// </summary>
        public DataTable ResultPromptConfig;
         /// <summary>
        /// 是否对单行合计生成一列来显示(用于单据关联下推列表)
        /// </summary>
        public bool AggregateRowToColumn;
        /// <summary>
        /// 用以定位链接范围
        /// </summary>
        public int BizObjID;
        public string PageStatus;
        public string ParentPKeyField;

        /// <summary>
        /// Integer codes kept as given; this class does not check or interpret them.
        /// </summary>
        public int InsertSPType;
        public int UpdateSPType;
        public int DeleteSPType;
        /// <summary>
        /// Grid permissions for empty, add, delete and update, kept separate from the state flags
        /// below.
        /// </summary>
        public bool DataGridAllowEmpty;
        public bool DataGridAllowAdd;
        public bool DataGridAllowDelete;
        public bool DataGridAllowUpdate;

        /// <summary>
        /// Twelve flags forming a grid of three operations (Add, Delete, Update) by four states
        /// (VersionDone, Approved, Completed, Canceled); each is stored as its own field, and
        /// nothing here derives one from another.
        /// </summary>
        public bool DGAdd_VersionDone;
        public bool DGDelete_VersionDone;
        public bool DGUpdate_VersionDone;
        public bool DGAdd_Approved;
        public bool DGDelete_Approved;
        public bool DGUpdate_Approved;
        public bool DGAdd_Completed;
        public bool DGDelete_Completed;
        public bool DGUpdate_Completed;
        public bool DGAdd_Canceled;
        public bool DGDelete_Canceled;
        public bool DGUpdate_Canceled;
        public string DGInputValidateField;
        /// <summary>
        /// 序号列名称
        /// </summary>
        public string DGRowSeqColumnName;
        /// <summary>
        /// 累计行线条样式,参考枚举类型TS.Win.UIControl.SumLineStyle<see cref="ZalveZa.UIControl.SumLineStyle"/>
        /// </summary>
        public int DGSumLineStyle;
        /// <summary>
        /// 禁止快速过滤列配置
        /// </summary>
        public int DGForbidQuickFilter;
        /// <summary>
        /// 是否启用快速过滤列
        /// </summary>
        public bool DGColumnQuickFilterEnabled;
        /// <summary>
        /// 列表是否启用分页
        /// </summary>
        public int QueryNeedPaging;

        /// <summary>
        /// 重构一版，将这个与PageSolution一样作为Query的附加部分(插件化可以免重构)
        /// </summary>
        public PluginQuery PluginQuery;

        /// <summary>
        /// Every argument is positional and there are many of the same type, so swapping two bools
        /// or ints compiles silently; strDGRowSeqColumnName comes after iQueryNeedPaging here
        /// although its field is declared earlier.
        /// </summary>
        public IAdapterResultInitArgs(ZalveZa.Presentation.PresentationQuery presentation,
                    StringDict pageParms,
                    bool bIsPromptMode,
                    bool bIsMultiPromptMode,
                    bool bIsShowViewColumn,
                    bool bIsShowEditColumn,
                    string strPKey,
                    DataTable dtResultPrompt,
                    bool bAggregateRowToColumn,
                    int iBizObjID,
                    string strPageStatus,
                    string strParentPKeyField,
                    int iInsertSPType,
                    int iUpdateSPType,
                    int iDeleteSPType,
                    bool bDataGridAllowEmpty,
                    bool bDataGridAllowAdd,
                    bool bDataGridAllowDelete,
                    bool bDataGridAllowUpdate,
                    bool bDGAdd_VersionDone,
                    bool bDGDelete_VersionDone,
                    bool bDGUpdate_VersionDone,
                    bool bDGAdd_Approved,
                    bool bDGDelete_Approved,
                    bool bDGUpdate_Approved,
                    bool bDGAdd_Completed,
                    bool bDGDelete_Completed,
                    bool bDGUpdate_Completed,
                    bool bDGAdd_Canceled,
                    bool bDGDelete_Canceled,
                    bool bDGUpdate_Canceled,
                    string strDGInputValidateField,
                    int iDGSumLineStyle,
                    int iDGForbidQuickFilter,
                    bool bDGColumnQuickFilterEnabled,
                    int iQueryNeedPaging,
                    string strDGRowSeqColumnName,
                    PluginQuery pluginQuery)
        {
            this.Presentation = presentation;
            this.PageParms = pageParms;
            this.IsPromptMode = bIsPromptMode;
            this.IsMultiPromptMode = bIsMultiPromptMode;
            this.IsShowViewColumn = bIsShowViewColumn;
            this.IsShowEditColumn = bIsShowEditColumn;
            this.PKey = strPKey;
            this.ResultPromptConfig = dtResultPrompt;
            this.AggregateRowToColumn = bAggregateRowToColumn;
            this.BizObjID = iBizObjID;
            this.PageStatus = strPageStatus;
            this.ParentPKeyField = strParentPKeyField;
            this.InsertSPType = iInsertSPType;
            this.UpdateSPType = iUpdateSPType;
            this.DeleteSPType = iDeleteSPType;
            this.DataGridAllowEmpty = bDataGridAllowEmpty;
            this.DataGridAllowAdd = bDataGridAllowAdd;
            this.DataGridAllowDelete = bDataGridAllowDelete;
            this.DataGridAllowUpdate = bDataGridAllowUpdate;
            this.DGAdd_VersionDone = bDGAdd_VersionDone;
            this.DGDelete_VersionDone = bDGDelete_VersionDone;
            this.DGUpdate_VersionDone = bDGUpdate_VersionDone;
            this.DGAdd_Approved = bDGAdd_Approved;
            this.DGDelete_Approved = bDGDelete_Approved;
            this.DGUpdate_Approved = bDGUpdate_Approved;
            this.DGAdd_Completed = bDGAdd_Completed;
            this.DGDelete_Completed = bDGDelete_Completed;
            this.DGUpdate_Completed = bDGUpdate_Completed;
            this.DGAdd_Canceled = bDGAdd_Canceled;
            this.DGDelete_Canceled = bDGDelete_Canceled;
            this.DGUpdate_Canceled = bDGUpdate_Canceled;
            this.DGInputValidateField = strDGInputValidateField;
            // Assigned out of declaration order to match the parameter list; the order of these
            // assignments has no effect since none reads another field.
            this.DGRowSeqColumnName = strDGRowSeqColumnName;
            this.DGSumLineStyle = iDGSumLineStyle;
            this.DGForbidQuickFilter = iDGForbidQuickFilter;
            this.DGColumnQuickFilterEnabled = bDGColumnQuickFilterEnabled;
            this.QueryNeedPaging = iQueryNeedPaging;
            // May be null; nothing in the constructor requires a plugin query.
            this.PluginQuery = pluginQuery;
        }
    }
}
