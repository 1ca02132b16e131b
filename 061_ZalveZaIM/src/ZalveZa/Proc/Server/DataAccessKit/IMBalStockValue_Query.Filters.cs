// The lost piece of the stock-value query in ZalveZa.Proc.Server.DataAccessKit (061 src/ZalveZa/Proc/Server/
// DataAccessKit/IMBalStockValue_Query.cs): the filters its page sets before a query and the query sends as its
// procedure's parameters ("" = no filter; the item type as its number), and the result view it filters.
using System.Data;

namespace ZalveZa.Proc.Server.DataAccessKit
{
    partial class IMBalStockValue_Query
    {
        public string ItemTypeFilter = "";
        public string ItemNCodeFilter = "";
        public string ItemAttrib1Filter = "";
        public string ItemAttrib2Filter = "";
        public string ItemAttrib3Filter = "";
        public string ItemAttrib4Filter = "";
        public string ItemAttrib5Filter = "";
        public string ItemAttrib6Filter = "";

        private DataView resultView;
    }
}
