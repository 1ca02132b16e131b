using System.Data;

namespace ZalveZa.WP.IArgs
{
    /// <summary>
    /// Carries the district row and editor name into a prompt-criteria setting, and the criteria
    /// back out.
    /// </summary>
    public class ParmCriteriaInSettingArgs
    {
        private string _ItemParmPromptCriteria;
        private DataRow _DRDistrict;
        private string _EditorName;
        /// <summary>
        /// The only writable member, left for a handler to fill before the sender reads it back.
        /// </summary>
        public string ItemParmPromptCriteria
        {
            get { return _ItemParmPromptCriteria; }
            set { _ItemParmPromptCriteria = value; }
        }
        public string EditorName
        {
            get { return _EditorName; }
        }
        /// <summary>
        /// The criteria start as null until a handler sets them.
        /// </summary>
        public ParmCriteriaInSettingArgs(string strEditorName, DataRow drDistrictRow)
        {
            _EditorName = strEditorName;
            _DRDistrict = drDistrictRow;
        }

        public DataRow DistrictRow
        {
            get { return _DRDistrict; }
        }
    }
}
