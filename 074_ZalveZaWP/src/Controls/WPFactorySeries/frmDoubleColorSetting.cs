/*
 * Lets the user set three colours for a material row and copies the chosen colour code IDs onto a
 * linked disconnect row. The constructor keeps both rows, PreShowPage fills the editors from the
 * material row, and btnOK_Click validates the input, writes the codes into the material row,
 * mirrors them onto the other row and closes with OK. Cancel closes without editing either row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Bus;
using ZalveZa.WP.Properties;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 双色定制
    /// </summary>
    public partial class frmDoubleColorSetting : UIPageBase
    {
        /// <summary>
        /// Both rows are held by reference and edited directly on OK, so the caller's tables see
        /// the changes; neither is checked for null.
        /// </summary>
        public frmDoubleColorSetting(DataRow drMaterialItem, DataRow drDisconnectItem)
        {
            InitializeComponent();
            Height = 300;

            _DisconnectItem = drDisconnectItem;
            _MaterialItem = drMaterialItem;

            IsReloadOtherPage = false;
        }

        public override void PreShowPage()
        {
            txtSupItemColor.Text = ConstList.DataRowGetStr(_MaterialItem, "Si_Supply_TXT");
            txtLigItemColor.Text = ConstList.DataRowGetStr(_MaterialItem, "Si_light_TXT");
            txtAluItemColor.Text = ConstList.DataRowGetStr(_MaterialItem, "Si_Bright_TXT");
            ckbSupCount.Checked = ConstList.DataRowGetBool(_MaterialItem, "busi_Supply_CountHook");
        }

        #region 事件
        private void frmDoubleColorSetting_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank colour box ends the save silently: no message is shown and the dialog stays
            // open.
            if (txtSupItemColor.Text.Trim() == "" || txtLigItemColor.Text.Trim() == "" || txtAluItemColor.Text.Trim() == "")
            {
                return;
            }

            //临时限制  任何两色都不能选同一颜色
            if (txtSupItemColor.SelectColorCodeID <= 0 || txtLigItemColor.SelectColorCodeID <= 0 || txtAluItemColor.SelectColorCodeID <= 0)
            {
                // This blocks saving when any of the three colours has no selected colour code ID
                // (zero or negative).
                MessageBoxEx.Show("目前只支持内外共色,无法设置!");
                return;
            }

            (_MaterialItem.Table.DataSet as DataSet).AcceptChanges();

            _MaterialItem.BeginEdit();
            _MaterialItem["si_supply_txt"] = txtSupItemColor.SelectColorCodeID;
            _MaterialItem["si_light_txt"] = txtLigItemColor.SelectColorCodeID;
            _MaterialItem["si_bright_txt"] = txtAluItemColor.SelectColorCodeID;
            _MaterialItem["busi_Supply_CountHook"] = ckbSupCount.Checked;
            _MaterialItem.EndEdit();

            _DisconnectItem.BeginEdit();
            // The disconnect row takes the values just stored in the material row, so both end
            // with the same three codes.
            ConstList.DataRowSetValue(_DisconnectItem, "DBL_Supply_Txt", _MaterialItem["si_supply_txt"]);
            ConstList.DataRowSetValue(_DisconnectItem, "DBL_Light_Txt", _MaterialItem["si_light_txt"]);
            ConstList.DataRowSetValue(_DisconnectItem, "DBL_Bright_Txt", _MaterialItem["si_bright_txt"]);
            _DisconnectItem.EndEdit();

            // OK is set only after both rows are updated, so the caller can tell a finished save
            // from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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

        #region 属性
        /// <summary>
        /// 当前点选的工厂系列
        /// </summary>
        private DataRow _MaterialItem;
        /// <summary>
        /// 当前点选拆单料号
        /// </summary>
        private DataRow _DisconnectItem;
        #endregion
    }
}
