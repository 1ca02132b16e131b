/*
 * Loads and edits one line of a sales bill, in one of two layouts chosen by ekm. InitControl fills
 * the container eln with either the panel elo (ekm is 0) or a new drawing window ejz (any other
 * ekm), each only when the matching ApplicationPermission flag is set. LoadPageParm then either
 * clears the form or reads the bill row for eki through SetControlValues. Both paths end in
 * SetParmPanel, which rebuilds eka from the shared IDs eki, ekj, ekh and ekk. SetParmPanel
 * attaches eka to ejz only while ejz sits in eln, so the layout InitControl leaves behind decides
 * where the panel goes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.CM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;

namespace ZalveZa.CM
{
    /// <summary>
    /// 销售单的开/订单
    /// </summary>
    public partial class CMSaleOrder_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSDrawWindowCal ejz;
        /// <summary>
        /// SetParmPanel replaces this on every call, and NullFormValue clears it only when ejz
        /// exists.
        /// </summary>
        private TSBillParmPanelEx eka;
        #region 页面事件重载

        /// <summary>
        /// 设置参数面板
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetParmPanel()
        {
            // The old panel leaves eln before a new one is built, so repeated calls do not stack
            // panels; a panel that was attached to ejz is not in eln and is not removed here.
            if (eka != null && eln.Controls.Contains(eka))
                eln.Controls.Remove(eka);

            if (ejz != null)
            {
                ResetDrawWindow(ejz);
                AddDoorInfoChanged(ejz, new TSDoorInfoChangedHandler(OnDoorInfoChanged));
            }

            // The panel receives the current IDs as strings; right after NullFormValue every entry
            // is "0".
            StringDict dictEditors = new StringDict();
            dictEditors.Add("BOMDoorHeaderID", ekh.ToString());
            dictEditors.Add("_PKeyValue", ekj.ToString());
            dictEditors.Add("BOMHeaderID", ekk.ToString());
            dictEditors.Add("InvoiceNo", eki.ToString());

            eka = new TSBillParmPanelEx(dictEditors);
            SetParmPanelText(eka, "");
            BindParmPanel(eka, true);
            eka.Dock = DockStyle.Fill;

            // When ejz fills eln, the panel is attached to the drawing window; otherwise it fills
            // eln itself.
            if (eln.Controls.Contains(ejz))
                AttachParmPanel(ejz, eka);
            else
                eln.Controls.Add(eka);

            InitParmPanel(eka);
            LoadParmPanel(eka);

            // ekj is above 0 only after SetControlValues has read an InvoiceDetailID, so a loaded
            // line is shown for editing while a new or cleared bill gets an empty, read-only
            // panel.
            if (ekj > 0)
            {
                RefreshParmPanel(eka);
                ApplyParmPanel(eka);
            }
            else
            {
                ClearParmPanel(eka);
                RefreshParmPanel(eka);
                SetEditReadOnly(eka, true);
            }

            RefreshPageState();
            // Runs after the page state refresh, against the editors eka has just created.
            SetEditor((DataTable)GetAvailableDataTable(ekr), eka.DictEditors, "");
        }

        /// <summary>
        /// 加载页面参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadPageParm()
        {
            // An eki of 0 means there is no bill to load, and ekl records whether bill values are
            // on screen.
            if (eki == 0)
            {
                ekl = false;
                NullFormValue();
            }
            else
            {
                ekl = true;
                SetControlValues();
            }
        }

        /// <summary>
        /// 根据单据加载控件的值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetControlValues()
        {
            SetPrinterInvoice(ekc, eki);
            // Only the first row returned for InvoiceNo equal to eki is used.
            DataTable table = (DataTable)QueryData(BuildQuery(1105400, "InvoiceNo=" + eki));
            // With no matching row the page falls back to the cleared state, and NullFormValue
            // also resets eki to 0.
            if (table.Rows.Count == 0)
            {
                ekl = false;
                NullFormValue();
                return;
            }

            DataRow row = table.Rows[0];
            SetEditorValue(elz, row["ItemNCodeID"]);
            SetEditorValue(emb, row["CustomerNCodeID"]);
            SetEditorValue(ema, row["InvoiceName"]);
            // Convert.ToInt32 and Convert.ToInt64 throw on DBNull, so InvoiceQty, InvoiceDetailID,
            // BOMDoorHeaderID and BOMHeaderID must hold values in the row.
            SetEditorValue(elw, Convert.ToInt32(row["InvoiceQty"]));
            SetEditorValue(ely, row["BillDate"]);
            SetEditorValue(elv, row["DescriptionLong"]);
            SetEditorText(emf, row["BillPrice"].ToString());
            ekj = Convert.ToInt64(row["InvoiceDetailID"]);

            if (ekm != 0)
            {
                // In drawing-window mode, missing door IDs become 0 instead of throwing.
                ItemNCodeID = row["ItemNCodeID"] != DBNull.Value ? Convert.ToInt64(row["ItemNCodeID"]) : 0;
                InvoiceDetailWPDoorInfoID = row["InvoiceDetailWPDoorInfoID"] != DBNull.Value ? Convert.ToInt64(row["InvoiceDetailWPDoorInfoID"]) : 0;
                ekg = row["WPDoorStructSeriesID"] != DBNull.Value ? Convert.ToInt32(row["WPDoorStructSeriesID"]) : 0;
            }

            long doorHeaderID = Convert.ToInt64(row["BOMDoorHeaderID"]);
            // The door header is reloaded only when the row points to a different one than ekh.
            if (ekh != doorHeaderID)
                ReloadDoorHeader();

            // ekj and ekk are set before SetParmPanel because both are passed into the panel's
            // editor dictionary.
            ekk = Convert.ToInt64(row["BOMHeaderID"]);
            SetParmPanel();

            // From here on, only the picture panel elg is filled, and only when ekm is 0.
            if (ekm != 0)
                return;

            string imagePath;
            byte[] imageData;

            ResetPicturePanel(elg);
            // DBNull is mapped to 0 before conversion, and 0 skips the block, leaving elg in its
            // reset state.
            long glassStyleID = Convert.ToInt64(row["GlassStyleID"] == DBNull.Value ? 0 : row["GlassStyleID"]);
            if (glassStyleID != 0)
            {
                SetGlassStyleID(elg, glassStyleID);
                SetGlassStyleValue(elg, row["GlassStyleValue"].ToString());
                // Image sources are tried in order: stored bytes, then a non-empty path, then the
                // empty image.
                GetAccessoryDataFromID(glassStyleID, "1", out imagePath, out imageData);
                if (imageData != null)
                    SetGlassImage(elg, BytesToImage(imageData));
                else if (imagePath != "")
                    SetGlassImage(elg, LoadImage(imagePath));
                else
                    SetGlassImage(elg, GetEmptyImage());
                SetGlassLabel(elg, GetGlassName(elg).ToString());
            }

            // Same lookup and fallback order as the glass style, for the put mode.
            long putModeID = Convert.ToInt64(row["PutModeID"] == DBNull.Value ? 0 : row["PutModeID"]);
            if (putModeID != 0)
            {
                SetPutModeID(elg, putModeID);
                SetPutModeValue(elg, row["PutModeValue"].ToString());
                GetAccessoryDataFromID(putModeID, "1", out imagePath, out imageData);
                if (imageData != null)
                    SetPutModeImage(elg, BytesToImage(imageData));
                else if (imagePath != "")
                    SetPutModeImage(elg, LoadImage(imagePath));
                else
                    SetPutModeImage(elg, GetEmptyImage());
                SetPutModeLabel(elg, GetPutModeName(elg).ToString());
            }

            // Same lookup and fallback order again, for the open mode.
            long openModeID = Convert.ToInt64(row["OpenModeID"] == DBNull.Value ? 0 : row["OpenModeID"]);
            if (openModeID != 0)
            {
                SetOpenModeID(elg, openModeID);
                SetOpenModeValue(elg, row["OpenModeValue"].ToString());
                GetAccessoryDataFromID(openModeID, "1", out imagePath, out imageData);
                if (imageData != null)
                    SetOpenModeImage(elg, BytesToImage(imageData));
                else if (imagePath != "")
                    SetOpenModeImage(elg, LoadImage(imagePath));
                else
                    SetOpenModeImage(elg, GetEmptyImage());
                SetOpenModeLabel(elg, GetOpenModeName(elg).ToString());
            }
        }

        /// <summary>
        /// 清空前端的值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NullFormValue() 
        {
            // Handlers are detached so that the resets below do not fire OnPriceValueChanged or
            // OnEditorValueChanged; they are reattached once the values are in place.
            RemoveValueChanged(emf, new EventHandler(OnPriceValueChanged));
            RemoveValueChanged(eme, new EventHandler(OnEditorValueChanged));
            SetEditorValue(emb, null);
            // A new bill defaults to the server's current time and a quantity of 1.
            SetEditorValue(ely, GetServerDateTime());
            SetEditorValue(ema, null);
            SetEditorValue(elz, null);
            SetEditorValue(elw, 1);
            SetEditorValue(elx, null);
            SetEditorValue(elv, null);
            SetEditorValue(emf, null);
            SetEditorValue(emd, null);
            AddValueChanged(emf, new EventHandler(OnPriceValueChanged));
            AddValueChanged(eme, new EventHandler(OnEditorValueChanged));
            elq.Image = GetEmptyImage();

            // The IDs are zeroed before SetParmPanel, so the panel is rebuilt with "0" keys and
            // takes the read-only branch.
            eki = 0;
            ekj = 0;
            ekh = 0;
            ekk = 0;

            // Drawing-window state is cleared only when ejz was created by SetDrawWindowCal.
            if (ejz != null)
            {
                InvoiceDetailWPDoorInfoID = 0;
                SetDrawWindowDoorID(ejz, 0);
                ClearDrawWindow(ejz);
                ClearParmPanel(eka);
            }

            SetParmPanel();
        }
        #endregion

        #region 控件重载
        /// <summary>
        /// 按门/玻璃模式初始化控件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitControl()
        {
            // The old drawing window is disposed and ejz set to null, so later calls treat the
            // page as having no drawing window until SetDrawWindowCal runs again.
            if (ejz != null && eln.Controls.Contains(ejz))
            {
                eln.Controls.Remove(ejz);
                ejz.Dispose();
                ejz = null;
            }
            // Removes any remaining children, including elo and eka.
            eln.Controls.Clear();
            // If the required permission flag is missing, eln is left empty.
            if (ekm == 0)
            {
                if (ApplicationPermission.App_CMDoor)
                    SetGroupGridPanel();
            }
            else if (ApplicationPermission.App_CMGlass)
            {
                SetDrawWindowCal();
            }
        }

        /// <summary>
        /// 设置绘图窗口的位置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDrawWindowCal()
        {
            // A fresh window is created on each call, with options from ekw and a handler for door
            // glass changes.
            ejz = new TSDrawWindowCal();
            eln.Controls.Add(ejz);
            ejz.Dock = DockStyle.Fill;
            ShowDrawWindowCal(ejz, true);
            SetDrawWindowOption(ejz, ekw);
            AddDoorGlassInfoChanged(ejz, new TSDoorGlassInfoChangedHandler(OnDoorGlassInfoChanged));
        }

        /// <summary>
        /// 添加门型面板
        /// </summary>
        private void SetGroupGridPanel()
        {
            // The same elo instance is added back each time, after InitControl has cleared eln.
            eln.Controls.Add(elo);
        }
        #endregion
    }
}
