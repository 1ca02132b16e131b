// Fields of AdapterCriteriaGridBase that its pieces use and neither the class's declarations nor any piece
// declare (obfuscated names), declared from their use.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public partial class AdapterCriteriaGridBase
    {
        /// <summary>The supplier's criteria (args.SupplierCriteria) and the panel that shows them to a supplier login.</summary>
        private DataView jgy;
        private Control jgl;
        /// <summary>Hidden together with the result tab.</summary>
        private Control jgc;
        /// <summary>The criteria rows bound to the criteria grid.</summary>
        private DataTable jgo;
        /// <summary>The frozen-column count of the result list, and a control enabled with the list buttons.</summary>
        private NumericUpDown jgb;
        private Control jgj;
        /// <summary>The tab page the criteria page opens on.</summary>
        private TabPage jgv;
        /// <summary>Where the order-field search continues.</summary>
        private int jgx;
        /// <summary>Row filter of the field-name column's choices, and that column.</summary>
        private string jgu;
        private TSDataGridViewTextBoxColumn jgt;
        /// <summary>The criteria grid's current cell address last seen.</summary>
        private Point jgz;
    }
}
