/*
 * Builds a WinForms settings page for SMS templates: a tree of four send frequencies, each with
 * two template leaves, drives the field list, the formula editor and the recipient grid. The
 * constructor loads four data views once through WSSynCaller.GetOnePage. Selecting a leaf filters
 * those shared views by the leaf's integer Tag to list the usable fields, load the saved formula
 * and build the recipient grid. Double-clicking a field inserts it in square brackets, and each
 * edit recolours bracketed names, red when they match a known field text. CheckSMSSetting checks
 * brace balance and sends a one-row table through WSSynCaller.Execute, picking the call code by
 * whether a saved setting ID was loaded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using System.Collections.Generic;
namespace ZalveZa.BD
{
    /// <summary>
    /// 老板短信设置
    /// </summary>
    public class SMSSetting4Boss : ZalveZa.UIBase.UIPageBase
    {
        #region 数据集
        /// <summary>
        /// 调用WebService拿到的模块字段列表，用于显示可用字段
        /// </summary>
        private DataView dvModulePanelField;
        /// <summary>
        /// 调用WebService拿到的接收人选择列表，用于显示收件人列表
        /// </summary>
        private DataView dvSMSReceiver;
        /// <summary>
        /// 调用WebService拿到的已设置为接收的收件人列表
        /// </summary>
        private DataView dvSMSInceptReceiver;
        /// <summary>
        /// 调用WebService拿到的短信设置列表
        /// </summary>
        private DataView dvSMSList;
        #endregion
        #region 私有变量
        /// <summary>
        /// 上一个焦点节点的字体颜色
        /// </summary>
        private Color PerSendTypeColor;
        /// <summary>
        /// 当前焦点节点的背景颜色
        /// </summary>
        private Color SMSTemplateColor;
        /// <summary>
        /// 上一个焦点的节点，用于恢复显示颜色
        /// </summary>
        private TreeNode PreFocusNode = null;
        /// <summary>
        /// 当前焦点的节点，用于记录焦点信息
        /// </summary>
        private TreeNode FocusNode = null;
        /// <summary>
        /// 上一次点击的收件人是否自动添加的。
        /// </summary>
        private bool preClickedAutoReceiver = false;
        /// <summary>
        /// 当前短信可用字段的数据集
        /// </summary>
        private DataTable dtModulePanelField;
        /// <summary>
        /// 当前短信设置的ID
        /// </summary>
        private long SMSSettingIDValue = 0;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Three levels: the root, four send-type nodes tagged 0 to 3, and template leaves tagged 1
        /// to 8. Only leaves drive the other controls.
        /// </summary>
        private System.Windows.Forms.TreeView tvSMSList;
        /// <summary>
        /// Its Checked state becomes the IsTakeEffect value (1 or 0) in CheckSMSSetting.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAuto;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Reloads the current leaf's saved recipients and resets both check boxes.
        /// </summary>
        private System.Windows.Forms.Button btnRuturn;
        /// <summary>
        /// Closes the page.
        /// </summary>
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZalveZa.UIControl.TSRichTextBox txtSMSDetail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Each item shows a field text. The double-click handler builds the inserted text from the
        /// item's Text, not from its Tag.
        /// </summary>
        private System.Windows.Forms.ListView lstHeader;
        /// <summary>
        /// Bound to a new DataView that AddReceivers builds on each call. ckbReceiver filters that
        /// view on IsIncept.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdEmployee;
        /// <summary>
        /// While checked it disables ckbReceiver, and ckbReceiver does the same to it, so the two
        /// are never both active.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbAll;
        private System.Windows.Forms.CheckBox ckbReceiver;
        #endregion

        #region WinForms生成代码
        /// <summary>
        /// SMSSetting4Boss
        /// </summary>
        public SMSSetting4Boss()
        {
            // Required designer support
            InitializeComponent();

            // One image is shared by every node, so ImageIndex 0 is the only valid index.
            this.DialogSizeAuto = true;
            this.tvSMSList.ImageList = new ImageList();
            this.tvSMSList.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvSMSList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            this.tvSMSList.AllowDrop = true;

            // Handlers are attached here rather than in InitializeComponent.
            this.tvSMSList.AfterSelect+=new TreeViewEventHandler(tvSMSList_AfterSelect);

            this.btnSave.Click+=new EventHandler(btnSave_Click);
            this.btnClear.Click+=new EventHandler(btnClear_Click);
            this.btnRuturn.Click+=new EventHandler(btnRuturn_Click);

            this.lstHeader.DoubleClick+=new EventHandler(lstHeader_DoubleClick);

            this.txtSMSDetail.ValueChangedByEdit+=new EventHandler(txtSMSDetail_ValueChangedByEdit);
            this.ckbAll.CheckedChanged+=new EventHandler(ckbAll_CheckedChanged);
            this.ckbReceiver.CheckedChanged+=new EventHandler(ckbReceiver_CheckedChanged);

            // These fetches run synchronously before OnLoad. The first tree selection in
            // QueryHistory fires AfterSelect, which filters these views, so they must already be
            // loaded.
            this.dvModulePanelField = GetModulePanelField();
            this.dvSMSReceiver = GetSMSReceiver();
            this.dvSMSInceptReceiver = GetSMSInceptReceiver();
            this.dvSMSList = GetSMSList();
            this.preClickedAutoReceiver = true;
        }
        
        /// <summary>
        /// 加载短信列表和收件人列表的格式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // QueryHistory selects the first leaf, which runs AfterSelect and fills the field
            // list, formula and grid. The grid therefore gets its DataSource before FillGridHeader
            // adds the columns.
            this.QueryHistory();

            // Runs once. The columns are appended, so a second call would add a duplicate set.
            this.FillGridHeader();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // A fresh ready-args object is raised after the base preparation has run.
            ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(e);
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout only: creates, sizes and nests the controls. Event wiring and data
        /// loading happen in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSSetting4Boss));
            this.tvSMSList = new System.Windows.Forms.TreeView();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRuturn = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSMSDetail = new ZalveZa.UIControl.TSRichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbReceiver = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.grdEmployee = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstHeader = new System.Windows.Forms.ListView();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployee)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvSMSList
            // 
            this.tvSMSList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvSMSList.Location = new System.Drawing.Point(0, 0);
            this.tvSMSList.Name = "tvSMSList";
            this.tvSMSList.Size = new System.Drawing.Size(241, 536);
            this.tvSMSList.TabIndex = 1;
            // 
            // cbAuto
            // 
            this.cbAuto.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(334, 497);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(15, 14);
            this.cbAuto.TabIndex = 28;
            this.cbAuto.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(263, 497);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 27;
            this.label4.Text = "";
            // 
            // btnRuturn
            // 
            this.btnRuturn.Location = new System.Drawing.Point(743, 492);
            this.btnRuturn.Name = "btnRuturn";
            this.btnRuturn.Size = new System.Drawing.Size(75, 23);
            this.btnRuturn.TabIndex = 26;
            this.btnRuturn.Text = "";
            this.btnRuturn.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(662, 492);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 25;
            this.btnClear.Text = "";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(581, 492);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSMSDetail);
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Location = new System.Drawing.Point(257, 261);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(561, 185);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // txtSMSDetail
            // 
            this.txtSMSDetail.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.txtSMSDetail.AutoWordSelection = false;
            this.txtSMSDetail.BackColor = System.Drawing.SystemColors.Control;
            this.txtSMSDetail.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSMSDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMSDetail.HideSelection = true;
            this.txtSMSDetail.Location = new System.Drawing.Point(3, 17);
            this.txtSMSDetail.Name = "txtSMSDetail";
            this.txtSMSDetail.Rtf = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs18\\par\r\n}\r\n";
            this.txtSMSDetail.SelectedText = "";
            this.txtSMSDetail.SelectionBackColor = System.Drawing.Color.White;
            this.txtSMSDetail.SelectionColor = System.Drawing.Color.Black;
            this.txtSMSDetail.SelectionLength = 0;
            this.txtSMSDetail.SelectionStart = 0;
            this.txtSMSDetail.ShowBold = false;
            this.txtSMSDetail.ShowCaption = false;
            this.txtSMSDetail.ShowCenterJustify = false;
            this.txtSMSDetail.ShowColors = false;
            this.txtSMSDetail.ShowCopy = false;
            this.txtSMSDetail.ShowCut = false;
            this.txtSMSDetail.ShowFont = false;
            this.txtSMSDetail.ShowFontSize = false;
            this.txtSMSDetail.ShowItalic = false;
            this.txtSMSDetail.ShowLeftJustify = false;
            this.txtSMSDetail.ShowPaste = false;
            this.txtSMSDetail.ShowRedo = false;
            this.txtSMSDetail.ShowRightJustify = false;
            this.txtSMSDetail.ShowSelectionMargin = false;
            this.txtSMSDetail.ShowStrikeout = false;
            this.txtSMSDetail.ShowUnderline = false;
            this.txtSMSDetail.ShowUndo = false;
            this.txtSMSDetail.Size = new System.Drawing.Size(555, 141);
            this.txtSMSDetail.TabIndex = 2;
            this.txtSMSDetail.TextBoxReadOnly = false;
            this.txtSMSDetail.ToolbarVisible = false;
            this.txtSMSDetail.Value4DB = resources.GetString("txtSMSDetail.Value4DB");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 158);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(555, 24);
            this.panel1.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 12);
            this.lblDescription.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ckbReceiver);
            this.groupBox2.Controls.Add(this.ckbAll);
            this.groupBox2.Controls.Add(this.grdEmployee);
            this.groupBox2.Location = new System.Drawing.Point(543, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 241);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // ckbReceiver
            // 
            this.ckbReceiver.AutoSize = true;
            this.ckbReceiver.Location = new System.Drawing.Point(131, 219);
            this.ckbReceiver.Name = "ckbReceiver";
            this.ckbReceiver.Size = new System.Drawing.Size(84, 16);
            this.ckbReceiver.TabIndex = 103;
            this.ckbReceiver.Text = "";
            this.ckbReceiver.UseVisualStyleBackColor = true;
            // 
            // ckbAll
            // 
            this.ckbAll.AutoSize = true;
            this.ckbAll.Location = new System.Drawing.Point(221, 219);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(48, 16);
            this.ckbAll.TabIndex = 102;
            this.ckbAll.Text = "";
            this.ckbAll.UseVisualStyleBackColor = true;
            // 
            // grdEmployee
            // 
            this.grdEmployee.AllowUserToCopyRows = false;
            this.grdEmployee.AllowUserToDeleteRows = false;
            this.grdEmployee.AllowUserToOrderColumns = true;
            this.grdEmployee.AllowUserToResizeColumns = false;
            this.grdEmployee.AllowUserToResizeRows = false;
            this.grdEmployee.IncludeNCodeForbidden = false;
            this.grdEmployee.Location = new System.Drawing.Point(3, 17);
            this.grdEmployee.Name = "grdEmployee";
            this.grdEmployee.RowHeadersVisible = false;
            this.grdEmployee.RowTemplate.Height = 23;
            this.grdEmployee.Size = new System.Drawing.Size(269, 198);
            this.grdEmployee.TabIndex = 101;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstHeader);
            this.groupBox1.Location = new System.Drawing.Point(257, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 241);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // lstHeader
            // 
            this.lstHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstHeader.Location = new System.Drawing.Point(3, 17);
            this.lstHeader.Name = "lstHeader";
            this.lstHeader.Size = new System.Drawing.Size(269, 221);
            this.lstHeader.TabIndex = 0;
            this.lstHeader.UseCompatibleStateImageBehavior = false;
            // 
            // SMSSetting4Boss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAuto);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRuturn);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tvSMSList);
            this.Name = "SMSSetting4Boss";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(834, 536);
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployee)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Items
        /// <summary>
        /// 查询所有短信设置
        /// </summary>
        private void QueryHistory()
        {
            try
            {
                // Suppresses redraw while all nodes are rebuilt. Paired with EndUpdate below.
                this.tvSMSList.BeginUpdate();
                TreeNode rootNode = new TreeNode("老板短信");
                // Clearing first makes repeated calls rebuild the tree instead of adding a second
                // root.
                this.tvSMSList.Nodes.Clear();
                this.tvSMSList.Nodes.Add(rootNode);

                // A local table lists the four send types with codes 0 to 3. It exists only to
                // drive the loop below and is not kept.
                DataTable dt = new DataTable();
                dt.Columns.Add("OrderTypeName", typeof(string));
                dt.Columns.Add("OrderType", typeof(int));
                DataRow dr = dt.NewRow();
                dr["OrderTypeName"] = "每日发送";
                dr["OrderType"] = 0;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["OrderTypeName"] = "每周发送";
                dr["OrderType"] = 1;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["OrderTypeName"] = "每月发送";
                dr["OrderType"] = 2;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["OrderTypeName"] = "每年发送";
                dr["OrderType"] = 3;
                dt.Rows.Add(dr);

                rootNode.Nodes.Clear();
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // A new map for each send type, from a leaf code to that leaf's label.
                    Dictionary<int, string> DictSMSType = new Dictionary<int, string>();
                    DataRow drn = dt.Rows[j];
                    string keyValueDesc = drn["OrderTypeName"].ToString().TrimEnd();
                    int keyValueInt = Convert.ToInt32(drn["OrderType"]);
                    TreeNode tn = new TreeNode(keyValueDesc);
                    tn.Name = keyValueDesc;
                    // The send-type node's Tag holds its code 0 to 3. AfterSelect ignores these
                    // nodes by their level.
                    tn.Tag = keyValueInt;
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 0;
                    rootNode.Nodes.Add(tn);

                    // Send-type code k gives leaf codes 2k+1 (statistics) and 2k+2 (warning
                    // template). For example, weekly code 1 gives leaves 3 and 4. Those leaf codes
                    // are later used as ModuleConfgHeaderID in every filter.
                    switch (keyValueInt)
                    {
                        case 0:
                            DictSMSType.Add(1, "每日发送的单据信息统计");
                            DictSMSType.Add(2, "每日发送预警信息模板");
                            break;
                        case 1:
                            DictSMSType.Add(3, "每周发送的单据信息统计");
                            DictSMSType.Add(4, "每周发送预警信息模板");
                            break;
                        case 2:
                            DictSMSType.Add(5, "每月发送的单据信息统计");
                            DictSMSType.Add(6, "每月发送预警信息模板");
                            break;
                        case 3:
                            DictSMSType.Add(7, "每年发送的单据信息统计");
                            DictSMSType.Add(8, "每年发送预警信息模板");
                            break;
                    }
                    // Adds one leaf per map entry, with the integer key as its Tag.
                    foreach (int key in DictSMSType.Keys)
                    {
                        TreeNode MainNode = new TreeNode(DictSMSType[key]);
                        MainNode.Name = DictSMSType[key];
                        MainNode.Tag = key;
                        MainNode.ImageIndex = 0;
                        MainNode.SelectedImageIndex = 0;

                        tn.Nodes.Add(MainNode);
                    }
                }

                this.tvSMSList.EndUpdate();
                // The path root, then daily, then its first child selects leaf code 1 and raises
                // AfterSelect. This index path depends on the tree built just above.
                this.tvSMSList.SelectedNode = this.tvSMSList.Nodes[0].Nodes[0].Nodes[0];
                this.tvSMSList.Focus();
                rootNode.Expand();
            }
            catch (System.Exception ex)
            {
                // Any failure while building the tree is passed to DealWithError instead of
                // propagating out of OnLoad.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 查询短信详细信息
        /// </summary>
        private void QuerySMSDetail(string SMSType)
        {
            // SMSType is the text of an integer node Tag, so the filter is a numeric comparison,
            // for example ModuleConfgHeaderID = 1.
            this.dvSMSList.RowFilter = "ModuleConfgHeaderID = " + SMSType;
            // Only the first matching row is used. With no match, SMSSettingIDValue and the editor
            // text are left as they were.
            if (dvSMSList.Count > 0)
            {
                this.SMSSettingIDValue = Convert.ToInt64(dvSMSList[0]["ModuleSettingID"]);
                // Selecting the full length and assigning SelectedText replaces all existing
                // content with the saved formula, with trailing whitespace trimmed.
                this.txtSMSDetail.SelectionStart = 0;
                this.txtSMSDetail.SelectionLength = txtSMSDetail.TextLength;
                this.txtSMSDetail.SelectedText = ((dvSMSList[0]["SMSFormulaText"]).ToString()).TrimEnd();
            }
            // The view is shared, so its filter is cleared for later callers.
            this.dvSMSList.RowFilter = "";
        }

        /// <summary>
        /// 通过WebService拿到模块的的字段列表
        /// </summary>
        /// <returns></returns>
        private DataView GetModulePanelField()
        {
            // GetOnePage fills TotalCount, DataError and DataReadMsg by reference. ParseDBReturn
            // then receives all three, and the view is returned whatever they hold.
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataError = new CYSAREX.Data.Contants.enDataProxyError();
            string DataReadMsg = "", feildList = "";
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009803, feildList,
                             ref TotalCount, ref DataError, ref DataReadMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalCount, DataError, DataReadMsg);
            return dv;
        }

        /// <summary>
        /// 通过WebService拿到短信列表的数据
        /// </summary>
        /// <returns></returns>
        private DataView GetSMSList()
        {
            // Same call pattern as GetModulePanelField, with a different numeric argument. The
            // result feeds QuerySMSDetail.
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataError = new CYSAREX.Data.Contants.enDataProxyError();
            string DataReadMsg = "", feildList = "";
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009805, feildList,
                            ref TotalCount, ref DataError, ref DataReadMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalCount, DataError, DataReadMsg);
            return dv;
        }

        /// <summary>
        /// 通过WebService拿到可选的收件人列表
        /// </summary>
        /// <returns></returns>
        private DataView GetSMSReceiver()
        {
            // Same call pattern. Every row of this view becomes one grid row in AddReceivers.
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataError = new CYSAREX.Data.Contants.enDataProxyError();
            string DataReadMsg = "";
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 32500, "",
                            ref TotalCount, ref DataError, ref DataReadMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalCount, DataError, DataReadMsg);
            return dv;
        }

        /// <summary>
        /// 被选中接收的收件人
        /// </summary>
        /// <returns></returns>
        private DataView GetSMSInceptReceiver()
        {
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataError = new CYSAREX.Data.Contants.enDataProxyError();
            string DataReadMsg = "";
            // Here the third argument carries the text IsIncept = 1 instead of an empty string.
            // AddReceivers narrows the result further by ModuleConfgHeaderID.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009804, "IsIncept = 1", ref TotalCount,
                            ref DataError, ref DataReadMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalCount, DataError, DataReadMsg);
            return dv;
        }

        /// <summary>
        /// 初始化可用字段列表
        /// </summary>
        private void InitializePageHeave(string SMSType)
        {
            this.lstHeader.View = View.Details;
            this.lstHeader.GridLines = false;
            this.lstHeader.FullRowSelect = true;
            this.lstHeader.AllowColumnReorder = true;
            this.lstHeader.Height = 10;
            this.lstHeader.HeaderStyle = ColumnHeaderStyle.None;
            // Runs on every leaf selection, so old items are removed and only the current
            // template's fields are listed.
            this.lstHeader.Items.Clear();
            // The single column is created only once. Its width is the list width minus 30 pixels
            // at the time of the first call.
            if (this.lstHeader.Columns.Count == 0)
            {
                this.lstHeader.Columns.Add("字段名", this.lstHeader.Width - 30);
            }
            // If the view is null or empty, the list stays empty and dtModulePanelField keeps
            // whatever it last held.
            if (this.dvModulePanelField != null)
            {
                if (this.dvModulePanelField.Count > 0)
                {
                    this.dvModulePanelField.RowFilter = "ModuleConfgHeaderID = " + SMSType;
                    foreach (DataRowView drv in this.dvModulePanelField)
                    {
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
                        lvi.SubItems.Clear();
                        lvi.SubItems[0].Text = drv["FieldText"].ToString();
                        // The Tag holds the bracketed form of the field text.
                        lvi.Tag = "[" + drv["FieldText"].ToString() + "]";
                        this.lstHeader.Items.Add(lvi);
                    }
                    // ToTable copies only rows visible under the current filter, so
                    // dtModulePanelField holds just this template's fields. ChangeSMSField
                    // searches this copy.
                    this.dtModulePanelField = this.dvModulePanelField.ToTable();
                    // Clears the filter so the next template can apply its own.
                    this.dvModulePanelField.RowFilter = "";
                }
            }
        }

        /// <summary>
        /// DataGridView的格式设置
        /// </summary>
        private void FillGridHeader()
        {
            ZalveZa.UIControl.TSDataGridViewTextBoxColumn dgvCol = null;
            // The grid as a whole is editable, but only the IsIncept column is left writable
            // below.
            this.grdEmployee.ReadOnly = false;

            //员工
            dgvCol = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            this.grdEmployee.Columns.Add(dgvCol);
            dgvCol.HeaderText = "员工";
            // Name and DataPropertyName match the columns AddReceivers builds, so the bound view
            // fills them.
            dgvCol.Name = "EmployeeName";
            dgvCol.DataPropertyName = "EmployeeName";
            dgvCol.UseCheckBox = false;
            dgvCol.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            dgvCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvCol.ReadOnly = true;
            dgvCol.Width = 180;
            dgvCol.CanBeEmpty = true;

            //是否接收
            dgvCol = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            this.grdEmployee.Columns.Add(dgvCol);
            dgvCol.HeaderText = "是否接收";
            dgvCol.Name = "IsIncept";
            dgvCol.DataPropertyName = "IsIncept";
            dgvCol.UseCheckBox = false;
            dgvCol.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            dgvCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvCol.ReadOnly = false;
            // This later assignment overrides the earlier false, so IsIncept shows as a check box
            // over the int values 0 and 1.
            dgvCol.UseCheckBox = true;
            dgvCol.Width = 60;
            dgvCol.CanBeEmpty = true;

            //员工ID
            dgvCol = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            this.grdEmployee.Columns.Add(dgvCol);
            dgvCol.HeaderText = "";
            dgvCol.Name = "EmployeeID";
            dgvCol.DataPropertyName = "EmployeeID";
            dgvCol.UseCheckBox = false;
            dgvCol.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            dgvCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvCol.ReadOnly = true;
            dgvCol.Width = 100;
            dgvCol.CanBeEmpty = true;
            // Hidden, but it keeps each row's employee ID in the grid.
            dgvCol.Visible = false;
        }

        /// <summary>
        /// 给收件人列表赋值
        /// </summary>
        /// <param name="SMSSetting"></param>
        /// <param name="type">0是按已保存的收件人选中，1是全部选中，其他是全部不选中</param>
        private void AddReceivers(string SMSSetting, int type)
        {
            // Saved recipient IDs are kept as strings because they are compared with
            // NCodeItemID.ToString() below.
            List<string> lst = new List<string>();
            // A new table on each call means any unsaved check changes in the grid are discarded.
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("EmployeeID", typeof(long));
            dt.Columns.Add("EmployeeName", typeof(string));
            dt.Columns.Add("IsIncept", typeof(int));

            if (type == 0)
            {
                // The previous call leaves a template filter on this shared view. Clearing it
                // first makes Count reflect every saved row.
                this.dvSMSInceptReceiver.RowFilter = "";
                // With no saved recipients at all, every employee is listed unchecked.
                if (dvSMSInceptReceiver != null && dvSMSInceptReceiver.Count > 0)
                {
                    // After this filter, only the recipients saved for the current template
                    // remain.
                    this.dvSMSInceptReceiver.RowFilter = "ModuleConfgHeaderID = " + SMSSetting;
                    foreach (DataRowView drv in this.dvSMSInceptReceiver)
                    {
                        lst.Add(drv["EmployeeID"].ToString());
                    }
                    // Every available receiver becomes a row: NCodeItemID goes to EmployeeID and
                    // NCodeName to EmployeeName.
                    foreach (DataRowView drv in this.dvSMSReceiver)
                    {
                        DataRow dr = dt.NewRow();
                        dr["EmployeeID"] = drv["NCodeItemID"];
                        dr["EmployeeName"] = drv["NCodeName"];
                        // Matching uses the string form of the ID. For example, NCodeItemID 42 is
                        // checked when a saved row for this template has EmployeeID text "42".
                        if (lst.Contains(drv["NCodeItemID"].ToString()))
                        {
                            dr["IsIncept"] = 1;
                        }
                        else
                        {
                            dr["IsIncept"] = 0;
                        }
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    foreach (DataRowView drv in this.dvSMSReceiver)
                    {
                        DataRow dr = dt.NewRow();
                        dr["EmployeeID"] = drv["NCodeItemID"];
                        dr["EmployeeName"] = drv["NCodeName"];
                        dr["IsIncept"] = 0;
                        dt.Rows.Add(dr);
                    }
                }
            }
            else if (type == 1)
            {
                // Type 1 ignores the saved data and checks every receiver.
                foreach (DataRowView drv in this.dvSMSReceiver)
                {
                    DataRow dr = dt.NewRow();
                    dr["EmployeeID"] = drv["NCodeItemID"];
                    dr["EmployeeName"] = drv["NCodeName"];
                    dr["IsIncept"] = 1;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                // Any other type, including the 2 that ckbAll passes, lists every receiver
                // unchecked.
                foreach (DataRowView drv in this.dvSMSReceiver)
                {
                    DataRow dr = dt.NewRow();
                    dr["EmployeeID"] = drv["NCodeItemID"];
                    dr["EmployeeName"] = drv["NCodeName"];
                    dr["IsIncept"] = 0;
                    dt.Rows.Add(dr);
                }
            }

            // Binds the new table's default view. ckbReceiver later sets RowFilter on this view.
            this.grdEmployee.DataSource = dt.DefaultView;
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void SetButtonState()
        {
            // Handlers are detached so resetting Checked does not call AddReceivers or change the
            // filter. If ckbAll were checked, unchecking it with its handler attached would
            // rebuild the grid with every receiver unchecked and discard the saved selection just
            // loaded.
            this.ckbAll.CheckedChanged -= new EventHandler(ckbAll_CheckedChanged);
            this.ckbReceiver.CheckedChanged -= new EventHandler(ckbReceiver_CheckedChanged);
            this.ckbAll.Checked = false;
            this.ckbReceiver.Checked = false;
            this.ckbAll.Enabled = true;
            this.ckbReceiver.Enabled = true;
            // Reattached only after both boxes are unchecked and enabled.
            this.ckbAll.CheckedChanged += new EventHandler(ckbAll_CheckedChanged);
            this.ckbReceiver.CheckedChanged += new EventHandler(ckbReceiver_CheckedChanged);
        }

        /// <summary>
        ///设置短信详细中的字体颜色
        /// </summary>
        private void SetFontColor()
        {
            // Select moves the caret, so its position is saved here and restored at the end.
            int SelectStart = this.txtSMSDetail.SelectionStart;
            string Formula = this.txtSMSDetail.PlainText;
            int StartPoint = 0;
            StringBuilder sList_ch = new StringBuilder();
            bool IsField = false;
            int LineCount = 0;
            int i = 0;
            int FormulaLength = Formula.Length;
            char stc;
            string fieldName;
            // Scans the plain text once. Text before a '[' is set black, and a bracketed span is
            // set red when its inner text is a known field text, otherwise black.
            while (i < FormulaLength)
            {
                stc = Formula[i];
                if (stc == '[')
                {
                    // At index 0 nothing precedes the bracket, so no black reset is needed.
                    if (i > 0)
                    {
                        this.txtSMSDetail.Select(StartPoint, i);
                        this.txtSMSDetail.SelectionColor = Color.Black;
                    }
                    IsField = true;
                    StartPoint = i;
                    // Clears the buffer so it collects only the characters after this '['.
                    sList_ch.Remove(0, sList_ch.Length);
                }
                else if (stc == ']')
                {
                    // The start is moved back by the number of newline characters seen so far. The
                    // length covers both brackets: for example, StartPoint 5 and i 12 select 8
                    // characters.
                    this.txtSMSDetail.Select(StartPoint - LineCount, i - StartPoint + 1);
                    // IsField is false for a ']' with no '[' since the previous ']', so a stray
                    // closing bracket is coloured black.
                    if (IsField && ChangeSMSField(sList_ch.ToString(), out fieldName))
                    {
                        this.txtSMSDetail.SelectionColor = Color.Red;
                    }
                    else
                    {
                        this.txtSMSDetail.SelectionColor = Color.Black;
                    }
                    // The next plain run starts just after the ']'.
                    StartPoint = i + 1;
                    IsField = false;
                }
                else
                {
                    if (stc == '\n')
                    {
                        LineCount++;
                    }
                    sList_ch.Append(stc);
                }
                i++;
            }
            // Colours the tail after the last ']' black. With no tail, an empty selection at the
            // end makes the black colour apply to text typed next.
            if (StartPoint < this.txtSMSDetail.TextLength)
            {
                this.txtSMSDetail.Select(StartPoint, this.txtSMSDetail.TextLength - StartPoint);
            }
            else
            {
                this.txtSMSDetail.Select(this.txtSMSDetail.TextLength, 0);
            }
            this.txtSMSDetail.SelectionColor = Color.Black;
            // Puts the caret back with a zero-length selection.
            this.txtSMSDetail.Select(SelectStart, 0);
        }

        /// <summary>
        /// Returns false only for unbalanced curly braces. Otherwise it sends the current leaf's
        /// settings and returns true.
        /// </summary>
        private bool CheckSMSSetting()
        {
            int i;
            int KHHGCount = 0;
            char[] smsChar = this.txtSMSDetail.PlainText.ToCharArray();
            bool IsRight = true;
            int KHCount = smsChar.Length;
            // Counts '{' as +1 and '}' as -1, failing as soon as the count goes negative. "}{"
            // fails at the first character, and "{{}" ends at 1 and fails after the loop.
            for (i = 0; i < KHCount; i++)
            {
                if (smsChar[i] == '{')
                    KHHGCount = KHHGCount + 1;
                if (smsChar[i] == '}')
                    KHHGCount = KHHGCount - 1;
                if (KHHGCount < 0)
                {
                    IsRight = false;
                    break;
                }
            }
            if (KHHGCount > 0)
            {
                IsRight = false;
            }
            if (!IsRight)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("短信公式中的大括号不匹配，请检查！");
                return false;
            }
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SMSSettingID", typeof(long));
            dt.Columns.Add("ModuleConfgHeaderID", typeof(long));
            dt.Columns.Add("IsTakeEffect", typeof(byte));
            dt.Columns.Add("SMSFormulaText", typeof(string));
            dt.Columns.Add("SMSFormulaField", typeof(string));
            dt.Columns.Add("SendTime", typeof(string));
            dt.Columns.Add("ChangedBy", typeof(string));
            dt.Columns.Add("ChangeTime", typeof(DateTime));
            DataRow dr = dt.NewRow();
            // For a setting with no saved ID, SMSSettingID stays DBNull.
            if (this.SMSSettingIDValue != 0)
            {
                dr["SMSSettingID"] = this.SMSSettingIDValue;
            }
            // Uses the selected node's Tag as the template code, so a leaf must be selected.
            dr["ModuleConfgHeaderID"] = Convert.ToInt64(this.tvSMSList.SelectedNode.Tag.ToString());
            dr["IsTakeEffect"] = (this.cbAuto.Checked == true) ? 1 : 0;
            dr["SMSFormulaText"] = this.txtSMSDetail.PlainText;
            // Stores the formula with known field texts replaced by their FieldName values.
            dr["SMSFormulaField"] = this.GetSMSFormulaField();
            dr["SendTime"] = "";
            dr["ChangedBy"] = ZalveZa.AppConfig.Settings.LoginName;
            dr["ChangeTime"] = DateTime.Now;
            dt.Rows.Add(dr);
            // Marks the single row unchanged before it is passed to Execute.
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            int num = 0;
            CYSAREX.Data.Contants.enDataProxyError er = new CYSAREX.Data.Contants.enDataProxyError();
            string s1 = "";
            int ret = 0;
            int msg = 0;
            // The call code depends only on whether QuerySMSDetail loaded a saved setting ID.
            if (this.SMSSettingIDValue != 0)
            {
                msg = 1009805;
            }
            else
            {
                msg = 1009804;
            }
            ZalveZa.Data.WSSynCaller.Execute(msg, dt, "", ref dv, ref ds, ref num, ref er, ref s1, ref ret);
            ZalveZa.Helper.WinFunction.ParseDBReturn(num, er, s1);
            return true;
        }

        /// <summary>
        /// Rebuilds the formula so that each bracketed, recognised field text becomes its FieldName
        /// in brackets. With "Sales" mapped to "SaleAmt", "Total [Sales]" gives "Total [SaleAmt]".
        /// </summary>
        private string GetSMSFormulaField()
        {
            StringBuilder sb = new StringBuilder();
            string Formula = this.txtSMSDetail.PlainText;
            StringBuilder sList_ch = new StringBuilder();
            bool IsSB = false;//是否在方括号内
            int start = 0;
            int FormulaLength = Formula.Length;
            char stc;
            string fieldName;
            while (start < FormulaLength)
            {
                stc = Formula[start];
                // Text gathered before the '[' is flushed to the output, and the '[' itself is not
                // copied.
                if (stc == '[')
                {
                    IsSB = true;
                    sb.Append(sList_ch.ToString());
                    sList_ch.Remove(0, sList_ch.Length);
                }
                else if (stc == ']')
                {
                    // For an unknown name the buffer is kept and no ']' is written, so the
                    // brackets vanish. With x unknown, "a[x]b" becomes "axb".
                    if (IsSB && ChangeSMSField(sList_ch.ToString(), out fieldName))
                    {
                        sb.Append("[");
                        sb.Append(fieldName);
                        sb.Append("]");
                        sList_ch.Remove(0, sList_ch.Length);
                    }
                    IsSB = false;
                }
                else
                {
                    sList_ch.Append(stc);
                }
                start++;
            }
            // Flushes any text left after the last bracket.
            sb.Append(sList_ch.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Searches dtModulePanelField in row order for a row whose trimmed FieldText equals str
        /// exactly (case-sensitive). It returns the first match's trimmed FieldName, or false with
        /// an empty name.
        /// </summary>
        private bool ChangeSMSField(string str, out string fieldName)
        {
            int i;
            int calCount;
            DataRow drtm;
            string tmpStr;
            fieldName = "";
            calCount = dtModulePanelField.Rows.Count;
            for (i = 0; i < calCount; i++)
            {
                drtm = dtModulePanelField.Rows[i];
                tmpStr = drtm["FieldText"].ToString().TrimEnd();
                if (str == tmpStr)
                {
                    fieldName = drtm["FieldName"].ToString().TrimEnd();
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// 当前节点变成另外一个节点之后
        /// </summary>
        private void tvSMSList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only level-2 template leaves continue. Clicks on the root or a send-type node
                // change nothing else.
                if (this.tvSMSList.SelectedNode.Level == 1)  //发送类型节点（不可选）
                {
                    return;
                }
                if (this.tvSMSList.SelectedNode.Level == 0)  //根节点（不可选）
                {
                    return;
                }
                TreeNode node = e.Node;
                // The previous leaf's fore colour is reset to the tree's. Both PreFocusNode and
                // FocusNode then become the new leaf, which ends red because the Red assignment
                // comes last.
                if (PreFocusNode != null)
                {
                    this.PreFocusNode.ForeColor = this.tvSMSList.ForeColor;
                }
                this.PreFocusNode = node;
                this.PreFocusNode.ForeColor = PerSendTypeColor;
                if (FocusNode != null)
                {
                    this.FocusNode.BackColor = this.FocusNode.BackColor;
                }
                this.FocusNode = node;
                this.FocusNode.BackColor = SMSTemplateColor;
                this.FocusNode.ForeColor = Color.Red;
                // The field list is filled first so dtModulePanelField matches this template
                // before the formula is loaded and any recolouring checks names against it.
                this.InitializePageHeave(node.Tag.ToString());
                this.QuerySMSDetail(node.Tag.ToString());
                this.AddReceivers(node.Tag.ToString(), 0);
                // Runs after the grid is rebuilt, so the check boxes are reset without triggering
                // their handlers.
                this.SetButtonState();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void txtSMSDetail_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                this.txtSMSDetail.ValueChangedByEdit -= new EventHandler(txtSMSDetail_ValueChangedByEdit);  //调用PlainText会触发事件，移除！
                this.SetFontColor();
                return;
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
                return;
            }
            finally
            {
                // Reattaches on every path, including after an error, so the handler is never left
                // detached.
                this.txtSMSDetail.ValueChangedByEdit += new EventHandler(txtSMSDetail_ValueChangedByEdit);
            }
        }

        private void lstHeader_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.txtSMSDetail.ValueChangedByEdit -= new System.EventHandler(this.txtSMSDetail_ValueChangedByEdit);  //调用PlainText会触发事件，移除！
                // Inserts the item's text in brackets at the caret, replacing any selection. For
                // example, "Sales" becomes "[Sales]".
                string tmpHeaderName = "[" + this.lstHeader.SelectedItems[0].Text.TrimEnd() + "]";
                this.txtSMSDetail.SelectedText = tmpHeaderName;
                // Recolours at once so the inserted field shows red when it matches.
                this.SetFontColor();
                return;
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
                return;
            }
            finally
            {
                this.txtSMSDetail.ValueChangedByEdit += new System.EventHandler(this.txtSMSDetail_ValueChangedByEdit);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the page without sending anything.
                this.Close();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重置当前短信的收件人信息
        /// </summary>
        private void btnRuturn_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignores the root and send-type nodes, the same as AfterSelect.
                if (this.tvSMSList.SelectedNode.Level == 1)
                {
                    return;
                }
                if (this.tvSMSList.SelectedNode.Level == 0)
                {
                    return;
                }
                // Reloads the saved recipients, discarding unsaved check changes in the grid.
                this.AddReceivers(this.tvSMSList.SelectedNode.Tag.ToString(), 0);
                this.SetButtonState();
                this.grdEmployee.Refresh();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 全部选中或全部取消收件人
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking lists every receiver as checked. Unchecking lists all as unchecked
                // rather than restoring the saved set, which btnRuturn does.
                if (this.ckbAll.Checked)
                {
                    this.AddReceivers(this.tvSMSList.SelectedNode.Tag.ToString(), 1);
                    this.ckbReceiver.Enabled = false;
                }
                else
                {
                    this.AddReceivers(this.tvSMSList.SelectedNode.Tag.ToString(), 2);
                    this.ckbReceiver.Enabled = true;
                }
                this.grdEmployee.Refresh();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 只显示已选中接收的收件人
        /// </summary> 
        private void ckbReceiver_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ckbReceiver.Checked)
                {
                    // The filter is cleared and then set, so only rows whose IsIncept is 1 are
                    // shown. ckbAll is disabled so the filtered list cannot be rebuilt.
                    this.grdEmployee.DataSource.RowFilter = "";
                    this.grdEmployee.DataSource.RowFilter = "IsIncept = 1";
                    this.ckbAll.Enabled = false;
                }
                else
                {
                    // Shows every row again and re-enables ckbAll.
                    this.grdEmployee.DataSource.RowFilter = "";
                    this.ckbAll.Enabled = true;
                }
                this.grdEmployee.Refresh();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
