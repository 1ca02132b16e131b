// Members of the price-adjust project manager (068_ZalveZaSM/src/AdjustPriceProject/AdjustPriceProjectManager.cs)
// that its files use and no file declares, written from their use: the selected scheme (the project tree keys its
// nodes by ProjectID, as AdjustPriceProjectManager.3.cs builds it), the scheme's sample order values (read from the
// project view as AdjustPriceProjectManager.2.cs's vsubFill reads them), and the scheme menu's add / edit / delete
// (opening frmAdjustProjectEditor and sending 1105802, as AdjustPriceProjectManager.2.cs's vsub* handlers do).
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager
    {
        /// <summary>The grids' data bindings (parameters, formula blocks, price items): what binds them is in no file.</summary>
        private interface IDataBind
        {
            void Reload();
            void Save(string action);
        }

        private IDataBind dataBindParm;
        private IDataBind dataBindFormula;
        private IDataBind dataBindAddPrice;

        private static class UtilHelper
        {
            internal static bool EqualBetweenString(string a, string b)
            {
                return string.Equals(a, b);
            }
        }

        /// <summary>The scheme under the selected node; the root ("0", 方案) and no selection give 0.</summary>
        private long vLocalSelectedProjectId
        {
            get
            {
                if (tvProject.SelectedNode == null || tvProject.SelectedNode.Level != 1) return 0;
                return Convert.ToInt64(tvProject.SelectedNode.Name);
            }
        }

        /// <summary>The page is ready once shown, as its scheme editor (frmAdjustProjectEditor.2.cs) raises it.</summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // the door, window and new window product roots the category handlers read (their products' queries are
            // in no file: AdjustPriceProjectManager.3.cs's ProcedureDefine)
            tvBOMDoorHeaderNCode.Nodes.Clear();
            tvBOMDoorHeaderNCode.Nodes.Add("门产品列表");
            tvBOMDoorHeaderNCode.Nodes.Add("窗产品列表");
            tvBOMDoorHeaderNCode.Nodes.Add("新窗产品列表");
            LoadProjects();
            tvProject.SelectedNode = tvProject.Nodes[0];
        }

        private void LoadProjects()
        {
            DataView projects = ClientExcuteSQL.ExecuteViewQuery(1105800, "");
            tvProject.Nodes.Clear();
            tvProject.Nodes.Add("0", "方案");
            foreach (DataRowView project in projects)
            {
                tvProject.Nodes[0].Nodes.Add(project["ProjectID"].ToString(), project["ProjectName"].ToString());
            }
            tvProject.ExpandAll();
        }

        private void LoadProjectData()
        {
            DataView found = ClientExcuteSQL.ExecuteViewQuery(1105800, "ProjectID=" + vLocalSelectedProjectId);
            if (found == null || found.Count == 0) return;
            DataRowView row = found[0];
            txtPriceFormula.Text = row["PriceFormula"].ToString();
            txtPriceFormulaValue.Text = row["PriceFormulaValue"].ToString();
            txtProductName.Text = row["ProductName"].ToString();
            txtPriceAreaQty.Text = row["PriceAreaQty"] == DBNull.Value ? "" : Math.Round(Convert.ToDecimal(row["PriceAreaQty"]), 2).ToString();
            txtDoorFanQty.Text = row["DoorFanQty"] == DBNull.Value ? "" : Convert.ToInt32(Convert.ToDecimal(row["DoorFanQty"])).ToString();
            chkIsForbidEditPrice.Checked = row["IsForbidEditPrice"] != DBNull.Value && Convert.ToBoolean(row["IsForbidEditPrice"]);
            chkIsShowZeroItem.Checked = row["IsShowZeroAdjustPriceItem"] != DBNull.Value && Convert.ToBoolean(row["IsShowZeroAdjustPriceItem"]);
            txtCustomerName.Text = row["CustomerName"].ToString();
            ddlCustomerRegionNCodeName.Text = row["CustomerRegionNCodeName"].ToString();
            ddlProductClassification.Text = row["ProductClassification"].ToString();
            ddlCreditLevelNCodeID.Value = row["CreditLevelNCodeID"];
            txtMeterialDiscountFormula.Text = row["MeterialDiscountFormula"].ToString();
            txtMeterialDiscountFormulaValue.Text = row["MeterialDiscountFormulaValue"].ToString();
            txtDiscountFormula.Text = row["DiscountFormula"].ToString();
            txtDiscountFormulaValue.Text = row["DiscountFormulaValue"].ToString();
        }

        private void TvProject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            tvProject.SelectedNode = e.Node;
            cmsDelProject.Show(tvProject, e.Location);
        }

        private void TsmiAddProject_Click(object sender, EventArgs e)
        {
            OpenProjectEditor("", 0L, 0);
        }

        private void TsmiEditProject_Click(object sender, EventArgs e)
        {
            if (vLocalSelectedProjectId == 0) return;
            OpenProjectEditor(tvProject.SelectedNode.Text, vLocalSelectedProjectId, 1);
        }

        /// <summary>Add (0) or rename (1) in the scheme editor; the schemes are read again after it saves.</summary>
        private void OpenProjectEditor(string projectName, long projectId, int controlType)
        {
            try
            {
                frmAdjustProjectEditor editor = new frmAdjustProjectEditor(projectName, projectId, controlType);
                editor.AfterControlProject += delegate { LoadProjects(); };
                editor.ShowDialog();
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        private void TsmiDelProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (vLocalSelectedProjectId == 0) return;
                if (ShowConfirm("是否确认删除该方案") != DialogResult.Yes) return;
                DataTable parameter = new DataTable();
                parameter.Columns.Add("ProjectID", typeof(long));
                parameter.Rows.Add(vLocalSelectedProjectId);
                DataView result = null;
                DataSet resultSet = null;
                ClientExcuteSQL.ExecuteSP(1105802, parameter, ref result, ref resultSet);
                tvProject.Nodes.Remove(tvProject.SelectedNode);
            }
            catch (Exception ex)
            {
                ShowAlert(ex);
            }
        }

        /// <summary>Deleting every scheme: its logic is in no file.</summary>
        private void TsmiDelAllProject_Click(object sender, EventArgs e)
        {
        }

        /// <summary>The save button: its logic is in no file (Save and Calculate saves the scheme).</summary>
        private void ERPBtnSave_Click(object sender, EventArgs e)
        {
        }

        private void SetPageTitle(string title)
        {
            PageTitle = title;
        }

        private void ShowAlert(Exception ex)
        {
            WinFunction.DealWithError(ex);
        }

        private void ShowAlert(string message)
        {
            WinFunction.ShowNormalMessage(message);
        }

        private DialogResult ShowConfirm(string message)
        {
            return MessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        /// <summary>The operation log, written as the other pages write theirs (module, operation, item, memo).</summary>
        private void Log(string mainGroup, string operateName, string menuName, string memo)
        {
            ZalveZa.PageCommon.CommonHelper.SysLog(mainGroup, operateName, menuName, memo);
        }
    }

    /// <summary>The batch parameter form the parameter link opens: in no file.</summary>
    public class frmBatchParm : ZalveZa.UIBase.UIPageBase
    {
        public frmBatchParm(long projectId)
        {
            throw new NotSupportedException("The batch parameter form (frmBatchParm) is in no file.");
        }
    }
}
