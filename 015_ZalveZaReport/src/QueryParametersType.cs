/*
 * Keeps an ordered list of QueryParameterType objects and converts it to and from the RDL
 * QueryParametersType wrapper, whose QueryParameter array carries the entries. Per-entry
 * conversion is left to QueryParameterType. Serialization stores the whole list under the key
 * QueryParameter via the UtilList helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// QueryParametersType represents a list of QueryParameterType.
    /// </summary>
    [Serializable]
    public class QueryParametersType : List<QueryParameterType>, ISerializable
    {

        /// <summary>
        /// QueryParametersType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public QueryParametersType() : base() { }


        /// <summary>
        /// QueryParametersType.
        /// </summary>
        /// <param name="rdlQueryParametersType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public QueryParametersType(RdlReport.QueryParametersType rdlQueryParametersType)
        {
            // A null QueryParameter array leaves the list empty.
            if (rdlQueryParametersType.QueryParameter != null)
            {
                // Each RDL entry becomes one list item, in the same order.
                for (int index = 0; index < rdlQueryParametersType.QueryParameter.Length; index++)
                {
                    Add(new QueryParameterType(rdlQueryParametersType.QueryParameter[index]));
                }
            }
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.QueryParametersType Create()
        {
            RdlReport.QueryParametersType rdlQueryParametersType = new RdlReport.QueryParametersType();
            // Rebuilt from the list on every call, so changes made after loading are reflected.
            rdlQueryParametersType.QueryParameter = CreateQueryParameter();
            return rdlQueryParametersType;
        }


        /// <summary>
        /// CreateQueryParameter.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private RdlReport.QueryParameterType[] CreateQueryParameter()
        {
            // An empty list yields a zero-length array rather than null.
            List<RdlReport.QueryParameterType> rdlQueryParameterTypes = new List<RdlReport.QueryParameterType>();
            foreach (QueryParameterType parameterType in this)
            {
                rdlQueryParameterTypes.Add(parameterType.Create());
            }
            return rdlQueryParameterTypes.ToArray();
        }


        /// <summary>
        /// QueryParametersType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected QueryParametersType(SerializationInfo info, StreamingContext context)
        {
            // Reads the same key, QueryParameter, that GetObjectData writes, and appends the
            // entries to this list.
            AddRange((IEnumerable<QueryParameterType>)UtilList<QueryParameterType>.SIGetValues(info, context, "QueryParameter"));
        }

        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Saves the current entries under QueryParameter for the protected constructor to
            // restore.
            UtilList<QueryParameterType>.SIAddValues(info, context, "QueryParameter", this);
        }
    }
}
