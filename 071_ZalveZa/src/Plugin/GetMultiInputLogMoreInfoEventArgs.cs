/*
 * Carries the values for a request for extra log text on a multi-input row. Three integers and a
 * DataRow are fixed by the constructor and exposed only through getters. The LogMoreInfo string is
 * the single settable member, so it is the one value a receiver can write back on this object.
 */
using System.Data;

namespace ZalveZa.Plugin
{
    public partial class GetMultiInputLogMoreInfoEventArgs
    {
        private int bizObjID;
        private int nCodeClassID;
        private int spType;
        private DataRow dataRow;
        /// <summary>
        /// No constructor argument feeds this field, so LogMoreInfo is null until something assigns
        /// it.
        /// </summary>
        private string logMoreInfo;

        public int BizObjID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.bizObjID;
            }
        }

        public int NCodeClassID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.nCodeClassID;
            }
        }

        public int SPType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.spType;
            }
        }

        public DataRow DataRow
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.dataRow;
            }
        }

        /// <summary>
        /// This is the only property with a setter; the other four keep their constructor values
        /// for the object's lifetime.
        /// </summary>
        public string LogMoreInfo
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.logMoreInfo;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.logMoreInfo = value;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetMultiInputLogMoreInfoEventArgs(int iBizObjID, int iNCodeClassID, int iSPType, DataRow row)
        {
            // fvd(this) is called before any field is assigned, so during that call the integers
            // are still zero and the row is still null.
            fvd(this);
            this.bizObjID = iBizObjID;
            this.nCodeClassID = iNCodeClassID;
            this.spType = iSPType;
            // The row is stored as passed, with no null check, so the DataRow property can return
            // null.
            this.dataRow = row;
        }
    }
}
