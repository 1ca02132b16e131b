/*
 * Passes an editor name and a district DataRow to handlers, which can write back a prompt criteria
 * string and a set of product settings. The name and row are fixed at construction. Every other
 * property starts at its type default (null, 0 or false) until a handler sets it.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class ParmCriteriaInSettingArgs
    {
        private string _ItemParmPromptCriteria;
        private DataRow _DRDistrict;
        private string _EditorName;
        /// <summary>
        /// Starts null and is never set here, so its value is whatever a handler writes.
        /// </summary>
        public string ItemParmPromptCriteria
        {
            get { return _ItemParmPromptCriteria; }
            set { _ItemParmPromptCriteria = value; }
        }
        /// <summary>
        /// Read-only, unlike the prompt criteria, so handlers cannot rename the editor.
        /// </summary>
        public string EditorName
        {
            get { return _EditorName; }
        }
        public ParmCriteriaInSettingArgs(string strEditorName, DataRow drDistrictRow)
        {
            _EditorName = strEditorName;
            _DRDistrict = drDistrictRow;
        }

        /// <summary>
        /// The product's engineering settings a handler fills for the glass criteria (read by
        /// TSDrawWindowCal.ApplyParmCriteria), and the order-detail template row of the property.
        /// </summary>
        public long PropertyOrderDetailTempID { get; set; }
        public int EngineeringType { get; set; }
        public long WindowTypeID { get; set; }
        public string ProductSubNcodeName { get; set; }
        public long ProductTypeID { get; set; }
        public bool IsBalcony { get; set; }
        public decimal WindPressCalResult { get; set; }
        public bool IsTypholoonTest { get; set; }
        public decimal WindSpeed { get; set; }

        /// <summary>
        /// Returns the same DataRow reference given to the constructor, so edits a handler makes to
        /// the row's columns reach the caller's row.
        /// </summary>
        public DataRow DistrictRow
        {
            get { return _DRDistrict; }
        }
    }
}
