/*
 * Builds the query criteria for a stock ledger page that shows the detail grid for one item at a
 * time, optionally narrowed to one attribute combination and one batch. On a fresh query,
 * PrepareCriteria reads the fiscal, warehouse, location and item ranges from the editors and runs
 * a three-part UNION query whose rows it caches. It then filters those rows in memory into an item
 * list, an attribute list and a batch list, which the result adapter's tree view and the
 * navigation methods use. SelectItem and SetItemAction only move the row indexes and set
 * m_ItemAct, and any value other than None makes the next PrepareCriteria reuse the cached rows
 * instead of querying again. Each pass also narrows the grid criteria to the current item,
 * attribute and batch, and GetSummationVal loads the opening and earlier-period totals that the
 * public properties expose. Init must run before OnEditorCreated, and one fresh PrepareCriteria
 * must run before any navigation.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using CYSAREX.Data.Common;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.BaseWin;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.Controls;
using System.Data.SqlTypes;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.Presentation;
namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 进销存账库存簿查询Criteria
    /// </summary>
    public partial class StockDeskBook_Criteria : ItemAttribQueryPage_Criteria
    {
        /// <summary>
        /// Only forwards the creator arguments to the base; the editor fields stay null until
        /// OnEditorCreated fills them.
        /// </summary>
        public StockDeskBook_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// 商品、批次、属性的浏览方式
        /// </summary>
        internal enum NavigateType
        {
            /// <summary>
            /// None makes the next PrepareCriteria rebuild everything from the editors and the
            /// database; the other values are set by SelectItem or SetItemAction and make it reuse
            /// the cached result view.
            /// </summary>
            None,
            ItemFirst,
            ItemPrev,
            ItemNext,
            ItemLast,
            ItemSelect,
            /// <summary>
            /// Batch and Attrib values only move an index inside the current item's tables;
            /// SelectItem then calls PerformQuery itself, whereas the Item values go through the
            /// result adapter's tree.
            /// </summary>
            BatchFirst,
            BatchPrev,
            BatchNext,
            BatchLast,
            BatchSelect,
            AttribFirst,
            AttribPrev,
            AttribNext,
            AttribLast,
            AttribSelect
        }

        /// <summary>
        /// The same object as PageParms, cast once so the event handlers and PrepareCriteria can
        /// index it directly.
        /// </summary>
        private StringDict m_PageParms;

        /// <summary>
        /// Each editor is fetched by name in OnEditorCreated and may be null when the page defines
        /// no such field; most uses below check for null, but FiscalYearStart, FiscalYearEnd,
        /// FiscalPeriodStart, FiscalPeriodEnd and DisplayItemAttrib are read without a check.
        /// </summary>
        private ITSEditor FiscalYearStart;
        private ITSEditor FiscalYearEnd;
        private ITSEditor FiscalPeriodStart;
        private ITSEditor FiscalPeriodEnd;
        private ITSEditor WarehouseNCode;
        private ITSEditor WarehouseNCodeTo;
        private ITSEditor LocationNCode;
        private ITSEditor LocationNCodeTo;
        private ITSEditor ItemNCode;
        private ITSEditor ItemNCodeTo;
        private ITSEditor IMStockBookDivideAttribute;
        private ITSEditor IMStockBookDivideBatch;
        private ITSEditor DisplayItemAttrib;
        private ITSEditor IncludeVirtualBill;

        /// <summary>
        /// 商品表
        /// </summary>
        private DataTable m_ItemTable;

        /// <summary>
        /// 商品属性组合表
        /// </summary>
        private DataTable m_AttribTable;

        /// <summary>
        /// 商品批次表
        /// </summary>
        private DataTable m_BatchTable;

        /// <summary>
        /// Rows cached from the last fresh query; navigation passes filter a copy of this view's
        /// table instead of going back to the database.
        /// </summary>
        private DataView m_ResultView;

        /// <summary>
        /// Item code for which the attribute and batch tables were last built; a differing current
        /// code forces them to be rebuilt.
        /// </summary>
        private string m_LastItemCode = "";
        /// <summary>
        /// Index into m_ItemTable of the item shown; set by SelectItem or SetItemAction and read
        /// only when m_ItemAct is not None.
        /// </summary>
        private int m_ItemRow;
        /// <summary>
        /// Index into m_AttribTable; it is not reset when the item changes, only moved by
        /// SelectItem or by a match against the ItemAttrib page parameters.
        /// </summary>
        private int m_AttribRow;
        /// <summary>
        /// Index into m_BatchTable; reset to 0 whenever the attribute and batch tables are rebuilt.
        /// </summary>
        private int m_BatchRow;
        /// <summary>
        /// Item code that the grid criteria and GetSummationVal are limited to; it is empty when no
        /// filtered row exists.
        /// </summary>
        private string m_CurrentItemCode = "";
        /// <summary>
        /// Six comma-separated attribute values without a trailing comma, or one of the display
        /// labels set at the end of PrepareCriteria.
        /// </summary>
        private string m_CurrentAttrib = "";
        /// <summary>
        /// Same text as m_CurrentAttrib when last set from an attribute row; it is used only to
        /// decide whether the "&lt;无&gt;" label applies.
        /// </summary>
        private string m_AttribCriteria = "";
        private string m_CurrentBatch = "";
        private string m_ItemCodeFrom = "";
        private string m_ItemCodeTo = "";
        /// <summary>
        /// Navigation mode that decides between a fresh query and reuse of the cached rows in
        /// PrepareCriteria.
        /// </summary>
        private NavigateType m_ItemAct;

        /// <summary>
        /// Copies of the checkbox states taken at the start of each PrepareCriteria pass, so that
        /// GetSummationVal sees the same options as the grid criteria.
        /// </summary>
        private bool m_DivideAttribute;
        private bool m_DivideBatch;
        private bool m_DisplayItemAttrib;
        private bool m_IncludeVirtualBill;
        /// <summary>
        /// True when the page was opened with FromST = "1"; it hides the virtual-bill option and
        /// always limits rows to StockWarehouseType 0.
        /// </summary>
        private bool m_mockCriteriaForST;

        /// <summary>
        /// Normalized range values kept between passes, so a navigation pass reuses the ranges of
        /// the last fresh query even if the editors changed since.
        /// </summary>
        private string m_FiscalYearFrom = "";
        private string m_FiscalYearTo = "";
        private string m_FiscalPeriodFrom = "";
        private string m_FiscalPeriodTo = "";
        private string m_WarehouseFrom = "";
        private string m_WarehouseTo = "";
        private string m_LocationFrom = "";
        private string m_LocationTo = "";

        /// <summary>
        /// Totals filled by GetSummationVal and exposed read-only by the properties below; they
        /// stay 0 until the first call.
        /// </summary>
        private decimal decimal_StartPureQty;
        private decimal decimal_StartSndPureQty;
        private decimal decimal_SumStartTotalAmount;
        private decimal decimal_InPureQty;
        private decimal decimal_InSndPureQty;
        private decimal decimal_InTotalAmount;
        private decimal decimal_OutPureQty;
        private decimal decimal_OutSndPureQty;
        private decimal decimal_OutTotalAmount;

        /// <summary>
        /// Stores the page parameters and turns on ST mode only for the exact value "1"; any other
        /// value or a missing key leaves it off.
        /// </summary>
        public override void Init( ZalveZa.IAdapter.IAdapterCriteriaInitArgs args )
        {
            base.Init(args);
            this.m_PageParms = (StringDict)this.PageParms;
            this.m_mockCriteriaForST = false;
            if (this.PageParms.ContainsKey("FromST") && this.PageParms["FromST"] == "1")
            {
                this.m_mockCriteriaForST = true;
            }
        }

        /// <summary>
        /// Caches the editors by field name, hides the virtual-bill option in ST mode, and wires
        /// both item-code editors to the same prompt handlers, so the From and To prompts get the
        /// same item-type restriction.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.FiscalYearStart = this.GetEditor( "FiscalYear" );
            this.FiscalYearEnd = this.GetEditor( "FiscalYearTo" );
            this.FiscalPeriodStart = this.GetEditor( "FiscalPeriod" );
            this.FiscalPeriodEnd = this.GetEditor( "FiscalPeriodTo" );
            this.WarehouseNCode = this.GetEditor( "WarehouseNCode" );
            this.WarehouseNCodeTo = this.GetEditor( "WarehouseNCodeTo" );
            this.LocationNCode = this.GetEditor( "LocationNCode" );
            this.LocationNCodeTo = this.GetEditor( "LocationNCodeTo" );
            this.ItemNCode = this.GetEditor( "ItemNCode" );
            this.ItemNCodeTo = this.GetEditor( "ItemNCodeTo" );
            this.IMStockBookDivideAttribute = this.GetEditor( "IMBookDivideAttribute" );
            this.IMStockBookDivideBatch = this.GetEditor( "IMBookDivideBatch" );
            this.DisplayItemAttrib = this.GetEditor( "DisplayItemAttrib" );
            this.IncludeVirtualBill = this.GetEditor( "IncludeVirtualBill" );

            // In ST mode IncludeVirtualBill is used without a null check, so that editor must
            // exist on pages opened with FromST.
            if ( this.m_mockCriteriaForST )
            {
                this.IncludeVirtualBill.Visible = false;
            }

            if ( this.ItemNCode != null )
            {
                // Without an ItemType page parameter, the prompt business object is set to 20051,
                // and both the text and code columns become ItemNCode.
                if ( !this.m_PageParms.ContainsKey( "ItemType" ) )
                {
                    ((TSEditor)this.ItemNCode).PromptBizObjID = 20051;
                    ((TSTextBox)this.ItemNCode).TextColumnName = "ItemNCode";
                    ((TSTextBox)this.ItemNCode).CodeColumnName = "ItemNCode";
                }

                ((TSEditor)this.ItemNCode).PromptBizObjCreated += new PromptBizObjCreatedEventHandler( ItemNCode_PromptBizObjCreated );
                ((TSEditor)this.ItemNCode).PromptParmsNeed += new PromptParmsNeedEventHandler( ItemNCode_PromptParmsNeed );
            }

            if ( this.ItemNCodeTo != null )
            {
                if ( !this.m_PageParms.ContainsKey( "ItemType" ) )
                {
                    ((TSEditor)this.ItemNCodeTo).PromptBizObjID = 20051;
                    ((TSTextBox)this.ItemNCodeTo).TextColumnName = "ItemNCode";
                    ((TSTextBox)this.ItemNCodeTo).CodeColumnName = "ItemNCode";
                }

                ((TSEditor)this.ItemNCodeTo).PromptBizObjCreated += new PromptBizObjCreatedEventHandler( ItemNCode_PromptBizObjCreated );
                ((TSEditor)this.ItemNCodeTo).PromptParmsNeed += new PromptParmsNeedEventHandler( ItemNCode_PromptParmsNeed );
            }
        }

        /// <summary>
        /// Passes the item-type restriction to the prompt's own page parameters. A non-empty page
        /// ItemType, such as 2, is copied as ItemType = 2. If the page has no ItemType or an empty
        /// one, and the prompt has none, CustomerCriteria is set to "ItemType in (1,2,3)",
        /// replacing any value already there. If the prompt already has an ItemType, it is
        /// overwritten only by a non-empty page value.
        /// </summary>
        private void ItemNCode_PromptParmsNeed( object sender , PromptParmsNeedArgs e )
        {
            try
            {
                if ( !e.PageParms.ContainsKey( "ItemType" ) )
                {
                    if ( this.m_PageParms.ContainsKey( "ItemType" ) && !String.IsNullOrEmpty( this.m_PageParms[ "ItemType" ] ) )
                    {
                        e.PageParms.Add( "ItemType" , this.m_PageParms[ "ItemType" ] );
                    }
                    else
                    {
                        string strCustomerCriteria = "ItemType in (1,2,3)";

                        if ( e.PageParms.ContainsKey( "CustomerCriteria" ) )
                        {
                            e.PageParms[ "CustomerCriteria" ] = strCustomerCriteria;
                        }
                        else
                        {
                            e.PageParms.Add( "CustomerCriteria" , strCustomerCriteria );
                        }
                    }
                }
                else if ( this.m_PageParms.ContainsKey( "ItemType" ) && !String.IsNullOrEmpty( this.m_PageParms[ "ItemType" ] ) )
                {
                    e.PageParms[ "ItemType" ] = this.m_PageParms[ "ItemType" ];
                }
            }

            catch ( System.Exception e1 )
            {
                WinFunction.DealWithError( e1 );
            }

        }

        /// <summary>
        /// Sets the prompt's customer criteria. A non-empty page ItemType replaces any existing
        /// criteria with, for example, "ItemType =2". An ItemType key with an empty value leaves
        /// the criteria unchanged. A missing key appends "ItemType in (1,2,3)", joined with " and "
        /// when criteria already exist. The empty-key case differs from PromptParmsNeed, which
        /// applies the 1,2,3 list for it.
        /// </summary>
        private void ItemNCode_PromptBizObjCreated( object sender , PromptBizObjCreatedArgs e )
        {
            try
            {
                if ( this.m_PageParms.ContainsKey( "ItemType" ) && !String.IsNullOrEmpty( this.m_PageParms[ "ItemType" ] ) )
                {
                    e.CriteriaCustomer = "ItemType =" + this.m_PageParms[ "ItemType" ];
                    return;
                }

                if ( this.m_PageParms.ContainsKey( "ItemType" ) )
                {
                    return;
                }

                if ( e.CriteriaCustomer != "" )
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }

                e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
            }

            catch ( System.Exception e1 )
            {
                WinFunction.DealWithError( e1 );
            }
        }

        #region PrepareCriteria
        /// <summary>
		/// 准备条件
		/// </summary>
		/// <param name="strFieldsCriteria">大多采用生成器的查询条件</param>
		/// <param name="strGridCriteria">网格查询条件</param>
		public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base fills both out strings first; this method only extends them, mostly
            // strGridCriteria.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // Missing editors fall back to splitting by attribute on, splitting by batch off, and
            // excluding virtual bills.
            this.m_DivideAttribute = this.IMStockBookDivideAttribute != null ? this.IMStockBookDivideAttribute.Checked : true;
            this.m_DivideBatch = this.IMStockBookDivideBatch != null ? this.IMStockBookDivideBatch.Checked : false;
            this.m_DisplayItemAttrib = this.DisplayItemAttrib.Checked;
            this.m_IncludeVirtualBill = this.IncludeVirtualBill != null ? this.IncludeVirtualBill.Checked : false;

            // ST mode adds the warehouse-type condition whatever the hidden checkbox holds;
            // otherwise it is added only when virtual bills are excluded.
            if ( this.m_mockCriteriaForST )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                strGridCriteria = strGridCriteria + "StockWarehouseType = 0";
            }
            else if ( !this.m_IncludeVirtualBill )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                strGridCriteria = strGridCriteria + " StockWarehouseType = 0";
            }

            // Snapshot of the grid criteria for the SQL text below; conditions added to
            // strGridCriteria later never reach strCriteria.
            string strCriteria = strGridCriteria;
            bool isNewQuery = false;

            // A fresh query rereads every editor and requeries; navigation passes skip this block
            // and keep the stored ranges and the cached rows.
            if ( this.m_ItemAct == NavigateType.None )
            {
                // SqlNumber normalizes each number to invariant form, for example "2024" stays
                // "2024"; non-numeric text throws FormatException here.
                this.m_FiscalYearFrom = SqlNumber( this.FiscalYearStart.Text.Trim() );
                this.m_FiscalYearTo = SqlNumber( this.FiscalYearEnd.Text.Trim() );
                this.m_FiscalPeriodFrom = SqlNumber( this.FiscalPeriodStart.Text.Trim() );
                this.m_FiscalPeriodTo = SqlNumber( this.FiscalPeriodEnd.Text.Trim() );
                // opened with no period (库存管理's 库存台账): the current month's, as the bills' 库存台账 give it
                if ( this.m_FiscalYearFrom == "" )
                {
                    // Only an empty FiscalYearFrom triggers this default, and it then overwrites
                    // all four values, even a year-to or a period that was filled in.
                    this.m_FiscalYearFrom = this.m_FiscalYearTo = DateTime.Now.Year.ToString();
                    this.m_FiscalPeriodFrom = this.m_FiscalPeriodTo = DateTime.Now.Month.ToString();
                }

                // Value4DB of each editor is trimmed, and a missing editor counts as no bound.
                this.m_WarehouseFrom = this.WarehouseNCode == null ? "" : this.WarehouseNCode.Value4DB.ToString().Trim();
                this.m_WarehouseTo = this.WarehouseNCodeTo == null ? "" : this.WarehouseNCodeTo.Value4DB.ToString().Trim();
                this.m_LocationFrom = this.LocationNCode == null ? "" : this.LocationNCode.Value4DB.ToString().Trim();
                this.m_LocationTo = this.LocationNCodeTo == null ? "" : this.LocationNCodeTo.Value4DB.ToString().Trim();
                this.m_ItemCodeFrom = this.ItemNCode == null ? "" : this.ItemNCode.Value4DB.ToString().Trim();
                this.m_ItemCodeTo = this.ItemNCodeTo == null ? "" : this.ItemNCodeTo.Value4DB.ToString().Trim();

                // 获取控制全局的条件
                StringBuilder sbConfig = new StringBuilder();
                this.MakeConfigCriteria( ref sbConfig );
                string strConfig = sbConfig.ToString().Trim();

                string strWhere = "";
                // The two parts are joined with " and " only when both are non-empty, so neither
                // one can leave a dangling "and".
                strCriteria = strCriteria + ( strCriteria != "" && strConfig != "" ? " and " : "" ) + strConfig;

                // All three UNION parts must return these 15 columns in this order, because UNION
                // matches columns by position.
                string strQuerySql = "select distinct ItemNCode, ItemNCodeName, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch,FiscalYear,FiscalPeriod,StockWarehouseType,WarehouseNCode,LocationNCode,ItemType from ST_v_StockTradeCollectionDetail";

                // When the key is present and equal to "1", the first part is limited to the
                // page's ItemNCode. When the key is present with any other value, the first part
                // gets no WHERE at all. When the key is absent, strCriteria is applied only if the
                // config criteria are non-empty, so the grid conditions do not filter this part
                // when the config is empty; the RowFilter below applies them later.
                if ( this.PageParms.ContainsKey( "FromPage_HiddenCriteria" ) )
                {
                    if ( this.PageParms[ "FromPage_HiddenCriteria" ] == "1" )
                    {
                        strQuerySql = strQuerySql + " where ItemNCode='" + SqlText( this.PageParms[ "ItemNCode" ] ) + "'";
                    }
                }
                else if ( sbConfig.ToString() != "" )
                {
                    strQuerySql = strQuerySql + " where " + strCriteria;
                }

                // The second part reads initial balances and reports FiscalYear, FiscalPeriod and
                // StockWarehouseType as 0 for every row.
                strQuerySql = strQuerySql + " union select distinct ItemNCode, ItemNCodeName, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch,0 as FiscalYear,0 as FiscalPeriod,0 as StockWarehouseType,WarehouseNCode,LocationNCode,ItemType from IM_v_BalStockInit";

                // 组成“商品编码从至”的Where子句
                if ( this.m_ItemCodeFrom != "" )
                {
                    strWhere = strWhere + " where " + "ItemNCode >='" + SqlText( this.m_ItemCodeFrom ) + "' ";
                }

                if ( this.m_ItemCodeTo != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " ItemNCode <='" + SqlText( this.m_ItemCodeTo ) + "' ";
                }

                // This WHERE follows the second SELECT's FROM, so the item range filters only that
                // part; UNION also drops rows that are identical across parts.
                strQuerySql = strQuerySql + strWhere;

                // The third part joins the stock book to BDNCode twice, for the warehouse and
                // location codes, and to the item base; rows without a match in any join are
                // dropped by the inner joins.
                strQuerySql = strQuerySql + " union\r\nselect distinct i.NCode as ItemNCode,i.NCodeName as ItemNCodeName, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch,0 as FiscalYear,0 as FiscalPeriod,0 as StockWarehouseType,bw.NCode as WarehouseNCode,bl.NCode as LocationNCode,ItemType \r\nfrom dbo.IMStockBook ib\r\n\tinner join dbo.BDNCode bw on\r\n\t\tbw.NCodeItemID = ib.WarehouseNCodeID\r\n\tinner join dbo.BDNCode bl on\r\n\t\tbl.NCodeItemID = ib.LocationNCodeID\r\n    inner join dbo.MMItemBase i on\r\n        i.NCodeItemID=ib.ItemNCodeID";

                strWhere = "";

                if ( this.m_ItemCodeFrom != "" )
                {
                    strWhere = strWhere + " where " + "i.NCode >='" + SqlText( this.m_ItemCodeFrom ) + "' ";
                }

                if ( this.m_ItemCodeTo != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " i.NCode <='" + SqlText( this.m_ItemCodeTo ) + "' ";
                }

                // 过滤年度、会计期间范围的数据
                if ( this.m_FiscalYearFrom != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " FiscalYear >=" + this.m_FiscalYearFrom;
                }

                if ( this.m_FiscalYearTo != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " FiscalYear <=" + this.m_FiscalYearTo;
                }

                if ( this.m_FiscalPeriodFrom != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " FiscalPeriod >=" + this.m_FiscalPeriodFrom;
                }

                if ( this.m_FiscalPeriodTo != "" )
                {
                    strWhere = strWhere + ( strWhere != "" ? " and " : " where " );
                    strWhere = strWhere + " FiscalPeriod <=" + this.m_FiscalPeriodTo;
                }

                strQuerySql = strQuerySql + strWhere;
                // ORDER BY applies to the whole union; the loop below depends on rows arriving
                // grouped by item and, within an item, by attribute values.
                strQuerySql = strQuerySql + " order by ItemNCode, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch ";

                int p_errLoc = 0;
                enDataProxyError p_errID = enDataProxyError.None;
                string p_ErrMsg = "";
                int p_iRecAffects = 0;

                // Errors come back through the ref outputs and are passed to
                // WinFunction.ParseDBReturn.
                this.m_ResultView = ZalveZa.Data.WSSynCaller.DirectQuery( strQuerySql , "" , ref p_errLoc , ref p_errID , ref p_ErrMsg , ref p_iRecAffects );
                WinFunction.ParseDBReturn( p_errLoc , p_errID , p_ErrMsg , p_iRecAffects );

                // The old item table is disposed and replaced by an empty one with Code and Name,
                // which the loop below fills only on this fresh pass.
                if ( this.m_ItemTable != null )
                {
                    this.m_ItemTable.Dispose();
                    this.m_ItemTable = null;
                }

                isNewQuery = true;

                this.m_ItemTable = new DataTable();
                this.m_ItemTable.Columns.Add( "Code" , typeof( string ) );
                this.m_ItemTable.Columns.Add( "Name" , typeof( string ) );
            }

            string strItemCode = "";

            // On a navigation pass the current item comes from m_ItemRow, so m_ItemTable must
            // exist and m_ItemRow must be a valid index; ItemLast on an empty table leaves -1, and
            // this indexer then throws.
            if ( !isNewQuery )
            {
                strItemCode = this.m_ItemTable.Rows[ this.m_ItemRow ][ "Code" ].ToString().TrimEnd();
            }

            // The tables are rebuilt on a fresh query or when navigation changed the item; staying
            // on the same item goes to the else branch and keeps the tables.
            if ( isNewQuery || this.m_LastItemCode != strItemCode )
            {
                if ( this.m_AttribTable != null )
                {
                    this.m_AttribTable.Dispose();
                    this.m_AttribTable = null;
                }

                if ( this.m_BatchTable != null )
                {
                    this.m_BatchTable.Dispose();
                    this.m_BatchTable = null;
                }

                this.m_AttribTable = new DataTable();
                this.m_AttribTable.Columns.Add( "Name" , typeof( string ) );
                this.m_BatchTable = new DataTable();
                this.m_BatchTable.Columns.Add( "Name" , typeof( string ) );

                string strLastItem = "";
                string strLastAttrib = "";
                string strLastBatch = "";

                // Filtering a copy leaves the view and RowFilter of m_ResultView untouched for
                // later passes.
                DataTable dtResult = this.m_ResultView.Table.Copy();
                string strFilter = "";

                // The names are swapped: decimal_PeriodFrom ends as yearFrom*12+periodFrom and
                // decimal_PeriodTo as yearTo*12+periodTo. For 2023/11 to 2024/2 these are 24287
                // and 24290. All four values must be numeric here; an empty year-to or period
                // throws FormatException.
                decimal decimal_PeriodFrom = Convert.ToDecimal( this.m_FiscalYearFrom );
                decimal decimal_YearTo = Convert.ToDecimal( this.m_FiscalYearTo );
                decimal decimal_PeriodTo = Convert.ToDecimal( this.m_FiscalPeriodFrom );
                decimal decimal_EndPeriod = Convert.ToDecimal( this.m_FiscalPeriodTo );
                decimal_PeriodFrom = decimal_PeriodFrom * 12 + decimal_PeriodTo;
                decimal_PeriodTo = decimal_YearTo * 12 + decimal_EndPeriod;

                // 组成“仓库编码从至”的过滤条件
                if ( this.m_WarehouseFrom != "" )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " WarehouseNCode>= '" + SqlText( this.m_WarehouseFrom ) + "'";
                }

                if ( this.m_WarehouseTo != "" )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " WarehouseNCode<= '" + SqlText( this.m_WarehouseTo ) + "'";
                }

                // 组成“区域编码从至”的过滤条件
                if ( this.m_LocationFrom != "" )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " LocationNCode>= '" + SqlText( this.m_LocationFrom ) + "'";
                }

                if ( this.m_LocationTo != "" )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " LocationNCode<= '" + SqlText( this.m_LocationTo ) + "'";
                }

                // The warehouse-type rule is repeated in memory because the first SQL part may
                // have run without it; the other two parts report 0 and always pass.
                if ( this.m_mockCriteriaForST || !this.m_IncludeVirtualBill )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " StockWarehouseType = 0";
                }

                // ItemType is inserted unquoted, so it must be a number.
                if ( this.m_PageParms.ContainsKey( "ItemType" ) && this.m_PageParms[ "ItemType" ] != "" )
                {
                    if ( strFilter != "" )
                        strFilter = strFilter + " and ";

                    strFilter = strFilter + " ItemType=" + this.m_PageParms[ "ItemType" ];
                }

                // The period range is compared on the combined key, so year and period bounds act
                // together. For example, 2023/12 gives 24288, which lies inside 24287 to 24290.
                dtResult.DefaultView.RowFilter = ( strFilter == "" ? "" : strFilter + " and " ) + " (FiscalYear* 12+FiscalPeriod)>=" + decimal_PeriodFrom + " and (FiscalYear* 12+FiscalPeriod)<=" + decimal_PeriodTo;

                int iCount = dtResult.DefaultView.Count;

                for ( int i = 0 ; i < iCount ; i++ )
                {
                    // ToTable builds a new table of the filtered rows on each pass, and its row i
                    // is the same row as DefaultView[i] read below.
                    DataRow drItem = dtResult.DefaultView.ToTable().Rows[ i ];
                    string strCode = Convert.ToString( drItem[ "ItemNCode" ] ).TrimEnd();

                    // On a fresh query, the first filtered row's item becomes current. An item row
                    // is added each time the code changes from the previous row, which gives one
                    // row per item only because rows arrive sorted by ItemNCode, and each item's
                    // name comes from its first row.
                    if ( isNewQuery )
                    {
                        if ( strItemCode == "" )
                        {
                            strItemCode = strCode;
                        }

                        if ( strLastItem != strCode )
                        {
                            DataRow drNewItem = this.m_ItemTable.NewRow();
                            drNewItem[ "Code" ] = strCode;
                            drNewItem[ "Name" ] = Convert.ToString( drItem[ "ItemNCodeName" ] ).TrimEnd();
                            this.m_ItemTable.Rows.Add( drNewItem );
                            strLastItem = strCode;
                        }
                    }

                    DataRow drRow = dtResult.DefaultView[ i ].Row;

                    // Builds the attribute key: attributes 1 to 3 as numbers with two decimals,
                    // and 4 to 6 as text, with DBNull becoming an empty string. For example, 1.5,
                    // null, 2, "Red", null and null give "1.50,,2.00,Red,,,", always with a
                    // trailing comma.
                    string strAttrib1 = drRow[ "ItemAttrib1" ] == DBNull.Value ? "" : Convert.ToDecimal( drRow[ "ItemAttrib1" ] ).ToString( "0.00" ).TrimEnd();
                    string strAttrib2 = drRow[ "ItemAttrib2" ] == DBNull.Value ? "" : Convert.ToDecimal( drRow[ "ItemAttrib2" ] ).ToString( "0.00" ).TrimEnd();
                    string strAttrib3 = drRow[ "ItemAttrib3" ] == DBNull.Value ? "" : Convert.ToDecimal( drRow[ "ItemAttrib3" ] ).ToString( "0.00" ).TrimEnd();
                    string strRowItem = Convert.ToString( drRow[ "ItemNCode" ] ).TrimEnd();

                    string strAttrib = strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," +
                                       Convert.ToString( drRow[ "ItemAttrib4" ] ).TrimEnd() + "," +
                                       Convert.ToString( drRow[ "ItemAttrib5" ] ).TrimEnd() + "," +
                                       Convert.ToString( drRow[ "ItemAttrib6" ] ).TrimEnd() + ",";

                    string strBatch = Convert.ToString( drRow[ "ItemBatch" ] ).TrimEnd();

                    // 只收集当前商品的属性和批次
                    if ( strItemCode != strRowItem )
                    {
                        // Rows of other items are skipped before the last-seen values are updated,
                        // so they cannot break the run of the current item.
                        continue;
                    }

                    // An attribute row is added whenever the key differs from the previous row's
                    // key; because of the sort order this leaves one row per combination.
                    if ( this.m_DivideAttribute && strLastAttrib != strAttrib )
                    {
                        DataRow drNewAttrib = this.m_AttribTable.NewRow();
                        drNewAttrib[ "Name" ] = strAttrib;
                        this.m_AttribTable.Rows.Add( drNewAttrib );
                    }

                    // Batches need a scan of the whole table, because batch is the last sort key
                    // and the same batch recurs under several attribute combinations.
                    if ( this.m_DivideBatch && strLastBatch != strBatch )
                    {
                        bool isExist = false;

                        foreach ( DataRow drBatch in this.m_BatchTable.Rows )
                        {
                            if ( drBatch[ "Name" ].ToString().TrimEnd() == strBatch )
                            {
                                isExist = true;
                                break;
                            }
                        }

                        if ( !isExist )
                        {
                            DataRow drNewBatch = this.m_BatchTable.NewRow();
                            drNewBatch[ "Name" ] = strBatch;
                            this.m_BatchTable.Rows.Add( drNewBatch );
                        }
                    }

                    strLastAttrib = strAttrib;
                    strLastBatch = strBatch;
                }

                // Passes every listed item code to the tree, quoted and escaped, for example
                // "'A01','A02'". The cast chain requires Presentation to be a StockDeskBook_Query
                // whose AdapterResult is a StockDeskBook_Result.
                if ( isNewQuery && this.m_ItemTable != null )
                {
                    DataView dvItem = this.m_ItemTable.DefaultView;
                    string strItemCodes = "";

                    for ( int i = 0 ; i < dvItem.Count ; i++ )
                    {
                        if ( strItemCodes != "" )
                        {
                            strItemCodes = strItemCodes + ",";
                        }

                        strItemCodes = strItemCodes + "'" + SqlText( dvItem[ i ][ "Code" ].ToString().TrimEnd() ) + "'";
                    }

                    ((StockDeskBook_Result)((StockDeskBook_Query)this.Presentation).AdapterResult).RefreshTreeView( strItemCodes );
                }

                // 定位到来源页面传入的商品属性
                if ( this.m_PageParms.ContainsKey( "ItemAttrib1" )
                    && this.m_PageParms.ContainsKey( "ItemAttrib2" )
                    && this.m_PageParms.ContainsKey( "ItemAttrib3" )
                    && this.m_PageParms.ContainsKey( "ItemAttrib4" )
                    && this.m_PageParms.ContainsKey( "ItemAttrib5" )
                    && this.m_PageParms.ContainsKey( "ItemAttrib6" ) )
                {
                    // The parameters are joined in the same seven-part form as the attribute key,
                    // so attributes 1 to 3 must arrive with two decimals ("1.50", not "1.5") to
                    // match. When nothing matches, m_AttribRow keeps its earlier value.
                    string strParmAttrib = this.m_PageParms[ "ItemAttrib1" ] + "," +
                                           this.m_PageParms[ "ItemAttrib2" ] + "," +
                                           this.m_PageParms[ "ItemAttrib3" ] + "," +
                                           this.m_PageParms[ "ItemAttrib4" ] + "," +
                                           this.m_PageParms[ "ItemAttrib5" ] + "," +
                                           this.m_PageParms[ "ItemAttrib6" ] + ",";

                    for ( int i = 0 ; i < this.m_AttribTable.Rows.Count ; i++ )
                    {
                        if ( this.m_AttribTable.Rows[ i ][ "Name" ].ToString() == strParmAttrib )
                        {
                            this.m_AttribRow = i;
                            break;
                        }
                    }
                }

                // Records the item the tables belong to; only the batch index restarts at 0, while
                // the attribute index is kept.
                this.m_LastItemCode = strItemCode;
                this.m_BatchRow = 0;
            }
            else
            {
                // On the same item, the tables are emptied if the matching option was switched off
                // since the last pass, so the criteria below skip them.
                if ( !this.m_DivideAttribute && this.m_AttribTable != null && this.m_AttribTable.Rows.Count > 0 )
                {
                    this.m_AttribTable.Clear();
                }

                if ( !this.m_DivideBatch && this.m_BatchTable != null && this.m_BatchTable.Rows.Count > 0 )
                {
                    this.m_BatchTable.Clear();
                }
            }

            // 网格只显示当前商品
            if ( strItemCode != "" )
            {
                strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemNCode='" + SqlText( strItemCode ) + "'";
            }

            this.m_CurrentItemCode = strItemCode;

            // 组成“商品属性”的条件
            if ( this.m_DivideAttribute && this.m_AttribTable != null && this.m_AttribTable.Rows.Count > this.m_AttribRow )
            {
                string strAttrib1 = "";
                string strAttrib2 = "";
                string strAttrib3 = "";
                string strAttrib4 = "";
                string strAttrib5 = "";
                string strAttrib6 = "";

                // The trailing comma makes Split return seven parts; the switch keeps only the
                // first six. For "1.50,,2.00,Red,,," this gives attribute 1 "1.50", attribute 3
                // "2.00" and attribute 4 "Red", with the rest empty.
                string[] arrItemAttrib = this.m_AttribTable.Rows[ this.m_AttribRow ][ "Name" ].ToString().TrimEnd().Split( ',' );

                for ( int i = 0 ; i < arrItemAttrib.Length ; i++ )
                {
                    switch ( i + 1 )
                    {
                        case 1:
                            strAttrib1 = arrItemAttrib[ i ].TrimEnd();
                            break;
                        case 2:
                            strAttrib2 = arrItemAttrib[ i ].TrimEnd();
                            break;
                        case 3:
                            strAttrib3 = arrItemAttrib[ i ].TrimEnd();
                            break;
                        case 4:
                            strAttrib4 = arrItemAttrib[ i ].TrimEnd();
                            break;
                        case 5:
                            strAttrib5 = arrItemAttrib[ i ].TrimEnd();
                            break;
                        case 6:
                            strAttrib6 = arrItemAttrib[ i ].TrimEnd();
                            break;
                    }
                }

                // Empty parts add no condition, so the grid matches any value there. Attributes 1
                // to 3 are compared unquoted as numbers and 4 to 6 as escaped text. When all six
                // are empty, the stored attribute text keeps its value from an earlier pass.
                if ( strAttrib1 != "" || strAttrib2 != "" || strAttrib3 != "" || strAttrib4 != "" || strAttrib5 != "" || strAttrib6 != "" )
                {
                    if ( strAttrib1 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib1=" + strAttrib1;

                    if ( strAttrib2 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib2=" + strAttrib2;

                    if ( strAttrib3 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib3=" + strAttrib3;

                    if ( strAttrib4 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib4='" + SqlText( strAttrib4 ) + "'";

                    if ( strAttrib5 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib5='" + SqlText( strAttrib5 ) + "'";

                    if ( strAttrib6 != "" )
                        strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemAttrib6='" + SqlText( strAttrib6 ) + "'";

                    // The six-part form without a trailing comma is what GetSummationVal splits.
                    this.m_CurrentAttrib = strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," + strAttrib4 + "," + strAttrib5 + "," + strAttrib6;
                    this.m_AttribCriteria = strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," + strAttrib4 + "," + strAttrib5 + "," + strAttrib6;
                }
            }

            // 组成“商品批次”的条件
            if ( this.m_DivideBatch && this.m_BatchTable != null && this.m_BatchTable.Rows.Count > this.m_BatchRow )
            {
                // An empty batch name adds no condition and leaves m_CurrentBatch as it was.
                string strBatch = this.m_BatchTable.Rows[ this.m_BatchRow ][ "Name" ].ToString().TrimEnd();

                if ( strBatch != "" )
                {
                    strGridCriteria = strGridCriteria + ( strGridCriteria == "" ? "" : " AND " ) + " ItemBatch='" + SqlText( strBatch ) + "'";
                    this.m_CurrentBatch = strBatch;
                }
            }

            // Replaces the stored text with display labels: "<无>" when splitting is on but no
            // attribute was recorded, and "<所有>" when splitting is off. With splitting off,
            // GetSummationVal skips the attribute and batch clauses, so "<所有>" never reaches its
            // SQL.
            if ( this.m_DivideAttribute )
            {
                if ( this.m_AttribCriteria == "" )
                {
                    this.m_CurrentAttrib = "<无>";
                }
                else if ( this.m_CurrentAttrib == "" )
                {
                    this.m_CurrentAttrib = "<无>";
                }
            }
            else
            {
                this.m_CurrentAttrib = "<所有>";
            }

            if ( this.m_DivideBatch )
            {
                if ( this.m_CurrentBatch == "" )
                {
                    this.m_CurrentBatch = "<无>";
                }
            }
            else
            {
                this.m_CurrentBatch = "<所有>";
            }

            // 调用方法获取汇总数据
            this.GetSummationVal();

            // 过滤年度范围的数据
            if ( this.m_FiscalYearFrom != "" )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                // Each bound is a separate condition on its own column, unlike the combined
                // year*12+period key used by the RowFilter above.
                strGridCriteria = strGridCriteria + " FiscalYear >=" + this.m_FiscalYearFrom;
            }

            if ( this.m_FiscalYearTo != "" )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                strGridCriteria = strGridCriteria + " FiscalYear <=" + this.m_FiscalYearTo;
            }

            // 过滤会计期间范围的数据
            if ( this.m_FiscalPeriodFrom != "" )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                strGridCriteria = strGridCriteria + " FiscalPeriod >=" + this.m_FiscalPeriodFrom;
            }

            if ( this.m_FiscalPeriodTo != "" )
            {
                if ( strGridCriteria != "" )
                    strGridCriteria = strGridCriteria + " and ";

                strGridCriteria = strGridCriteria + " FiscalPeriod <=" + this.m_FiscalPeriodTo;
            }
        }
        #endregion

        /// <summary>
        /// Adds no checks of its own; validation is left entirely to the base.
        /// </summary>
        public override void ValidateCriteria( out bool passValidation )
        {
            base.ValidateCriteria( out passValidation );
        }

        /// <summary>
        /// Exposes the live tables, not copies; they are null until the first PrepareCriteria and
        /// are replaced on each rebuild.
        /// </summary>
        internal DataTable ItemTable
        {
            get
            {
                return this.m_ItemTable;
            }
        }

        internal DataTable ItemAttribTable
        {
            get
            {
                return this.m_AttribTable;
            }
        }

        internal DataTable ItemBatchTable
        {
            get
            {
                return this.m_BatchTable;
            }
        }

        /// <summary>
        /// The totals are those from the most recent GetSummationVal call.
        /// </summary>
        public decimal StartPureQty
        {
            get
            {
                return decimal_StartPureQty;
            }
        }

        public decimal StartSndPureQty
        {
            get
            {
                return decimal_StartSndPureQty;
            }
        }

        public decimal SumStartTotalAmount
        {
            get
            {
                return decimal_SumStartTotalAmount;
            }
        }

        public decimal InPureQty
        {
            get
            {
                return decimal_InPureQty;
            }
        }

        public decimal InSndPureQty
        {
            get
            {
                return decimal_InSndPureQty;
            }
        }

        /// <summary>
        /// Returns the editor's raw text, not the normalized or defaulted fields, so with an empty
        /// editor it returns "" even though the query used the current year and month.
        /// </summary>
        public string FiscalYearFrom
        {
            get
            {
                return this.FiscalYearStart.Text.Trim();
            }
        }

        public string FiscalPeriodFrom
        {
            get
            {
                return this.FiscalPeriodStart.Text.Trim();
            }
        }

        public string FiscalYearTo
        {
            get
            {
                return this.FiscalYearEnd.Text.Trim();
            }
        }

        public string FiscalPeriodTo
        {
            get
            {
                return this.FiscalPeriodEnd.Text.Trim();
            }
        }

        public decimal InTotalAmount
        {
            get
            {
                return decimal_InTotalAmount;
            }
        }

        public decimal OutPureQty
        {
            get
            {
                return decimal_OutPureQty;
            }
        }

        public decimal OutSndPureQty
        {
            get
            {
                return decimal_OutSndPureQty;
            }
        }

        public decimal OutTotalAmount
        {
            get
            {
                return decimal_OutTotalAmount;
            }
        }

        #region GetPeriodStatus
        /// <summary>
        /// 获取会计期间的状态
        /// </summary>
        /// <param name="FiscalYear"></param>
        /// <param name="FiscalPeriod"></param>
        /// <param name="IsStart"></param>
        /// <param name="PeriodStatus"></param>
        /// <param name="lastPeriodStatus"></param>
        private void GetPeriodStatus( int FiscalYear, int FiscalPeriod, out bool IsStart, out int PeriodStatus, out int lastPeriodStatus )
        {
            // The input table is named "IN" and has seven columns, but only FiscalYear and
            // FiscalPeriod are filled; the other five stay null in its single row.
            DataTable p_dtInParms = new DataTable( "IN" );
            DataRow p_drInParms;
            int p_errLoc = 0;
            enDataProxyError p_errID = enDataProxyError.None;
            string p_ErrMsg = "";
            int p_iRecAffects = 0;

            DataView dvOut = null;
            DataSet dsInOut = null;

            p_dtInParms.Columns.Add( "SessionID" , typeof(Int64) );
            p_dtInParms.Columns.Add( "LoginName" , typeof(string) );
            p_dtInParms.Columns.Add( "FiscalYear" , typeof(int) );
            p_dtInParms.Columns.Add( "FiscalPeriod" , typeof(int) );
            p_dtInParms.Columns.Add( "IsStartPeriod" , typeof(bool) );
            p_dtInParms.Columns.Add( "PeriodStatusIM" , typeof(int) );
            p_dtInParms.Columns.Add( "PeriodStatusIM_Last" , typeof(int) );

            p_drInParms = p_dtInParms.NewRow();
            p_drInParms[ "FiscalYear" ] = FiscalYear;
            p_drInParms[ "FiscalPeriod" ] = FiscalPeriod;
            p_dtInParms.Rows.Add( p_drInParms );
            // AcceptChanges marks the added row as unchanged before it is sent.
            p_dtInParms.AcceptChanges();

            // Calls the data service 32111 with the input table; its output rows come back in
            // dvOut.
            ZalveZa.Data.WSSynCaller.Execute( 32111 , p_dtInParms , "" , ref dvOut , ref dsInOut , ref p_errLoc , ref p_errID , ref p_ErrMsg , ref p_iRecAffects );

            // ParseDBReturn gets only the three error values here, and the same three are then
            // checked directly.
            WinFunction.ParseDBReturn( p_errLoc , p_errID , p_ErrMsg );

            // On any reported error the message is shown, and the outputs become false, -1 and -1.
            if( p_errLoc != 0 || p_errID != 0 || p_ErrMsg != "" )
            {
                IsStart = false;
                PeriodStatus = -1;
                lastPeriodStatus = -1;
                WinFunction.ShowErrorMessage( p_ErrMsg );
                return;
            }

            // An empty result gives the same defaults without a message, so callers cannot tell
            // "no data" from "error" by the values alone.
            if( dvOut == null || dvOut.Count <= 0 )
            {
                IsStart = false;
                PeriodStatus = -1;
                lastPeriodStatus = -1;
                return;
            }

            // Output columns carry an "@" prefix; a DBNull value becomes false for the start flag
            // and -1 for either status.
            IsStart = dvOut[ 0 ][ "@IsStartPeriod" ] == DBNull.Value ? false : Convert.ToBoolean( dvOut[ 0 ][ "@IsStartPeriod" ] );

            PeriodStatus = dvOut[ 0 ][ "@PeriodStatusIM" ] == DBNull.Value ? -1 : Convert.ToInt32( dvOut[ 0 ][ "@PeriodStatusIM" ] );

            lastPeriodStatus = dvOut[ 0 ][ "@PeriodStatusIM_Last" ] == DBNull.Value ? -1 : Convert.ToInt32( dvOut[ 0 ][ "@PeriodStatusIM_Last" ] );
        }
        #endregion

        #region GetSummationVal
        /// <summary>
        /// 获取当前商品的期初数量、金额以及之前期间的入库、出库汇总
        /// </summary>
        private void GetSummationVal()
        {
            // iReturnRecAffects fills the slot in which PrepareCriteria passes its error location,
            // and it is handed to ParseDBReturn in that position.
            int iReturnRecAffects = 0;

            enDataProxyError p_OutErrID = enDataProxyError.None;

            string p_outErrorMsg = "";

            int iAffectRecords = 0;

            string[] arrItemAttrib;

            string strQuerySql = "";

            // Shared FROM and WHERE tail reused by both queries below, each appending its own
            // period condition. Only FiscalYearFrom is used, so both totals stay inside that one
            // year.
            strQuerySql = strQuerySql + " From IM_v_StockBook";
            strQuerySql = strQuerySql + " Where FiscalYear = " + this.m_FiscalYearFrom;

            // This view names the column WarehouseType rather than StockWarehouseType.
            if( this.m_mockCriteriaForST || !this.m_IncludeVirtualBill )
            {
                strQuerySql = strQuerySql + " and WarehouseType = 0";
            }

            // 组成“仓库编码从至”的Where子句
            if( this.m_WarehouseFrom != "" )
            {
                strQuerySql = strQuerySql + " And WarehouseNCode >= '" + SqlText( this.m_WarehouseFrom ) + "' ";
            }

            if( this.m_WarehouseTo != "" )
            {
                strQuerySql = strQuerySql + " And WarehouseNCode <= '" + SqlText( this.m_WarehouseTo ) + "'";
            }

            // 组成“区域编码从至”的Where子句
            if( this.m_LocationFrom != "" )
            {
                strQuerySql = strQuerySql + " And LocationNCode >= '" + SqlText( this.m_LocationFrom ) + "' ";
            }

            if( this.m_LocationTo != "" )
            {
                strQuerySql = strQuerySql + " And LocationNCode <= '" + SqlText( this.m_LocationTo ) + "'";
            }

            // An empty current item still produces ItemNCode = '', which matches only rows with an
            // empty code.
            strQuerySql = strQuerySql + " And ItemNCode = '" + SqlText( this.m_CurrentItemCode ) + "'";

            // 组成“商品属性”的Where子句
            if( this.m_DivideAttribute && this.m_CurrentAttrib != "" )
            {
                arrItemAttrib = this.m_CurrentAttrib.Split( ',' );

                for( int i = 0 ; i < arrItemAttrib.Length ; i++ )
                {
                    int iAttribIndex = i + 1;

                    switch( iAttribIndex )
                    {
                        case 1:
                        case 2:
                        case 3:
                            if( arrItemAttrib[ i ].TrimEnd() != "" )
                            {
                                strQuerySql = strQuerySql + " And isnull( ItemAttrib" + iAttribIndex + ",0) = isnull(" + arrItemAttrib[ i ] + ",0)";
                            }
                            else
                            {
                                strQuerySql = strQuerySql + " And isnull( ItemAttrib" + iAttribIndex + ",0) = 0";
                            }
                            break;

                        case 4:
                        case 5:
                        case 6:
                            if( arrItemAttrib[ i ].TrimEnd() != "" )
                            {
                                strQuerySql = strQuerySql + " And isnull( ItemAttrib" + iAttribIndex + ",'') = '" + SqlText( arrItemAttrib[ i ] ) + "'";
                            }
                            else
                            {
                                strQuerySql = strQuerySql + " And isnull( ItemAttrib" + iAttribIndex + ",'') = ''";
                            }
                            break;
                    }
                }
            }

            // 组成“商品批次”的Where子句
            if( this.m_DivideBatch && this.m_CurrentBatch != "" )
            {
                // isnull makes a null batch match only an empty m_CurrentBatch.
                strQuerySql = strQuerySql + " And isnull( ItemBatch, '' ) = '" + SqlText( this.m_CurrentBatch ) + "'";
            }

            // Opening totals come from the single starting period; starting at 2024/3, this sums
            // the period 3 rows of 2024.
            DataView dvStart = ZalveZa.Data.WSSynCaller.DirectQuery( "Select Sum( StartPureQty ) As SumStartPureQty, Sum( StartSndPureQty ) As SumStartSndPureQty, Sum( StartTotalAmount ) as SumStartTotalAmount " + strQuerySql + " And FiscalPeriod = " + this.m_FiscalPeriodFrom , "" ,
                ref iReturnRecAffects , ref p_OutErrID , ref p_outErrorMsg , ref iAffectRecords );

            WinFunction.ParseDBReturn( iReturnRecAffects , p_OutErrID , p_outErrorMsg , iAffectRecords );

            // An aggregate without GROUP BY returns one row even when nothing matches, with NULL
            // sums, which become 0 here. If the view came back empty, the previous totals would
            // stay.
            if( dvStart.Count > 0 )
            {
                if( dvStart[ 0 ][ "SumStartPureQty" ] != System.DBNull.Value )
                {
                    decimal_StartPureQty = Convert.ToDecimal( dvStart[ 0 ][ "SumStartPureQty" ] );
                }

                else
                {
                    decimal_StartPureQty = 0.0M;
                }

                if( dvStart[ 0 ][ "SumStartSndPureQty" ] != System.DBNull.Value )
                {
                    decimal_StartSndPureQty = Convert.ToDecimal( dvStart[ 0 ][ "SumStartSndPureQty" ] );
                }
                else
                {
                    decimal_StartSndPureQty = 0.0M;
                }

                if( dvStart[ 0 ][ "SumStartTotalAmount" ] != System.DBNull.Value )
                {
                    decimal_SumStartTotalAmount = Convert.ToDecimal( dvStart[ 0 ][ "SumStartTotalAmount" ] );
                }

                else
                {
                    decimal_SumStartTotalAmount = 0.0M;
                }
            }

            // Movements are summed over the earlier periods of the same year; starting at 2024/3,
            // this covers periods 1 and 2.
            DataView dvSum = ZalveZa.Data.WSSynCaller.DirectQuery( "Select sum( InPureQty ) As SumInPureQty, sum( InSndPureQty ) As SumInSndPureQty, sum( InTotalAmount ) as SumInTotalAmount, sum( OutPureQty ) as SumOutPureQty, sum( OutSndPureQty ) as SumOutSndPureQty, sum( OutTotalAmount ) as SumOutTotalAmount " + strQuerySql + " And FiscalPeriod < " + this.m_FiscalPeriodFrom ,
                                "" , ref iReturnRecAffects , ref p_OutErrID , ref p_outErrorMsg , ref iAffectRecords );

            WinFunction.ParseDBReturn( iReturnRecAffects , p_OutErrID , p_outErrorMsg , iAffectRecords );

            // Returning here would keep the in and out totals from the previous call.
            if( dvSum.Count <= 0 )
            {
                return;
            }

            if( dvSum[ 0 ][ "SumInPureQty" ] != System.DBNull.Value )
            {
                decimal_InPureQty = Convert.ToDecimal( dvSum[ 0 ][ "SumInPureQty" ] );
            }

            else
            {
                decimal_InPureQty = 0.0M;
            }

            if( dvSum[ 0 ][ "SumInSndPureQty" ] != System.DBNull.Value )
            {
                decimal_InSndPureQty = Convert.ToDecimal( dvSum[ 0 ][ "SumInSndPureQty" ] );
            }

            else
            {
                decimal_InSndPureQty = 0.0M;
            }

            if( dvSum[ 0 ][ "SumInTotalAmount" ] != System.DBNull.Value )
            {
                decimal_InTotalAmount = Convert.ToDecimal( dvSum[ 0 ][ "SumInTotalAmount" ] );
            }

            else
            {
                decimal_InTotalAmount = 0.0M;
            }

            if( dvSum[ 0 ][ "SumOutPureQty" ] != System.DBNull.Value )
            {
                decimal_OutPureQty = Convert.ToDecimal( dvSum[ 0 ][ "SumOutPureQty" ] );
            }

            else
            {
                decimal_OutPureQty = 0.0M;
            }

            if( dvSum[ 0 ][ "SumOutSndPureQty" ] != System.DBNull.Value )
            {
                decimal_OutSndPureQty = Convert.ToDecimal( dvSum[ 0 ][ "SumOutSndPureQty" ] );
            }

            else
            {
                decimal_OutSndPureQty = 0.0M;
            }

            if( dvSum[ 0 ][ "SumOutTotalAmount" ] != System.DBNull.Value )
            {
                decimal_OutTotalAmount = Convert.ToDecimal( dvSum[ 0 ][ "SumOutTotalAmount" ] );
            }

            else
            {
                decimal_OutTotalAmount = 0.0M;
            }
        }
        #endregion

        #region 选择商品、属性、批次
        /// <summary>
        /// 通过选择方式获取商品、属性、批次信息
        /// </summary>
        /// <param name="inType">选择类型</param>
        /// <param name="findRow">选中的行</param>
        internal void SelectItem( NavigateType inType , int findRow )
        {
            // m_ItemAct is set before the switch, even for values the switch ignores. Passing None
            // therefore makes the next PrepareCriteria run a fresh query, while any other value
            // makes it reuse the cached rows.
            this.m_ItemAct = inType;

            // The "as" cast yields null for any other result type, and the item cases would then
            // throw on SelectTreeNode.
            StockDeskBook_Result p_QueryResult = ((StockDeskBook_Query)this.Presentation).AdapterResult as StockDeskBook_Result;

            switch ( inType )
            {
                // Item moves hand the new row and a key string to the tree and return before
                // PerformQuery. ItemPrev at row 0 and ItemNext at the last row return without any
                // change. ItemLast on an empty table gives -1, and ItemSelect accepts findRow
                // without a bounds check.
                case NavigateType.ItemFirst:
                    this.m_ItemRow = 0;
                    p_QueryResult.SelectTreeNode( this.m_ItemRow , "ItemFirst" );
                    return;

                case NavigateType.ItemPrev:
                    if ( this.m_ItemRow <= 0 )
                    {
                        return;
                    }

                    this.m_ItemRow--;
                    p_QueryResult.SelectTreeNode( this.m_ItemRow , "ItemPrev" );
                    return;

                case NavigateType.ItemNext:
                    if ( this.m_ItemRow >= this.m_ItemTable.Rows.Count - 1 )
                    {
                        return;
                    }

                    this.m_ItemRow++;
                    p_QueryResult.SelectTreeNode( this.m_ItemRow , "ItemNext" );
                    return;

                case NavigateType.ItemLast:
                    this.m_ItemRow = this.m_ItemTable.Rows.Count - 1;
                    p_QueryResult.SelectTreeNode( this.m_ItemRow , "ItemLast" );
                    return;

                case NavigateType.ItemSelect:
                    this.m_ItemRow = findRow;
                    p_QueryResult.SelectTreeNode( this.m_ItemRow , "ItemSelect" );
                    return;

                // Batch and attribute moves clamp Prev and Next at the ends. Last on an empty
                // table gives -1, and Select takes findRow unchecked. Each one then falls through
                // to PerformQuery.
                case NavigateType.BatchFirst:
                    this.m_BatchRow = 0;
                    break;

                case NavigateType.BatchPrev:
                    if ( this.m_BatchRow > 0 )
                    {
                        this.m_BatchRow--;
                    }
                    break;

                case NavigateType.BatchNext:
                    if ( this.m_BatchRow < this.m_BatchTable.Rows.Count - 1 )
                    {
                        this.m_BatchRow++;
                    }
                    break;

                case NavigateType.BatchLast:
                    this.m_BatchRow = this.m_BatchTable.Rows.Count - 1;
                    break;

                case NavigateType.BatchSelect:
                    this.m_BatchRow = findRow;
                    break;

                case NavigateType.AttribFirst:
                    this.m_AttribRow = 0;
                    break;

                case NavigateType.AttribPrev:
                    if ( this.m_AttribRow > 0 )
                    {
                        this.m_AttribRow--;
                    }
                    break;

                case NavigateType.AttribNext:
                    if ( this.m_AttribRow < this.m_AttribTable.Rows.Count - 1 )
                    {
                        this.m_AttribRow++;
                    }
                    break;

                case NavigateType.AttribLast:
                    this.m_AttribRow = this.m_AttribTable.Rows.Count - 1;
                    break;

                case NavigateType.AttribSelect:
                    this.m_AttribRow = findRow;
                    break;

                default:
                    return;
            }

            // 刷新明细信息
            ((PresentationQuery)this.Presentation).PerformQuery();
        }
        #endregion

        #region 按键盘、工具条设置商品浏览方式
        /// <summary>
        /// 按键盘、工具条设置商品浏览方式
        /// </summary>
        internal void SetItemAction( int itemRow , string key )
        {
            // Records the row and maps the same key strings that SelectItem passes to
            // SelectTreeNode. An unknown key still stores the row but leaves m_ItemAct unchanged.
            // Nothing is queried here.
            this.m_ItemRow = itemRow;

            if (key == "ItemFirst")
            {
                this.m_ItemAct = NavigateType.ItemFirst;
            }
            else
            {
                if (key == "ItemPrev")
                {
                    this.m_ItemAct = NavigateType.ItemPrev;
                }
                else
                {
                    if (key == "ItemNext")
                    {
                        this.m_ItemAct = NavigateType.ItemNext;
                    }
                    else
                    {
                        if (key == "ItemLast")
                        {
                            this.m_ItemAct = NavigateType.ItemLast;
                        }
                        else
                        {
                            if (key != "ItemSelect")
                            {
                                return;
                            }

                            this.m_ItemAct = NavigateType.ItemSelect;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal, so a'b becomes a''b; null
        /// becomes an empty string.
        /// </summary>
        private static string SqlText( string value )
        {
            return value == null ? "" : value.Replace( "'" , "''" );
        }

        /// <summary>
        /// Parses with the current culture and writes with the invariant culture, so a culture that
        /// uses a comma separator turns "1,5" into "1.5". Empty text stays empty, and non-numeric
        /// text throws FormatException.
        /// </summary>
        private static string SqlNumber( string value )
        {
            return value == "" ? "" : decimal.Parse( value ).ToString( CultureInfo.InvariantCulture );
        }
    }
}
