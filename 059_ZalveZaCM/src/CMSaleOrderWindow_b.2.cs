/*
 * Drives a sales order page that works in one of two modes, depending on InvoiceNo. A zero
 * InvoiceNo clears the page for a new entry, and any other value loads that invoice's header row
 * into the prompt controls. Product selection, whether from the prompt list or from a separate
 * picker dialog, updates the item fields and re-enables parameter editors through
 * UpdateControlView. GetDrawValue and SetDoorItemInfo read the seal and hole-position combo texts
 * and look up width and height by ComboName in the draw binding table. The handlers share eah,
 * eal, ead, eae, eaf and eag, and LoadPageParm and ClearPageValue keep them consistent with each
 * other.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls;
using ZalveZa.CM.ParmModule;

namespace ZalveZa.CM
{
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        /// <summary>
        /// 获得封识号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDrawValue(
            out decimal hightValue,
            out decimal widthValue,
            out string SealValue,
            out string SealValue1,
            out string SealValue2,
            out string SealValue3,
            out string SealValue4,
            out string HolePosValue,
            out string HolePosValue1,
            out string HolePosValue2,
            out string HolePosValue3)
        {
            SizeF pageSize;
            DataRow[] rowsh;

            // Every out parameter is assigned before the method returns, whichever branches run.
            hightValue = 0;
            widthValue = 0;
            SealValue = "";
            string strWindowsComboName="";
            // ead selects the ComboName used for the size lookups below: 1 or 2 gives "C1", 3
            // gives "Z", and anything else, including 0, gives "G1".
            switch (ead)
            {
                case 1:
                case 2:
                    {
                        strWindowsComboName = "C1";
                        break;
                    }
                case 3:
                    {
                        strWindowsComboName = "Z";
                        break;
                    }
                default:
                    {
                        strWindowsComboName = "G1";
                        break;
                    }
            }
            // The binding is later cast to DataTable, so any other object here makes those casts
            // throw InvalidCastException.
            object binding = dzz.XmlDrawBinding;

            pageSize = dzz.XmlDrawCanvas.PageSize;
            string strX1 = dzz.CbSeal1.Text;
            string strX2 = dzz.CbSeal2.Text;
            HolePosValue = dzz.CbHolePosOpen.Text;
            HolePosValue1 = dzz.CbHolePosX1.Text;
            HolePosValue2 = dzz.CbHolePosX2.Text;
            HolePosValue3 = dzz.CbHolePosX3.Text;
            SealValue1 = strX1;
            SealValue2 = strX2;
            SealValue3 = dzz.CbSeal3.Text;
            SealValue4 = dzz.CbSeal4.Text; 
            // With gbYKX checked, the first two seal texts are combined: "A" and "B" give "内A外B".
            // Otherwise only the first seal text is used.
            if (dzz.gbYKX.Checked)
            {
                SealValue = string.Format("内{0}外{1}",strX1, strX2);
            }
            else
            {
                SealValue = dzz.CbSeal1.Text;
            }
            // Only the first matching row is read. If its SizeValue fails to parse, TryParse
            // leaves widthValue at 0. With no matching row at all, the canvas page width is used
            // instead.
            rowsh = ((DataTable)binding).Select(string.Format("SizeName='W' and ComboName='{0}'", strWindowsComboName));
            if (rowsh.Length > 0)
                decimal.TryParse(rowsh[0]["SizeValue"].ToString(), out widthValue);
            else
                widthValue = (decimal)(pageSize.Width);
            // Height follows the same rule, falling back to the canvas page height.
            rowsh = ((DataTable)binding).Select(string.Format("SizeName='H' and ComboName='{0}'", strWindowsComboName));
            if (rowsh.Length > 0)
                decimal.TryParse(rowsh[0]["SizeValue"].ToString(), out hightValue);
            else
                hightValue = (decimal)(pageSize.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitDrawWindow_NotifyXmlValueChanged(Object sender, EventArgs e)
        {
            // The report form receives eah before SetReportWindow is called, and only then is it
            // shown as a page dialog.
            frmReport form = new frmReport();

            form.SetXMLDrawViewDataValueWP(eah);
            form.SetReportWindow();
            ShowPageDialog(form);
        }

        /// <summary>
        /// The setter only stores the value. LoadPageParm must run afterwards for the page to load
        /// or clear accordingly.
        /// </summary>
        public long InvoiceNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eah;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                eah = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDoorItemInfo(ref string strBOMParmCode, string strBOMDoorParmValue, string strBOMDoorParmIsVerifyStr)
        {
            // The ComboName here is fixed at "C1" regardless of ead, and missing sizes fall back
            // to 3000 rather than to the canvas size.
            string ComboName = "C1";
            decimal widthValue = 0;
            decimal hightValue = 0;

            DataRow[] rowsh;

            string SealValue = "";
            object binding = dzz.XmlDrawBinding;


            string strX1 = dzz.CbSeal1.Text;
            string strX2 = dzz.CbSeal2.Text;

            if (dzz.gbYKX.Checked)
            {
                SealValue = string.Format("内{0}外{1}", strX1, strX2);
            }
            else
                SealValue = dzz.CbSeal1.Text;
            // Entries are separated by "\r", which is added only when strBOMParmCode already has
            // content, so the first entry gets no leading separator. Starting from an empty code
            // string, strBOMParmCode ends as "Y\rW\rH".
            if (strBOMParmCode != "")
            {
                strBOMParmCode += "\r";
                strBOMDoorParmValue += "\r";
                strBOMDoorParmIsVerifyStr += "\r";
            }
            strBOMParmCode += "Y";
            strBOMDoorParmValue += SealValue;
            strBOMDoorParmIsVerifyStr += "0";

            rowsh = ((DataTable)binding).Select(string.Format("SizeName='W' and ComboName='{0}'", ComboName));
            // A matching row whose SizeValue fails to parse yields 0, while no matching row yields
            // 3000.
            if (rowsh.Length > 0)
                decimal.TryParse(rowsh[0]["SizeValue"].ToString(), out widthValue);
            else
                widthValue = 3000;
            if (strBOMParmCode != "")
            {
                strBOMParmCode += "\r";
                strBOMDoorParmValue += "\r";
                strBOMDoorParmIsVerifyStr += "\r";
            }
            strBOMParmCode += "W";
            // The decimal is appended using its default string conversion, which depends on the
            // current culture.
            strBOMDoorParmValue += widthValue;
            strBOMDoorParmIsVerifyStr += "0";

            rowsh = ((DataTable)binding).Select(string.Format("SizeName='H' and ComboName='{0}'", ComboName));
            if (rowsh.Length > 0)
                decimal.TryParse(rowsh[0]["SizeValue"].ToString(), out hightValue);
            else
                hightValue = 3000;

            if (strBOMParmCode != "")
            {
                strBOMParmCode += "\r";
                strBOMDoorParmValue += "\r";
                strBOMDoorParmIsVerifyStr += "\r";
            }
            strBOMParmCode += "H";
            strBOMDoorParmValue += hightValue;
            strBOMDoorParmIsVerifyStr += "0";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponents()
        {
            // ebg's prompt list shows the NCode and NCodeName columns, and ebe's shows
            // ItemNCodeName. AddDoorParmPanel runs before LoadPageParm loads or clears the page.
            eev(ebg, false);
            ((TSTextBox)ebg).ListColumns.Clear();
            ((TSTextBox)ebg).ListColumns.Add("NCode");
            ((TSTextBox)ebg).ListColumns.Add("NCodeName");
            eev(ebe, false);
            ((TSTextBox)ebe).ListColumns.Clear();
            ((TSTextBox)ebe).ListColumns.Add("ItemNCodeName");
            AddDoorParmPanel(dzy);
            LoadPageParm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TxtProduct_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // DBNull values become 0, and a series of 0 later makes GetDrawValue use the "G1"
                // ComboName. Any exception is reported to the user rather than thrown.
                DataRow row = (DataRow)eex(e);
                ItemNCodeID = row["ItemNCodeID"] != DBNull.Value ? TypeHelper.ObjectToLong(row["ItemNCodeID"]) : 0;
                ead = row["WPDoorStructSeriesID"] != DBNull.Value ? TypeHelper.ObjectToInt(row["WPDoorStructSeriesID"]) : 0;
                UpdateControlView();
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TxtProduct_PromptOpen(object sender, PromptClickEventArgs e)
        {
            try
            {
                // The event is cancelled and a CMNCodePage dialog is opened instead. The chosen
                // product comes back through f_NotifyProductSelected.
                e.Cancel = true;
               
                BaseType.StringDict dic = new BaseType.StringDict();
                dic.Add("_BizObjID", "11107");
                CMNCodePage f = new CMNCodePage(dic);
                f.NotifyProductSelected += new Args.TSCMProductEventHandle(f_NotifyProductSelected);
                ShowPageDialog(f);
                
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void f_NotifyProductSelected(object sender, TSCMProductArgs e)
        {
            try
            {
                // ebe is filled from the selected NCodeID. UpdateControlView then uses the
                // ItemNCodeID field as it currently stands.
                SetPromptText(ebe, e.NCodeID);
                UpdateControlView();
                
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CMSalesOrderX00AllPage_NotifyInvoiceHeaderChanged(object sender, TSCMInvoiceHeaderDetailArgs e)
        {
            try
            {
                // eal and eah are set from the event, then LoadPageParm re-derives eal: it becomes
                // false again if InvoiceNo is 0 or no row is found.
                eal = true;
                eah = e.InvoiceNo;
                LoadPageParm();
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CMSalesOrderX00AllPage_NotifyInvoiceDetailChanged(object sender, EventArgs e)
        {
            try
            {
                // The event is forwarded only when eai has subscribers, which avoids a null
                // invocation.
                if (eai != null)
                {
                    eai(sender, e);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }

        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CMSalesOrderX00AllPage_WPDoorHeaderMenuClick(object sender, EventArgs e)
        {
            try
            {
              // When eal is true the user must confirm. Any answer but Yes returns and leaves the
              // values untouched. When eal is false the page is cleared without asking.
              if (eal == true)
              {
                  if (DialogResult.Yes != ShowMessageConfirm("添加将清除当前值，是否继续"))
                  {
                      
                      return;
                  }
                  eal = false;
              }  
                  ClearPageValue();
           }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        /// <summary>
        /// 单据模式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPageParm()
        {
            // A zero eah means there is no invoice, so the page is cleared. Otherwise the invoice
            // is loaded, and LoadInvoiceInfo may still clear the page if the query returns no
            // rows.
            if (eah == 0)
            {
                eal = false;
                ClearPageValue();
            }
            else
            {
                eal = true;
                LoadInvoiceInfo();
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadInvoiceInfo()
        {
            DataTable tsTable;
            long bomDoorHeaderID;

            // Only the first returned row is used.
            tsTable = (DataTable)efg(Permissions.BillFindByMaster(1105400, "InvoiceNo=" + eah));
            if (tsTable.Rows.Count == 0)
            {
                eal = false;
                ClearPageValue();
                return;
            }
            SetPromptText(ebe, tsTable.Rows[0]["ItemNCodeID"]);
            SetPromptText(ebg, tsTable.Rows[0]["CustomerNCodeID"]);
            SetPromptText(ebf, tsTable.Rows[0]["InvoiceName"]);
            SetPromptText(ebb, TypeHelper.ObjectToInt(tsTable.Rows[0]["InvoiceQty"]));
            SetPromptText(ebd, tsTable.Rows[0]["BillDate"]);
            ItemNCodeID = tsTable.Rows[0]["ItemNCodeID"] != DBNull.Value ? TypeHelper.ObjectToLong(tsTable.Rows[0]["ItemNCodeID"]) : 0;
            InvoiceDetailWPDoorInfoID = tsTable.Rows[0]["InvoiceDetailWPDoorInfoID"] != DBNull.Value ? TypeHelper.ObjectToLong(tsTable.Rows[0]["InvoiceDetailWPDoorInfoID"]) : 0;
            eag = TypeHelper.ObjectToLong(tsTable.Rows[0]["InvoiceDetailID"]);
            ead = tsTable.Rows[0]["WPDoorStructSeriesID"] != DBNull.Value ? TypeHelper.ObjectToInt(tsTable.Rows[0]["WPDoorStructSeriesID"]) : 0;

            // ItemNCodeID and ead are assigned before this check, so when the row's
            // BOMDoorHeaderID differs from eae, UpdateControlView looks up the loaded item. ebj
            // runs after eaf is set, whether or not the view was refreshed.
            bomDoorHeaderID = TypeHelper.ObjectToLong(tsTable.Rows[0]["BOMDoorHeaderID"]);
            if (eae != bomDoorHeaderID)
            {
                UpdateControlView();
            }
            eaf = TypeHelper.ObjectToLong(tsTable.Rows[0]["BOMHeaderID"]);
            ebj();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateControlView()
        {
            string FlagValue;

            // eae takes the first row's BOMDoorHeaderID. If no row matches ItemNCodeID, eae keeps
            // its previous value.
            DataView dv = (DataView)Permissions.BillFindByMaster(49800, "ItemNCodeID = " + ItemNCodeID);

            if (dv.Count > 0)
            {
                eae = TypeHelper.ObjectToLong(dv[0]["BOMDoorHeaderID"]);

            }
            ebj();

            // Editors are only ever enabled here, never disabled. A trimmed ParmCodeContent of
            // "13" enables its text box, while "4" leaves the box as it was. Text boxes without a
            // Tag are skipped.
            foreach (Control item in dzy.ParmEditorCollection)
            {
                if (item is TSTextBox)
                {
                    TSTextBox item1 = (TSTextBox)item;
                    if (item1.Tag == null)
                        continue;

                    FlagValue = (item1.Tag as DataRow)["ParmCodeContent"].ToString().Trim();

                    if (TypeHelper.StringContains(FlagValue, "1"))
                        item1.EnabledEx = true;
                    if (TypeHelper.StringContains(FlagValue, "2"))
                        item1.EnabledEx = true;
                    if (TypeHelper.StringContains(FlagValue, "3"))
                        item1.EnabledEx = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPageValue()
        {
            // ebb resets to 1 and ebd is set from edl(). eah is zeroed, so InvoiceNo reads 0
            // afterwards. eal is not changed here, so callers set it themselves.
            SetPromptText(ebg, (object)null);
            SetPromptText(ebd, edl());
            SetPromptText(ebf, null);
            SetPromptText(ebe, null);
            SetPromptText(ebb, 1);
            SetPromptText(ebc, null);
            SetPromptText(eba, null);
            eah = 0;
            eag = 0;
            eae = 0;
            eaf = 0;
            InvoiceDetailWPDoorInfoID = 0;
            ebj();
        }




    }


}
