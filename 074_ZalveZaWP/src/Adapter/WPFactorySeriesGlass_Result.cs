/*
 * Result grid for the glass set definition, built as a partial class on AdapterResultGrid, with
 * grid event handlers, overrides for data binding, column building and multi-input reading, and
 * methods to save the set and lock the grid. Of these members, only the data-binding override has
 * a body, and it hands its arguments to the base class unchanged, so paging, aggregates and
 * binding all follow the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonLib.Data;
using DevExpress.Data;
using DevExpress.Utils;
using ZalveZa;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.IMPEX;
using CYSAREX.Common.Core.Data;
using CYSAREX.Common.Core;
using ZalveZa.Adapter;
using ZalveZa.Adapter.Business;
using ZalveZa.Core;
using ZalveZa.Data;
using ZalveZa.Datamodel;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.CommonFunc;
using ZalveZa.Recipe;
using ZalveZa.Mail;
using ZalveZa.Model;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 玻璃套件定义
    /// </summary>
    public partial class WPFactorySeriesGlass_Result : AdapterResultGrid
    {
        #region Event Handler

        /// <MetaDataID>{e457771c-d3dd-45c0-91cb-53aa3b486677}</MetaDataID>
        void grid_CellPromptNeedAdditionalFilterValues(object sender, CellPromptParmsNeedArgs e)
        {
        }

        /// <MetaDataID>{11ed2d4a-8bdb-49b7-b8d1-03adb5b4a5b0}</MetaDataID>
        void grid_CellMouseUp(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Receives the CellPromptBizObjCreatedArgs raised after the prompt creates its business
        /// object, and returns without changing that object.
        /// </summary>
        void grid_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
        }

        void mainDataGridView_filterdatagridview_EditingControlShowing(object sender, EventArgs e)
        {

        }
        #endregion
        #region Overrides of AdapterResult

        /// <MetaDataID>{e8657e75-6646-458f-ad46-107bb7382188}</MetaDataID>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Passing all four arguments through unchanged keeps the base class's handling of the
            // result view, the target page index, the total page count and the extra aggregate
            // columns.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <MetaDataID>{a8c6ddb7-fb75-49ce-bc4f-e8c23e1567db}</MetaDataID>
        protected override void OnGridColumnBuilt()
        {
        }
        #endregion


        #region Methods
        /// <MetaDataID>{fed1587c-9fa4-4a75-8b0c-b180db999681}</MetaDataID>
        public void SaveGlassSet()
        {
        }
        #endregion
        #region Override
        /// <MetaDataID>{845270ad-0a96-45cc-b109-555abf64a598}</MetaDataID>
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
        }

        #region InClass Methods
        /// <MetaDataID>{7900bd52-2609-4324-860a-e54395e5a13d}</MetaDataID>
        void LockDataGridView()
        {
            
        }

        /// <summary>
        /// Internal, so other types in the same assembly can call it with the wanted lock state.
        /// </summary>
        internal void SetGridLocked(bool locked)
        {
        }
        #endregion
        #endregion
    }
}
