/*
 * Delivery notices are searched on this fast query page, whose result adapter receives both the
 * main grid and a material-sale filter built over that same grid. The constructor first lays out
 * the page and then builds the filter. The scene that opened the page, read from the page
 * parameters, chooses between the sale and the outgoing-material filter kinds.
 * SMInvoiceMaterialHeader_Query serves as the query presentation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.SM.Presentation;
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.SM.MaterialSell
{
	/// <summary>
	/// 配发货管理-发货通知单-高级搜索页面
	/// </summary>
    public class SMInvoiceMaterialHeader_q : UIQueryFast
	{
		#region 成员
		private IContainer components = null;
		/// <summary>
		/// Null until InitializeFilter runs in the constructor; OnGetAdapterResult passes it as is,
		/// so a result built before then would get null.
		/// </summary>
		private MaterialSellFilter mMSF = null;
		#endregion

		#region 构造器
		/// <summary>
		/// 加载配发货管理-发货通知单-高级搜索对应的Presentation类
		/// </summary>
		protected override Type PresentationQueryType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return typeof(ZalveZa.SM.Presentation.SMInvoiceMaterialHeader_Query);
			}
		}

		/// <summary>
		/// 返回配发货管理与查询相关的类
		/// </summary>
		protected override Type AdapterResultType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterialHeader_Result);
			}
		}
		#endregion

		// The constructor was lost: as its siblings' (SMInvoiceMaterialInStock_q), the layout and the material-sale filter
		// over the page's grid, which its result takes.
		public SMInvoiceMaterialHeader_q(StringDict pageParms)
			: base(pageParms)
		{
			InitializeComponent();
			InitializeFilter();
		}

		#region 逻辑方法
		/// <summary>
		/// 返回配发货管理结果集管理器
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
		{
			return new ZalveZa.SM.Adapter.SMInvoiceMaterialHeader_Result(this.grdMain, this.mMSF);
		}
		#endregion

		#region 数据过滤方法
		#endregion

		#region 级联事件
		#endregion

		#region 私有方法
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		#region 打印 筛选按钮
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeFilter()
        {
            ZalveZa.PageCommon.Controls.MaterialSellType mst = ZalveZa.PageCommon.Controls.MaterialSellType.MaterialOut;
            // Only the exact scene value "20024" switches to MaterialSell; any other value keeps
            // the MaterialOut default set above.
            if (this.PageParms[SysScreenVars.sySceneByMenu.ToString()].Equals("20024"))
            {
                mst = ZalveZa.PageCommon.Controls.MaterialSellType.MaterialSell;
            }
            // The filter works on grdMain, the same grid that OnGetAdapterResult hands to the
            // result adapter.
            mMSF = new MaterialSellFilter(mst, this.grdMain, 7);
        } 
        #endregion
		#region Dispose
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				// The container exists only after InitializeComponent has run; the check guards a
				// page disposed before that.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
