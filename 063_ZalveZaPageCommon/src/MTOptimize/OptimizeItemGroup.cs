/*
 * Collects DataRows into one group. AddRow imports each row into the group's own table and also
 * records the row's ItemAttrib1 and ItemQty in parallel lists. Index i of both arrays matches the
 * i-th imported row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.PageCommon.MTOptimize
{
    internal class OptimizeItemGroup
    {
        public long GroupId;
        public object Tag1;
        public object Tag2;
        public object Tag3;
        private List<int> itemAttribs;
        private List<int> itemQtys;
        public DataTable Rows;

        public int[] ItemAttribs
        {
            // ToArray returns a new copy each time, so callers cannot change the internal list.
            get { return itemAttribs.ToArray(); }
        }

        public int[] ItemQtys
        {
            get { return itemQtys.ToArray(); }
        }

        public void AddRow(DataRow e)
        {
            if (this.Rows == null)
            {
                // Clone copies only the schema of the first row's table, not its rows.
                this.Rows = e.Table.Clone();
            }
            // DBNull becomes 0; a value Convert cannot read as a number throws instead.
            int attrib = e["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToInt32(e["ItemAttrib1"]);
            int qty = e["ItemQty"] == DBNull.Value ? 0 : Convert.ToInt32(e["ItemQty"]);
            this.itemAttribs.Add(attrib);
            this.itemQtys.Add(qty);
            this.Rows.ImportRow(e);
        }

        public OptimizeItemGroup()
        {
            this.itemAttribs = new List<int>();
            this.itemQtys = new List<int>();
        }
    }
}
