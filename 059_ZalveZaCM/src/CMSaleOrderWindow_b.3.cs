/*
 * Loads a saved door sample for an invoice detail into the drawing control dzz, and makes selected
 * parameter text boxes writable. Setting InvoiceDetailWPDoorInfoID does most of the work. It
 * clears dzz and fetches the door info row for eag and the new ID. It then records the IDs of
 * parts named C in two dictionaries and pushes the row's shape, color, glass, fitting and plan
 * values into dzz. SampleColorAndGlassChanged is detached from dzz for the whole reload and
 * attached again at the end. ItemNCodeID keeps its field and dzz's item ID in step, and
 * AddDoorParmPanel unlocks text boxes by the ref type in their tagged row.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ValsaRio.Enterprise.Server;
using ZalveZa.BD;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.SLDBAction;
using ZalveZa.WP;
using ZalveZa.PageCommon;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;

namespace ZalveZa.CM
{
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        public long InvoiceDetailWPDoorInfoID
        {
            get { return eaa; }
            set
            {
                long lInvoiceDetailID = 0;
                DataTable dtDoorInfo = null;
                DataTable dtWindow = null;
                // The handler is removed before anything is loaded and added back only as the
                // setter's last step, so dzz is refilled with the handler detached, and each
                // removal is paired with one add.
                dzz.RemoveDoorInfoAttribChanged(new TSDoorGlassInfoChangedHandler(SampleColorAndGlassChanged));
                eaa = value;
                //设置门样板
                dzz.RemoveDoorWindow();
                dtDoorInfo = GetInvoiceDetailWPDoorInfo(eag, eaa);
                // This dictionary is cleared on every set, even when no row comes back, but
                // dzz.mdicFrameItemNCodeID is cleared only when a row is found, so with no data it
                // keeps the previous door's entries.
                mdicDoorInvoiceDetailID.Clear();
                if (dtDoorInfo != null && dtDoorInfo.Rows.Count > 0)
                {
                    // Only the first returned row is used, and its Door column holds a nested
                    // table of part rows.
                    DataRow drWindow = dtDoorInfo.Rows[0];
                    dtWindow = drWindow["Door"] as DataTable;
                    dzz.mdicFrameItemNCodeID.Clear();
                    foreach (DataRow d in dtWindow.Rows)
                    {
                        string sDoorType = d["WPDoorName"].ToString().Trim();
                        // Only parts named C pass, so each dictionary ends with at most one entry,
                        // keyed C, holding the first matching row's values; for example, rows C
                        // with InvoiceDetailID 10 and then C with 11 store 10.
                        if (!sDoorType.Equals("C"))
                        {
                            continue;
                        }
                        lInvoiceDetailID = Toolkit.ToLong(d["InvoiceDetailID"]);
                        //检测门的部件类型，重复的只赋值第一个ID，这样便于删除，为以后扩展性
                        if (!mdicDoorInvoiceDetailID.ContainsKey(sDoorType))
                        {
                            //门的ID
                            mdicDoorInvoiceDetailID.Add(sDoorType, lInvoiceDetailID);
                        }
                        long lNCodeID = Toolkit.ToLong(d["ItemNCodeID"]);
                        if (dzz.mdicFrameItemNCodeID.ContainsKey(sDoorType))
                        {
                            continue;
                        }
                        dzz.mdicFrameItemNCodeID.Add(sDoorType, lNCodeID);
                    }
                    //外形数据
                    dzz.SetWindowHeaderNameInit(drWindow["WindowHeaderName"].ToString().Trim());
                    dzz.SetSplitManTypeMethod(drWindow["WindowSerialize"] as byte[]);
                    //重绘单元数量
                    dzz.SetWindowFixedCount(Toolkit.ToInteger(drWindow["FixedCount"]));
                    dzz.SetWindowActivityCount(Toolkit.ToInteger(drWindow["ActivityCount"]));
                    dzz.SetDoorCannelAsGlassOutLine(Toolkit.ToBoolean(drWindow["IsWPDoubleColor"]));
                    this.dzz.SetSampleInnerColorNCodeNameInit(drWindow["WPInnerColorNCodeName"].ToString().Trim());
                    //设置外形颜色
                    this.dzz.SetSampleOutColorNCodeNameInit(drWindow["WPOuterColorNCodeName"].ToString().Trim());
                    //设置颜色
                    this.dzz.SetSampleColorNCodeNameInit(drWindow["WPColorNCodeName"].ToString().Trim());
                    dzz.SetDoubleGlass(Toolkit.ToBoolean(drWindow["IsWPDoubleGlass"]));
                    this.dzz.SetSampleInnerGlassNCodeIDInit(drWindow["WPInnerGlassNCodeID"]);
                    dzz.SetDoorOuterGlassInit(drWindow["WPOuterGlassNCodeID"]);
                    this.dzz.SetSampleGlassNCodeIDInit(drWindow["WPGlassNCodeID"]);
                    dzz.SetFillterRegionColor(drWindow["GlassDescription"].ToString().Trim());
                    dzz.SetSameSplitModel(drWindow["GlassInstallType"]);
                    //门洞紧固件
                    if (drWindow["FittingItemNCodeID"] == DBNull.Value)
                    {
                        dzz.SetFittingItemNCodeIDInit(null);
                    }
                    else
                    {
                        dzz.SetFittingItemNCodeIDInit(drWindow["FittingItemNCodeID"]);
                    }
                    //设置玻璃布局
                    if (drWindow["GlassSpaceWidth"] != DBNull.Value)
                    {
                        // The gap width is converted straight to decimal, so any fraction is
                        // kept.
                        dzz.SetGlassSpaceWidth(Convert.ToDecimal(drWindow["GlassSpaceWidth"]));
                    }
                    // The part table handed over is the whole nested Door table, including rows
                    // not named C that the loop skipped.
                    dzz.SetDoorPartTableInit(dtWindow);
                    DataTable dtDistrict = drWindow["District"] as DataTable;
                    this.dzz.SetDoorInfoControlPlanInit(dtDistrict);
                    // DistrictFittingItem is optional: it is read only when the returned table has
                    // that column, otherwise SetSampleGlassPlan is not called at all.
                    if (drWindow.Table.Columns.Contains("DistrictFittingItem"))
                    {
                        DataTable dtFittingItem = drWindow["DistrictFittingItem"] as DataTable;
                        this.dzz.SetSampleGlassPlan(dtFittingItem);
                    }
                    // DBNull converts to an empty string, so a null ItemNCodeID leaves both the
                    // property and dzz's item ID as they were.
                    if (drWindow["ItemNCodeID"].ToString() != "")
                    {
                        ItemNCodeID = Toolkit.ToLong(drWindow["ItemNCodeID"]);
                    }
                }
                // This runs after every Init setter above, matching the removal at the start of
                // the setter.
                dzz.AddDoorInfoAttribChanged(new TSDoorGlassInfoChangedHandler(SampleColorAndGlassChanged));
            }
        }
        public long ItemNCodeID
        {
            get
            {
                return eab;
            }
            set
            {
                // Storing the value and calling dzz.SetItemID together keeps the field and the
                // drawing control on the same item, including when the door info load sets it.
                eab = value;
                dzz.SetItemID(value);
            }
        }

        /// <summary>
        /// A plain flag over eac; setting it triggers nothing in this code.
        /// </summary>
        public bool IsWPSplit
        {
            get
            {
                return eac;
            }

            set
            {
                eac = value;
            }
        }

        public void AddDoorParmPanel(Control ctlParm)
        {
            if (ctlParm != null)
            {
                // Only TSTextBox controls with a Tag are touched, and the Tag is read as the
                // DataRow describing that parameter.
                foreach (Control ctl in ctlParm.GetAllControlByControl(0))
                {
                    if (ctl is TSTextBox)
                    {
                        if (ctl.Tag == null)
                        {
                            continue;
                        }
                        TSTextBox txtBox = (TSTextBox)ctl;
                        DataRow dr = txtBox.Tag as DataRow;
                        // A null ItemAttribRefType counts as 0, which matches no case below.
                        int iRefType = 0;
                        if (dr["ItemAttribRefType"] != DBNull.Value)
                        {
                            iRefType = Toolkit.ToInteger(dr["ItemAttribRefType"]);
                        }
                        // Ref types 1, 2 and 4 unlock the box, while any other value leaves
                        // ReadOnly as it was, since nothing here sets it back to true.
                        switch (iRefType)
                        {
                            case 1:
                                txtBox.ReadOnly = false;
                                break;
                            case 2:
                                txtBox.ReadOnly = false;
                                break;
                            case 4:
                                //启用方法属性
                                txtBox.ReadOnly = false;
                                break;
                        }
                    }
                }
            }
        }
    }
}
