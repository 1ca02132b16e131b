/*
 * Controls the edit state and server exchanges of a sales order detail page. AfterCommitDataEx
 * stores the modify status in fyz, reloads the detail tables through LoadDetailInfo, and switches
 * the controls gan, gar, gal, gao and solreLiaDrawWindowCal on or off. RefreshEditStatus later
 * rebuilds the same switches from fza, fyz and the "_PageStatus" entry of fym. ValidateDetailInput
 * checks the product and each editor before saving, while PopMessageWithGetValue, LoadDetailInfo
 * and HasButtonPermission each send a one-row parameter table to a numbered stored procedure
 * through ExecuteSP.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.DrawWindow;

namespace ZalveZa.SM
{
    /// <summary>
    /// 销售明细窗体
    /// </summary>
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
    {
        #region 新建逻辑整理

        /// <summary>
        /// 窗框带有转换料时确认是否继续修改
        /// </summary>
        /// <returns></returns>
        private bool ConfirmModifyWithConvertMaterial()
        {
            // When gny is false for the draw window control, no prompt is needed and the change
            // goes ahead.
            if (!gny(this.solreLiaDrawWindowCal))
                return true;
            // Only a gnz value of exactly 1 leads to the prompt; any other value returns true
            // without asking.
            if (gnz(this.solreLiaDrawWindowCal) != 1)
                return true;
            DialogResult result = ghl("当前窗框带有转换料，是否继续确认修改？");
            // Both No and Cancel stop the change, and any other answer lets it continue.
            if (result == DialogResult.No)
                return false;
            if (result == DialogResult.Cancel)
                return false;
            return true;
        }

        private void AfterCommitDataEx(ModifyStatus e)
        {
            // The status is stored first, so a later RefreshEditStatus call branches on this
            // value.
            this.fyz = e;
            gcl();
            // LoadDetailInfo runs before goc, so goc receives the freshly loaded fzb table rather
            // than the old one.
            this.LoadDetailInfo();
            if (e == ModifyStatus.BeginModify)
            {
                // During BeginModify the same controls get false, and god and goe get true, the
                // reverse of the branch below.
                ggo(this.gan, false);
                ggo(this.gar, false);
                goa(this.gal, false);
                gob(this.gao, false);
                goc(this.gal, this.fzb);
                god(this.gao, true);
                goe(this.solreLiaDrawWindowCal, true);
            }
            else if (e == ModifyStatus.None || e == ModifyStatus.ApplyModify || e == ModifyStatus.ModifyMode || e == ModifyStatus.UnderModify)
            {
                ggo(this.gan, true);
                ggo(this.gar, true);
                goa(this.gal, true);
                gob(this.gao, true);
                goc(this.gal, this.fzb);
                god(this.gao, false);
                goe(this.solreLiaDrawWindowCal, false);
            }
            // This call overrides the god call made in either branch, so gao ends up with !fza
            // whatever the status is.
            god(this.gao, !this.fza);
        }

        private void RefreshEditStatus()
        {
            gcl();
            // When fza is false, the page status decides the result and fyz is not consulted.
            if (!this.fza)
            {
                // An "_Edit" or "_Add" page status leaves every control as it is; this branch also
                // switches gam, where the fza branches switch gar.
                if (gem(((Dictionary<string, string>)this.fym)["_PageStatus"], "_Edit"))
                    return;
                if (gem(((Dictionary<string, string>)this.fym)["_PageStatus"], "_Add"))
                    return;
                ggo(this.gam, true);
                ggo(this.gan, true);
                goa(this.gal, true);
                gob(this.gao, true);
                goc(this.gal, this.fzb);
                god(this.gao, false);
                goe(this.solreLiaDrawWindowCal, false);
                return;
            }
            if (this.fyz == ModifyStatus.None)
            {
                ggo(this.gan, true);
                ggo(this.gar, true);
                goa(this.gal, true);
                gob(this.gao, true);
                goc(this.gal, this.fzb);
                god(this.gao, false);
                goe(this.solreLiaDrawWindowCal, false);
            }
            else if (this.fyz == ModifyStatus.BeginModify)
            {
                ggo(this.gan, false);
                ggo(this.gar, false);
                goa(this.gal, false);
                gob(this.gao, false);
                goc(this.gal, this.fzb);
                goe(this.solreLiaDrawWindowCal, true);
            }
            else if (this.fyz == ModifyStatus.ApplyModify || this.fyz == ModifyStatus.ModifyMode || this.fyz == ModifyStatus.UnderModify)
            {
                ggo(this.gan, true);
                ggo(this.gar, true);
                goa(this.gal, true);
                gob(this.gao, true);
                goc(this.gal, this.fzb);
                goe(this.solreLiaDrawWindowCal, false);
            }
            // This line is reached only when fza is true, because the !fza branch always returns,
            // so it always passes false.
            god(this.gao, !this.fza);
        }

        /// <summary>
        /// Builds a single approval row for the bill id with the current user and the pass flag,
        /// then sends it to the stored procedure; the ExecuteSP results are not read.
        /// </summary>
        private void PopMessageWithGetValue(int type, bool isPass, long id)
        {
            DataTable dtblModifyBillHeader = new DataTable();
            dtblModifyBillHeader.Columns.Add("ModifyBillHeaderID", typeof(long));
            dtblModifyBillHeader.Columns.Add("UserID", typeof(long));
            dtblModifyBillHeader.Columns.Add("ApproveExplain", typeof(string));
            dtblModifyBillHeader.Columns.Add("ApproveDescription1", typeof(string));
            dtblModifyBillHeader.Columns.Add("ApproveDescription2", typeof(string));
            dtblModifyBillHeader.Columns.Add("ApproveDescription3", typeof(string));
            dtblModifyBillHeader.Columns.Add("IsPass", typeof(bool));
            dtblModifyBillHeader.Columns.Add("ApproverOjbect", typeof(int));
            DataRow dataRow = dtblModifyBillHeader.NewRow();

            dataRow["ModifyBillHeaderID"] = id;
            dataRow["UserID"] = gof();
            dataRow["IsPass"] = isPass;
            dataRow["ApproverOjbect"] = type;
            // Types 0 and 2 fill the same three columns. Type 1 leaves ApproveExplain empty and
            // also fills ApproveDescription3. Any other type leaves all four text columns DBNull.
            if (type == 0)
            {
                dataRow["ApproveExplain"] = "自动通过";
                dataRow["ApproveDescription1"] = "自动通过";
                dataRow["ApproveDescription2"] = "自动通过";
            }
            else if (type == 1)
            {
                dataRow["ApproveExplain"] = "";
                dataRow["ApproveDescription1"] = "自动通过";
                dataRow["ApproveDescription2"] = "自动通过";
                dataRow["ApproveDescription3"] = "自动通过";
            }
            else if (type == 2)
            {
                dataRow["ApproveExplain"] = "自动通过";
                dataRow["ApproveDescription1"] = "自动通过";
                dataRow["ApproveDescription2"] = "自动通过";
            }
            dtblModifyBillHeader.Rows.Add(dataRow);
            gkj(dtblModifyBillHeader);
            DataView dataView = null;
            DataSet dataSet = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009902, dtblModifyBillHeader, ref dataView, ref dataSet);
        }

        /// <summary>
        /// Reports failures in two ways: required-field and editor checks show a message through
        /// gfv and set isValid to false, while the numeric rules throw, so callers must handle
        /// exceptions as well.
        /// </summary>
        private void ValidateDetailInput(out bool isValid)
        {
            string message = null;
            isValid = true;
            // A missing product selection or a zero ItemNCodeID stops validation before any editor
            // is checked.
            if (gge(this.gam) == null || this.ItemNCodeID == 0L)
            {
                gfv("请选择产品名称！");
                isValid = false;
                return;
            }
            // The editors of gao are checked first, and the first failure ends validation.
            isValid = this.gao.ValidateEditorValue(out message);
            if (!isValid)
            {
                gfv(message);
                return;
            }
            List<Control> lstEditor = this.gal.LstEditor;
            // With no editor list, isValid keeps the true value returned by gao.
            if (lstEditor == null)
                return;
            foreach (Control control in lstEditor)
            {
                if (!(control is ITSEditor))
                    continue;
                ITSEditor editor = (ITSEditor)control;
                // Validation is called only for editors where gog returns false, but the numeric
                // rules below apply to every editor.
                if (!gog(editor))
                {
                    isValid = editor.Validation(out message);
                    if (!isValid)
                    {
                        gfv(message);
                        return;
                    }
                }
                // Order quantity and discount must be greater than 0, while amount and sales price
                // may be 0. For example, a discount of 0 throws but an amount of 0 passes. DBNull
                // values skip these checks.
                if (goh(editor) == "txtOrderQty" && ggt(editor) != (object)DBNull.Value && gli(ggt(editor)) <= decimal.Zero)
                    throw new Exception("<" + goj(editor) + ">必须大于0！");
                if (goh(editor) == "txtDiscount" && ggt(editor) != (object)DBNull.Value && gli(ggt(editor)) <= decimal.Zero)
                    throw new Exception("<折扣>必须大于0！");
                if (goh(editor) == "txtAmount" && ggt(editor) != (object)DBNull.Value && gli(ggt(editor)) < decimal.Zero)
                    throw new Exception("<金额>必须大于等于0！");
                if (goh(editor) == "txtSalesPrice" && ggt(editor) != (object)DBNull.Value && gli(ggt(editor)) < decimal.Zero)
                    throw new Exception("<销售价格>必须大于等于0！");
            }
        }

        private void LoadDetailInfo()
        {
            // The server is queried only when gek returns true for the "_PKeyValue" entry;
            // otherwise the fields keep their values.
            if (!gek(((Dictionary<string, string>)this.fym)["_PKeyValue"], ""))
                return;
            DataTable dtblParam = new DataTable();
            dtblParam.Columns.Add("InvoiceDetailID", typeof(long));
            dtblParam.Columns.Add("DTDiffParmValue", typeof(DataTable));
            dtblParam.Columns.Add("DTDetailInfo", typeof(DataTable));
            dtblParam.Columns.Add("DTWPDoorInfo", typeof(DataTable));
            DataRow dataRow = dtblParam.NewRow();
            // The string key is converted to long when assigned to this column, so a non-numeric
            // key throws here.
            dataRow["InvoiceDetailID"] = ((Dictionary<string, string>)this.fym)["_PKeyValue"];
            dtblParam.Rows.Add(dataRow);
            gkj(dtblParam);
            DataView dataView = null;
            DataSet dataSet = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009921, dtblParam, ref dataView, ref dataSet);
            // An empty result set or a result table with no rows leaves fzb, fzc and fzd
            // unchanged.
            if (dataSet.Tables.Count <= 0)
                return;
            if (dataSet.Tables[0].Rows.Count <= 0)
                return;
            DataRow resultRow = dataSet.Tables[0].Rows[0];
            // If any result table is DBNull, all three fields keep their previous values.
            if (resultRow["@DTDetailInfo"] == DBNull.Value || resultRow["@DTDiffParmValue"] == DBNull.Value || resultRow["@DTWPDoorInfo"] == DBNull.Value)
                return;
            // The as casts give null, with no exception, when a column holds something other than
            // a DataTable.
            this.fzb = resultRow["@DTDetailInfo"] as DataTable;
            this.fzc = resultRow["@DTDiffParmValue"] as DataTable;
            this.fzd = resultRow["@DTWPDoorInfo"] as DataTable;
        }

        /// <summary>
        /// Only LoginName and ButtonOperationCode are filled; the other parameter columns go to the
        /// server as DBNull.
        /// </summary>
        private bool HasButtonPermission(string btnCode)
        {
            bool mRequestResult = false;
            DataTable dtblParam = new DataTable();
            dtblParam.Columns.Add("LoginName", typeof(string));
            dtblParam.Columns.Add("OperationBizObjID", typeof(int));
            dtblParam.Columns.Add("OperationType", typeof(int));
            dtblParam.Columns.Add("ButtonOperationCode", typeof(string));
            dtblParam.Columns.Add("HasPermission", typeof(bool));
            dtblParam.Columns.Add("OperationName", typeof(string));
            dtblParam.Columns.Add("PKey", typeof(string));
            DataRow dataRow = dtblParam.NewRow();
            dataRow["LoginName"] = gol();
            dataRow["ButtonOperationCode"] = btnCode;
            dtblParam.Rows.Add(dataRow);
            gkj(dtblParam);
            DataView dataView = null;
            DataSet dataSet = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003700, dtblParam, ref dataView, ref dataSet);
            // Returns true only when the first row's "@HasPermission" text is exactly "1"; no
            // tables, no rows or any other value gives false.
            if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                mRequestResult = dataSet.Tables[0].Rows[0]["@HasPermission"].ToString() == "1";
            return mRequestResult;
        }
        #endregion
    }
}
