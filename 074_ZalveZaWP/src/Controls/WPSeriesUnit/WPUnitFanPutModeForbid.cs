/*
 * A WinForms user control that tracks which door sliding is selected and reports that sliding's
 * put mode. Setting DoorStructSeriesID to a positive value first runs Clear, which resets both
 * series ids, the selection and the panel's child controls, and then calls LoadPutModes. When a
 * CheckBox is checked, chkBoxPutMode_CheckedChanged reads the DoorSliding stored in its Tag,
 * stores it as the selection and raises SlidingPutModeChanged. GetPutModeForbid reads that
 * selection back. Most members catch exceptions the same way: ThreadAbortException is rethrown,
 * and any other exception goes to ExceptionPolicy under "Business Policy", which may replace it or
 * swallow it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Entities;
using CYSAREX.Data.PageData;
using CYSAREX.Tools;
using ZalveZa.BaseType;
using ZalveZa.BaseType.Tools;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.PorassMainDataCenter;
using ZalveZa.PE.Logic;
using ZalveZa.UI.Base;
using ZalveZa.UI.Comman;
using ZalveZa.UI.Comman.Entities;
using ZalveZa.UI.Comman.Tools;
using ZalveZa.UI.Control;
using ZalveZa.UI.Control.CommanControl.MattressUnit;
using ZalveZa.UI.Control.CommanControl.ProductTypeUnit;
using ZalveZa.UI.Control.Controls.Com;
using ZalveZa.UI.Control.Helpers;
using ZalveZa.UI.Control.Helpers.Style;
using ZalveZa.UI.Control.Properties;
using ZalveZa.UI.Control.UserControl.DisplayControl;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.IManager;
namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public class WPUnitFanPutModeForbid : UserControl
    {
        #region Fields

        private long doorStructSeriesId;

        private long factorySeriesId;

        /// <summary>
        /// The current selection. The checkbox handler sets it, GetPutModeForbid reads it and Clear
        /// sets it back to null.
        /// </summary>
        private DoorSliding selectedSliding;

        private long selectedSlidingId;

        private int putModeCount;

        private Dictionary<int, Dictionary<int, Bitmap>> putModeImages;

        private ToolStripButton putModeButton;

        private Dictionary<int, DoorSliding> slidingsByIndex;

        private Dictionary<int, int> putModeIndexes;

        private Dictionary<int, string> putModeNames;

        private IContainer components;

        private WPFrameImageCollection frameImages;

        /// <summary>
        /// Container docked to fill the control. Clear disposes and removes all of its child
        /// controls.
        /// </summary>
        public FlowLayoutPanel flowPnlPutMode;
        #endregion


        #region events
        /// <summary>
        /// Raised after a CheckBox becomes checked and the selection is updated. The sender is this
        /// control, not the CheckBox.
        /// </summary>
        public event EventHandler SlidingPutModeChanged;
        #endregion

        #region ctor
        public WPUnitFanPutModeForbid()
        {
            this.InitializeComponent();
        }
        #endregion

        #region event
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion


        #region properties

        public long FactorySeriesID
        {
            get
            {
                try
                {
                    return this.factorySeriesId;
                }
                catch (Exception ex)
                {
                    Exception ex2;
                    if (ex is ThreadAbortException)
                        throw;
                    else if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                        throw ex2;
                }
                // Reached only when the policy swallows the exception, so callers then read 0.
                return 0L;
            }
            set
            {
                this.factorySeriesId = value;
            }
        }

        public long DoorStructSeriesID
        {
            get
            {
                try
                {
                    return this.doorStructSeriesId;
                }
                catch (Exception ex)
                {
                    Exception ex2;
                    if (ex is ThreadAbortException)
                        throw;
                    else if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                        throw ex2;
                }
                return 0L;
            }
            set
            {
                try
                {
                    // Zero or negative ids are ignored and the current state stays as it is.
                    // Setting 0 therefore does not clear the control.
                    if (value > 0L)
                    {
                        // Clear also sets factorySeriesId to 0, so FactorySeriesID has to be set
                        // after DoorStructSeriesID or its value is lost before the load.
                        this.Clear();
                        this.doorStructSeriesId = value;
                        this.LoadPutModes();
                    }
                }
                catch (Exception ex)
                {
                    Exception ex2;
                    if (ex is ThreadAbortException)
                        throw;
                    else if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                        throw ex2;
                }
            }
        }
        #endregion

        #region Event Handlers

        private void LoadPutModes()
        {
        }

        private void HandlePutModeEvent(object sender, EventArgs e)
        {
        }

        private void HandlePutModeRefresh(object sender, EventArgs e)
        {
        }

        public void chkBoxPutMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Events from any sender other than a CheckBox are ignored. CheckedChanged fires
                // on both check and uncheck, and only a check makes the tagged sliding the
                // selection.
                if (sender is CheckBox && ((CheckBox)sender).Checked)
                {
                    // The Tag must hold a DoorSliding. Any other value throws
                    // InvalidCastException, which goes to the policy handler below.
                    DoorSliding doorSliding = (DoorSliding)((CheckBox)sender).Tag;
                    this.selectedSliding = doorSliding;
                    this.selectedSliding.PutMode = doorSliding.PutMode;
                    // The CheckBox's own EventArgs is passed on to subscribers unchanged.
                    this.OnSlidingPutModeChanged(e);
                }
            }
            catch (Exception ex)
            {
                Exception ex2;
                if (ex is ThreadAbortException)
                    throw;
                else if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                    throw ex2;
            }
        }


        private void OnSlidingPutModeChanged(EventArgs e)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            EventHandler eventHandler = this.SlidingPutModeChanged;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void OnSelectedUnitProgramChanged(object sender, TSSelectedUnitProgramArgs e)
        {
        }

        /// <summary>
        /// Returns the selected sliding's PutMode, or an empty string when nothing is selected.
        /// bIsPass is true when no exception occurs. It is false only when the policy swallows an
        /// exception, and in that case the string already assigned is still returned.
        /// </summary>
        public string GetPutModeForbid(ref bool bIsPass)
        {
            string result = string.Empty;
            try
            {
                if (this.selectedSliding != null)
                {
                    result = this.selectedSliding.PutMode;
                }
                bIsPass = true;
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.ThreadAbortException)
                {
                    throw;
                }
                System.Exception ex2;
                if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                {
                    throw ex2;
                }
                bIsPass = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a one-table DataSet named CommPutMode, with one row per sliding that
        /// GetListDoorSlidings returns for the current series ids, and returns that table's
        /// DefaultView. For example, two slidings give a view with two rows holding their ID and
        /// PutMode. The method returns null if the policy swallows a failure.
        /// </summary>
        private DataView BuildPutModeView()
        {
            DataView result;
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable("CommPutMode");
                // Columns added by name alone are string columns, so both the ID and the PutMode
                // values are stored as their string form.
                dataTable.Columns.Add("Id");
                dataTable.Columns.Add("PutMode");
                List<DoorSliding> listDoorSlidings = ProductStructUnitRegion.GetListDoorSlidings(this.doorStructSeriesId, this.factorySeriesId, true);
                foreach (DoorSliding current in listDoorSlidings)
                {
                    dataTable.Rows.Add(new object[]
                    {
                        current.ID,
                        current.PutMode
                    });
                }
                dataSet.Tables.Add(dataTable);
                // The view stays tied to the table in the DataSet built here. Sorting or filtering
                // it does not touch the source list.
                result = dataSet.Tables["CommPutMode"].DefaultView;
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.ThreadAbortException)
                {
                    throw;
                }
                System.Exception ex2;
                if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                {
                    throw ex2;
                }
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Resets both series ids and the selection to their empty values and removes every control
        /// from the panel. A later DoorStructSeriesID assignment relies on this to start from a
        /// blank state.
        /// </summary>
        public void Clear()
        {
            try
            {
                this.doorStructSeriesId = 0L;
                this.factorySeriesId = 0L;
                this.selectedSliding = null;
                this.selectedSlidingId = 0L;
                // Children are copied into an array before being disposed. Disposing a child
                // control removes it from its parent's Controls collection, so enumerating the
                // live collection while disposing would change it during the loop.
                Control[] items = new Control[this.flowPnlPutMode.Controls.Count];
                this.flowPnlPutMode.Controls.CopyTo(items, 0);
                foreach (Control item in items)
                {
                    item.Dispose();
                }
                // Empties the collection in case any control is still attached after disposal.
                this.flowPnlPutMode.Controls.Clear();
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.ThreadAbortException)
                {
                    throw;
                }
                System.Exception ex2;
                if (ExceptionPolicy.HandleException(ex, "Business Policy", out ex2) && ex2 != null)
                {
                    throw ex2;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose. The base call then disposes the
            // child controls, including the panel.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the single fill-docked panel. It must run before any member touches
        /// flowPnlPutMode, which is why the constructor calls it first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.flowPnlPutMode = new FlowLayoutPanel();
            this.flowPnlPutMode.Dock = DockStyle.Fill;
            this.Controls.Add(this.flowPnlPutMode);
        }
        #endregion

    }
}
