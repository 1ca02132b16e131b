/*
 * Keeps an ordered list of ParameterType objects and converts it to and from the RDL
 * ParametersType wrapper, whose Parameter array carries the entries. Each entry's conversion is
 * done by ParameterType itself. Serialization saves the list under the key Parameter using the
 * UtilList helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// ParametersType represents a List of ParameterType.
    /// </summary>
    [Serializable]
    public class ParametersType : List<ParameterType>, ISerializable
    {
        /// <summary>
        /// ParametersType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParametersType() : base() { }

        /// <summary>
        /// ParametersType.
        /// </summary>
        /// <param name="rdlParametersType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParametersType(RdlReport.ParametersType rdlParametersType)
        {
            // A null Parameter array leaves the list empty.
            if (rdlParametersType.Parameter != null)
            {
                // Entries are added in array order, preserving the order of the report's
                // parameters.
                for (int index = 0; index < rdlParametersType.Parameter.Length;index++)
                {
                    Add(new ParameterType(rdlParametersType.Parameter[index])); 
                }
            }
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.ParametersType Create()
        {
            RdlReport.ParametersType rdlParametersType = new RdlReport.ParametersType();
            // The array is built fresh from the list each time Create is called.
            rdlParametersType.Parameter = CreateParameter();
            return rdlParametersType;
        }


        /// <summary>
        /// CreateParameter.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private RdlReport.ParameterType[] CreateParameter()
        {
            // An empty list produces a zero-length array rather than null.
            List<RdlReport.ParameterType> rdlParameterTypes = new List<RdlReport.ParameterType>();
            foreach (ParameterType parameterType in this)
            {
                rdlParameterTypes.Add(parameterType.Create());
            }
            return rdlParameterTypes.ToArray();
        }


        /// <summary>
        /// ParametersType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected ParametersType(SerializationInfo info, StreamingContext context)
        {
            // Must read the same key, Parameter, that GetObjectData writes; the restored entries
            // are appended to this list.
            AddRange((IEnumerable<ParameterType>)UtilList<ParameterType>.SIGetValues(info, context, "Parameter"));
        }

        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<ParameterType>.SIAddValues(info, context, "Parameter", this);
        }
    }
}
