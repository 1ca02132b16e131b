/*
 * Handles prompt events on a grid of package variable items. When a prompt aimed at the
 * WPFittingStandard control asks for parameters, it caps the current row's minimum hole width at
 * the hole depth the presenter reports for the selected place. It then appends the chosen row's
 * property value to the TargetControlProperty text and lets the view open. When that prompt
 * creates its business object, it asks the presenter for a drill-hole select value from the row
 * and the place. The multi-input and edit handlers do nothing, and validation always passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;

using ZalveZa.UIControl;
using ZalveZa.Presentation;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WP.Controls.WPFitting;
using ZalveZa.Controls;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 包含板件上的孔位
    /// </summary>
    public partial class WPFittingPackageVariableItem_Result : AdapterResultGrid
    {
        /// <summary>
        /// Write-only property that stores the list in setWPFittingPlace, a member declared in
        /// another part of this partial class.
        /// </summary>
        public List<WPFittingPlace> WPFittingPlace
        {
            set { setWPFittingPlace = value; }
        }

        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            // Only this target is handled; prompts for any other control return without PermitView
            // being called.
            if (e.TargetControl == "ZalveZa.WP.Controls.WPFitting.WPFittingStandard")
            {
                // The view is permitted in both branches, but the current row is changed only
                // while a line is active.
                if (IsLineActiving)
                {
                    // The row is found through the current cell, so the grid must have a current
                    // cell when the prompt fires.
                    int iRowIndex = grdMain.CurrentCell.RowIndex;
                    DataRowView drvSelf = grdMain.Rows[iRowIndex].DataBoundItem as DataRowView;
                    if (drvSelf != null)
                    {
                        double dHoleDepth = (AdapterOP as WPFittingPackageVariableItem_Presenter).GetHoleDepth(CurSelPlace);

                        // An empty or DBNull value gives an empty string and skips the cap; with a
                        // depth of 18, a value of "20" is stored as 18 and "15" is kept.
                        string strHoleWidthMin = drvSelf["HoleWidthMin"].ToString();
                        if (!string.IsNullOrEmpty(strHoleWidthMin))
                        {
                            // The minimum hole width is limited to the hole depth of the current
                            // place when it exceeds it.
                            if (Convert.ToDouble(strHoleWidthMin) > dHoleDepth)
                            {
                                drvSelf["HoleWidthMin"] = dHoleDepth;
                            }
                        }
                    }

                    string strTargetControlPropertyName = "TargetControlProperty";
                    // A row that is not bound to a DataRowView gives a null value here, so nothing
                    // is appended.
                    string strValue = drvSelf == null ? null : drvSelf.Row[strTargetControlPropertyName] as string;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (e.DrvSelected != null)
                        {
                            DataRow dr = e.DrvSelected.Row;
                            if (null != dr)
                            {
                                // TargetControlPRM indexes the comma-separated property names; for
                                // "Width,Depth," with index 1 it picks "Depth", and a selected
                                // Depth of 18 stores "Width,Depth;1,18".
                                int iTargetControlPRM = Convert.ToInt32(drvSelf["TargetControlPRM"]);
                                string strTargetControlProperty = strValue.Split(',')[iTargetControlPRM];
                                string strPropertyValue = dr[strTargetControlProperty].ToString();
                                drvSelf[strTargetControlPropertyName] = strValue.TrimEnd(',') + ";" + iTargetControlPRM.ToString() + "," + strPropertyValue;
                            }
                        }
                    }

                    e.PermitView();
                    return;
                }
                else
                {
                    e.PermitView();
                    return;
                }
            }
        }
        private void grdMain_CellBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            if (e.TargetControl == "ZalveZa.WP.Controls.WPFitting.WPFittingStandard")
            {
                int rowIdx = grdMain.CurrentCell.RowIndex;
                DataGridViewRow dgr = grdMain.Rows[rowIdx];
                if (null == dgr)
                {
                    return ;
                }
                DataRowView drvSelf = dgr.DataBoundItem as DataRowView;

                WPFittingPackageVariableItem_Presenter wpvPresenter = AdapterOP as WPFittingPackageVariableItem_Presenter;
                // Passes the current row, the selected place's side and hole direction, and the
                // column names PlaceName and ProcessPointValue to the presenter.
                string plcPrmValue = wpvPresenter.GetDrillHoleSelectPrmValue(
                    drvSelf,
                    CurSelPlace.ProcessPointSide,
                    "PlaceName",
                    "ProcessPointValue",
                    CurSelPlace.HoleDirection);
            }
        }

        #region ExtendMethod
        private void grdMain_MultiInputGridSelecting(object sender, EventArgs e)
        {
        }
        #endregion ExtendMethod

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        public void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {

        }
        /// <summary>
        /// Always succeeds and reports the multi input as empty.
        /// </summary>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = false;
            return true;
        }
        /// <summary>
        /// Adds nothing to the base column setup.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
         }
    }
}
