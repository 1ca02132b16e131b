/*
 * Grid for units of measure, locked according to the parent record shown in the parent
 * presentation's field panel. The panel is found on first use and cached. Its current row decides
 * whether IsSysConfig is true. The flag is refreshed when the parent changes status and before
 * each cell edit. A system-config record, or a parent status of "_Approved", makes the grid
 * read-only, and cell edits on a system-config record are cancelled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TSBizObjExt = ZalveZa.BizObjExt;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.StyleResource;
using ZalveZa.Report;
using ZalveZa.Constants;
using CYSAREX.Data.Contants;


namespace ZalveZa.BD.Adapter
{
    public class MMUOM_Result : AdapterResultGrid
    {
        public MMUOM_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Rechecks the parent row before each edit and cancels the edit when IsSysConfig is true.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataRow dr = null;
            try
            {
                if (null == this.parentEditControl)
                {
                    parentEditControl = Presentation.ParentPresentation.AdapterField as AdapterFieldPanel;
                }

                if (null != parentEditControl)
                {
                    // When the panel cannot be resolved, dr stays null and the last stored
                    // isConfigSys value is used.
                    parentEditControl.ReadFieldsValue(ref dr);
                }
                if (null != dr)
                {
                    // A DBNull IsSysConfig counts as false. Any other value goes through
                    // Convert.ToBoolean.
                    isConfigSys = !object.Equals(dr["IsSysConfig"], DBNull.Value) && Convert.ToBoolean(dr["IsSysConfig"]);
                }
                if (isConfigSys)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Resolved lazily from the parent presentation; stays null if its AdapterField is not an
        /// AdapterFieldPanel.
        /// </summary>
        private AdapterFieldPanel parentEditControl;
        private string parentStatus;
        /// <summary>
        /// Keeps its previous value whenever no parent row can be read.
        /// </summary>
        private bool isConfigSys;
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
            string parentPageStatus = (string)args.PageStatusType;
            parentStatus = parentPageStatus;
            DataRow dr = null;
            if (null == parentEditControl)
            {
                parentEditControl = Presentation.ParentPresentation.AdapterField as AdapterFieldPanel;
            }

            if (null != parentEditControl)
            {
                parentEditControl.ReadFieldsValue(ref dr);
            }
            else
            {
                dr = null;
            }
            if (dr != null)
            {
                isConfigSys = !object.Equals(dr["IsSysConfig"], DBNull.Value) && Convert.ToBoolean(dr["IsSysConfig"]);
            }
            // For example, a record that is not system config with status "_Approved" gives a
            // read-only grid. The same record with any other status gives an editable one.
            grdMain.ReadOnly = isConfigSys || (parentPageStatus == "_Approved");
        }

        /// <summary>
        /// Write-only. A later status change from the parent recomputes ReadOnly and overrides
        /// whatever value was set here.
        /// </summary>
        public bool GrdReadOnly
        {
            set
            {
                grdMain.ReadOnly = value;
            }
        }
    }
}
