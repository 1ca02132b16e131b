/*
 * Carries one string from an event raiser to its handlers; the constructor sets it, and handlers
 * can read or replace it through Function.
 */
namespace ZalveZa.WP.IArgs
{
    public class FormulaCommonFunctionCloseArgs
    {
        private string _function;
        public string Function
        {
            get { return _function; }
            set { _function = value; }
        }
        public FormulaCommonFunctionCloseArgs(string strFunction)
        {
            _function = strFunction;
        }
    }
}
