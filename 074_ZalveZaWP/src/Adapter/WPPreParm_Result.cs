/*
 * After a grid cell click, enables the page-index button only when the grid has focus, a row is
 * focused, PageIndex is not 99 and the binding source holds more than one row.
 */
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Core;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Interface;
using ZalveZa.Helper;
using ZalveZa.Facade;
using ZalveZa.Domain;
using ZalveZa.Infrastructure;
using CYSAREX.Data.Entity;
using CYSAREX.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Adapter
{
    public partial class WPPreParm_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        #region 显示图层

        private void grdResult_Click(object sender, DataGridViewCellEventArgs e)
        {
            // The button may be absent, so it is checked before use.
            if (barbtnPageIndex != null)
            {
                barbtnPageIndex.Enabled = ((grdResult.Focused && (
                    (this.GetGridFocusRow().Value != null) && ((PageIndex != 99) && (BindingSource.Count > 1))
                    ))
                    );
            }
        }
        #endregion

    }
}
