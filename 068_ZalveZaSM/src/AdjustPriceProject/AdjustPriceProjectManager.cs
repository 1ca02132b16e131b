/*
 * Backs a WinForms page for maintaining pricing projects: a project tree on the left, a tree of
 * door BOM headers that can be assigned to the chosen project, and grids for parameters, formula
 * blocks and material prices on the right. Selecting a project in tvProject loads its data and
 * ticks each BOM header leaf whose row carries that project's id. Ticking leaves writes or clears
 * the ProjectID on each node's DataRow. Two AfterCheck handlers share the header tree and each
 * detaches itself while running, so changes it makes still reach the other handler.
 * Save-and-calculate sends the simulation inputs, saves the grids and the header assignments, then
 * runs the price calculation and shows what comes back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager : UIPageBase
    {
        /// <summary>
        /// Shared by every handler that writes a log entry; each handler overwrites all four just
        /// before calling Log, so they never carry meaning between calls.
        /// </summary>
        string MenuName = string.Empty;
        string MainGroup = string.Empty;
        string OperateName = string.Empty;
        string Memo = string.Empty;

        private System.ComponentModel.IContainer components;
        private Panel pnlMain;
        private SplitContainer splitContainerMain;
        /// <summary>
        /// Holds the pricing projects; selection changes drive the loading of everything on the
        /// right and the ticks in tvBOMDoorHeaderNCode.
        /// </summary>
        private TreeView tvProject;
        private SplitContainer splitContainerRight;
        private Panel pnlParm;
        private Panel pnlResult;
        private SplitContainer splitContainerResult;
        /// <summary>
        /// The three grids are filled by the data bindings and by the calculation results;
        /// dgvParmValue's DataSource is read back as a DataView when calculating.
        /// </summary>
        private TSDataGridViewExt dgvParmValue;
        private TSDataGridViewExt dgvBOMDoorFormula;
        private TSDataGridViewExt dgvMaterialPrice;
        private Panel pnlToolBar;
        private ContextMenuStrip cmsDelProject;
        private ToolStripMenuItem tsmiDelProject;
        private ToolStripMenuItem tsmiDelAllProject;
        private ToolStrip tsMain;
        private ERPToolButtonPerm erpToolButton_Save;
        private TSEditor txtPriceAreaQty;
        private TSEditor txtProductName;
        private TSEditor txtPriceFormula;
        private TSEditor txtPriceFormulaValue;
        private ToolStripButton tsbtnSaveAndCalculate;
        private GroupBox gbParmValue;
        private LinkLabel lnkBatchAddParm;
        private GroupBox gbBOMDoorFormula;
        private GroupBox gbMaterialPrice;
        private LinkLabel lnkAddFormulaBlock;
        private GroupBox gbProject;
        /// <summary>
        /// Check-box tree whose leaf nodes carry a DataRow in Tag with BOMDoorHeaderID and
        /// ProjectID columns; save, load and assignment code walk its first three root nodes.
        /// </summary>
        private TreeView tvBOMDoorHeaderNCode;
        private GroupBox gbBOMDoorHeaderNCode;
        private SplitContainer splitContainerLeft;
        private ToolStripMenuItem tsmiAddProject;
        private ToolStripMenuItem tsmiEditProject;
        private TSEditor txtDoorFanQty;
        private CheckBox chkIsForbidEditPrice;
        private TSEditor txtCustomerName;
        private GroupBox gbSimulate;
        private CheckBox chkIsShowZeroItem;
        private TSEditor txtDiscountFormula;
        private TSEditor txtMeterialDiscountFormula;
        private TSEditor txtMeterialDiscountFormulaValue;
        private TSEditor txtDiscountFormulaValue;
        private TSEditor ddlProductClassification;
        private TSEditor ddlCustomerRegionNCodeName;
        private TSEditor ddlCreditLevelNCodeID;

        /// <summary>
        /// The page title is taken from the "_PageTitle" entry when present; with a null dictionary
        /// or no such key the designer title stays.
        /// </summary>
        public AdjustPriceProjectManager(StringDict pageParms)
        {
            ////初始化页面
            InitializeComponent();

            if (pageParms != null && pageParms.ContainsKey("_PageTitle"))
            {
                this.SetPageTitle(pageParms["_PageTitle"]);
            }

            // The credit-level dropdown lists both the code and its name, and save-and-calculate
            // later reads its Value as the id and its Text as the name.
            ddlCreditLevelNCodeID.ListColumns.Clear();
            ddlCreditLevelNCodeID.ListColumns.Add("NCode");
            ddlCreditLevelNCodeID.ListColumns.Add("NCodeName");

            tsmiDelProject.Click += TsmiDelProject_Click;
            tsmiDelAllProject.Click += TsmiDelAllProject_Click;
            lnkBatchAddParm.Click += LnkBatchAddParm_Click;
            lnkAddFormulaBlock.Click += LnkAddFormulaBlock_Click;
            erpToolButton_Save.Click += ERPBtnSave_Click;
            tsbtnSaveAndCalculate.Click += TsbtnSaveAndCalculate_Click;
            tsmiAddProject.Click += TsmiAddProject_Click;
            tsmiEditProject.Click += TsmiEditProject_Click;
            tvProject.BeforeSelect += TvProject_BeforeSelect;
            tvProject.NodeMouseClick += TvProject_NodeMouseClick;
            tvProject.AfterSelect += TvProject_AfterSelect;
            // Order matters: the cascade handler is attached first, so it runs before the project
            // handler on a user click, and each nested Checked change it makes still raises the
            // project handler.
            tvBOMDoorHeaderNCode.AfterCheck += TvBOMDoorHeaderNCode_AfterCheck;
            tvBOMDoorHeaderNCode.AfterCheck += TvBOMDoorHeaderNCode_AfterCheckProject;
        }

        /// <summary>
        /// Clears the manual highlight on the node that is about to lose the selection, so only the
        /// node painted in AfterSelect stays coloured.
        /// </summary>
        private void TvProject_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (this.tvProject.SelectedNode == null)
                {
                    return;
                }

                this.tvProject.SelectedNode.BackColor = Color.White;
                this.tvProject.SelectedNode.ForeColor = Color.Black;
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        /// <summary>
        /// Keeps the ticked leaf's DataRow in step with the chosen project: ticking stamps the
        /// selected project id, unticking sets ProjectID to DBNull.
        /// </summary>
        private void TvBOMDoorHeaderNCode_AfterCheckProject(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Detached so that unticking the node below does not re-enter this handler; the
                // finally block attaches it again on every path, including the early returns.
                tvBOMDoorHeaderNCode.AfterCheck -= TvBOMDoorHeaderNCode_AfterCheckProject;

                DataRow seletetedRow = (DataRow)e.Node.Tag;

                // Nothing is written when the node has no row or no project is chosen (id 0), so
                // parent nodes without a DataRow pass through unchanged.
                if (seletetedRow == null || this.vLocalSelectedProjectId == 0)
                {
                    return;
                }

                if (e.Node.Checked)
                {
                    // A DBNull ProjectID counts as 0, meaning the header is not yet assigned to
                    // any project.
                    long projectID = seletetedRow["ProjectID"] == System.DBNull.Value ? 0 : Convert.ToInt64(seletetedRow["ProjectID"]);

                    // Only a header already owned by a different project asks for confirmation;
                    // for example, a row with ProjectID 7 ticked while project 9 is chosen
                    // prompts, while one with 0 or 9 does not.
                    if (projectID != 0 && projectID != this.vLocalSelectedProjectId
                        && ShowConfirm("[" + e.Node.Text + "]当前已应用其他计价方案，是否继续?") != DialogResult.Yes)
                    {
                        // Declining reverts the tick; this handler is detached, but the cascade
                        // handler still sees the change and unticks parents that are left with no
                        // ticked child.
                        e.Node.Checked = false;
                        return;
                    }

                    seletetedRow["ProjectID"] = this.vLocalSelectedProjectId;
                }
                else
                {
                    seletetedRow["ProjectID"] = System.DBNull.Value;
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
            finally
            {
                // Re-attaching in finally keeps the handler alive even when the row update throws.
                tvBOMDoorHeaderNCode.AfterCheck += TvBOMDoorHeaderNCode_AfterCheckProject;
            }
        }

        /// <summary>
        /// Cascades ticks through the tree: a change on a node spreads to all its descendants, a
        /// tick also ticks every ancestor, and an untick clears ancestors only while they have no
        /// ticked child left.
        /// </summary>
        private void TvBOMDoorHeaderNCode_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Detached during the cascade so the Checked changes made below do not recurse
                // into this handler; the project handler is still raised for each of them.
                tvBOMDoorHeaderNCode.AfterCheck -= TvBOMDoorHeaderNCode_AfterCheck;

                TreeNode node = e.Node;
                // Children are brought into line first, so the upward walk below sees the new
                // state of the subtree.
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    ChangedParenNodesSecectState(node, node.Checked);
                }

                if (node.Checked)
                {
                    ////上级全部未选中，则先选中(级联向上递归)
                    while (node.Parent != null)
                    {
                        node = node.Parent;

                        node.Checked = true;
                    }

                    return;
                }

                // Example: unticking leaf A under parent P, whose other children are all unticked,
                // clears P and then tests P's own siblings under the grandparent; one ticked
                // sibling at any level stops the walk.
                while (node.Parent != null)
                {
                    bool isNeedSelectNode = true;

                    // The loop includes the node itself, which is already unticked here, so only
                    // siblings can stop the walk.
                    foreach (TreeNode tempNode in node.Parent.Nodes)
                    {
                        if (tempNode.Checked)
                        {
                            isNeedSelectNode = false;
                            break;
                        }
                    }

                    // The walk moves up before the test, so a ticked sibling leaves the parent as
                    // it is and returns at once.
                    node = node.Parent;

                    if (!isNeedSelectNode)
                    {
                        return;
                    }

                    node.Checked = false;
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
            finally
            {
                tvBOMDoorHeaderNCode.AfterCheck += TvBOMDoorHeaderNCode_AfterCheck;
            }
        }

        /// <summary>
        /// Depth-first: each child's own descendants are set before the child itself, so a whole
        /// branch ends in the same state as the node that started the cascade.
        /// </summary>
        private void ChangedParenNodesSecectState(TreeNode parentNode, bool IsSelected)
        {
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Nodes != null && node.Nodes.Count != 0)
                {
                    this.ChangedParenNodesSecectState(node, IsSelected);
                }

                // Nodes already in the target state are skipped, so only nodes whose state differs
                // are assigned.
                if (node.Checked == IsSelected)
                {
                    continue;
                }

                node.Checked = IsSelected;
            }
        }

        /// <summary>
        /// Opens the batch-parameter dialog for the chosen project and reloads the parameter
        /// binding once the modal dialog closes.
        /// </summary>
        private void LnkBatchAddParm_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.vLocalSelectedProjectId == 0)
                {
                    ShowAlert("请选择方案");
                    return;
                }
                else
                {
                    // MainGroup is set only here, but the early return above means it is always
                    // set before Log runs.
                    this.MainGroup = "系统管理";
                }
                this.OperateName = "操作";
                this.MenuName = "系统管理_门订单计价项目_批量增加参数";
                this.Memo = "系统管理门订单计价项目界面中打开批量增加参数界面";
                ////写入日志
                Log(this.MainGroup, this.OperateName, this.MenuName, this.Memo);

                frmBatchParm frmBp = new frmBatchParm(vLocalSelectedProjectId);

                frmBp.ShowDialog();

                // Reloaded after the dialog so rows it added show in the parameter grid.
                this.dataBindParm.Reload();
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        /// <summary>
        /// Runs three stored-procedure calls in order: store the simulation inputs, store which BOM
        /// headers belong to which project, then calculate and show the results. The grid bindings
        /// are saved between the first and second call. Any exception stops the chain and is shown
        /// as an alert.
        /// </summary>
        private void TsbtnSaveAndCalculate_Click(object sender, EventArgs e)
        {
            DataView dv = null;
            DataSet ds = null;

            try
            {
                if (this.vLocalSelectedProjectId == 0)
                {
                    ShowAlert("请选择方案");
                    return;
                }

                // Blank inputs get default values before saving: placeholder text for the product,
                // category, customer and region fields, "0" for the quantities and price formula,
                // and "100" for the two discount formulas.
                if (UtilHelper.EqualBetweenString(this.txtProductName.Text.Trim(), ""))
                {
                    txtProductName.Text = "产品名称";
                }

                if (UtilHelper.EqualBetweenString(this.ddlProductClassification.Text.Trim(), ""))
                {
                    ddlProductClassification.Text = "产品类别全称";
                }

                if (UtilHelper.EqualBetweenString(this.txtPriceAreaQty.Text.Trim(), ""))
                {
                    txtPriceAreaQty.Text = "0";
                }

                if (UtilHelper.EqualBetweenString(this.txtPriceFormula.Text.Trim(), ""))
                {
                    txtPriceFormula.Text = "0";
                }

                if (UtilHelper.EqualBetweenString(this.txtMeterialDiscountFormula.Text.Trim(), ""))
                {
                    txtMeterialDiscountFormula.Text = "100";
                }

                if (UtilHelper.EqualBetweenString(this.txtDiscountFormula.Text.Trim(), ""))
                {
                    txtDiscountFormula.Text = "100";
                }

                if (UtilHelper.EqualBetweenString(this.txtDoorFanQty.Text.Trim(), ""))
                {
                    txtDoorFanQty.Text = "0";
                }

                if (UtilHelper.EqualBetweenString(this.txtCustomerName.Text.Trim(), ""))
                {
                    txtCustomerName.Text = "客户名称";
                }

                if (UtilHelper.EqualBetweenString(this.ddlCustomerRegionNCodeName.Text.Trim(), ""))
                {
                    ddlCustomerRegionNCodeName.Text = "客户区域全称";
                }

                // One-row table carrying the simulation inputs and both check boxes for the call
                // with id 1105803.
                DataTable dtTemp = new DataTable();
                dtTemp.Columns.Add("ProjectID", typeof(Int64));
                dtTemp.Columns.Add("PriceFormula", typeof(string));
                dtTemp.Columns.Add("ProductName", typeof(string));
                dtTemp.Columns.Add("PriceAreaQty", typeof(decimal));
                dtTemp.Columns.Add("DoorFanQty", typeof(decimal));
                dtTemp.Columns.Add("IsForbidEditPrice", typeof(bool));
                dtTemp.Columns.Add("CustomerName", typeof(string));
                dtTemp.Columns.Add("IsShowZeroAdjustPriceItem", typeof(bool));
                dtTemp.Columns.Add("CustomerRegionNCodeName", typeof(string));
                dtTemp.Columns.Add("ProductClassification", typeof(string));
                dtTemp.Columns.Add("CreditLevelNCodeID", typeof(Int64));
                dtTemp.Columns.Add("MeterialDiscountFormula", typeof(string));
                dtTemp.Columns.Add("DiscountFormula", typeof(string));

                DataRow drTemp = dtTemp.NewRow();

                drTemp["ProjectID"] = this.vLocalSelectedProjectId;
                drTemp["PriceFormula"] = this.txtPriceFormula.Value;
                drTemp["ProductName"] = this.txtProductName.Value;
                drTemp["PriceAreaQty"] = this.txtPriceAreaQty.Value;
                drTemp["DoorFanQty"] = this.txtDoorFanQty.Value;
                drTemp["IsForbidEditPrice"] = this.chkIsForbidEditPrice.Checked;
                drTemp["CustomerName"] = this.txtCustomerName.Value;
                drTemp["IsShowZeroAdjustPriceItem"] = this.chkIsShowZeroItem.Checked;
                drTemp["CustomerRegionNCodeName"] = this.ddlCustomerRegionNCodeName.Value;
                drTemp["ProductClassification"] = this.ddlProductClassification.Value;
                // Here the credit-level dropdown supplies its Value as an Int64 id; the
                // calculation call further down sends its Text as a name instead.
                drTemp["CreditLevelNCodeID"] = this.ddlCreditLevelNCodeID.Value;
                drTemp["MeterialDiscountFormula"] = this.txtMeterialDiscountFormula.Value;
                drTemp["DiscountFormula"] = this.txtDiscountFormula.Value;

                dtTemp.Rows.Add(drTemp);

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1105803, dtTemp, ref dv, ref ds);

                // The three bindings are saved with the same button key after the inputs are
                // stored and before the header assignments are sent.
                this.dataBindParm.Save("btnSave");
                this.dataBindFormula.Save("btnSave");
                this.dataBindAddPrice.Save("btnSave");

                List<DataRow> listServiceProject = new List<DataRow>();

                // Reads the first three root nodes, so the header tree must have at least three
                // roots or the index throws and the alert shows.
                GetCheckedTreeNode(ref listServiceProject, tvBOMDoorHeaderNCode.Nodes[0]);

                GetCheckedTreeNode(ref listServiceProject, tvBOMDoorHeaderNCode.Nodes[1]);

                GetCheckedTreeNode(ref listServiceProject, tvBOMDoorHeaderNCode.Nodes[2]);

                // Sends one row per leaf DataRow found, with the ProjectID that the project
                // handler stamped on it or DBNull when unticked.
                dtTemp = new DataTable();
                dtTemp.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                dtTemp.Columns.Add("ProjectID", typeof(Int64));
                foreach (DataRow item in listServiceProject)
                {
                    drTemp = dtTemp.NewRow();

                    drTemp["BOMDoorHeaderID"] = item["BOMDoorHeaderID"];

                    drTemp["ProjectID"] = item["ProjectID"];

                    dtTemp.Rows.Add(drTemp);
                }

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001810, dtTemp, ref dv, ref ds);

                // Input for the calculation; the output columns (the two DataTable outputs and the
                // three value columns) are declared but left unset in the row.
                dtTemp = new DataTable();
                dtTemp.Columns.Add("ProjectID", typeof(Int64));
                dtTemp.Columns.Add("ProductName", typeof(string));
                dtTemp.Columns.Add("PriceAreaQty", typeof(decimal));
                dtTemp.Columns.Add("DoorFanQty", typeof(decimal));
                dtTemp.Columns.Add("DTParmValue", typeof(DataTable));
                dtTemp.Columns.Add("DTOutBOMDoorFormula", typeof(DataTable));
                dtTemp.Columns.Add("DTOutAddPrice", typeof(DataTable));
                dtTemp.Columns.Add("PriceFormulaValue", typeof(decimal));
                dtTemp.Columns.Add("CustomerName", typeof(string));
                dtTemp.Columns.Add("CustomerRegionNCodeName", typeof(string));
                dtTemp.Columns.Add("ProductClassification", typeof(string));
                dtTemp.Columns.Add("CreditLevelNCodeName", typeof(string));
                dtTemp.Columns.Add("MeterialDiscountFormulaValue", typeof(decimal));
                dtTemp.Columns.Add("DiscountFormulaValue", typeof(decimal));

                drTemp = dtTemp.NewRow();

                drTemp["ProjectID"] = this.vLocalSelectedProjectId;
                drTemp["ProductName"] = this.txtProductName.Value;
                drTemp["PriceAreaQty"] = this.txtPriceAreaQty.Value;
                drTemp["DoorFanQty"] = this.txtDoorFanQty.Value;
                // The parameter grid's current view is copied into a standalone table for the
                // call.
                drTemp["DTParmValue"] = ((DataView)this.dgvParmValue.DataSource).ToTable();
                drTemp["CustomerName"] = this.txtCustomerName.Value;
                drTemp["CustomerRegionNCodeName"] = this.ddlCustomerRegionNCodeName.Value;
                drTemp["ProductClassification"] = this.ddlProductClassification.Value;
                drTemp["CreditLevelNCodeName"] = this.ddlCreditLevelNCodeID.Text;

                dtTemp.Rows.Add(drTemp);

                // dv and ds are passed by ref through all three calls, and only the results read
                // after this third call are used.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271510, dtTemp, ref dv, ref ds);

                // Results come from the first row of the first table, under column names that
                // start with "@"; a table with no rows would throw on Rows[0].
                if (ds.Tables.Count > 0)
                {
                    this.txtPriceFormulaValue.Value = ds.Tables[0].Rows[0]["@PriceFormulaValue"];

                    this.txtMeterialDiscountFormulaValue.Value = ds.Tables[0].Rows[0]["@MeterialDiscountFormulaValue"];

                    this.txtDiscountFormulaValue.Value = ds.Tables[0].Rows[0]["@DiscountFormulaValue"];

                    // The two output tables are read with as, so a value that is not a DataTable
                    // becomes null before it is wrapped in a DataView.
                    DataTable dtBOMDoorFormula = ds.Tables[0].Rows[0]["@DTOutBOMDoorFormula"] as DataTable;

                    DataTable dtCalculationEntity = ds.Tables[0].Rows[0]["@DTOutAddPrice"] as DataTable;

                    this.dgvBOMDoorFormula.DataSource = new DataView(dtBOMDoorFormula);
                    this.dgvMaterialPrice.DataSource = new DataView(dtCalculationEntity);
                }

                this.MainGroup = "系统管理";
                this.OperateName = "操作";
                this.MenuName = "系统管理_门订单计价项目_保存并模拟计算";
                this.Memo = "系统管理门订单计价项目界面中保存并模拟计算";
                ////写入日志
                Log(this.MainGroup, this.OperateName, this.MenuName, this.Memo);
                ShowAlert("保存并模拟计算成功");
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        /// <summary>
        /// Despite the ref list, it collects the DataRow of every leaf under parentNode, ticked or
        /// not, so unticked headers are sent too with their cleared ProjectID. Leaves without a
        /// DataRow tag are skipped.
        /// </summary>
        private void GetCheckedTreeNode(ref List<DataRow> listRows, TreeNode parentNode)
        {
            foreach (TreeNode itemNode in parentNode.Nodes)
            {
                // A node with no children is treated as a leaf; any node with children is only
                // descended into, never added.
                if (itemNode.Nodes.Count == 0)
                {
                    DataRow row = itemNode.Tag as DataRow;
                    if (row == null) continue;
                    listRows.Add(row);
                    continue;
                }

                GetCheckedTreeNode(ref listRows, itemNode);
            }
        }

        /// <summary>
        /// Opens the formula-block dialog for the chosen project and reloads the formula binding
        /// after the modal dialog closes.
        /// </summary>
        private void LnkAddFormulaBlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.vLocalSelectedProjectId == 0)
                {
                    ShowAlert("请选择方案");
                    return;
                }
                else
                {
                    this.MainGroup = "系统管理";
                }
               
                this.OperateName = "操作";
                this.MenuName = "系统管理_门订单计价项目_添加公式块";
                this.Memo = "系统管理门订单计价项目界面中打开添加公式块界面";
                ////写入日志
                Log(this.MainGroup, this.OperateName, this.MenuName, this.Memo);

                frmAddBOMDoorFormula frmBf = new frmAddBOMDoorFormula(this.vLocalSelectedProjectId);

                frmBf.ShowDialog();

                // Reloaded so blocks added in the dialog appear in the formula grid.
                this.dataBindFormula.Reload();
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        /// <summary>
        /// Enables or disables the editing area from whatever vLocalSelectedProjectId holds at this
        /// point; a value of 0 disables the right-hand panel and the header tree.
        /// </summary>
        private void TvProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Detached so that ticking nodes to show the loaded assignments does not stamp
                // ProjectID onto their rows; the cascade handler still runs for these changes.
                tvBOMDoorHeaderNCode.AfterCheck -= TvBOMDoorHeaderNCode_AfterCheckProject;

                if (this.vLocalSelectedProjectId == 0)
                {
                    this.splitContainerMain.Panel2.Enabled = false;
                    this.gbBOMDoorHeaderNCode.Enabled = false;
                }
                else
                {
                    this.splitContainerMain.Panel2.Enabled = true;
                    this.gbBOMDoorHeaderNCode.Enabled = true;

                    // Project data is loaded before the ticks are set, and the ticks reflect the
                    // ProjectID values already held in the tree's rows.
                    this.LoadProjectData();

                    SetProjectIDSelected(this.vLocalSelectedProjectId, tvBOMDoorHeaderNCode.Nodes[0]);
                    SetProjectIDSelected(this.vLocalSelectedProjectId, tvBOMDoorHeaderNCode.Nodes[1]);
                    SetProjectIDSelected(this.vLocalSelectedProjectId, tvBOMDoorHeaderNCode.Nodes[2]);

                    // Painted by hand with system highlight colours; BeforeSelect resets them to
                    // white and black when the selection moves on.
                    this.tvProject.SelectedNode.BackColor = SystemColors.Highlight;
                    this.tvProject.SelectedNode.ForeColor = SystemColors.HighlightText;
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
            finally
            {
                // Re-attached in finally, so later user clicks assign projects again even after an
                // exception.
                tvBOMDoorHeaderNCode.AfterCheck += TvBOMDoorHeaderNCode_AfterCheckProject;
            }
        }

        /// <summary>
        /// Ticks each leaf whose row ProjectID equals projectID and unticks every other leaf with a
        /// row, so the tree shows exactly the headers of one project.
        /// </summary>
        private void SetProjectIDSelected(long projectID, TreeNode node)
        {
            foreach (TreeNode item in node.Nodes)
            {
                if (item.Nodes.Count != 0)
                {
                    SetProjectIDSelected(projectID, item);
                    continue;
                }

                DataRow row = item.Tag as DataRow;
                if (row == null)
                {
                    continue;
                }

                // DBNull becomes 0, so unassigned rows stay unticked for any project id other than
                // 0.
                long rowProjectID = row["ProjectID"] == System.DBNull.Value ? 0 : Convert.ToInt64(row["ProjectID"]);
                item.Checked = (projectID == rowProjectID);
            }
        }

        /// <summary>
        /// Collects ids of ticked leaves taken from node names instead of their DataRows, gathering
        /// results from subtrees recursively.
        /// </summary>
        private List<long> GetCheckedNodeIDs(TreeNode parentNode)
        {
            List<long> listIDs = new List<long>();

            foreach (TreeNode node in parentNode.Nodes)
            {
                // Parent nodes only pass on their children's ids; their own tick state is not
                // checked.
                if (node.Nodes.Count != 0)
                {
                    foreach (long id in GetCheckedNodeIDs(node))
                    {
                        listIDs.Add(id);
                    }
                    continue;
                }

                if (node.Checked)
                {
                    // An empty name counts as id 0; any other name must parse as a long or Convert
                    // throws.
                    listIDs.Add(node.Name == "" ? 0 : Convert.ToInt64(node.Name));
                }
            }

            return listIDs;
        }
    }
}
