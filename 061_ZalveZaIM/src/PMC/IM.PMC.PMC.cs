using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.IM.PMC
{
    //自定义类
    public partial class PMCData
    {
        internal string JobLength;
        internal string GlassLength;
        internal string FittingLength;
        internal List<DataRow> LstData;
        internal List<DataRow> LstDataGlass;
        internal List<DataRow> LstDataAcc;

        internal string StockStatus;
        internal string StockStatusGlass;
        internal string StockStatusAcc;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PMCData()
        {
            InitRuntime();
            // The three counts are held as strings, so zero is the text "0", not a number; readers
            // parse them before doing arithmetic.
            this.JobLength = "0";
            this.GlassLength = "0";
            this.FittingLength = "0";
            // Lists start empty rather than null, so callers can add rows or iterate them without
            // a null check.
            this.LstData = new List<DataRow>();
            this.LstDataGlass = new List<DataRow>();
            this.LstDataAcc = new List<DataRow>();
            // The three stock statuses start as empty strings, never null.
            this.StockStatus = "";
            this.StockStatusGlass = "";
            this.StockStatusAcc = "";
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
