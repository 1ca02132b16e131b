using System;

using ZalveZa.RdlReport;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    /// <summary>
    /// A class name and instance name pair with no undo support; setters just store the value.
    /// </summary>
    [Serializable]
    public class ClassType : ISerializable
    {
        ///<summary>
        /// <para>
        /// The name of the class. must follow the above rules for identifiers.
        /// </para>        
        ///</summary>
        private string _ClassName;
        public string ClassName // System.String 
        {
            get
            {
                return this._ClassName;
            }
            set { this._ClassName = value; }
        }
        ///<summary>
        /// <para>
        /// Instance name. Must follow the above rules for identifiers.
        /// </para>        
        ///</summary>
        private string _InstanceName;
        public string InstanceName // System.String 
        {
            get
            {
                return this._InstanceName;
            }
            set { this._InstanceName = value; }
        }

        /// <summary>
        /// Create a new ClassType object
        /// </summary>
        public ClassType() { }

        /// <summary>
        /// Create a new ClassType object and initialize it with a WebControlReport.ClassType object
        /// </summary>
        public ClassType(ZalveZa.RdlReport.ClassType rdlClassType)
        {
            // rdlClassType must not be null: its Items is read without a check. When Items is
            // null, both names stay null.
            if (rdlClassType.Items != null)
            {
                // Items and ItemsChoiceType36 names are parallel arrays. ID entries are skipped,
                // and a repeated name keeps the last value.
                for (int ir = 0; ir < rdlClassType.ItemsElementName.Length; ir++)
                {
                    object item = ((object[])rdlClassType.Items)[ir];
                    switch (rdlClassType.ItemsElementName[ir])
                    {
                        case ItemsChoiceType36.ID:
                            continue;
                        case ItemsChoiceType36.ClassName:
                            this.ClassName = (string)item;
                            break;
                        case ItemsChoiceType36.InstanceName:
                            this.InstanceName = (string)item;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Create a new WebControlReport.ClassType object and copy all the values from this object
        /// </summary>
        internal ZalveZa.RdlReport.ClassType Create()
        {
            ZalveZa.RdlReport.ClassType rdlClassType = new ZalveZa.RdlReport.ClassType();
            // Both names are always written, null or not, in the order of the element names below.
            rdlClassType.Items = new object[]  { 
			this._ClassName, 
			this._InstanceName
			};
            rdlClassType.ItemsElementName = new ItemsChoiceType36[]  { 
			ItemsChoiceType36.ClassName, 
			ItemsChoiceType36.InstanceName
			};
            return rdlClassType;
        }

        // Special constructor used for deserialization
        protected ClassType(SerializationInfo info, StreamingContext context)
        {
            this._ClassName = (string)info.GetValue("ClassName", typeof(string));
            this._InstanceName = (string)info.GetValue("InstanceName", typeof(string));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ClassName", _ClassName, typeof(string));
            info.AddValue("InstanceName", _InstanceName, typeof(string));
        }
    }
}
