/*
 * Limits the query to rows whose BOMDoorHeaderID is in the comma-separated BOMDoorHeaderIDList
 * page parameter, and clears any grid criteria. Each list entry is parsed as a long before it goes
 * into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Presentation
{
    public class SNFormulaMulti_Query : PresentationQuery
    {
        public SNFormulaMulti_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fc = "";

            // A single-pass loop in which break acts as an early exit, leaving the criteria empty
            // when the parameter is absent.
            while (true)
            {
                if (PageParms.ContainsKey("BOMDoorHeaderIDList") == false)
                    break;

                if (fc != "")
                    fc += " and ";

                // An empty list gives "1!=1", which returns no rows instead of every row.
                if (Convert.ToString(PageParms["BOMDoorHeaderIDList"]) != "")
                {
                    // For example, "5, 7,x" gives "BOMDoorHeaderID in (5,7)". If no entry parses,
                    // the result is "in (null)", which matches no row.
                    fc += "BOMDoorHeaderID in (" +
                        ToSqlIdList(PageParms["BOMDoorHeaderIDList"]) + ")";
                }
                else
                {
                    fc += "1!=1";
                }

                break;
            }


            e.FieldsCriteria = fc;

            e.GridCriteria = "";

            base.OnPerformQuery(e);
        }

        private static string ToSqlIdList(object value)
        {
            List<string> ids = new List<string>();
            // Entries are trimmed before parsing, and entries that do not parse are skipped.
            foreach (string part in (Convert.ToString(value) ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return ids.Count > 0 ? string.Join(",", ids) : "null";
        }

    }
}
