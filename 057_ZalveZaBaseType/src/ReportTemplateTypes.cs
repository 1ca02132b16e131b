/*
 * Holds a list of report template types, each an ID paired with a name, and looks entries up by ID
 * rather than by position. Callers fill it with Add(id, name), then test or fetch entries by ID;
 * both lookups are linear scans.
 */
namespace ZalveZa.BaseType
{
    using System.Collections.Generic;

    /// <summary>
    /// 报表模板类型类别
    /// </summary>
	public class ReportTemplateTypes : List<ReportTemplateType>
	{

        /// <summary>
        /// 默认报表类型ID
        /// </summary>
        public ReportTemplateType this[int iReportTemplateTypeID]
        {
            // Declaring an int indexer here hides List<T>'s positional indexer, so list[5] on this
            // type means "the entry whose ID is 5", not the sixth element. It scans in order,
            // returns the first match, and yields null when no ID matches or the list is empty.
            get
            {
                ReportTemplateType iReportTemplateTypeResultData = null;
                foreach (ReportTemplateType iReportTemplateType in this)
                {
                    if (iReportTemplateType.ReportTemplateTypeID == iReportTemplateTypeID)
                    {
                        iReportTemplateTypeResultData = iReportTemplateType;
                        break;
                    }
                }
                return iReportTemplateTypeResultData;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="iReportTemplateTypeID"></param>
        /// <param name="strReportTemplateTypeName"></param>
        public void Add(int iReportTemplateTypeID, string strReportTemplateTypeName)
        { 
            // Duplicate IDs are not checked, so the same ID may be added twice; the indexer then
            // always returns the earlier entry.
            base.Add(new ReportTemplateType(iReportTemplateTypeID, strReportTemplateTypeName));
        }

        /// <summary>
        /// Uses the same ID scan as the indexer and returns false for an empty list. It overloads
        /// List&lt;T&gt;.Contains(item) rather than replacing it, and that method compares entries
        /// by reference because ReportTemplateType does not override Equals.
        /// </summary>
        public bool Contains(int iReportTemplateTypeID)
        {

            bool iResultData = false;
            foreach (ReportTemplateType iReportTemplateType in this)
            {
                if (iReportTemplateType.ReportTemplateTypeID == iReportTemplateTypeID)
                {
                    iResultData = true;
                    break;
                }
            }
            return iResultData;
        }
	}

    /// <summary>
    /// 报表模板类型
    /// </summary>
    public class ReportTemplateType
    {

        //报表模板类型ID
        private int iReportTemplateTypeID;
        //报表模板类型名称
        private string strReportTemplateTypeName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iReportTemplateTypeID"></param>
        /// <param name="strReportTemplateTypeName"></param>
        public ReportTemplateType(int iReportTemplateTypeID
            , string strReportTemplateTypeName)
        {
            // ID and name are set only here and exposed only through getters, so an entry cannot
            // change once it is in a list; the name is stored as given, null included.
            this.iReportTemplateTypeID = iReportTemplateTypeID;
            this.strReportTemplateTypeName = strReportTemplateTypeName;
        }

        /// <summary>
        /// 报表模板类型ID
        /// </summary>
        public int ReportTemplateTypeID
        {
            get
            {
                return this.iReportTemplateTypeID; 
            }
        }

        /// <summary>
        /// 报表模板类型名称
        /// </summary>
        public string ReportTemplateTypeName
        {
            get
            {
                return this.strReportTemplateTypeName; 
            }
        }
    }
}
