/*
 * Handles the product edit page's buttons and prompts, persisting the product through numbered
 * calls to PageCommonHelper.ClientExcuteSQL.ExecuteSP. ProductModifyNow is the central save: it
 * packs the page fields and the parameter panel's strings into a one-row DataTable, then inserts
 * when mlItemNCodeID is 0 or updates otherwise. It then saves the picture, refreshes the formula
 * grid and reloads the product. The save button, the parameter-group prompt and AddProduct all
 * call it first, before their own steps. The handlers share state through the fields
 * mlItemNCodeID, mlBOMDoorHeaderID and mlParmGroupHeaderID and the mParms dictionary, which later
 * loads read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using CYSAREX.DBAction;
using ZalveZa.PageCommon;
using ZalveZa.AppConfig;
using ZalveZa.CM.Args;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using System.Drawing;
using System.Drawing.Imaging;
using ZalveZa.CM.ParmModule;
using ZalveZa.CM.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public partial class CMEditItem : UIPageBase
    {
        #region 删除按钮
        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ProductDeleteButton_Click(object e, System.EventArgs o)
        {
            try
            {
                    DataTable s = default(DataTable);
                    DataRow M = default(DataRow);
                    DataView c = default(DataView);
                    DataSet g = default(DataSet);
                    // The delete-permission check runs only in the server build; other builds go
                    // straight to the confirmation.
                    if (AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Server)
                    {
                        if (ZalveZa.PageCommon.CommonHelper.App_CMDoorForbAddDel == true)
                        {
                            MessageBox.Show("该注册用户没有产品公式删除权限！");
                            return;
                        }
                    }
                    if (this.Confirm("是否确定删除该产品？")
                        != DialogResult.Yes)
                    {
                        return;
                    }
                    // Only BOMDoorHeaderID is filled; SessionID, LockerID and LoginName stay
                    // DBNull in the row sent to procedure 1001803.
                    s = new DataTable();
                    s.Columns.Add("BOMDoorHeaderID", typeof(long));
                    s.Columns.Add("SessionID", typeof(long));
                    s.Columns.Add("LockerID", typeof(long));
                    s.Columns.Add("LoginName", typeof(string));
                    M = s.NewRow();
                    M["BOMDoorHeaderID"] = this.mlBOMDoorHeaderID;
                    s.Rows.Add(M);
                    // AcceptChanges leaves the row in the Unchanged state before it is passed on.
                    s.AcceptChanges();
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001803, s, ref c, ref g);
                    // The page closes only after ExecuteSP returns; if it throws, the catch shows
                    // the error and the page stays open.
                    this.PageClose();
            }
            catch(Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        #endregion
        private void ProductTabFormulaEvents_PromptFormulaVariables(object e, EventArgs o)
        {
            try
            {
                // Called from the formula events; it only refreshes the formula grid, with no
                // save.
                mdgrdFormula.RefreshFormula();
            }
            catch(Exception s)
            {
                ShowExceptionMessage(s);
            }
        }
        #region  保存按钮
        //保存按钮
        private void ProductSaveButton_Click(object e, System.EventArgs o)
        {
            try
            {
                    DataTable s = default(DataTable);
                    DataRow I = default(DataRow);
                    DataView c = default(DataView);
                    DataSet g = default(DataSet);
                    // The product header is saved first, even when the check below then stops the
                    // save. A new product gets its ids here, so mlBOMDoorHeaderID is set before it
                    // is used.
                    this.ProductModifyNow();
                    bool h;
                    CM_CheckItemCodeHasParamGroup(mlBOMDoorHeaderID, out h);
                    // If no parameter group is found for the header, procedure 1001600, the
                    // formula save and the parameter save are all skipped. No message is shown.
                    if (h != true)
                    {
                        return;
                    }
                    s = new DataTable();
                    s.Columns.Add("BOMDoorHeaderID", typeof(long));
                    s.Columns.Add("SessionID", typeof(long));
                    s.Columns.Add("LoginName", typeof(string));
                    I = s.NewRow();
                    I["BOMDoorHeaderID"] = this.mlBOMDoorHeaderID;
                    s.Rows.Add(I);
                    s.AcceptChanges();
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, s, ref c, ref g);
                    if (mdgrdFormula != null)
                    {
                        // The formula grid may be absent, so it is saved only when it exists; the
                        // parameter values are saved either way.
                        mdgrdFormula.SaveFormula();
                    }
                    this.bpDoorParm.SaveParmValues();
                    MessageBox.Show("保存成功！");
             }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 新增公式
        //新增公式
        private void ProductNewButton_Click(object e, System.EventArgs o)
        {
            try
            {
                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Server)
                {
                    if (ZalveZa.PageCommon.CommonHelper.App_CMDoorForbAddDel == true)
                    {
                        // Creating a new product from this one falls under the same add/delete
                        // restriction as deletion, in the server build only.
                        MessageBox.Show("该注册用户没有产品公式复制权限！");
                        return;
                    }
                }
                StringDict destParms = new StringDict();
                destParms.Add("ItemNCodeID", mlItemNCodeID.ToString());
                destParms.Add("ItemNCodeName", this.txtItemNCodeName.Value4DB.ToString());
                CMAddNewItemNCodeName destForm = new CMAddNewItemNCodeName(destParms);
                destForm.ShowDialog();
                // A returned ItemNCodeID of 0 is taken as a cancelled dialog; the dialog is
                // disposed and the page is left unchanged.
                if (destForm.ItemNCodeID == 0)
                {
                    destForm.Dispose();
                    return;
                }
                long destItemNCodeID = destForm.ItemNCodeID;
                long destBOMDoorHeaderID = destForm.BOMDoorHeaderID;
                destForm.Dispose();
                // The fields and mParms are switched to the new ids before the page is cleared and
                // reloaded, so CM_GetProduct and CM_LoadFormula read the new product.
                this.mlItemNCodeID = destItemNCodeID;
                this.mlBOMDoorHeaderID = destBOMDoorHeaderID;
                this.CM_ClearPage();
                mParms[(string)b.t.fnq] = (string)b.t.fns;
                mParms["ItemNCodeID"] = destItemNCodeID.ToString();
                mParms["BOMDoorHeaderID"] = destBOMDoorHeaderID.ToString();
                // The parameter panel is removed before it is added again, so it is never listed
                // twice in pnlDoorParm's controls.
                if (this.pnlDoorParm.Controls.Contains(this.bpDoorParm))
                {
                    this.pnlDoorParm.Controls.Remove(this.bpDoorParm);
                }
                this.bpDoorParm.Dock = DockStyle.Fill;
                this.pnlDoorParm.Controls.Add(this.bpDoorParm);
                this.bpDoorParm.BringToFront();
                this.CM_GetProduct();
                //新产品编号加载公式等内容
                this.CM_LoadFormula();
                // The parameter values are saved under the new BOMDoorHeaderID right after the
                // formula loads, before the page is redrawn.
                this.bpDoorParm.SaveParmValues();
                this.CM_RefreshPage();
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        #endregion
        //选择用户物料系列
        private void SelectCustItemSeriesNCodeButton_Click(object e, LinkLabelLinkClickedEventArgs o)
        {
            try
            {
                string destCaption;
                // Nothing opens unless CM_SelectPromptCustItemOrSeries succeeds; the caption it
                // returns is not used here.
                if (!this.CM_SelectPromptCustItemOrSeries(out destCaption))
                {
                    return;
                }
                StringDict destParms = new StringDict();
                //物料系列
                destParms.Add("_BizObjID", "10031");
                destParms.Add("_MultiPromptMode", "0");
                destParms.Add("_PromptMode", "1");
                BDParmGroup destForm = new BDParmGroup(destParms);
                // Choosing a row in the modal prompt raises ProductTabFormulaEvents_PromptReturn,
                // which stores the group and saves the product before ShowDialog returns.
                destForm.mPresentationtvQuery.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(this.ProductTabFormulaEvents_PromptReturn);
                destForm.ShowDialog();
                destForm.Dispose();
            }
            catch(Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        //返回选中的产品并关闭页面
        private void ProductConfirmButton_Click(object e, EventArgs o)
        {
            try
            {

                // An unsaved product (id 0), or one with no row in view 30800, leaves the page
                // open and raises no PromptReturn.
                if (mlItemNCodeID != 0)
                {
                    DataView destBOMGridView = (DataView)this.PageInnerGetDataView(30800, "NCodeItemID=" + mlItemNCodeID.ToString());
                    if (destBOMGridView.Count > 0)
                    {
                        // Only the first matching row is returned to the caller, even when the
                        // filter matches several.
                        ZalveZa.UIControl.PromptReturnArgs destArgs = new ZalveZa.UIControl.PromptReturnArgs(destBOMGridView[0].Row, null);
                        this.OnPromptReturn(destArgs);
                        this.PageClose();
                    }
                }
            }
            catch(Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        private void ProductTabFormulaEvents_PromptReturn(object e, ZalveZa.UIControl.PromptReturnArgs o)
        {
            try
            {
                DataRow destMBOMDoorOption= (DataRow)(o.SelectedDataRow);
                // A prompt closed without a choice gives a null row, and nothing changes.
                if (destMBOMDoorOption == null)
                {
                    return;
                }
                this.mlParmGroupHeaderID = Convert.ToInt64(destMBOMDoorOption["DoorParmGroupHeaderID"]);
                // The new group id is saved first, so the tbtnParmGroup click that follows works
                // with a saved header.
                ProductModifyNow();
                tbtnParmGroup.PerformClick();
                pnlFormula.Visible = true;
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
        #region
        //界面选中公式参数组
        public void AddProduct(long BOMDoorGroupID)
        {
            // Does the same as the prompt handler, but takes the group id from the caller and has
            // no null check or error handling.
            mlParmGroupHeaderID = BOMDoorGroupID;
            ProductModifyNow();
            tbtnParmGroup.PerformClick();
            pnlFormula.Visible = true;
        }
        #endregion
        #region 产品保存
        private void ProductModifyNow()
        {
            string destExpress;
            string destParmValue;
            string destIsVerifyStr;
            DataTable s = default(DataTable);
            DataRow I = default(DataRow);
            DataView c = default(DataView);
            DataSet g = default(DataSet);
            string err;
            // Returns without saving if CM_SelectPromptCustItemOrSeries fails. Callers such as the
            // save button carry on anyway with the ids they already hold.
            if (!this.CM_SelectPromptCustItemOrSeries(out err))
            {
                return;
            }
            // The parameter panel gives three strings, which go into BOMParmCode, BOMDoorParmValue
            // and BOMDoorParmIsVerifyStr.
            this.bpDoorParm.GetParmValuesStr(out destExpress, out destParmValue, out destIsVerifyStr);
            s = new DataTable();
            s.Columns.Add("SessionID", typeof(long));
            s.Columns.Add("LoginName", typeof(string));
            s.Columns.Add("LockerID", typeof(string));
            s.Columns.Add("ItemNCodeID", typeof(long));
            s.Columns.Add("ItemNCodeName", typeof(string));
            s.Columns.Add("ItemPropertyNCodeID01", typeof(long));
            s.Columns.Add("DoorComputePriceMinArea", typeof(decimal));
            s.Columns.Add("DoorComputePriceMethod", typeof(int));
            s.Columns.Add("UOM", typeof(string));
            s.Columns.Add("BOMDoorHeaderID", typeof(long));
            s.Columns.Add("Description", typeof(string));
            s.Columns.Add("BOMParmCode", typeof(string));
            s.Columns.Add("BOMDoorParmValue", typeof(string));
            s.Columns.Add("DoorComputePriceQtyCal", typeof(decimal));
            s.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            s.Columns.Add("DoorPriceQtyFormula", typeof(string));
            s.Columns.Add("ApproveAutoCalculate", typeof(bool));
            s.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            s.Columns.Add("DefaultDoorPricePolicy", typeof(decimal));
            s.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            s.Columns.Add("DoorFanQty", typeof(decimal));
            s.Columns.Add("DoorWaistQty", typeof(decimal));
            s.Columns.Add("DefaultSNQty", typeof(decimal));
            s.Columns.Add("UnNeedArrangeFlow", typeof(bool));
            s.Columns.Add("RouteNCodeID", typeof(long));
            s.Columns.Add("LimitTime", typeof(decimal));
            s.Columns.Add("BOMDoorStructHeaderID", typeof(long));
            s.Columns.Add("BOMDoorHeaderType", typeof(int));
            s.Columns.Add("ItemType", typeof(int));
            // Only some of the columns are set below; the rest, such as the price, route and
            // quantity columns, are sent as DBNull.
            I = s.NewRow();
            I["ItemNCodeName"] = this.txtItemNCodeName.Value4DB;
            // A zero id is left as DBNull rather than 0, so a new product is sent without an
            // ItemNCodeID or BOMDoorHeaderID.
            if (this.mlItemNCodeID != 0)
            {
                I["ItemNCodeID"] = this.mlItemNCodeID;
            }
            if (mlBOMDoorHeaderID != 0)
            {
                I["BOMDoorHeaderID"] = this.mlBOMDoorHeaderID;
            }
            // The text of txtBOMDoorHeaderType is stored in an int column, so the DataRow converts
            // it to int when it is assigned.
            I["BOMDoorHeaderType"] = this.txtBOMDoorHeaderType.Text;
            I["UOM"] = this.txtUOM.Value4DB;
            I["BOMParmCode"] = destExpress;
            I["BOMDoorParmValue"] = destParmValue;
            I["BOMDoorParmIsVerifyStr"] = destIsVerifyStr;
            I["ItemPropertyNCodeID01"] = this.txtItemPropertyNCodeID01.Value;
            I["DoorParmGroupHeaderID"] = this.mlParmGroupHeaderID;
            I["BOMDoorStructHeaderID"] = this.FDoorStructHeaderID;
            I["ItemType"] = 0;
            s.Rows.Add(I);
            s.AcceptChanges();
            if (mdgrdFormula != null)
            {
                // The formula grid is refreshed both before and after the save when it exists.
                mdgrdFormula.RefreshFormula();
            }
            if (mlItemNCodeID == 0)
            {
                //产品保存
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001800, s, ref c, ref g);
                // The new ids are read from the first row of the first returned table under the
                // names "@ItemNCodeID" and "@BOMDoorHeaderID". Each one is applied only if it is
                // not DBNull.
                if (g != null && g.Tables.Count > 0 && g.Tables[0].Rows.Count > 0)
                {
                    if (g.Tables[0].Rows[0]["@ItemNCodeID"] != System.DBNull.Value)
                    {
                        mlItemNCodeID = Convert.ToInt64(g.Tables[0].Rows[0]["@ItemNCodeID"]);
                        this.pnlDoorParm.Visible = true;
                    }
                    if (g.Tables[0].Rows[0]["@BOMDoorHeaderID"] != System.DBNull.Value)
                    {
                        mlBOMDoorHeaderID = Convert.ToInt64(g.Tables[0].Rows[0]["@BOMDoorHeaderID"]);
                        this.mParms["BOMDoorHeaderID"] = mlBOMDoorHeaderID.ToString();
                        this.bpDoorParm.SaveParmValues();
                        // Parameter values and formulas are saved and loaded only once a header id
                        // has come back, because both are tied to it.
                        this.PageCMLoadDoorFormula(mlBOMDoorHeaderID);
                    }
                    this.pnlDoorParm.Controls.Add(this.bpDoorParm);
                    this.bpDoorParm.BringToFront();
                }
                //设置页面状态为编辑;
                if (this.mParms.ContainsKey("_PageStatus"))
                {
                    this.mParms["_PageStatus"] = "_Edit";
                }
                else
                {
                    this.mParms.Add("_PageStatus", "_Edit");
                }
            }
            else
            {
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001801, s, ref c, ref g);
                this.mParms["BOMDoorHeaderID"] = mlBOMDoorHeaderID.ToString();
                // The PageSave event carries the header id, the item id and the current name. The
                // sender is a new plain object, not this page.
                TSCMProductArgs destLogicArgs = new TSCMProductArgs(mlBOMDoorHeaderID, mlItemNCodeID);
                destLogicArgs.ItemNCodeName = this.txtItemNCodeName.Value4DB.ToString();
                if (PageSave != null)
                {
                    object K = new object();
                    PageSave(K, destLogicArgs);
                }
                this.bpDoorParm.SaveParmValues();
            }
            // After an insert this uses the id just returned; the picture path is read from
            // picProduct.Tag.
            if (mlItemNCodeID != 0)
            {
                this.CM_SaveProductPicture(mlItemNCodeID, (string)this.picProduct.Tag, "1");
            }
            if (mdgrdFormula != null)
            {
                mdgrdFormula.RefreshFormula();
            }
            // The product is reloaded last, so the page shows what was stored.
            this.CM_GetProduct();
        }
        #endregion
        #region
        /// <summary>
        /// 打开产品设置文件转成字节
        /// </summary>
        /// <returns></returns>
        private string ConvertImageToStr(Image e, ImageCodecInfo o, EncoderParameters s)
        {
            // The image is written with the given codec and encoder parameters into memory and
            // returned as Base64. For example, 3 encoded bytes become 4 characters.
            System.IO.MemoryStream destms = new System.IO.MemoryStream();
            e.Save(destms, o, s);
            string jpgbyteData = Convert.ToBase64String(destms.ToArray());
            destms.Close();
            destms.Dispose();
            return jpgbyteData;
        }
        #endregion
        private bool BeforeSave()
        {
            // Returns false on every call.
            return false;
        }
    }
}
