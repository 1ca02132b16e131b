/*
 * Extends CalGetRelateFieldValueTypeEventArgs with the CalGetRelateFieldValueTypeMethod from the
 * constructor as read-only BaseMethod, plus a settable Handled flag. The other four arguments pass
 * straight to the base constructor.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgCalGetRelateFieldValueTypeEventArgs:CalGetRelateFieldValueTypeEventArgs
    {
        public PlgCalGetRelateFieldValueTypeEventArgs(string strComputeFieldName, string strRelateFieldName, object objTargetDataGridView, object objMethodParms, CalGetRelateFieldValueTypeMethod baseMethod)
            : base(strComputeFieldName, strRelateFieldName, objTargetDataGridView, objMethodParms)
        {
            this.fBaseMethod = baseMethod;
        }

        private CalGetRelateFieldValueTypeMethod fBaseMethod;

        public CalGetRelateFieldValueTypeMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>The value type a handler supplies, held in ValueType.</summary>
        public System.Type CalculatedValueType
        {
            // Reads and writes the inherited ValueType directly, so there is no separate copy of
            // the type that could drift from it.
            get { return ValueType; }
            set { ValueType = value; }
        }

        /// <summary>
        /// Defaults to false until a handler sets it.
        /// </summary>
        private bool fHandled;

        public bool Handled
        {
            get
            {
                return fHandled;
            }
            set
            {
                fHandled = value;
            }
        }
    }
}
