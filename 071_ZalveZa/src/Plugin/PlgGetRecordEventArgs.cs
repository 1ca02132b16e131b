/*
 * Extends the record-fetch arguments with a value supplied at construction and a Handled flag.
 * bIsWithLock goes to the base constructor. baseMethod is kept in a field with a getter only, so
 * it cannot be replaced after construction.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgGetRecordEventArgs : GetRecordEventArgs
    {
        public PlgGetRecordEventArgs(bool bIsWithLock, GetRecordMethod baseMethod)
            : base(bIsWithLock)
        {
            this.baseMethod = baseMethod;
        }

        private GetRecordMethod baseMethod;
        /// <summary>
        /// The constructor never sets this field, so Handled is false until someone assigns it.
        /// </summary>
        private bool handled;

        public GetRecordMethod BaseMethod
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
