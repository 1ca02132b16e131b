/*
 * Lets the user choose a pie or column chart and its options for one business object, reading and
 * writing the setting through WSSynCaller. The constructor fills the four drop-down editors from
 * in-memory tables and then hooks the handlers. Load queries the row stored for the current login
 * name and this object ID, fills the controls, and records in isExist whether a row was found. The
 * radio buttons and the check box switch which editors are read-only, and the two numeric editors
 * are checked against 0-100 as their text changes. Save packs the control values into a one-row
 * table and picks the target ID from isExist.
 */
using System;
using ZalveZa.Helper;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public partial class ChartSetting : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Starts as true and is only settled by ChartSetting_Load; BtnSave reads it to choose
        /// which business object ID to call.
        /// </summary>
        bool isExist = true;   //是否已有图表设置
        /// <summary>
        /// Object ID given to the constructor; it filters the Load query and is written into the
        /// BizObjID column of the saved row.
        /// </summary>
        int miBizObjIDValue;

        #region Constructor
        /// <summary>
        /// ChartSetting
        /// </summary>
        public ChartSetting(int miBizObjID)
        {
            // Controls must exist before InitializeMethod binds their data sources and before any
            // handler is attached.
            InitializeComponent();
            DialogSizeAuto = true;

            miBizObjIDValue = miBizObjID;
            // Runs before the Load event, so the drop-downs already have rows when Load assigns
            // SelectedValue or SelectedIndex.
            InitializeMethod();
            btnSave.Click += new EventHandler(btnSave_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            
            // Both radio buttons sit directly on this control, so WinForms groups them and
            // checking one unchecks the other; each handler therefore fires on both check and
            // uncheck.
            rbtnColumn.CheckedChanged += new EventHandler(rbtnColumn_CheckedChanged);
            rbtnPie.CheckedChanged += new EventHandler(rbtnPie_CheckedChanged);
            txtThreshold.TextChanged += new EventHandler(txtThreshold_TextChanged);
            txtColumnNum.TextChanged += new EventHandler(txtColumnNum_TextChanged);
            cbCollect.CheckedChanged += new EventHandler(cbCollect_CheckedChanged);
            // Handlers are attached before Load runs, so the values Load assigns also fire them;
            // Load sets the final read-only state itself afterwards.
            this.Load += new EventHandler(ChartSetting_Load);
        }

        /// <summary>
        /// Only acts while the pie chart is selected: the threshold and collect-name editors become
        /// editable exactly when the check box is checked.
        /// </summary>
        void cbCollect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbtnPie.Checked)
                {
                    txtThreshold.ReadOnly = txtCollectName.ReadOnly = !cbCollect.Checked;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 所输入数值在0-100之间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtColumnNum_TextChanged(object sender, EventArgs e)
        {
            // The handler returns on empty text, so the clears below fire it again without showing
            // a second message.
            string columnNum = txtColumnNum.Text;
            if (columnNum == "")
                return;
            decimal num = 0;
            try
            {
                // Parsing uses the current culture; text that is not a number throws and goes to
                // the catch. Example: "150" parses but is over 100 and is cleared, while "abc"
                // throws and is cleared.
                num = Convert.ToDecimal(columnNum);
                if (num > 100 || num < 0)
                {
                    WinFunction.ShowErrorMessage("所输数值范围为[0-100]！");
                    txtColumnNum.Text = "";
                    txtColumnNum.Focus();
                }
            }
            catch (Exception)
            {
                WinFunction.ShowErrorMessage("请正确输入数值！");
                txtColumnNum.Text = "";
                txtColumnNum.Focus();
            }

        }

        /// <summary>
        /// 所输入数值在0-100之间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtThreshold_TextChanged(object sender, EventArgs e)
        {
            // Same rule as txtColumnNum: empty text is left alone, and an out-of-range or
            // unparsable value is reported, cleared and refocused.
            string threshold = txtThreshold.Text;
            if (threshold == "")
                return;
            decimal num = 0;
            try
            {
                num = Convert.ToDecimal(threshold);
                if (num > 100 || num < 0)
                {
                    WinFunction.ShowErrorMessage("所输数值范围为[0-100]！");
                    txtThreshold.Text = "";
                    txtThreshold.Focus();
                }
            }
            catch (Exception)
            {
                WinFunction.ShowErrorMessage("请正确输入数值！");
                txtThreshold.Text = "";
                txtThreshold.Focus();
            }
        }


        void rbtnColumn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool rbtncolumnChecked = rbtnColumn.Checked;
                // The three column-chart editors are editable only while the column button is
                // checked.
                txtColumnNum.ReadOnly = txtColumnWay.ReadOnly = txtColumnStyle.ReadOnly = !rbtncolumnChecked;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void rbtnPie_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool rbtnPieChecked = rbtnPie.Checked;
                // Enables or disables all five pie editors together from the pie button state
                // alone.
                cbCollect.ReadOnly = txtThreshold.ReadOnly = txtCollectName.ReadOnly = txtPieStyle.ReadOnly = txtPieSignStyle.ReadOnly = !rbtnPieChecked;
                
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 读取当前用户的图表设置
        /// </summary>
        void ChartSetting_Load(object sender, EventArgs e)
        {
            try
            {
                int mrt = 0;
                enDataProxyError mDataErrorEnum = enDataProxyError.None;
                string deDes = "";
                // The null check keeps the concatenation below from meeting a null login name.
                string loginName = ZalveZa.AppConfig.Settings.LoginName ?? "";
                // Single quotes are doubled so a name such as O'Neil becomes O''Neil inside the
                // quoted literal.
                string condition = "SetChartFor = '" + loginName.Replace("'", "''") + "' and BizObjID = " + miBizObjIDValue.ToString();
                // The three ref values are filled by the call and then handed to ParseDBReturn;
                // only the first returned row is used.
                DataView dv = WSSynCaller.GetOnePage(false, 1009802, condition, ref mrt, ref mDataErrorEnum, ref deDes);
                WinFunction.ParseDBReturn(mrt, mDataErrorEnum, deDes);
                DataTable dtbl = dv.ToTable();
                if (dtbl.Rows.Count > 0)
                {
                    isExist = true;
                    DataRow DR = dtbl.Rows[0];
                    // ChartType gets no default through GetFieldText, so a DBNull value here makes
                    // Convert.ToInt32 throw and the method ends in the catch.
                    int chartType = Convert.ToInt32(DR["ChartType"]);
                    // Missing or blank columns fall back to these defaults, for example
                    // PieSignStyle "1" and ColumnNum "9".
                    int isCollect = Convert.ToInt32(GetFieldText(DR, "IsCollect", "0"));
                    decimal CollectThreshold = Convert.ToDecimal(GetFieldText(DR, "CollectThreshold", "0"));
                    string collectName = GetFieldText(DR, "CollectName", "其他");
                    int pieSignStyle = Convert.ToInt32(GetFieldText(DR, "PieSignStyle", "1"));
                    string pieStyle = GetFieldText(DR, "PieStyle", "Default");
                    int columnNum = Convert.ToInt32(GetFieldText(DR, "ColumnNum", "9"));
                    int columnWay = Convert.ToInt32(GetFieldText(DR, "ColumnWay", "0"));
                    string columnStyle = GetFieldText(DR, "ColumnStyle", "Default");

                    // Setting Checked fires the radio handlers; the two read-only lines that
                    // follow then fix the state explicitly.
                    this.rbtnPie.Checked = chartType == 0;
                    this.rbtnColumn.Checked = !rbtnPie.Checked;
                    cbCollect.ReadOnly = txtPieStyle.ReadOnly = txtPieSignStyle.ReadOnly = !rbtnPie.Checked;
                    txtColumnNum.ReadOnly = txtColumnStyle.ReadOnly = txtColumnWay.ReadOnly = !rbtnColumn.Checked;

                    // Setting Checked fires cbCollect_CheckedChanged, but the if/else below
                    // decides the final read-only state of the two collect editors.
                    cbCollect.Checked = isCollect != 0;
                    if (cbCollect.Checked && rbtnPie.Checked)
                        txtThreshold.ReadOnly = txtCollectName.ReadOnly = false;
                    else
                        txtThreshold.ReadOnly = txtCollectName.ReadOnly = true;

                    // Whole numbers are shown without decimals and others with two. Example: 30
                    // gives 3000 % 100 = 0 and shows "30", while 12.5 gives 1250 % 100 = 50 and
                    // shows "12.50". Setting Text also runs the 0-100 check.
                    this.txtThreshold.Text = CollectThreshold * 100 % 100 == 0 ? CollectThreshold.ToString("0") : CollectThreshold.ToString("0.00");
                    this.txtCollectName.Text = collectName;
                    this.txtPieSignStyle.SelectedValue = pieSignStyle;
                    this.txtPieStyle.SelectedValue = pieStyle;
                    // This assignment fires txtColumnNum_TextChanged, so a stored value outside
                    // 0-100 is cleared at load time.
                    this.txtColumnNum.Text = columnNum.ToString();
                    this.txtColumnWay.SelectedValue = columnWay;
                    this.txtColumnStyle.SelectedValue = columnStyle;
                }
                else
                {
                    // No stored row: the pie chart and its defaults are shown, and isExist steers
                    // BtnSave to the other business object ID.
                    isExist = false;
                    this.rbtnPie.Checked = true;
                    cbCollect.ReadOnly = txtPieStyle.ReadOnly = txtPieSignStyle.ReadOnly = false;
                    cbCollect.Checked = false;
                    txtThreshold.ReadOnly = txtCollectName.ReadOnly = true;
                    this.txtCollectName.Text = "";
                    // Index 1 is the row with value 1, which matches the default Load uses for a
                    // missing PieSignStyle.
                    this.txtPieSignStyle.SelectedIndex = 1;
                    this.txtPieStyle.SelectedIndex = 0;
                    txtColumnNum.ReadOnly = txtColumnStyle.ReadOnly = txtColumnWay.ReadOnly = true;
                    this.txtColumnNum.Text = "";
                    this.txtColumnWay.SelectedIndex = 0;
                    this.txtColumnStyle.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取字段值，为空时返回默认值
        /// </summary>
        string GetFieldText(DataRow DR, string columnName, string defaultValue)
        {
            // Both DBNull and text that is empty after trimming trailing spaces return the
            // default; for example "  " trims to "" and gives the default.
            if (DR[columnName] == DBNull.Value)
                return defaultValue;
            string text = DR[columnName].ToString().TrimEnd();
            return text == "" ? defaultValue : text;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the page-ready event right after the base preparation.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 保存
        /// </summary>
        void BtnSave()
        {
            try
            {
                // Column names and types match the fields ChartSetting_Load reads back, plus
                // BizObjID.
                DataTable mtbl = new DataTable("IN");
                mtbl.Columns.Add("ChartType", typeof(int));
                mtbl.Columns.Add("IsCollect", typeof(int));
                mtbl.Columns.Add("CollectThreshold", typeof(decimal));
                mtbl.Columns.Add("CollectName", typeof(string));
                mtbl.Columns.Add("PieSignStyle", typeof(int));
                mtbl.Columns.Add("PieStyle", typeof(string));
                mtbl.Columns.Add("ColumnNum", typeof(int));
                mtbl.Columns.Add("ColumnWay", typeof(int));
                mtbl.Columns.Add("ColumnStyle", typeof(string));
                mtbl.Columns.Add("BizObjID", typeof(int));
                DataRow DRin = mtbl.NewRow();

                // 0 for pie and 1 for column, mirroring Load's chartType == 0 test.
                DRin["ChartType"] = this.rbtnPie.Checked ? 0 : 1;
                DRin["IsCollect"] = this.cbCollect.Checked ? 1 : 0;
                // An empty threshold is stored as 0 rather than null.
                DRin["CollectThreshold"] = Convert.ToDecimal(this.txtThreshold.Text == "" ? "0" : this.txtThreshold.Text);
                DRin["CollectName"] = this.txtCollectName.Text;
                DRin["PieSignStyle"] = Convert.ToInt32(this.txtPieSignStyle.SelectedValue);
                // SelectedValue holds the IDColumnName value set in InitializeMethod, such as
                // "Default", not the displayed name.
                DRin["PieStyle"] = this.txtPieStyle.SelectedValue.ToString();

                // This check runs before any service call, so an empty column count with the
                // column chart selected sends nothing.
                if (this.rbtnColumn.Checked && this.txtColumnNum.Text.TrimEnd() == "")
                {
                    WinFunction.ShowErrorMessage("选择柱形图时，最多显示列的值不能为空！");
                    return;
                }
                // With the pie chart selected an empty column count is sent as DBNull. A decimal
                // entry such as "12.5" passes the 0-100 check but makes Convert.ToInt32 throw, so
                // the method ends in the catch.
                if (this.txtColumnNum.Text == "")
                    DRin["ColumnNum"] = DBNull.Value;
                else
                    DRin["ColumnNum"] = Convert.ToInt32(this.txtColumnNum.Text);
                DRin["ColumnWay"] = Convert.ToInt32(this.txtColumnWay.SelectedValue);

                DRin["ColumnStyle"] = this.txtColumnStyle.SelectedValue.ToString();
                DRin["BizObjID"] = miBizObjIDValue;


                mtbl.Rows.Add(DRin);
                // Marks the new row as Unchanged before the table is sent.
                mtbl.AcceptChanges();

                int mrt = 0;
                enDataProxyError mDataErrorEnum = enDataProxyError.None;
                string outErrInfo = "";
                int logID = 0;
                int mBizObjID = 0;
                DataView retView = null;
                DataSet retSet = null;

                // isExist comes from the last Load: a found row selects the first ID and no row
                // selects the second.
                if (isExist)
                {
                    mBizObjID = 1009810;//BizObjID
                }
                else
                {
                    mBizObjID = 1009809;//BizObjID
                }
                WSSynCaller.Execute(mBizObjID, mtbl, "", ref retView, ref retSet, ref mrt, ref mDataErrorEnum, ref outErrInfo, ref logID);
                WinFunction.ParseDBReturn(mrt, mDataErrorEnum, outErrInfo);

                // Reached only if ParseDBReturn returns without throwing; otherwise the catch
                // handles the exception and the page stays open.
                WinFunction.ShowNormalMessage("保存成功！");
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // The click only forwards here; BtnSave catches its own exceptions.
            BtnSave();
        }
        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void InitializeMethod()
        {
            #region 标签类型(不显示,标签,数值)
            // Each drop-down gets a two-column table: the ID column holds the value saved and
            // restored through SelectedValue, and the name column is shown. Stored values must
            // match these IDs exactly.
            DataTable DTBLPieSignStyle = new DataTable();
            DTBLPieSignStyle.Columns.Add("PieSignStyle", typeof(int));
            DTBLPieSignStyle.Columns.Add("PieSignStyleName", typeof(string));

            DataRow DRPieSignStyle = DTBLPieSignStyle.NewRow();
            DRPieSignStyle["PieSignStyle"] = 0;
            DRPieSignStyle["PieSignStyleName"] = "不显示";
            DTBLPieSignStyle.Rows.Add(DRPieSignStyle);

            DRPieSignStyle = DTBLPieSignStyle.NewRow();
            DRPieSignStyle["PieSignStyle"] = 1;
            DRPieSignStyle["PieSignStyleName"] = "标签";
            DTBLPieSignStyle.Rows.Add(DRPieSignStyle);

            DRPieSignStyle = DTBLPieSignStyle.NewRow();
            DRPieSignStyle["PieSignStyle"] = 2;
            DRPieSignStyle["PieSignStyleName"] = "数值";
            DTBLPieSignStyle.Rows.Add(DRPieSignStyle);
            DTBLPieSignStyle.AcceptChanges();

            // DefaultView keeps the row order, so SelectedIndex 0 and 1 in Load refer to the first
            // and second rows added here.
            this.txtPieSignStyle.DataSource = DTBLPieSignStyle.DefaultView;
            this.txtPieSignStyle.TextColumnName = "PieSignStyleName";
            this.txtPieSignStyle.IDColumnName = "PieSignStyle";
            this.txtPieSignStyle.CodeColumnName = "PieSignStyleName";
            #endregion
            #region 饼图(Default,SoftEdge,Concave)
            // The string IDs, "Default" first, are what Load restores; its default for a missing
            // PieStyle is also "Default".
            DataTable DTBLPieStyle = new DataTable();
            DTBLPieStyle.Columns.Add("PieStyle", typeof(string));
            DTBLPieStyle.Columns.Add("PieStyleName", typeof(string));
            DataRow DRPieStyle = DTBLPieStyle.NewRow();
            DRPieStyle["PieStyle"] = "Default";
            DRPieStyle["PieStyleName"] = "普通";
            DTBLPieStyle.Rows.Add(DRPieStyle);

            DRPieStyle = DTBLPieStyle.NewRow();
            DRPieStyle["PieStyle"] = "SoftEdge";
            DRPieStyle["PieStyleName"] = "凸出";
            DTBLPieStyle.Rows.Add(DRPieStyle);

            DRPieStyle = DTBLPieStyle.NewRow();
            DRPieStyle["PieStyle"] = "Concave";
            DRPieStyle["PieStyleName"] = "凹入";
            DTBLPieStyle.Rows.Add(DRPieStyle);
            DTBLPieStyle.AcceptChanges();

            this.txtPieStyle.DataSource = DTBLPieStyle.DefaultView;
            this.txtPieStyle.TextColumnName = "PieStyleName";
            this.txtPieStyle.IDColumnName = "PieStyle";
            this.txtPieStyle.CodeColumnName = "PieStyleName";

            #endregion
            #region 方向
            // Only two directions exist, 0 and 1; Load falls back to 0.
            DataTable DTBLColumnWay = new DataTable();
            DTBLColumnWay.Columns.Add("ColumnWay", typeof(int));
            DTBLColumnWay.Columns.Add("ColumnWayName", typeof(string));
            DataRow DRColumnWay = DTBLColumnWay.NewRow();
            DRColumnWay["ColumnWay"] = 0;
            DRColumnWay["ColumnWayName"] = "纵向";
            DTBLColumnWay.Rows.Add(DRColumnWay);

            DRColumnWay = DTBLColumnWay.NewRow();
            DRColumnWay["ColumnWay"] = 1;
            DRColumnWay["ColumnWayName"] = "横向";
            DTBLColumnWay.Rows.Add(DRColumnWay);
            DTBLColumnWay.AcceptChanges();

            this.txtColumnWay.DataSource = DTBLColumnWay.DefaultView;
            this.txtColumnWay.TextColumnName = "ColumnWayName";
            this.txtColumnWay.IDColumnName = "ColumnWay";
            this.txtColumnWay.CodeColumnName = "ColumnWayName";
            #endregion
            #region 柱(Default,Emboss,Cylinder,Wedge,LightToDark)
            // Five column styles in this order; index 0, "Default", is both the no-row choice in
            // Load and the default for a missing ColumnStyle.
            DataTable DTBLColumnStyle = new DataTable();
            DTBLColumnStyle.Columns.Add("ColumnStyle", typeof(string));
            DTBLColumnStyle.Columns.Add("ColumnStyleName", typeof(string));
            DataRow DRColumnStyle = DTBLColumnStyle.NewRow();
            DRColumnStyle["ColumnStyle"] = "Default";
            DRColumnStyle["ColumnStyleName"] = "普通";
            DTBLColumnStyle.Rows.Add(DRColumnStyle);

            DRColumnStyle = DTBLColumnStyle.NewRow();
            DRColumnStyle["ColumnStyle"] = "Emboss";
            DRColumnStyle["ColumnStyleName"] = "浮雕";
            DTBLColumnStyle.Rows.Add(DRColumnStyle);

            DRColumnStyle = DTBLColumnStyle.NewRow();
            DRColumnStyle["ColumnStyle"] = "Cylinder";
            DRColumnStyle["ColumnStyleName"] = "圆柱";
            DTBLColumnStyle.Rows.Add(DRColumnStyle);

            DRColumnStyle = DTBLColumnStyle.NewRow();
            DRColumnStyle["ColumnStyle"] = "Wedge";
            DRColumnStyle["ColumnStyleName"] = "楔入";
            DTBLColumnStyle.Rows.Add(DRColumnStyle);

            DRColumnStyle = DTBLColumnStyle.NewRow();
            DRColumnStyle["ColumnStyle"] = "LightToDark";
            DRColumnStyle["ColumnStyleName"] = "光暗渐变";
            DTBLColumnStyle.Rows.Add(DRColumnStyle);
            DTBLColumnStyle.AcceptChanges();

            this.txtColumnStyle.DataSource = DTBLColumnStyle.DefaultView;
            this.txtColumnStyle.TextColumnName = "ColumnStyleName";
            this.txtColumnStyle.IDColumnName = "ColumnStyle";
            this.txtColumnStyle.CodeColumnName = "ColumnStyleName";
            #endregion
        }

        #endregion

    }
}
