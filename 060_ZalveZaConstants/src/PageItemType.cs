/*
 * Holds the codes that classify page items and the reserved names used in page layout records:
 * byte codes for buttons, fields and columns, plus string markers for all-button, all-field,
 * query-only and DataGrid permission entries.
 */
namespace ZalveZa.Constants
{
    /// <summary>
    /// PageLayout和PageBizField表中PageItem字段的类型定义
    /// </summary>
    public class PageItemType
    {
        /// <summary>
        /// Codes 1 to 3 cover items on the page itself.
        /// </summary>
        public const byte Button = 1;

        public const byte Field = 2;

        public const byte Column = 3;

        /// <summary>
        /// The tab page codes mirror the plain ones at an offset of 20: 21, 22 and 23 are Button,
        /// Field and Column plus 20.
        /// </summary>
        public const byte TabPageItem = 20;

        public const byte TabPageButton = 21;

        public const byte TabPageField = 22;

        public const byte TabPageColumn = 23;

        /// <summary>
        /// _ButtonAll为页面按钮的表达式
        /// </summary>
        public const string Button_All = "_ButtonAll";

        /// <summary>
        /// _FieldAll为页面字段序列的表达式
        /// </summary>
        public const string Field_All = "_FieldAll";

        /// <summary>
        /// QueryOnly为QueryHeader中的字段名称
        /// </summary>
        public const string QueryOnlyControlField = "QueryOnly";

        /// <summary>
        /// 表示所有DataGrid是否允许增加删除编辑记录
        /// </summary>
        public const string DataGrid_AllowAdd = "DG_AllowAdd";

        /// <summary>
        /// 表示所有DataGrid是否允许删除编辑记录
        /// </summary>
        public const string DataGrid_AllowDelete = "DG_AllowDelete";

        /// <summary>
        /// 表示所有DataGrid是否允许编辑记录
        /// </summary>
        public const string DataGrid_ReadOnly = "DG_ReadOnly";

        /// <summary>
        /// 表示所有DataGridColumns是否允许编辑记录
        /// </summary>
        public const string AllDataGridColumns_ReadOnly = "AllDGCol_ReadOnly";
    }
}
