/*
 * Lists the factory series held by the main form's selected tree node, marks the series passed in,
 * and prepares a thickness-change filter and a caption from other main-form selections. All of
 * this runs in the constructor, which reads shared state from WPCommBus.frmMain and ConstList.ds,
 * so those selections must exist when the dialog is built. OK and Cancel only set the dialog
 * result, and eventSelectChangeGetModel reads the grid's selected row back into the stored series
 * ID.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Bus;
using ZalveZa.WP.Controls.WPFactorySeries;
using ZalveZa.WP.Properties;
using CYSAREX.DWPUB.Contants;
using System.Collections.Generic;
using ZalveZa.PERef;
namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public partial class frmFactorySeriesBindDetail : UIPageBase
    {
        /// <summary>
        /// 当前点选的工厂系列
        /// </summary>
        private long lngFactorySeriesID = 0;
        /// <summary>
        /// 当前点选门型/结构系列
        /// </summary>
        private long lngDoorStructSeriesID = 0;
        public frmFactorySeriesBindDetail(long lFactorySeriesID, long lDoorStructSeriesID)
        {
            InitializeComponent();
            Application.DoEvents();
            lngFactorySeriesID = lFactorySeriesID;
            lngDoorStructSeriesID = lDoorStructSeriesID;

            //工厂系列
            TreeNode tn = WPCommBus.frmMain.lueFactorySeries.GetSelectNode();
            // The selected factory series node must carry a DataTable in its Tag; a null node or
            // any other Tag type throws here.
            DataTable dtFactorySeries = (DataTable)tn.Tag;
            string strwhere = "drill_follow_bind desc";
            // The view's sort only exists on the view; the grid is bound to the view, so it shows
            // the rows sorted by drill_follow_bind.
            DataView dv = new DataView(dtFactorySeries, "", strwhere, DataViewRowState.CurrentRows);
            if (dv != null && dv.Table != null)
            {
                // With column generation off the grid shows only its designed columns, so the
                // factory_series_ID cell lookup below needs a column of that name.
                dgvFactorySeries.AutoGenerateColumns = false;
                dgvFactorySeries.DataSource = dv;
                svdsFactorySeriesBindDetail.objBindingSource = dgvFactorySeries.DataSource;

                if (lngFactorySeriesID > 0)
                {
                    // Scans rows in sorted order and selects the first whose ID matches, then
                    // stops; if ID 12 sits in the third sorted row, that row is marked selected.
                    // eventSelectChangeGetModel later reads this selection through SelectedRows.
                    for (int i = 0; i < dgvFactorySeries.Rows.Count; i++)
                    {
                        if (Convert.ToInt64(dgvFactorySeries.Rows[i].Cells["factory_series_ID"].Value) == lFactorySeriesID)
                        {
                            dgvFactorySeries.Rows[i].Selected = true;
                            break;
                        }
                    }
                }
            }
            //门型
            if (dgvDoorStruct.CurrentRow != null)
            {
                dgvDoorStruct.CurrentRow.Selected = true;
            }

            //系统类型
            rdbNotUnlimited.Checked = !ckbUnlimited.Checked;


            //备料厚度
            DataTable dtMaterialWDChange = ConstList.ds.Tables["db_Factory_MaterialWD_Change"];
            // Cleared first so the thickness-change list stays unfiltered when no style row is
            // selected on the main form.
            lgFacMWChange.FilterEnumRowsExpression = string.Empty;
            List<string> li = new List<string>();
            DataRow[] drs = WPCommBus.frmMain.tlvStyleCategory.GetSelectRow(false);
            if (drs != null && drs.Length > 0)
            {
                DataRow drstyle = drs[0];
                //铝材类型
                DataRow[] findDeleteArr = dtMaterialWDChange.Select("wd_type_id = " + drstyle["wd_type_id"]);
                List<string> liID = new List<string>();
                foreach (DataRow dr in findDeleteArr)
                {
                    // Each change row with the style's wd_type_id becomes one ID equality, joined
                    // with or below; IDs 3 and 5 give (MaterialWD_Change_ID = 3 or
                    // MaterialWD_Change_ID = 5). With no matching rows the ID clause is left out.
                    liID.Add(string.Concat("MaterialWD_Change_ID = ", dr["MaterialWD_Change_ID"]));
                }
                if (liID.Count > 0)
                {
                    li.Add("(" + string.Join(" or ", liID.ToArray()) + ")");
                }
                //系统类型----include
                li.Add("system_type_include = " + drstyle["style_type"]);
                //系统系列----include
                li.Add("system_series_include = " + drstyle["style_series_code"]);
                //系统形状----include
                li.Add("system_module_include = " + drstyle["module"]);

                // The leading "1 = 1" keeps the expression valid as a prefix. For example, one
                // matching row with ID 7 gives "1 = 1  and (MaterialWD_Change_ID = 7) and
                // system_type_include = ..." with the three style conditions after it.
                lgFacMWChange.FilterEnumRowsExpression = "1 = 1  and " + string.Join(" and ", li.ToArray());
            }
            // With change method 2, the selected disconnect rule supplies the caption, falling
            // back to the selected material choice when no rule row is selected; any other value
            // uses the material choice directly. If neither source has a row, the caption is left
            // unchanged.
            if (ConstList.DataRowGetLong(CommConst.frmMainBus.dataPref, "g_Change_Method") == 2)
            {
                DataRow[] drR = WPCommBus.frmMain.g_DisconnectItem.GetSelectRow(false);
                if (drR != null && drR.Length > 0)
                {
                    // The caption is the name followed by the code in parentheses: rule_name A and
                    // rule_code B1 give A(B1).
                    animationMemo1.Text = string.Concat(drR[0]["rule_name"], "(", drR[0]["rule_code"], ")");
                }
                else
                {
                    DataRow drMch = WPCommBus.frmMain.ttlMaterialChoose.GetSelectPEData();
                    if (drMch != null)
                    {
                        animationMemo1.Text = string.Concat(drMch["o_des"], "(", drMch["o_code"], ")");
                    }
                }
            }
            else
            {
                DataRow drMch = WPCommBus.frmMain.ttlMaterialChoose.GetSelectPEData();
                if (drMch != null)
                {
                    animationMemo1.Text = string.Concat(drMch["o_des"], "(", drMch["o_code"], ")");
                }
            }
        }

        #region 事件
        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the result is set; this handler reads and saves nothing from the grid.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 选择工厂系列或门型后的刷新----在重载的方法中直接可以取最新值，暂不需要
        /// </summary>
        private bool eventSelectChangeGetModel(ref bool bFactoryChange, ref bool bDoorStruct)
        {
            // Any exception while reading the cell is swallowed, so true is returned whether or
            // not the ID was updated; only bFactoryChange is ever set, and only after a successful
            // read.
            try
            {
                if (dgvFactorySeries.SelectedRows.Count > 0 && dgvFactorySeries.SelectedRows[0].Cells["factory_series_ID"].Value != null)
                {
                    lngFactorySeriesID = Convert.ToInt64(dgvFactorySeries.SelectedRows[0].Cells["factory_series_ID"].Value);
                    bFactoryChange = true;
                }
            }
            catch { }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
