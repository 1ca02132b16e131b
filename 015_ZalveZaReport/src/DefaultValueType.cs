/*
 * Wraps a parameter default that comes either from a dataset reference or from a static list of
 * values, and converts it to and from the generated ZalveZa.RdlReport.DefaultValueType. The RDL
 * form keeps these parts in an untyped Items array with no element names. The converting
 * constructor therefore tells the parts apart by runtime type, and Create rebuilds the array in a
 * fixed slot order. The ISerializable members store the two wrapper objects under fixed keys.
 */
using System;
using System.Xml.Serialization;

using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	[Serializable()]
	public class DefaultValueType: ISerializable
	{
		#region Private Field
		private DataSetReferenceType _DataSetReference;
		private ValuesType _Values;
		#endregion
		
        #region Public Property Get/Set

        /// <summary>
        ///默认参数值来自数据集
        /// </summary>
        public DataSetReferenceType DataSetReference
        {
            get { return _DataSetReference; }
            set { _DataSetReference = value; }
        }
        
        /// <summary>
        ///默认参数用静态表达式指定
        /// </summary>
        public ValuesType Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
		#endregion
	    
        #region Ctor
        public DefaultValueType()
		{
		}
        
		/// <summary>
		/// Each item is classified by its runtime type rather than by an element name. A dataset
		/// reference and a value list are wrapped in the local types, anything else is ignored, and
		/// a repeated kind replaces the earlier one. A null Items leaves both properties null.
		/// </summary>
		public DefaultValueType(ZalveZa.RdlReport.DefaultValueType rdlDefaultValueType)
		{
            if (rdlDefaultValueType.Items != null)
            {
                for (int i = 0; i < ((object[])rdlDefaultValueType.Items).Length; i++)
                {
                    object objItem = ((object[])rdlDefaultValueType.Items)[i];
                    if (objItem is ZalveZa.RdlReport.DataSetReferenceType)
                    {
                        this.DataSetReference = new DataSetReferenceType((ZalveZa.RdlReport.DataSetReferenceType)objItem);
                    }
                    else if (objItem is ZalveZa.RdlReport.ValuesType)
                    {
                        this.Values = new ValuesType((ZalveZa.RdlReport.ValuesType)objItem);
                    }
                }
            }
		}
        #endregion
	    
        #region Function
        internal ZalveZa.RdlReport.DefaultValueType Create()
        {
            ZalveZa.RdlReport.DefaultValueType rdlDefaultValueType = new ZalveZa.RdlReport.DefaultValueType();
            // The array always has two slots: the dataset reference first and the values second,
            // with null in the slot of a missing part.
            rdlDefaultValueType.Items = new object[]
            {
                this.DataSetReference == null ? (object)null : (object)this.DataSetReference.Create(), 
                this.Values == null ? (object)null : (object)this._Values.Create()
            };
            return rdlDefaultValueType;
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// Constructor to support serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DefaultValueType(SerializationInfo info, StreamingContext context)
        {
            // Reads back the wrapper objects that GetObjectData wrote under the same keys. Either
            // one may come back null if it was null when saved.
            this._DataSetReference = (DataSetReferenceType)info.GetValue("DataSetReference", typeof(DataSetReferenceType));
            this._Values = (ValuesType)info.GetValue("Values", typeof(ValuesType));
        }

        /// <summary>
        /// Method getting object data to provide proper serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataSetReference", this._DataSetReference, typeof(DataSetReferenceType));
            info.AddValue("Values", this._Values, typeof(ValuesType));
        }
        #endregion
    }
}
