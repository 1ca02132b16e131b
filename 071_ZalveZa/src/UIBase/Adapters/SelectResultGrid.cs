/*
 * Result grid for selection pages. A left double-click on a cell, or the Return key, runs the
 * page's btnSelect action through the query presentation. Any exception is passed to
 * WinFunction.DealWithError so it does not escape the grid's event handler.
 */
using System;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.UIControl;
using System.Windows.Forms;

using PERef = ZalveZa.PERef;
using ZalveZa.Adapter;

namespace ZalveZa.UIBase.Adapters
{
     internal partial class SelectResultGrid : ZalveZa.Adapter.AdapterResultGrid
    {
        private void ResultGrid_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only a left-button double-click with non-negative coordinates inside the cell
                // counts as a selection.
                if (e.Button == MouseButtons.Left && e.X >= 0 && e.Y >= 0)
                {
                    ((PresentationQuery)Presentation).PerformAction("btnSelect");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ResultGrid_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            try
            {
                // Return is caught in PreviewKeyDown, which sees the key before the grid's own key
                // handling runs.
                if (e.KeyCode == Keys.Return)
                {
                    ((PresentationQuery)Presentation).PerformAction("btnSelect");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
