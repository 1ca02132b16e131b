/*
 * Backs the single-record maintenance screen: it exposes the record key, mode flags and page
 * parameters, connects the field and button adapters to configuration tables taken from the
 * business object, and keeps the red or blue bill state in step across the screen's query results.
 * Page parameters are read from the PageParms dictionary with key checks, so an absent key gives
 * an empty string or false. Each adapter init method returns at once when given the adapter it
 * already holds, which avoids re-running Init and re-subscribing events on that adapter. The entry
 * methods set EditPageStatus first, then call InitPageControlExternData with that status.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Data;
using ZalveZa.Constants;
using ZalveZa.IAdapter;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 单记录数据维护界面
    /// </summary>
    public partial class PresentationEdit
    {
        #region "属性"

        /// <summary>
        /// 打印次数变更事件
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void OnPrintTimes4DisplayChanged(PrintTimes4DisplayChangedEventArgs e)
        {
            // With no subscriber the call is a no-op; otherwise the cuw delegate is raised with
            // this page as sender.
            if (this.cuw != null)
            {
                this.cuw(this, e);
            }
        }

        /// <summary>
        /// 模式主键值(对_Add模式,固定传值为rebqtsGlobal.ClassAdd;对_Edit、_View模式,传值为业务对象主键字段内容)
        /// </summary>
        public String PKeyValue
        {
            // Returns ctt as stored; EnterAdd clears it to an empty string.
            get { return this.ctt; }
        }

        /// <summary>
        /// 业务对象主键字段名
        /// </summary>
        public String PKey
        {
            // Reads straight from _BizObject with no null guard, so it needs the business object
            // to be bound first.
            get { return this._BizObject.PKey; }
        }

        /// <summary>
        /// 业务对象主键字段内容
        /// </summary>
        public String RecordLogKeyFieldName
        {
            get { return this._BizObject.RecordLogKeyFieldName; }
        }

        /// <summary>
        /// 业务对象功能模式ID（NCode类型为操作类，值为：rebDWPUBConstants.rebintNCodeClassIDOfOperation）
        /// </summary>
        public int OperationNCodeClassID
        {
            get { return this.cub; }
            // The setter writes both cub and the business object's OperationNCodeClassID, keeping
            // the two in step; GetFieldControlData later reads this value.
            set
            {
                this.cub = value;
                this._BizObject.OperationNCodeClassID = value;
            }
        }

        /// <summary>
        /// Holds the adapter stored by AdapterButtonInit; IsRedBill checks it for null before use.
        /// </summary>
        public ZalveZa.IAdapter.IAdapterButton AdapterButton
        {
            get { return _AdapterButton; }
        }

        /// <summary>
        /// Holds the adapter stored by AdapterFieldInit.
        /// </summary>
        public ZalveZa.IAdapter.IAdapterField AdapterField
        {
            get { return _AdapterField; }
        }

        /// <summary>
        /// 操作主方法模块传值
        /// </summary>
        public string ParentPKeyField
        {
            get
            {
                // A missing key yields an empty string rather than a lookup exception, so callers
                // can test for "" to detect absence.
                if (!PageParms.ContainsKey("_ParentPKeyField"))
                {
                    return "";
                }
                else
                {
                    return PageParms["_ParentPKeyField"];
                }
            }
        }

        /// <summary>
        /// 操作主方法模块传值
        /// </summary>
        public string ParentPKeyValue
        {
            get
            {
                // Same pattern as ParentPKeyField: an absent "_ParentPKeyValue" key gives "".
                if (!PageParms.ContainsKey("_ParentPKeyValue"))
                {
                    return "";
                }
                else
                {
                    return PageParms["_ParentPKeyValue"];
                }
            }
        }

        /// <summary>
        /// 界面传值
        /// </summary>
        public StringDict PageParms { get { return ctq; } }

        /// <summary>
        /// 业务对象单据是否启动弹出模式
        /// </summary>
        public Boolean IsPromptMode
        {
            get
            {
                Boolean mblnIsMode;
                // An absent key means the mode is off.
                if (!PageParms.ContainsKey("_PromptMode"))
                {
                    mblnIsMode = false;
                    return mblnIsMode;
                }
                else
                {
                    // The text is parsed as an integer and any non-zero value turns the mode on,
                    // so "1" or "-1" give true and "0" gives false; non-numeric text makes
                    // int.Parse throw FormatException.
                    mblnIsMode = int.Parse(PageParms["_PromptMode"]) != 0;
                    return mblnIsMode;
                }
            }
        }

        /// <summary>
        /// 业务对象多单据时是否启动弹出模式
        /// </summary>
        public Boolean IsMultiPromptMode
        {
            get
            {
                Boolean mblnIsMode;
                if (!PageParms.ContainsKey("_MultiPromptMode"))
                {
                    mblnIsMode = false;
                    return mblnIsMode;
                }
                else
                {
                    // Same parsing rule as IsPromptMode, applied to "_MultiPromptMode".
                    mblnIsMode = int.Parse(PageParms["_MultiPromptMode"]) != 0;
                    return mblnIsMode;
                }
            }
        }

        /// <summary>
        /// 业务对象ID值
        /// </summary>
        public int BizObjID
        {
            get { return this._BizObject.BizObjID; }
        }

        /// <summary>
        /// 业务对象
        /// </summary>
        internal ERPBizObjBase ERPBizObj
        {
            get { return this._BizObject; }
        }

        /// <summary>
        /// 业务对象是否存在子业务对象
        /// </summary>
        public Boolean HasChildBizObj
        {
            get
            {
                // Returns false instead of throwing while no business object is bound.
                if (this._BizObject == null)
                {
                    return false;
                }

                return this._BizObject.HasChildBizObj;
            }
        }

        /// <summary>
        /// 业务对象是否存在红单据
        /// </summary>
        public Boolean HasRedBill
        {
            get
            {
                if (this._BizObject == null)
                {
                    return false;
                }

                return this._BizObject.HasRedBill;
            }
        }

        /// <summary>
        /// 当前记录是红单
        /// </summary>
        public bool IsRedBill
        {
            get
            {
                // Short-circuits to false when there is no button adapter, so the record counts as
                // blue; otherwise the checked state of the "BillRed" button decides.
                return (this.AdapterButton) != null && this.AdapterButton.GetButtonChecked("BillRed");
            }
        }

        #endregion "属性"

        #region "事件"
        /// <summary>
        /// 打开新界面事件函数
        /// </summary>
        /// <param name="e"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnOpenField(UIOpenFieldEventArgs e)
        {
            // The plugin is given the first chance to handle the request.
            if (this._Plugin != null)
            {
                this._Plugin.Advance.OnRegisterField(e);
            }
            // A Result set by the plugin ends handling here, so UIOpenField subscribers never see
            // that request.
            if (e.Result != null)
            {
                return;
            }
            if (this.UIOpenField != null)
            {
                this.UIOpenField(this, e);
            }
        }

        /// <summary>
        /// 适配器FIELD初始化
        /// </summary>
        /// <param name="e"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AdapterFieldInit(ZalveZa.IAdapter.IAdapterField e)
        {
            // Passing the adapter already held skips the config lookups and a second Init.
            if ((this._AdapterField == e))
            {
                return;
            }

            DataTable mBizMTGroup = (DataTable)this._BizObject.GetBizMTDataSource("_BizMTGroup");
            DataTable mBizMaintenance;
            // The maintenance table is also cached in cur, keyed by cuc.
            this.cur = mBizMaintenance = this._BizObject.GetConfigTable("_BizMaintenance", this.cuc);
            //业务对象回调焦点域Edit模式
            DataTable mPromptFieldRelation = (DataTable)this._BizObject.GetBizMTDataSource("_PromptFieldRelation4Edit");
            // The adapter is stored before Init so that code reached during Init sees this page's
            // current adapter.
            this._AdapterField = e;
            this._AdapterField.Init(new IAdapterFieldInitArgs(this, mBizMTGroup, mBizMaintenance, mPromptFieldRelation, this.cts, EditPageStatus, PageParms, this._Plugin));
            // Editors are created only after Init has received the group, maintenance and
            // prompt-relation tables.
            this._AdapterField.CreateEditorAuto();
        }

        /// <summary>
        /// 编辑界面的单据编辑模式配置表内容
        /// </summary>
        /// <returns></returns>
        private DataTable GetBizMTButtonConfigTable()
        {
            return this._BizObject.GetConfigTable("_BizMTButton", this.cuc);//主方法Button按钮数据源
        }

        /// <summary>
        /// 编辑界面的单据编辑模式配置表内容
        /// </summary>
        /// <returns></returns>
        private DataView GetBizRTFilterConfigTable()
        {
            // The cuc-specific filter is used only when cud is 2 and cuc has a value; in every
            // other case the default filter is returned.
            if (this.cud == 2 && this.cuc.HasValue)
            {
                return this._BizObject.GetBizReportTemplateFilter(this.cuc.Value);
            }

            return this._BizObject.GetBizReportTemplateFilter();
        }

        private DataView GetBizRTFilterCompactTable()
        {
            // Static lookup keyed by cts, ctt and the business object's code.
            return ERPBizObjBase.GetBizReportTemplateFilterDataForCompact(this.cts, this.ctt, this._BizObject.BizObjCode);
        }

        /// <summary>
        /// 获取界面控件数据源
        /// </summary>
        /// <returns></returns>
        internal protected virtual DataTable GetFieldControlData()
        {
            DataTable dt;
            // The enum values come from the operation class ID read through OperationNCodeClassID,
            // with false passed as the second argument.
            dt = this._BizObject.GetFieldEnumValue(OperationNCodeClassID, false);
            return dt;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnOpenButton(UIOpenButtonEventArgs e)
        {
            if (this._Plugin != null)
            {
                this._Plugin.Advance.OnRegisterButton(e);
            }
            if (e.Result != null)
            {
                return;
            }
            if (this.UIOpenButton != null)
            {
                this.UIOpenButton(this, e);
            }
        }

        /// <summary>
        /// 适配器Button初始化
        /// </summary>
        /// <param name="e"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AdapterButtonInit(ZalveZa.IAdapter.IAdapterButton e)
        {
            // Same guard as AdapterFieldInit; it also keeps ButtonClick and CheckedChanged from
            // being subscribed twice on one adapter.
            if (this._AdapterButton == e) return;
            DataTable mBizMTGroup = this.GetBizMTButtonConfigTable();
            DataView mBizRTFilter;
            // The filter view is kept in cus as well as being passed to Init.
            this.cus = mBizRTFilter = GetBizRTFilterConfigTable();
            // The compact filter argument is passed as null.
            DataView mBizRTFilterCompact = null;
            DataTable mBizCover = ERPBizObjBase.GetBizCoverTable(this._BizObject.BizObjID, false);
            this._AdapterButton = e;
            // Init receives the page status, prompt mode, page parameters, cover table and
            // approval step settings in one argument object.
            this._AdapterButton.Init(new IAdapterButtonInitArgs(this.BizObjID, this, /*主方法Button按钮数据源*/mBizMTGroup, /*主方法过滤设置按钮 数据源*/mBizRTFilter, mBizRTFilterCompact, false, this.HasChildBizObj, this.EditPageStatus, this.IsPromptMode, this.PageParms, mBizCover, UserCurrentApproveStep, UserCurrentUnApproveStep, this.BillApproveInUse, BillApproveStepCount, this._BizObject.ListUserApproveStepSettiing));
            // Buttons are built for the current EditPageStatus only after Init has its data
            // sources.
            this._AdapterButton.CreateButtonAuto(this.EditPageStatus);
            // ButtonClick routes to the action dispatcher; CheckedChanged syncs the red or blue
            // state when a bill colour button is checked.
            this._AdapterButton.ButtonClick += new System.EventHandler(AdapterButtonClick);
            this._AdapterButton.CheckedChanged += new System.EventHandler(AdapterButtonClickRedAndBlue);
        }

        /// <summary>
        /// 适配器Button点击
        /// </summary>
        private void AdapterButtonClick(object sender, EventArgs e)
        {
            // Senders that are not IERPButton are ignored; for the rest, the button's Name and
            // Text are passed to UIPerformActionShow.
            ZalveZa.BaseType.IERPButton erpButton = sender as ZalveZa.BaseType.IERPButton;

            if (erpButton != null)
            {
                UIPerformActionShow(erpButton.Name, erpButton.Text);
            }
        }

        /// <summary>
        /// 适配器 红字 蓝字 单据按钮点击
        /// </summary>
        private void AdapterButtonClickRedAndBlue(object sender, EventArgs e)
        {
            ZalveZa.BaseType.IERPButton erpButton = sender as ZalveZa.BaseType.IERPButton;
            if (erpButton == null)
            {
                return;
            }

            string buttonName = erpButton.Name;
            // Only the two bill colour buttons go on; check changes on any other button are
            // ignored here.
            if (buttonName != "BillBlue" && buttonName != "BillRed")
            {
                return;
            }

            // Read after the check change, so it reflects the new state of the "BillRed" button.
            bool isredbill = this.IsRedBill;

            // The flag is written into the master row only when that row exists and has an
            // IsRedBill column.
            if (MTRecordDR != null && MTRecordDR.Table.Columns.Contains("IsRedBill"))
            {
                MTRecordDR["IsRedBill"] = isredbill;
            }

            int m = 0;
            // Every query result gets the new colour style; entries with a null AdapterResult are
            // skipped.
            while (m < this._Queries.Count)
            {
                IAdapterResult r = this._Queries[m].AdapterResult;
                if (r != null)
                {
                    r.ChangeBlueRedStyle(isredbill);
                    // In add mode the bill rows are also refreshed; in edit or view mode only the
                    // style changes.
                    if (EditPageStatus == "_Add")
                    {
                        r.RefreshBillRows();
                    }
                }
                ++m;
            }
        }

        /// <summary>
        /// 只是切换蓝字，不调整隐藏按钮
        /// </summary>
        private void IsRedBillBlue()
        {
            // Reapplies the colour style to every non-null query result without writing MTRecordDR
            // or refreshing rows.
            bool isRed = IsRedBill;
            int m = 0;
            while (true)
            {
                // The loop ends only here, once m reaches the query count.
                if (m >= this._Queries.Count) return;
                var r = this._Queries[m].AdapterResult;
                if (r == null)
                {
                    ++m;
                    continue;
                }
                r.ChangeBlueRedStyle(isRed);
                ++m;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataRow GetReportTemplateAllInfo(int reportTemplateID)
        {
            int iRowsAffectedWJ = 0;
            enDataProxyError mintDataProxyReturnFlag = enDataProxyError.None;
            String mstrErrInfo = "";
            int mintReturn = 0;
            DataView mdtRtn;

            // DirectQuery returns its row count, error flag, message and return code through the
            // ref arguments.
            mdtRtn = WSSynCaller.DirectQuery(string.Format("select * from BDReportTemplate where ReportTemplateID={0}", reportTemplateID), "", ref iRowsAffectedWJ, ref mintDataProxyReturnFlag, ref mstrErrInfo, ref mintReturn);
            // Hands those outputs to ParseDBReturn before the result is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRowsAffectedWJ, mintDataProxyReturnFlag, mstrErrInfo);

            // No matching template yields null rather than an empty row.
            if (mdtRtn == null || mdtRtn.Count <= 0)
            {
                return null;
            }

            // Only the first matching row is returned.
            return mdtRtn[0].Row;
        }
        /// <summary>
        /// SBReportTemplateUserRight
        /// </summary>
        /// <returns>是否有权限使用</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Boolean GetReportTemplateAllInfoForUserRight(int reportTemplateID)
        {
            Boolean flag = false;
            int iRowsAffectedWJ = 0;
            enDataProxyError mintDataProxyReturnFlag = enDataProxyError.None;
            String mstrErrInfo = "";
            int mintReturn = 0;

            /**
             * 供应商就看【供应商用户模板权限配置】 即 BDSupplierUserReportTemplate
             */
            DataView rtn = WSSynCaller.DirectQuery(
                string.Format(@"
select	srt.IsHasRight
from	SBUser u 
	left join BDSupplierUserReportTemplate srt on
		srt.SupplierUserID = u.UserID and srt.ReportTemplateID = {0}
where   u.UserID = {1} and u.SupplierNCodeID is not null
",
          reportTemplateID,
          this.ERPBizObj.myoY.Context.User
            ), string.Empty, ref iRowsAffectedWJ, ref mintDataProxyReturnFlag, ref mstrErrInfo, ref mintReturn);
            // The outputs are passed to ParseDBReturn before rtn is inspected.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRowsAffectedWJ, mintDataProxyReturnFlag, mstrErrInfo);
            /* 没记录 ，说明无用户权限过滤设置*/
            if (rtn != null && rtn.Count > 0)
            {
                // The WHERE clause keeps only the current user, and only when that user has a
                // SupplierNCodeID. A supplier user with no template row still gets one row,
                // because of the left join, and its NULL IsHasRight becomes false. A user without
                // a supplier ID gets no rows and falls to true below.
                if (rtn[0]["IsHasRight"] == DBNull.Value)
                {
                    flag = false;
                }
                else
                {
                    // A stored value decides directly, so a true IsHasRight grants use of the
                    // template.
                    flag = Convert.ToBoolean(rtn[0]["IsHasRight"]);
                }
            }
            else
            {
                // No row means no supplier rights setting applies to this user, so use is allowed.
                flag = true;
            }
            return flag;
        }
        #endregion "事件"

        #region "主方法"

        #region "界面事件函数"
        /// <summary>
        /// 操作按钮隐藏关闭
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void HiddenCloseButton()
        {
            // False hides the close button; ShowCloseButton sets true to show it.
            this._AdapterButton.CloseButtonVisible = false;
        }

        /// <summary>
        /// 操作按钮显示关闭
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ShowCloseButton()
        {
            // True shows the close button again.
            this._AdapterButton.CloseButtonVisible = true;
        }

        /// <summary>
        /// 初始化列模式（单记录界面初始化）
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected internal void EnterEdit()
        {
            /*初始化界面Text文本框数据内容*/
            InitPageControlExternData(EditPageStatus);
        }

        /// <summary>
        /// 初始化列模式（单记录界面初始化）
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected internal void ChangePageStatusToEdit()
        {
            // The status must be set before InitPageControlExternData, which receives it as its
            // argument.
            this.EditPageStatus = "_Edit";
            /*初始化界面Text文本框数据内容*/
            InitPageControlExternData(EditPageStatus);
        }

        /// <summary>
        /// 初始化列模式（单记录界面初始化）
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected internal void EnterView()
        {
            // Switches to read-only view status before reinitialising the controls.
            this.EditPageStatus = "_View";
            /*初始化界面Text文本框数据内容*/
            InitPageControlExternData(EditPageStatus);
        }

        /// <summary>
        /// 程序入口
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected internal void EnterAdd()
        {
            this.EditPageStatus = "_Add";
            // The key value is cleared because a new record has no key yet.
            this.ctt = "";
            // The main form is built before control data is initialised for add mode.
            CreateMainForm();

            this.InitPageControlExternData(EditPageStatus);
            OnUISetPageTitle(PageTitle);
            // The displayed print count is reset to 0 for the new record.
            OnPrintTimes4DisplayChanged(new PrintTimes4DisplayChangedEventArgs(0));
        }

        /// <summary>
        /// 编辑界面入口函数
        /// </summary>
        /// <param name="strPKeyValue">S主键值</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void EditRecord(string strPKeyValue)
        {
            // Defaults to a non-navigation edit, which gives "_Edit" status.
            this.EditRecord(strPKeyValue, false);
        }

        /// <summary>
        /// 编辑界面入口函数
        /// </summary>
        /// <param name="strPKeyValue">S主键值</param>
        /// <param name="b4Navigate">是否是导航跳转</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void EditRecord(string strPKeyValue, Boolean b4Navigate)
        {
            UpdatePKeyValue(strPKeyValue);
            // Navigation opens the record read-only; for example EditRecord("42", true) sets
            // "_View" and calls RefreshButtonsStatus(false).
            if (b4Navigate) EditPageStatus = "_View";
            else EditPageStatus = "_Edit";

            InitPageControlExternData(EditPageStatus);
            // The argument is the inverse of b4Navigate, so a direct edit passes true.
            RefreshButtonsStatus(!b4Navigate);

            if (HasChildBizObj)
            {
                // Child screens reload only when the business object has child objects.
                foreach (var child in PresentationChildren) child.RefreshData();
            }
            // EnterEdit runs InitPageControlExternData again with the status chosen above.
            this.EnterEdit();
        }

        /// <summary>
        /// 编辑界面入口函数
        /// </summary>
        /// <param name="drRecord">DataRow记录</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void EditRecord(DataRow drRecord)
        {
            // Goes through RefreshRecord with false rather than the key-based path above.
            this.RefreshRecord(drRecord, false);
        }
        #endregion "界面事件函数"
        #endregion "主方法"
    }
}
