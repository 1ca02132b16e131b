/*
 * Code-behind for the filter/sort popup's date menu, dismissal rule and data refresh. Every preset
 * date item's click handler passes one enum value to ApplyPresetDateFilter, while the Custom item
 * goes through ApplyDateFilter instead. Any exception is handed, with this popup as the source, to
 * RunCommonRoutine. PopupCancel keeps the popup open when the click falls inside whichever of its
 * sub-menus is showing. OnRefreshRequested disables search, starts a background thread running
 * RefreshInBackground, and starts a Windows Forms timer whose ticks run OnRefreshTick on the UI
 * thread; the thread and the timer are kept in the loadThread and refreshTimer fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ZalveZa.UIControl
{
    #region 过滤排序的Popup

    /// <summary>
    /// 过滤排序的Popup
    /// </summary>
    public partial class TSColumnFilterSort_New : PopupWindow  
    {
   
        /// <summary>
        /// Every preset handler below follows this shape, so an exception while applying a filter
        /// goes to RunCommonRoutine instead of escaping the click event.
        /// </summary>
        void OnLastMonthClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.LastMonth);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnNextQuarterClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.NextQuarter);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnThisQuarterClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.ThisQuarter);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnLastQuarterClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.LastQuarter);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        /// <summary>
        /// The quarter and month handlers that follow differ only in the enum value they pass on.
        /// </summary>
        void OnQuarter1Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Quarter1);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnQuarter2Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Quarter2);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnQuarter3Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Quarter3);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnQuarter4Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Quarter4);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth01Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month01);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth02Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month02);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth03Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month03);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth04Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month04);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth05Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month05);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth06Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month06);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth07Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month07);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth08Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month08);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth09Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month09);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth10Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month10);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth11Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month11);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        void OnMonth12Click(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Month12);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
       
        /// <summary>
        /// Custom is the only handler here that calls ApplyDateFilter rather than
        /// ApplyPresetDateFilter.
        /// </summary>
        void OnCustomClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.Custom);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

       
        void OnDateButtonMouseDown(object sender, MouseEventArgs e)
        {

        }


        /// <summary>
        /// 销毁释放掉当前的窗体
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {            
            // Managed components are released only on an explicit Dispose; on the finalizer path,
            // where disposing is false, they are left alone. The base class is disposed in both
            // cases.
            if (disposing)
            { 
                if(components != null)                
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 单击了popup窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void PopupCancel(object sender, PopupCancelEventArgs e)
        {

            // _cancel starts false, so the popup closes normally unless a check below finds the
            // cursor inside a visible menu.
            bool _cancel = false;
            Rectangle rectTool;
            // The loop runs once, and every branch ends in break, so it acts as a first-match
            // block. If moreDropDown and columnDropDown are both visible, only moreDropDown's
            // bounds are tested.
            while (true) { 

                if (moreDropDown.Visible)
                {
                    // The menu item's Owner is the strip that hosts it, so its Bounds is the area
                    // of that whole menu. The area is compared with the cursor location carried by
                    // the event.
                    rectTool = cancelMenuItem.Owner.Bounds;
                 
                    _cancel = rectTool.Contains(e.CursorLocation);

                    break;
                }
                // Both the drop-down and the auto-size item must be visible; when the item is
                // hidden, this menu gives no reason to stay open.
                if (columnDropDown.Visible && columnAutoSizeMenuItem.Visible)
                {
                    rectTool = columnAutoSizeMenuItem.Owner.Bounds;

                    _cancel = rectTool.Contains(e.CursorLocation);

                    break;
                }

                // This branch tests the date filter button's visibility rather than a drop-down's,
                // then uses the menu that owns ascendingMenuItem as the area to hit.
                if (dateFilterButton.Visible && ascendingMenuItem.Visible)
                {
                    rectTool = ascendingMenuItem.Owner.Bounds;

                    _cancel = rectTool.Contains(e.CursorLocation);

                    break;
                }

                break;
            }
            
            // A click inside an open sub-menu must not close the parent popup; otherwise choosing
            // an item would dismiss the popup before the item acts.
            if (_cancel)
            {
                //击中下拉菜单
                e.Cancel = true;
            }
            
            // The base handler runs even when the close has been cancelled, so it sees the final
            // value of e.Cancel.
            base.PopupCancel(sender, e);        

        }


        
        /// <summary>
        /// 创建加载数据的线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRefreshRequested(object sender, EventArgs e)
        {
            try
            {
                // Search is switched off before the load starts, so the user cannot act on partial
                // data while the thread fills it in.
                SetSearchEnabled(false);

                // The root node's text is blanked for the duration of the load.
                rootNode.Text = "";

                // IsBackground must be set before Start. As a background thread, it will not keep
                // the process alive if the application exits mid-load.
                loadThread = new Thread(RefreshInBackground);
                loadThread.IsBackground = true;
                loadThread.Start();

                // A Windows Forms timer raises Tick on the UI thread, so OnRefreshTick can touch
                // controls that the worker thread cannot. No Interval is set, so the default of
                // 100 ms applies. A new thread and timer are created on each call.
                refreshTimer = new System.Windows.Forms.Timer();
                refreshTimer.Tick += new EventHandler(OnRefreshTick);
                refreshTimer.Start();
            }
            catch (Exception ex)
            {
                // Failures while setting up the thread or timer are reported the same way as the
                // date handlers' failures.
                RunCommonRoutine(this, ex);
            }
        }

    }
    #endregion
}
