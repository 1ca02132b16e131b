/*
 * Event handlers for the editors and check boxes built for each parameter row of the panel. Each
 * handler reads the DataRow bound to its sender through GetTSSource and then filters a popup list,
 * collects price add/minus values, toggles parameter visibility, opens a movable selection panel,
 * applies page defaults, or gathers width and height values for the trh event. Selections made in
 * the movable panel come back through pvList_PopReturnParmValue, which stores the chosen table in
 * tsv by parameter ID, so the next opening for the same ID preselects it. Every handler except
 * pvList_PopReturnParmValue catches its exceptions and reports them through ShowExceptionMessage.
 */
using System;
using System.Collections.Generic;
using ZalveZa.UIControl;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Fills the sender's popup list with the DataView for its code, filtered by a row filter
        /// cached in tsw under the key "header ID,parameter ID". For example, BOMDoorHeaderID 12
        /// and BOMDoorParmID 5 give the key "12,5".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_GetData(object sender, EventArgs e)
        {
            DataRow drv = null;
            long lHardwareGUID;
            int iMovePaneNCode;
            string sHardwareName;
            string editorKey = "";
            DataView dvShowList;

            try
            {
                ITSEditorNew editor = (ITSEditorNew)sender;
                drv = editor.GetTSSource() as DataRow;

                // A sender with no bound DataRow gets no data source.
                if (drv == null)
                {
                    return;
                }
                
                lHardwareGUID = Convert.ToInt64(drv["BOMDoorParmID"]);
                long lGlassMaterialGUID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                iMovePaneNCode = GetMovePanelNCode(editor);
                editorKey = "";
                sHardwareName = lGlassMaterialGUID.ToString() + "," + lHardwareGUID.ToString();

                // On a cache miss, ShowMovePanleJG is called with the sender and is expected to
                // fill tsw. If the key is still absent, editorKey stays empty and the list is not
                // filtered.
                if (tsw.ContainsKey(sHardwareName))
                {
                    editorKey = tsw[sHardwareName];
                }
                else
                {
                    // 填充指定结构的常用配件
                    ShowMovePanleJG(sender);

                    if (tsw.ContainsKey(sHardwareName))
                    {
                        editorKey = tsw[sHardwareName];
                    }
                }

                // Views cached per code are reused. On a miss, GetNCodePopListData builds one, and
                // this method does not add it to the cache.
                if (mdicNCodeClassAndNCode.ContainsKey(iMovePaneNCode))
                {
                    dvShowList = mdicNCodeClassAndNCode[iMovePaneNCode];
                }
                else
                {
                    dvShowList = GetNCodePopListData(iMovePaneNCode);
                }

                // The filter is set on the view that may be cached, so it stays on that view.
                // ToTable copies only the filtered rows, and the editor gets a new DataView over
                // that copy instead of the shared view.
                dvShowList.RowFilter = editorKey;
                editor.SetDataSource(new DataView(dvShowList.ToTable()));
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Acts only when the changed editor's ParmCodeContent is 138 to 141. It then rescans every
        /// TSEditor in tsm and puts the name and value for codes 138, 139, 140 and 141 into slots 1
        /// to 4 of the event args. Slot 5 is always sent empty. If several editors share a code,
        /// the last one in control order wins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataRow drParmValue = ((ITSEditorNew)sender).GetTSSource() as DataRow;
                // A DBNull code counts as 0, which is outside the range, so nothing is raised.
                int iCodeContent = drParmValue["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drParmValue["ParmCodeContent"]);

                if (iCodeContent >= 138 && iCodeContent <= 141)
                {
                    string sAddMinusValue1 = "";
                    string sAddMinusValue2 = "";
                    string sAddMinusValue3 = "";
                    string sAddMinusValue4 = "";
                    string sAddMinusValue5 = "";
                    string sAddMinusName1 = "";
                    string sAddMinusName2 = "";
                    string sAddMinusName3 = "";
                    string sAddMinusName4 = "";
                    string sAddMinusName5 = "";

                    foreach (Control cItem in tsm.Controls)
                    {
                        // Only TSEditor controls are read; other children of tsm are skipped.
                        if (!(cItem is TSEditor))
                        {
                            continue;
                        }
                        TSEditor editor = (TSEditor)cItem;
                        drParmValue = editor.GetTSSource() as DataRow;

                        int iParmCodeContent = drParmValue["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drParmValue["ParmCodeContent"].ToString().Trim());
                        if (iParmCodeContent == 138)
                        {
                            sAddMinusName1 = drParmValue["BOMParmName"].ToString().Trim();
                            sAddMinusValue1 = editor.GetValue().ToString();
                        }

                        if (iParmCodeContent == 139)
                        {
                            sAddMinusName2 = drParmValue["BOMParmName"].ToString().Trim();
                            sAddMinusValue2 = editor.GetValue().ToString();
                        }

                        if (iParmCodeContent == 140)
                        {
                            sAddMinusName3 = drParmValue["BOMParmName"].ToString().Trim();
                            sAddMinusValue3 = editor.GetValue().ToString();
                        }

                        if (iParmCodeContent == 141)
                        {
                            sAddMinusName4 = drParmValue["BOMParmName"].ToString().Trim();
                            sAddMinusValue4 = editor.GetValue().ToString();
                        }
                    }

                    ParamAddPriceValueEventArgs args = new ParamAddPriceValueEventArgs();

                    args.ParmDoorPriceAddMinusValue1 = sAddMinusValue1;
                    args.ParmDoorPriceAddMinusValue2 = sAddMinusValue2;
                    args.ParmDoorPriceAddMinusValue3 = sAddMinusValue3;
                    args.ParmDoorPriceAddMinusValue4 = sAddMinusValue4;
                    args.ParmDoorPriceAddMinusValue5 = sAddMinusValue5;

                    args.ParmDoorPriceAddMinusName1 = sAddMinusName1;
                    args.ParmDoorPriceAddMinusName2 = sAddMinusName2;
                    args.ParmDoorPriceAddMinusName3 = sAddMinusName3;
                    args.ParmDoorPriceAddMinusName4 = sAddMinusName4;
                    args.ParmDoorPriceAddMinusName5 = sAddMinusName5;
                    // The panel itself is passed as the source and the editor that changed as the
                    // second argument.
                    OnParmAddPriceValueChanged(this, sender, args);
                }
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }

        }

        /// <summary>
        /// Passes the check box row's ParmCodeContent (DBNull becomes 0) and the checked state to
        /// SetParmShowFlag. The variable iItemBOMDoorParmID holds ParmCodeContent, not
        /// BOMDoorParmID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_CheckClick(object sender, EventArgs e)
        {
            try
            {
                TSCheckBox chkBox = (TSCheckBox)sender;

                DataRow dr = chkBox.GetTSSource() as DataRow;
                int iItemBOMDoorParmID;
                if (dr["ParmCodeContent"] == DBNull.Value)
                {
                    iItemBOMDoorParmID = 0;
                }
                else
                {
                    iItemBOMDoorParmID = Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim());
                }
                int iItemParmCodeContent = iItemBOMDoorParmID;
                SetParmShowFlag(iItemParmCodeContent, chkBox.Checked);
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Codes 75, 76 and 77 open the shared movable panel with a fresh InvoiceParmValueList for
        /// Fitting, Material or Glass items. Any other code opens nothing, but the prompt is still
        /// cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_PromptClick(object sender, PromptClickEventArgs e)
        {
            DataRow drv = null;
            int iMovePaneNCode;
            int iBOMDoorParmID;
            string sParmCode;
            long lGlassMaterialGUID;
            ItemMaterialType itmType;
            InvoiceParmValueList pvList;
            Point pt;

            try
            {
                ITSEditorNew editor = (ITSEditorNew)sender;
                drv = editor.GetTSSource() as DataRow;

                if (drv["ParmCodeContent"] == DBNull.Value)
                {
                    iMovePaneNCode = 0;
                }
                else
                {
                    iMovePaneNCode = Convert.ToInt32(drv["ParmCodeContent"].ToString().Trim());
                }

                if (drv["BOMDoorParmID"] == DBNull.Value)
                {
                    iBOMDoorParmID = 0;
                }
                else
                {
                    iBOMDoorParmID = int.Parse(drv["BOMDoorParmID"].ToString().Trim());
                }

                // The header ID is 0 when the key is missing or its value is empty.
                if (mPageParam.ContainsKey("BOMHeaderID") && !string.IsNullOrEmpty(mPageParam["BOMHeaderID"]))
                {
                    lGlassMaterialGUID = Convert.ToInt64(mPageParam["BOMHeaderID"]);
                }
                else
                {
                    lGlassMaterialGUID = 0;
                }

                sParmCode = drv["BOMParmCode"].ToString().Trim();
                itmType = ItemMaterialType.None;

                if (iMovePaneNCode == 75)
                {
                    itmType = ItemMaterialType.Fitting;
                }
                else if (iMovePaneNCode == 76)
                {
                    itmType = ItemMaterialType.Material;
                }
                else if (iMovePaneNCode == 77)
                {
                    itmType = ItemMaterialType.Glass;
                }

                if (itmType != ItemMaterialType.None)
                {
                    // The movable panel is created once, at 460 by 296, and reused on later
                    // clicks.
                    if (mMPFitting == null)
                    {
                        mMPFitting = new TSMovePanel();
                        mMPFitting.Size = new System.Drawing.Size(460, 296);

                        // 移动面板填充
                        if (mPageParam.ContainsKey("BOMHeaderID"))
                        {
                            // Whether the panel goes four levels up or two depends only on the key
                            // being present, whatever its value. The depth must match the actual
                            // control tree, or Parent is null and the catch reports the error.
                            this.Parent.Parent.Parent.Parent.Controls.Add(mMPFitting);
                        }
                        else
                        {
                            this.Parent.Parent.Controls.Add(mMPFitting);
                        }
                    }
                    else if (mMPFitting.Controls.ContainsKey("pvList"))
                    {
                        Control oldList = mMPFitting.Controls["pvList"];
                        mMPFitting.Controls.RemoveByKey("pvList");
                        oldList.Dispose();
                    }

                    // 配件对象
                    pvList = new InvoiceParmValueList(iBOMDoorParmID, lGlassMaterialGUID.ToString(), itmType);
                    pvList.Name = "pvList";

                    // A table returned earlier for this parameter ID is preselected in the new
                    // list.
                    if (tsv.ContainsKey(iBOMDoorParmID))
                    {
                        pvList.SetSelectedTable(tsv[iBOMDoorParmID]);
                    }

                    // The code is prefixed, so BOMParmCode "A3" becomes "ParmCodeA3".
                    pvList.SetParmCode("ParmCode" + sParmCode);
                    pvList.Dock = DockStyle.Fill;
                    mMPFitting.Controls.Add(pvList);
                    // The list is added to the panel and given a reference to it before
                    // InitInvoiceParmValueList. The return handler is attached before
                    // LoadParmValueList runs.
                    pvList.mMovePanl = mMPFitting;
                    pvList.InitInvoiceParmValueList();
                    pvList.PopReturnParmValueEvent += new InvoiceParmValueList.PopReturnParmValue(pvList_PopReturnParmValue);
                    pvList.LoadParmValueList();

                    editor.CommitCheckValueChanged();

                    // The panel is first placed at the editor's bottom-right corner in screen
                    // coordinates.
                    pt = editor.PointToScreen(new Point(editor.Width, editor.Height));

                    // If it would pass the right edge of the primary working area, its X is pulled
                    // back so its right edge sits 50 px inside. With a width of 1920 and a panel
                    // of 460, X becomes 1410.
                    if (pt.X + mMPFitting.Width > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        pt.X = Screen.PrimaryScreen.WorkingArea.Width - mMPFitting.Width - 50;
                    }

                    // If it would pass the bottom, it is moved above the editor. With an editor
                    // bottom at 900 and a height of 24, Y becomes 900 − 296 − 24 = 580, so the
                    // panel ends at the editor's top.
                    if (pt.Y + mMPFitting.Height > Screen.PrimaryScreen.WorkingArea.Height)
                    {
                        pt.Y = pt.Y - mMPFitting.Height - editor.Height;
                    }

                    // Location is relative to the parent, so the screen point is converted into
                    // the parent's client coordinates.
                    mMPFitting.Location = mMPFitting.Parent.PointToClient(pt);
                    mMPFitting.BringToFront();
                }

                // Cancelled for every code, including those that open no panel. An exception
                // before this line leaves the prompt uncancelled.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// A non-null DTSelect replaces the stored table for the parameter ID. A null DTSelect with
        /// bIsDelete removes it, and a null DTSelect without bIsDelete leaves tsv unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pvList_PopReturnParmValue(object sender, PopReturnParmValueArgs e)
        {
            Control cOwner;

            cOwner = sender as Control;

            if (e.DTSelect != null)
            {
                if (tsv.ContainsKey(e.miBOMDoorParmID))
                {
                    tsv.Remove(e.miBOMDoorParmID);
                }

                tsv.Add(e.miBOMDoorParmID, e.DTSelect);
            }
            else if (e.bIsDelete)
            {
                if (tsv.ContainsKey(e.miBOMDoorParmID))
                {
                    tsv.Remove(e.miBOMDoorParmID);
                }
            }

            // The display control in trn is keyed by the sender's bound source as a string. It
            // shows the row count, for example "已设置3行" for 3 rows, or empty text when DTSelect is
            // null, even if the stored table was kept.
            if (trn.ContainsKey(cOwner.GetTSSource().ToString()))
            {
                trn[cOwner.GetTSSource().ToString()].SetDisplayText(e.DTSelect == null ? "" : "已设置" + e.DTSelect.Rows.Count.ToString() + "行");
            }
        }

        /// <summary>
        /// Passes the trimmed BOMParmCode of the editor's row to SetPageDefault.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_Default(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = ((ITSEditorNew)sender).GetTSSource() as DataRow;
                string sContent = dr["BOMParmCode"].ToString().Trim();

                SetPageDefault(sContent);
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Runs only for editors whose code is W or H, in any case. It collects the numeric width
        /// and height values of the page and raises trh with them, the code to use, and the values
        /// of parameters whose class codes are 3 and 15.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Editor_CapPriceSofaProcessing(object sender, EventArgs e)
        {
            string sCurrentCode = "";
            string sClassCode = "";
            string sValue = "";
            decimal idecValue = 0;

            try
            {
                ITSEditorNew editor = sender as ITSEditorNew;
                DataRow drParmValue = editor.GetTSSource() as DataRow;

                sCurrentCode = drParmValue["BOMParmCode"].ToString().Trim();

                string sNeedParmCode = sCurrentCode;

                // 转移图档里的宽高代码
                if (sCurrentCode == "H")
                {
                    sNeedParmCode = "W";
                }

                if (!(sCurrentCode.ToUpper() == "W" || sCurrentCode.ToUpper() == "H"))
                {
                    return;
                }

                DataTable dtParmValue;
                // 得到结构表中各参数显示和是否可操作的值
                GetParmValueTable(out dtParmValue);

                string sCode15Value = "";
                string sCode3Value = "";
                Dictionary<string, string> dicSetValue = new Dictionary<string, string>();

                foreach (DataRow drItemValue in dtParmValue.Rows)
                {
                    sCurrentCode = drItemValue["BOMParmCode"].ToString().Trim();

                    sValue = drItemValue["BOMParmValue"].ToString().Trim();

                    sClassCode = drItemValue["ParmCodeContent"].ToString().Trim();

                    string sUpperCode = sCurrentCode.ToUpper();

                    // W, W1 to W15, H and H1 to H15, matched in any case, are collected only when
                    // their value parses as a decimal. Values are stored whole, so "1200.6" is
                    // stored as "1201".
                    if (((sUpperCode == "W")
                        || (sUpperCode == "W1")
                        || (sUpperCode == "W2")
                        || (sUpperCode == "W3")
                        || (sUpperCode == "W4")
                        || (sUpperCode == "W5")
                        || (sUpperCode == "W6")
                        || (sUpperCode == "W7")
                        || (sUpperCode == "W8")
                        || (sUpperCode == "W9")
                        || (sUpperCode == "W10")
                        || (sUpperCode == "W11")
                        || (sUpperCode == "W12")
                        || (sUpperCode == "W13")
                        || (sUpperCode == "W14")
                        || (sUpperCode == "W15")
                        || (sUpperCode == "H")
                        || (sUpperCode == "H1")
                        || (sUpperCode == "H2")
                        || (sUpperCode == "H3")
                        || (sUpperCode == "H4")
                        || (sUpperCode == "H5")
                        || (sUpperCode == "H6")
                        || (sUpperCode == "H7")
                        || (sUpperCode == "H8")
                        || (sUpperCode == "H9")
                        || (sUpperCode == "H10")
                        || (sUpperCode == "H11")
                        || (sUpperCode == "H12")
                        || (sUpperCode == "H13")
                        || (sUpperCode == "H14")
                        || (sUpperCode == "H15"))
                        && decimal.TryParse(sValue, out idecValue))
                    {
                        // A zero dimension empties the collection and ends the scan at this row.
                        // The class-3 and class-15 values then keep only what earlier rows set.
                        if (idecValue == decimal.Zero)
                        {
                            dicSetValue.Clear();
                            break;
                        }

                        // 避免已经建立的控件再次赋值
                        if (!dicSetValue.ContainsKey(sCurrentCode))
                        {
                            dicSetValue.Add(sCurrentCode, idecValue.ToString("0"));
                        }
                    }

                    // For class codes 3 and 15, the last matching row wins, and empty values are
                    // kept as they are.
                    if (sClassCode == "3")
                    {
                        sCode3Value = sValue;
                    }

                    if (sClassCode == "15")
                    {
                        sCode15Value = sValue;
                    }
                }

                // trh is raised only if something is attached. After a zero dimension, the
                // dictionary it receives is empty.
                if (trh != null)
                {
                    TSSLDoorStructHeaderParamValueArgs ce = new TSSLDoorStructHeaderParamValueArgs(dicSetValue, sNeedParmCode, sCode3Value, sCode15Value);
                    trh(sender, ce);
                }
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex);
            }
        }
    }
}
