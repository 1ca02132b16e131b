/*
 * Drives the item-attribute and secondary-unit editors of a bill entry page built on
 * BillCodingPage_Field. After the base class creates the editors, OnEditorCreated fetches the
 * attribute, usage-checkbox and secondary-unit editors by field name and wires their events.
 * Picking an item through the code prompt, or editing any attribute by hand, recomputes the
 * secondary conversion rate through UOMFormula when the conversion type is "2", then reruns the
 * field expressions that depend on SndUOMRate. OnChangeFieldsStatus stores the page status in
 * mPageStatus, which limits the prompt and checkbox logic to the "_Add" and "_Edit" states, and
 * reapplies the read-only states the prompt handler decided.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Constants;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon.Adapter
{
    public partial class ItemWithAttributePage_Field : BillCodingPage_Field
    {
        /// <summary>
        /// 当前页面状态
        /// </summary>
        private string mPageStatus;

        #region 构造函数

        /// <summary>
        /// Only hands the panel to the base class. Editors do not exist yet at this point, so they
        /// are fetched later in OnEditorCreated.
        /// </summary>
        public ItemWithAttributePage_Field(Panel panel)
            : base(panel)
        {
        }

        #endregion

        #region AdapterFieldBase 成员

        /// <summary>
        /// 编辑器创建后的处理,获取辅助属性相关的编辑器并挂接事件
        /// </summary>
        protected override void OnEditorCreated()
        {
            // The base call must run first so the editors exist before GetEditor looks them up by
            // field name.
            base.OnEditorCreated();

            // GetEditor may return null when the page layout has no such field, so each event
            // hookup below is wrapped in a null check.
            txtItemNCodeID = (ITSEditor)GetEditor("ItemNCodeID");
            txtItemAttrib1 = (ITSEditor)GetEditor("ItemAttrib1");
            txtItemAttrib2 = (ITSEditor)GetEditor("ItemAttrib2");
            txtItemAttrib3 = (ITSEditor)GetEditor("ItemAttrib3");
            txtItemAttrib4 = (ITSEditor)GetEditor("ItemAttrib4");
            txtItemAttrib5 = (ITSEditor)GetEditor("ItemAttrib5");
            txtItemAttrib6 = (ITSEditor)GetEditor("ItemAttrib6");
            chkUseItemAttrib1 = (ITSEditor)GetEditor("UseItemAttrib1");
            chkUseItemAttrib2 = (ITSEditor)GetEditor("UseItemAttrib2");
            chkUseItemAttrib3 = (ITSEditor)GetEditor("UseItemAttrib3");
            chkUseItemAttrib4 = (ITSEditor)GetEditor("UseItemAttrib4");
            chkUseItemAttrib5 = (ITSEditor)GetEditor("UseItemAttrib5");
            chkUseItemAttrib6 = (ITSEditor)GetEditor("UseItemAttrib6");
            txtItemSndUOMRate = (ITSEditor)GetEditor("ItemSndUOMRate");
            txtSndUOMRate = (ITSEditor)GetEditor("SndUOMRate");
            txtSndOrderQty = (ITSEditor)GetEditor("SndOrderQty");
            txtConvertRateFormula = (ITSEditor)GetEditor("ConvertRateFormula");
            txtConvertRateType = (ITSEditor)GetEditor("ConvertRateType");
            txtSndUOMID = (ITSEditor)GetEditor("SndUOMID");

            // Each usage checkbox has its own handler, and each handler forwards the matching
            // attribute editor's name to SetAttrib.
            if (chkUseItemAttrib1 != null)
            {
                chkUseItemAttrib1.CheckedChanged += new EventHandler(chkUseItemAttrib1_CheckedChanged);
            }
            if (chkUseItemAttrib2 != null)
            {
                chkUseItemAttrib2.CheckedChanged += new EventHandler(chkUseItemAttrib2_CheckedChanged);
            }
            if (chkUseItemAttrib3 != null)
            {
                chkUseItemAttrib3.CheckedChanged += new EventHandler(chkUseItemAttrib3_CheckedChanged);
            }
            if (chkUseItemAttrib4 != null)
            {
                chkUseItemAttrib4.CheckedChanged += new EventHandler(chkUseItemAttrib4_CheckedChanged);
            }
            if (chkUseItemAttrib5 != null)
            {
                chkUseItemAttrib5.CheckedChanged += new EventHandler(chkUseItemAttrib5_CheckedChanged);
            }
            if (chkUseItemAttrib6 != null)
            {
                chkUseItemAttrib6.CheckedChanged += new EventHandler(chkUseItemAttrib6_CheckedChanged);
            }

            //产品编码选择时触发事件
            if (txtItemNCodeID != null)
            {
                ((ICreatePromptPageControl)txtItemNCodeID).PromptReturn += new PromptReturnEventHandler(txtItemID_PromptReturn);
            }

            // All six attribute editors share one handler, which re-reads every attribute rather
            // than only the sender. It is wired to ValueChangedByEdit, so it reacts to user edits,
            // not to the values the prompt handler writes.
            if (txtItemAttrib1 != null)
            {
                txtItemAttrib1.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
            if (txtItemAttrib2 != null)
            {
                txtItemAttrib2.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
            if (txtItemAttrib3 != null)
            {
                txtItemAttrib3.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
            if (txtItemAttrib4 != null)
            {
                txtItemAttrib4.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
            if (txtItemAttrib5 != null)
            {
                txtItemAttrib5.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
            if (txtItemAttrib6 != null)
            {
                txtItemAttrib6.ValueChangedByEdit += new EventHandler(TxtItemAttrib_ValueChangedByEdit);
            }
        }

        /// <summary>
        /// Recomputes SndUOMRate after a manual attribute edit, reading the current conversion
        /// type, formula, item base rate and attributes from the page editors.
        /// </summary>
        private void TxtItemAttrib_ValueChangedByEdit(object sender, EventArgs e)
        {
            // Defaults stand in for any editor missing from the page: 0 for numeric attributes and
            // an empty string for text values.
            string strConvertRateType = string.Empty, strConvertRateFormula = string.Empty;
            decimal decItemAttrib1 = 0, decItemAttrib2 = 0, decItemAttrib3 = 0;
            string strItemAttrib4 = string.Empty, strItemAttrib5 = string.Empty, strItemAttrib6 = string.Empty;

            if (txtConvertRateType != null)
            {
                strConvertRateType = txtConvertRateType.Value4DB.ToString().TrimEnd();
            }

            // Only conversion type "2" derives the rate from the attributes. Any other type falls
            // through to the else branch and keeps the current rate.
            if (strConvertRateType == "2")
            {
                string tempStr;
                if (txtItemAttrib1 != null)
                {
                    tempStr = txtItemAttrib1.Value4DB.ToString().TrimEnd();
                    // Blank text counts as 0. Non-blank text must parse as a decimal, because
                    // Convert.ToDecimal throws otherwise.
                    decItemAttrib1 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib2 != null)
                {
                    tempStr = txtItemAttrib2.Value4DB.ToString().TrimEnd();
                    decItemAttrib2 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib3 != null)
                {
                    tempStr = txtItemAttrib3.Value4DB.ToString().TrimEnd();
                    decItemAttrib3 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib4 != null)
                {
                    // Attributes 4 to 6 are passed to the formula as trimmed text, not numbers.
                    strItemAttrib4 = txtItemAttrib4.Value4DB.ToString().TrimEnd();
                }
                if (txtItemAttrib5 != null)
                {
                    strItemAttrib5 = txtItemAttrib5.Value4DB.ToString().TrimEnd();
                }
                if (txtItemAttrib6 != null)
                {
                    strItemAttrib6 = txtItemAttrib6.Value4DB.ToString().TrimEnd();
                }
                if (txtConvertRateFormula != null)
                {
                    strConvertRateFormula = txtConvertRateFormula.Value4DB.ToString().TrimEnd();
                }

                decimal decSndUOMRate = 0;

                if (txtItemSndUOMRate != null)
                {
                    // The item's base secondary rate is the input to the formula.
                    tempStr = txtItemSndUOMRate.Value4DB.ToString().TrimEnd();
                    decSndUOMRate = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                    // A blank or zero base rate skips the formula and leaves the rate at 0. For
                    // example, with an empty ItemSndUOMRate, tempStr is "", so decSndUOMRate is 0
                    // and SndUOMRate is cleared below.
                    if (decSndUOMRate != 0)
                    {
                        decSndUOMRate = UOMFormula.ComputeSndUOMRate(strConvertRateFormula, decSndUOMRate, decItemAttrib1, decItemAttrib2, decItemAttrib3, strItemAttrib4, strItemAttrib5, strItemAttrib6);
                    }
                }

                if (txtSndUOMRate != null)
                {
                    // A rate of 0 is written as an empty value, not "0", so the field shows blank
                    // instead of zero.
                    txtSndUOMRate.Value4DB = decSndUOMRate == 0 ? "" : decSndUOMRate.ToString();
                    // Reruns the page expressions tied to SndUOMRate so dependent fields pick up
                    // the new rate.
                    CalFieldExpression("SndUOMRate");
                }
            }
            else if (txtSndUOMID != null && txtSndUOMID.Value4DB != DBNull.Value)
            {
                // For other conversion types, dependent fields are recalculated only when a
                // secondary unit is set. The rate itself is left as it is.
                CalFieldExpression("SndUOMRate");
            }
        }

        /// <summary>
        /// Runs when an item is picked from the code prompt. It sets the secondary-unit and
        /// attribute editors from the item's row and recomputes the rate.
        /// </summary>
        private void txtItemID_PromptReturn(object sender, PromptReturnArgs e)
        {
            // Outside "_Add" and "_Edit" the prompt result leaves the editors untouched.
            if (mPageStatus != "_Add" && mPageStatus != "_Edit")
            {
                return;
            }

            // The selected row must carry the six UseItemAttrib columns and SndUOMID. Each usage
            // flag is true for any nonzero byte value.
            DataRow dr = (DataRow)e.SelectedDataRow;

            //显示物料辅助属性
            bool UseItemAttrib1 = Convert.ToByte(dr["UseItemAttrib1"]) != 0;
            bool UseItemAttrib2 = Convert.ToByte(dr["UseItemAttrib2"]) != 0;
            bool UseItemAttrib3 = Convert.ToByte(dr["UseItemAttrib3"]) != 0;
            bool UseItemAttrib4 = Convert.ToByte(dr["UseItemAttrib4"]) != 0;
            bool UseItemAttrib5 = Convert.ToByte(dr["UseItemAttrib5"]) != 0;
            bool UseItemAttrib6 = Convert.ToByte(dr["UseItemAttrib6"]) != 0;

            // An empty SndUOMID means the item has no secondary unit.
            string SndUOMID = dr["SndUOMID"].ToString().TrimEnd();
            string ConvertRateType = "";
            string ConvertRateFormula = "";
            decimal SndUOMRate = 0;
            decimal ItemAttrib1 = 0;
            decimal ItemAttrib2 = 0;
            decimal ItemAttrib3 = 0;
            string ItemAttrib4 = "";
            string ItemAttrib5 = "";
            string ItemAttrib6 = "";
            string tempStr;

            // With no secondary unit, the secondary rate and the secondary quantity are locked.
            // Otherwise both are unlocked.
            if (SndUOMID == "")
            {
                if (txtSndUOMRate != null)
                {
                    txtSndUOMRate.ReadOnly = true;
                }
                if (txtSndOrderQty != null)
                {
                    txtSndOrderQty.ReadOnly = true;
                }
                // mHasSndUOMID is true exactly when the item has no secondary unit.
                // OnChangeFieldsStatus copies it into the read-only state of both fields, so the
                // lock survives status changes.
                mHasSndUOMID = true;
            }
            else
            {
                if (txtSndUOMRate != null)
                {
                    txtSndUOMRate.ReadOnly = false;
                }
                if (txtSndOrderQty != null)
                {
                    txtSndOrderQty.ReadOnly = false;
                }
                mHasSndUOMID = false;
            }

            // ConvertRateType is optional in the row. When the column is absent the type stays "",
            // and the code takes the else branch.
            if (dr.Table.Columns.Contains("ConvertRateType"))
            {
                ConvertRateType = dr["ConvertRateType"].ToString().TrimEnd();
            }

            // The same type "2" rule as the edit handler, except that the type comes from the
            // selected row instead of the page editor.
            if (ConvertRateType == "2")
            {
                if (txtItemAttrib1 != null)
                {
                    // An attribute the item does not use is locked and cleared. A used attribute
                    // keeps its current text. For example, if UseItemAttrib1 is 0, the editor
                    // becomes read-only, its text becomes "", and ItemAttrib1 becomes 0.
                    txtItemAttrib1.ReadOnly = !UseItemAttrib1;
                    txtItemAttrib1.Text = UseItemAttrib1 ? txtItemAttrib1.Text : "";
                    tempStr = txtItemAttrib1.Text.TrimEnd();
                    ItemAttrib1 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib2 != null)
                {
                    txtItemAttrib2.ReadOnly = !UseItemAttrib2;
                    txtItemAttrib2.Text = UseItemAttrib2 ? txtItemAttrib2.Text : "";
                    tempStr = txtItemAttrib2.Text.TrimEnd();
                    ItemAttrib2 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib3 != null)
                {
                    txtItemAttrib3.ReadOnly = !UseItemAttrib3;
                    txtItemAttrib3.Text = UseItemAttrib3 ? txtItemAttrib3.Text : "";
                    tempStr = txtItemAttrib3.Text.TrimEnd();
                    ItemAttrib3 = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                }
                if (txtItemAttrib4 != null)
                {
                    txtItemAttrib4.ReadOnly = !UseItemAttrib4;
                    txtItemAttrib4.Text = UseItemAttrib4 ? txtItemAttrib4.Text : "";
                    // Text attributes are read after clearing, so an unused one reaches the
                    // formula as "".
                    ItemAttrib4 = txtItemAttrib4.Text.TrimEnd();
                }
                if (txtItemAttrib5 != null)
                {
                    txtItemAttrib5.ReadOnly = !UseItemAttrib5;
                    txtItemAttrib5.Text = UseItemAttrib5 ? txtItemAttrib5.Text : "";
                    ItemAttrib5 = txtItemAttrib5.Text.TrimEnd();
                }
                if (txtItemAttrib6 != null)
                {
                    txtItemAttrib6.ReadOnly = !UseItemAttrib6;
                    txtItemAttrib6.Text = UseItemAttrib6 ? txtItemAttrib6.Text : "";
                    ItemAttrib6 = txtItemAttrib6.Text.TrimEnd();
                }
                if (txtConvertRateFormula != null)
                {
                    // The formula is read from the page editor, not from the selected row.
                    ConvertRateFormula = txtConvertRateFormula.Text.TrimEnd();
                }

                // 将存货上的基本转换率按存货上的计算公式计算出二次转换率
                if (txtItemSndUOMRate != null)
                {
                    // This handler reads the Text property, while the edit handler reads Value4DB.
                    // The blank-means-zero rule is the same.
                    tempStr = txtItemSndUOMRate.Text.TrimEnd();
                    SndUOMRate = tempStr == "" ? 0 : Convert.ToDecimal(tempStr);
                    if (SndUOMRate != 0)
                    {
                        SndUOMRate = UOMFormula.ComputeSndUOMRate(ConvertRateFormula, SndUOMRate, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
                    }
                }

                if (txtSndUOMRate != null)
                {
                    // The same zero-to-blank rule as the edit handler applies, followed by the
                    // recalculation of dependent expressions.
                    txtSndUOMRate.Text = SndUOMRate == 0 ? "" : SndUOMRate.ToString();
                    CalFieldExpression("SndUOMRate");
                }
            }
            else if (txtSndUOMRate != null)
            {
                // For other conversion types, dependent expressions still rerun once an item is
                // picked, as long as the rate editor exists.
                CalFieldExpression("SndUOMRate");
            }
        }

        /// <summary>
        /// 辅助属性1使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Virtual so a derived page can replace the checkbox reaction. The default forwards to
            // SetAttrib, which does nothing outside "_Add" and "_Edit".
            SetAttrib(txtItemAttrib1.Name);
        }

        /// <summary>
        /// 辅助属性2使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards the second attribute editor's name to SetAttrib.
            SetAttrib(txtItemAttrib2.Name);
        }

        /// <summary>
        /// 辅助属性3使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib3_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards the third attribute editor's name to SetAttrib.
            SetAttrib(txtItemAttrib3.Name);
        }

        /// <summary>
        /// 辅助属性4使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib4_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards the fourth attribute editor's name to SetAttrib.
            SetAttrib(txtItemAttrib4.Name);
        }

        /// <summary>
        /// 辅助属性5使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib5_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards the fifth attribute editor's name to SetAttrib.
            SetAttrib(txtItemAttrib5.Name);
        }

        /// <summary>
        /// 辅助属性6使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void chkUseItemAttrib6_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards the sixth attribute editor's name to SetAttrib.
            SetAttrib(txtItemAttrib6.Name);
        }

        /// <summary>
        /// 辅助属性使用变动
        /// </summary>
        /// <param name="cn">辅助属性编辑框名</param>
        private void SetAttrib(string cn)
        {
            // Same status guard as the prompt handler. Outside "_Add" and "_Edit", read-only
            // states come from the base class alone.
            if (mPageStatus != "_Add" && mPageStatus != "_Edit")
            {
                return;
            }

            // The editor is chosen by matching its Name against cn. The else-if chain changes at
            // most one editor, the first match. An unmatched name changes nothing.
            if (txtItemAttrib1 != null && chkUseItemAttrib1 != null && txtItemAttrib1.Name == cn)
            {
                txtItemAttrib1.ReadOnly = !chkUseItemAttrib1.Checked;
                // Unchecking clears the attribute. Checking it again does not restore the old
                // text.
                txtItemAttrib1.Text = chkUseItemAttrib1.Checked ? txtItemAttrib1.Text : "";
            }
            else if (txtItemAttrib2 != null && chkUseItemAttrib2 != null && txtItemAttrib2.Name == cn)
            {
                txtItemAttrib2.ReadOnly = !chkUseItemAttrib2.Checked;
                txtItemAttrib2.Text = chkUseItemAttrib2.Checked ? txtItemAttrib2.Text : "";
            }
            else if (txtItemAttrib3 != null && chkUseItemAttrib3 != null && txtItemAttrib3.Name == cn)
            {
                txtItemAttrib3.ReadOnly = !chkUseItemAttrib3.Checked;
                txtItemAttrib3.Text = chkUseItemAttrib3.Checked ? txtItemAttrib3.Text : "";
            }
            else if (txtItemAttrib4 != null && chkUseItemAttrib4 != null && txtItemAttrib4.Name == cn)
            {
                txtItemAttrib4.ReadOnly = !chkUseItemAttrib4.Checked;
                txtItemAttrib4.Text = chkUseItemAttrib4.Checked ? txtItemAttrib4.Text : "";
            }
            else if (txtItemAttrib5 != null && chkUseItemAttrib5 != null && txtItemAttrib5.Name == cn)
            {
                txtItemAttrib5.ReadOnly = !chkUseItemAttrib5.Checked;
                txtItemAttrib5.Text = chkUseItemAttrib5.Checked ? txtItemAttrib5.Text : "";
            }
            else if (txtItemAttrib6 != null && chkUseItemAttrib6 != null && txtItemAttrib6.Name == cn)
            {
                txtItemAttrib6.ReadOnly = !chkUseItemAttrib6.Checked;
                txtItemAttrib6.Text = chkUseItemAttrib6.Checked ? txtItemAttrib6.Text : "";
            }
        }
        /// <summary>
        /// 状态发生变化时的处理
        /// </summary>
        /// <param name="e">事件变量</param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            //设置页面是否只读
            base.OnChangeFieldsStatus(e);

            // mPageStatus must be set before the SetAttrib calls below, because SetAttrib checks
            // it. Otherwise they would act on the previous status.
            mPageStatus = (string)e.PageStatus;

            #region 公式
            if (txtSndUOMRate != null)
            {
                // Outside "_Add" and "_Edit", the base class's read-only setting is kept. In these
                // two states, the flag saved by the last item pick decides.
                if (mPageStatus == "_Add" || mPageStatus == "_Edit")
                {
                    txtSndUOMRate.ReadOnly = mHasSndUOMID;
                }
            }
            if (txtSndOrderQty != null)
            {
                // The secondary quantity follows the same flag as the secondary rate.
                if (mPageStatus == "_Add" || mPageStatus == "_Edit")
                {
                    txtSndOrderQty.ReadOnly = mHasSndUOMID;
                }
            }
            if (chkUseItemAttrib1 != null)
            {
                // The checkbox is hidden but still drives the read-only state of its attribute.
                // SetAttrib reapplies that state for the new status.
                chkUseItemAttrib1.Visible = false;
                SetAttrib(txtItemAttrib1.Name);
            }
            if (chkUseItemAttrib2 != null)
            {
                chkUseItemAttrib2.Visible = false;
                SetAttrib(txtItemAttrib2.Name);
            }
            if (chkUseItemAttrib3 != null)
            {
                chkUseItemAttrib3.Visible = false;
                SetAttrib(txtItemAttrib3.Name);
            }
            if (chkUseItemAttrib4 != null)
            {
                chkUseItemAttrib4.Visible = false;
                SetAttrib(txtItemAttrib4.Name);
            }
            if (chkUseItemAttrib5 != null)
            {
                chkUseItemAttrib5.Visible = false;
                SetAttrib(txtItemAttrib5.Name);
            }
            if (chkUseItemAttrib6 != null)
            {
                chkUseItemAttrib6.Visible = false;
                SetAttrib(txtItemAttrib6.Name);
            }
            if (txtConvertRateType != null)
            {
                // The conversion type editor is hidden but still read by the edit handler to
                // choose the formula branch.
                txtConvertRateType.Visible = false;
            }
            #endregion
        }
        #endregion
    }
}
