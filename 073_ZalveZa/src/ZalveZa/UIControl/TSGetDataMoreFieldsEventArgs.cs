/*
 * Carries a data request to an event handler and its answer back. The constructor fixes an opaque
 * tag, a page criteria string and a more-fields string, and these cannot be changed afterwards.
 * ReturnTable is the only writable member, so whoever handles the request places its result there.
 */
namespace ZalveZa.UIControl
{
    public class TSGetDataMoreFieldsEventArgs
    {
        /// <summary>
        /// Null from construction until something assigns ReturnTable, so a reader must allow for
        /// no table being set.
        /// </summary>
        private System.Data.DataTable _returnTable;
        private object _tag;
        private string _strPageCriteria;
        private string _strMoreFields;

        public System.Data.DataTable ReturnTable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._returnTable;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._returnTable = value;
            }
        }

        /// <summary>
        /// Whatever object the constructor received, returned unchanged; this class never inspects
        /// or uses it.
        /// </summary>
        public object Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tag;
            }
        }

        public string PageCriteria
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._strPageCriteria;
            }
        }

        public string MoreFields
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._strMoreFields;
            }
        }

        /// <summary>
        /// Stores the three inputs as given, with no null or format checks, and none of them has a
        /// setter afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSGetDataMoreFieldsEventArgs(object tag, string strPageCriteria, string strMoreFields)
        {
            this._tag = tag;
            this._strPageCriteria = strPageCriteria;
            this._strMoreFields = strMoreFields;
        }
    }
}
