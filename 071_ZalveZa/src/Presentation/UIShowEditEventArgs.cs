/*
 * Bundles what is needed to open a page: an object number, a page type, a parameter dictionary, a
 * status string, a tag, the page interface and a dialog flag, all supplied at construction.
 * Afterwards only ShowInDialog and Handled can change. Handled starts false and has a public
 * setter, so whoever deals with the request can mark it as done.
 */
using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 用于新建、修改、查看字典编辑页面的Event参数
    /// 含有BizObj
    /// </summary>
    public class UIShowEditEventArgs
    {
        /// <summary>
        /// Stores every argument exactly as given with no checks, so nulls for pageParms,
        /// pageStatus, tag or iEditPage pass straight through to the getters; Handled is not a
        /// parameter and starts false.
        /// </summary>
        public UIShowEditEventArgs(int bizObjID, int pageType, StringDict pageParms, 
            string pageStatus, object tag, IPageApp iEditPage, bool bShowInDialog)
        {
            _bizObjID = bizObjID;
            _pageType = pageType;
            this._pageParms = pageParms;
            _pageStatus = pageStatus;
            _tag = tag;
            _editPage = iEditPage;
            _showInDialog = bShowInDialog;
        }

        /// <summary>
        /// 打开页面的窗体顶端计算的参数集合
        /// </summary>
        public StringDict PageParms
        {
            get
            {
                return _pageParms;
            }
        }
        /// <summary>
        /// Written only by the constructor; the getter returns this same reference.
        /// </summary>
        private StringDict _pageParms;

        /// <summary>
        /// 单据对象的编号
        /// </summary>
        public int BizObjID
        {
            get
            {
                return _bizObjID;
            }
        }
        private int _bizObjID;
        /// <summary>
        /// 页面的状态
        /// </summary>
        public string PageStatus
        {
            get
            {
                return _pageStatus;
            }
        }
        private string _pageStatus;
        /// <summary>
        /// Page类型
        /// </summary>
        public int PageType
        {
            get
            {
                return _pageType;
            }
        }
        private int _pageType;
        /// <summary>
        /// 窗体标识 
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }
        }
        /// <summary>
        /// Typed as object, so its meaning depends on whoever builds and reads the arguments.
        /// </summary>
        private object _tag;
        /// <summary>
        /// 在弹出式对话框中显示
        /// </summary>
        public bool ShowInDialog
        {
            get
            {
                return _showInDialog;
            }
            // Besides Handled, this is the only value that can change after construction.
            set
            {
                _showInDialog = value;
            }
        }
        private bool _showInDialog; 

        /// <summary>
        /// 代表当前应用的接口类型变量
        /// </summary>
        public IPageApp EditPage
        {
            get
            {
                return _editPage;
            }
        }
        private IPageApp _editPage;

        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            get
            {
                return _handled;
            }
            set
            {
                _handled = value;
            }
        }
        /// <summary>
        /// Defaults to false; nothing in this class sets it, so it changes only through the public
        /// setter.
        /// </summary>
        private bool _handled;
    }
}
