// Page 31035 (work procedures with the QR image of the selected procedure's serial number): the constructor lost
// with a piece of the class; it lays out the image box and hands the selection of the grid to the image.
using ZalveZa.BaseType;

namespace ZalveZa.BD.PTRoute
{
    partial class PTWorkProcedure_q
    {
        public PTWorkProcedure_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.grdMain.SelectionChanged += new System.EventHandler(dgvData_SelectionChanged);
        }
    }
}
