/*
 * A query page on the UIQueryFast base that names the presentation query, adapter result and
 * adapter criteria types the base works with. It builds its result adapter from the main grid and
 * the filter control. The filter control is created in MPS mode and bound to grdMain. The result
 * adapter receives whichever filter control is assigned at the moment it is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using FX = FastReport.Utils;
using FastReport.DevComponents.Editors.IntegerInput;
using FastReport.DevComponents.DotNetBar;
using ZalveZa.UIBase;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.Controls;

using ZalveZa.BaseType;

using CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;



namespace ZalveZa.PT.ProductPlan
{
    /// <summary>   
    /// 工序查詢(改進)-查詢模式
    /// </summary>
    public partial class PTProductProcessProjectNew : UIQueryFast
    {
        #region Type
        /// <summary>
        /// Each of these overrides returns one fixed Type, which tells the base class which
        /// presentation or adapter class to work with.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.PT.Presentation.PTProductProcessProjectNew_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTProductProcessProjectNew_Result); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTProductProcessProjectNew_Criteria); }
        }

        #endregion Type

        /// <summary>
        /// Passes grdMain and the current filterControl to the result adapter, so the filter has to
        /// be assigned before this runs for the adapter to see it.
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new ZalveZa.PT.Adapter.PTProductProcessProjectNew_Result(grdMain, filterControl);
        }

        private void Add_Filter()
        {
            PriductionFilterCtrlType filterType = PriductionFilterCtrlType.MPS;
            // Each call replaces filterControl with a new control bound to grdMain.
            filterControl = new CtlProductionTaskFilter(filterType, grdMain, 7);
        }

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose (disposing true) releases the designer container; the
            // finalizer path goes straight to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
