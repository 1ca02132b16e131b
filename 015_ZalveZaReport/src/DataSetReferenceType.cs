/*
 * Holds a reference to a data set by name, together with its label field and value field, all as
 * strings. It converts from an RDL object by matching each item against a parallel
 * ItemsChoiceType31 tag array, and Create turns it back into that form. Custom serialization keeps
 * the three strings under fixed keys.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataSetReferenceType : ISerializable
    {
        private string _DataSetName;
        private string _LabelField;
        private string _ValueField;

        public string DataSetName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataSetName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataSetName = value;
            }
        }

        public string LabelField
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._LabelField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._LabelField = value;
            }
        }

        public string ValueField
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ValueField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ValueField = value;
            }
        }

        public DataSetReferenceType() :
            base()
        { }

        /// <summary>
        /// Each tag at index i names the field that Items[i] fills, so Items must be at least as
        /// long as ItemsElementName. A null Items array leaves all three fields null. A repeated
        /// tag overwrites the earlier value, and unknown tags are ignored.
        /// </summary>
        public DataSetReferenceType(ZalveZa.RdlReport.DataSetReferenceType rdlDataSetReferenceType) :
            base()
        {
            if (rdlDataSetReferenceType.Items != null)
            {
                for (int i = 0; i < rdlDataSetReferenceType.ItemsElementName.Length; i++)
                {
                    object o = rdlDataSetReferenceType.Items[i];
                    switch (rdlDataSetReferenceType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType31.DataSetName:
                            this.DataSetName = (string)o;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType31.LabelField:
                            this.LabelField = (string)o;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType31.ValueField:
                            this.ValueField = (string)o;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Always writes all three entries in the fixed order DataSetName, LabelField, ValueField,
        /// even when a value is null, so the two arrays stay the same length. For example,
        /// DataSetName "Orders" with no label or value field gives Items {"Orders", null, null}
        /// with the three matching tags. Reading that back through the conversion constructor again
        /// yields DataSetName "Orders" with both fields null.
        /// </summary>
        internal ZalveZa.RdlReport.DataSetReferenceType Create()
        {
            ZalveZa.RdlReport.DataSetReferenceType rdlDataSetReferenceType = new ZalveZa.RdlReport.DataSetReferenceType();
            rdlDataSetReferenceType.Items = new object[] { this.DataSetName, this.LabelField, this.ValueField };
            rdlDataSetReferenceType.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType31[] {
                                                            ZalveZa.RdlReport.ItemsChoiceType31.DataSetName, 
                                                            ZalveZa.RdlReport.ItemsChoiceType31.LabelField, 
                                                            ZalveZa.RdlReport.ItemsChoiceType31.ValueField};
            return rdlDataSetReferenceType;
        }

        #region ISerialiable Members
        /// <summary>
        /// Reads the three keys written by GetObjectData. A missing key makes GetValue throw.
        /// </summary>
        protected DataSetReferenceType(SerializationInfo info, StreamingContext context) :
            base()
        {
            this._DataSetName = (string)info.GetValue("DataSetName", typeof(string));
            this._LabelField = (string)info.GetValue("LabelField", typeof(string));
            this._ValueField = (string)info.GetValue("ValueField", typeof(string));
        }

        /// <summary>
        /// The key names must match the deserialization constructor. Null strings are stored as
        /// null.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataSetName", this._DataSetName, typeof(string));
            info.AddValue("LabelField", this._LabelField, typeof(string));
            info.AddValue("ValueField", this._ValueField, typeof(string));
        }
        #endregion

    }
}
