/*
 * Narrows purchase-order list queries by adding conditions to the grid filter before the base
 * query runs. If "NCodeItemIDstr" holds text, ItemNCodeID must be in the IDs parsed from it, and
 * in every case PurchaseStatus must be 1 or 2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.PM.Presentation
{
    /// <summary>
    /// PurchaseOrderList_PresentationModel
    /// Table Information:采单
    /// </summary>
    public class PurchaseOrderList_Query : PresentationQuery
    {
        public PurchaseOrderList_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            var filter = (string)e.GridCriteria;
            bool toLastPage = e.ToLastPage;
            var criteria = (string)e.FieldsCriteria;
            // 查询指定采购/骨干的采单
            if (PageParms.ContainsKey("NCodeItemIDstr") && !string.IsNullOrWhiteSpace(PageParms["NCodeItemIDstr"]))
            {
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    filter += " and ";
                }
                // ToIdList keeps only numeric IDs, so the text inside "in (...)" is numbers and
                // commas or the word NULL.
                filter += string.Format("ItemNCodeID in ({0})", ToIdList(PageParms["NCodeItemIDstr"]));
            }
            // The status condition is always added, so the filter passed on is never empty.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                filter += " and ";
            }
            filter += " PurchaseStatus in (1,2)";

            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            PerformQueryEventArgs args = new PerformQueryEventArgs(criteria, filter, toPageIndex, toFirstPage, toLastPage);
            base.OnPerformQuery(args);
        }

        /// <summary>
        /// For example, " 5, x,7" gives "5,7". If nothing parses, it gives "NULL", and "in (NULL)"
        /// matches no rows in SQL.
        /// </summary>
        private static string ToIdList(string ids)
        {
            var parts = new List<string>();
            foreach (var part in ids.Split(','))
            {
                long id;
                // Each part is trimmed and written back in long's own format, so surrounding
                // spaces and text that is not a number never reach the filter.
                if (long.TryParse(part.Trim(), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return parts.Count > 0 ? string.Join(",", parts) : "NULL";
        }
    }
}
