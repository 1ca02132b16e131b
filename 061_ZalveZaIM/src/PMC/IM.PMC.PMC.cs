using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.IM.PMC
{
    //自定义类
    public partial class PMCData
    {
        internal string totPanicRate;
        internal string totPanicRateCurr;
        internal string value;
        internal List<DataRow> subList;
        internal List<DataRow> metalSubList;
        internal List<DataRow> dayrateList;

        internal string mtrdesig;
        internal string mtrmarket;
        internal string mtrgoldtype;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PMCData()
        {
            InitRuntime();
            // Totals and value are held as strings, so zero is the text "0", not a number; readers
            // parse them before doing arithmetic.
            this.totPanicRate = "0";
            this.totPanicRateCurr = "0";
            this.value = "0";
            // Lists start empty rather than null, so callers can add rows or iterate them without
            // a null check.
            this.subList = new List<DataRow>();
            this.metalSubList = new List<DataRow>();
            this.dayrateList = new List<DataRow>();
            // Designation, market and metal type start as empty strings, never null.
            this.mtrdesig = "";
            this.mtrmarket = "";
            this.mtrgoldtype = "";
            // Runs only after every field has its starting value.
            clv(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitRuntime()
        {
            t.bd.kvn();
        }
    }
}
