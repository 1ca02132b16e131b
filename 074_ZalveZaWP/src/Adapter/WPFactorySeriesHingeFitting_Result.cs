/*
 * Result grid for hinge fittings, a partial class on AdapterResultGrid that declares a
 * cell-position handler and an override for reading multiple inputs; neither has a body here.
 */
using System.Windows.Forms;
using CommonLib.Data;
using DevExpress.Utils;
using ZalveZa;
using ZalveZa.IMPEX;
using CYSAREX.Common.Core.Data;
using CYSAREX.Common.Core;
using ZalveZa.Adapter;
using ZalveZa.Adapter.Business;
using ZalveZa.Controls;
using ZalveZa.Core;
using ZalveZa.Data;
using ZalveZa.Datamodel;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.CommonFunc;
using ZalveZa.Recipe;

namespace ZalveZa.WP.Adapter
{
    public partial class WPFactorySeriesHingeFitting_Result : AdapterResultGrid
    {
        #region Event Handler

        /// <summary>
        /// Because the handler leaves Cancel on the DataGridViewCellCancelEventArgs untouched, the
        /// cell position change goes ahead.
        /// </summary>
        private void grid_CellPositionNeedChange(object sender, DataGridViewCellCancelEventArgs e)
        {
        }
        #endregion
        #region Methods

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
        }
        #endregion
    }




}
