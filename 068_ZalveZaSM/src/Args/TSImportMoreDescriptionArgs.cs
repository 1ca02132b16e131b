/*
 * Carries one imported description string, set by the constructor and replaceable later through
 * the property setter.
 */
namespace ZalveZa.SM.Args
{
    public class TSImportMoreDescriptionArgs
    {
        /// <summary>
        /// 导入的溶剂信息
        /// </summary>
        private string m_strMoreDescription;
        /// <summary>
        /// 导入的溶剂信息
        /// </summary>
        public string MoreDescription
        {
            get { return m_strMoreDescription; }
            set { m_strMoreDescription = value; }
        }

        public TSImportMoreDescriptionArgs(string strMoreDescription)
        {
            // The text is stored as given, and null or empty strings are not rejected.
            this.m_strMoreDescription = strMoreDescription;
        }
    }
}
