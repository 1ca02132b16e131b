/*
 * Holds one RDL query parameter as a Name string and a Value string. The RDL constructor takes
 * Name from the generated object's Name field and Value from its string items. Create writes both
 * into a new RdlReport.QueryParameterType. GetObjectData and the protected constructor keep them
 * under the keys Value and Name.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// QueryParameterType contains the models for RDL's QueryParameterType structure.
    /// </summary>
    [Serializable]
    public class QueryParameterType : ISerializable
    {
        /// <summary>
        /// Both fields may be null; they are copied as they are.
        /// </summary>
        private string _Value;
        private string _Name;

        /// <summary>
        /// Value.
        /// </summary>
        /// <returns></returns>
        public string Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Value;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Value = value;
            }
        }


        /// <summary>
        /// Name.
        /// </summary>
        /// <returns></returns>
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Name;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// QueryParameterType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public QueryParameterType() { }


        /// <summary>
        /// QueryParameterType.
        /// </summary>
        /// <param name="rdlQueryParameterType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public QueryParameterType(RdlReport.QueryParameterType rdlQueryParameterType)
        {
            Name = rdlQueryParameterType.Name;
            // Without items, only the name is copied and Value stays null.
            if (rdlQueryParameterType.Items != null)
            {
                // Items are told apart by runtime type: only string items count as the value and
                // other kinds are skipped. When several strings are present, the last one is kept.
                for (int index = 0; index < rdlQueryParameterType.Items.Length; index++)
                {
                    if (rdlQueryParameterType.Items[index] is string)
                    {
                        Value = (string)rdlQueryParameterType.Items[index];
                    }
                }
            }
        }


        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.QueryParameterType Create()
        {
            RdlReport.QueryParameterType rdlQueryParameterType = new RdlReport.QueryParameterType();
            // Name goes through the property getter, which returns the same field that is
            // serialized below.
            rdlQueryParameterType.Name = Name;
            // Always one item, holding the value or null.
            rdlQueryParameterType.Items = new object[]
            {                
                _Value
            };
            return rdlQueryParameterType;
        }


        /// <summary>
        /// QueryParameterType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected QueryParameterType(SerializationInfo info, StreamingContext context)
        {
            // Uses the keys Value and Name exactly as GetObjectData writes them.
            _Value = (string)info.GetValue("Value", typeof(string));
            _Name = (string)info.GetValue("Name", typeof(string));
        }


        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Value", _Value, typeof(string));
            info.AddValue("Name", _Name, typeof(string));
        }
    }
}
