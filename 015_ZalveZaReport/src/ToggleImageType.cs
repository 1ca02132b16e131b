/*
 * Holds a toggle image's initial state string and maps it both ways to the RDL ToggleImageType.
 * The constructor reads it from the Items array and Create writes it back as a one-element Items
 * array. Binary serialization stores it under a single key that GetObjectData and the protected
 * constructor share.
 */
using System; 
using System.Drawing.Design; 
using System.Xml.Serialization; 
using System.Web.UI.WebControls; 
 
using ZalveZa.Report.Util; 

namespace ZalveZa.Report 
{ 
    /// <summary> 
    /// Initial state of a toggle image. 
    /// </summary> 
    [Serializable] 
    public class ToggleImageType : System.Runtime.Serialization.ISerializable 
	{ 
        private string _InitialState; 
 
        public string InitialState 
        { 
            get{return _InitialState;} 
            set{_InitialState=value;} 
        } 

        public ToggleImageType() 
		{
		} 

        /// <summary>
        /// Only string items are taken; if there are several, the last one wins. A null Items array
        /// leaves InitialState null.
        /// </summary>
        public ToggleImageType(RdlReport.ToggleImageType rdlToggleImageType) 
        { 
            if (rdlToggleImageType.Items != null) 
            { 
                int count = rdlToggleImageType.Items.Length; 
                for (int i = 0; i < count; i++) 
                { 
                    Object obj = rdlToggleImageType.Items[i]; 

                    if (obj is string) 
                        this.InitialState = (string)obj; 
                } 
            } 
        } 
        /// <summary>
        /// Builds a new RDL object whose Items holds only the initial state, and it does so even
        /// when that state is null.
        /// </summary>
        internal RdlReport.ToggleImageType Create() 
        { 
            RdlReport.ToggleImageType r = new ZalveZa.RdlReport.ToggleImageType(); 
            r.Items = new object[] { _InitialState }; 
            return r; 
        } 

        protected ToggleImageType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{ 
            this._InitialState = (string)info.GetValue("InitialState", typeof(string)); 
        } 

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        { 
            info.AddValue("InitialState", this._InitialState, typeof(string)); 
        } 
	} 
}
