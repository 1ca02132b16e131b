/*
 * Drives a cutting-optimisation query form. It loads the optimisation settings from a saved header
 * row when PutMeterialHeaderNo is non-empty, or from system default values otherwise, and shows
 * them in text boxes, check boxes and two combo boxes. GetMeterialQuery then copies those settings
 * into presentationQuery. The form also builds and opens secondary queries for the optimisation
 * result grid, the cutting list grid and the material stock grid. Each one's BeforeOpen handler
 * creates the result adapter for its grid and stores it on presentationQuery. The handlers and
 * loaders dereference presentationQuery, which OnGetPresentationQuery creates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;


namespace ZalveZa.PT
{
    public partial class PTInvoiceMeterialList_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        #region 库存设置
        /// <summary>
        /// Writes the typed stock remainder into presentationQuery.mdecInStockMaterialLeft,
        /// accepting any text decimal.TryParse can read, such as "12.5".
        /// </summary>
        private void ValidateInStockMaterialLeft(object sender, EventArgs e)
        {
            try
            {
                // Guards against the handler firing before OnGetPresentationQuery has created the
                // query object; in that case the input is ignored.
                if (presentationQuery != null)
                {
                    if (this.txt_InStockMaterialLeft.Text == "")
                    {
                        // An empty box leaves mdecInStockMaterialLeft at whatever value it already
                        // held, rather than resetting it to zero.
                        return;
                    }
                    decimal leftlenth;
                    if (!decimal.TryParse(this.txt_InStockMaterialLeft.Text, out leftlenth))
                    {
                        // For non-numeric text such as "abc", the user is warned and the box is
                        // emptied, so the stored value is not changed.
                        MessageHelper.ShowTips("只能输入数字");
                        // If this handler runs again on the cleared text, the empty check above
                        // returns before parsing.
                        this.txt_InStockMaterialLeft.Clear();
                        return;
                    }
                    presentationQuery.mdecInStockMaterialLeft = leftlenth;
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error is shown to the user instead of propagating out of the
                // event handler.
                ShowException(ex);
            }
        }
        #endregion

        #region 开料列表设置
        /// <summary>
        /// Copies the chosen original colour name into presentationQuery.btd, then refreshes both
        /// the main query and the material stock query so they pick it up.
        /// </summary>
        private void UpdateColorName(object sender, EventArgs e)
        {
            if (this.cbo_OriginalColor.SelectedItem != null)
            {
                // SelectedItem.ToString() gives the item's text, which is what the refresh calls
                // below see in btd.
                presentationQuery.btd = this.cbo_OriginalColor.SelectedItem.ToString();
                // The refresh order is the main query first, then resultFormMeterialStock; both
                // must already exist, or these calls throw.
                presentationQuery.RefreshForm();
                resultFormMeterialStock.RefreshForm();
            }
            else
            {
                // With no selection, btd is cleared to an empty string but neither form is
                // refreshed.
                presentationQuery.btd = "";
            }
        }
        /// <summary>
        /// Keeps the colour combo and presentationQuery.btc in step with the check box: checked
        /// disables the combo and sets btc true, unchecked enables it and sets btc false.
        /// </summary>
        private void ToggleOriginalColor(object sender, EventArgs e)
        {
            this.cbo_OriginalColor.Enabled = !this.chk_IsUseOriginalColor.Checked;
            // btc is reset first and only raised when the box is checked, so it always ends up
            // equal to the check box state.
            presentationQuery.btc = false;
            if (this.chk_IsUseOriginalColor.Checked)
            {
                presentationQuery.btc = true;
            }
            // Both queries are refreshed on every toggle, in either direction.
            presentationQuery.RefreshForm();
            resultFormMeterialStock.RefreshForm();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Pushes every optimisation setting from the controls into presentationQuery fields.
        /// LoadOptimizeSettings calls it after filling the controls.
        /// </summary>
        public void GetMeterialQuery()
        {
            // Booleans are copied straight from the check boxes.
            presentationQuery.bts = this.chk_LeftFirst.Checked;
            presentationQuery.btt = this.chk_ConsiderStock.Checked;
            presentationQuery.btu = this.chk_IsContainItemConfig.Checked;
            // Numeric texts go through ConvertHelper.ToDecimal and are then cast to int, which
            // truncates toward zero (for example "12.7" becomes 12); a value outside the int range
            // makes the cast throw OverflowException.
            presentationQuery.btv = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_CuttingSew.Text);
            presentationQuery.btw = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_RejectLenght.Text);
            presentationQuery.btx = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_ShortLenght.Text);
            presentationQuery.btz = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_MaxShortCount.Text);
            presentationQuery.bua = this.chk_UseConsiderLenStep.Checked;
            // The optimise range stays text and is passed through as a string, not parsed.
            presentationQuery.bub = ZalveZa.Common.Converter.ToString(this.txt_OptimizeRange.Text);
            presentationQuery.buc = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_RegularRuler.Text);
            presentationQuery.bud = (int)ZalveZa.Common.ConvertHelper.ToDecimal(this.txt_MaterialNum.Text);
            presentationQuery.bue = this.chk_IsDisplayCustomBrand.Checked;
            presentationQuery.buf = this.chk_IsDisplayAngle.Checked;
            presentationQuery.bug = this.chk_IsDisCombine.Checked;
            // Both combos are bound to DataTables, so SelectedItem is a DataRowView and its
            // "Value" column holds the numeric code. An item must be selected, because a null
            // SelectedItem would fail at the indexer.
            DataRowView drvType = (DataRowView)this.cmb_OptimizeType.SelectedItem;
            // With the type table built in LoadOptimizeSettings, bty ends up 1 or 2.
            presentationQuery.bty = (int)ZalveZa.Common.ConvertHelper.ToDecimal(drvType["Value"].ToString());
            DataRowView drvLevel = (DataRowView)this.cmb_OptimizeLevel.SelectedItem;
            // With the level table built in LoadOptimizeSettings, buh ends up 1, 2 or 3.
            presentationQuery.buh = (int)ZalveZa.Common.ConvertHelper.ToDecimal(drvLevel["Value"].ToString());
        }

        /// <summary>
        /// Form load sequence: open the two optimisation result queries, split the window evenly,
        /// bind both combos to fixed code tables, fill the controls from the header or from
        /// defaults, then push everything into presentationQuery.
        /// </summary>
        private void LoadOptimizeSettings(object sender, EventArgs e)
        {
            try
            {
                // Both result queries are opened before the settings load. They take
                // PutMeterialHeaderNo as a parameter, and InitOptimizeResultQueryDisplay reads
                // presentationQuery.btl.
                InitOptimizeResultQuery();
                InitOptimizeResultQueryDisplay();
                // Half the container width goes to the first panel; for example, a 1200-pixel
                // container puts the splitter at 600.
                this.splitContainer_Main.SplitterDistance = this.splitContainer_Main.Size.Width / 2;

                // Optimisation level codes: 1 fast, 2 normal, 3 slow. Value is the code stored and
                // compared; Name is the text shown.
                DataTable levelTable = new DataTable();
                levelTable.Columns.Add("Value", typeof(int));
                levelTable.Columns.Add("Name", typeof(string));
                DataRow levelRow = levelTable.NewRow();
                levelRow["Value"] = 1;
                levelRow["Name"] = "快速";
                levelTable.Rows.Add(levelRow);
                levelRow = levelTable.NewRow();
                levelRow["Value"] = 2;
                levelRow["Name"] = "普通";
                levelTable.Rows.Add(levelRow);
                levelRow = levelTable.NewRow();
                levelRow["Value"] = 3;
                levelRow["Name"] = "用时较长";
                levelTable.Rows.Add(levelRow);
                // The combos are bound here, before any SelectedValue is assigned below, because
                // SelectedValue is matched against the ValueMember column of the bound table.
                this.cmb_OptimizeLevel.DataSource = levelTable;
                this.cmb_OptimizeLevel.DisplayMember = "Name";
                this.cmb_OptimizeLevel.ValueMember = "Value";

                // Optimisation type codes: 1 material utilisation first, 2 cutting efficiency
                // first.
                DataTable typeTable = new DataTable();
                typeTable.Columns.Add("Value", typeof(int));
                typeTable.Columns.Add("Name", typeof(string));
                DataRow typeRow = typeTable.NewRow();
                typeRow["Value"] = 1;
                typeRow["Name"] = "型材利用率优先";
                typeTable.Rows.Add(typeRow);
                typeRow = typeTable.NewRow();
                typeRow["Value"] = 2;
                typeRow["Name"] = "工人切割效率优先";
                typeTable.Rows.Add(typeRow);
                this.cmb_OptimizeType.DataSource = typeTable;
                this.cmb_OptimizeType.DisplayMember = "Name";
                this.cmb_OptimizeType.ValueMember = "Value";

                // A null PutMeterialHeaderNo also takes this branch, since null != "" is true; the
                // ?? below then queries with an empty key.
                if (PutMeterialHeaderNo != "")
                {
                    // Single quotes in the number are doubled so the value stays inside the quoted
                    // SQL literal.
                    string sql = "select * from PTPutMeterialHeader where PutMeterialHeaderNo='" + (PutMeterialHeaderNo ?? "").Replace("'", "''") + "'";
                    DataTable headerTable = ZalveZa.PageCommon.PageCommonHelper.ExecuteDataSet(sql).Tables[0];
                    // Each returned row overwrites the controls, so with several rows the last one
                    // wins. With no rows, the controls keep their designer values and
                    // GetMeterialQuery reads those.
                    foreach (DataRow dr in headerTable.Rows)
                    {
                        this.txt_CuttingSew.Text = dr["CuttingSew"].ToString();
                        this.txt_RejectLenght.Text = dr["RejectLenght"].ToString();
                        this.txt_ShortLenght.Text = dr["ShortLenght"].ToString();
                        this.txt_MaxShortCount.Text = dr["MaxShortCount"].ToString();
                        this.chk_UseConsiderLenStep.Checked = Convert.ToBoolean(dr["UseConsiderLenStep"]);
                        this.txt_OptimizeRange.Text = dr["OptimizeRange"].ToString();
                        this.txt_RegularRuler.Text = dr["RegularRuler"].ToString();
                        this.txt_MaterialNum.Text = dr["MaterialNum"].ToString();
                        this.chk_ConsiderStock.Checked = Convert.ToBoolean(dr["IsConsiderStock"]);
                        this.chk_IsDisplayCustomBrand.Checked = Convert.ToBoolean(dr["IsDisplayCustomBrand"]);
                        this.chk_IsDisplayAngle.Checked = Convert.ToBoolean(dr["IsDisplayAngle"]);
                        this.chk_IsContainItemConfig.Checked = Convert.ToBoolean(dr["IsContainItemConfig"]);
                        this.chk_IsDisCombine.Checked = Convert.ToBoolean(dr["IsDisCombine"]);
                        this.chk_IsUseOriginalColor.Checked = Convert.ToBoolean(dr["IsUseOriginalColor"]);
                        this.cbo_OriginalColor.Text = dr["OriginalColorName"].ToString();
                        // An empty stored remainder is shown as "0", so the box always holds a
                        // number after loading.
                        this.txt_InStockMaterialLeft.Text = dr["InStockMaterialLeft"].ToString() == "" ? "0" : dr["InStockMaterialLeft"].ToString();
                        this.chk_LeftFirst.Checked = Convert.ToBoolean(dr["IsLeftFirst"]);
                        int optimizeType = Convert.ToInt32(dr["OptimizeType"]);
                        // A stored type of 0 falls back to code 1; any other value is selected as
                        // is.
                        this.cmb_OptimizeType.SelectedValue = optimizeType == 0 ? 1 : optimizeType;
                        int optimizeLevel = Convert.ToInt32(dr["OptimizeLevel"]);
                        // A stored level of 0 or above 3 falls back to code 2 (normal); for
                        // example, 5 becomes 2 while 3 stays 3.
                        this.cmb_OptimizeLevel.SelectedValue = optimizeLevel > 3 || optimizeLevel == 0 ? 2 : optimizeLevel;
                    }
                }
                else
                {
                    // These locals take the built-in defaults, which stay in place if a
                    // SBSystemValue_Get call leaves its ref argument untouched.
                    long cuttingSew = 0;
                    long rejectLenght = 0;
                    long shortLenght = 0;
                    long optimizeType = 0;
                    long maxShortCount = 0;
                    bool considerLenStep = false;
                    string optimizeRange = null;
                    long regularRuler = 0;
                    long materialNum = 0;
                    bool considerStock = false;
                    bool displayCustomBrand = false;
                    bool displayAngle = false;
                    bool containItemConfig = false;
                    bool disCombine = false;
                    bool isOriginalColor = false;
                    long optimizeLevel = 0;
                    string inStockMaterialLeft = null;
                    bool isLeftFirst = false;
                    // Each system setting is read by key into the matching ref variable; the types
                    // passed (long, bool, string) decide which overload runs.
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSCuttingSew", ref cuttingSew);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRejectLenght", ref rejectLenght);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSShortLenght", ref shortLenght);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeType", ref optimizeType);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSMaxShortCount", ref maxShortCount);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderLenStep", ref considerLenStep);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeRange", ref optimizeRange);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRegularRuler", ref regularRuler);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSMaterialNum", ref materialNum);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderStock", ref considerStock);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSDisplayCustomBrand", ref displayCustomBrand);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSDisplayAngle", ref displayAngle);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSContainItemConfig", ref containItemConfig);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSDisCombine", ref disCombine);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSisOriginalColor", ref isOriginalColor);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeLevel", ref optimizeLevel);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSInStockMaterialLeft", ref inStockMaterialLeft);
                    ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSisLeftFirst", ref isLeftFirst);
                    // The defaults are copied into the same controls the header branch fills, so
                    // GetMeterialQuery reads them the same way in both cases.
                    this.txt_RegularRuler.Text = regularRuler.ToString();
                    this.txt_RejectLenght.Text = rejectLenght.ToString();
                    this.txt_OptimizeRange.Text = optimizeRange;
                    this.txt_CuttingSew.Text = cuttingSew.ToString();
                    this.chk_UseConsiderLenStep.Checked = considerLenStep;
                    this.chk_ConsiderStock.Checked = considerStock;
                    this.chk_IsDisCombine.Checked = disCombine;
                    // Same fallback as the header branch: 0 becomes type 1.
                    this.cmb_OptimizeType.SelectedValue = optimizeType == 0 ? 1 : optimizeType;
                    this.txt_ShortLenght.Text = shortLenght.ToString();
                    this.txt_MaxShortCount.Text = maxShortCount.ToString();
                    this.txt_MaterialNum.Text = materialNum.ToString();
                    this.chk_IsDisplayCustomBrand.Checked = displayCustomBrand;
                    this.chk_IsDisplayAngle.Checked = displayAngle;
                    this.chk_IsContainItemConfig.Checked = containItemConfig;
                    this.chk_IsUseOriginalColor.Checked = isOriginalColor;
                    // Only an empty string maps to "0" here. A null value from the system setting
                    // is assigned unchanged.
                    this.txt_InStockMaterialLeft.Text = inStockMaterialLeft == "" ? "0" : inStockMaterialLeft;
                    // Same fallback as the header branch: 0 or more than 3 becomes level 2.
                    this.cmb_OptimizeLevel.SelectedValue = optimizeLevel > 3 || optimizeLevel == 0 ? 2 : optimizeLevel;
                    this.chk_LeftFirst.Checked = isLeftFirst;
                }
                // Runs after both branches, so presentationQuery reflects the loaded settings
                // before the user changes anything.
                GetMeterialQuery();
            }
            catch (Exception ex)
            {
                // A failure anywhere in loading is shown, and the steps after the failing one are
                // skipped.
                ShowException(ex);
            }
        }
        #endregion

        #region System
        /// <summary>
        /// 界面上所显示的数据
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.PT.Presentation.PTInvoiceMeterialList_Query); }
        }
        /// <summary>
        /// 界面显示的窗体中的数据
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTInvoiceMeterialList_Result); }
        }
        /// <summary>
        /// 界面上显示的功能按钮集合
        /// </summary>
        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTInvoiceMeterialList_Button); }
        }
        /// <summary>
        /// 获得查询界面上界面结果集
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The result adapter is bound to grdMain and tvNCode, and is also kept on
            // presentationQuery.bth so the query object can reach the main grid's adapter.
            resultForm = new PT.Adapter.PTInvoiceMeterialList_Result(tvNCode, this.grdMain);
            presentationQuery.bth = resultForm;
            return resultForm;
        }
        /// <summary>
        /// 获得查询界面相关条件
        /// </summary>
        /// <returns></returns>
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // The query is built from MainParam and the form's control collection. The reference
            // is kept in presentationQuery, which every other method here reads.
            presentationQuery = new PT.Presentation.PTInvoiceMeterialList_Query(this.MainParam, this.Controls);
            return presentationQuery;
        }
        /// <summary>
        /// 获得查询界面按钮
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // The base button set is kept only as an AdapterButtonToolStrip; if the base returns
            // another type, the as cast makes resultButton, and the return value, null.
            resultButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return resultButton;
        }
        /// <summary>
        /// 加载 优化结果
        /// </summary>
        private void InitOptimizeResultQuery()
        {
            // The parameters name the business object by its _BizObjID and filter by the current
            // PutMeterialHeaderNo.
            StringDict param = new StringDict();
            param.Add("_BizObjID", "10249");
            param.Add("PutMeterialHeaderNo", PutMeterialHeaderNo);

            presentationQueryItemOptimize = new PT.Presentation.PTInvoiceOptimizeResult_Query(param, this.Controls);
            // The BeforeOpen handler is attached before Open, so it runs during Open and creates
            // the adapter for dt_OptimizeResult.
            presentationQueryItemOptimize.BeforeOpen += new ZalveZa.Presentation.UIOpenResultEventHandler(OnOptimizeResultOpened);
            if (IsPrintMode)
            {
                // In print mode, only the optimisation result grid is registered as the printable
                // control.
                presentationQueryItemOptimize.SetPrintControls(new Control[] { dt_OptimizeResult });
            }
            presentationQueryItemOptimize.Open();

            // DTOptimizeResult is read from the grid's DataSource after Open returns, and
            // TSConvert.ToObject casts it to a DataTable.
            presentationQuery.DTOptimizeResult = (DataTable)TSConvert.ToObject<DataTable>(dt_OptimizeResult.DataSource);
        }

        /// <summary>
        /// 优化结果数据加载
        /// </summary>
        private void OnOptimizeResultOpened(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                // Each open creates a fresh adapter over dt_OptimizeResult. It is added to the
                // event arguments so the open can use it, and is also stored in
                // presentationQuery.btf.
                resultFormItemOptimze = new PT.Adapter.PTInvoiceOptimizeResult_Result(this.dt_OptimizeResult);
                e.AddTo(resultFormItemOptimze);
                presentationQuery.btf = resultFormItemOptimze;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the second query, reusing the same query class with its own _BizObjID, for the
        /// cutting list grid dt_CuttingList.
        /// </summary>
        private void InitOptimizeResultQueryDisplay()
        {
            StringDict param = new StringDict();
            param.Add("_BizObjID", "10251");
            param.Add("PutMeterialHeaderNo", PutMeterialHeaderNo);

            presentationQueryItemCuttingList = new PT.Presentation.PTInvoiceOptimizeResult_Query(param, this.Controls);
            // cbg is copied from presentationQuery.btl once, before Open; later changes to btl do
            // not reach this query.
            presentationQueryItemCuttingList.cbg = presentationQuery.btl;
            presentationQueryItemCuttingList.BeforeOpen += new ZalveZa.Presentation.UIOpenResultEventHandler(OnSecondOptimizeResultOpened);
            if (IsPrintMode)
            {
                presentationQueryItemCuttingList.SetPrintControls(new Control[] { dt_CuttingList });
            }
            // Opening fires OnSecondOptimizeResultOpened, which creates the cutting list adapter.
            presentationQueryItemCuttingList.Open();
        }

        private void OnSecondOptimizeResultOpened(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                // Here the adapter is stored in presentationQuery.bti before being added to the
                // event arguments.
                resultFormItemCuttingList = new PT.Adapter.PTInvoiceOptimizeResult_Result(dt_CuttingList);
                presentationQuery.bti = resultFormItemCuttingList;
                e.AddTo(resultFormItemCuttingList);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Builds and opens the material stock query. The query object is kept both in
        /// resultFormMeterialStock, which the colour handlers refresh, and in
        /// presentationQuery.btg.
        /// </summary>
        private void InitMeterialStockQuery()
        {
            StringDict param = new StringDict();
            param.Add("_BizObjID", "10277");
            param.Add("PutMeterialHeaderNo", PutMeterialHeaderNo);
            resultFormMeterialStock = new PT.Presentation.PTInvoiceMeterialStock_Query(param, this.Controls);
            presentationQuery.btg = resultFormMeterialStock;
            // As with the other queries, the handler is attached before Open so the stock grid
            // adapter exists when the open proceeds.
            resultFormMeterialStock.BeforeOpen += new ZalveZa.Presentation.UIOpenResultEventHandler(OnMeterialStockResultOpened);
            if (IsPrintMode)
            {
                resultFormMeterialStock.SetPrintControls(new Control[] { dt_MeterialStock });
            }
            resultFormMeterialStock.Open();
        }

        private void OnMeterialStockResultOpened(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                // Creates the adapter for dt_MeterialStock and stores it in presentationQuery.btj,
                // so the main query can reach the stock grid.
                resultFormItemMeterialStock = new PT.Adapter.PTInvoiceMeterialStock_Result(dt_MeterialStock);
                presentationQuery.btj = resultFormItemMeterialStock;
                e.AddTo(resultFormItemMeterialStock);
            }
            catch (Exception ex)
            {
                // Errors while building the stock adapter are shown rather than stopping the open
                // through an unhandled exception.
                ShowException(ex);
            }
        }
        #endregion
    }
}
