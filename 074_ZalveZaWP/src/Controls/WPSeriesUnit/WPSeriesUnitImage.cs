/*
 * A WinForms user control that shows the unit programs of one door structure series in a
 * large-icon list view, backed by a DataView loaded through WPUnitProgramQry. Callers set the
 * series ID and program type with SetUnitProgram, which reloads the view. The constructor also
 * loads, but with the series ID still 0 that only installs an empty image list. The public
 * mbIsEditMode field picks the query sort mode and whether rows are filtered, and it also switches
 * off the left-click selection path. Left clicks and the context menu's add item raise
 * TSSelectedUnitProgramEvent, and a double click closes the parent form with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZENROVIO.Base.Error;
using ZENROVIO.Base.Exceptions;
using ZENROVIO.Unit.Data;
using ZalveZa.UIBase.Error;
using ZalveZa.UIBase.Exceptions;
using ZalveZa.UIBase.Reports;
using ZalveZa.WP.Data.WPSeriesUnit.Work;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public class WPSeriesUnitImage : UserControl
    {
        /// <summary>
        /// Private delegate behind the custom event accessors; it stays null until someone
        /// subscribes.
        /// </summary>
        private TSSelectedUnitProgramHandler _WPSelectedUnitProgramHandler;
        private ImageList mimageList;
        private System.Data.DataView mdvUnitProgram;

        /// <summary>
        /// Public fields set by SetUnitProgram or directly by the host; mlDoorStructSeriesID must
        /// be positive before LoadUnitImage queries anything.
        /// </summary>
        public int miWPUnitProgramType = 0;
        public long mlDoorStructSeriesID = 0;
        public bool mbIsEditMode = false;

        /// <summary>
        /// Refreshed each time the context menu opens; true when at least one list item is
        /// selected.
        /// </summary>
        private bool mbHasSelectedItem;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToCart;
        private System.Windows.Forms.ToolStripMenuItem tsmiProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelect;
        private System.Windows.Forms.ContextMenuStrip cmsUnitProgram;
        private System.Windows.Forms.ListView mlvUnitProgram;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefresh;

        public event ZalveZa.WP.IArgs.TSSelectedUnitProgramHandler TSSelectedUnitProgramEvent
        {
            add
            {
                _WPSelectedUnitProgramHandler += value;
            }
            remove
            {
                _WPSelectedUnitProgramHandler -= value;
            }
        }
        /// <summary>
        /// Only switches the list's MultiSelect; GetUnitProgramView and the click handler read the
        /// separate public field mbIsEditMode.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                if (value == false)
                {
                    mlvUnitProgram.MultiSelect = false;
                }
                else
                {
                    mlvUnitProgram.MultiSelect = true;
                }
            }
        }
        public bool IsContextMenuVisible 
        {
            set
            {
                cmsUnitProgram.Enabled = value;
            }
        }

        public WPSeriesUnitImage()
        {
            InitializeComponent();

            // At this point mlDoorStructSeriesID is still 0, so the call only sets up the image
            // list and returns before any query.
            try
            {
                LoadUnitImage();
            }
            catch (UIAppException appEx)
            {
                // 设置当前提交的异常
                this.SetCurrentSubmitException(appEx);
            }
        }

        /// <summary>
        /// Both fields are stored before LoadUnitImage, which reads the series ID and the edit flag
        /// to build the view.
        /// </summary>
        public void SetUnitProgram(long lDoorStructSeriesID, int iWPUnitProgramType)
        {
            mlDoorStructSeriesID = lDoorStructSeriesID;
            miWPUnitProgramType = iWPUnitProgramType;

            LoadUnitImage();
        }
        public void LoadUnitImage()
        {
            // A fresh 32-bit, 150×150 image list is attached on every load, even when the ID check
            // below returns early.
            mimageList = new ImageList();

            mimageList.ColorDepth = ColorDepth.Depth32Bit;

            mimageList.ImageSize = new Size(150, 150);

            mlvUnitProgram.LargeImageList = mimageList;

            if (mlDoorStructSeriesID <= 0)
            {
                return;
            }

            try
            {
                mdvUnitProgram = GetUnitProgramView();

                // Sizes the list's virtual item count to the number of rows in the loaded view.
                mlvUnitProgram.VirtualListSize = mdvUnitProgram.Count;
            }
            catch (TSException appEx)
            {
                // SQL errors carry their cause as the inner exception: a web-service origin gets
                // the services message box, and any other origin gets the generic one. All other
                // TSExceptions are recorded as the current submit exception instead of being
                // shown.
                if (appEx.ExceptionID == TSDALExceptionID.FromSQLError)
                {
                    switch (appEx.InnerException.ExceptionID)
                    {
                        case TSExceptionID.FromWSError:
                            this.ShowServicesExceptionMessageBox(enDataProxyError.SQLError, appEx.InnerException);
                            break;
                        default:
                            this.ShowExceptionMessageBox(enDataProxyError.SQLError, appEx.InnerException);
                            break;
                    }
                }
                else
                {
                    // 设置当前提交的异常
                    this.SetCurrentSubmitException(appEx);
                }
                return;
            }
        }
        private void lvwSeries_DoubleClick(object sender, EventArgs e)
        {
            // Sets OK on the form that contains this control, which ends it when that form is
            // shown modally.
            this.FindForm().DialogResult = DialogResult.OK;
        }
        private void mlvUnitProgram_MouseClick(object sender, MouseEventArgs e)
        {
            // In edit mode a click only changes the selection. In browse mode a left click
            // immediately raises the selection event through the same handler as the menu item.
            if (mbIsEditMode)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                cmsUnitProgram_AddToCart_Click(sender, e);
            } 
        }
        private System.Data.DataView GetUnitProgramView()
        {
            long lProductTypeID = ZalveZa.BaseType.Common.GetProductTypeID();
            System.Data.DataView dv = new System.Data.DataView();

            if (mbIsEditMode == false)
            {
                WPUnitProgramQry mlWPUnitProgramQry = new WPUnitProgramQry();
                dv.Sort = "ShopUnitProgramSortID";

                // Browse mode queries with OneOnly_NotChange, while the edit-mode branches below
                // use NotChange.
                dv = mlWPUnitProgramQry.List(enumSortMode.OneOnly_NotChange, 1, mlDoorStructSeriesID);
            }
            else
            {
                switch (lProductTypeID)
                {
                    case CYSAREX.Data.Contants.Constant.PRODUCTTYPE_1:
                         WPUnitProgramQry mlWPUnitProgramQry = new WPUnitProgramQry();

                         dv = mlWPUnitProgramQry.List(enumSortMode.NotChange, 1, mlDoorStructSeriesID);
                         // Deleting row i shifts later rows down by one, so i is stepped back to
                         // recheck the same index. Example: types [1,3,3,2] delete at index 1,
                         // recheck index 1 and delete the second 3, leaving [1,2].
                         for (int i = 0; i < dv.Count; i++)
                         {
                             //不显示 装饰条
                             if (Convert.ToInt32(dv[i]["WPUnitProgramType"]) == Constant.UNITPROGRAMTYPE_3)
                             {
                                 dv.Delete(i);
                                 i = i - 1;
                             }
                         }
                        break;
                    // Other product types keep every row in edit mode.
                    default:
                        ZalveZa.WP.Data.WPSeriesUnit.Work.WPUnitProgramQry mWPUnitProgramQry = new ZalveZa.WP.Data.WPSeriesUnit.Work.WPUnitProgramQry();

                        dv = mWPUnitProgramQry.List(enumSortMode.NotChange, 1, mlDoorStructSeriesID);
                        break;
                }
            }
            
            return dv;
        }
        private void cmsUnitProgram_opening(object sender, CancelEventArgs e)
        {
            // Cancelling the Opening event keeps the menu from showing when nothing is selected.
            mbHasSelectedItem = mlvUnitProgram.SelectedItems.Count > 0;

            if (mbHasSelectedItem == false)
            {
                e.Cancel = true;
            }

        }
        public Dictionary<long, bool> GetUnitProgramSelected()
        {
            // Keys are item Tag values converted to long and every value is false. Untagged items
            // are skipped, and two items with the same Tag make Dictionary.Add throw.
            Dictionary<long, bool> dictUnitProgramSelected = new Dictionary<long, bool>();

            foreach (ListViewItem lvi in mlvUnitProgram.SelectedItems)
            {
                if (lvi.Tag == null)
                {
                    continue;
                }

                dictUnitProgramSelected.Add(Convert.ToInt64(lvi.Tag), false);
            }

            return dictUnitProgramSelected;
        }
        public bool ContainsItem(ListViewItem lvi)
        {
            return true;
        }
        private void cmsUnitProgram_AddToCart_Click(object sender, EventArgs e)
        {
            // The event args always carry 0, and nothing is raised when there are no subscribers.
            SelectedUnitProgramArgs args = new SelectedUnitProgramArgs(0);
            if (_WPSelectedUnitProgramHandler != null)
            {
                _WPSelectedUnitProgramHandler(this, args);
            }

        }
        private void cmsUnitProgram_Properties_Click(object sender, EventArgs e)
        {
            if (mlvUnitProgram.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem lvi = mlvUnitProgram.SelectedItems[0];
        }

        /// <summary>
        /// The image list and the data view are released whether or not disposing is true, but
        /// designer components only when it is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // You must be releasing the imagelist here!
            if (mimageList != null)
            {
                mimageList.Dispose();
                mimageList = null;
            }

            if (mdvUnitProgram != null)
            {
                mdvUnitProgram.Dispose();
                mdvUnitProgram = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list and its context menu and wires Opening, add to cart, properties, double
        /// click and mouse click to the handlers above; the list starts single-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mlvUnitProgram = new System.Windows.Forms.ListView();
            this.cmsUnitProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddToCart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsUnitProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsUnitProgram
            // 
            this.cmsUnitProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddToCart,
            this.tsmiProperties,
            this.tsmiSelect,
            this.tsmiRefresh});
            this.cmsUnitProgram.Name = "cmsUnitProgram";
            this.cmsUnitProgram.Size = new System.Drawing.Size(137, 92);
            this.cmsUnitProgram.Opening += new System.ComponentModel.CancelEventHandler(this.cmsUnitProgram_opening);
            // 
            // tsmiAddToCart
            // 
            this.tsmiAddToCart.Name = "tsmiAddToCart";
            this.tsmiAddToCart.Size = new System.Drawing.Size(136, 22);
            this.tsmiAddToCart.Text = "加入购物车";
            this.tsmiAddToCart.Click += new System.EventHandler(this.cmsUnitProgram_AddToCart_Click);
            // 
            // tsmiProperties
            // 
            this.tsmiProperties.Name = "tsmiProperties";
            this.tsmiProperties.Size = new System.Drawing.Size(136, 22);
            this.tsmiProperties.Text = "属性";
            this.tsmiProperties.Click += new System.EventHandler(this.cmsUnitProgram_Properties_Click);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new System.Drawing.Size(136, 22);
            this.tsmiSelect.Text = "选择";
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.Name = "tsmiRefresh";
            this.tsmiRefresh.Size = new System.Drawing.Size(136, 22);
            this.tsmiRefresh.Text = "刷新";
            // 
            // mlvUnitProgram
            // 
            this.mlvUnitProgram.ContextMenuStrip = this.cmsUnitProgram;
            this.mlvUnitProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mlvUnitProgram.HideSelection = false;
            this.mlvUnitProgram.Location = new System.Drawing.Point(0, 0);
            this.mlvUnitProgram.MultiSelect = false;
            this.mlvUnitProgram.Name = "mlvUnitProgram";
            this.mlvUnitProgram.Size = new System.Drawing.Size(600, 400);
            this.mlvUnitProgram.TabIndex = 0;
            this.mlvUnitProgram.UseCompatibleStateImageBehavior = false;
            this.mlvUnitProgram.DoubleClick += new System.EventHandler(this.lvwSeries_DoubleClick);
            this.mlvUnitProgram.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mlvUnitProgram_MouseClick);
            // 
            // WPSeriesUnitImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mlvUnitProgram);
            this.Name = "WPSeriesUnitImage";
            this.Size = new System.Drawing.Size(600, 400);
            this.cmsUnitProgram.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
