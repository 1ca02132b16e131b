/*
 * Passes the grid to the base adapter and wires the grid-selection and fax-download events to
 * their handlers.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{    
	public partial class FCSendFax_Result
	{        
		public FCSendFax_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
		}
        private void InitializeComponent()
        {
            this.grdMain.SelectionChanged += new System.EventHandler(this.grdMain_SelectionChanged);
            
            this.lstFax.FileDownload += new ZalveZa.UIControl.AccessoryListView.FileDownloadEventHandler(this.lstFax_Click);
        }
    }

}
