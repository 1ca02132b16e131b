/*
 * Extends the reference-page return arguments with a value supplied at construction and a Handled
 * flag. The relation ID, source bill class, source red-bill type, the two source views, the
 * returned header row and the returned detail table all go unchanged to the base constructor. Only
 * baseMethod is stored here, with a getter only.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgUIRefPageReturnArgs : UIRefPageReturnArgs
    {
        public PlgUIRefPageReturnArgs(int iBillRelationID, int iSourceBDBillClassID, byte bytSourceRedBillType, System.Data.DataView dvRelationSrcHeader, System.Data.DataView dvRelationSrcDetail, System.Data.DataRow drHeaderReturn, System.Data.DataTable dtDetailReturn, UIRefPageReturnMethod baseMethod)
            : base(iBillRelationID, iSourceBDBillClassID, bytSourceRedBillType, dvRelationSrcHeader, dvRelationSrcDetail, drHeaderReturn, dtDetailReturn)
        {
            this.baseMethod = baseMethod;
        }

        private UIRefPageReturnMethod baseMethod;
        /// <summary>
        /// Handled is false on a new instance, because the constructor does not set this field.
        /// </summary>
        private bool handled;

        public UIRefPageReturnMethod BaseMethod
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
