/*
 * Extends CalGetRelateFieldValueEventArgs with two members: the CalGetRelateFieldValueMethod
 * passed to the constructor, exposed read-only as BaseMethod, and a settable Handled flag. The
 * first four constructor arguments go to the base constructor unchanged.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgCalGetRelateFieldValueEventArgs:CalGetRelateFieldValueEventArgs
    {
        public PlgCalGetRelateFieldValueEventArgs(string strComputeFieldName, string strRelateFieldName, object objTargetDataGridView, object objMethodParms, CalGetRelateFieldValueMethod baseMethod)
            : base(strComputeFieldName, strRelateFieldName, objTargetDataGridView, objMethodParms)
        {
            // Stored after the base constructor has run; a null delegate is kept as is.
            this.fBaseMethod = baseMethod;
        }

        private CalGetRelateFieldValueMethod fBaseMethod;

        public CalGetRelateFieldValueMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>The related value a handler supplies, held in Value.</summary>
        public object CalculatedRelateValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// A bool field, so Handled is false until a handler sets it.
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
