/*
 * Event handlers of an item-editing form for product formulas and parameter settings. The current
 * record is held in jdw (the BOMDoorHeaderID) and mlItemNCodeID, and both are mirrored as strings
 * in jdy. Copying to a new item and stepping back to an earlier one both switch the form to
 * another record with the same sequence: update those IDs, call jhe, rewrite jdy, re-dock jdz into
 * jfj, then call jio, jhf, jdz.LoadData and jhl. Most handlers first read jfq and jfu and pass
 * fixed strings plus the result of u.T to u.aX. Server work goes through ExecuteSP with a one-row
 * DataTable keyed by BOMDoorHeaderID, and every exception is routed to ExceptionHandle.Process.
 */
using ZalveZa.UIBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
    public partial class frmEditItem : UIPageBase
    {
        /// <summary>
        /// Places jdz at the height reported by the event and jfj 10 pixels below it. For example,
        /// a height of 120 puts jdz.Top at 120 and jfj.Top at 130.
        /// </summary>
        private void UC_TSPanelParmVisibleChanged(object sender, ZalveZa.SM.Controls.TSPanelParmHeightArgs e)
        {
            try
            {
                #region UC代码段
                this.jdz.Top = e.Height;
                this.jfj.Top = e.Height + 10;
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Supplies the data source for the prompt. It is filtered to leaf codes whose
        /// ItemCategoryStatus is null or 0, because isnull maps null to 0 before the comparison.
        /// </summary>
        private void BarcTxtNCodeName_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                #region UC代码段
                e.BizObj = (new BDcommon()).GetAnyDataSourceByVirLamda("v_BOMDoorHeader", "fTVNCodeIsLeaf=1 and isnull(ItemCategoryStatus,0) = 0");
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Makes sure the prompt always receives NCodeClassID, taken from jfq, and TreeType fixed
        /// at "0". An existing key is overwritten rather than added again, so repeated prompts do
        /// not fail on a duplicate key.
        /// </summary>
        private void txtCopy_NCodeName_PromptParmsNeedEvent(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                #region UC代码段
                if (e.Parms.ContainsKey("NCodeClassID") == false)
                {
                    // If jfq.EditValue is null, ToString throws here and the prompt gets no
                    // parameters; the catch block handles the exception.
                    e.Parms.Add("NCodeClassID", this.jfq.EditValue.ToString());
                }
                else
                {
                    e.Parms["NCodeClassID"] = this.jfq.EditValue.ToString();
                }
                if (e.Parms.ContainsKey("TreeType") == false)
                {
                    e.Parms.Add("TreeType", "0");
                }
                else
                {
                    e.Parms["TreeType"] = "0";
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Unlike BarcTxtNCodeName_PromptBizObjCreated, this source keeps only the leaf filter, so
        /// the copy prompt also lists codes whose ItemCategoryStatus is not 0.
        /// </summary>
        private void txtCopy_BarcTxtNCodeName_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                #region UC代码段
                e.BizObj = (new BDcommon()).GetAnyDataSourceByVirLamda("v_BOMDoorHeader", "fTVNCodeIsLeaf=1");
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Closes the form and stops jeh. When jdz has unsaved changes it asks for confirmation
        /// first.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_关闭";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);
                if (this.jdz.IsModified == true)
                {
                    // The prompt asks whether to close anyway with unsaved parameter settings; any
                    // answer other than Yes returns and leaves the form open.
                    if (MessageBox.Show("参数设置为保存，是否继续关闭？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    this.jeh.Enabled = false;
                    this.jeh.Stop();
                    this.Close();
                }
                else
                {
                    // jdx may be null here, so CloseFormula is called only when it exists.
                    if (this.jdx != null)
                    {
                        this.jdx.CloseFormula();
                    }
                    this.jeh.Stop();
                    this.Close();
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Saves jdz if it changed, then the item information. When the record has no
        /// BOMDoorHeaderID yet, the parameter import is started after the save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                bool blNoParm = false;
                // A BOMDoorHeaderID of 0 means no parameters have been imported. jdy stores the
                // value as a string, and Convert.ToInt64 turns "0" into 0.
                if (Convert.ToInt64(jdy["BOMDoorHeaderID"]) == 0)
                {
                    // When jgo.EditValue is 4 the confirmation is skipped, but blNoParm is still
                    // set and the import below still runs.
                    if (Convert.ToInt32(this.jgo.EditValue) != 4)
                    {
                        if (MessageBox.Show("该物料未引入参数，是否继续执行保存？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    blNoParm = true;
                }
                // jdz is saved before SaveItemInfo, so the parameters are stored ahead of the item
                // information.
                if (this.jdz.IsModified == true)
                {
                    this.jdz.Save();
                }
                SaveItemInfo();
                // Clicks jez, shows jfa again and starts jdz.ImportParm with the original sender
                // and arguments.
                if (blNoParm == true)
                {
                    this.jez.PerformClick();
                    this.jfa.Visible = true;
                    this.jdz.ImportParm(sender, e);
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Reverses UC_BtnFormulaHidden_Click: it shows jfe, jfc, jfa, jek and jei again and hides
        /// jez.
        /// </summary>
        private void UC_BtnFormulaCancel_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                this.jfe.Visible = true;
                this.jfc.Visible = true;
                this.jez.Visible = false;
                this.jfa.Visible = true;
                this.jek.Visible = true;
                // jhl runs after jek becomes visible and before jei is shown again.
                this.jhl();
                this.jei.Visible = true;
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Hides the formula controls and shows jez. jek is also sent to the back before it is
        /// hidden.
        /// </summary>
        private void UC_BtnFormulaHidden_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_隐藏公式";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);
                this.jez.Visible = true;
                this.jfc.Visible = false;
                this.jfe.Visible = false;
                this.jfa.Visible = false;
                this.jek.SendToBack();
                this.jek.Visible = false;
                this.jei.Visible = false;
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// After a Yes confirmation, runs stored procedure 1001803 for the current jdw and then
        /// closes the form. If ExecuteSP throws, the form stays open.
        /// </summary>
        private void btnFormulaDel_Click(object sender, EventArgs e)
        {
            DataTable table = null;
            DataRow r = null;
            DataView dataView = null;
            DataSet dataSet = null;

            try
            {
                #region UC代码段
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();

                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_删除";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);

                if (MessageBox.Show("是否确定删除该产品？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The table declares four columns but fills only BOMDoorHeaderID; SessionID,
                    // LockerID and LoginName stay DBNull in the row that is sent.
                    table = new DataTable();

                    table.Columns.Add("BOMDoorHeaderID", typeof(long));
                    table.Columns.Add("SessionID", typeof(long));
                    table.Columns.Add("LockerID", typeof(long));
                    table.Columns.Add("LoginName", typeof(string));

                    r = table.NewRow();
                    r["BOMDoorHeaderID"] = this.jdw;
                    table.Rows.Add(r);
                    // AcceptChanges marks the new row Unchanged before the table is passed on.
                    table.AcceptChanges();

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001803, table, ref dataView, ref dataSet);

                    this.Close();
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Copying is handed entirely to jdx.CopyFormula. A null jdx ends in the catch block.
        /// </summary>
        private void UC_BtnFormulaCopy_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                this.jdx.CopyFormula();
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Saves the item information, checks the result through jip, then runs stored procedure
        /// 1001600 for jdw and reloads the formula and the jdz data.
        /// </summary>
        private void UC_PerformFormulaFresh_Click(object sender, EventArgs e)
        {
            DataTable dtTempTable = null;
            DataRow dtr = null;
            DataView dataview_1 = null;
            DataSet dataset_1 = null;

            try
            {
                #region UC代码段
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();

                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_保存并计算";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);

                // SaveItemInfo runs before jip and before the procedure, so both see the current
                // item information.
                SaveItemInfo();

                bool saveSign = false;

                this.jip(jdw, out saveSign);

                // When jip reports false through saveSign, the handler returns before the
                // procedure runs and nothing is reloaded.
                if (saveSign == false)
                {
                    return;
                }

                dtTempTable = new DataTable();

                dtTempTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtTempTable.Columns.Add("SessionID", typeof(long));
                dtTempTable.Columns.Add("LoginName", typeof(string));

                dtr = dtTempTable.NewRow();

                dtr["BOMDoorHeaderID"] = this.jdw;

                dtTempTable.Rows.Add(dtr);
                dtTempTable.AcceptChanges();

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, dtTempTable, ref dataview_1, ref dataset_1);

                // jdx is optional, but jdz.LoadData below is always called.
                if (this.jdx != null)
                {
                    this.jdx.LoadFormula();
                }
                this.jdz.LoadData();
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Opens frmAddNewItemNCodeName with the current IDs, picture and program values. If that
        /// dialog creates an item, the form switches to the new item and header.
        /// </summary>
        private void UC_TCItem_Next_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_复制";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);
                frmAddNewItemNCodeName InsertDialog = new frmAddNewItemNCodeName(new StringDict
                {
                    { "ItemNCodeID", mlItemNCodeID.ToString() },
                    { "ItemNCodeName", this.jfu.EditValue.ToString() },
                    { "BOMDoorHeaderID", jdw.ToString() },
                    { "BOMDoorWPPictureID", this.jgp.EditValue.ToString() },
                    { "SNProgramSQLID", this.jgr.EditValue.ToString() }
                });
                // ShowDialog blocks until the dialog closes, so NewItemNCodeID is read only after
                // the user has finished with it.
                InsertDialog.ShowDialog();
                // A NewItemNCodeID of 0 means the dialog created nothing, and the form keeps its
                // current record.
                if (InsertDialog.NewItemNCodeID != 0)
                {
                    long newItemNCodeID = InsertDialog.NewItemNCodeID;
                    long newBOMDoorHeaderID = InsertDialog.NewBOMDoorHeaderID;
                    // The IDs are updated before jhe and the jdy writes, so every later step works
                    // on the new record.
                    mlItemNCodeID = newItemNCodeID;
                    this.jdw = newBOMDoorHeaderID;
                    this.jhe();
                    jdy[(string)u.bg.jbj] = (string)u.bg.jbl;
                    jdy["ItemNCodeID"] = newItemNCodeID.ToString();
                    jdy["BOMDoorHeaderID"] = newBOMDoorHeaderID.ToString();
                    // jdz is removed from jfj before it is added back with DockStyle.Fill and
                    // brought to the front, so it ends up as a single fill-docked child on top.
                    if (this.jfj.Controls.Contains(this.jdz) == true)
                    {
                        this.jfj.Controls.Remove(this.jdz);
                    }
                    this.jdz.Dock = DockStyle.Fill;
                    this.jfj.Controls.Add(this.jdz);
                    this.jdz.BringToFront();
                    this.jio();
                    this.jhf();
                    this.jdz.LoadData();
                    this.jhl();
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Opens the parameter group page as a modal prompt only when jin returns true, and wires
        /// its Prompt event to jii.
        /// </summary>
        private void lnkParm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                #region UC代码段
                string strParm;
                if (this.jin(out strParm) == false)
                {
                    return;
                }
                BDParmGroup bdParmGroup = (BDParmGroup)ZalveZa.PageCommon.PageCommonHelper.CreatePage("30011?_BizObjID=10031&_MultiPromptMode=0&_PromptMode=1");
                // A new page instance is created on every click, so each handler subscription
                // belongs to that instance only.
                bdParmGroup.mPresentationtvQuery.Prompt += new ZalveZa.UIControl.PromptReturnEventHandler(this.jii);
                bdParmGroup.ShowDialog();
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// For a non-zero mlItemNCodeID, looks up the first matching row in data set 30800, passes
        /// it to SetValue as a prompt result and closes the form. If the ID is 0 or nothing
        /// matches, it does nothing.
        /// </summary>
        private void btnParmHead_Click(object sender, EventArgs e)
        {
            try
            {
                #region UC代码段
                if (mlItemNCodeID != 0)
                {
                    // The filter is built by concatenating the numeric ID, for example
                    // "NCodeItemID=7".
                    DataView dvItem = (DataView)Variables.ldu(30800, "NCodeItemID=" + mlItemNCodeID);
                    if (dvItem.Count > 0)
                    {
                        ZalveZa.UIControl.PromptReturnArgs args = new ZalveZa.UIControl.PromptReturnArgs(dvItem[0].Row, null);

                        this.SetValue(this, args);
                        this.Close();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
        /// <summary>
        /// Moves to the entry before the current record in the jeg list and reloads the form with
        /// the same sequence used after a copy.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            string strKey = "";
            string strPrevious = "";

            int numb345 = 0;

            long lngBOMDoorHeaderID = 0;
            long dt = 0;
            try
            {
                jet = this.jfq.EditValue.ToString();
                jeu = this.jfu.EditValue.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_上一个产品";
                jes = (string)u.T("", jet, jeu);
                u.aX(jep, jeq, jer, jes);
                // jeg entries have the form "header+item". For example, jdw 12 with mlItemNCodeID
                // 7 gives the key "12+7".
                strKey = jdw.ToString() + "+" + mlItemNCodeID.ToString();
                // If the current record is not in jeg, the handler returns without a message.
                if (this.jeg.Contains(strKey) == false)
                {
                    return;
                }
                numb345 = this.jeg.IndexOf(strKey);
                if (numb345 - 1 < 0 || jeg.Count - 1 < numb345 + 1)
                {
                    MessageBox.Show("已经是第一张单了！");
                    return;
                }
                // For a previous entry "10+5", splitting on '+' gives BOMDoorHeaderID 10 and
                // ItemNCodeID 5. A part that is not numeric makes Convert.ToInt64 throw, and the
                // catch block handles it.
                strPrevious = jeg[numb345 - 1];
                lngBOMDoorHeaderID = Convert.ToInt64(strPrevious.Split('+')[0]);
                dt = Convert.ToInt64(strPrevious.Split('+')[1]);

                // The IDs are updated before jhe and the jdy writes, as in UC_TCItem_Next_Click.
                mlItemNCodeID = dt;
                this.jdw = lngBOMDoorHeaderID;
                this.jhe();
                jdy[(string)u.bg.jbj] = (string)u.bg.jbl;
                jdy["ItemNCodeID"] = dt.ToString();
                jdy["BOMDoorHeaderID"] = lngBOMDoorHeaderID.ToString();
                if (this.jfj.Controls.Contains(this.jdz) == true)
                {
                    this.jfj.Controls.Remove(this.jdz);
                }
                this.jdz.Dock = DockStyle.Fill;
                this.jfj.Controls.Add(this.jdz);
                this.jdz.BringToFront();
                this.jio();
                this.jhf();
                this.jdz.LoadData();
                this.jhl();
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ExceptionHandle.Process(ex);
            }
        }
    }
}
