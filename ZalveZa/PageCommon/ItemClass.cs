using System;
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// One material class of a cutting run (PerformOptimize): the rows of one item code and colour, with the
    /// piece lengths (ItemAttrib1) and their summed quantities (ItemQty).
    /// </summary>
    public class ItemClass
    {
        private readonly List<int> lengths = new List<int>();
        private readonly List<int> counts = new List<int>();

        public long NCodeID;
        public string NCode = "";
        public string NCodeName = "";
        public string ColorAttrib = "";

        internal void Add(int length, int qty)
        {
            int index = lengths.IndexOf(length);
            if (index < 0)
            {
                lengths.Add(length);
                counts.Add(qty);
            }
            else
            {
                counts[index] += qty;
            }
        }

        public int[] GetArrRatio()
        {
            return lengths.ToArray();
        }

        public int[] GetArrNum()
        {
            return counts.ToArray();
        }
    }

    public static class ItemClassHelper
    {
        /// <summary>Groups the material rows by item code and colour, in the order the classes first appear.</summary>
        public static List<ItemClass> GetItemClassList(DataTable dtMeterial)
        {
            List<ItemClass> list = new List<ItemClass>();
            Dictionary<string, ItemClass> byKey = new Dictionary<string, ItemClass>();
            foreach (DataRow dr in dtMeterial.Rows)
            {
                long nCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                string color = dr["ItemAttrib4"].ToString().TrimEnd();
                string key = nCodeID + "\n" + color;
                ItemClass c;
                if (!byKey.TryGetValue(key, out c))
                {
                    c = new ItemClass();
                    c.NCodeID = nCodeID;
                    c.NCode = dtMeterial.Columns.Contains("ItemNCode") ? dr["ItemNCode"].ToString().TrimEnd() : "";
                    c.NCodeName = dr["ItemNCodeName"].ToString().TrimEnd();
                    c.ColorAttrib = color;
                    byKey.Add(key, c);
                    list.Add(c);
                }
                c.Add(Convert.ToInt32(dr["ItemAttrib1"]), Convert.ToInt32(dr["ItemQty"]));
            }
            return list;
        }
    }
}
