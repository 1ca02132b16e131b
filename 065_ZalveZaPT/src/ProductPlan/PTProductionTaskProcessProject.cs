/*
 * A query page on the UIQueryFast base that names the presentation query, criteria and button
 * adapter types and builds its result adapter from grdMain and the filter control. Its filter is
 * created with the None type and raises MakeKnownCheckedEvent. The handler for that event looks up
 * the page's button adapter through QueryPresentation and shows or hides its linkage button to
 * match the check flag. The filter control, the grid and the button adapter are the state these
 * members share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FX = FastReport.Utils;
using FastReport.DevComponents.DotNetBar;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase;

using ZalveZa.BaseType;

using CYSAREX.DWPUB.Contants;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Helper;

namespace ZalveZa.PT.ProductPlan
{
    public partial class PTProductionTaskProcessProject : UIQueryFast
    {
        #region Type
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.PT.Presentation.PTProductionTaskProcessProject_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTProductionTaskProcessProject_Criteria); }
        }

        /// <summary>
        /// The event handler below casts QueryPresentation.AdapterButton to this same type, so the
        /// two have to stay in step.
        /// </summary>
        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTProductionTaskProcessProject_Button); }
        }

        #endregion Type

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new ZalveZa.PT.Adapter.PTProductionTaskProcessProject_Result(grdMain, filterControl);
        }

        private void Add_Filter()
        {
            PriductionFilterCtrlType filterType = PriductionFilterCtrlType.None;

            filterControl = new CtlProductionTaskFilter(filterType, grdMain, 7);
            // The handler is attached to the control created just above, so a later Add_Filter
            // call wires a fresh control rather than reusing the old one.
            filterControl.MakeKnownCheckedEvent += new CtlProductionTaskFilter.MakeKnownCheckedEventHandler(_Filter_MakeKnownCheckedEvent);
        }

        private void _Filter_MakeKnownCheckedEvent(object sender, MakeKnownCheckEventArgs e)
        {
            try
            {
                // An as cast gives null when the button adapter is of another type, and the member
                // access that follows then throws into the catch below.
                ZalveZa.PT.Adapter.PTProductionTaskProcessProject_Button objButton
                    = this.QueryPresentation.AdapterButton as ZalveZa.PT.Adapter.PTProductionTaskProcessProject_Button;

                // If the adapter has no linkage button, the event is ignored.
                if (objButton.btnLinkageMakeKnown != null)
                {
                    // The button's visibility follows bMakeKnownCheck: true shows it and false
                    // hides it.
                    if (e.bMakeKnownCheck)
                    {
                        objButton.btnLinkageMakeKnown.Visible = true;
                    }
                    else
                    {
                        objButton.btnLinkageMakeKnown.Visible = false;
                    }
                }
            }
            catch (System.Exception exp)
            {
                // Errors are reported here and do not propagate back to the filter control that
                // raised the event.
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are freed only when disposing is true; the base is disposed on
            // both paths.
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
