/*
 * When the page is opened to add, this loads one invoice detail row and its standard door pricing
 * row using keys taken from the page parameters. It copies their values into page fields and
 * controls and sets up the pricing parameter panel gao, locking some of its editors. It then
 * passes both rows, the item ID and the design size to gal, and rebuilds the subject description
 * text. Labelled timing marks from Invariant.AddActionTime bracket each stage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using ZalveZa.WP;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.BLSteel;
using ZalveZa.Controls;
using ZalveZa.ConfigData;
using ZalveZa.BaseType;

using ZalveZa.DoorDesign;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using ZalveZa.PERef;
using System.Drawing;


namespace ZalveZa.SM
{
    /// <summary>
    /// 销售管理/销售订单管理/销售订单详细信息BB
    /// </summary>
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="__NatureAdd"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFieldValue(bool __NatureAdd = false)
        {
            // The closing timing mark at the end runs for every status, so each call records at
            // least a start and an end mark.
            Invariant.AddActionTime("开始SetFieldValue", enActionTime.Action);

            Dictionary<string, string> pageParm = fym;

            // Nothing is loaded unless the status is _Add. A missing key in pageParm throws
            // KeyNotFoundException, and a non-numeric ID makes Convert.ToInt64 throw
            // FormatException.
            if (pageParm["_PageStatus"] == "_Add")
            {
                // gan is locked before its value is filled in further down.
                gan.ReadOnly = true;
                fyq = Convert.ToInt64(pageParm["_PKeyValue"]);
                fyo = Convert.ToInt64(pageParm["BOMDoorHeaderID"]);
                fyp = Convert.ToInt64(pageParm["BOMHeaderID"]);
                long itemNCodeID = Convert.ToInt64(pageParm["ItemNCodeID"]);

                Invariant.AddActionTime("开始SetFieldValue_01", enActionTime.Action);

                #region 加载字段名称

                // The filter is built by joining fyq into the text. DefaultDoorPricePolicy is
                // listed twice among the requested columns.
                DataView dv = (DataView)GetNewDataView(
                    80400,
                    "\r\nCustomBrand,WPDoorStructSeriesID,InvoiceDetailWPDoorInfoID,DefaultDoorPricePolicy,DefaultDoorPricePolicy,InvoiceQty," +
                    "\r\nMeterialDiscountRate,DoorPricePolicy,DoorPriceQtyFormula,DoorComputePriceMinArea,DiscountRate,BillPrice,DoorPriceAddMinusDesc," +
                    "\r\nDoorPriceAddMinus,TotalAmount,Description,IsSpecial,DoorComputePriceQty,DoorPriceAdjust,UOM,RoundAmount,RoundPrice,RepairPrincipal,RepairResion," +
                    "\r\nRepairPrice,DoorComputePriceMethod,FactDoorComputePriceQty,MaterialAmount,DetailIndex,FinishProductInvoiceDetailID",
                    "InvoiceDetailID=" + fyq);

                #endregion

                Invariant.AddActionTime("开始SetFieldValue_02", enActionTime.Action);

                #region 加载标准门算价参数
                // This lookup is keyed by fyo, which holds BOMDoorHeaderID, not by the invoice
                // detail key.
                DataView dvStandardDoor = (DataView)GetNewDataView(1001600, " \r\n                ProjectID,DoorFanQty,ItemPropertyFullName,DoorComputePriceMethod,DoorPriceQtyFormula", "BOMDoorHeaderID=" + fyo);
                #endregion

                Invariant.AddActionTime("开始SetFieldValue_03", enActionTime.Action);

                // Both views need at least one row, and only row 0 of each is read. If either is
                // empty, nothing below runs, and fields such as fyt and fyv keep whatever values
                // they had before.
                if (TSValid.DataViewChkRowCount(dv) > 0 && TSValid.DataViewChkRowCount(dvStandardDoor) > 0)
                {
                    ItemNCodeID = itemNCodeID;

                    Invariant.AddActionTime("开始SetFieldValue_04", enActionTime.Action);

                    gam.Value = itemNCodeID;

                    Invariant.AddActionTime("开始SetFieldValue_04_1", enActionTime.Action);

                    gan.Value = dv[0]["CustomBrand"].ToString().Trim();
                    // A DBNull numeric value becomes 0. ItemPropertyFullName has no such check and
                    // turns DBNull into an empty string through ToString.
                    fyt = dv[0]["WPDoorStructSeriesID"] != DBNull.Value ? Convert.ToInt32(dv[0]["WPDoorStructSeriesID"]) : 0;
                    fyv = dvStandardDoor[0]["ProjectID"] != DBNull.Value ? Convert.ToInt64(dvStandardDoor[0]["ProjectID"]) : 0;
                    fyw = dvStandardDoor[0]["DoorFanQty"] != DBNull.Value ? Convert.ToInt32(dvStandardDoor[0]["DoorFanQty"]) : 0;
                    fyx = dvStandardDoor[0]["ItemPropertyFullName"].ToString();

                    Invariant.AddActionTime("开始SetFieldValue_05", enActionTime.Action);

                    #region 加载报价参数
                    // The order matters. The panel is initialised first, and LoadParmEditor fills
                    // it before ParmEditorCollection is read below. DoorComputePriceMethod is
                    // converted with no DBNull check, so a null there throws InvalidCastException.
                    gao.InitParmPanel();
                    gao.LoadParmEditor();
                    gao.IsDoorPrice = true;
                    gao.DoorComputePriceMethod = Convert.ToInt32(dvStandardDoor[0]["DoorComputePriceMethod"]);
                    gao.DoorPriceQtyFormula = dvStandardDoor[0]["DoorPriceQtyFormula"].ToString().Trim();

                    List<ITSEditor> parmEditors = gao.ParmEditorCollection;
                    Invariant.AddActionTime("开始SetFieldValue_06", enActionTime.Action);
                    // Only TSTextBox editors that carry a Tag are checked. The Tag is cast to
                    // DataRow, and its ParmCodeContent is compared as a trimmed string.
                    foreach (ITSEditor parmEditor in parmEditors)
                    {
                        Control control = (Control)parmEditor;
                        if (!(control is TSTextBox))
                            continue;
                        if (control.Tag == null)
                            continue;

                        TSTextBox textBox = control as TSTextBox;
                        string parmCode = (textBox.Tag as DataRow)["ParmCodeContent"].ToString().Trim();

                        //下料尺寸、开料尺寸等参数设置为只读
                        if (parmCode == "1" || parmCode == "2" || parmCode == "3" || parmCode == "45" || parmCode == "46"
                            || parmCode == "53" || parmCode == "71" || parmCode == "72" || parmCode == "73" || parmCode == "74"
                            || parmCode == "79")
                        {
                            textBox.ReadOnly = true;
                        }
                        else if (parmCode == "78" && fzs == 1)
                        {
                            textBox.ReadOnly = true;
                        }
                    }
                    #endregion

                    Invariant.AddActionTime("开始SetFieldValue_07", enActionTime.Action);

                    // The refresh runs after the read-only flags and the door price settings have
                    // been applied.
                    gao.RefreshParmEditor();

                    Invariant.AddActionTime("开始SetFieldValue_07_1", enActionTime.Action);

                    #region WP独有
                    // gal receives both rows as page parameters before the detail row and the item
                    // ID are set on it.
                    ItemInfoArgs itemInfoArgs = new ItemInfoArgs(dv[0].Row, dvStandardDoor[0].Row);
                    gal.SetPageParm(itemInfoArgs);
                    #endregion

                    Invariant.AddActionTime("开始SetFieldValue_07_2", enActionTime.Action);

                    gal.SetFieldValue(dv[0].Row);

                    Invariant.AddActionTime("开始SetFieldValue_07_3", enActionTime.Action);

                    gal.SetItemIDValue(itemNCodeID);

                    Invariant.AddActionTime("开始SetFieldValue_08", enActionTime.Action);

                    // Same rule as above: a DBNull key is stored as 0.
                    InvoiceDetailWPDoorInfoID = dv[0]["InvoiceDetailWPDoorInfoID"] != DBNull.Value ? Convert.ToInt64(dv[0]["InvoiceDetailWPDoorInfoID"]) : 0;
                    fyr = dv[0]["FinishProductInvoiceDetailID"] != DBNull.Value ? Convert.ToInt64(dv[0]["FinishProductInvoiceDetailID"]) : 0;
                    // This is a second call to gal.SetFieldValue. It uses the SizeF overload and
                    // passes the size read from designControl.NewSizePanel.
                    SizeF sizefNew = QConver.ToSizeF(solreLiaDrawWindowCal.designControl.NewSizePanel);
                    gal.SetFieldValue(sizefNew);

                    Invariant.AddActionTime("开始SetFieldValue_09", enActionTime.Action);

                    #region 加载子项介绍
                    // The subject text is rebuilt only when gal.Text is still blank after loading,
                    // or when __NatureAdd forces a rebuild. Otherwise the text already in gal is
                    // kept.
                    if (TSValid.StringIsNullOrWhiteSpace(gal.Text) || __NatureAdd)
                    {
                        DataView dvInvoiceDetailWPSubject = (DataView)GetNewDataView(
                            "\r\nselect WPSubjectName,SubjectPriceQty,SubjectPrice,SubjectAmount,SubjectDiscount\r\nfrom SMInvoiceDetailWPSubject \r\nwhere InvoiceDetailID=" + fyq);

                        if (TSValid.DataViewChkRowCount(dvInvoiceDetailWPSubject) > 0)
                        {
                            int rowCount = TSValid.DataViewChkRowCount(dvInvoiceDetailWPSubject);
                            string strMaterialDesc = "";
                            for (int i = 0; i < rowCount; i++)
                            {
                                string str1 = dvInvoiceDetailWPSubject[i]["WPSubjectName"].ToString();
                                // Each value goes from string to float and back to string, so
                                // "2.50" becomes "2.5". Parsing uses the current culture.
                                string str2 = Convert.ToSingle(dvInvoiceDetailWPSubject[i]["SubjectPriceQty"].ToString()).ToString();
                                string str3 = Convert.ToSingle(dvInvoiceDetailWPSubject[i]["SubjectPrice"].ToString()).ToString();
                                string str4 = Convert.ToSingle(dvInvoiceDetailWPSubject[i]["SubjectAmount"].ToString()).ToString();
                                string str5 = Convert.ToSingle(dvInvoiceDetailWPSubject[i]["SubjectDiscount"].ToString()).ToString();

                                // Each entry has the form name:price*qty=amount followed by a
                                // full-width semicolon. For example, name A, price 10, qty 2 and
                                // amount 20 give "A:10*2=20；".
                                string strSubjectDesc = string.Format("{0}:{1}*{2}={3}；", str1, str3, str2, str4);
                                // A discount below 1 is inserted just before the first '=', so a
                                // discount of 0.9 gives "A:10*2*0.9=20；". A discount of 1 or more
                                // is left out of the text.
                                if (Convert.ToSingle(dvInvoiceDetailWPSubject[i]["SubjectDiscount"].ToString()) < 1)
                                {
                                    int equalIndex = strSubjectDesc.IndexOf('=');
                                    strSubjectDesc = strSubjectDesc.Insert(equalIndex, string.Format("*{0}", str5));
                                }

                                // Entries are joined with no separator other than each entry's own
                                // trailing semicolon.
                                strMaterialDesc = strMaterialDesc + strSubjectDesc;
                            }

                            // This runs only when at least one subject row exists; with no rows,
                            // gal.Text is left as it was.
                            gal.Text = strMaterialDesc;
                        }
                    }
                    #endregion
                }
            }

            // This end mark is reached on every path, including when the page status is not _Add
            // and when either lookup returns no rows.
            Invariant.AddActionTime("结束SetFieldValue", enActionTime.Action);
        }
    }
}
