/*
 * Builds the edit page's state from a page-parameter dictionary and exposes it to the UI. The
 * constructor parses the parameters, creates the ERPBizObjBase, picks the title and key values,
 * and registers a PluginEdit with the business object's plugin manager. Most read-only properties
 * forward to _BizObject with a default when it is null. The event accessors keep handlers in
 * private delegate fields. SetBillStatus4Display stores a status code, maps it to a display label
 * and raises BillStatus4DisplayChanged through OnBillStatus4DisplayChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BizObj;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using ZalveZa.Constants;
using CYSAREX.DWPUB.Contants;
using ZalveZa.ConfigData;
using FastReport;
using Convert = System.Convert;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 表示单据主界面编辑功能。
    /// </summary>
    public partial class PresentationEdit
    {

        /// <summary>
        /// Handlers are combined into and removed from the delegate field cuq, so several
        /// subscribers can attach. Removing a handler that was never added leaves cuq unchanged.
        /// </summary>
        public event ChildPresentationAddedEventHandler ChildPresentationAdded
        {
            add { cuq += value; }
            remove { cuq -= value; }
        }

        /// <summary>
        /// 单据显示状态发生改变时激发此事件。
        /// </summary>
        public event BillStatus4DisplayChangedEventHandler BillStatus4DisplayChanged
        {
            // cuv is the field that OnBillStatus4DisplayChanged invokes, so subscribers added here
            // receive every status change raised by SetBillStatus4Display.
            add { cuv += value; }
            remove { cuv -= value; }
        }

        public event PrintTimes4DisplayChangedEventHandler PrintTimes4DisplayChanged
        {
            // Handlers are kept in cuw; nothing in this part of the class invokes it.
            add { cuw += value; }
            remove { cuw -= value; }
        }

        public event UIPerformActionShowMsgEventHandler UIPerformActionShowMsg
        {
            // Handlers are kept in cux; nothing in this part of the class invokes it.
            add { cux += value; }
            remove { cux -= value; }
        }

        /// <summary>
        /// 显示现有单据状态。
        /// </summary>
        private string ApproveActionText
        {
            get
            {
                // The Tag replaces the default only when AdapterButton is an AdapterButtonBase
                // whose AdapterName is "AdapterExist". The string cast throws if Tag holds a
                // non-string, and a null Tag returns null.
                if (AdapterButton != null)
                    if (AdapterButton is ZalveZa.Adapter.AdapterButtonBase)
                        if ((AdapterButton as ZalveZa.Adapter.AdapterButtonBase).AdapterName == "AdapterExist")
                        {
                            return (string)(AdapterButton as ZalveZa.Adapter.AdapterButtonBase).Tag;
                        }
               return "Approve";
            }
        }

        /// <summary>
        /// 显示现有单据状态。
        /// </summary>
        private string UnApproveActionText
        {
            get
            {
                // The check is the same as in ApproveActionText, so in the "AdapterExist" case
                // both properties return the same Tag. Only the fallback text differs.
                if (AdapterButton != null)
                    if (AdapterButton is ZalveZa.Adapter.AdapterButtonBase)
                        if ((AdapterButton as ZalveZa.Adapter.AdapterButtonBase).AdapterName == "AdapterExist")
                        {
                            return (string)(AdapterButton as ZalveZa.Adapter.AdapterButtonBase).Tag;
                        }

                return "UnApprove";
                
            }
        }

        /// <summary>
        /// 获取单据编辑界面的构造函数。
        /// </summary>
        /// <param name="pageParms">用于传递查询参数的字典。</param>
        public PresentationEdit(StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
        {
            int bizObjID;
            string pageTitle;
            string pkeyValueSeq;

            // These are defaults used before parsing. ctv of -1 stands when no _PKeyValueSeqIndex
            // is given, and cua of true makes NeedLock default to true.
            cts = "";
            ctt = "";
            ctv = -1;
            ctw = "";
            cua = true;
            cut = "";

            cuy = new Dictionary<int, DataView>();
            cuz = new Dictionary<int, DataView>();
            cva = new Dictionary<int, DataView>();
            cvb = new Dictionary<int, DataView>();
            _Queries = new List<PresentationQuery>();
            _QueryAllDataDict = new Dictionary<PresentationQuery, QueryResultInfo>();

            // The dictionary is stored before any PageParms lookup below.
            ctq = pageParms;

            // _BizObjID is required. A non-numeric value makes Int32.Parse throw, and the page is
            // not constructed.
            bizObjID = Int32.Parse(pageParms["_BizObjID"]);

            //生成业务对象
            _BizObject = new ERPBizObjBase(bizObjID);

            //初始化显示页面主题
            pageTitle = "";
            // An explicit _PageTitle wins over the business object's title. Writing ctw directly,
            // rather than through PageTitle, raises no UISetPageTitle event during construction.
            if (PageParms.ContainsKey("_PageTitle") == true)
            {
                pageTitle = PageParms["_PageTitle"];
            }
            else
            {
                pageTitle = _BizObject.BizObjTitle;
            }
            ctw = pageTitle;

            // cts holds the primary-key name from the business object, while ctt holds its value
            // from the parameters.
            cts = _BizObject.PKey;

            if (PageParms.ContainsKey("_PKeyValue") == true)
            {
                ctt = PageParms["_PKeyValue"].ToString().Trim();
            }

            if (PageParms.ContainsKey("_PKeyValueSeq") == true)
            {
                pkeyValueSeq = PageParms["_PKeyValueSeq"].ToString().Trim();
                // Trim only strips the ends, so "12, 15,20" gives {"12"," 15","20"} with the inner
                // space kept. An empty value gives one empty entry.
                ctu = pkeyValueSeq.Split(',');
            }

            // This uses Int32.Parse, which throws on a bad value. _MenuType below uses TryParse,
            // which sets cud to 0 on failure instead of throwing.
            if (PageParms.ContainsKey("_PKeyValueSeqIndex") == true)
                ctv = Int32.Parse(PageParms["_PKeyValueSeqIndex"]);

            if (pageParms.ContainsKey("_MenuType"))
                int.TryParse(pageParms["_MenuType"], out cud);

            //提取上级模块功能参数
            if (cud == (int)ZalveZa.Constants.EnumMenuTypeConstant.PresentationEdit)
            {
                if (pageParms.ContainsKey("_MenuID") == true)
                {
                    int intMenuID;
                    if (int.TryParse(pageParms["_MenuID"], out intMenuID) == true)
                    {
                        cuc = intMenuID;
                    }
                }
            }

            //PluginEditInstance
            _Plugin = new ZalveZa.Plugin.PluginEdit(this,controls);

            _BizObject.GetPluginManager(false).Register(_Plugin);
        }


        /// <summary>
        /// 在表单主键改变的时候应该调用的方法，为了及时刷新相关的附件按照表单主键显示或者查询，并且把改变的结果传播到表单打印、邮件等各种业务功能中使用
        /// </summary>
        /// <param name="strPKeyValue"></param>
        protected void UpdatePKeyValue(string strPKeyValue)
        {
            //从StringDict中获取的页面参数，也应该跟随一起修改
            ctt = PageParms["_PKeyValue"] = strPKeyValue;

            //加入附件的处理
            UpdateAttachRecordDataRow();

        }


        public ZalveZa.Plugin.PluginEdit PluginEdit
        {
            // Returns the single PluginEdit instance created in the constructor.
            get { return _Plugin; }
        }

        /// <summary>
        /// 获取或设置是否锁定。
        /// </summary>
        public bool NeedLock
        {
            get
            {
                // Backed by cua, which the constructor sets to true.
                return cua;
            }
            set 
            { 
                cua = value; 
            }
        }

        /// <summary>
        /// 获取打印控件是否可以用于打印当前显示内容。
        /// </summary>
        private bool PrintControl
        {
            get
            {
                // Reads _BizObject.PrintControl on every access with no caching. SetPrintControl
                // only reads the value and changes nothing.
                return SetPrintControl();
            }
        }
               

        private bool SetPrintControl()
        {
            return _BizObject.PrintControl;
        }
        
        /// <summary>
        /// 获取业务对象关联的功能菜单所在的Menutree中的上一级"接单"菜单
        /// </summary>
        /// <returns>上一级费用单菜单的ID</returns>
        private int GetParentBizObjClsID()
        {
            //获取ParentBizObjID
            if (PageParms.ContainsKey("_ParentBizObjID") == true)
                return Int32.Parse(PageParms["_ParentBizObjID"]);
            else
                return 0;
        }

        public string PageTitle
        {
            get { return ctw; }
            set
            {
                // UISetPageTitle is raised only when the title actually changes, so assigning the
                // current title is silent.
                if (ctw != value)
                {
                    ctw = value;

                    OnUISetPageTitle(value);
                }
            }
        }

        /// <summary>
        /// 获取单据对应的编号。
        /// </summary>
        protected internal long BDBillNo
        {
            get
            {
                return cty;
            }
        }


        /// <summary>
        /// 获取单据编辑界面是否需要显示状态。
        /// </summary>
        private bool PageNeedShowStatus
        {
            get
            {
                // Returns false when no business object exists, rather than throwing.
                if (_BizObject == null)
                    return false;

                return _BizObject.PageNeedShowStatus;
            }
        }

        /// <summary>
        /// 获取所属的单据类型ID。
        /// </summary>
        /// <returns></returns>
        public int BDBillClassID
        {
            get
            {
                // Returns 0 when no business object exists.
                if (_BizObject != null)
                    return _BizObject.BDBillClassID;
                else
                    return 0;

            }
        }

        /// <summary>
        /// 获取单据是否采用审核流程。
        /// </summary>
        /// <returns></returns>
        public virtual bool BillApproveInUse
        {
            get
            {
                // Virtual, so a derived page can override whether the approval flow applies.
                // Returns false without a business object.
                if (_BizObject == null)
                    return false;

                return _BizObject.BillApproveInUse;
            }
        }

        /// <summary>
        /// 获取单据可审核到的最大步数
        /// </summary>
        /// <returns></returns>
        public int BillApproveStepCount
        {
            get
            {
                // Returns 0 without a business object.
                if (_BizObject == null)
                    return 0;

                return _BizObject.BillApproveStepCount;
            }
        }

        /// <summary>
        /// 获取用户当前已经审核到第几步。
        /// </summary>
        /// <returns></returns>
        public int UserCurrentApproveStep
        {
            get
            {
                return cvc;
            }
        }

        /// <summary>
        /// 获取用户当前已经未审核到第几步。
        /// </summary>
        /// <returns></returns>
        public int UserCurrentUnApproveStep
        {
            get
            {
                return cvd;
            }
        }

        /// <summary>
        /// 获取或设置当前数据源是否脏。
        /// </summary>
        public bool IsDataDirty
        {
            get
            {
                // The flag is only stored. Nothing in this part of the class reacts when it is
                // set.
                return ctx;
            }
            set
            {
                ctx = value;
            }
        }

        /// <summary>
        /// 当页面标题发生改变时激发此事件。
        /// </summary>
        /// <param name="title"></param>
        private void OnUISetPageTitle(String title)
        {
            // The null check skips the call when no handler is attached.
            if (UISetPageTitle != null)
                UISetPageTitle(this, title);
        }


        /// <summary>
        /// 获取或设置编辑页面的状态。
        /// </summary>
        public string EditPageStatus
        {
            get
            {
                string strResult;

                // Defaults to "_Add" when the parameters hold no _PageStatus. The setter writes
                // into the same dictionary, so later reads see the new value.
                strResult = "_Add";
                if (PageParms.ContainsKey("_PageStatus") == true)
                    strResult = PageParms["_PageStatus"];

                return strResult;
            }
            set
            {
                // Updates an existing key or adds a new one, so the setter never throws for a
                // missing key.
                if (PageParms.ContainsKey("_PageStatus") == true)
                    PageParms["_PageStatus"] = value;
                else
                    PageParms.Add("_PageStatus", value);
            }
        }

        /// <summary>
        /// 获取或设置用于显示的单据状态。
        /// </summary>
        public string BillStatus4Display
        {
            get
            {
                return cut;
            }
        }

        /// <summary>
        /// 设置单据的显示状态。
        /// </summary>
        /// <param name="p_BillStatus4Display"></param>
        private void SetBillStatus4Display(string p_BillStatus4Display)
        {
            string strBillStatus4Diap;

            // cut is updated before the PageNeedShowStatus check, so BillStatus4Display reflects
            // the new code even when no event follows.
            if (String.Equals(this.cut, p_BillStatus4Display) == false)
                this.cut = p_BillStatus4Display;

            // Pages that do not show status store the code but raise nothing.
            if (PageNeedShowStatus == false)
                return;

            BillStatus4DisplayChangedEventArgs eBillStatus;

            // "_Add", "_Edit" and any unrecognised code get an empty label. "_Approved",
            // "_VersionDone", "_Completed" and "_Canceled" each get their own label; for example
            // "_Canceled" yields the label assigned in its branch.
            if (String.Equals(this.cut, "_Add"))
            {
                strBillStatus4Diap = "";
            }
            else if (String.Equals(this.cut, "_Edit"))
            {
                strBillStatus4Diap = "";
            }

            else if (String.Equals(this.cut, "_Approved"))
            {
                strBillStatus4Diap = "审核";
                
            }

            else if (String.Equals(this.cut, "_VersionDone"))
            {
                strBillStatus4Diap = "提交";
            }

            else if (String.Equals(this.cut, "_Completed"))
            {
                strBillStatus4Diap = "结单";
            }

            else if (String.Equals(this.cut, "_Canceled"))
            {
                strBillStatus4Diap = "作废";
            }

            else
            {
                strBillStatus4Diap = "";
            }

            // The arguments carry the raw code, the current EditPageStatus read from the
            // parameters, and the display label.
            eBillStatus = new BillStatus4DisplayChangedEventArgs(BillStatus4Display, this.EditPageStatus, strBillStatus4Diap);

            // The event is raised even when the code equals the previous one, as long as the page
            // shows status.
            OnBillStatus4DisplayChanged(eBillStatus);
        }

        /// <summary>
        /// 单据显示状态发生改变时激发此事件。
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBillStatus4DisplayChanged(BillStatus4DisplayChangedEventArgs e)
        {
            // cuv is null when no handler is attached, so the check prevents a
            // NullReferenceException.
            if (cuv != null)
                cuv(this, e);
        }
    }
}
