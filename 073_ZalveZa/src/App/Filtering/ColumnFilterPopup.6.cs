/*
 * Loading resets the filter display, runs ForceRefresh on a new thread and starts a timer whose
 * ticks call OnRefreshTimerTick; any exception during load is handed to ForwardToCommonFunction.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace App.Filtering
{
    internal partial class ColumnFilterPopup : Form
    {
        protected override void Dispose(bool e)
        {
            // Components are released only when the flag is true, meaning explicit disposal rather
            // than finalization.
            if (e && components != null)
            {
                DisposeObject(components);
            }

            base.Dispose(e);
        }

        private void OnFormLoad(object e, EventArgs g)
        {
            try
            {
                SetFilterVisible(false);
                SetTreeNodeText(filterItems, "");
                sortPanel = new Thread(new ThreadStart(ForceRefresh));
                SetThreadIsBackground(sortPanel, true);
                StartThread(sortPanel);
                // The timer starts after the thread, so its ticks can overlap ForceRefresh.
                pollTimer = new System.Windows.Forms.Timer();
                AddTimerTickHandler(pollTimer, new EventHandler(OnRefreshTimerTick));
                StartTimer(pollTimer);
            }
            catch (Exception m)
            {
                ForwardToCommonFunction(this, m);
            }
        }
    }
}
