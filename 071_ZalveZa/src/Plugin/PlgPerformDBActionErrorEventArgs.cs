/*
 * Extends the database-action error arguments with a stored value and two flags. The button action
 * and out-parameters go to the base constructor. Cancel has no field of its own, while Handled is
 * kept in a separate field here.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgPerformDBActionErrorEventArgs : PerformDBActionErrorEventArgs
    {
        public PlgPerformDBActionErrorEventArgs(string buttonAction, ZalveZa.BaseType.DBActionExecOutParms execOutParms, PlgPerformDBActionErrorMethod baseMethod)
            : base(buttonAction, execOutParms)
        {
            this.baseMethod = baseMethod;
        }

        private PlgPerformDBActionErrorMethod baseMethod;
        private bool handled;

        public PlgPerformDBActionErrorMethod BaseMethod
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.baseMethod;
            }
        }

        /// <summary>Canceled, under the name the query presentation reads.</summary>
        public bool Cancel
        {
            // Cancel reads and writes the inherited Canceled directly, so a change made under
            // either name shows up under the other.
            get { return Canceled; }
            set { Canceled = value; }
        }

        /// <summary>
        /// Handled is separate from Cancel and Canceled; setting one leaves the others unchanged,
        /// and it starts false.
        /// </summary>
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
