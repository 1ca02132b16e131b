/*
 * Holds one RDL report parameter as a name plus optional Omit and Value texts, all strings. The
 * RDL constructor copies them out of a generated RdlReport.ParameterType, and Create builds a new
 * RDL object from them. GetObjectData and the protected constructor carry the same three fields
 * through .NET serialization under the keys Omit, Value and Name.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// ParameterType contains the models for RDL's ParameterType structure.
    /// </summary>
    [Serializable]
    public class ParameterType :ISerializable
    {
        /// <summary>
        /// The fields stay null until a constructor or property sets them; Create and serialization
        /// pass null on unchanged.
        /// </summary>
        private string _Omit;
        private string _Value;
        private string _Name;

        /// <summary>
        /// Omit.
        /// </summary>
        /// <returns></returns>
        public string Omit
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Omit;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Omit = value;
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
        /// ParameterType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterType() { }

        /// <summary>
        /// ParameterType.
        /// </summary>
        /// <param name="rdlParameterType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParameterType(RdlReport.ParameterType rdlParameterType)
        {
            // Name is a direct field of the RDL object, while Omit and Value come from its choice
            // items.
            Name = rdlParameterType.Name;
            // With no items, only Name is copied and Omit and Value stay null.
            if (rdlParameterType.Items != null)
            {
                // ItemsElementName labels the object at the same index in Items, which is why each
                // case can cast that object to string. A repeated kind keeps the last value.
                for (int index = 0; index < rdlParameterType.ItemsElementName.Length; index++)
                {
                    switch (rdlParameterType.ItemsElementName[index])
                    {
                        case RdlReport.ItemsChoiceType6.Omit:
                            Omit = (string)rdlParameterType.Items[index];
                            break;
                        case RdlReport.ItemsChoiceType6.Value:
                            Value = (string)rdlParameterType.Items[index];
                            break;
                        // Any other element kind is ignored.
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
        internal RdlReport.ParameterType Create()
        {
            RdlReport.ParameterType rdlParameterType = new RdlReport.ParameterType();
            rdlParameterType.Name = _Name;
            // Both slots are always written, Omit then Value, holding null when the field is
            // unset.
            rdlParameterType.Items = new object[]
            {
                _Omit,
                _Value
            };
            // This order must mirror the Items array above so each name labels the matching value.
            rdlParameterType.ItemsElementName = new RdlReport.ItemsChoiceType6[]
            {
                RdlReport.ItemsChoiceType6.Omit,
                RdlReport.ItemsChoiceType6.Value
            };
            return rdlParameterType;
        }


        /// <summary>
        /// ParameterType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected ParameterType(SerializationInfo info, StreamingContext context)
        {
            // The key names must match those written in GetObjectData.
            _Omit = (string)info.GetValue("Omit", typeof(string));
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
            info.AddValue("Omit", _Omit, typeof(string));
            info.AddValue("Value", _Value, typeof(string));
            info.AddValue("Name", _Name, typeof(string));
        }
    }
}
