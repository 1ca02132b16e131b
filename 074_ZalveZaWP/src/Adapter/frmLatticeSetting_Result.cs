/*
 * Declares part of a lattice-setting query result page. The only member added here is a private
 * grid cell handler whose body is empty, so calling it has no effect.
 */
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

using ZalveZa.ControlBase;
using ZalveZa.PageCommon.BasePageCommon;
using ZalveZa.ControlBase.CommonControl;
using ZalveZa.ControlBase.PopupList;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.DBAccess;
using ZalveZa.LOG;
using System.Windows.Forms;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Adapter
{
    public partial class frmLatticeSetting_Result : ItemAttribQueryPage_Result
    {
        private void DataGridView1_CellMouseUp(object sender, DataGridViewCellEventArgs e)
        {
            
        }
    }
}
