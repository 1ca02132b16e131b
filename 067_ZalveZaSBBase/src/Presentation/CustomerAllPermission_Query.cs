/*
 * Holds customer permission filter values, which callers write through set-only properties, and
 * feeds them to the query in two ways. MakeListPageBySPParmTable extends the base parameter table
 * with one column per filter and fills it with a single row of the current values. OnPerformQuery
 * appends the custom criteria text to the criteria the query already has before the base class
 * runs it. Both methods read the fields when they are called, so the setters must run before the
 * list page or query is built.
 */
using System;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase.Presentation
{
    public partial class CustomerAllPermission_Query : PresentationQuery
    {
        public string CustomCriterial
        {
            set
            {
                customCriterial = value;
                return;
            }
        }
        public long UserID
        {
            set
            {
                userID = value;
                return;
            }
        }
        public long RegionNCodeID
        {
            set
            {
                regionNCodeID = value;
                return;
            }
        }
        public long CustomerNCodeID
        {
            set
            {
                customerNCodeID = value;
                return;
            }
        }
        public long MakeBillEmpNCodeID
        {
            set
            {
                makeBillEmpNCodeID = value;
                return;
            }
        }
        public bool DisplayUnPermission
        {
            set
            {
                displayUnPermission = value;
                return;
            }
        }

        /// <summary>
        /// 获得ListPage用的SqlTable
        /// </summary>
        /// <returns></returns>
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {
            System.Data.DataTable s = base.MakeListPageBySPParmTable();
            // Each column is added only if absent, because adding a column name that already
            // exists throws DuplicateNameException, and this method can be called again on the
            // same table.
            if (!s.Columns.Contains("UserID"))
            {
                s.Columns.Add("UserID", typeof(long));
            }
            if (!s.Columns.Contains("CriterialFilter"))
            {
                s.Columns.Add("CriterialFilter", typeof(string));
            }
            if (!s.Columns.Contains("RegionNCodeID"))
            {
                s.Columns.Add("RegionNCodeID", typeof(long));
            }
            if (!s.Columns.Contains("CustomerNCodeID"))
            {
                s.Columns.Add("CustomerNCodeID", typeof(long));
            }
            if (!s.Columns.Contains("MakeBillEmpNCodeID"))
            {
                s.Columns.Add("MakeBillEmpNCodeID", typeof(long));
            }
            if (!s.Columns.Contains("DisplayUnPermission"))
            {
                s.Columns.Add("DisplayUnPermission", typeof(bool));
            }

            System.Data.DataRow i = null;
            // Existing rows are cleared so that the table always ends with exactly one parameter
            // row.
            if (s.Rows.Count > 0)
            {
                s.Rows.Clear();
            }
            i = s.NewRow();
            // UserID, CriterialFilter and DisplayUnPermission are always written, while the three
            // ID filters are written only when positive.
            i["UserID"] = userID;
            i["CriterialFilter"] = customCriterial;
            // A value of zero or below leaves the column at its default of DBNull; for example,
            // regionNCodeID = 0 sends no region value, and 15 sends 15.
            if (regionNCodeID > 0)
            {
                i["RegionNCodeID"] = regionNCodeID;
            }
            if (customerNCodeID > 0)
            {
                i["CustomerNCodeID"] = customerNCodeID;
            }
            if (makeBillEmpNCodeID > 0)
            {
                i["MakeBillEmpNCodeID"] = makeBillEmpNCodeID;
            }
            i["DisplayUnPermission"] = displayUnPermission;
            s.Rows.Add(i);
            // AcceptChanges marks the new row Unchanged, so the table reads as committed and not
            // as a pending insert.
            s.AcceptChanges();
            return s;
        }

        /// <summary>
        /// 控制CriterialFilter权限
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            // The empty string in o means "no criteria" for both the custom text and the incoming
            // e.FieldsCriteria.
            string o = "";
            if (customCriterial != o)
            {
                // The " and " joiner goes in only when criteria already exist: "A=1" plus "B=2"
                // gives "A=1 and B=2", and an empty start gives just "B=2".
                if (e.FieldsCriteria != o)
                {
                    e.FieldsCriteria = e.FieldsCriteria + " and ";
                }
                e.FieldsCriteria = e.FieldsCriteria + customCriterial;
            }
            base.OnPerformQuery(e);
        }
    }
}
