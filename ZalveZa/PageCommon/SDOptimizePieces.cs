// Lost pieces that 063 frmSDOptimize (the cutting form of the basic-data menu) calls under obfuscated names:
// n.ak, one material of the demand list (name, colour, piece lengths and quantities); m.aj.gbc, the demand
// rows grouped into those materials; m.aj.gbd, the hook run on each cutting result (nothing is shown of it);
// k.ah.gaa, the first sheet of the imported Excel file read as text rows, its heading row included.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace n
{
    internal class ak
    {
        internal string gcj = "";
        internal string gck = "";
        internal readonly List<int> Lengths = new List<int>();
        internal readonly List<int> Qtys = new List<int>();

        internal int[] gco() { return Lengths.ToArray(); }

        internal int[] gcp() { return Qtys.ToArray(); }
    }
}

namespace m
{
    internal static class aj
    {
        /// <summary>Groups the demand rows (ItemNCodeName, ItemColor, ItemLength, ItemQty) by name and colour, summing the quantity of equal lengths.</summary>
        internal static object gbc(DataTable dt)
        {
            List<n.ak> list = new List<n.ak>();
            Dictionary<string, n.ak> byKey = new Dictionary<string, n.ak>();
            foreach (DataRow dr in dt.Rows)
            {
                string name = Convert.ToString(dr["ItemNCodeName"]).TrimEnd();
                string color = Convert.ToString(dr["ItemColor"]).TrimEnd();
                n.ak item;
                if (!byKey.TryGetValue(name + "\r" + color, out item))
                {
                    item = new n.ak { gcj = name, gck = color };
                    byKey.Add(name + "\r" + color, item);
                    list.Add(item);
                }
                int length = Convert.ToInt32(dr["ItemLength"]);
                int index = item.Lengths.IndexOf(length);
                if (index < 0)
                {
                    item.Lengths.Add(length);
                    item.Qtys.Add(Convert.ToInt32(dr["ItemQty"]));
                }
                else
                {
                    item.Qtys[index] += Convert.ToInt32(dr["ItemQty"]);
                }
            }
            return list;
        }

        internal static void gbd(DataTable dtResult, n.ak item) { }
    }
}

namespace k
{
    internal static class ah
    {
        internal static void gaa(string filePath, out DataTable dt)
        {
            dt = new DataTable();
            IWorkbook book;
            using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                book = WorkbookFactory.Create(fs);
            ISheet sheet = book.GetSheetAt(0);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                while (dt.Columns.Count < row.LastCellNum)
                    dt.Columns.Add("Column" + (dt.Columns.Count + 1), typeof(string));
                DataRow dr = dt.NewRow();
                for (int c = 0; c < row.LastCellNum; c++)
                {
                    ICell cell = row.GetCell(c);
                    dr[c] = cell == null ? "" : cell.ToString();
                }
                dt.Rows.Add(dr);
            }
        }
    }
}
