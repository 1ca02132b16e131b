// Fields of AdapterResultGrid that its pieces assign and read and no piece declares (obfuscated names), declared
// from their use.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid
    {
        /// <summary>Set while the grid refreshes through the presentation (RefreshData).</summary>
        private bool knl;
        /// <summary>The custom list configuration the columns are built with, and whether sums are added as rows (args.DataGridSumByAddRow).</summary>
        private DataTable knd;
        private bool kne;
        /// <summary>First displayed row and current cell kept to restore the position after a refresh.</summary>
        private int kno;
        private Point knp;
        /// <summary>Default values by column, the related columns of each column and the expression of each related column.</summary>
        private Dictionary<TSDataGridViewTextBoxColumn, string> kng = new Dictionary<TSDataGridViewTextBoxColumn, string>();
        private Dictionary<string, List<string>> kni;
        private Dictionary<string, string> knj;
        /// <summary>The row index CurrentRowIndexChanged last reported.</summary>
        private int knf;
        /// <summary>The context-menu item that sums the selected cells.</summary>
        private ToolStripMenuItem knk;
        /// <summary>Insert, update and delete SP names of the multi-input save.</summary>
        private string kmt;
        private string kmu;
        private string kmv;
        /// <summary>IgnoreInputChanged; the flags IsInputChanged tests (kmx with kmy or kmz).</summary>
        private bool kmw;
        private bool kmx;
        private bool kmy;
        private bool kmz;
        /// <summary>Whether the grid takes its cells' changes (input changed, the columns computed from them): on from the start,
        /// cleared while a computed value is written. knq: set while calculation is suspended.</summary>
        private bool knn = true;
        private bool knq;
        /// <summary>Count of CancelGridEvent/RestoreGridEvent (the double-click handler detached when below 1).</summary>
        private int knm;
    }
}
