/*
 * Saves one sale-order line from the form's editors and sends it to stored procedures. Save checks
 * the required fields and the parameter editors. When the line has drawing data, it also writes
 * the sizes and texts from the drawing control ejz into the matching parameter text boxes. It then
 * packs everything into a one-row DataTable and picks the procedure by whether the order already
 * exists. The first save stores the returned invoice number in eki and sets ekl, so later saves
 * take the other path; bCalculate adds a material calculation call. BuildUI wires the list and
 * printer controls and starts the eko timer, whose tick turns it off again.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.CM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.BLSteel;
    using ZalveZa.CM.Args;
    using ZalveZa.CM.Controls;
    using ZalveZa.CM.ParmModule;
    using ZalveZa.PageCommon;
    using ZalveZa.PERef;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIBase_Perm.Controls;
    using ZalveZa.UIControl;
    using ZalveZa.WP;
    using ZalveZa.WP.Controls;
    using ZalveZa.WP.Controls.DrawWindow;
    using CYSAREX.DWPUB.Contants;

    /// <summary>
    /// 销售单
    /// </summary>
    public partial class CMSaleOrder_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSCMSaleOrderListQueryer ekb;
        private TSCMReportPrinter ekc;
        #region Events

        /// <summary>
        /// 保存
        /// </summary>
        void Save(bool bCalculate)
        {
            // These checks run in a fixed order and stop at the first missing value, so the user
            // sees one message at a time. Only DBNull counts as missing here.
            if (elz.EditValue == System.DBNull.Value)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("请选择产品");
                return;
            }
            if (emb.EditValue == System.DBNull.Value)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("请选择客户名称");
                return;
            }
            if (ely.EditValue == System.DBNull.Value)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("请选择单据日期");
                return;
            }
            if (elw.EditValue == System.DBNull.Value)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("请填写订货数");
                return;
            }

            string msg;
            // eka checks its own parameter editors. Its message is shown unchanged, and nothing is
            // sent when the check fails.
            if (eka.ValidateEditorValue(out msg) == false)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg(msg);
                return;
            }

            if (ApplicationPermission.App_VersionType == 1)
            {
                DataView dvLast = (DataView)PageCommonHelper.ClientExcuteSQL.GetDataView("\r\nselect top 1*,InvoiceNo\r\nfrom SMInvoiceHeader\r\norder by InvoiceNo desc\r\n");
                if (dvLast != null && dvLast.Table.Rows.Count > 0)
                {
                    if (PageHelper.ObjectToLong(dvLast.Table.Rows[0]["InvoiceNo"]) < 104)
                        throw new System.Exception("试用单据数已达到上限,请前往官网(Http://www.vendor.example)购买正式版");
                }
            }

            // A nonzero ekm marks a line with drawing data. The computed frame sizes and texts
            // must be written into the parameter editors before GetParmValuesStr reads them
            // further down; doing it after that call would save the old values.
            if (ekm != 0)
            {
                decimal newTLHeight;
                decimal newTLWidth;
                string MaterialText;
                string MasterBorderMaterialCode;
                string SlaveBorderMaterialCode;
                string Switchs;
                string CenterNoWidthMemo;
                string MoreInfo;
                string CalculateMsg;
                string Model;
                string GlassStyle;
                GetNewTLWidthHeight(out newTLHeight, out newTLWidth, out MaterialText, out MasterBorderMaterialCode, out SlaveBorderMaterialCode,
                    out Switchs, out CenterNoWidthMemo, out MoreInfo, out CalculateMsg, out Model, out GlassStyle);

                List<ITSEditor> parmEditors = eka.ParmEditorCollection;
                if (parmEditors != null)
                {
                    // Only TSTextBox editors with a Tag take part. The trimmed ParmCodeContent of
                    // the tag's row picks which computed value goes in, and codes not listed leave
                    // the box unchanged. For example, a box with code "2" receives newTLWidth, and
                    // one with "79" receives GlassStyle.
                    foreach (Control ctl in parmEditors)
                    {
                        if (!(ctl is TSTextBox))
                            continue;
                        if (ctl.Tag == null)
                            continue;

                        TSTextBox TSTextBox1 = ctl as TSTextBox;
                        string ptype = (TSTextBox1.Tag as DataRow)["ParmCodeContent"].ToString().Trim();

                        if (ptype == "1")
                        {
                            TSTextBox1.SetEditorValue(newTLHeight);
                        }
                        else if (ptype == "2")
                        {
                            TSTextBox1.SetEditorValue(newTLWidth);
                        }
                        else if (ptype == "3")
                        {
                            TSTextBox1.SetEditorValue(MaterialText);
                        }
                        else if (ptype == "53")
                        {
                            TSTextBox1.SetEditorValue(Switchs);
                        }
                        else if (ptype == "45")
                        {
                            TSTextBox1.SetEditorValue(CenterNoWidthMemo);
                        }
                        else if (ptype == "46")
                        {
                            TSTextBox1.SetEditorValue(MoreInfo);
                        }
                        else if (ptype == "72")
                        {
                            TSTextBox1.SetEditorValue(SlaveBorderMaterialCode);
                        }
                        else if (ptype == "71")
                        {
                            TSTextBox1.SetEditorValue(MasterBorderMaterialCode);
                        }
                        else if (ptype == "73")
                        {
                            TSTextBox1.SetEditorValue(CalculateMsg);
                        }
                        else if (ptype == "74")
                        {
                            TSTextBox1.SetEditorValue(Model);
                        }
                        else if (ptype == "79")
                        {
                            TSTextBox1.SetEditorValue(GlassStyle);
                        }
                    }
                }
            }

            // dtSync holds a single row whose column names are what the procedure reads. The
            // door-info columns exist only when ekm is nonzero, and the price-policy column only
            // when price adjustment is enabled. The same flags must guard both the column adds
            // here and the row assignments below, or the row would write to a missing column.
            DataTable dtSync = new DataTable();
            dtSync.Columns.Add("InvoiceNo", typeof(long));
            dtSync.Columns.Add("InvoiceName", typeof(string));
            dtSync.Columns.Add("BillDate", typeof(System.DateTime));
            dtSync.Columns.Add("CustomerNCodeID", typeof(long));
            dtSync.Columns.Add("InvoiceDetailID", typeof(long));
            dtSync.Columns.Add("BOMHeaderID", typeof(long));
            dtSync.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtSync.Columns.Add("ItemNCodeID", typeof(long));
            dtSync.Columns.Add("InvoiceQty", typeof(decimal));
            dtSync.Columns.Add("BOMParmCode", typeof(string));
            dtSync.Columns.Add("BOMDoorParmValue", typeof(string));
            dtSync.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dtSync.Columns.Add("GlassStyleID", typeof(long));
            dtSync.Columns.Add("OpenModeID", typeof(long));
            dtSync.Columns.Add("PutModeID", typeof(long));
            dtSync.Columns.Add("GlassStyleValue", typeof(string));
            dtSync.Columns.Add("OpenModeValue", typeof(string));
            dtSync.Columns.Add("PutModeValue", typeof(string));
            dtSync.Columns.Add("DescriptionLong", typeof(string));
            if (ekm != 0)
            {
                dtSync.Columns.Add("DTWPDoorInfo", typeof(DataTable));
                dtSync.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            }
            if (ApplicationPermission.App_AdjustPriceItem)
                dtSync.Columns.Add("DoorPricePolicy", typeof(decimal));

            string BOMParmCode;
            string BOMDoorParmIsVerifyStr;
            string strJGMParmMemo;
            // Reads the parameter editors after the write-back above. It returns the parameter
            // code string, the memo stored as BOMDoorParmValue, and the verification string.
            eka.GetParmValuesStr(out BOMParmCode, out strJGMParmMemo, out BOMDoorParmIsVerifyStr);

            DataRow drData = dtSync.NewRow();

            // eki is 0 for an order not yet saved and holds the saved invoice number afterwards.
            // ekj, ekk and ekh are the detail, BOM header and door BOM header ids held by the
            // page.
            drData["InvoiceNo"] = eki;
            drData["InvoiceName"] = ema.EditValue;
            drData["BillDate"] = ely.EditValue;
            drData["CustomerNCodeID"] = emb.EditValue;
            drData["InvoiceDetailID"] = ekj;
            drData["BOMHeaderID"] = ekk;
            drData["BOMDoorHeaderID"] = ekh;
            drData["ItemNCodeID"] = elz.EditValue;
            drData["InvoiceQty"] = elw.EditValue;
            drData["BOMParmCode"] = BOMParmCode;
            drData["BOMDoorParmValue"] = strJGMParmMemo;
            drData["BOMDoorParmIsVerifyStr"] = BOMDoorParmIsVerifyStr;
            drData["GlassStyleID"] = elg.GlassStyleID;
            drData["OpenModeID"] = elg.OpenModeID;
            drData["PutModeID"] = elg.PutModeID;
            drData["GlassStyleValue"] = elg.GlassStyleValue;
            drData["OpenModeValue"] = elg.OpenModeValue;
            drData["PutModeValue"] = elg.PutModeValue;
            drData["DescriptionLong"] = elv.EditValue;
            if (ekm != 0)
            {
                // The door info travels as a whole DataTable inside a DataTable-typed column of
                // the same row.
                DataTable DTWPDoorInfo = this.DTWPDoorInfo();
                drData["DTWPDoorInfo"] = DTWPDoorInfo;
                drData["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
            }
            if (ApplicationPermission.App_AdjustPriceItem)
                drData["DoorPricePolicy"] = PageHelper.ObjectToDecimal(((Control)emf).Text == "" ? "0" : ((Control)emf).Text);

            dtSync.Rows.Add(drData);

            DataView dv = null;
            DataSet dsRtn = null;
            // ekl picks the procedure: 1000027 while the order is unsaved, 1000028 once it exists.
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(ekl ? 1000028 : 1000027, dtSync, ref dv, ref dsRtn);

            if (ekl == false)
            {
                // Only the first save reads the @InvoiceNo value from the first returned table;
                // DBNull leaves eki at 0. Setting ekl here sends every later save to 1000028 with
                // that number.
                eki = dsRtn.Tables[0].Rows[0]["@InvoiceNo"] == System.DBNull.Value ? 0 : PageHelper.ObjectToLong(dsRtn.Tables[0].Rows[0]["@InvoiceNo"]);
                ekl = true;
            }

            // enq runs after every save, before the success message or the calculation.
            enq();

            if (bCalculate == false)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("保存成功");
            }
            else
            {
                // The calculation request reuses the detail and BOM header ids just saved and sets
                // IsReCal. SessionID, LoginName, IsCalculate and CalculateMsg get no value in this
                // row.
                DataTable dtCalc = new DataTable();
                dtCalc.Columns.Add("InvoiceDetailID", typeof(long));
                dtCalc.Columns.Add("BOMHeaderID", typeof(long));
                dtCalc.Columns.Add("IsReCal", typeof(bool));
                dtCalc.Columns.Add("SessionID", typeof(long));
                dtCalc.Columns.Add("LoginName", typeof(string));
                dtCalc.Columns.Add("IsCalculate", typeof(bool));
                dtCalc.Columns.Add("CalculateMsg", typeof(string));
                dtCalc.Columns.Add("MoreInfo", typeof(object));

                DataRow drCalc = dtCalc.NewRow();
                drCalc["InvoiceDetailID"] = ekj;
                drCalc["BOMHeaderID"] = ekk;
                drCalc["IsReCal"] = 1;
                if (ekm != 0)
                {
                    SaleOrderMoreInfo cls = new SaleOrderMoreInfo();
                    // MoreInfo is filled only for drawing lines. It is built by SaleOrderMoreInfo
                    // from ekd; otherwise the column stays null.
                    drCalc["MoreInfo"] = cls.GetMoreInfo(ekd);
                }
                dtCalc.Rows.Add(drCalc);
                // Marks the row unchanged before it is passed to the procedure.
                dtCalc.AcceptChanges();

                dv = null;
                dsRtn = null;
                // Procedure 271505 runs the material calculation for the saved detail line.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dtCalc, ref dv, ref dsRtn);
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("保存并算料成功");
            }

            // eku is set only when every step above finished without an exception.
            eku = true;
        }

        /// <summary>
        /// 打印
        /// </summary>
        void BtnPrint_Click(object sender, EventArgs e)
        {
            // eki stays 0 until the first save returns an invoice number, so printing needs a
            // saved order.
            if (eki == 0)
            {
                PageCommonHelper.ClientExcuteSQL.ShowInfoMsg("请先保存订单再打印.");
                return;
            }
            // The report opens as a modal dialog and is disposed once the user closes it.
            frmReport report = new frmReport();
            report.InvoiceNo = eki;
            report.ShowDialog();
            report.Dispose();
        }

        /// <summary>
        /// 停止自动保存计时
        /// </summary>
        void OnAutoSaveAllParmTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Disabling eko on its first tick means the timer started in BuildUI fires once
                // per enable. Errors are shown to the user rather than rethrown.
                eko.Enabled = false;
            }
            catch (System.Exception ex)
            {
                PageCommonHelper.ClientExcuteSQL.ShowErrorMsg(ex);
            }
        }


        /// <summary>
        /// 其它业务逻辑-计算门框新宽高
        /// </summary>
        void GetNewTLWidthHeight(out decimal newTLHeight, out decimal newTLWidth, out string MaterialText,
            out string MasterBorderMaterialCode, out string SlaveBorderMaterialCode, out string Switchs,
            out string CenterNoWidthMemo, out string MoreInfo, out string CalculateMsg, out string Model, out string GlassStyle)
        {
            newTLHeight = 0;
            newTLWidth = 0;
            MaterialText = "";
            System.Drawing.SizeF size;

            string combo;

            // ekg picks the combo name looked up in the drawing result table: 1 or 2 give C1, 3
            // gives Z, and any other value gives G1.
            if (ekg == 1 || ekg == 2)
                combo = "C1";
            else if (ekg == 3)
                combo = "Z";
            else
                combo = "G1";

            // Most outputs are copied straight from ejz properties. CalculateMsg is turned into a
            // string, and the result table and window size feed the width and height below.
            object reDataSource = ejz.GetResultDataSource();
            size = ejz.WindowSize;
            bool withinOutside = ejz.WithinOutside;
            string masterBorderMaterial = ejz.MasterBorderMaterial;
            string slaveBorderMaterial = ejz.SlaveBorderMaterial;
            string drawMaterialText = ejz.MaterialText;
            Switchs = ejz.Switchs;
            MasterBorderMaterialCode = masterBorderMaterial;
            SlaveBorderMaterialCode = slaveBorderMaterial;
            CenterNoWidthMemo = ejz.CenterNoWidthMemo;
            MoreInfo = ejz.MoreInfo;
            Model = ejz.Model;
            GlassStyle = ejz.GlassStyle;
            CalculateMsg = ejz.CalculateMsg.ToString();

            // With WithinOutside set, the text joins both materials; for example, master A and
            // slave B give 内A外B. Otherwise the drawing's own material text is used.
            if (withinOutside == true)
                MaterialText = "内" + masterBorderMaterial + "外" + slaveBorderMaterial;
            else
                MaterialText = drawMaterialText;

            // Width is the SizeValue of the first row with SizeName W and the chosen combo. With
            // no such row, the drawn window width is used. A SizeValue that does not parse gives
            // 0, since decimal.TryParse sets its out value to zero on failure.
            DataRow[] drsCalcResult = ((DataTable)reDataSource).Select(string.Format("SizeName='W' and ComboName='{0}'", combo));
            if (drsCalcResult.Length > 0)
            {
                decimal.TryParse(drsCalcResult[0]["SizeValue"].ToString(), out newTLWidth);
            }
            else
            {
                newTLWidth = PageHelper.ObjectToDecimal(size.Width);
            }
            // Height follows the same rule with SizeName H, falling back to the drawn window
            // height.
            drsCalcResult = ((DataTable)reDataSource).Select(string.Format("SizeName='H' and ComboName='{0}'", combo));
            if (drsCalcResult.Length > 0)
            {
                decimal.TryParse(drsCalcResult[0]["SizeValue"].ToString(), out newTLHeight);
            }
            else
            {
                newTLHeight = PageHelper.ObjectToDecimal(size.Height);
            }
        }

        #endregion

        #region --Methods


        /// <summary>
        /// 创建用户界面
        /// </summary>
        void BuildUI()
        {
            // The printer is created first because the list queryer takes it in its constructor.
            // Its Click is routed to emv.
            ekc = new TSCMReportPrinter();
            ekc.Dock = DockStyle.Fill;
            ///打印
            ekc.Click += new EventHandler(emv);

            // Choosing an invoice in the list raises InvoiceHeaderDetailIDChanged, which is
            // handled by emw.
            ekb = new TSCMSaleOrderListQueryer(ekc, 0);

            ekb.InvoiceHeaderDetailIDChanged += new TSCMInvoiceHeaderDetailEventHandle(emw);

            ekb.Dock = DockStyle.Fill;

            // The customer box becomes editable, and its drop-down list shows the NCode and
            // NCodeName columns.
            emb.ReadOnly = false;
            ((TSTextBox)emb).ListColumns.Clear();
            ((TSTextBox)emb).ListColumns.Add("NCode");
            ((TSTextBox)emb).ListColumns.Add("NCodeName");

            // The product box becomes editable, and its drop-down list shows only ItemNCodeName.
            elz.ReadOnly = false;
            ((TSTextBox)elz).ListColumns.Clear();
            ((TSTextBox)elz).ListColumns.Add("ItemNCodeName");

            // Starts the timer that OnAutoSaveAllParmTimerTick turns off on its first tick.
            eko.Enabled = true;
        }

        #endregion
    }
}
