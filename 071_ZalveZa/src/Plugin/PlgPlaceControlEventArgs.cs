/*
 * Extends the control-placement arguments with a value supplied at construction and a Handled
 * flag. Eight of the nine constructor arguments (control, field name, editor flag, group index,
 * column, row and both spans) go unchanged to the base constructor. Only baseMethod is kept here.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgPlaceControlEventArgs : PlaceControlEventArgs
    {
        public PlgPlaceControlEventArgs(System.Windows.Forms.Control control, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan, PlaceControlMethod baseMethod)
            : base(control, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan)
        {
            this.baseMethod = baseMethod;
        }

        private PlaceControlMethod baseMethod;
        /// <summary>
        /// The constructor leaves this field unset, so Handled is false on every new instance until
        /// it is assigned.
        /// </summary>
        private bool handled;

        public PlaceControlMethod BaseMethod
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.baseMethod;
            }
        }

        public bool Handled
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.handled;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.handled = value;
            }
        }
    }
}
