/*
 * Hosts a scrolling list of placement-mode tiles and relays tile events to whoever subscribes to
 * its public callbacks. Loading, on the control's Load event or a direct call, empties the
 * tracking list and the child controls. When a tile is selected, the selection handler records it
 * as the current item, updates each tile's IsSelect flag by ID and then notifies
 * ItemSelectedEvent. Double-clicks are relayed to ItemDoubleClickEvent. Every handler catches
 * TSException through its own Process method and logs any other exception, so errors from a
 * subscriber never leave the handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.Data.Info.Base;
using CYSAREX.Data.Info.System;
using ZENROVIO.Base.SqlCondition;
using ZalveZa.WP.IArgs;
using TSGlobalClass;
using CYSAREX.Data.Info.DesignMode;
using ZalveZa.BaseType;

namespace ZalveZa.WP.Controls.WPFitting
{
    /// <summary>
    /// 配件摆放方式集合 类
    /// </summary>
    public partial class WPFittingPutModeItemCollection : UserControl
    {
        #region 回调函数
        /// <summary>
        /// 配件摆放方式项 双击选择回调函数
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModeItemDoubleClickHandler ItemDoubleClickEvent;

        /// <summary>
        /// 配件摆放方式项 选择回调判断函数
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModeSelectedItemChangingHandler SelectedItemChangingEvent;

        /// <summary>
        /// 配件摆放方式项 选择回调函数
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModeItemSelectedHandler ItemSelectedEvent;
        #endregion

        #region 成员变量
        /// <summary>
        /// ForDoorStructSeries
        /// </summary>
        private bool _ForDoorStructSeries = false;

        /// <summary>
        /// IsView
        /// </summary>
        private bool _IsView = false;

        /// <summary>
        /// 门构造系列ID
        /// </summary>
        private long _DoorStructSeriesID = 0;

        #region 门窗配件摆放方式 集合
        /// <summary>
        /// 门窗配件摆放方式 集合
        /// </summary>
        private List<WPFittingPutModeItem> _WPFittingPutModeItem = new List<WPFittingPutModeItem>();
        #endregion

        #region 选中的配件摆放方式项
        /// <summary>
        /// 选中的配件摆放方式项
        /// </summary>
        private WPFittingPutModeItem _SelectedItem;
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// 配件摆放方式集合 构造函数
        /// </summary>
        public WPFittingPutModeItemCollection()
        {
            InitializeComponent();
        }

        #endregion

        #region 成员属性

        /// <summary>
        /// IsView
        /// </summary>
        public bool IsView
        {
            get
            {
                return _IsView;
            }
            set
            {
                _IsView = value;
            }
        }

        /// <summary>
        /// ForDoorStructSeries
        /// </summary>
        public bool ForDoorStructSeries
        {
            get
            {
                return _ForDoorStructSeries;
            }
            set
            {
                _ForDoorStructSeries = value;
            }
        }

        /// <summary>
        /// 门构造系列ID
        /// </summary>
        public long DoorStructSeriesID
        {
            get
            {
                return _DoorStructSeriesID;
            }
            set
            {
                _DoorStructSeriesID = value;
            }
        }
        /// <summary>
        /// 选中的配件摆放方式项
        /// </summary>
        public WPFittingPutModeItem SelectedItem
        {
            get
            {
                // Only the selection handler assigns this, so it stays null until a tile has been
                // selected.
                return _SelectedItem;
            }
        }
        #endregion

        #region 成员事件

        #region 加载事件

        /// <summary>
        /// 加载事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WPFittingPutModeItemCollection_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors raised while loading are handled here rather than passed to the Load
                // event's caller.
                LoadFittingPutModeItem();
            }
            catch (TSException ex)
            {
                // This catch must come before the general Exception catch, so a TSException gets
                // its own handling and is not only logged.
                ex.Process();
            }
            catch (Exception ex)
            {
                ExceptionProcess.ProcessWithLog(ex);
            }
        }
        #endregion

        #region 配件摆放方式项 双击选择事件
        /// <summary>
        /// 配件摆放方式项 双击选择事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WPFittingPutModeItemDoubleClick(object sender, ZalveZa.WP.IArgs.TSFittingPutModeItemArgs e)
        {
            try
            {
                // If nobody has subscribed, the double-click is dropped.
                if (ItemDoubleClickEvent != null)
                {
                    // The tile is passed as the sender. The new args carry only this control's
                    // IsView flag, not the tile.
                    ItemDoubleClickEvent(e.WPFittingPutModeItem, new TSFittingPutModeItemArgs() { IsView = _IsView });
                }
            }
            catch (TSException ex)
            {
                ex.Process();
            }
            catch (Exception ex)
            {
                ExceptionProcess.ProcessWithLog(ex);
            }
        }
        #endregion

        #region 配件摆放方式项 选择事件
        /// <summary>
        /// 配件摆放方式项 选择事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WPFittingPutModeItemSelected(object sender, ZalveZa.WP.IArgs.TSFittingPutModeItemArgs e)
        {
            try
            {
                // This is recorded before the loop. If e.WPFittingPutModeItem is null, the loop
                // throws when the list has tiles, the general catch logs it, and SelectedItem is
                // left null.
                _SelectedItem = e.WPFittingPutModeItem;
                // Matching is by FittingPutModeID, not by reference. With IDs 1, 2 and 3 and a
                // selected ID of 2, only tile 2 ends with IsSelect true. If two tiles share an ID,
                // both are flagged.
                foreach (WPFittingPutModeItem item in _WPFittingPutModeItem)
                {
                    // Each tile is cleared first, so a tile selected earlier loses its flag in the
                    // same pass.
                    item.IsSelect = false;
                    if (e.WPFittingPutModeItem.FittingPutModeID == item.FittingPutModeID)
                    {
                        // IsSelect only stores the flag and does not redraw the tile.
                        item.IsSelect = true;
                    }
                }
                if (ItemSelectedEvent != null)
                {
                    // Subscribers receive the tile as the sender, and IsView comes from this
                    // control. By now the flags and SelectedItem already reflect the new
                    // selection.
                    ItemSelectedEvent(e.WPFittingPutModeItem, new TSFittingPutModeItemArgs() { IsView = _IsView });
                }
            }
            catch (TSException ex)
            {
                ex.Process();
            }
            catch (Exception ex)
            {
                ExceptionProcess.ProcessWithLog(ex);
            }
        }
        #endregion

        #endregion

        #region 成员方法

        #region 加载 配件摆放方式项 集合

        #region LoadFittingPutModeItem 加载 配件摆放方式项 集合
        /// <summary>
        /// 加载 配件摆放方式项 集合 
        /// </summary>
        public void LoadFittingPutModeItem()
        {
            // The list and the child controls are cleared together so that the list never refers
            // to tiles that are no longer shown.
            _WPFittingPutModeItem.Clear();
            this.Controls.Clear();

            // IsView is read when the load runs. Set it before the control's Load event fires, or
            // call this method again after changing it.
            if (_IsView == false)
            {
                // When IsView is false, loading leaves the control empty. The tracking list is
                // empty too, so a later selection loop has no tiles to update.
                return;
            }
        }
        #endregion

        #endregion

        #region 增加配件摆放方式项
        /// <summary>
        /// 增加配件摆放方式项 
        /// </summary>
        public void AddWPFittingPutModeItem()
        {
        }
        #endregion

        #region 删除配件摆放方式项
        /// <summary>
        /// 删除配件摆放方式项
        /// </summary>
        /// <param name="item">配件摆放方式项</param>
        public void DeleteWPFittingPutModeItem(WPFittingPutModeItem item)
        {
        }
        #endregion

        #region  选中配件摆放方式项
        /// <summary>
        /// 选中配件摆放方式项 
        /// </summary>
        /// <param name="lngFittingPutModeID">配件摆放方式ID</param>
        public void SelectItem(long lngFittingPutModeID)
        {
        }
        #endregion

        #endregion
    }
}
