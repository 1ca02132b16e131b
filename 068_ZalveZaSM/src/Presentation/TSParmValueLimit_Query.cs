/*
 * Limits each grid query to a single BOMDoorHeaderID. The caller assigns BOMDoorHeaderID first.
 * OnPerformQuery then swaps in that filter and forwards the request to the base class with the
 * caller's grid criteria and paging settings.
 */
using System.Data.Common;
using System.Windows.Forms; 
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
	/// <summary>
	/// 检索数据
	/// </summary>
	public class TSParmValueLimit_Query : ZalveZa.Presentation.PresentationQuery
	{
		public TSParmValueLimit_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
		/// <summary>
		/// Stays 0 until BOMDoorHeaderID is set, so an early query filters on header 0.
		/// </summary>
		private long bomDoorHeaderID;

		public long BOMDoorHeaderID
		{
			get
			{
				return bomDoorHeaderID;
			}
			set
			{
				bomDoorHeaderID = value;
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

			// The filter is built as plain text, so an ID of 1234 gives "BOMDoorHeaderID=1234".
			fieldsCriteria = ("BOMDoorHeaderID=" + bomDoorHeaderID);

			gridCriteria = e.GridCriteria;

			toPageIndex = e.ToPageIndex;
			toFirstPage = e.ToFirstPage;
			toLastPage = e.ToLastPage;

			// A new args object is passed on, so e itself is not changed.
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
