/*
 * Holds the three strings of a user sort, namely expression, scope and target, and converts them
 * to and from the RDL UserSortType. In that type, ItemsElementName says, index by index, what each
 * Items entry is. The constructor dispatches on those names. Create builds the two parallel arrays
 * in a fixed order, or returns null when there is no sort expression. ISerializable support writes
 * and reads the same three keys.
 */
using System; 
using System.Drawing.Design; 
using System.Xml.Serialization; 
using System.Web.UI.WebControls; 
 
using ZalveZa.Report.Util; 

namespace ZalveZa.Report 
{ 
    /// <summary> 
    /// The expression value to sort by in this dynamic sort. 
    /// </summary> 
    [Serializable] 
    public class UserSortType : System.Runtime.Serialization.ISerializable 
	{ 
        private string _SortExpression; 
 
        public string SortExpression 
        { 
            get{return _SortExpression;} 
            set{_SortExpression=value;} 
        } 
        private string _SortExpressionScope; 
 
        public string SortExpressionScope 
        { 
            get{return _SortExpressionScope;} 
            set{_SortExpressionScope=value;} 
        } 
        private string _SortTarget; 
 
        public string SortTarget 
        { 
            get{return _SortTarget;} 
            set{_SortTarget=value;} 
        } 

        public UserSortType() 
		{
		} 

        public UserSortType(RdlReport.UserSortType rdlUserSortType) 
        { 
            if (rdlUserSortType.Items != null) 
            { 
                // The loop runs over the element names and reads the value at the same index in
                // Items. A name outside the three cases is ignored, and a repeated name overwrites
                // the earlier value.
                int count = rdlUserSortType.ItemsElementName.Length; 
                for (int i = 0; i < count; i++) 
                { 
                    Object obj = rdlUserSortType.Items[i]; 

                    switch (rdlUserSortType.ItemsElementName[i]) 
                    { 
                        case RdlReport.ItemsChoiceType13.SortExpression: 
                            this.SortExpression = (string)obj; 
                            break; 
                        case RdlReport.ItemsChoiceType13.SortExpressionScope: 
                            this.SortExpressionScope = (string)obj; 
                            break; 
                        case RdlReport.ItemsChoiceType13.SortTarget: 
                            this.SortTarget = (string)obj; 
                            break; 
                    } 
                } 
            } 
        } 
        internal RdlReport.UserSortType Create() 
        { 
            // A null or empty sort expression means no RDL sort element is produced.
            if (string.IsNullOrEmpty(_SortExpression)) 
                return null; 

            RdlReport.UserSortType r = new ZalveZa.RdlReport.UserSortType(); 
            // All three values are written, even when scope or target is null.
            r.Items = new object[]{_SortExpression, _SortExpressionScope, _SortTarget}; 
            // Each name sits at the same index as its value in Items; reordering one array without
            // the other mislabels the entries.
            r.ItemsElementName = new RdlReport.ItemsChoiceType13[] {RdlReport.ItemsChoiceType13.SortExpression, RdlReport.ItemsChoiceType13.SortExpressionScope, RdlReport.ItemsChoiceType13.SortTarget}; 
            return r; 
        } 

        /// <summary>
        /// Reads back the three keys that GetObjectData writes, under identical names.
        /// </summary>
        protected UserSortType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{ 
            this._SortExpression = (string)info.GetValue("SortExpression", typeof(string)); 
            this._SortExpressionScope = (string)info.GetValue("SortExpressionScope", typeof(string)); 
            this._SortTarget = (string)info.GetValue("SortTarget", typeof(string)); 
        } 

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        { 
            info.AddValue("SortExpression", this._SortExpression, typeof(string)); 
            info.AddValue("SortExpressionScope", this._SortExpressionScope, typeof(string)); 
            info.AddValue("SortTarget", this._SortTarget, typeof(string)); 
        } 
	} 
}
