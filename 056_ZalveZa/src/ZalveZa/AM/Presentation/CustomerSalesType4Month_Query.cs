/*
 * Lets the base handle each query result, then has the adapter's CustomerSalesType4Month_Result
 * configure the grid columns from the returned DataView.
 */
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.AM.Adapter;

namespace ZalveZa.AM.Presentation
{
	public partial class CustomerSalesType4Month_Query : PresentationQueryPerm
	{
	    public CustomerSalesType4Month_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
		{
			base.OnHandleQueryResult(args);
			DataView resultData = (DataView)args.ResultData;
			// The result object is taken from AdapterResult only on first use and is then reused,
			// so a later change to AdapterResult is not seen here.
			if (mResult == null)
			{
				mResult = this.AdapterResult as CustomerSalesType4Month_Result;
			}
			mResult.ConfigureGridColumns(resultData);
		}


	}
}
