/*
 * Forwards each query request to the base query as a new PerformQueryEventArgs built from the
 * incoming criteria, page index and first/last page flags.
 */
using ZalveZa.Presentation;

namespace ZalveZa.AM.Presentation
{
	public partial class CustomRegionAreaAndAmount4ItemProperty_Query : PresentationQuery
	{
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			string fieldsCriteria = (string)e.FieldsCriteria;
			string gridCriteria = (string)e.GridCriteria;
			int toPageIndex = (int)e.ToPageIndex;
			bool toFirstPage = (bool)e.ToFirstPage;
			bool toLastPage = (bool)e.ToLastPage;
			// Only these five values reach the base query, and nothing else set on e is passed on.
			base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
		}
	}
}
