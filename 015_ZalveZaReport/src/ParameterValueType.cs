/*
 * Holds one RDL parameter value entry as a Label string and a Value string. The RDL constructor
 * reads both from a generated RdlReport.ParameterValueType, and Create writes them into a new one.
 * The ISerializable pair stores them under the keys Label and Value. ParameterValuesType builds
 * and emits lists of these objects.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// ParameterValueType contains the models for RDL's ParameterValueType structure.
    /// </summary>
    [Serializable]
    public class ParameterValueType : ISerializable
    {
        /// <summary>
        /// Both fields default to null, which Create and serialization pass on as is.
        /// </summary>
        private string _Label;
        private string _Value;

        /// <summary>
        /// Label.
        /// </summary>
        /// <returns></returns>
        public string Label
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Label;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Label = value;
            }
        }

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
        /// ParameterValueType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterValueType() { }

        /// <summary>
        /// ParameterValueType.
        /// </summary>
        /// <param name="rdlParameterValueType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterValueType(RdlReport.ParameterValueType rdlParameterValueType)
        {
            // An element with no items leaves Label and Value null.
            if (rdlParameterValueType.Items != null)
            {
                // ItemsElementName[index] names the element stored in Items[index], and that
                // pairing is what makes the string casts valid. If Label or Value appears twice,
                // the later one wins.
                for (int index = 0; index < rdlParameterValueType.ItemsElementName.Length; index++)
                {
                    switch (rdlParameterValueType.ItemsElementName[index])
                    {
                        case RdlReport.ItemsChoiceType32.Label:
                            Label = (string)rdlParameterValueType.Items[index];
                            break;
                        case RdlReport.ItemsChoiceType32.Value:
                            Value = (string)rdlParameterValueType.Items[index];
                            break;
                        // Element kinds other than Label and Value are ignored.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.ParameterValueType Create()
        {
            RdlReport.ParameterValueType rdlParameterValueType = new RdlReport.ParameterValueType();
            // Emits exactly two items, Label first, with null where a field is unset.
            rdlParameterValueType.Items = new object[]
            {
                _Label,
                _Value
            };
            // Kept in the same order as Items so each name labels the matching value.
            rdlParameterValueType.ItemsElementName = new RdlReport.ItemsChoiceType32[]
            {             
                RdlReport.ItemsChoiceType32.Label,
                RdlReport.ItemsChoiceType32.Value
            };
            return rdlParameterValueType;
        }


        /// <summary>
        /// ParameterValueType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected ParameterValueType(SerializationInfo info, StreamingContext context)
        {
            // Reads back the two keys written by GetObjectData; renaming a key in one method
            // requires the same change in the other.
            _Label = (string)info.GetValue("Label", typeof(string));
            _Value = (string)info.GetValue("Value", typeof(string));
        }


        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Label", _Label, typeof(string));
            info.AddValue("Value", _Value, typeof(string));
        }
    }
}
