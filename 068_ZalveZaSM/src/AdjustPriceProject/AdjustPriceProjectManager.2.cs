/*
 * Loads and edits pricing schemes for door orders, shown as nodes in a tree. The selected node's
 * Tag gives the project id that vsubFill uses to read one header row and pass on to the detail
 * controls. The context-menu handlers for create, copy and edit each write an operation log entry
 * and open frmAdjustProjectEditor modally; its AfterClose event reloads the page through
 * vsubfrmLoad. Delete instead calls a stored procedure and removes the node locally. OnLoad runs
 * the init steps in a fixed order and then selects the first root node.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FastReport;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.BLSteel;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.AdjustPriceProject
{
    /// <summary>
    /// 门订单计价项目管理
    /// </summary>
    public partial class AdjustPriceProjectManager : UIPageBase
    {
        /// <summary>
        /// Fills the header controls from the first row of query 1105800 for the current project
        /// id. If no row comes back, the header controls keep their previous values, but the detail
        /// controls still get the new id.
        /// </summary>
        private void vsubFill()
        {
            DataTable dataTable = null;
            // The filter is built by string concatenation, so with no node selected it reads
            // "ProjectID=0".
            dataTable = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSQL(1105800, "ProjectID=" + vLocalSelectedProjectId).Table;

            if (dataTable.Rows.Count > 0)
            {
                // A DBNull flag counts as false, so the checkbox is cleared rather than left as it
                // was.
                chkIsShowZero.Checked = dataTable.Rows[0]["IsShowZeroAdjustPriceItem"] != DBNull.Value && Convert.ToBoolean(dataTable.Rows[0]["IsShowZeroAdjustPriceItem"]);
                txt_custRegion.Text = dataTable.Rows[0]["CustomerRegionNCodeName"].ToString();
                txt_priceFormula.Text = dataTable.Rows[0]["PriceFormula"].ToString();
                // Math.Round on a decimal rounds to two places using round-half-to-even. For
                // example, 3.456 shows as "3.46"; DBNull shows as an empty box.
                txt_area.Text = dataTable.Rows[0]["PriceAreaQty"] == DBNull.Value ? "" : Math.Round(Convert.ToDecimal(dataTable.Rows[0]["PriceAreaQty"]), 2).ToString();
                // The count goes through decimal and then Convert.ToInt32, which rounds to the
                // nearest whole number (half to even). For example, 2.6 shows as "3".
                txt_topiece.Text = dataTable.Rows[0]["DoorFanQty"] == DBNull.Value ? "" : Convert.ToInt32(Convert.ToDecimal(dataTable.Rows[0]["DoorFanQty"])).ToString();
                chkIsForbidEditPrice.Checked = dataTable.Rows[0]["IsForbidEditPrice"] != DBNull.Value && Convert.ToBoolean(dataTable.Rows[0]["IsForbidEditPrice"]);
                txt_custRleNm.Text = dataTable.Rows[0]["CustomerName"].ToString();
                txt_pridctNm.Text = dataTable.Rows[0]["ProductName"].ToString();
                txt_pridctcFormula.Text = dataTable.Rows[0]["PriceFormulaValue"].ToString();
                txt_zhekoufaula.Text = dataTable.Rows[0]["DiscountFormulaValue"].ToString();
                txt_cailiao.Text = dataTable.Rows[0]["MeterialDiscountFormulaValue"].ToString();
                txt_pridctcFicatn.Text = dataTable.Rows[0]["ProductClassification"].ToString();
                txt_discntFla.Text = dataTable.Rows[0]["DiscountFormula"].ToString();
                // A missing credit level sets the editor to DBNull so it does not keep the
                // previous project's value.
                if (dataTable.Rows[0]["CreditLevelNCodeID"] != DBNull.Value)
                {
                    ctx_CreditLevelNCodeID.EditValue = Convert.ToInt64(dataTable.Rows[0]["CreditLevelNCodeID"]);
                }
                else
                {
                    ctx_CreditLevelNCodeID.EditValue = DBNull.Value;
                }
                txt_MeterialDsctFla.Text = dataTable.Rows[0]["MeterialDiscountFormula"].ToString();
            }

            // All six detail controls receive the id, but Refresh is called here only on the first
            // three.
            ucProjectDetail1.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail2.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail3.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail4.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail5.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail6.ProjectID = vLocalSelectedProjectId;
            ucProjectDetail1.Refresh();
            ucProjectDetail2.Refresh();
            ucProjectDetail3.Refresh();
        }
        /// <summary>
        /// Returns 0 when no node is selected; otherwise it converts the selected node's Tag with
        /// DBConvert.ChangeToLong.
        /// </summary>
        private long vLocalSelectedProjectId
        {
            get
            {
                if (tvw_Scheme.SelectedNode == null) return 0;
                return DBConvert.ChangeToLong((this.tvw_Scheme.SelectedNode as TreeNode).Tag);
            }
        }
        private void vsubRefreshScheme(object sender, EventArgs e)
        {
            try
            {
                // This queries the schemes again and reloads the tree and form.
                vsubfrmLoad();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }
        /// <summary>
        /// Acts only on level-1 nodes. The log entry is written before the editor opens, so it
        /// records the request even if the editor is cancelled.
        /// </summary>
        private void vsubCopyScheme(object sender, EventArgs e)
        {
            string strls_SchemeName = string.Empty;
            try
            {
                if (tvw_Scheme.SelectedNode.Level != 1) return;
                strls_SchemeName = (string)tvw_Scheme.SelectedNode.Text;

                stropLogUserName = "系统管理";
                stropLogOprationType = "操作";
                stropLogFunctionName = "系统管理_门订单计价项目_复制方案";
                stropLogContent = string.Format("系统管理门订单计价项目界面中选中【节点】为{0}的复制方案", strls_SchemeName);

                ApplicationUtility.WriteLog(stropLogUserName, stropLogOprationType, stropLogFunctionName, stropLogContent);

                // The editor gets the node text and its project id in copy mode. AfterClose is
                // subscribed before ShowDialog so the page reloads once the editor closes.
                frmAdjustProjectEditor frmls = new frmAdjustProjectEditor(tvw_Scheme.SelectedNode.Text, vLocalSelectedProjectId, frmAdjustProjectEditor.EmunLoadType.EmunCopyInformation);
                frmls.AfterClose += new EventHandler(this.vsubRefreshManager);
                frmls.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }
        /// <summary>
        /// Deletes only level-1 nodes, and only after the user answers Yes. The log entry is
        /// written after confirmation, so a cancelled delete is not logged.
        /// </summary>
        private void vsubDeleteScheme(object sender, EventArgs e)
        {
            string strls_Name = string.Empty;
            try
            {
                if (tvw_Scheme.SelectedNode.Level != 1) return;

                if (MessageDisplay.ShowYesNoQuestion("是否确认删除该方案") != DialogResult.Yes) return;
                strls_Name = (string)tvw_Scheme.SelectedNode.Text;

                stropLogUserName = "系统管理";
                stropLogOprationType = "操作";
                stropLogFunctionName = "系统管理_门订单计价项目_删除方案";
                stropLogContent = string.Format("系统管理门订单计价项目界面中选中【节点】为{0}的删除方案", strls_Name);

                ApplicationUtility.WriteLog(stropLogUserName, stropLogOprationType, stropLogFunctionName, stropLogContent);

                // Stored procedure 1105802 takes its input as a one-row DataTable with a single
                // long ProjectID column; the result references are passed but not read afterwards.
                System.Data.DataTable dtbParameter = new System.Data.DataTable();
                dtbParameter.Columns.Add("ProjectID", typeof(long));
                System.Data.DataRow drlNewRow = dtbParameter.NewRow();
                drlNewRow["ProjectID"] = vLocalSelectedProjectId;
                dtbParameter.Rows.Add(drlNewRow);
                System.Data.DataView dtbResult = null;
                System.Data.DataSet dtsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1105802, dtbParameter, ref dtbResult, ref dtsResult);
                // The node is removed from the tree without a reload. If ExecuteSP throws, control
                // jumps to ExceptionDeal and the node stays in the tree.
                tvw_Scheme.Nodes.Remove(tvw_Scheme.SelectedNode);
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }
        /// <summary>
        /// Works like copy but opens the editor in edit mode for the selected level-1 node.
        /// </summary>
        private void vsubEditScheme(object sender, EventArgs e)
        {
            string strls_Name = string.Empty;
            try
            {
                if (tvw_Scheme.SelectedNode.Level != 1) return;
                strls_Name = (string)tvw_Scheme.SelectedNode.Text;

                stropLogUserName = "系统管理";
                stropLogOprationType = "操作";
                stropLogFunctionName = "系统管理_门订单计价项目_修改方案";
                stropLogContent = string.Format("系统管理门订单计价项目界面中选中【节点】为{0}的修改方案", strls_Name);

                ApplicationUtility.WriteLog(stropLogUserName, stropLogOprationType, stropLogFunctionName, stropLogContent);

                frmAdjustProjectEditor frmls = new frmAdjustProjectEditor(tvw_Scheme.SelectedNode.Text, vLocalSelectedProjectId, frmAdjustProjectEditor.EmunLoadType.EmunEditInformation);
                frmls.AfterClose += new EventHandler(this.vsubRefreshManager);
                frmls.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }
        /// <summary>
        /// Has no level check; the selected node's text is used only in the log entry. The editor
        /// opens with an empty name and id 0 in add mode.
        /// </summary>
        private void vsubCreateScheme(object sender, EventArgs e)
        {
            try
            {
                string strls_Name = (string)tvw_Scheme.SelectedNode.Text;

                stropLogUserName = "系统管理";
                stropLogOprationType = "操作";
                stropLogFunctionName = "系统管理_门订单计价项目_添加方案";
                stropLogContent = string.Format("系统管理门订单计价项目界面中选中【节点】为{0}的添加方案", strls_Name);

                ApplicationUtility.WriteLog(stropLogUserName, stropLogOprationType, stropLogFunctionName, stropLogContent);

                frmAdjustProjectEditor frmls = new frmAdjustProjectEditor("", 0L, frmAdjustProjectEditor.EmunLoadType.EmunAddInformation);
                frmls.AfterClose += new EventHandler(this.vsubRefreshManager);
                frmls.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// Shared AfterClose handler for the create, copy and edit editors, so any exception while
        /// reloading goes to ExceptionDeal instead of escaping the closing dialog.
        /// </summary>
        private void vsubRefreshManager(object sender, EventArgs e)
        {
            try
            {
                vsubfrmLoad();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// Handles node mouse clicks but reacts only to the right button. It selects the clicked
        /// node first so the menu handlers act on that node and its Tag, then shows the menu at the
        /// click point relative to the tree.
        /// </summary>
        private void vsubDoubleClickTreeView(object sender, TreeNodeMouseClickEventArgs e)
        {
            Point loc;
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    tvw_Scheme.SelectedNode = e.Node;
                    loc = new Point(e.Location.X, e.Location.Y);
                    ctmScheme.Show(tvw_Scheme, loc);
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// Controls and data are set up before events are wired, and vsubfrmLoad fills the tree
        /// before vsubAfterLoad runs. The final step needs at least one root node; with an empty
        /// tree, Nodes[0] throws ArgumentOutOfRangeException.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            vsubInitControls();
            vsubInitData();
            vsubInitEvents();
            vsubfrmLoad();
            vsubAfterLoad();
            tvw_Scheme.SelectedNode = tvw_Scheme.Nodes[0];
        }
    }
}
