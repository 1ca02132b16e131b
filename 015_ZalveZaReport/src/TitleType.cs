/*
 * Holds a report element's title caption, position and style, and builds them from an RDL
 * TitleType by checking the runtime type of each entry in its Items array. Binary serialization
 * goes through ISerializable. GetObjectData writes three named values and the protected
 * constructor reads them back under the same key strings, so the keys in both places must stay in
 * step.
 */
using System; 
using System.Drawing.Design; 
using System.Xml.Serialization; 
using System.Web.UI.WebControls; 
 
using ZalveZa.Report.Util; 

namespace ZalveZa.Report 
{ 
    /// <summary> 
    /// Title of a report element with its caption, position and style. 
    /// </summary> 
    [Serializable] 
    public partial class TitleType : System.Runtime.Serialization.ISerializable 
	{ 
        private string _Caption; 
		private TitleTypePosition _Position; 
		private StyleType _Style;

        public string Caption 
        { 
            get{return _Caption;} 
            set{_Caption=value;} 
        } 
        public TitleTypePosition Position 
        { 
            get{return _Position;} 
            set{_Position=value;} 
        } 
        public StyleType Style 
        { 
            get{return _Style;} 
            set{_Style=value;} 
        } 

		public TitleType()
		{
		} 

        /// <summary>
        /// Items are matched by runtime type, not by position, so a later item of the same type
        /// overwrites an earlier one. A null Items array leaves caption, position and style unset.
        /// </summary>
        public TitleType(RdlReport.TitleType rdlTitleType) 
        { 
            if (rdlTitleType.Items != null) 
            { 
                int count = rdlTitleType.Items.Length; 
                for (int i = 0; i < count; i++) 
                { 
                    Object obj = rdlTitleType.Items[i]; 

                    if (obj is string) 
                        this.Caption = (string)obj; 
                    else if (obj is RdlReport.TitleTypePosition) 
                        this.Position = (TitleTypePosition)obj; 
                    else if (obj is RdlReport.StyleType) 
                        this.Style = new StyleType((RdlReport.StyleType)obj); 
                } 
            } 
        } 

        /// <summary>
        /// Reads back the "Caption", "Position" and "Style" keys that GetObjectData writes;
        /// renaming a key in one place alone breaks deserialization.
        /// </summary>
        protected TitleType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{ 
            this._Caption = (string)info.GetValue("Caption", typeof(string)); 
            this._Position = (TitleTypePosition)info.GetValue("Position", typeof(TitleTypePosition)); 
            this._Style = (StyleType)info.GetValue("Style", typeof(StyleType)); 
        } 

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        { 
            info.AddValue("Caption", this._Caption, typeof(string)); 
            info.AddValue("Position", this._Position, typeof(TitleTypePosition)); 
            info.AddValue("Style", this._Style, typeof(StyleType)); 
        } 
	} 
}
