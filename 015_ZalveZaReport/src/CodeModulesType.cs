using System;
using System.Collections.Generic;

using ZalveZa.RdlReport;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    /// <summary>
    /// A plain list of code module references; list order is kept on conversion and serialization.
    /// </summary>
    [Serializable]
    public class CodeModulesType : List<string>, ISerializable
    {
        /// <summary>
        /// Initialize a new CodeModulesType
        /// </summary>
        public CodeModulesType()
        {
        }

        /// <summary>
        /// Initialize a new CodeModulesType object with a WebControlReport.CodeModulesType object
        /// </summary>
        public CodeModulesType(ZalveZa.RdlReport.CodeModulesType rdlCodeModulesType)
        {
            // rdlCodeModulesType itself must not be null; only a null CodeModule array is
            // tolerated and gives an empty list.
            if (rdlCodeModulesType.CodeModule != null)
                AddRange(rdlCodeModulesType.CodeModule);
        }

        /// <summary>
        /// Generate a WebControlReport.CodeModulesType object and copy all the values from this object
        /// </summary>
        public ZalveZa.RdlReport.CodeModulesType Create()
        {
            ZalveZa.RdlReport.CodeModulesType rdlCodeModulesType = new ZalveZa.RdlReport.CodeModulesType();
            // ToArray gives a separate array, so later list edits do not change the created
            // object.
            rdlCodeModulesType.CodeModule = this.ToArray();
            return rdlCodeModulesType;
        }

        // Special constructor used for deserialization
        protected CodeModulesType(SerializationInfo info, StreamingContext context)
        {
            // Reads under the same "CodeModule" key that GetObjectData writes.
            this.AddRange(UtilList<string>.SIGetValues(info, context, "CodeModule"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<string>.SIAddValues(info, context, "CodeModule", this);
        }
    }
}
