/*
 * Loads one window or door record from a sales order into the drawing control ejz and adjusts the
 * parameter text boxes that go with it. Setting InvoiceDetailWPDoorInfoID runs the query, builds
 * name-to-ID maps from the door rows, copies header fields and glass images onto ejz, and then
 * redraws it. The ItemNCodeID setter passes its value on to ejz. The first AddDoorParmPanel
 * overload sorts tagged text boxes by ParmCodeContent, and SetMustInputEditorsState then applies
 * eks to the boxes it collected. The second overload unlocks boxes by ItemAttribRefType.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.CM.ParmModule;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;
using ZalveZa.DoorDesign;


namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单处理
    /// </summary>
    public partial class CMSaleOrder_b : UIPageBase
    {
        public long InvoiceDetailWPDoorInfoID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ekd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The handler is detached before ejz is cleared and refilled, so
                // OnDoorGlassInfoChanged cannot run mid-load. It is reattached after drawing, so
                // repeated sets do not add a second subscription.
                ejz.DoorGlassInfoChanged -= new TSDoorGlassInfoChangedHandler(OnDoorGlassInfoChanged);
                ekd = value;
                ejz.Clear();
                // The query combines ekj with the new ID, and only its first row is read below.
                DataTable parentListSource = QueryItemCodeNWPData(ekj, ekd);
                // The map is emptied on every set, so it holds only the doors of the record just
                // loaded.
                mdicDoorInvoiceDetailID.Clear();
                if (parentListSource != null && parentListSource.Rows.Count > 0)
                {
                    DataRow drWP = parentListSource.Rows[0];
                    DataTable dtDoor = drWP["Door"] as DataTable;
                    ejz.mdicFrameItemNCodeID.Clear();
                    foreach (DataRow dr in dtDoor.Rows)
                    {
                        string strWPDoorName = dr["WPDoorName"].ToString().Trim();
                        // Only door rows whose trimmed name starts with "C" enter the two maps, so
                        // "C1" is kept and "D1" is skipped. The whole dtDoor table is still handed
                        // to DistrictFrameItem further down.
                        if (!strWPDoorName.StartsWith("C"))
                        {
                            continue;
                        }
                        long itemqtyDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);

                        // When names repeat, the first row's InvoiceDetailID wins and later rows
                        // are ignored.
                        if (!mdicDoorInvoiceDetailID.ContainsKey(strWPDoorName))
                        {
                            mdicDoorInvoiceDetailID.Add(strWPDoorName, itemqtyDetailID);
                        }

                        long itemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                        if (!ejz.mdicFrameItemNCodeID.ContainsKey(strWPDoorName))
                        {
                            ejz.mdicFrameItemNCodeID.Add(strWPDoorName, itemNCodeID);
                        }
                    }
                    ejz.WindowHeaderName = drWP["WindowHeaderName"].ToString().Trim();
                    ejz.WindowSerialize = drWP["WindowSerialize"] as byte[];
                    ejz.FixedCount = Convert.ToInt32(drWP["FixedCount"]);
                    ejz.ActivityCount = Convert.ToInt32(drWP["ActivityCount"]);
                    ejz.IsWPDoubleColor = Convert.ToBoolean(drWP["IsWPDoubleColor"]);
                    ejz.WPInnerColorNCodeName = drWP["WPInnerColorNCodeName"].ToString().Trim();
                    ejz.WPOuterColorNCodeName = drWP["WPOuterColorNCodeName"].ToString().Trim();
                    ejz.WPColorNCodeName = drWP["WPColorNCodeName"].ToString().Trim();
                    ejz.IsWPDoubleGlass = Convert.ToBoolean(drWP["IsWPDoubleGlass"]);
                    ejz.WPInnerGlassNCodeID = drWP["WPInnerGlassNCodeID"];
                    ejz.WPOuterGlassNCodeID = drWP["WPOuterGlassNCodeID"];
                    ejz.WPGlassNCodeID = drWP["WPGlassNCodeID"];
                    ejz.GlassDescription = drWP["GlassDescription"].ToString().Trim();
                    ejz.GlassInstallType = drWP["GlassInstallType"];
                    // DBNull is stored as null rather than passed through as DBNull.
                    if (drWP["FittingItemNCodeID"] != DBNull.Value)
                        ejz.FittingItemNCodeID = drWP["FittingItemNCodeID"];
                    else
                    {
                        ejz.FittingItemNCodeID = null;
                    }
                    // When the column is DBNull, GlassSpaceWidth keeps whatever ejz holds after
                    // Clear. A fractional number is rounded by Convert.ToInt32 before widening, so
                    // 12.6 becomes 13.0.
                    if (drWP["GlassSpaceWidth"] != DBNull.Value)
                    {
                        ejz.GlassSpaceWidth = Convert.ToDouble(Convert.ToInt32(drWP["GlassSpaceWidth"]));
                    }
                    ejz.DistrictFrameItem = dtDoor;
                    ejz.District = drWP["District"] as DataTable;
                    // The column is optional. Without it, DistrictFittingItem is not assigned on
                    // this load.
                    if (drWP.Table.Columns.Contains("DistrictFittingItem"))
                    {
                        DataTable dtFittingItem = drWP["DistrictFittingItem"] as DataTable;
                        ejz.DistrictFittingItem = dtFittingItem;
                    }
                    // DBNull.ToString() gives "", so a null ID leaves ItemNCodeID unchanged.
                    // Assigning through the property also updates ejz.WPNCodeID.
                    if (drWP["ItemNCodeID"].ToString() != "")
                    {
                        ItemNCodeID = Convert.ToInt64(drWP["ItemNCodeID"]);
                    }
                }

                // Double glass gives separate indoor and outdoor images from the inner and outer
                // glass IDs. Single glass puts one image on both views. Each entry is overwritten
                // if present and added otherwise.
                if (ejz.IsWPDoubleGlass)
                {
                    Image imageInner = (Image)GetNCodeImage(1008, ejz.WPInnerGlassNCodeID);
                    if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.IndoorView))
                        ejz.DicGlassColorImage[enDrawViewType.IndoorView] = imageInner;
                    else
                        ejz.DicGlassColorImage.Add(enDrawViewType.IndoorView, imageInner);
                    Image imageOut = (Image)GetNCodeImage(1008, ejz.WPOuterGlassNCodeID);
                    if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.OutdoorView))
                        ejz.DicGlassColorImage[enDrawViewType.OutdoorView] = imageOut;
                    else
                        ejz.DicGlassColorImage.Add(enDrawViewType.OutdoorView, imageOut);
                }
                else
                {
                    Image imageGlass = (Image)GetNCodeImage(1008, ejz.WPGlassNCodeID);
                    if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.IndoorView))
                        ejz.DicGlassColorImage[enDrawViewType.IndoorView] = imageGlass;
                    else
                        ejz.DicGlassColorImage.Add(enDrawViewType.IndoorView, imageGlass);
                    if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.OutdoorView))
                        ejz.DicGlassColorImage[enDrawViewType.OutdoorView] = imageGlass;
                    else
                        ejz.DicGlassColorImage.Add(enDrawViewType.OutdoorView, imageGlass);
                }
                // Drawing comes last so it sees every field and image set above.
                ejz.DrawWindow();
                ejz.DoorGlassInfoChanged += new TSDoorGlassInfoChangedHandler(OnDoorGlassInfoChanged);
                if (ejz != null)
                {
                    // IsDraw is read from ejz only after DrawWindow has run.
                    IsDraw = ejz.IsDraw;
                }
            }
        }
        public long ItemNCodeID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eke;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is stored and, when ejz exists, forwarded as its WPNCodeID.
                eke = value;
                if (ejz != null)
                    ejz.WPNCodeID = value;
            }
        }
        public bool IsWPSplit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ekf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ekf = value;
            }
        }
        /// <summary>
        /// 添加门参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDoorParmPanel(Control ctlParm, string strWPDoorName)
        {
            // ekp is rebuilt from scratch on each call. Editors come from eka.DictEditors, not
            // from the passed control.
            ekp.Clear();
            foreach (ITSEditor editor in eka.DictEditors.Values)
            {
                Control mParmCtrl = (Control)editor;
                TSTextBox currentText = mParmCtrl as TSTextBox;
                // Only TSTextBox editors with a Tag are handled, and the Tag is read as a DataRow
                // holding ParmCodeContent.
                if (currentText == null || mParmCtrl.Tag == null)
                {
                    continue;
                }
                string strItemCodeContent = (currentText.Tag as DataRow)["ParmCodeContent"].ToString().Trim();
                switch (strItemCodeContent)
                {
                    case "1":
                    case "2":
                    case "68":
                    case "69":
                    case "70":
                    case "77":
                    case "78":
                    case "79":
                    case "82":
                        // The Contains check keeps each box in ekp only once.
                        if (!ekp.Contains(currentText))
                        {
                            ekp.Add(currentText);
                        }
                        break;
                    case "3":
                    case "71":
                    case "72":
                        // MustInput is only ever set to true here and is never cleared for other
                        // codes.
                        currentText.MustInput = true;
                        break;
                }
            }
            // State is applied after the loop, so every collected box is covered.
            SetMustInputEditorsState();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetMustInputEditorsState()
        {
            // Each collected editor is handed eks through SourceIsEqualIgnoreTypeCheck.
            foreach (ITSEditor edit in ekp)
            {
                edit.SourceIsEqualIgnoreTypeCheck(eks);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDoorParmPanel(Control ctlParm)
        {
            // A null panel is ignored without error.
            if (ctlParm == null)
                return;
            // Only the controls of the first child container are scanned, so a non-null panel
            // needs at least one child.
            foreach (Control mParmCtrl in ctlParm.Controls[0].Controls)
            {
                TSTextBox currentText = mParmCtrl as TSTextBox;
                if (currentText == null || mParmCtrl.Tag == null)
                {
                    continue;
                }
                DataRow dr = currentText.Tag as DataRow;
                // A DBNull reference type counts as 0, which matches no case and leaves the box as
                // it is.
                int refType = dr["ItemAttribRefType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ItemAttribRefType"]);
                switch (refType)
                {
                    case 1:
                    case 2:
                    case 4:
                        // This only unlocks boxes. Boxes with any other reference type keep their
                        // current read-only state.
                        currentText.IsReadOnly = false;
                        break;
                }
            }
        }
    }
}
