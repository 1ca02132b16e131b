/*
 * Limits each grid query to a single NCodeClassID. The caller sets NCodeClassID before a query
 * runs. OnPerformQuery then rebuilds the query arguments with that filter, keeps the incoming grid
 * criteria and paging settings, and passes the result to the base class.
 */
using System.Data.Common;
using System.Windows.Forms; 
using ZalveZa.Presentation;
namespace ZalveZa.SM.Presentation
{
	/// <summary>
	/// 检索数据
	/// </summary>
	public class TSParmRefNCodeValueList_Query : ZalveZa.Presentation.PresentationQueryPerm
	{
		public TSParmRefNCodeValueList_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
		/// <summary>
		/// Stays 0 until NCodeClassID is set, so a query run before that filters on class 0.
		/// </summary>
		private int nCodeClassID;

		internal int NCodeClassID
		{
			get
			{
				return nCodeClassID;
			}
			set
			{
				nCodeClassID = value;
			}
		}
		
		#region 转换请求完成
		protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
		{
            string fieldsCriteria = null;
            string gridCriteria = null;
            int toPageIndex = 1;
            
            bool toFirstPage = false;
            bool toLastPage = false;
            
			// The filter is the name and the value joined as text, so an ID of 7 gives
			// "NCodeClassID=7".
			fieldsCriteria = ("NCodeClassID=" + nCodeClassID);
			
			gridCriteria = e.GridCriteria;
            
			toPageIndex = e.ToPageIndex;
			toFirstPage = e.ToFirstPage;
			toLastPage = e.ToLastPage;
			
			// Only the field criteria are replaced here; the grid criteria and page target come
			// from e unchanged.
			base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
		}
		#endregion
		
		#region 自动生成的种子变量
        internal static void _SeedProcedureVariableAutomatically()
        {
			EM.ECM.SeedProcedureDomain.azil();
		}
		#endregion
	}
}
