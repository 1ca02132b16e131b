/*
 * Fast query page for material out-stock bills that builds its result adapter itself from the main
 * grid and a MaterialSellFilter instead of leaving that to the base. InitFilter must run before
 * OnGetAdapterResult, otherwise the result receives a null filter.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.Controls;
using ZalveZa.IM.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.UIBase_Perm;

#endregion	


namespace ZalveZa.IM.MaterialSell
{
    #region IMMaterialOutStockBill_q
	public partial class IMMaterialOutStockBill_q : UIQueryFast
	{
        /// <summary>
        /// Created by InitFilter and handed to each result adapter, so every result shares one
        /// filter.
        /// </summary>
        private MaterialSellFilter filter;
        private System.ComponentModel.IContainer components = null;

		#region Constructors

		#region Dispose
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != components))
			{
				components.Dispose();
			}
            base.Dispose(disposing);
		}
			
		//Basic
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion

		#endregion

		#region Properties

		//O/R PRESENTATION MAP属性 
		protected override Type PresentationQueryType
		{
			get { return typeof(IMMaterialOutStockBill_Query); }
		}
		protected override Type AdapterResultType
		{
            get { return typeof(IMMaterialOutStockBill_Result); }
		}

		#endregion
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // A new result object is built on each call, always bound to grdMain and the current
            // filter.
            return new IMMaterialOutStockBill_Result(this.grdMain, this.filter);      
        }

        private void InitFilter()
        {
            // Binds the filter to grdMain, the same grid the result adapter gets.
            this.filter = new MaterialSellFilter((MaterialSellType)4, this.grdMain, 7);
        }
	}
	#endregion
}
