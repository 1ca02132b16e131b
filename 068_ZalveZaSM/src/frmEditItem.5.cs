/*
 * Part of the product-editing page. It enables or disables buttons and editors from the values in
 * jdy and the approval flag jec. It runs numbered stored procedures to approve an item, unapprove
 * it or re-design its BOM. It also reads, shrinks and shows the product picture as a string made
 * by ImageOper.getByteStrByImage and held in jfm.Text. Approve and unapprove set jec and then call
 * SetUserLimit again, so the controls follow the new state; LoadApprovedState must fill jec from
 * jed first for the initial state to match. Each event handler catches any exception and passes it
 * to ShowInfo.
 */
using System;
using System.Windows.Forms;  
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.BaseType; 
using ZalveZa.WP.Controls.NewFormulaModule;
using System.Diagnostics;
using ZalveZa.SM.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 编辑产品的时候载入的界面
    /// </summary>
    public partial class frmEditItem : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 设置操作户的权限。
        /// </summary>
        private void SetUserLimit()
        {
            #region 条件判断使某些按钮可用
            // A nonzero BOMDoorHeaderID enables jfh and jfb, and enables jez only while jfe is
            // disabled. With zero, the three are disabled, jfp is shown and the method returns
            // early, so the popup-input and edit-status rules below run only when this ID is set.
            // The value is a string: null counts as zero, and non-numeric text throws.
            if (Convert.ToInt64(jdy["BOMDoorHeaderID"]) != 0)
            {
                jfh.Enabled = true;
                jfb.Enabled = true;
                jez.Enabled = !jfe.Enabled;
                jfp.Visible = false;
            }
            else
            {
                jfh.Enabled = false;
                jfb.Enabled = false;
                jez.Enabled = false;
                jfp.Visible = true;
                return;
            }

            // The typed text is filtered against a letters, digits and dots pattern, and jfg is
            // enabled, only when the page came from an editor popup's add action with flag "1" and
            // the text key is present.
            if (jdy.ContainsKey("_OpenFromEditorPopupAdd"))
            {
                if (jdy.ContainsKey("_InputedText"))
                {
                    if (jdy["_OpenFromEditorPopupAdd"] == "1")
                    {
                        string st = jdy["_InputedText"];
                        FilteringNameInput(new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9\\.]+$"), st);
                        jfg.Enabled = true;
                    }
                }
            }

            // jeo is the read-only flag later handed to jem and jen; it starts true and becomes
            // false only for an item in edit status whose jec is 0.
            jeo = true;

            // Controls are adjusted only in edit status: jec 0 enables jge and disables jgf, and
            // any other value does the reverse and also disables jfl.
            if (jdy["_PageStatus"] == "_Edit")
            {
                if (jec == 0)
                {
                    jge.Enabled = true;
                    jgf.Enabled = false;
                    jeo = false;
                }
                else
                {
                    jge.Enabled = false;
                    jgf.Enabled = true;
                    jfl.Enabled = false;
                }

                // Every TSEditor and TSCheckBox held by an AutoPanelItem in jfo becomes read-only
                // when jec is nonzero; other control types and entries that are not AutoPanelItem
                // are left as they are.
                foreach (object currParm in jfo.AutoPanelCollection)
                {
                    if (currParm is ZalveZa.SM.Controls.AutoPanelItem)
                    {
                        object currControl = (currParm as ZalveZa.SM.Controls.AutoPanelItem).Control;
                        if (currControl is ZalveZa.Controls.TSEditor)
                        {
                            (currControl as ZalveZa.Controls.TSEditor).ReadOnly = (jec == 0 ? false : true);
                        }
                        else if (currControl is ZalveZa.UIControl.TSCheckBox)
                        {
                            (currControl as ZalveZa.UIControl.TSCheckBox).ReadOnly = (jec == 0 ? false : true);
                        }
                    }
                }

                // jem and jen may be null, so each is checked before it receives jeo.
                if (jem != null)
                {
                    jem.SetReadOnly(jeo);
                }

                if (jen != null)
                {
                    jen.InitControl(jeo);
                }
            }
            #endregion 条件判断使某些按钮可用
        }

        /// <summary>
        /// 到最近做BOM单的订单上做ReBOM
        /// </summary>
        /// <param name="BOMDoorHeaderID">BOM单ID</param>
        /// <param name="blnSuccessd">指示操作是否已经成功</param>
        private void Do_ReDesignBOM(long BOMDoorHeaderID, out bool blnSuccessd)
        {
            System.Data.DataTable tmpDataTable = null;
            System.Data.DataRow tmpDataRow;
            System.Data.DataView tmpDataView = null;
            System.Data.DataSet tmpDataSet = null;

            string msgRe = "";
            // The result starts as true, so an empty result or an empty return message counts as
            // success without asking; only a nonempty message is shown as a yes/no question, and
            // answering No sets it to false.
            blnSuccessd = true;

            //准备数据。
            tmpDataTable = new DataTable();
            // The parameter table holds one accepted row with the header ID; its ParmReturnMsg
            // cell is left unset.
            tmpDataTable.Columns.Add("BOMDoorHeaderID", typeof(long));
            tmpDataTable.Columns.Add("ParmReturnMsg", typeof(string));
            tmpDataRow = tmpDataTable.NewRow();
            tmpDataRow["BOMDoorHeaderID"] = BOMDoorHeaderID;
            tmpDataTable.Rows.Add(tmpDataRow);
            tmpDataTable.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000121, tmpDataTable, ref tmpDataView, ref tmpDataSet);
            if (tmpDataSet.Tables.Count > 0)
            {
                if (tmpDataSet.Tables[0].Rows.Count > 0)
                {
                    // The message is read from the column named with a leading @, not from the
                    // column added to the parameter table.
                    msgRe = tmpDataSet.Tables[0].Rows[0]["@ParmReturnMsg"].ToString().Trim();
                    if (msgRe != "")
                    {
                        if (MsgBox.ShowYesNo(msgRe) == DialogResult.Yes)
                        {
                            blnSuccessd = true;
                        }
                        else
                        {
                            blnSuccessd = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 载入产品编辑界面的图片
        /// </summary>
        private void LoadPictureInfo(long NCodeItemID, string ProductPhotoFileName, string AccessoryContent)
        {
            if (ProductPhotoFileName != "")
            {
                // A picture string longer than 300 × 1024 = 307,200 characters is turned into an
                // image, reduced with getThumbnailImage(…, 500), turned back into a string and
                // shown in jfm; shorter strings go on unchanged.
                if (ProductPhotoFileName.Length > 300 * 1024)
                {
                    //取缩略图
                    ProductPhotoFileName = ImageOper.getByteStrByImage(ImageOper.getThumbnailImage(ImageOper.getImageByByteStr(ProductPhotoFileName), 500));
                    this.jfm.Text = ProductPhotoFileName;
                }
            }

            // SavePicAndNotes receives the string in either case, with true as its last argument;
            // an empty string skips the size check and is passed on as it is.
            this.SavePicAndNotes(NCodeItemID, ProductPhotoFileName, AccessoryContent, true);
        }

        /// <summary>
        /// 显示产品的图片
        /// </summary>
        private void ShowProductPicture(long lItemNCodeID)
        {
            string AccessoryContent;
            byte[] AccessoryData;
            string strImage;

            // An ID of 0 clears jfm and skips the request.
            if (lItemNCodeID == 0)
            {
                this.jfm.Text = "";
                return;
            }

            strImage = "";
            GetAccessoryDataFromID(lItemNCodeID, out AccessoryContent, out AccessoryData);
            // With no raw bytes, the stored content string is shown directly; otherwise the bytes
            // are loaded as an image and converted to the same string form that jfm takes.
            if (AccessoryData == null)
            {
                strImage = AccessoryContent;
            }
            else
            {
                strImage = ImageOper.getByteStrByImage(ImageOper.getImageByBytes(AccessoryData));
            }

            // If jfm fails to take the string or to repaint, the picture is cleared instead of an
            // error being shown.
            try
            {
                this.jfm.Text = strImage;
                this.jfm.Refresh();
            }
            catch (Exception)
            {
                this.jfm.Image = null;
            }
        }

        //请求图片
        public void GetAccessoryDataFromID(long lItemNCodeID, out string AccessoryContent, out byte[] AccessoryData)
        {
            long BillID = lItemNCodeID;
            string iBillType = "1";
            byte iBillType1 = 0;

            AccessoryData = null;

            string ErrorMessage = "";
            CYSAREX.Data.Contants.enDataProxyError proxyErrorCode = 0;
            int SQLID = 0;
            System.Data.DataView aDataView;

            // One page is read from query 49802 with a filter built from the ID, bill type 0 and
            // file name '1'. CheckWSMsg then handles the returned SQLID, error code and message
            // before the view is used.
            aDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + BillID + " and AccessoryBillType =" + iBillType1 + " and AccessoryFileName = '" + iBillType + "'", ref SQLID, ref proxyErrorCode, ref ErrorMessage);
            ZalveZa.Data.WSSynCaller.CheckWSMsg(SQLID, proxyErrorCode, ErrorMessage);

            // Only the first matching row's AccessoryContent is returned; with no rows the content
            // is an empty string.
            if (aDataView.Count > 0)
            {
                //图片说明。
                AccessoryContent = aDataView[0]["AccessoryContent"].ToString();
            }
            else
            {
                AccessoryContent = "";
            }
        }

        private void tsbtnWeldForceAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                // The log entry is written before the calculator starts, with the jfq and jfu
                // values joined as its detail text.
                jet = jfq.Value.ToString();
                jeu = jfu.Value.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_打开计算器";
                jes = "" + jet + jeu;
                WriteOperateLog(jep, jeq, jer, jes);

                // calc.exe starts as a separate minimized process that is not waited on; if it
                // cannot start, the error goes to ShowInfo.
                ProcessStartInfo startInfo = new ProcessStartInfo("calc.exe");
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;

                Process.Start(startInfo);
            }
            catch (Exception error)
            {
                ShowInfo(error);
            }
        }

        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only when jee holds a positive ID, which frmEditItem_ReturnPromptEx sets.
                // The dialog gets jef, jdw and jee, and jdx reloads after OpenSubForm returns only
                // if the dialog reports a successful save.
                if (jee > 0)
                {
                    ZalveZa.SM.SLDraw.SMReSelectFactorySeries frmReSelect = new ZalveZa.SM.SLDraw.SMReSelectFactorySeries(jef, jdw, jee);
                    this.OpenSubForm(frmReSelect);
                    if (frmReSelect.mbolIsSaveSuccess)
                    {
                        jdx.ReLoad();
                    }
                }
            }
            catch (Exception error)
            {
                ShowInfo(error);
            }
        }

        private void tsbtnUnApprove_Click(object sender, EventArgs e)
        {
            System.Data.DataTable tmpDataTable;
            System.Data.DataRow tmpDataRow;
            System.Data.DataView tmpDataView = null;
            System.Data.DataSet tmpDataSet = null;

            try
            {
                // Once confirmed, procedure 1001704 runs with a one-row table holding
                // mlItemNCodeID; then jdz and jdx become editable if present.
                if (MsgBox.ShowYesNo("确实要执行<反审核>操作吗？") == DialogResult.Yes)
                {
                    tmpDataTable = new DataTable();
                    tmpDataTable.Columns.Add("NCodeItemID", typeof(long));
                    tmpDataRow = tmpDataTable.NewRow();
                    tmpDataRow["NCodeItemID"] = mlItemNCodeID;
                    tmpDataTable.Rows.Add(tmpDataRow);
                    tmpDataTable.AcceptChanges();

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001704, tmpDataTable, ref tmpDataView, ref tmpDataSet);

                    // jec is set without reading the procedure's result; if ExecuteSP throws, the
                    // catch leaves jec and the controls unchanged.
                    jec = 0;
                    SetUserLimit();

                    if (jdz != null)
                    {
                        jdz.ReadOnly = false;
                    }

                    if (jdx != null)
                    {
                        jdx.ReadOnly = false;
                    }
                }
            }
            catch (Exception error)
            {
                ShowInfo(error);
            }
        }

        private void tsbtnApprove_Click(object sender, EventArgs e)
        {
            System.Data.DataTable tmpDataTable;
            System.Data.DataRow tmpDataRow;
            System.Data.DataView tmpDataView = null;
            System.Data.DataSet tmpDataSet = null;

            try
            {
                // The log entry is written before the confirmation prompt, so it is recorded even
                // when the user answers No.
                jet = jfq.Value.ToString();
                jeu = jfu.Value.ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_审核";
                jes = "" + jet + jeu;
                WriteOperateLog(jep, jeq, jer, jes);

                if (MsgBox.ShowYesNo("确实要执行<审核>操作吗？") == DialogResult.Yes)
                {
                    tmpDataTable = new DataTable();
                    tmpDataTable.Columns.Add("NCodeItemID", typeof(long));
                    tmpDataRow = tmpDataTable.NewRow();
                    tmpDataRow["NCodeItemID"] = mlItemNCodeID;
                    tmpDataTable.Rows.Add(tmpDataRow);
                    tmpDataTable.AcceptChanges();

                    // Procedure 1001703 runs for mlItemNCodeID; setting jec to 1 makes
                    // SetUserLimit lock the auto panel editors, and jdz and jdx are set read-only.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001703, tmpDataTable, ref tmpDataView, ref tmpDataSet);

                    jec = 1;
                    SetUserLimit();

                    if (jdz != null)
                    {
                        jdz.ReadOnly = true;
                    }

                    if (jdx != null)
                    {
                        jdx.ReadOnly = true;
                    }
                }
            }
            catch (Exception error)
            {
                ShowInfo(error);
            }
        }

        /// <summary>
        /// 读取审核状态
        /// </summary>
        private void LoadApprovedState()
        {
            // jec changes only when jed holds exactly one row; a null jed or any other row count
            // keeps its current value.
            if (jed != null)
            {
                if (jed.Count == 1)
                {
                    jec = Convert.ToInt32(jed[0]["NCodeApproved"]);
                }
            }
        }

        private void AddToolDropDownButton()
        {
            // The object built by CreateDropDownButton for 130001 is cast to
            // ERPToolStripDropDownButton, so an object of another type throws before anything is
            // added to jew.
            ZalveZa.Controls.ERPToolStripDropDownButton dropDownButton = (ZalveZa.Controls.ERPToolStripDropDownButton)CreateDropDownButton(130001);
            jew.Items.Add(dropDownButton);
        }

        private void llblAddNewClient_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The form for function 44011 is hooked before it opens, so the value it returns
                // on BeforeFormClosing reaches frmEditItem_ReturnPromptEx; the cast throws if it
                // is not a UIPageBase.
                object OpenWindow = ZalveZa.BaseType.FormModule.NewFunForm("44011"); 

                ((ZalveZa.UIBase.UIPageBase)OpenWindow).BeforeFormClosing += new ZalveZa.UIControl.PromptReturnEventHandler(frmEditItem_ReturnPromptEx);

                this.OpenSubForm(OpenWindow);

            }
            catch (Exception error)
            {
                ShowInfo(error);
            }
        }

        private void frmEditItem_ReturnPromptEx(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            string strProductPhotoFileName = "";

            //获取图片
            try
            {
                // The returned value must be a DataRow with DoorStructHeaderImg and
                // BOMDoorStructHeaderID. The image is converted first, so a failure there leaves
                // jee at its earlier value; a wrong type or missing column goes to ShowInfo.
                DataRow tmpNewDataRow = (System.Data.DataRow)e.PromptReturnValue;

                strProductPhotoFileName = ImageOper.getByteStrByImage(tmpNewDataRow["DoorStructHeaderImg"] as System.Drawing.Image);
                jee = Convert.ToInt64(tmpNewDataRow["BOMDoorStructHeaderID"]);

                this.jfm.Text = strProductPhotoFileName;
            }
            catch (Exception error)
            {
                ShowInfo(error); 
            }
        }
      
        protected override void Dispose(bool disposing)
        {
            // jev is disposed only on explicit disposal, not from a finalizer, before the base
            // class releases its own resources.
            if (disposing && (this.jev != null))
                this.jev.Dispose();

            base.Dispose(disposing);

        } 
    }
}
