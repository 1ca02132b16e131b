// A member of BD's formula import page (058 BDFormulaImport) lost with its other piece, declared from its call.
using System.Windows.Forms;

namespace ZalveZa.BD.BDFormula
{
    public partial class BDFormulaImport
    {
        /// <summary>The page-style hook the constructor calls before its designer code; the files show no body.</summary>
        private void InitPageStyle(Control page)
        {
        }
    }
}
