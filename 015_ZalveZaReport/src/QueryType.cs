/*
 * Turns an RDL query description into a plain object with one property per query setting, and can
 * also be saved and restored through binary serialization. The RDL constructor walks two parallel
 * arrays, taking each element name to decide which property receives the value at the same index.
 * GetObjectData and the protected constructor are a pair: they must use the same five keys and
 * types for an instance to survive a round trip.
 */
using System;
using System.Runtime.Serialization;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    #region QueryType

    /// <summary>
    /// Specifies the query on the data source of a data aggregation 
    /// in a report. (.RDL)
    /// </summary>
    [Serializable]
    public partial class QueryType : ISerializable
    {
        /// <summary>
        /// Backing fields for the properties below. Fields left unset keep their defaults: null for
        /// the strings and for QueryParameters, 0 for Timeout, and the enum's zero value for
        /// CommandType.
        /// </summary>
        string _CommandText;
        string _DataSourceName;
        QueryTypeCommandType _CommandType;
        QueryParametersType _QueryParameters;
        uint _Timeout;

        /// <summary>
        /// Allows to access Field CommandText
        /// </summary>
        public string CommandText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _CommandText; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _CommandText = value; }
        }

        /// <summary>
        /// Allows to access Field DataSourceName
        /// </summary>
        public string DataSourceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DataSourceName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DataSourceName = value; }
        }

        /// <summary>
        /// Allows to access Field CommandType
        /// </summary>
        public QueryTypeCommandType CommandType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _CommandType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _CommandType = value; }
        }

        /// <summary>
        /// Allows to access Field QueryParameters
        /// </summary>
        public QueryParametersType QueryParameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _QueryParameters; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _QueryParameters = value; }
        }

        /// <summary>
        /// Allows to access Field Timeout
        /// </summary>
        public uint Timeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Timeout; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Timeout = value; }
        }

        ///<summary>
        /// Default Constructor
        ///</summary>
        public QueryType()
        {
        }

        ///<summary>
        /// Constructor.
        ///</summary>
        ///<param name="rdlQueryType">Instance of ZalveZa.RdlReport.QueryType</param>
        public QueryType(ZalveZa.RdlReport.QueryType rdlQueryType)
        {
            // When the RDL object has no Items, no property is assigned and the instance keeps the
            // default values of its fields.
            if (rdlQueryType.Items != null)
            {
                // Items and ItemsElementName are parallel arrays, so the name at index i tells
                // which property the value at index i belongs to. The loop is bounded by
                // ItemsElementName, so that array must be non-null and no longer than Items. If a
                // name occurs twice, the later value wins; a name with no matching case is
                // skipped.
                for (int i = 0; i < rdlQueryType.ItemsElementName.Length; i++)
                {
                    object item = ((object[])rdlQueryType.Items)[i];
                    switch (rdlQueryType.ItemsElementName[i])
                    {
                        // The RDL parameter collection is wrapped in a new
                        // ZalveZa.Report.QueryParametersType instead of being stored as it is.
                        case ZalveZa.RdlReport.ItemsChoiceType2.QueryParameters:
                            QueryParameters = new ZalveZa.Report.QueryParametersType((ZalveZa.RdlReport.QueryParametersType)item);
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType2.Timeout:
                            // This is an unboxing cast, so it throws InvalidCastException unless
                            // the item is a boxed uint.
                            Timeout = (uint)item;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType2.CommandText:
                            CommandText = (string)item;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType2.CommandType:
                            CommandType = (ZalveZa.Report.QueryTypeCommandType)item;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType2.DataSourceName:
                            DataSourceName = (string)item;
                            break;
                    }
                }
            }
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor; restores the members of this class
        /// from the SerializationInfo.
        /// </summary>
        protected QueryType(SerializationInfo info, StreamingContext context)
        {
            // Each key read here must match one written by GetObjectData.
            // SerializationInfo.GetValue throws SerializationException for a key that is missing.
            _CommandText = (string)info.GetValue("CommandText", typeof(string));
            _DataSourceName = (string)info.GetValue("DataSourceName", typeof(string));
            _CommandType = (QueryTypeCommandType)info.GetValue("CommandType", typeof(QueryTypeCommandType));
            _QueryParameters = (QueryParametersType)info.GetValue("QueryParameters", typeof(QueryParametersType));
            _Timeout = (uint)info.GetValue("Timeout", typeof(uint));
        }

        /// <summary>
        /// This method is invoked implicitly by the framework
        /// to collect the required private members for serialization
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // Writes the backing fields directly, under the same five names the deserialization
            // constructor reads. Renaming a key on only one side breaks restoring saved data.
            info.AddValue("CommandText", _CommandText, typeof(string));
            info.AddValue("DataSourceName", _DataSourceName, typeof(string));
            info.AddValue("CommandType", _CommandType, typeof(QueryTypeCommandType));
            info.AddValue("QueryParameters", _QueryParameters, typeof(QueryParametersType));
            info.AddValue("Timeout", _Timeout, typeof(uint));
        }
        #endregion
    }
    #endregion
}
