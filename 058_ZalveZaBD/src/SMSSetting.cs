/*
 * Provides a page for editing the SMS templates of three fixed order types, each shown as a root
 * node in the tree on the left. On load it builds one in-memory field list, dtFields, from several
 * server queries: header fields first, then detail fields and BOM parameters. The same rows fill
 * the two list views. Selecting a node loads that type's stored template into the text boxes.
 * Double-clicking a field inserts its bracketed display name into the formula, which ChangeColor
 * recolours after each change. Save checks brace balance, turns display names into field names
 * through the same list, and sends an add or update request depending on OldSMSSettingID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using System.Data;
namespace ZalveZa.BD
{
    public partial class SMSSetting : UIPageBase
    {
        //读取短信设置
        private const int GetSMSSettingMethod = 1009801;
        //新增短信设置
        private const int AddSMSSettingMethod = 1009804;
        //修改短信设置
        private const int UpdateSMSSettingMethod = 1009805;
        //读取业务对象字段
        private const int GetBizObjFieldInfoMethod = 19600;
        //读取BOM参数
        private const int GetBOMParmMethod = 34900;

        /// <summary>
        /// Dirty flag, set by every edit handler and cleared by Save and at the end of AfterSelect.
        /// BeforeSelect reads it to decide whether to offer a save before switching templates.
        /// </summary>
        bool isModify = false;//判断是否有改变
        /// <summary>
        /// Id of the record loaded for the current type; 0 means none is stored, which makes Save
        /// choose the add method and leave SMSSettingID null in the row it sends.
        /// </summary>
        private long OldSMSSettingID = 0;
        string OldFormulaFieldText = "";

        //字段清单：FieldName、FieldText、HeaderOrDetail(0:主表 1:明细)
        private DataTable dtFields;

        protected Color MC_clrClassFontColor = Color.Empty;

        /// <summary>
        /// Nothing in this class assigns these two colours, so they keep default(Color), which is
        /// Color.Empty, when AfterSelect applies them.
        /// </summary>
        private Color _NormalNodeColor;
        private Color _ClickedBackColor;
        /// <summary>
        /// Node whose fore colour AfterSelect last changed, so the next selection can restore it to
        /// the tree's own colour.
        /// </summary>
        private TreeNode SelectedParentNode;
        TreeNode ClickedNode;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSSetting()
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
            lblDescription.Text = "";

            // The image list holds a single image, which is why every node uses index 0 for both
            // its normal and selected images.
            tvSMSList.ImageList = new ImageList();
            tvSMSList.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            tvSMSList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            tvSMSList.AllowDrop = true;

            // Handlers are attached after InitializeComponent, so the designer's initial property
            // values raise no TextChanged or CheckedChanged and leave isModify false.
            tvSMSList.BeforeSelect += tvSMSList_BeforeSelect;
            tvSMSList.AfterSelect += tvSMSList_AfterSelect;
            lstHeader.DoubleClick += lstHeader_DoubleClick;
            lstDetail.DoubleClick += lstDetail_DoubleClick;
            btnSave.Click += btnSave_Click;
            btnClear.Click += btnClear_Click;
            btnRuturn.Click += btnRuturn_Click;
            txtSMSDetail.ValueChangedByEdit += txtWarrantTextTextBox_ValueChangedByEdit;
            txtSMSName.TextChanged += textBox_TextChanged;
            txtSMSStart.TextChanged += textBox_TextChanged;
            txtSMSEnd.TextChanged += textBox_TextChanged;
            cbAuto.CheckedChanged += cbAuto_CheckedChanged;
        }

        /// <summary>
        /// 已有短信设置的情况
        /// </summary>
        internal int SMSSettingState
        {
            // Each read runs a fresh server query through CheckSMSSetting; nothing is cached.
            get
            {
                return CheckSMSSetting();
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad(e);

            // dtFields must exist before the two list initialisers, which append rows to it.
            // Header fields are added before detail fields, so CheckSMSMsg, which returns the
            // first match, prefers a header field when both lists share a display name.
            dtFields = new DataTable();
            dtFields.Columns.Add("FieldName", typeof(string));
            dtFields.Columns.Add("FieldText", typeof(string));
            dtFields.Columns.Add("HeaderOrDetail", typeof(int));

            // The tree gets its nodes here, but no node is selected, so no template is loaded
            // until the user picks one.
            TreeView_Intialize();

            HeaderListView_Initialize();

            DetailListView_Initialize();
        }

        void cbAuto_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                // Only marks the page dirty.
                isModify = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 检查是否已经存在设置
        /// </summary>
        /// <returns>0：没有设置；2：三种模板都已设置；1：其他情况</returns>
        private int CheckSMSSetting()
        {
            DataView dataView = null;
            string strWhere = "";
            int recordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strDBMessage = "";

            // Reads every stored setting with an empty filter, then narrows the same view by
            // OrderType through RowFilter. Each RowFilter assignment replaces the one before it,
            // so each ToTable call counts only one type.
            dataView = WSSynCaller.GetOnePage(false, GetSMSSettingMethod, strWhere, ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            // Example: stored types 0 and 1 give 1 (type 2 missing); types 0, 1 and 2 give 2; no
            // rows at all give 0. A missing type 0 or type 1 returns 1 before later types are
            // checked.
            if (dataView.ToTable().Rows.Count <= 0)
            {
                return 0;
            }

            dataView.RowFilter = "OrderType = 0";
            if (dataView.ToTable().Rows.Count <= 0)
            {
                return 1;
            }

            dataView.RowFilter = "OrderType = 1";
            if (dataView.ToTable().Rows.Count <= 0)
            {
                return 1;
            }

            dataView.RowFilter = "OrderType = 2";
            if (dataView.ToTable().Rows.Count > 0)
            {
                return 2;
            }
            return 1;

        }
        /// <summary>
        /// 保存
        /// </summary>
        private bool Save()
        {
            int recordCount = 0;
            char[] chars;
            bool isCorrect = true;
            int head = 0;//'{'未匹配的个数
            DataTable dt;
            DataRow dr;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strDBMessage;
            int methodIndex;
            int intReturn;
            DataView dataView = null;
            DataSet dataSet = null;

            // Counts braces in the plain formula text. The count may never drop below zero while
            // scanning and must end at zero. Example: "{[a]}}" goes 1, 0, -1 and fails at the
            // second '}'; "{{[a]}" ends at 1 and fails after the loop. Square brackets are not
            // checked here.
            chars = txtSMSDetail.PlainText.ToCharArray();
            for (int index = 0; index < chars.Length; index++)
            {
                if (chars[index] == '{')
                {
                    head++;
                }

                if (chars[index] == '}')
                {
                    head--;
                }

                if (head < 0)
                {
                    isCorrect = false;
                    break;
                }
            }

            if (head > 0)
            {
                isCorrect = false;
            }

            if (!isCorrect)
            {
                // A failed check returns false before any request is built, so nothing is sent and
                // isModify stays as it was.
                WinFunction.ShowErrorMessage("短信公式中的大括号不匹配，请检查！");
                return false;
            }

            // Single-row table carrying the whole template. SMSFormulaText keeps the formula as
            // the user sees it, with display names. SMSFormulaField holds the same text after
            // GetSMSFormula has replaced the names with field names.
            dt = new DataTable("IN");
            dt.Columns.Add("SMSSettingID", typeof(System.Int64));
            dt.Columns.Add("OrderType", typeof(System.Int32));
            dt.Columns.Add("SMSTempletName", typeof(System.String));
            dt.Columns.Add("SMSStart", typeof(System.String));
            dt.Columns.Add("SMSEnd", typeof(System.String));
            dt.Columns.Add("SMSAuto", typeof(System.Byte));
            dt.Columns.Add("SMSFormulaText", typeof(System.String));
            dt.Columns.Add("SMSFormulaField", typeof(System.String));

            dr = dt.NewRow();

            // When no record is loaded, SMSSettingID stays DBNull, and the add method is chosen
            // below.
            if (OldSMSSettingID != 0)
            {
                dr["SMSSettingID"] = OldSMSSettingID;
            }
            // The order type comes from the selected node's Tag, which TreeView_Intialize sets to
            // 0, 1 or 2. With no node selected this throws, and the caller's catch reports it.
            dr["OrderType"] = Convert.ToInt64(this.tvSMSList.SelectedNode.Tag.ToString());
            dr["SMSTempletName"] = txtSMSName.Text;
            dr["SMSStart"] = txtSMSStart.Text;
            dr["SMSEnd"] = txtSMSEnd.Text;
            // The check box is stored as a byte, 1 or 0; DataViewInitialize reads it back with
            // Convert.ToBoolean.
            dr["SMSAuto"] = this.cbAuto.Checked ? 1 : 0;
            dr["SMSFormulaText"] = txtSMSDetail.PlainText;
            dr["SMSFormulaField"] = GetSMSFormula();

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            strDBMessage = "";
            intReturn = 0;
            if (OldSMSSettingID != 0)
            {
                methodIndex = UpdateSMSSettingMethod;
            }
            else
            {
                methodIndex = AddSMSSettingMethod;
            }

            // After ParseDBReturn, the page is marked clean and true is returned. The returned
            // view and dataset are not read, and OldSMSSettingID is not changed here.
            WSSynCaller.Execute(methodIndex, dt, "", ref dataView, ref dataSet, ref recordCount, ref enDataProxyError, ref strDBMessage, ref intReturn);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            isModify = false;
            return true;
        }


        /// <summary>
        /// 生成短信公式：
        /// 将中括号之间的字段显示名替换为字段名，无法识别的中括号内容按原文保留（不含括号）
        /// </summary>
        /// <returns></returns>
        private string GetSMSFormula()
        {
            // Walks the plain text once. Ordinary characters collect in sbTemp. A '[' flushes
            // sbTemp to the output and starts a block. A ']' replaces the block with "[FieldName]"
            // if its text matches a display name; otherwise the block text stays in sbTemp and is
            // flushed without brackets. Example: with display name "Customer" mapped to
            // CustomerNCodeName, "Hi [Customer] [xyz]" becomes "Hi [CustomerNCodeName] xyz".
            StringBuilder builder = new StringBuilder();
            string strText = txtSMSDetail.PlainText;
            StringBuilder sbTemp = new StringBuilder();
            bool isInBlock = false;
            int length = strText.Length;
            for (int index = 0; index < length; index++)
            {
                char ch = strText[index];
                if (ch == '[')
                {
                    isInBlock = true;
                    builder.Append(sbTemp.ToString());
                    sbTemp.Remove(0, sbTemp.Length);
                    continue;
                }

                if (ch == ']')
                {
                    string stFieldName;
                    int headerOrDetail;
                    // A ']' seen outside a block is dropped, and the characters before it stay in
                    // sbTemp to be flushed later.
                    if (isInBlock && CheckSMSMsg(sbTemp.ToString(), out stFieldName, out headerOrDetail))
                    {
                        builder.Append("[");
                        builder.Append(stFieldName);
                        builder.Append("]");
                        sbTemp.Remove(0, sbTemp.Length);
                    }
                    isInBlock = false;
                    continue;
                }

                sbTemp.Append(ch);
            }
            // Flushes whatever follows the last bracket, including the text of an unclosed '['
            // block, with its '[' dropped.
            builder.Append(sbTemp.ToString());
            return builder.ToString();
        }

        /// <summary>
        /// 在字段清单中查找显示名对应的字段
        /// </summary>
        /// <param name="strMsg">字段显示名</param>
        /// <param name="stFieldName">对应的字段名</param>
        /// <param name="headerOrDetail">0：主表字段；1：明细字段</param>
        /// <returns></returns>
        private bool CheckSMSMsg(string strMsg, out string stFieldName, out int headerOrDetail)
        {
            // Linear search over dtFields comparing exact display text after trimming trailing
            // whitespace. On a miss it returns false with an empty field name and headerOrDetail
            // 0, so callers must check the result before using them.
            int rowsCount;//DataTable中行数
            int index;
            DataRow dataRow;
            string strFieldText;

            stFieldName = "";
            headerOrDetail = 0;
            rowsCount = dtFields.Rows.Count;

            for (index = 0; index < rowsCount; ++index)
            {
                dataRow = dtFields.Rows[index];
                strFieldText = dataRow["FieldText"].ToString().TrimEnd(new char[0]);
                if (strMsg == strFieldText)
                {
                    stFieldName = dataRow["FieldName"].ToString().TrimEnd(new char[0]);
                    headerOrDetail = Convert.ToInt32(dataRow["HeaderOrDetail"]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 界面初始化，生成模板树
        /// </summary>
        private void TreeView_Intialize()
        {
            try
            {
                tvSMSList.BeginUpdate();

                // The three order types and their captions are fixed here. Their numbers 0, 1 and
                // 2 must match the OrderType values stored on the server and tested in
                // CheckSMSSetting.
                DataTable dt = new DataTable();
                dt.Columns.Add("OrderTypeName", typeof(string));
                dt.Columns.Add("OrderType", typeof(int));

                DataRow row = dt.NewRow();
                row["OrderTypeName"] = "摧收订金短信模板";
                row["OrderType"] = 0;
                dt.Rows.Add(row);

                row = dt.NewRow();
                row["OrderTypeName"] = "摧收款短信模板";
                row["OrderType"] = 1;
                dt.Rows.Add(row);

                row = dt.NewRow();
                row["OrderTypeName"] = "已发货通知短信模板";
                row["OrderType"] = 2;
                dt.Rows.Add(row);

                // Clears existing nodes so a repeat call does not duplicate them;
                // BeginUpdate/EndUpdate suppress repainting while they are rebuilt.
                tvSMSList.Nodes.Clear();

                int rowsCount = dt.Rows.Count;
                for (int index = 0; index < rowsCount; index++)
                {
                    DataRow dataRow = dt.Rows[index];
                    string strName = dataRow["OrderTypeName"].ToString().TrimEnd(new char[0]);
                    int orderType = Convert.ToInt32(dataRow["OrderType"]);
                    TreeNode node = new TreeNode(strName);
                    node.Tag = orderType;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    tvSMSList.Nodes.Add(node);
                }

                tvSMSList.EndUpdate();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //取得第二层的节点，根节点返回自身
        private TreeNode GetParentNode( TreeNode tn )
        {
            // Walks up until the current node's parent is a root. A root returns itself, and a
            // node at any deeper level returns its ancestor one level below a root. All nodes
            // built here are roots, so each selection gets its own node back.
            TreeNode tnKeyTemp = tn;
            while (tnKeyTemp.Parent != null)
            {
                if (tnKeyTemp.Parent.Parent == null)
                {
                    break;
                }
                else
                    tnKeyTemp = tnKeyTemp.Parent;
            }
            return tnKeyTemp;
        }

        private void tvSMSList_AfterSelect( object sender, TreeViewEventArgs e )
        {
            try
            {
                // Restores the previous highlighted node's fore colour before marking the new one,
                // so only one node stays highlighted.
                TreeNode node = (TreeNode)e.Node;
                if (SelectedParentNode != null)
                {
                    SelectedParentNode.ForeColor = tvSMSList.ForeColor;
                }
                SelectedParentNode = GetParentNode(node);
                SelectedParentNode.ForeColor = _NormalNodeColor;

                if (ClickedNode != null)
                {
                    ClickedNode.BackColor = ClickedNode.BackColor;
                }
                ClickedNode = node;
                ClickedNode.BackColor = _ClickedBackColor;
                ClickedNode.ForeColor = Color.Red;

                int orderType = Convert.ToInt32(node.Tag);
                // DataViewInitialize sets the text boxes, which raises TextChanged and sets
                // isModify. Clearing the flag afterwards keeps a freshly loaded template from
                // counting as an edit.
                DataViewInitialize(orderType);
                isModify = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 切换模板前提示保存
        /// </summary>
        private void tvSMSList_BeforeSelect( object sender, TreeViewCancelEventArgs e )
        {
            try
            {
                // Offers to save the template being left, but never sets e.Cancel, so the switch
                // always goes ahead. If Save fails the brace check, its message is shown and the
                // unsaved edits are replaced by the next template's data.
                if (isModify)
                {
                    if (WinFunction.ShowConfirmMessage("该设置未保存，是否进行保存？") == DialogResult.Yes)
                    {
                        Save();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 读取指定类型的短信设置
        /// </summary>
        void DataViewInitialize(int orderType)
        {
            DataTable dt;
            int recordCount = 0;
            string strWhere = "";
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strDBMessage = "";

            // Builds the server filter from the integer order type, so only the digits of that
            // value go into the filter string.
            strWhere = "OrderType = " + orderType.ToString();

            System.Data.DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetSMSSettingMethod, strWhere, ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            dt = dataView.ToTable();

            // With no stored record, the form is cleared (which also zeroes OldSMSSettingID) and
            // the node caption is used as a default template name.
            if (dt.Rows.Count <= 0)
            {
                ClearSMSSetting();
                txtSMSName.Text = tvSMSList.SelectedNode.Text;
                return;
            }

            // Only the first returned row is used if the server returns several for one type.
            DataRow row = dt.Rows[0];

            OldSMSSettingID = Convert.ToInt64(row["SMSSettingID"]);
            txtSMSName.Text = row["SMSTempletName"].ToString().TrimEnd(new char[0]);
            txtSMSStart.Text = row["SMSStart"].ToString().TrimEnd(new char[0]);
            txtSMSEnd.Text = row["SMSEnd"].ToString().TrimEnd(new char[0]);
            // The rich text box is overwritten by selecting its whole content and replacing the
            // selection with the stored plain formula. The colours of the replaced text are
            // therefore gone until the next ChangeColor call.
            txtSMSDetail.SelectionStart = 0;
            txtSMSDetail.SelectionLength = txtSMSDetail.TextLength;
            txtSMSDetail.SelectedText = row["SMSFormulaText"].ToString().TrimEnd(new char[0]);
            cbAuto.Checked = Convert.ToBoolean(row["SMSAuto"]);
            OldFormulaFieldText = row["SMSFormulaField"].ToString().TrimEnd(new char[0]);
        }

        /// <summary>
        /// 清空界面上的设置
        /// </summary>
        private void ClearSMSSetting()
        {
            // Same select-all-and-replace approach as in DataViewInitialize, emptying the formula
            // box. Zeroing OldSMSSettingID makes the next Save an add.
            txtSMSDetail.SelectionStart = 0;
            txtSMSDetail.SelectionLength = txtSMSDetail.TextLength;
            txtSMSDetail.SelectedText = "";
            txtSMSName.Text = "";
            txtSMSStart.Text = "";
            txtSMSEnd.Text = "";
            cbAuto.Checked = false;
            OldSMSSettingID = 0;
        }

        /// <summary>
        /// 界面初始化，读取主表字段
        /// </summary>
        private void HeaderListView_Initialize()
        {
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            System.Data.DataView dataView;
            int recordCount = 0;
            string strWhere = "";
            DataTable dataTable;
            DataRow row;

            int rowsCount;
            string strFieldName;
            string strFieldText;

            int index;
            string strDBMessage;
            ListViewItem header;

            // List setup runs on every call. The single column is added only once and is 30 pixels
            // narrower than the control, and Items.Clear empties the list. dtFields is not cleared
            // here, so a second call would append duplicate rows.
            this.lstHeader.View = View.Details;
            this.lstHeader.GridLines = false;
            this.lstHeader.FullRowSelect = true;
            this.lstHeader.AllowColumnReorder = true;
            this.lstHeader.Height = 10;
            this.lstHeader.HeaderStyle = ColumnHeaderStyle.None;
            this.lstHeader.Items.Clear();
            if (lstHeader.Columns.Count == 0)
            {
                lstHeader.Columns.Add("字段名", (lstHeader.Width - 30));
            }

            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            strDBMessage = "";
            // Header fields of business object 10007, restricted to a fixed list of field names;
            // the order of the returned rows decides their order in the list.
            strWhere = "BizObjID = 10007 and FieldName in ('RegionNCodeName','CustomerNCodeName','InvoiceNo','BillDate','InvoiceName','DepartmentNCodeName','MarkUserNCodeName','OriginalGenReceivedAmount','OriginalInvoiceAmount','Description','CustomerRequireDate','SalesTypeNCodeName','ContactMan','OriginalUnReceivedAmount','OrderCustomerAddress','DispatchAddress','CustomSellBrand','ActualAddress','BillCode','OutStockFactQtySN','InvoiceOutStockTime')";
            dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetBizObjFieldInfoMethod, strWhere,
                                    ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);

            dataTable = dataView.ToTable();
            rowsCount = dataTable.Rows.Count;
            for (index = 0; index < rowsCount; ++index)
            {
                DataRow dataRow = dataTable.Rows[index];
                row = dtFields.NewRow();
                strFieldName = dataRow["FieldName"].ToString().TrimEnd(new char[0]);
                // Display text priority for these rows: HeaderText, then FieldCaption, then the
                // raw field name, each used only if it is non-null and not blank after trimming
                // trailing whitespace.
                if (dataRow["HeaderText"] != System.DBNull.Value && dataRow["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = dataRow["HeaderText"].ToString().TrimEnd(new char[0]);
                }
                else if (dataRow["FieldCaption"] != System.DBNull.Value && dataRow["FieldCaption"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = dataRow["FieldCaption"].ToString().TrimEnd(new char[0]);
                }
                else
                {
                    strFieldText = dataRow["FieldName"].ToString().TrimEnd(new char[0]);
                }
                header = new ListViewItem();
                header.SubItems.Clear();

                header.SubItems[0].Text = strFieldText;
                // The Tag keeps the bracketed field name, while the double-click handler inserts
                // the bracketed display text from the sub-item instead.
                header.Tag = "[" + strFieldName + "]";
                lstHeader.Items.Add(header);

                row["FieldName"] = strFieldName;
                row["FieldText"] = strFieldText;
                row["HeaderOrDetail"] = 0;
                dtFields.Rows.Add(row);
            }

            // A second header query for object 10000 reuses the counters and error variables from
            // the first. Its rows use the opposite priority, FieldCaption before HeaderText.
            strWhere = "BizObjID = 10000 and FieldName in ( 'EngineeringAddress' ) ";
            dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetBizObjFieldInfoMethod, strWhere,
                                    ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            // This test reads dataTable from the first query, not the new view, so it only returns
            // early when the first query produced no rows.
            if (dataTable.Rows.Count <= 0)
            {
                return;
            }

            // Iterates the view itself rather than a table copy; each row is added to both the
            // list and dtFields as a header field (0).
            foreach (DataRowView DRV1 in dataView)
            {
                row = dtFields.NewRow();
                strFieldName = DRV1["FieldName"].ToString().TrimEnd(new char[0]);
                if (DRV1["FieldCaption"] != System.DBNull.Value && DRV1["FieldCaption"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = DRV1["FieldCaption"].ToString().TrimEnd(new char[0]);
                }
                else if (DRV1["HeaderText"] != System.DBNull.Value && DRV1["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = DRV1["HeaderText"].ToString().TrimEnd(new char[0]);
                }
                else
                {
                    strFieldText = DRV1["FieldName"].ToString().TrimEnd(new char[0]);
                }
                header = new ListViewItem();
                header.SubItems.Clear();

                header.SubItems[0].Text = strFieldText;
                header.Tag = "[" + strFieldName + "]";
                lstHeader.Items.Add(header);

                row["FieldName"] = strFieldName;
                row["FieldText"] = strFieldText;
                row["HeaderOrDetail"] = 0;
                dtFields.Rows.Add(row);
            }
        }

        /// <summary>
        /// 界面初始化，读取明细字段
        /// </summary>
        private void DetailListView_Initialize()
        {
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            System.Data.DataView dataView;
            int recordCount = 0;
            string strWhere = "";
            DataTable dataTable;
            DataRow row;

            int rowsCount;
            string strFieldName;
            string strFieldText;

            int index;
            string strDBMessage;
            ListViewItem detail;

            // Same list setup as the header list; every row added below gets HeaderOrDetail 1,
            // which ChangeColor paints blue.
            this.lstDetail.View = View.Details;
            this.lstDetail.GridLines = false;
            this.lstDetail.FullRowSelect = true;
            this.lstDetail.AllowColumnReorder = true;
            this.lstDetail.Height = 10;
            this.lstDetail.HeaderStyle = ColumnHeaderStyle.None;
            this.lstDetail.Items.Clear();
            if (lstDetail.Columns.Count == 0)
            {
                lstDetail.Columns.Add("字段名", (lstDetail.Width - 30));
            }

            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            strDBMessage = "";
            // Detail fields of business object 10001. Description also appears in the header
            // query, so if both get the same display text, lookups resolve it to the header field.
            strWhere = "BizObjID = 10001 and FieldName in ('ItemNCodeName','OriginalBillPrice','OriginalTotalAmount','Description','DiscountRate','OriginalDiscountAmount','InvoiceQty')";
            dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetBizObjFieldInfoMethod, strWhere,
                                    ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            dataTable = dataView.ToTable();
            rowsCount = dataTable.Rows.Count;

            for (index = 0; index < rowsCount; ++index)
            {
                DataRow dataRow = dataTable.Rows[index];
                row = dtFields.NewRow();
                strFieldName = dataRow["FieldName"].ToString().TrimEnd(new char[0]);
                if (dataRow["HeaderText"] != System.DBNull.Value && dataRow["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = dataRow["HeaderText"].ToString().TrimEnd(new char[0]);
                }
                else if (dataRow["FieldCaption"] != System.DBNull.Value && dataRow["FieldCaption"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = dataRow["FieldCaption"].ToString().TrimEnd(new char[0]);
                }
                else
                {
                    strFieldText = dataRow["FieldName"].ToString().TrimEnd(new char[0]);
                }
                detail = new ListViewItem();
                detail.SubItems.Clear();

                detail.SubItems[0].Text = strFieldText;
                detail.Tag = "[" + strFieldName + "]";
                lstDetail.Items.Add(detail);

                row["FieldName"] = strFieldName;
                row["FieldText"] = strFieldText;
                row["HeaderOrDetail"] = 1;
                dtFields.Rows.Add(row);
            }

            //BOM参数
            recordCount = 0;
            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            strDBMessage = "";
            strWhere = "";
            dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetBOMParmMethod, strWhere,
                                    ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            dataTable = dataView.ToTable();
            rowsCount = dataTable.Rows.Count;

            for (index = 0; index < rowsCount; ++index)
            {
                DataRow dataRow = dataTable.Rows[index];
                row = dtFields.NewRow();
                strFieldText = dataRow["BOMParmName"].ToString().TrimEnd(new char[0]);
                strFieldName = dataRow["ColumnName"].ToString().TrimEnd(new char[0]);
                detail = new ListViewItem();
                detail.SubItems.Clear();

                detail.SubItems[0].Text = strFieldText;
                // For these rows the bracketed name is stored on the sub-item's Tag rather than
                // the item's Tag used elsewhere.
                detail.SubItems[0].Tag = "[" + strFieldName + "]";
                lstDetail.Items.Add(detail);

                row["FieldName"] = strFieldName;
                row["FieldText"] = strFieldText;
                row["HeaderOrDetail"] = 1;
                dtFields.Rows.Add(row);
            }

            // Stock quantity fields of object 10137. The filter string contains an embedded line
            // break and indentation inside the IN list, and these rows prefer FieldCaption over
            // HeaderText.
            strWhere = "BizObjID = 10137 and FieldName in ('FramOutStockFactQty','FanOutStockFactQty',\r\n            'GlassOutStockFactQty','BoardOutStockFactQty','WaistOutStockFactQty','FittingOutStockFactQty','OtherOutStockFactQty')";
            dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, GetBizObjFieldInfoMethod, strWhere,
                                    ref recordCount, ref enDataProxyError, ref strDBMessage);
            WinFunction.ParseDBReturn(recordCount, enDataProxyError, strDBMessage);
            // Returns early when this last query yields no rows, which leaves earlier rows in
            // place.
            if (dataView.Count <= 0)
            {
                return;
            }

            foreach (DataRowView DRV1 in dataView)
            {
                row = dtFields.NewRow();
                strFieldName = DRV1["FieldName"].ToString().TrimEnd(new char[0]);
                if (DRV1["FieldCaption"] != System.DBNull.Value && DRV1["FieldCaption"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = DRV1["FieldCaption"].ToString().TrimEnd(new char[0]);
                }
                else if (DRV1["HeaderText"] != System.DBNull.Value && DRV1["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                {
                    strFieldText = DRV1["HeaderText"].ToString().TrimEnd(new char[0]);
                }
                else
                {
                    strFieldText = DRV1["FieldName"].ToString().TrimEnd(new char[0]);
                }
                detail = new ListViewItem();
                detail.SubItems.Clear();

                detail.SubItems[0].Text = strFieldText;
                detail.Tag = "[" + strFieldName + "]";
                lstDetail.Items.Add(detail);

                row["FieldName"] = strFieldName;
                row["FieldText"] = strFieldText;
                row["HeaderOrDetail"] = 1;
                dtFields.Rows.Add(row);
            }
        }

        /// <summary>
        /// 点击字段显示到textBox中
        /// </summary>
        private void lstHeader_DoubleClick( object sender, EventArgs e )
        {
            try
            {
                // The edit handler is detached while the text is inserted and recoloured, so that
                // any ValueChangedByEdit raised by these programmatic changes does not re-enter
                // ChangeColor. The finally block reattaches it even when no item is selected and
                // SelectedItems[0] throws.
                txtSMSDetail.ValueChangedByEdit -= txtWarrantTextTextBox_ValueChangedByEdit;
                string inText = "[" + lstHeader.SelectedItems[0].SubItems[0].Text.TrimEnd(new char[0]) + "]";
                // Inserts at the caret, or replaces the current selection, with the bracketed
                // display text; header fields are never wrapped in braces.
                txtSMSDetail.SelectedText = inText;
                this.ChangeColor();
                isModify = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                txtSMSDetail.ValueChangedByEdit += txtWarrantTextTextBox_ValueChangedByEdit;
            }

        }

        void textBox_TextChanged( object sender, EventArgs e )
        {
            try
            {
                // Shared by the name, start and end text boxes; it only marks the page dirty.
                isModify = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击字段显示到textBox中，公式中还没有明细区域时用大括号包起来
        /// </summary>
        private void lstDetail_DoubleClick( object sender, EventArgs e )
        {
            try
            {
                txtSMSDetail.ValueChangedByEdit -= txtWarrantTextTextBox_ValueChangedByEdit;
                string inText = "[" + lstDetail.SelectedItems[0].SubItems[0].Text.TrimEnd(new char[0]) + "]";
                string plainText = txtSMSDetail.PlainText;
                // Braces mark the detail region. If the formula has none yet, the field is wrapped
                // in braces. Example: empty text plus "Qty" gives "{[Qty]}" with the caret after
                // '}' at 7. Moving the caret back one puts it at 6, inside the braces, so the next
                // detail field lands within the region.
                if (!plainText.Contains("{") && !plainText.Contains("}"))
                {
                    inText = "{" + inText + "}";
                }
                txtSMSDetail.SelectedText = inText;
                this.ChangeColor();
                // plainText holds the text from before the insertion, so this repeats the earlier
                // test. ChangeColor restores the caret to just after the insertion before this
                // step moves it back.
                if (!plainText.Contains("{") && !plainText.Contains("}"))
                {
                    txtSMSDetail.SelectionStart = txtSMSDetail.SelectionStart - 1;
                }
                isModify = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                txtSMSDetail.ValueChangedByEdit += txtWarrantTextTextBox_ValueChangedByEdit;
            }


        }

        void txtWarrantTextTextBox_ValueChangedByEdit( object sender, EventArgs e )
        {
            try
            {
                // Detaches itself while recolouring so the colour changes don't raise this handler
                // again; finally reattaches it. The return inside try still runs the finally
                // block.
                txtSMSDetail.ValueChangedByEdit -= txtWarrantTextTextBox_ValueChangedByEdit;
                this.ChangeColor();
                isModify = true;
                return;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                txtSMSDetail.ValueChangedByEdit += txtWarrantTextTextBox_ValueChangedByEdit;
            }
        }

        /// <summary>
        /// 公式着色：主表字段为红色，明细字段为蓝色，其他为黑色
        /// </summary>
        private void ChangeColor()
        {
            // Saves the caret, scans the plain text for [ ] blocks and colours each block by
            // lookup: red for a header field, blue for a detail field, black for unknown text. The
            // rest is painted black and the caret is restored with an empty selection. Example:
            // "[Customer] x" with Customer a header field paints the 10-character block red and "
            // x" black.
            int selectionStart = txtSMSDetail.SelectionStart;
            string strText = txtSMSDetail.PlainText;
            int blockStart = 0;
            StringBuilder strTemp = new StringBuilder();
            bool isInBlock = false;
            int lineCount = 0;
            int length = strText.Length;

            for (int index = 0; index < length; index++)
            {
                char ch = strText[index];
                if (ch == '[')
                {
                    if (index > 0)
                    {
                        // Paints black the text from the end of the previous block onward before a
                        // new block starts. A '[' inside an open block restarts the block at the
                        // new position.
                        txtSMSDetail.Select(blockStart, index);
                        txtSMSDetail.SelectionColor = Color.Black;
                    }
                    isInBlock = true;
                    blockStart = index;
                    strTemp.Remove(0, strTemp.Length);
                    continue;
                }

                if (ch == ']')
                {
                    // Selects the whole block including both brackets; the start is shifted left
                    // by the number of '\n' characters seen before this point.
                    txtSMSDetail.Select(blockStart - lineCount, index - blockStart + 1);
                    string stFieldName;
                    int headerOrDetail;
                    if (isInBlock && CheckSMSMsg(strTemp.ToString(), out stFieldName, out headerOrDetail))
                    {
                        if (headerOrDetail == 0)
                        {
                            txtSMSDetail.SelectionColor = Color.Red;
                        }
                        else if (headerOrDetail == 1)
                        {
                            txtSMSDetail.SelectionColor = Color.Blue;
                        }
                    }
                    else
                    {
                        txtSMSDetail.SelectionColor = Color.Black;
                    }
                    blockStart = index + 1;
                    isInBlock = false;
                    continue;
                }

                // Newlines are counted only for the block selection above; they are still added to
                // strTemp, so a display name split across lines never matches.
                if (ch == '\n')
                {
                    lineCount++;
                }
                strTemp.Append(ch);
            }

            // Colours everything after the last closed block black, or selects nothing at the end
            // if the text ended with ']'. This also covers an unclosed '['.
            if (blockStart < txtSMSDetail.TextLength)
            {
                txtSMSDetail.Select(blockStart, txtSMSDetail.TextLength - blockStart);
            }
            else
            {
                txtSMSDetail.Select(txtSMSDetail.TextLength, 0);
            }
            txtSMSDetail.SelectionColor = Color.Black;
            txtSMSDetail.Select(selectionStart, 0);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs args = new UIReadyEventArgs();

            // Signals that the page is ready right after the base preparation.
            this.OnPageReady(args);

        }

        void btnSave_Click( object sender, EventArgs e )
        {
            try
            {
                // The permission check for this operation code runs before Save, and anything it
                // or Save throws is handled by the catch below. The success message appears only
                // when Save returns true.
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("D_SaveMessageTemplate");

                if (this.Save())
                {
                    WinFunction.ShowNormalMessage("保存成功！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重新读取当前模板的设置
        /// </summary>
        void btnRuturn_Click( object sender, EventArgs e )
        {
            try
            {
                // Reloads the stored template for the selected type, discarding unsaved edits
                // without asking; with no usable node it just clears the form.
                if (tvSMSList.SelectedNode != null && tvSMSList.SelectedNode.Tag != null)
                {
                    int orderType = Convert.ToInt32(tvSMSList.SelectedNode.Tag.ToString());
                    DataViewInitialize(orderType);
                }
                else
                {
                    ClearSMSSetting();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        void btnClear_Click( object sender, EventArgs e )
        {
            try
            {
                // Closes the page without consulting isModify, so unsaved edits are dropped
                // silently.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
