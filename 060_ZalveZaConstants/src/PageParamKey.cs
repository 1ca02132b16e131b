/*
 * Defines the string keys under which page parameters are passed between pages. Every value here
 * is distinct, so no two parameters share a key. Every key except fTVNCodeClassID begins with an
 * underscore. The hide and query-header flags use short two-letter keys. Because these are const,
 * compiled callers embed the values, so changing a key means rebuilding every assembly that uses
 * it.
 */
namespace ZalveZa.Constants
{
    /// <summary>
    /// 页面传参用到的各种字段名称
    /// </summary>
    public class PageParamKey
    {
        #region 通用
        /// <summary>
        /// QueryHeader编辑页里设置的主表BizObject为_parentBizObject
        /// </summary>
        public const string ParentBizObjID = "_ParentBizObjID";

        /// <summary>
        /// 需打开翻译起草界面的那个BizObjectID，比如EditPageForQueryHeader为true
        /// </summary>
        public const string BizObjID = "_BizObjID";

        /// <summary>
        /// Holds a single primary key value, unlike PKeyValueSeq, which carries several values
        /// joined by commas.
        /// </summary>
        public const string PKeyValue = "_PKeyValue";

        /// <summary>
        /// 一个ParentPKeyField对应多个PKeyValue值用逗号分隔，比如DataGrid多选
        /// </summary>
        public const string PKeyValueSeq = "_PKeyValueSeq";
        /// <summary>
        /// Its key is the PKeyValueSeq key with Index appended, so the two names must stay distinct
        /// when either one is edited.
        /// </summary>
        public const string PKeyValueSeqIndex = "_PKeyValueSeqIndex";
        /// <summary>
        /// PickBack强制要求写上，如果设置为__BizObjectKeyField__则自动读取主键
        /// </summary>
        public const string ParentPKeyField = "_ParentPKeyField";
        /// <summary>
        /// Pairs with ParentPKeyField, which names the parent key field that this value belongs to.
        /// </summary>
        public const string ParentPKeyValue = "_ParentPKeyValue";
        /// <summary>
        /// 树字段引用对应的CodeTreeViewClass的名称
        /// </summary>
        public const string fTVNCodeClassID = "fTVNCodeClassID";
        /// <summary>
        /// 传递Prompt的参数值Normal，Special，Multi
        /// </summary>
        public const string PromptMode = "_PromptMode";
        /// <summary>
        /// A key separate from PromptMode, whose documented values are Normal, Special and Multi.
        /// </summary>
        public const string MultiPromptMode = "_MultiPromptMode";
        /// <summary>
        /// Key for passing the title of the page.
        /// </summary>
        public const string PageTitle = "_PageTitle";
        /// <summary>
        /// 当弹出警示对话框时需要用到
        /// </summary>
        public const string FromAlarm = "_FromAlarm";
        /// <summary>
        /// 用于权限不足进入HttpErrorForward时记录
        /// </summary>
        public const string FromOperate = "_FromOperate";
        /// <summary>
        /// EditPageForQueryHeader=true表示要弹出编辑页来进行查询设置，而不是界面里直接设置。
        /// </summary>
        public const string EditPageForQueryHeader = "_QH";
        /// <summary>
        /// HidePreviewButton=true表示隐藏生成报表的Preview按钮，以便前面是单一PDA。
        /// </summary>
        public const string HidePreviewButton = "_HP";
        /// <summary>
        /// HideQueryButton=true表示隐藏查询条件界面的查询按钮，以便前面是多Tab界面。
        /// </summary>
        public const string HideQueryButton = "_HQ";
        /// <summary>
        /// HideAddButton=true表示隐藏结果界面的增加按钮，以便前面是多Tab界面。
        /// </summary>
        public const string HideAddButton = "_HA";
        /// <summary>
        /// HideQueryTabCloseButton=true表示隐藏查询条件界面的关闭按钮。
        /// </summary>
        public const string HideQueryTabCloseButton = "_HC";
        /// <summary>
        /// 于PromptText通过PromptMask输入到对话框后的值。
        /// </summary>
        public const string InputedText = "_InputedText";
        /// <summary>
        /// OpenFromEditorPopupAdd=true表示弹出编辑页来增加参考数据，而不是界面里直接设置。
        /// </summary>
        public const string OpenFromEditorPopupAdd = "_OpenFromEditorPopupAdd";
        /// <summary>
        /// The four keys below have no documented values, and they follow the same underscore
        /// naming as the keys above.
        /// </summary>
        public const string DesignMode = "_DesignMode";
        public const string MenuID = "_MenuID";
        public const string ModuleLog = "_ModuleLog";
        public const string OperationLog = "_OperationLog";
        #endregion
    }
}
