/*
 * Shows a scrollable, vertically stacked list of TSMaterialItem child controls for one material
 * type and passes their events on to the owner. Setting MaterialTypeID calls LoadDataInfo. The
 * first time a type is seen, LoadDataInfo builds items from a factory-series query and caches them
 * in a two-level dictionary keyed by type ID and then series ID; later visits re-add the cached
 * items. LoadMaterialItem wires each child's selection and save events back to this control. This
 * control tracks the selected item in _MaterialItem, clears the check boxes and selection of the
 * other children, and forwards the events. Dispose frees cached items that are not currently on
 * display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using CYSAREX.Data.Contants;
using System.Data;
using CYSAREX.BaseData.WP;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 材料项集合
    /// </summary>
    public class TSMaterialItemCollection : UserControl
    {
        #region Event
        ///材料项选择事件
        public event TSSelectedMaterialItemHandler TSSelectedMaterialItemEvent;

        ///编辑状态改变事件
        public event EventHandler EditChanged;

        ///保存事件
        public event TSBeforeSaveHandler BeforeSave;
        #endregion
        #region Variable
        ///厂门系列ID
        long _iFactorySeriesID;

        ///门体结构ID
        long _iMaterialTypeID;

        ///材料项数据集合
        Dictionary<long, Dictionary<long, TSMaterialItem>> _dicMaterialItem = new Dictionary<long, Dictionary<long, TSMaterialItem>>();

        ///当前选择的材料项
        TSMaterialItem _MaterialItem;

        /// 窗体大小;
        System.Drawing.Size _SelectedFormSize;

        ///能否编辑
        bool _IsEditable;

        /// 设计器组件
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 材料项集合
        /// </summary>
        public TSMaterialItemCollection()
        {
            InitializeComponent();
        }
        #region Property
        /// <summary>
        /// 获取设置能否编辑
        /// </summary>
        public bool Editable
        {
            get
            {
                // The getter returns the last value set; the setter also pushes it to every child
                // item.
                return _IsEditable;
            }
            set
            {
                _IsEditable = value;
                // Only the children currently in Controls are reached here; cached items of other
                // material types pick up the value in LoadMaterialItem when they are shown again.
                foreach (TSMaterialItem MaterialItem in this.Controls)
                {
                    MaterialItem.Editable = value;
                }
            }
        }

        /// <summary>
        /// 获取选择的材料项对象
        /// </summary>
        public TSMaterialItem SelectedItem
        {
            // Only MaterialItem_TSSelectedMaterialItemEvent sets this; it is null until a child
            // reports a selection and again after a child reports none.
            get { return _MaterialItem; }
        }

        /// <summary>
        /// 获取或设置厂门系列ID
        /// </summary>
        public long FactorySeriesID
        {
            get
            {
                return _iFactorySeriesID;
            }
            set
            {
                // Only stores the value; UserControl_Load overwrites it with 1 when the control
                // loads.
                _iFactorySeriesID = value;
            }
        }

        /// <summary>
        /// 获取或设置材料类型ID
        /// </summary>
        public long MaterialTypeID
        {
            get
            {
                return _iMaterialTypeID;
            }
            set
            {
                _iMaterialTypeID = value;
                // Setting the type rebuilds the child list at once, using the dictionary created
                // with the control.
                this.LoadDataInfo(value);
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// 子项选择改变事件
        /// </summary>
        /// <param name="sender">子项</param>
        /// <param name="e">事件参数</param>
        void _MaterialItem_SelectedItemChanged(object sender, EventArgs e)
        {
            // Works from the tracked selection, not from sender, so a call made before any
            // selection does nothing.
            if (_MaterialItem == null)
            {
                return;
            }
            _MaterialItem.Focus();
            // Only the displayed children are touched; cached items of other material types keep
            // their check state.
            foreach (TSMaterialItem MaterialItem in this.Controls)
            {
                if (_MaterialItem != MaterialItem)
                {
                    ControlExtension.TextBoxCheckChange(MaterialItem.CHKMaterialItem, false);
                }
            }
        }

        /// <summary>
        /// 子项保存事件链接
        /// </summary>
        /// <param name="sender">保存事件发送者</param>
        /// <param name="e">保存事件参数</param>
        void _MaterialItem_OnSave(object sender, TSBeforeSaveArgs e)
        {
            // The child is passed on as sender, so the owner can tell which item is saving.
            if (BeforeSave != null)
            {
                BeforeSave(sender, e);
            }
        }

        /// <summary>
        /// 子窗体尺寸发生改变
        /// </summary>
        /// <param name="sender">窗体</param>
        /// <param name="e">改变事件参数</param>
        void _frmSizeChange(object sender, EventArgs e)
        {
            // Recomputes the scroll extent on every resize of the panel.
            this.SetListPanelSize();
        }
        #endregion

        #region Method
        /// <summary>
        /// 加载子项
        /// </summary>
        /// <param name="MaterialItem">子项</param>
        void LoadMaterialItem(TSMaterialItem MaterialItem)
        {
            // Margin must be set here, because LoadDataInfo reads Margin.Vertical right after this
            // call to place the next item.
            MaterialItem.Margin = new Padding(3);
            MaterialItem.MaterialTypeID = _iMaterialTypeID;

            //关联切换
            _MaterialItem_SelectedItemChanged(MaterialItem, null);
            // Selection reports go to MaterialItem_TSSelectedMaterialItemEvent, which forwards
            // them and tracks the selected item.
            MaterialItem.TSSelectedMaterialItemEvent -= new TSSelectedMaterialItemHandler(this.MaterialItem_TSSelectedMaterialItemEvent);
            MaterialItem.TSSelectedMaterialItemEvent += new TSSelectedMaterialItemHandler(this.MaterialItem_TSSelectedMaterialItemEvent);
            // Save requests are forwarded only for items whose IsLimiteChange is true at the time
            // they are loaded.
            if (MaterialItem.IsLimiteChange)
            {
                MaterialItem.BeforeSave -= new TSBeforeSaveHandler(this._MaterialItem_OnSave);
                MaterialItem.BeforeSave += new TSBeforeSaveHandler(this._MaterialItem_OnSave);
            }

            // MaterialItemSelect is routed to the check-box clearing handler, a path separate from
            // TSSelectedMaterialItemEvent.
            MaterialItem.MaterialItemSelect -= new TSSelectedMaterialItemHandler(this._MaterialItem_SelectedItemChanged);
            MaterialItem.MaterialItemSelect += new TSSelectedMaterialItemHandler(this._MaterialItem_SelectedItemChanged);
            // Applies the panel's current edit state here, because the Editable setter reaches
            // only the children already in Controls.
            MaterialItem.Editable = _IsEditable;
        }

        /// <summary>
        /// 取得厂门系列表
        /// </summary>
        /// <param name="iDWDoorMaterialParentID">材料类型ID</param>
        /// <returns>厂门系列表</returns>
        DataView GetExtensionGroupCategoriesRuleGroup(long iDWDoorMaterialParentID)
        {
            // Queries the factory-series enumeration with no filter, sorted by Abbreviation, with
            // the series ID, Title and IsDefault columns; LoadDataInfo reads .Table.Rows, so rows
            // come in table order rather than in the view's sort.
            DataView dvcChildGroup = new DataAccessProxy().GetTSEnumeration(new enumFactorySeries(), "", "Abbreviation", DataViewRowState.CurrentRows, WPProcessSeries.GetCloumArrayString(true, enumFactorySeries.DWFactorySeriesID, enumFactorySeries.Title, enumFactorySeries.IsDefault), enumFactorySeries.DWFactorySeriesID.ToString()).DefaultView;
            return dvcChildGroup;
        }

        /// <summary>
        /// 设置项目滑动窗体的大小
        /// </summary>
        private void SetListPanelSize()
        {
            // Uses the largest Right and Bottom of all children as the scroll extent; for example,
            // items 30 high at tops 1, 37 and 73 give a height of 103, and with no children the
            // extent is 0 by 0.
            int iHeight, iWidth;
            iHeight = 0;
            iWidth = 0;
            foreach (Control item in this.Controls)
            {
                if (item.Right > iWidth)
                {
                    iWidth = item.Right;
                }
                if (item.Bottom > iHeight)
                {
                    iHeight = item.Bottom;
                }
            }
            this.AutoScrollMinSize = new System.Drawing.Size(iWidth, iHeight);
        }
        #endregion

        #region Event For Variable
        /// <summary>
        /// 加载数据信息到数据字典
        /// </summary>
        /// <param name="iDWMaterialTypeID">材料类型ID</param>
        void LoadDataInfo(long iDWMaterialTypeID)
        {
            // Removes the shown items without disposing them; they stay in the cache for reuse,
            // and Dispose frees them later.
            this.Controls.Clear();
            // Items are built only on the first visit to a type; later visits reuse the same
            // controls, so their state carries over.
            if (!_dicMaterialItem.ContainsKey(iDWMaterialTypeID))
            {
                _dicMaterialItem[iDWMaterialTypeID] = new Dictionary<long, TSMaterialItem>();
                foreach (DataRow drMaterialItem in GetExtensionGroupCategoriesRuleGroup(iDWMaterialTypeID).Table.Rows)
                {
                    long iDWFactorySeriesID = ControlExtension.Cast<long>(drMaterialItem[enumFactorySeries.DWFactorySeriesID.ToString()], 0L);
                    // A row whose ID comes back as 0 is skipped; a repeated ID replaces the
                    // earlier item under the same key.
                    if (iDWFactorySeriesID == 0)
                    {
                        continue;
                    }
                    TSMaterialItem itemMaterialItem = new TSMaterialItem();
                    itemMaterialItem.FactorySeriesID = iDWFactorySeriesID;
                    itemMaterialItem.MaterialTypeID = iDWMaterialTypeID;
                    _dicMaterialItem[iDWMaterialTypeID][iDWFactorySeriesID] = itemMaterialItem;
                }
            }

            // Stacks the items downward from y = 1, adding Height plus Margin.Vertical each step;
            // with the Padding(3) from LoadMaterialItem that margin is 6, so items 30 high land at
            // 1, 37 and 73.
            int iTop = 1;
            foreach (TSMaterialItem MaterialItem in _dicMaterialItem[iDWMaterialTypeID].Values)
            {
                // Handlers are re-attached every time a cached item is shown, replacing earlier
                // ones, so its events reach this panel once.
                LoadMaterialItem(MaterialItem);
                MaterialItem.Location = new System.Drawing.Point(1, iTop);
                iTop += MaterialItem.Height + MaterialItem.Margin.Vertical;
                this.Controls.Add(MaterialItem);
            }
            //子项列表尺寸设置
            this.SetListPanelSize();
        }

        /// <summary>
        /// 材料选择界面累载事件
        /// </summary>
        /// <param name="sender">材料选择界面</param>
        /// <param name="e">事件参数</param>
        void UserControl_Load(object sender, EventArgs e)
        {
            _SelectedFormSize = this.Size;
            if (_dicMaterialItem == null)
            {
                _dicMaterialItem = new Dictionary<long, Dictionary<long, TSMaterialItem>>();
            }
            // Load runs after any property set before the control was first shown, so it
            // overwrites FactorySeriesID and pushes Editable true to every displayed item.
            _iFactorySeriesID = 1;
            this.Editable = true;
        }

        /// <summary>
        /// 子项选择事件
        /// </summary>
        /// <param name="sender">子项</param>
        /// <param name="e">事件参数</param>
        void MaterialItem_TSSelectedMaterialItemEvent(object sender, TSSelectedMaterialItemArgs e)
        {
            // The owner is notified before _MaterialItem is updated, so its handler still sees the
            // previous SelectedItem.
            if (TSSelectedMaterialItemEvent != null)
            {
                TSSelectedMaterialItemEvent(sender, e);
            }

            // A report that carries no item clears the tracked selection.
            if (e.SelectedMaterialItem == null)
            {
                this._MaterialItem = null;
                return;
            }
            this._MaterialItem = e.SelectedMaterialItem;
            //若选择了子项将另一子项的选择改变
            if (this._MaterialItem.Selected)
            {
                // Clears Selected on every other displayed item, so at most one stays selected;
                // the exact type check skips any other control type, subclasses included.
                foreach (Control item in this.Controls)
                {
                    if (item.GetType() == typeof(TSMaterialItem))
                    {
                        TSMaterialItem MaterialItem = item as TSMaterialItem;
                        if (MaterialItem != this._MaterialItem)
                        {
                            MaterialItem.Selected = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose disposes the items in Controls along with the other children; this loop
            // frees the cached items of other material types, which are not parented here.
            if (disposing && (_dicMaterialItem != null))
            {
                foreach (Dictionary<long, TSMaterialItem> dicItems in _dicMaterialItem.Values)
                {
                    foreach (TSMaterialItem MaterialItem in dicItems.Values)
                    {
                        if (MaterialItem.Parent != this)
                        {
                            MaterialItem.Dispose();
                        }
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "TSMaterialItemCollection";
            this.Size = new System.Drawing.Size(400, 300);
            this.Load += new EventHandler(this.UserControl_Load);
            this.SizeChanged += new EventHandler(this._frmSizeChange);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
