/*
 * Tracks whether any item on the tool strip is visible and raises EmptyToContain or ContainToEmpty
 * when that state flips. Adding an ERPToolButton hooks its VisibleChanged and removing one unhooks
 * it. Each visibility change rescans all items against the HadVisibleButton flag. Tab and
 * Shift+Tab are also intercepted to move the selection two items at a time.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZalveZa.Controls
{
    public class ERPToolStrip : ToolStrip
    {
        /// <summary>
        /// True while the strip is treated as showing no visible item and false once a visible one
        /// has been reported; it starts true because a new strip is empty.
        /// </summary>
        bool HadVisibleButton;

        public event EventHandler EmptyToContain;
        public event EventHandler ContainToEmpty;

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            try
            {
                ERPToolButton tsBtn = e.Item as ERPToolButton;
                if (tsBtn != null)
                {
                    tsBtn.VisibleChanged += new EventHandler(tsBtn_VisibleChanged);
                    // Only a visible ERPToolButton added while the strip is in the empty state
                    // raises EmptyToContain, and other item types are not hooked at all.
                    if (HadVisibleButton && tsBtn.Visible)
                    {
                        if (EmptyToContain != null)
                        {
                            // The flag changes only when a subscriber exists, so without one the
                            // state stays as it was.
                            HadVisibleButton = false;
                            EmptyToContain(this, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);
            try
            {
                ERPToolButton tsBtn = e.Item as ERPToolButton;
                if (tsBtn != null)
                    tsBtn.VisibleChanged -= new EventHandler(tsBtn_VisibleChanged);
                // Reaching zero items raises ContainToEmpty whatever the flag held before, and
                // items of every type count toward this.
                if (Items.Count == 0)
                {
                    if (ContainToEmpty != null)
                    {
                        HadVisibleButton = true;
                        ContainToEmpty(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void tsBtn_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // pb ends true only if no item of any type is visible, so a visible separator
                // beside hidden buttons still counts as containing.
                bool pb = true;
                foreach (ToolStripItem ti in Items)
                {
                    if (ti.Visible)
                    {
                        pb = false;
                        break;
                    }
                }
                // Events fire only on a change: empty with the flag false gives ContainToEmpty,
                // non-empty with the flag true gives EmptyToContain, and other combinations do
                // nothing.
                if (pb && !HadVisibleButton)
                {
                    if (ContainToEmpty != null)
                    {
                        HadVisibleButton = true;
                        ContainToEmpty(this, EventArgs.Empty);
                    }
                }
                else
                    if (!pb && HadVisibleButton)
                        if (EmptyToContain != null)
                        {
                            HadVisibleButton = false;
                            EmptyToContain(this, EventArgs.Empty);
                        }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            try
            {
                // Tab moves two items forward, matching a layout where buttons and separators
                // alternate; with items [btn, sep, btn, sep, btn], a selected item 0 moves to 2,
                // and 2 moves to 4.
                if (keyData == Keys.Tab)
                {
                    //move focus among toolstrips
                    int von = Items.Count - 2;
                    // The bound Count - 2 keeps i + 2 in range, so the last two items never move
                    // forward and fall through to base handling.
                    for (int i = 0; i < von; i++)
                    {
                        if (Items[i] is ToolStripSeparator)
                            continue;

                        if (Items[i].Selected == true)
                        {
                            Items[i + 2].Select();
                            return true;
                        }
                    }
                }
                else if (keyData == (Keys.Shift | Keys.Tab))
                {
                    //move focus back among toolstrips
                    Int32 tsbtnCnt = Items.Count;
                    // Starting at 2 keeps i - 2 non-negative, so items 0 and 1 fall through to
                    // base handling.
                    for (Int32 i = 2; i < tsbtnCnt; i++)
                    {
                        if (Items[i] is ToolStripSeparator)
                            continue;

                        if (Items[i].Selected == true)
                        {
                            Items[i - 2].Select();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            // This runs for other keys, when no selected item matched, or after a logged
            // exception, so the default key handling still applies.
            return base.ProcessCmdKey(ref m, keyData);
        }

        public ERPToolStrip()
        {
            HadVisibleButton = true;
            ZalveZa.Helper.WinFunction.SetDefaultFont(this);
        }
    }
}
