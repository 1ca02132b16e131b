/*
 * Builds the search criteria for an inventory in/out summary query and sets up the criteria
 * editors. After the base creates the editors, OnEditorCreated looks each one up by name into the
 * fields below. It also attaches filters to the item and material-series lookup prompts, and links
 * the summary-basis list to the visibility of the level range editors. PrepareCriteria reads those
 * fields and checks the level range for the chosen basis. It then asks the server for the period's
 * start and end dates and adds a date condition to the grid criteria. Finally it rewrites the
 * grouping and aggregation settings in CriteriaConfigTable for each result field. OnEditorCreated
 * must run first, because every other member depends on the editor fields it assigns.
 */
using System;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.Base;
using ZalveZa.Presentation;
using System.Data;

namespace ZalveZa.IM.Adapter
    {
    /// <summary>
    /// Criteria adapter that extends the item-attribute query criteria with period, warehouse and
    /// item ranges, a summary basis, and several display switches that decide which fields group or
    /// sum in the result.
    /// </summary>
    public class ItemInOutCollectionNew_Criteria : ItemAttribQueryPage_Criteria
        {
        /// <summary>
        /// Only forwards the creator arguments to the base; the editor fields stay null until
        /// OnEditorCreated assigns them.
        /// </summary>
        public ItemInOutCollectionNew_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region 属性定义
        /// <summary>
        /// 商品科目级次
        /// </summary>
        internal ITSEditor lstItemNCodeLevel;
        /// <summary>
        /// 仓库科目级次
        /// </summary>
        internal ITSEditor lstWarehouseNCodeLevel;
        /// <summary>
        /// 业务期间
        /// </summary>
        internal ITSEditor lstFiscalPeriod;
        /// <summary>
        /// 业务年度
        /// </summary>
        internal ITSEditor lstFiscalYear;
        /// <summary>
        /// 商品科目级次至
        /// </summary>
        internal ITSEditor lstItemNCodeLevelTo;
        /// <summary>
        /// 仓库科目级次至
        /// </summary>
        internal ITSEditor lstWarehouseNCodeLevelTo;
        /// <summary>
        /// 业务期间至
        /// </summary>
        internal ITSEditor lstFiscalPeriodTo;
        /// <summary>
        /// 业务年度至
        /// </summary>
        internal ITSEditor lstFiscalYearTo;
        /// <summary>
        /// 汇总依据
        /// </summary>
        internal ITSEditor lstCollectionGist;
        /// <summary>
        /// 物料系列
        /// </summary>
        internal ITSEditor lstMeterialSeriesNCodeID;
        // 仓库编码
        internal ITSEditor lstWarehouseNCode;
        // 仓库编码至
        internal ITSEditor lstWarehouseNCodeTo;
        // 物料编码
        internal ITSEditor lstItemNCode;
        // 物料编码至
        internal ITSEditor lstItemNCodeTo;
        /// <summary>
        /// 仅显示汇总
        /// </summary>
        internal ITSEditor lstOnlyShowCollection;
        /// <summary>
        /// 条件配置视图
        /// </summary>
        private DataView dvwCriteriaConfig;

        /// <summary>
        /// Returns false when the warehouse code editor was not found; otherwise returns true if
        /// either the from box or the to box holds text, e.g. from "" and to "W01" gives true, and
        /// both empty gives false.
        /// </summary>
        internal bool WarehouseNCodeSpecified
            {
            get
                {
                if (lstWarehouseNCode == null)
                    {
                    return false;
                    }
                return lstWarehouseNCode.Text != "" || lstWarehouseNCodeTo.Text != "";
                }
            }
        /// <summary>
        /// 出库比对明细账计算方式
        /// </summary>
        internal ITSEditor lstIMBookDivideAttribute;
        /// <summary>
        /// Snapshot of the attribute-split switch, taken inside PrepareCriteria and used there to
        /// choose which ItemAttrib fields group; the property below reads the editor live instead.
        /// </summary>
        bool bIMBookDivideAttribute;

        /// <summary>
        /// Defaults to true when the page has no such editor, the same default PrepareCriteria uses
        /// for its snapshot.
        /// </summary>
        internal bool IMBookDivideAttribute
            {
            get
                {
                return ((lstIMBookDivideAttribute == null) ? true : lstIMBookDivideAttribute.Checked);
                }
            }
        /// <summary>
        /// 批次管理当月记法
        /// </summary>
        internal ITSEditor lstIMBookDivideBatch;
        /// <summary>
        /// Snapshot of the batch switch, refreshed by PrepareCriteria before it decides whether
        /// ItemBatch groups.
        /// </summary>
        bool bIMBookDivideBatch;
        /// <summary>
        /// Defaults to false when the editor is absent, matching the snapshot rule in
        /// PrepareCriteria.
        /// </summary>
        internal bool IMBookDivideBatch
            {
            get
                {
                return ((lstIMBookDivideBatch == null) ? false : lstIMBookDivideBatch.Checked);
                }
            }
        /// <summary>
        /// 显示辅数量
        /// </summary>
        internal ITSEditor lstDisplaySndQty;
        /// <summary>
        /// Snapshot of the secondary-quantity switch, refreshed by PrepareCriteria and used to show
        /// or hide the SndUOM fields.
        /// </summary>
        bool bDisplaySndQty;
        /// <summary>
        /// Reads the check state directly from the editor assigned in OnEditorCreated.
        /// </summary>
        internal bool DisplaySndQty
            {
            get
                {
                return lstDisplaySndQty.Checked;
                }
            }
        /// <summary>
        /// 期初余额为零不显示
        /// </summary>
        internal ITSEditor lstAppearAndBalIsZero;
        /// <summary>
        /// Backing value for AppearAndBalIsZero; PrepareCriteria overwrites it from the check box
        /// on every run.
        /// </summary>
        bool bAppearAndBalIsZero;
        /// <summary>
        /// A value set through this property lasts only until the next PrepareCriteria call, which
        /// reloads it from the editor, or false if the editor is missing.
        /// </summary>
        internal bool AppearAndBalIsZero
            {
            get
                {
                return bAppearAndBalIsZero;
                }
            set
                {
                bAppearAndBalIsZero = value;
                }
            }
        /// <summary>
        /// 期初余额为零显示
        /// </summary>
        internal ITSEditor lstUnAppearAndBalZero;
        /// <summary>
        /// Backing value for UnAppearAndBalZero, overwritten on each PrepareCriteria in the same
        /// way as bAppearAndBalIsZero.
        /// </summary>
        bool bUnAppearAndBalZero;
        /// <summary>
        /// As with AppearAndBalIsZero, the setter's value is replaced by the editor's state, or
        /// false, when criteria are prepared.
        /// </summary>
        internal bool UnAppearAndBalZero
            {
            get
                {
                return bUnAppearAndBalZero;
                }
            set
                {
                bUnAppearAndBalZero = value;
                }
            }

        /// <summary>
        /// An empty selection maps to 0, which falls into the default branches of both switches on
        /// this value.
        /// </summary>
        internal int CollectionGistValue
            {
            get
                {
                return (this.lstCollectionGist.Value4DB == DBNull.Value) ? 0 : Convert.ToInt32(this.lstCollectionGist.Value4DB);
                }
            }

        /// <summary>
        /// Reads the check box live; it is not snapshotted by PrepareCriteria.
        /// </summary>
        internal bool OnlyShowCollection
            {
            get
                {
                return lstOnlyShowCollection.Checked;
                }
            }
        #endregion
        #region 标志位处理
        /// <summary>
        /// 编辑器创建后的标志位处理
        /// </summary>
        protected override void OnEditorCreated()
            {
            // The base handling runs before any editor is looked up here.
            base.OnEditorCreated();

            #region 期间编辑器
            // The year and period editors are cast to TSEditor only to hide their popup manage
            // buttons; the range is later read from their Text in PrepareCriteria.
            lstFiscalYear = (ITSEditor)GetEditor("FiscalYear");
            lstFiscalYearTo = (ITSEditor)GetEditor("FiscalYearTo");
            ((TSEditor)lstFiscalYear).PopupManageButtonVisible = false;
            ((TSEditor)lstFiscalYearTo).PopupManageButtonVisible = false;
            lstFiscalPeriod = (ITSEditor)GetEditor("FiscalPeriod");
            lstFiscalPeriodTo = (ITSEditor)GetEditor("FiscalPeriodTo");
            ((TSEditor)lstFiscalPeriod).PopupManageButtonVisible = false;
            ((TSEditor)lstFiscalPeriodTo).PopupManageButtonVisible = false;
            #endregion

            #region 业务对象帮助器设置所属分类代码
            // Each lookup is by a fixed editor name. Later code tests several of these fields for
            // null, so a page without some of these editors can still be handled where those tests
            // exist.
            lstWarehouseNCode = (ITSEditor)GetEditor("WarehouseNCode");
            lstWarehouseNCodeTo = (ITSEditor)GetEditor("WarehouseNCodeTo");
            lstItemNCode = (ITSEditor)GetEditor("ItemNCode");
            lstItemNCodeTo = (ITSEditor)GetEditor("ItemNCodeTo");
            lstAppearAndBalIsZero = (ITSEditor)GetEditor("AppearAndBalIsZero");
            lstUnAppearAndBalZero = (ITSEditor)GetEditor("UnAppearAndBalZero");
            lstIMBookDivideAttribute = (ITSEditor)GetEditor("IMBookDivideAttribute");
            lstIMBookDivideBatch = (ITSEditor)GetEditor("IMBookDivideBatch");
            lstDisplaySndQty = (ITSEditor)GetEditor("DisplaySndQty");
            lstCollectionGist = (ITSEditor)GetEditor("ItemInOutCollectionGist");
            lstWarehouseNCodeLevel = (ITSEditor)GetEditor("WarehouseNCodeLevel");
            lstWarehouseNCodeLevelTo = (ITSEditor)GetEditor("WarehouseNCodeLevelTo");
            lstItemNCodeLevel = (ITSEditor)GetEditor("ItemNCodeLevel");
            lstItemNCodeLevelTo = (ITSEditor)GetEditor("ItemNCodeLevelTo");
            lstOnlyShowCollection = (ITSEditor)GetEditor("OnlyShowCollection");
            lstMeterialSeriesNCodeID = (ITSEditor)GetEditor("MeterialSeriesNCodeID");
            #endregion

            #region 商品科目、仓库科目选择信息
            // Only this event keeps the level editors in step with the summary basis; it is not
            // invoked here, so the level editors keep their starting visibility until the user
            // changes the selection.
            if (lstCollectionGist != null)
                {
                lstCollectionGist.SelectedIndexChanged += new System.EventHandler(lstCollectionGist_SelectedIndexChanged);
                }
            #endregion

            // Lets the material-series lookup limit its rows by code class when its prompt object
            // is created.
            if (this.lstMeterialSeriesNCodeID != null) ((TSEditor)this.lstMeterialSeriesNCodeID).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(lstMeterialSeriesNCodeID_PromptBizObjCreated);

            #region 设置物料类型帮助器
            // With no "ItemType" page parameter, the lookup is pointed at prompt object 20051,
            // with ItemNCode as both its text and code column. Both filter handlers are attached
            // either way.
            if (this.lstItemNCode != null)
                {
                if (!PageParms.ContainsKey("ItemType"))
                    {
                    ((TSEditor)this.lstItemNCode).PromptBizObjID = 20051;
                    ((TSEditor)this.lstItemNCode).TextColumnName = "ItemNCode";
                    ((TSEditor)this.lstItemNCode).CodeColumnName = "ItemNCode";
                    }
                ((TSEditor)this.lstItemNCode).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(SetFiltrateExpression);
                ((TSEditor)this.lstItemNCode).PromptParmsNeed += new PromptParmsNeedEventHandler(PromptBizObjParmsNeededItem);
                }
            // Same setup for the upper bound of the item code range, so both ends of the range
            // prompt with the same filters.
            if (this.lstItemNCodeTo != null)
                {
                if (!PageParms.ContainsKey("ItemType"))
                    {
                    ((TSEditor)this.lstItemNCodeTo).PromptBizObjID = 20051;
                    ((TSEditor)this.lstItemNCodeTo).TextColumnName = "ItemNCode";
                    ((TSEditor)this.lstItemNCodeTo).CodeColumnName = "ItemNCode";
                    }
                ((TSEditor)this.lstItemNCodeTo).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(SetFiltrateExpression);
                ((TSEditor)this.lstItemNCodeTo).PromptParmsNeed += new PromptParmsNeedEventHandler(PromptBizObjParmsNeededItem);
                }
            #endregion
            } // OnEditorCreated

        /// <summary>
        /// Passes the item-type restriction to the lookup's own page parameters before the prompt
        /// opens. A non-empty page "ItemType" is copied across, replacing any existing entry.
        /// Otherwise, including when "ItemType" exists but is empty, CustomerCriteria is set to the
        /// fixed item-type list.
        /// </summary>
        void PromptBizObjParmsNeededItem(object sender, PromptParmsNeedArgs e)
            {
            try
                {
                // Both the key test and the non-empty test must pass; an empty value falls through
                // to the fixed list below.
                if ( PageParms.ContainsKey( "ItemType" ) && PageParms["ItemType"] != "" )
                    {
                    // Indexer assignment when the key exists, Add when it does not, because Add on
                    // an existing key would throw.
                    if ( e.PageParms.ContainsKey( "ItemType" ) )
                        {
                        e.PageParms["ItemType"] = PageParms["ItemType"];
                        }
                    else
                        {
                        e.PageParms.Add( "ItemType", PageParms["ItemType"] );
                        }
                    }
                else
                    {
                    // Replaces any CustomerCriteria already present instead of appending to it.
                    string strItemType = "ItemType in (1,2,3)";
                    if ( e.PageParms.ContainsKey( "CustomerCriteria" ) )
                        {
                        e.PageParms["CustomerCriteria"] = strItemType;
                        }
                    else
                        {
                        e.PageParms.Add( "CustomerCriteria", strItemType );
                        }
                    }
            }
            catch ( Exception ex )
                {
                // Errors are shown to the user and swallowed, so the prompt still opens without
                // the extra parameter.
                WinFunction.DealWithError( ex );
                }

            }

        /// <summary>
        /// 物料系列帮助器规定科目类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lstMeterialSeriesNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
            {
            // Assigns the filter rather than appending, so any earlier CriteriaCustomer is
            // replaced. There are three cases: a non-empty "NCodeClassID" parameter gives an
            // equality filter, a missing key gives the fixed class list, and a key with an empty
            // value leaves the filter as it was.
            try
                {
                // For example, a parameter value of 5 produces "NCodeClassID=5".
                if ( PageParms.ContainsKey( "NCodeClassID" ) && PageParms["NCodeClassID"] != "" )
                    {
                    e.CriteriaCustomer = "NCodeClassID=" + PageParms["NCodeClassID"];
                    }
                else if ( !PageParms.ContainsKey( "NCodeClassID" ) )
                    {
                    e.CriteriaCustomer = "NCodeClassID in (2061,2067,2068)";
                    }
            }
            catch ( Exception ex )
                {
                // Errors are reported and swallowed so the lookup can still be created.
                WinFunction.DealWithError( ex );
                }

            }

        /// <summary>
        /// Filters the item lookups by item type when their prompt object is created. A non-empty
        /// page "ItemType" replaces the filter with an equality test. A missing key appends the
        /// fixed list, e.g. "A=1" becomes "A=1 and ItemType in (1,2,3)". An empty "ItemType" value
        /// leaves the filter untouched, which differs from PromptBizObjParmsNeededItem, where an
        /// empty value still sends the fixed list.
        /// </summary>
        private void SetFiltrateExpression( object sender, PromptBizObjCreatedArgs e )
            {
            try
                {
                if ( PageParms.ContainsKey( "ItemType" ) && PageParms["ItemType"] != "" )
                    {
                    e.CriteriaCustomer = "ItemType=" + PageParms["ItemType"];
                    }
                else if ( !PageParms.ContainsKey( "ItemType" ) )
                    {
                    // The joining " and " is added only when a filter already exists, so an empty
                    // filter becomes just the item-type test.
                    if ( e.CriteriaCustomer != "" )
                        {
                        e.CriteriaCustomer += " and ";
                        }
                    e.CriteriaCustomer += "ItemType in (1,2,3)";
                    }
            }
            catch ( Exception ex )
                {
                // Failures are reported without rethrowing, so the prompt is still created.
                WinFunction.DealWithError( ex );
                }
            }

        #endregion

        /// <summary>
        /// Shows the pair of level range editors that matches the chosen summary basis and hides
        /// the other pair. The same value later picks the level check and the field layout in
        /// PrepareCriteria.
        /// </summary>
        void lstCollectionGist_SelectedIndexChanged(object sender, EventArgs e)
            {
            try
                {
                #region 设置标志位
                // The same conversion as CollectionGistValue: no selection gives 0.
                int iCollectionGistValue = (this.lstCollectionGist.Value4DB == DBNull.Value) ? 0 : Convert.ToInt32(this.lstCollectionGist.Value4DB);
                switch (iCollectionGistValue)
                    {
                    // Bases 1, 3 and 4 group by item code levels, so only the item level pair is
                    // shown; PrepareCriteria validates that pair for these values.
                    case 1:
                    case 3:
                    case 4:
                        // These branches set Visible on all four level editors without the null
                        // tests used in the default branch.
                        this.lstWarehouseNCodeLevel.Visible = false;
                        this.lstWarehouseNCodeLevelTo.Visible = false;

                        this.lstItemNCodeLevel.Visible = true;
                        this.lstItemNCodeLevelTo.Visible = true;
                        break;
                    // Basis 2 groups by warehouse code levels, so only the warehouse level pair is
                    // shown.
                    case 2:
                        this.lstItemNCodeLevel.Visible = false;
                        this.lstItemNCodeLevelTo.Visible = false;

                        this.lstWarehouseNCodeLevel.Visible = true;
                        this.lstWarehouseNCodeLevelTo.Visible = true;
                        break;
                    // Any other value, including 0 for no selection, hides all four level editors,
                    // each guarded against a missing editor.
                    default:
                        if (this.lstWarehouseNCodeLevel != null) this.lstWarehouseNCodeLevel.Visible = false;
                        if (this.lstWarehouseNCodeLevelTo != null) this.lstWarehouseNCodeLevelTo.Visible = false;
                        if (this.lstItemNCodeLevel != null) this.lstItemNCodeLevel.Visible = false;
                        if (this.lstItemNCodeLevelTo != null) this.lstItemNCodeLevelTo.Visible = false;
                        break;
                    }
                #endregion
                }
            catch (Exception ex)
                {
                // Errors while switching visibility are reported and swallowed, so the selection
                // change itself still stands.
                WinFunction.DealWithError(ex);
                }
            }
        #region  准备Adapter自定义查询条件
        /// <summary>
        /// 准备Adapter的自定义查询条件
        /// </summary>
        /// <param name="strFieldsCriteria">返回的一般表格（字段）查询条件</param>
        /// <param name="strGridCriteria">返回的明细区表格查询条件</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
            {
            #region 期间
            // The period range comes from editor text. Text that is not a number makes
            // Convert.ToInt32 throw, before any validation or server call.
            int iFiscalYearFrom = Convert.ToInt32(this.lstFiscalYear.Text);
            int iFiscalPeriodFrom = Convert.ToInt32(this.lstFiscalPeriod.Text);
            int iFiscalYearTo = Convert.ToInt32(this.lstFiscalYearTo.Text);
            int iFiscalPeriodTo = Convert.ToInt32(this.lstFiscalPeriodTo.Text);
            #endregion

            // Output slots for the server call below; they stay at these defaults unless the call
            // fills them.
            int intRetVal = 0;
            enDataProxyError enuDataProxyErrorRet = enDataProxyError.None;
            string strMessageRet = "";

            // A missing editor or an empty selection both give 0, the value that skips the level
            // check and uses the default field layout.
            int iCollectionGistValue = 0;
            if (this.lstCollectionGist == null || this.lstCollectionGist.Value4DB == DBNull.Value)
                {
                iCollectionGistValue = 0;
                }
            else
                {
                iCollectionGistValue = Convert.ToInt32(this.lstCollectionGist.Value4DB);
                }

            #region 商品科目级次
            // Each level bound becomes 0 when its editor is absent or empty, so an unset pair
            // reads as 0 to 0 and passes the from ≤ to check.
            int iItemNCodeLevel = 0;
            if (this.lstItemNCodeLevel != null)
                {
                if (this.lstItemNCodeLevel.Value4DB == DBNull.Value)
                    {
                    iItemNCodeLevel = 0;
                    }
                else
                    {
                    iItemNCodeLevel = Convert.ToInt32(this.lstItemNCodeLevel.Value4DB);
                    }
                }
            #endregion

            #region 商品科目级次结束
            // Upper bound of the item level range, read with the same null and DBNull rules as the
            // lower bound.
            int iItemNCodeLevelTo = 0;
            if (this.lstItemNCodeLevelTo != null)
                {
                if (this.lstItemNCodeLevelTo.Value4DB == DBNull.Value)
                    {
                    iItemNCodeLevelTo = 0;
                    }
                else
                    {
                    iItemNCodeLevelTo = Convert.ToInt32(this.lstItemNCodeLevelTo.Value4DB);
                    }
                }
            #endregion

            #region 仓库科目级次
            // Warehouse level lower bound; it is only checked and used when the basis is 2.
            int iWarehouseNCodeLevel = 0;
            if (this.lstWarehouseNCodeLevel != null)
                {
                if (this.lstWarehouseNCodeLevel.Value4DB == DBNull.Value)
                    {
                    iWarehouseNCodeLevel = 0;
                    }
                else
                    {
                    iWarehouseNCodeLevel = Convert.ToInt32(this.lstWarehouseNCodeLevel.Value4DB);
                    }
                }
            #endregion

            #region 仓库科目级次结束
            // Warehouse level upper bound, read the same way.
            int iWarehouseNCodeLevelTo = 0;
            if (this.lstWarehouseNCodeLevelTo != null)
                {
                if (this.lstWarehouseNCodeLevelTo.Value4DB == DBNull.Value)
                    {
                    iWarehouseNCodeLevelTo = 0;
                    }
                else
                    {
                    iWarehouseNCodeLevelTo = Convert.ToInt32(this.lstWarehouseNCodeLevelTo.Value4DB);
                    }
                }
            #endregion

            // Each range becomes "from-to" text, e.g. item levels 1 and 3 give "1-3". It is stored
            // as AggregateNCodeLayer on the levelled name field.
            string strItemNCodeLevel = iItemNCodeLevel.ToString() + "-" + iItemNCodeLevelTo.ToString();
            string strWarehouseNCodeLevel = iWarehouseNCodeLevel.ToString() + "-" + iWarehouseNCodeLevelTo.ToString();

            #region 级次检查
            // Only the pair that matches the basis is checked. For example, basis 1 with item
            // levels 3 to 2 shows the message and stops; basis 5 checks nothing.
            if (iCollectionGistValue == 1 || iCollectionGistValue == 3 || iCollectionGistValue == 4)
            {
                if (iItemNCodeLevel > iItemNCodeLevelTo)
                {
                    WinFunction.ShowNormalMessage("级别级次<从>必须小于等于级别级次<至>!");
                    // The user has already seen the message, so the exception carries no text and
                    // only aborts the rest of this method, including the base call.
                    throw new Exception("");
                }
            }
            else if (iCollectionGistValue == 2)
            {
                if (iWarehouseNCodeLevel > iWarehouseNCodeLevelTo)
                {
                    WinFunction.ShowNormalMessage("级别级次<从>必须小于等于级别级次<至>!");
                    throw new Exception("");
                }
            }
            #endregion

            // The base fills both criteria strings first; the date condition below is then added
            // to the grid criteria it returned.
            base.PrepareCriteria( out strFieldsCriteria, out strGridCriteria );

            string strDateFrom = "";
            string strLessThanDate = "";

            #region 创建进销存查询参数指定的列
            // The parameter table is named "IN", with one column per procedure parameter.
            // SessionID, LoginName and the date and type columns are left empty; only the four
            // period values are set.
            DataTable dtbPageParms = new DataTable("IN");
            dtbPageParms.Columns.Add("SessionID", typeof(System.Int64));
            dtbPageParms.Columns.Add("LoginName", typeof(string));
            dtbPageParms.Columns.Add("FiscalYearFrom", typeof(int));
            dtbPageParms.Columns.Add("FiscalPeriodFrom", typeof(int));
            dtbPageParms.Columns.Add("FiscalYearTo", typeof(int));
            dtbPageParms.Columns.Add("FiscalPeriodTo", typeof(int));
            dtbPageParms.Columns.Add("DateFrom", typeof(DateTime));
            dtbPageParms.Columns.Add("DateTo", typeof(DateTime));
            dtbPageParms.Columns.Add("LessThanDate", typeof(DateTime));
            dtbPageParms.Columns.Add("PeriodFromType", typeof(byte));
            dtbPageParms.Columns.Add("PeriodToType", typeof(byte));
            dtbPageParms.Columns.Add("PeriodStatusIM", typeof(byte));
            #endregion
            #region 进销存查询参数予以赋值
            // 期间起止
            DataRow drwPageParms = dtbPageParms.NewRow();
            // The period bounds are written as parsed above, so the server works out the dates
            // from year and period numbers.
            drwPageParms["FiscalYearFrom"] = iFiscalYearFrom;
            drwPageParms["FiscalPeriodFrom"] = iFiscalPeriodFrom;
            drwPageParms["FiscalYearTo"] = iFiscalYearTo;
            drwPageParms["FiscalPeriodTo"] = iFiscalPeriodTo;
            dtbPageParms.Rows.Add(drwPageParms);
            // Commits the new row so it is sent as a plain row rather than a pending insert.
            dtbPageParms.AcceptChanges();
            DataView dvwPeriodDate = null;
            DataSet dstPeriodDate = null;
            int intRecordCountRet = 0;
            // 存储过程调用部分（取得期间起止日期）
            ZalveZa.Data.WSSynCaller.Execute(32110, dtbPageParms, "", ref dvwPeriodDate, ref dstPeriodDate, ref intRetVal, ref enuDataProxyErrorRet, ref strMessageRet, ref intRecordCountRet);
            // ParseDBReturn handles the return values first; the same three values are then tested
            // again here to decide whether to read the result.
            WinFunction.ParseDBReturn(intRetVal, enuDataProxyErrorRet, strMessageRet);
            // On any failure the error is shown but nothing is thrown, so the dates stay empty and
            // no date condition is added.
            if (intRetVal != 0 || enuDataProxyErrorRet != enDataProxyError.None || strMessageRet != "")
                {
                WinFunction.ShowErrorMessage(strMessageRet);
                }
            else if (dstPeriodDate != null && dstPeriodDate.Tables.Count > 0)
                {
                // Reads the first row of the first returned table. Columns carry "@"-prefixed
                // parameter names, and the dates are kept as trimmed strings for the filter text
                // below.
                DataRow drwPeriodDate = dstPeriodDate.Tables[0].Rows[0];
                strDateFrom = drwPeriodDate["@DateFrom"].ToString().TrimEnd();
                string strDateTo = drwPeriodDate["@DateTo"].ToString().TrimEnd();
                strLessThanDate = drwPeriodDate["@LessThanDate"].ToString().TrimEnd();
                byte bytPeriodFromType = Convert.ToByte(drwPeriodDate["@PeriodFromType"]);
                byte bytPeriodToType = Convert.ToByte(drwPeriodDate["@PeriodToType"]);
                byte bytPeriodStatusIM = Convert.ToByte(drwPeriodDate["@PeriodStatusIM"]);
                // A PeriodToType of 2 or a PeriodStatusIM of 0 shows a notice that the opening
                // balances may be wrong; processing continues normally.
                if (bytPeriodToType == 2 || bytPeriodStatusIM == 0)
                    {
                    WinFunction.ShowNormalMessage("指定的结束期间迟于当前业务期间，期初余额可能不正确。");
                    }
                }
            // The condition is added only when both dates came back. For example, grid criteria
            // "X=1" becomes "X=1 and  ( DateFrom >= 'd1' and LessThanDate <= 'd2' )", and empty
            // grid criteria start with a space and the bracket.
            if (strDateFrom != "" && strLessThanDate != "")
                {
                strGridCriteria = strGridCriteria + (strGridCriteria == "" ? "" : " and ") + " ( DateFrom >= '" + strDateFrom + "' and LessThanDate <= '" + strLessThanDate + "' )";
                }
            #endregion

            #region 设置自定义查询条件可用字段信息
            // This is the table's shared default view; SetCriteriaConfig changes its RowFilter on
            // every call, which is why the filter is cleared at the end.
            dvwCriteriaConfig = CriteriaConfigTable.DefaultView;
            // The flags are refreshed here so the field choices below follow the current check
            // boxes. A missing attribute editor counts as checked; missing batch, zero-balance
            // editors count as unchecked.
            bIMBookDivideAttribute = lstIMBookDivideAttribute == null ? true : this.lstIMBookDivideAttribute.Checked;
            bIMBookDivideBatch = lstIMBookDivideBatch == null ? false : this.lstIMBookDivideBatch.Checked;
            bDisplaySndQty = this.lstDisplaySndQty.Checked;
            // These two assignments replace whatever was set through the AppearAndBalIsZero and
            // UnAppearAndBalZero setters.
            bAppearAndBalIsZero = lstAppearAndBalIsZero == null ? false : this.lstAppearAndBalIsZero.Checked;
            bUnAppearAndBalZero = lstUnAppearAndBalZero == null ? false : this.lstUnAppearAndBalZero.Checked;
            // Field configuration is rewritten only when the page carries "_BizObjID", and only
            // for IDs 492 and 2172; other IDs just get the filter reset below.
            if (PageParms.ContainsKey("_BizObjID") && PageParms["_BizObjID"] != null)
                {
                int iBizObjID = Convert.ToInt32(PageParms["_BizObjID"]);
                if (iBizObjID == 492 || iBizObjID == 2172)
                    {
                    // Basis 7 moves FiscalYearPeriod to default group position 200 instead of 10;
                    // every other basis keeps it at 10.
                    if (iCollectionGistValue == 7)
                        {
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "FiscalYearPeriod", 1, 200, 0, "");
                        }
                    else
                        {
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "FiscalYearPeriod", 1, 10, 0, "");
                        }
                    // Spec and model fields always group, at positions 76 to 79, whatever the
                    // basis.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SpecNCodeID", 1, 76, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SpecNCode", 1, 77, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SpecNCodeName", 1, 78, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemModel", 1, 79, 0, "");
                    // 物料属性
                    if (bIMBookDivideAttribute)
                        {
                        // With attribute splitting on, the six attribute fields group at positions
                        // 81 to 86.
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib1", 1, 81, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib2", 1, 82, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib3", 1, 83, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib4", 1, 84, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib5", 1, 85, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib6", 1, 86, 0, "");
                        }
                    else
                        {
                        // A group flag and position of 0 turn grouping off; a position of 0 is
                        // stored as DBNull.
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib1", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib2", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib3", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib4", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib5", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemAttrib6", 0, 0, 0, "");
                        }
                    // 批次
                    if (bIMBookDivideBatch)
                        {
                        // The batch field groups at position 110 only when batch splitting is on.
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemBatch", 1, 110, 0, "");
                        }
                    else
                        {
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemBatch", 0, 0, 0, "");
                        }
                    // The unit fields always group at positions 120 and 130.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "UOMID", 1, 120, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "UOM", 1, 130, 0, "");
                    // 辅单位
                    if (bDisplaySndQty)
                        {
                        // The secondary unit fields group at 140 and 150 only when secondary
                        // quantities are shown.
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SndUOMID", 1, 140, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SndUOM", 1, 150, 0, "");
                        }
                    else
                        {
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SndUOMID", 0, 0, 0, "");
                        SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SndUOM", 0, 0, 0, "");
                        }
                    // 单价
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "StartPrice", 1, 160, 0, "");
                    // The price fields always group, at positions 160 to 190, after the unit
                    // fields.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumInPrice", 1, 170, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumOutPrice", 1, 180, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "EndPrice", 1, 190, 0, "");
                    // 开始
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "StartPureQty", 0, 0, 0, "");
                    // For the opening, in, out, profit-and-loss and closing quantity and amount
                    // fields, the zeros passed have no effect. SetCriteriaConfig recognises these
                    // names, marks them as SUM compute columns, and returns before reading its
                    // other arguments.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "StartSndPureQty", 0, 0, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "StartTotalAmount", 0, 0, 0, "");
                    // 入库
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumInPureQty", 0, 0, 0, "");
                    // Receipt quantities and amount become SUM columns by the same rule.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumInSndPureQty", 0, 0, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumInTotalAmount", 0, 0, 0, "");
                    // 出库
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumOutPureQty", 0, 0, 0, "");
                    // Issue quantities and amount become SUM columns by the same rule.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumOutSndPureQty", 0, 0, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "SumOutTotalAmount", 0, 0, 0, "");
                    // 损溢
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ProfitAndLossQty", 0, 0, 0, "");
                    // Profit and loss quantities become SUM columns by the same rule.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ProfitAndLossSndQty", 0, 0, 0, "");
                    // 结束
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "EndPureQty", 0, 0, 0, "");
                    // Closing quantities and amount become SUM columns by the same rule.
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "EndSndPureQty", 0, 0, 0, "");
                    SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "EndTotalAmount", 0, 0, 0, "");
                    // The basis decides which of the warehouse, material-series, item and keeper
                    // fields group, and in what order. Field types 1, 2 and 3 go to the ID, code
                    // and name of the levelled dimension, and its name field gets the level range
                    // text.
                    switch (iCollectionGistValue)
                        {
                        // Basis 1 drops warehouse and keeper, groups by series then item, and
                        // levels the item fields with the item range.
                        case 1:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 1, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 2, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 3, strItemNCodeLevel);
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        // Basis 2 levels the warehouse fields with the warehouse range at
                        // positions 20 to 40. Items group plainly after them; the warehouse name
                        // and the series share position 40.
                        case 2:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 1, 20, 1, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 1, 30, 2, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 1, 40, 3, strWarehouseNCodeLevel);
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        // Basis 3 groups warehouse plainly first, then series at 45, then items
                        // levelled with the item range.
                        case 3:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 1, 20, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 1, 30, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 45, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 1, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 2, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 3, strItemNCodeLevel);
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        // Basis 4 groups series and items first, then warehouse at 71 to 73, after
                        // the item name. Here the series field also gets field type 1, next to the
                        // item ID.
                        case 4:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 1, 71, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 1, 72, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 1, 73, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 40, 1, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 1, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 2, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 3, strItemNCodeLevel);
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        // Basis 5 groups warehouse, series and item plainly, with no levelling;
                        // the warehouse name and the series share position 40.
                        case 5:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 1, 20, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 1, 30, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        // Basis 6 drops warehouse and instead groups by the keeper fields at 20 to
                        // 40, which share positions with the series and come ahead of the items.
                        case 6:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 40, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 1, 20, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 1, 30, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 1, 40, 0, "");
                            break;
                        // Any other basis, including 0 and 7, groups items plainly at 50 to 70
                        // with the series after them at 80, and leaves out warehouse and keeper.
                        default:
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "WarehouseNCodeName", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeID", 1, 50, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCode", 1, 60, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "ItemNCodeName", 1, 70, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "MeterialSeriesNCodeName", 1, 80, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeID", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCode", 0, 0, 0, "");
                            SetCriteriaConfig(ref dvwCriteriaConfig, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, "");
                            break;
                        }
                    ((ItemInOutCollectionNew_Result)((PresentationQuery)this.Presentation).AdapterResult).SetResultConfigData(iBizObjID, iCollectionGistValue);
                    }
                // Clearing the filter restores the full view left narrowed by the last
                // SetCriteriaConfig call, and AcceptChanges commits the edited rows. The result
                // adapter has already been given the same ID and basis just before this point.
                dvwCriteriaConfig.RowFilter = "";
                dvwCriteriaConfig.Table.AcceptChanges();
                }
            #endregion
            } // PrepareCriteria
        #endregion

        #region 设置条件配置
        /// <summary>
        /// 设置指定字段的分组及汇总配置
        /// </summary>
        public void SetCriteriaConfig(ref DataView dvCriteriaConfigTable, int intBizObjID, string strFieldName, int intAggregateForGroup, int intAggregateGroupDftSeq, int intAggregateNCodeFieldType, string strAggregateNCodeLayer)
            {
            // Narrows the shared view to the one row for this business object and field, e.g. ID
            // 492 and "UOM" gives "BizObjID = 492 And FieldName = 'UOM'".
            dvCriteriaConfigTable.RowFilter = "BizObjID = " + intBizObjID + " And FieldName = '" + strFieldName + "'";
            // If no row matches, or more than one does, the call changes nothing and reports
            // nothing; the filter stays set until the caller clears it.
            if (dvCriteriaConfigTable.Count != 1)
                {
                return;
                }
            // These names are the quantity and amount columns. They are always made SUM compute
            // columns, and the group arguments are ignored for them.
            switch (strFieldName)
                {
                case "StartPureQty":
                case "StartSndPureQty":
                case "StartTotalAmount":
                case "SumInPureQty":
                case "SumInSndPureQty":
                case "SumInTotalAmount":
                case "SumOutPureQty":
                case "SumOutSndPureQty":
                case "SumOutTotalAmount":
                case "ProfitAndLossQty":
                case "ProfitAndLossSndQty":
                case "EndPureQty":
                case "EndSndPureQty":
                case "EndTotalAmount":
                    // The early return skips the group settings below, so these rows keep their
                    // existing AggregateForGroup and sequence values.
                    dvCriteriaConfigTable[0]["AggregateForCompute"] = 1;
                    dvCriteriaConfigTable[0]["AggregateComputeDftType"] = "SUM";
                    return;
                }
            // All other fields get their group flag, default position, field type and level text
            // from the arguments.
            dvCriteriaConfigTable[0]["AggregateForGroup"] = intAggregateForGroup;
            // A position of 0 means "no default position" and is stored as DBNull rather than 0.
            if (intAggregateGroupDftSeq == 0)
                {
                dvCriteriaConfigTable[0]["AggregateGroupDftSeq"] = DBNull.Value;
                }
            else
                {
                dvCriteriaConfigTable[0]["AggregateGroupDftSeq"] = intAggregateGroupDftSeq;
                }
            // The field type and level text are written as given, so passing "" clears any earlier
            // level range on the row.
            dvCriteriaConfigTable[0]["AggregateNCodeFieldType"] = intAggregateNCodeFieldType;
            dvCriteriaConfigTable[0]["AggregateNCodeLayer"] = strAggregateNCodeLayer;
            }
        #endregion

        #region 取得期间状态
        /// <summary>
        /// Asks the server, with command 32111, whether a year and period is the starting period
        /// and what its status and the previous period's status are. It returns values through the
        /// out parameters, using -1 and false when they are unknown.
        /// </summary>
        private void GetPeriodStatus(int iFiscalYear, int iFiscalPeriod, out bool IsStartPeriod, out int PeriodStatusIM, out int PeriodStatusIM_Last)
            {
            // Only FiscalYear and FiscalPeriod are filled; the other columns exist to carry the
            // procedure's remaining parameters.
            DataTable dtbParms = new DataTable("IN");
            dtbParms.Columns.Add("SessionID", typeof(long));
            dtbParms.Columns.Add("LoginName", typeof(string));
            dtbParms.Columns.Add("FiscalYear", typeof(int));
            dtbParms.Columns.Add("FiscalPeriod", typeof(int));
            dtbParms.Columns.Add("IsStartPeriod", typeof(bool));
            dtbParms.Columns.Add("PeriodStatusIM", typeof(int));
            dtbParms.Columns.Add("PeriodStatusIM_Last", typeof(int));
            DataRow drwParms = dtbParms.NewRow();
            drwParms["FiscalYear"] = iFiscalYear;
            drwParms["FiscalPeriod"] = iFiscalPeriod;
            dtbParms.Rows.Add(drwParms);
            dtbParms.AcceptChanges();
            int intReturn = 0;
            enDataProxyError enuDataProxyError = enDataProxyError.None;
            string strMessage = "";
            int intRecordCount = 0;
            DataView dvwPeriodData = null;
            DataSet dstPeriodData = null;
            ZalveZa.Data.WSSynCaller.Execute(32111, dtbParms, "", ref dvwPeriodData, ref dstPeriodData, ref intReturn, ref enuDataProxyError, ref strMessage, ref intRecordCount);
            WinFunction.ParseDBReturn(intReturn, enuDataProxyError, strMessage);
            // On a failed call all outputs get their unknown values before the error is shown, so
            // the method always assigns its out parameters before returning.
            if (intReturn != 0 || enuDataProxyError != enDataProxyError.None || strMessage != "")
                {
                IsStartPeriod = false;
                PeriodStatusIM = -1;
                PeriodStatusIM_Last = -1;
                WinFunction.ShowErrorMessage(strMessage);
                return;
                }
            // Unlike PrepareCriteria, this path reads the returned DataView. Each "@"-prefixed
            // column that holds DBNull falls back to false or -1 on its own.
            if (dvwPeriodData != null && dvwPeriodData.Count > 0)
                {
                IsStartPeriod = dvwPeriodData[0]["@IsStartPeriod"] != DBNull.Value ? Convert.ToBoolean(dvwPeriodData[0]["@IsStartPeriod"]) : false;
                PeriodStatusIM = dvwPeriodData[0]["@PeriodStatusIM"] != DBNull.Value ? Convert.ToInt32(dvwPeriodData[0]["@PeriodStatusIM"]) : -1;
                PeriodStatusIM_Last = dvwPeriodData[0]["@PeriodStatusIM_Last"] != DBNull.Value ? Convert.ToInt32(dvwPeriodData[0]["@PeriodStatusIM_Last"]) : -1;
                }
            else
                {
                // An empty result gives the same unknown values as a failure, but without showing
                // a message.
                IsStartPeriod = false;
                PeriodStatusIM = -1;
                PeriodStatusIM_Last = -1;
                }
            }
        #endregion
        }
    }
