/*
 * Drives the application header result grid in two ways. Double-clicking a row opens that
 * application's edit page in a tab, with the page key chosen by the row's ApplicationType. When
 * that page reports dirty data, this grid's query runs again. CreateGridColumn shows or hides ten
 * item-attribute and secondary-UOM columns according to the ApplicationType chosen in the query
 * criteria.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PM.Adapter
{
    public partial class PMApplicationHeader_Result : ItemAttribQueryPage_PermResult
    {
        public PMApplicationHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        // Lost field, declared from its use in CreateGridColumn (the columns it fills on first use).
        private System.Collections.Generic.List<string> lstHeaderQuery = new System.Collections.Generic.List<string>();

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    // Convert.ToInt16 turns a null cell into 0, which matches no branch below, so
                    // sPageKey stays empty and no page opens.
                    int ApplicationType = Convert.ToInt16(grdMain["ApplicationType", e.RowIndex].Value);
                    string sModuleLog;
                    if (PageParms.ContainsKey("_ModuleLog"))
                    {
                        sModuleLog = PageParms["_ModuleLog"];
                    }
                    else
                    {
                        sModuleLog = "";
                    }
                    // The menu code is fixed, so sVPMOMenuCode is never empty and the check below
                    // depends only on sPageKey.
                    int iMenuCode = 39010;
                    string sVPMOMenuCode = iMenuCode.ToString();
                    string sPageKey = "";
                    string sPKeyValue = grdMain["ApplicationNo", e.RowIndex].Value.ToString();
                    // ApplicationType 1, 2 and 3 map to page keys 20102, 20106 and 20108.
                    if (ApplicationType == 1)
                    {
                        sModuleLog += "";
                        sPageKey = "20102";
                    }
                    else if (ApplicationType == 2)
                    {
                        sModuleLog += "";
                        sPageKey = "20106";
                    }
                    else if (ApplicationType == 3)
                    {
                        sModuleLog += "";
                        sPageKey = "20108";
                    }
                    if (sVPMOMenuCode != "" && sPageKey != "")
                    {
                        // After the menu code, the array holds name/value pairs. The page opens in
                        // edit status on the clicked row's ApplicationNo.
                        UIBill iPage = (UIBill)RequestPage.GetPageByURLParams(new string[] { sVPMOMenuCode, "_PageStatus", "_Edit", "_BizObjID", sPageKey, "_ModuleLog", sModuleLog, "_PKeyValue", sPKeyValue, "ApplicationType", ApplicationType.ToString() });
                        // Once the opened page reports changed data, this list re-runs its query
                        // through MyPage_PageDataDirty, so the grid shows the saved state.
                        iPage.PageDataDirty += new EventHandler(MyPage_PageDataDirty);
                        SettingHelper.ShowPage4TabApp(iPage);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void MyPage_PageDataDirty(object sender, EventArgs e)
        {
            this.Presentation.PerformQuery4Refresh();
        }

        /// <summary>
        /// The base runs first so that the grid columns exist before their visibility is changed
        /// here.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);
            string apptype = this.Presentation.AdapterCriteria.GetEditorValue("ApplicationType").ToString();
            // With no ApplicationType selected, the method returns and column visibility stays as
            // the base left it.
            if (string.IsNullOrWhiteSpace(apptype))
            {
                return;
            }
            // The ten names are added only when the list is empty, so later calls reuse the same
            // list without adding duplicates.
            if (lstHeaderQuery == null || lstHeaderQuery.Count() == 0)
            {
                lstHeaderQuery.Add("ItemAttrib1");
                lstHeaderQuery.Add("ItemAttrib2");
                lstHeaderQuery.Add("ItemAttrib3");
                lstHeaderQuery.Add("ItemAttrib4");
                lstHeaderQuery.Add("ItemAttrib5");
                lstHeaderQuery.Add("ItemAttrib6");
                lstHeaderQuery.Add("SndApplyQty");
                lstHeaderQuery.Add("SndUOMRate");
                lstHeaderQuery.Add("UOM");
                lstHeaderQuery.Add("SndUOM");
            }
            foreach (string columnname in lstHeaderQuery)
            {
                TSDataGridViewTextBoxColumn od = this.grdMain.Columns[columnname] as TSDataGridViewTextBoxColumn;
                // Each column starts as visible and is hidden only by the branch for the current
                // type. A later query with another type therefore shows again any columns an
                // earlier type hid.
                bool istpdisplay = true;
                // For type "1", ItemAttrib1, ItemAttrib4, SndApplyQty, SndUOMRate, UOM and SndUOM
                // stay visible.
                if (apptype == "1")
                {
                    switch (columnname)
                    {
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                            istpdisplay = false;
                            break;
                    }
                }
                else if (apptype == "2")
                {
                    if (columnname == "ItemAttrib4")
                    {
                        istpdisplay = false;
                    }
                }
                else if (apptype == "3")
                {
                    // Type "3" leaves only UOM visible. A value other than "1", "2" or "3" shows
                    // all ten columns.
                    switch (columnname)
                    {
                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "SndUOM":
                        case "SndApplyQty":
                        case "SndUOMRate":
                            istpdisplay = false;
                            break;
                    }
                }
                od.Visible = istpdisplay;
            }
        }
    }
}
