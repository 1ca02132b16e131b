/*
 * Represents an ordered list of ParameterValueType entries that converts to and from the RDL
 * ParameterValuesType wrapper, whose ParameterValue array holds the entries. In both directions
 * the per-item work is delegated to ParameterValueType. Serialization stores the list contents
 * under the single key ParameterValue through the UtilList helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// ParameterValuesType represents a List of ParameterValueType.
    /// </summary>
    [Serializable]
    public class ParameterValuesType : List<ParameterValueType>, ISerializable
    {

        /// <summary>
        /// ParameterValuesType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterValuesType() : base() { }

        /// <summary>
        /// ParameterValuesType.
        /// </summary>
        /// <param name="rdlParameterValuesType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterValuesType(RdlReport.ParameterValuesType rdlParameterValuesType)
        {
            // A null ParameterValue array gives an empty list.
            if (rdlParameterValuesType.ParameterValue != null)
            {
                // Entries are converted and added in array order, so the list order matches the
                // RDL order.
                for (int index = 0; index < rdlParameterValuesType.ParameterValue.Length;index++)
                {
                    Add(new ParameterValueType(rdlParameterValuesType.ParameterValue[index])); 
                }
            }
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.ParameterValuesType Create()
        {
            RdlReport.ParameterValuesType rdlParameterValuesType = new RdlReport.ParameterValuesType();
            // The array is rebuilt on every call from the current list contents.
            rdlParameterValuesType.ParameterValue = CreateParameterValue();
            return rdlParameterValuesType;
        }

        
        /// <summary>
        /// CreateParameterValue.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private RdlReport.ParameterValueType[] CreateParameterValue()
        {
            // Each entry produces a new RDL object; an empty list yields a zero-length array, not
            // null.
            List<RdlReport.ParameterValueType> rdlParameterValueTypes = new List<RdlReport.ParameterValueType>();
            foreach (ParameterValueType parameterValueType in this)
            {
                rdlParameterValueTypes.Add(parameterValueType.Create());
            }
            return rdlParameterValueTypes.ToArray();
        }


        /// <summary>
        /// ParameterValuesType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected ParameterValuesType(SerializationInfo info, StreamingContext context)
        {
            // Restores the entries saved by GetObjectData and appends them to this list; the key
            // must match the one used there.
            AddRange((IEnumerable<ParameterValueType>)UtilList<ParameterValueType>.SIGetValues(info, context, "ParameterValue"));
        }

        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Saves the current entries under the key ParameterValue, which the protected
            // constructor reads back.
            UtilList<ParameterValueType>.SIAddValues(info, context, "ParameterValue", this);
        }
    }
}
