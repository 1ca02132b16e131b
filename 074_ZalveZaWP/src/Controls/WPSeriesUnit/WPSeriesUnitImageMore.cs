/*
 * Shows a list of visual items as 130-pixel image tiles, loaded from a data service for a series
 * ID and a type number, and reports the user's pick to subscribers. SetUnitProgram fetches the
 * rows into a view, and LoadUnitImage turns each row into a tile. Tile index and view row index
 * match because both follow the view sorted by TIORDERID. Selecting a tile or choosing the replace
 * menu item raises TSSelectedUnitProgramEvent with the row at that index. A right-click opens a
 * menu whose items depend on the stored type number and the edit-mode flag.
 */
namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.DoorDesign.CObjectModel;
    using ZalveZa.DoorDesign.Controls;
    using ZalveZa.DoorDesign.Controls.RedefineListView;
    using ZalveZa.DoorDesign.DataAccessLayer;
    using ZalveZa.DoorDesign.DataAccessLayer.Services;
    using ZalveZa.UIBase;
    using ZalveZa.WP.IArgs;

    public class WPSeriesUnitImageMore : UserControl
    {
        private TSSelectedUnitProgramHandler selectedUnitProgramEvent;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsMenuItemAddDoorVisualItem;
        private ToolStripMenuItem replaceDoorVisualItem;
        private ToolStripMenuItem refreshMenuItem;
        private ImageList imageListUnit;
        private IContainer components;
        private DataView dvUnitProgram;
        public int miWPUnitProgramType;
        public long mlDoorStructSeriesID;
        public bool mbIsEditMode;
        public int miIsContainScreen;
        private ListView lvUnitProgram;

        /// <summary>
        /// Raised from lvUnitProgram_SelectedIndexChanged and replaceDoorVisualItem_Click, with the
        /// selected row and its index in the sorted view.
        /// </summary>
        public event TSSelectedUnitProgramHandler TSSelectedUnitProgramEvent
        {
            add
            {
                this.selectedUnitProgramEvent = (TSSelectedUnitProgramHandler)Delegate.Combine(this.selectedUnitProgramEvent, value);
            }
            remove
            {
                this.selectedUnitProgramEvent = (TSSelectedUnitProgramHandler)Delegate.Remove(this.selectedUnitProgramEvent, value);
            }
        }

        /// <summary>
        /// Write-only. It only matters in lvUnitProgram_MouseDown, where false hides both menu
        /// items.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                this.mbIsEditMode = value;
            }
        }

        public WPSeriesUnitImageMore()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Compares by reference, so an item from another list with the same text and image gives
        /// false.
        /// </summary>
        public bool ContainsItem(ListViewItem lvi)
        {
            for (int index = 0; index < this.lvUnitProgram.Items.Count; index++)
            {
                if (object.ReferenceEquals(this.lvUnitProgram.Items[index], lvi))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DataRow GetUnitProgramSelected()
        {
            // Returns null when there is no selection. Otherwise it returns the row of the returned
            // view at the selected tile index.
            DataView view = this.GetSelectedUnitProgramView();
            if (view == null)
            {
                return null;
            }
            // This works because every tile's Index equals the index of its row in the view sorted
            // by TIORDERID.
            return view[this.lvUnitProgram.SelectedItems[0].Index].Row;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(WPSeriesUnitImageMore));
            this.lvUnitProgram = new ListView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tsMenuItemAddDoorVisualItem = new ToolStripMenuItem();
            this.replaceDoorVisualItem = new ToolStripMenuItem();
            this.refreshMenuItem = new ToolStripMenuItem();
            this.imageListUnit = new ImageList(this.components);
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.lvUnitProgram.Dock = DockStyle.Fill;
            this.lvUnitProgram.Location = new Point(0, 0);
            this.lvUnitProgram.MultiSelect = false;
            this.lvUnitProgram.Name = "lvUnitProgram";
            this.lvUnitProgram.Size = new Size(0x188, 0xb2);
            this.lvUnitProgram.TabIndex = 1;
            this.lvUnitProgram.TileSize = new Size(130, 130);
            this.lvUnitProgram.UseCompatibleStateImageBehavior = false;
            this.lvUnitProgram.View = View.Tile;
            this.lvUnitProgram.MouseDown += new MouseEventHandler(this.lvUnitProgram_MouseDown);
            this.lvUnitProgram.SelectedIndexChanged += new EventHandler(this.lvUnitProgram_SelectedIndexChanged);
            this.lvUnitProgram.ItemCheck += new ItemCheckEventHandler(this.lvUnitProgram_ItemCheck);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.tsMenuItemAddDoorVisualItem, this.replaceDoorVisualItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(0x68, 0x30);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            this.tsMenuItemAddDoorVisualItem.Name = "TSMenuItem_AddDoorVisualItem";
            this.tsMenuItemAddDoorVisualItem.Size = new Size(0x67, 0x16);
            this.tsMenuItemAddDoorVisualItem.Text = "添加锁具";
            this.tsMenuItemAddDoorVisualItem.Click += new EventHandler(this.tsMenuItemAddDoorVisualItem_Click);
            this.replaceDoorVisualItem.Name = "ReplaceDoorVisualItem";
            this.replaceDoorVisualItem.Size = new Size(0x67, 0x16);
            this.replaceDoorVisualItem.Text = "挂替";
            this.replaceDoorVisualItem.Click += new EventHandler(this.replaceDoorVisualItem_Click);
            this.refreshMenuItem.Image = (Image)manager.GetObject("ycq.Image");
            this.refreshMenuItem.Name = "刷新";
            this.refreshMenuItem.Size = new Size(0x67, 0x16);
            this.refreshMenuItem.Text = "刷新";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lvUnitProgram);
            base.Name = "WPSeriesUnitImageMore";
            base.Size = new Size(0x188, 0xb2);
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the tiles from dvUnitProgram. The Nth tile shows the image at index N, which
        /// comes from row N of the sorted view.
        /// </summary>
        public void LoadUnitImage()
        {
            // The images are cleared before the null check, so with no view the control ends up
            // with no tiles and an empty image list.
            this.imageListUnit.Images.Clear();
            if (this.dvUnitProgram == null)
            {
                this.lvUnitProgram.Clear();
                return;
            }
            this.dvUnitProgram.Sort = "TIORDERID ASC";
            this.lvUnitProgram.Clear();
            // The size is set before any image is added, and each decoded image is shown at 100 by
            // 100.
            this.imageListUnit.ImageSize = new Size(100, 100);
            for (int index = 0; index < this.dvUnitProgram.Count; index++)
            {
                this.lvUnitProgram.Items.Add(this.dvUnitProgram[index]["TVCNAME"].ToString(), index);
                Image item = ImageStreamService.RevertStream2Image(this.dvUnitProgram[index]["TIVCIMAGE"]);
                this.imageListUnit.Images.Add(item);
                // The loop stops right after adding the row whose TVCNAME is this literal, so rows
                // sorted after it get no tile. Tile indices still line up with view rows from 0
                // upward.
                if (this.dvUnitProgram[index]["TVCNAME"].ToString() == "尺寸")
                {
                    break;
                }
            }
            // The image list is attached only after the loop, once all tiles and images have been
            // added.
            this.lvUnitProgram.LargeImageList = this.imageListUnit;
        }

        /// <summary>
        /// The ID and type are stored before the query. If the query returns nothing, the fields
        /// change but the previous view and tiles stay.
        /// </summary>
        public void SetUnitProgram(long lDoorStructSeriesID, int iWPUnitProgramType)
        {
            this.miWPUnitProgramType = iWPUnitProgramType;
            this.mlDoorStructSeriesID = lDoorStructSeriesID;
            DataSet set = new TSystemPublicVisualItemService().GetWPVisualItemByTiVisualTypeID(8L, iWPUnitProgramType);
            if ((set == null) || (set.Tables.Count <= 0))
            {
                return;
            }
            this.dvUnitProgram = set.Tables[0].DefaultView;
            this.LoadUnitImage();
        }

        /// <summary>
        /// Returns dvUnitProgram itself, since a row's DataView is the view that holds it. It does
        /// so only when a tile is selected and its index is below the view's row count, and it
        /// re-sorts first so the indices match LoadUnitImage.
        /// </summary>
        private DataView GetSelectedUnitProgramView()
        {
            if ((this.lvUnitProgram.SelectedItems.Count > 0) && (this.dvUnitProgram != null))
            {
                this.dvUnitProgram.Sort = "TIORDERID ASC";
                for (int index = 0; index < this.dvUnitProgram.Count; index++)
                {
                    if (this.lvUnitProgram.SelectedItems[0].Index == index)
                    {
                        return this.dvUnitProgram[index].DataView;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The menu may open only with a selection. Otherwise a dialog is built from the fixed
        /// string array, shown, and opening is cancelled.
        /// </summary>
        private void contextMenuStrip1_Opening(object e, CancelEventArgs g)
        {
            if (this.lvUnitProgram.SelectedItems.Count != 0)
            {
                return;
            }
            string[] textArray1 = new string[7];
            textArray1[0] = "@TSSPLITSTRINGTSSYSTEM";
            textArray1[1] = "【@";
            textArray1[2] = 13.ToString();
            textArray1[3] = " 选择一项";
            textArray1[4] = 0x3f10.ToString();
            textArray1[5] = 0x2.ToString();
            textArray1[6] = "&";
            YesNoDialog.Show(textArray1);
            g.Cancel = true;
        }

        /// <summary>
        /// When more than one item is selected, the first selected item is unchecked and all other
        /// selected items are deselected and unchecked. Then the item whose check state is changing
        /// is marked checked.
        /// </summary>
        private void lvUnitProgram_ItemCheck(object e, ItemCheckEventArgs g)
        {
            if (this.lvUnitProgram.SelectedItems.Count <= 1)
            {
                return;
            }
            int index = this.lvUnitProgram.SelectedIndices[0];
            this.lvUnitProgram.Items[index].Checked = false;
            for (int num2 = 0; num2 < this.lvUnitProgram.SelectedItems.Count; num2++)
            {
                if (this.lvUnitProgram.SelectedItems[num2].Index != index)
                {
                    this.lvUnitProgram.SelectedItems[num2].Selected = false;
                    this.lvUnitProgram.SelectedItems[num2].Checked = false;
                }
            }
            this.lvUnitProgram.Items[g.Index].Checked = true;
        }

        /// <summary>
        /// Re-sorts so that the tile index finds the right row. Subscribers get that row and its
        /// index; with no selection or no view, nothing is raised.
        /// </summary>
        private void lvUnitProgram_SelectedIndexChanged(object e, EventArgs g)
        {
            if ((this.lvUnitProgram.SelectedItems.Count == 0) || (this.dvUnitProgram == null))
            {
                return;
            }
            this.dvUnitProgram.Sort = "TIORDERID ASC";
            for (int num2 = 0; num2 < this.dvUnitProgram.Count; num2++)
            {
                if (this.lvUnitProgram.SelectedItems[0].Index != num2)
                {
                    continue;
                }
                TSSelectedUnitProgramArgs args = new TSSelectedUnitProgramArgs();
                args.SelectedItemProgram = this.dvUnitProgram[num2];
                args.SelectedIndex = num2;
                if (this.selectedUnitProgramEvent != null)
                {
                    this.selectedUnitProgramEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Passes the series ID and the selected row to DoorLockService.AddVisualItem. There is no
        /// selection check here; the menu is shown only when a tile is selected.
        /// </summary>
        private void tsMenuItemAddDoorVisualItem_Click(object e, EventArgs g)
        {
            new DoorLockService().AddVisualItem(this.mlDoorStructSeriesID, this.GetSelectedUnitProgramView()[this.lvUnitProgram.SelectedItems[0].Index]);
        }

        /// <summary>
        /// Raises the same event and arguments as a selection change. For example, with the third
        /// tile selected, subscribers get row 2 of the sorted view and SelectedIndex 2.
        /// </summary>
        private void replaceDoorVisualItem_Click(object e, EventArgs g)
        {
            if ((this.lvUnitProgram.SelectedItems.Count <= 0) || (this.dvUnitProgram == null))
            {
                return;
            }
            this.dvUnitProgram.Sort = "TIORDERID ASC";
            for (int index = 0; index < this.dvUnitProgram.Count; index++)
            {
                if (this.lvUnitProgram.SelectedItems[0].Index != index)
                {
                    continue;
                }
                TSSelectedUnitProgramArgs args = new TSSelectedUnitProgramArgs();
                args.SelectedItemProgram = this.dvUnitProgram[index];
                args.SelectedIndex = index;
                if (this.selectedUnitProgramEvent != null)
                {
                    this.selectedUnitProgramEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Only the right button acts. Menu item visibility is set from miWPUnitProgramType. Types
        /// 2 and 3 show only the add item, and types 4 to 7 show both items. Any other type leaves
        /// the visibility as it was last set.
        /// </summary>
        private void lvUnitProgram_MouseDown(object e, MouseEventArgs g)
        {
            if (g.Button != MouseButtons.Right)
            {
                return;
            }
            if ((this.miWPUnitProgramType == 2) || (this.miWPUnitProgramType == 3))
            {
                this.tsMenuItemAddDoorVisualItem.Visible = true;
                this.replaceDoorVisualItem.Visible = false;
            }
            else if ((this.miWPUnitProgramType == 4) || (this.miWPUnitProgramType == 5))
            {
                this.tsMenuItemAddDoorVisualItem.Visible = true;
                this.replaceDoorVisualItem.Visible = true;
            }
            else if ((this.miWPUnitProgramType == 6) || (this.miWPUnitProgramType == 7))
            {
                this.tsMenuItemAddDoorVisualItem.Visible = true;
                this.replaceDoorVisualItem.Visible = true;
            }
            // This runs after the type checks, so when not in edit mode both items are hidden
            // whatever the type.
            if (!this.mbIsEditMode)
            {
                this.tsMenuItemAddDoorVisualItem.Visible = false;
                this.replaceDoorVisualItem.Visible = false;
            }
            if (this.lvUnitProgram.SelectedItems.Count > 0)
            {
                // The menu opens at the cursor, relative to the list, and only when a tile is
                // already selected.
                this.contextMenuStrip1.Show((Control)e, new Point(g.X, g.Y));
            }
            this.lvUnitProgram.Focus();
        }
    }
}
