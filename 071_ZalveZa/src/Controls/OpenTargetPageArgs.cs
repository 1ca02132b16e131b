/*
 * Bundles a string dictionary, an integer page type and a data row, all supplied to the
 * constructor; the dictionary and the type can be replaced later, while the row cannot.
 */
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.Controls
{
    public class OpenTargetPageArgs
    {
        /// <summary>
        /// The dictionary is held by reference, so changes made through it by a receiver are seen
        /// by whoever passed it in.
        /// </summary>
        private StringDict targetParms;
        public StringDict TargetParms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.targetParms;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                targetParms = value;
            }
        }
        private int targetPageType;
        public int TargetPageType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.targetPageType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.targetPageType = value;
            }
        }
        /// <summary>
        /// The property has no setter, so the row given to the constructor is always the one
        /// returned; the reference is stored, not a copy.
        /// </summary>
        private DataRow targetRow;
        public DataRow TargetRow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.targetRow;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OpenTargetPageArgs(StringDict TargetParms, int TargetPageType, DataRow TargetRow)
        {
            this.targetParms = TargetParms;
            this.targetPageType = TargetPageType;
            this.targetRow = TargetRow;
        }
    }
}
