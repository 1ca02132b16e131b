/*
 * Holds a name and an RDL expression string, and converts them to and from the generated
 * ZalveZa.RdlReport.DataValueType. That type keeps its content as two parallel arrays: Items holds
 * the values and ItemsElementName says which element each value is. The converting constructor
 * reads these arrays, Create builds them again, and the ISerializable members copy the same two
 * strings under fixed keys.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	[Serializable()]
	public class DataValueType: ISerializable
	{
		#region Private Field
		private string _Name;
		private string _Value;
		#endregion
		
        #region Public Property Get/Set

        /// <summary>
        ///计算列名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        /// <summary>
        ///计算列取值的RDL表达式
        /// </summary>
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
		#endregion
	    
        #region Ctor
        public DataValueType()
		{
		}
        
		/// <summary>
		/// Walks the two parallel arrays by index, so Items[i] is read as the element named by
		/// ItemsElementName[i]. If a kind appears twice, the later entry overwrites the earlier
		/// one, and kinds other than Name and Value are skipped. When Items is null, both
		/// properties stay null.
		/// </summary>
		public DataValueType(ZalveZa.RdlReport.DataValueType rdlDataValueType)
		{
            if (rdlDataValueType.Items != null)
            {
                for (int i = 0; i < rdlDataValueType.ItemsElementName.Length; i++)
                {
                    object objItem = ((object[])rdlDataValueType.Items)[i];
                    switch (rdlDataValueType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType22.Name:
                            this.Name = (string)objItem;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType22.Value:
                            this.Value = (string)objItem;
                            break;
                    }
                }
            }
		}
        #endregion
	    
        #region Function
        internal ZalveZa.RdlReport.DataValueType Create()
        {
            ZalveZa.RdlReport.DataValueType rdlDataValueType = new ZalveZa.RdlReport.DataValueType();
            // Both slots are always written, even when a string is null. Their order must match
            // the element names on the next line, because readers pair the two arrays by position.
            rdlDataValueType.Items = new object[2] { this._Name, this._Value };
            rdlDataValueType.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType22[2] { ZalveZa.RdlReport.ItemsChoiceType22.Name, ZalveZa.RdlReport.ItemsChoiceType22.Value };
            return rdlDataValueType;
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// Constructor to support serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DataValueType(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones written in GetObjectData, because GetValue throws
            // when a key is not present in the stored data.
            this._Name = (string)info.GetValue("Name", typeof(string));
            this._Value = (string)info.GetValue("Value", typeof(string));
        }

        /// <summary>
        /// Method getting object data to provide proper serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this._Name, typeof(string));
            info.AddValue("Value", this._Value, typeof(string));
        }
        #endregion
    }
}
