/*
 * Bundles three values for a double-click on a data grid row: a string of formula IDs, the row
 * index and an integer init type. All three are set in the constructor and stay writable by
 * handlers.
 */
namespace ZalveZa.WP.IArgs
{
    public class FormulaParmDataGirdDoubleClickArgs
    {
        private string _FormulaIDs;
        private int _RowIndex;
        private int _FormulaParmInitType;
        public string FormulaIDs
        {
            get { return _FormulaIDs; }
            set { _FormulaIDs = value; }
        }
        public int RowIndex
        {
            get { return _RowIndex; }
            set { _RowIndex = value; }
        }
        public int FormulaParmInitType
        {
            get { return _FormulaParmInitType; }
            set { _FormulaParmInitType = value; }
        }
        /// <summary>
        /// Assigns through the public setters rather than the fields; the setters store values
        /// unchanged, so the result is the same.
        /// </summary>
        public FormulaParmDataGirdDoubleClickArgs(string strFormulaIDs, int iRowIndex,int iFormulaParmInitType)
        {
            FormulaIDs = strFormulaIDs;
            RowIndex = iRowIndex;
            FormulaParmInitType = iFormulaParmInitType;
        }
    }
}
