/*
 * Adapter for the result grid of the custom filter screen, built on AdapterResultGrid.
 * Column-header double-clicks on the standard and extended grids both go to the base
 * GridHeaderMouseDoubleClick, so the two grids share one header behaviour. A double-click on one
 * header cell of dgwMain closes the adapter through the owning WPCustomFilterPanel.
 */
using System.Data;
using System.Windows.Forms;
using ZalveZa.Logic;
using ZalveZa.Controls;
using ZalveZa.PERef;
using System.Data.Common;

using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.CommonUI.Controls;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter 
{
    /// <summary>
    /// Filter结果表格Adapter
    /// </summary>
    public class WPCustomFilter_Result : AdapterResultGrid
    {
        //Event
        private void GridStandard_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the original sender and arguments on, so the base handler can tell which grid
            // was clicked and which column.
            this.GridHeaderMouseDoubleClick(sender, e);
        }

        private void GridExtend_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.GridHeaderMouseDoubleClick(sender, e);
        }

        private void cmbSourcePKCode_OnPreCreateInputParam(object sender, CellPromptParmsNeedArgs args)
        {

        }

        private void cmbSourcePKCode_OnBusinessObjectCreated(object sender, CellPromptBizObjCreatedArgs args)
        {
        }      

        private void dgwMain_CellMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 means the header row, so only a double-click on the header of column
            // index 3 exits. MainPanel must be a WPCustomFilterPanel, or the cast throws
            // InvalidCastException.
            if (3 == e.ColumnIndex && -1 == e.RowIndex)
            {
                ((WPCustomFilterPanel)MainPanel).ExitAdapter();
            }            
        }

        private void dgwMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        protected override void OnGridColumnBuilt()
        {
        }

        /// <summary>
        /// 用于从详细表取数据
        /// </summary>
        /// <returns></returns>
        public DataView GetDetail()
        {  
              
            return null;
        }

        // 返回取到的信息
        protected override void OnReadMultiInput(ReadMultiInputArgs args) 
        {
             


        }
    }
}
