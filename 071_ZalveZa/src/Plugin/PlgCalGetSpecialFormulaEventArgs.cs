/*
 * Extends the special-formula calculation arguments with the adapter method currently in place and
 * a Handled flag. All the calculation inputs go to the base constructor, and Formula is a
 * read-write alias over the inherited ReturnFormula.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgCalGetSpecialFormulaEventArgs :
    CalGetSpecialFormulaEventArgs
    {
        public PlgCalGetSpecialFormulaEventArgs(string strComputeFieldName, string strCauseByColFieldName, object objTargetDataGridView, object objMethodParms, string strFormula, CalGetSpecialFormulaMethod baseMethod)
            : base(strComputeFieldName, strCauseByColFieldName, objTargetDataGridView, objMethodParms, strFormula)
        {
            this.baseMethod = baseMethod;
        }

        /// <summary>
        /// This is set only by the constructor. BaseMethod exposes it read-only, so a handler
        /// cannot replace the method it was given.
        /// </summary>
        private CalGetSpecialFormulaMethod baseMethod;
        /// <summary>
        /// 当前适配器方法
        /// </summary>
        public CalGetSpecialFormulaMethod BaseMethod
        {
            get { return baseMethod; }
        }

        /// <summary>The formula a handler returns, held in ReturnFormula.</summary>
        public string Formula
        {
            get { return ReturnFormula; }
            set { ReturnFormula = value; }
        }

        /// <summary>
        /// Starts as false, and stays false until a handler sets it.
        /// </summary>
        private bool handled;
        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

    }
}
