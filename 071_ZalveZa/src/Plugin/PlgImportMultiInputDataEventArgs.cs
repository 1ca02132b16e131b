/*
 * Extends the multi-input import arguments with a value supplied at construction and a Handled
 * flag. The import table goes straight to the base constructor. baseMethod is stored here and has
 * a getter only, so it stays as constructed.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgImportMultiInputDataEventArgs : ImportMultiInputDataEventArgs
    {
        public PlgImportMultiInputDataEventArgs(System.Data.DataTable dtImport, ImportMultiInputDataMethod baseMethod)
            : base(dtImport)
        {
            this.baseMethod = baseMethod;
        }

        private ImportMultiInputDataMethod baseMethod;
        /// <summary>
        /// No constructor sets this field, so Handled reads false on a new instance until it is
        /// assigned.
        /// </summary>
        private bool handled;

        public ImportMultiInputDataMethod BaseMethod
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
