namespace ZalveZa.Constants
{
    /// <summary>
    /// 页面按钮类型的定义
    /// </summary>
    public class ButtonAction
    {
        /// <summary>
        /// 没用到，避免与EditView中的命令组合成VR被混淆
        /// </summary>
        public const string GetRecord_View = "VR";


        /// <summary>
        /// 没用到，避免与EditPerformDBAction中的命令组合成ER被混淆
        /// </summary>
        public const string GetRecord_Edit = "ER";

        /// <summary>
        /// 返回本页的按钮类型
        /// </summary>
        public const string ListPage = "LP";

        /// <summary>
        /// 当执行了Insert、Update、Delete动作而后没有了异常就刷新Grid记录，否则就重新设置页面状态（只在ListPage中会用到）
        /// </summary>
        public const string RefreshGridIfNoErr = "RG";

        /// <summary>
        /// 打开查询条件
        /// </summary>
        public const string OpenFilter = "OF";

        /// <summary>
        /// 打开排序条件
        /// </summary>
        public const string OpenFilter4Order = "OFO";

        /// <summary>
        /// 打开表格设定条件
        /// </summary>
        public const string OpenFilter4Table = "OFT";

        /// <summary>
        /// 打开增加页面的按钮类型(含打开增加页面，刷新Grid，进入Edit状态，打开查看页面）
        /// </summary>
        public const string OpenAdd = "OA";

        /// <summary>
        /// 打开那个Target窗口
        /// </summary>
        public const string OpenTargetDialog = "OT";

        /// <summary>
        /// 打开那个Source窗口
        /// </summary>
        public const string OpenSourceDialog = "OS";

        /// <summary>
        /// 进入编辑
        /// </summary>
        public const string EnterEdit = "EE";

        /// <summary>
        /// 进入查看
        /// </summary>
        public const string EnterView = "EV";

        /// <summary>
        /// 进入增加
        /// </summary>
        public const string EnterAdd = "EA";

        /// <summary>
        /// 读入数据到control，用于主子表单
        /// </summary>
        public const string ReadFieldsValue = "RF";

        /// <summary>
        /// 写入数据到control，用于主子表单
        /// </summary>
        public const string SetFieldsValue = "SF";

        /// <summary>
        /// 清除控件值到系统默认，用于主子表单
        /// </summary>
        public const string ClearFieldsValue = "CF";

        /// <summary>
        /// 读入子表的类型
        /// </summary>
        public const string ReadChildValue = "RCV";

        /// <summary>
        /// 刷新子表的类型
        /// </summary>
        public const string RefreshChildGridIfNoErr = "RCG";

        /// <summary>
        /// 操作数据库的存储过程，执行成功则存储过程选择性执行刷新，编辑，及关闭等操作
        /// </summary>
        public const string PerformDBAction = "SP";

        /// <summary>
        /// 输入值变化引起的级联-关联更新-清空对应界面内容
        /// </summary>
        public const string SubmitMultiInput = "SMI";

        /// <summary>
        /// 多个Prompt选定后处理的按钮类型
        /// </summary>
        public const string MultiInputTransaction = "SMO";

        /// <summary>
        /// 取选中记录的字段值，来操作数据库的存储过程，刷新DataGrid
        /// </summary>
        public const string SelectedLineDBAction = "SA";

        /// <summary>
        /// 取选中表格头行的字段值，来操作数据库的存储过程，刷新DataGrid
        /// </summary>
        public const string HeaderSelectedLineDBAction = "HSA";

        /// <summary>
        /// 取选中CheckBox表格行的字段值，来操作数据库的存储过程，刷新DataGrid
        /// </summary>
        public const string SelectedCheckBox = "SC";

        /// <summary>
        /// 取中CheckBox表格头行的字段值，来操作数据库的存储过程，刷新DataGrid
        /// </summary>
        public const string HeaderSelectedCheckBox = "HSC";

        /// <summary>
        /// 取选中记录的字段值，来操作数据库的存储过程，用于主子表单
        /// </summary>
        public const string SelectedLineDBActionOutput = "SAO";

        /// <summary>
        /// 取选中记录的字段值，来操作数据库的存储过程，确认合法性！
        /// </summary>
        public const string Validate = "VF";

        /// <summary>
        /// 确认是否可以往子表中存取数据
        /// </summary>
        public const string ValidateChild = "VCV";

        /// <summary>
        /// 进入编辑的按钮类型，ifcondition=true or false 则为对空情况的判断
        /// </summary>
        public const string OpenEdit = "OE";

        /// <summary>
        /// 进入查看的按钮类型，ifcondition=true or false 则为对空情况的判断
        /// </summary>
        public const string OpenView = "OV";

        /// <summary>
        /// 为扩展Button使用
        /// </summary>
        public const string CustomAction = "C1";

        /// <summary>
        /// 为扩展Button使用
        /// </summary>
        public const string CustomAction2 = "C2";

        /// <summary>
        /// 为扩展Button使用
        /// </summary>
        public const string CustomAction3 = "C3";

        /// <summary>
        /// PP opens a preview. PreviewReport uses the separate code PRT and must stay distinct from
        /// it.
        /// </summary>
        public const string Preview = "PP";

        /// <summary>
        /// PD prints directly. DirectPrint uses the separate code DP, so the two must not be
        /// merged.
        /// </summary>
        public const string PrintDirect = "PD";

        /// <summary>
        /// CS closes the page. It is not C1 to C3, which are kept for the extension buttons.
        /// </summary>
        public const string Close = "CS";

        /// <summary>
        /// 返回本页的按钮类型List带查询条件
        /// </summary>
        public const string ListPageChildGrid = "LCG";

        /// <summary>
        /// Prompt中字段中输入字符后进行下拉提示
        /// </summary>
        public const string PromptInputChanged = "PI";

        /// <summary>
        /// PA is the prompt button itself. PI, PO, PM and POP cover typing, single pick-back, multi
        /// pick-back and pick-back after a popup add.
        /// </summary>
        public const string PromptButtonAction = "PA";

        /// <summary>
        /// Prompt搜索提示后让用户选择一条记录后传回选定的值
        /// </summary>
        public const string PickBackOneRecord = "PO";

        /// <summary>
        /// Prompt搜索提示后让用户选择多条记录后传回选定的值
        /// </summary>
        public const string PickBackMultiRecord = "PM";

        /// <summary>
        /// PickBack搜索提示后让用户从弹出Add界面存储的数据选择一条记录后传回选定的值
        /// </summary>
        public const string PickBackFromPopupAdd = "POP";

        /// <summary>
        /// SE switches only the page status to edit. EnterEdit, with the code EE, is a separate
        /// action.
        /// </summary>
        public const string ChangePageStatusToEdit = "SE";

        /// <summary>
        /// Button codes are matched as exact strings, so every code in this class must differ from
        /// the others. Some codes start with another: OF with OFO and OFT, SA with SAO, PP with
        /// BPP. Any prefix-based matching would treat each such pair as one.
        /// </summary>
        public const string ConfigResult = "FR";

        /// <summary>
        /// 定位到结果集第一笔
        /// </summary>
        public const string NavigateFirst = "NF";

        /// <summary>
        /// 定位到结果集上一笔
        /// </summary>
        public const string NavigatePrevious = "NP";

        /// <summary>
        /// 定位到结果集下一笔
        /// </summary>
        public const string NavigateNext = "NN";

        /// <summary>
        /// 定位到结果集最后一笔
        /// </summary>
        public const string NavigateLast = "NL";

        /// <summary>
        /// 报表模版配置
        /// </summary>
        public const string ReportTemplateConfig = "RTC";

        /// <summary>
        /// 报班表报表模版配置
        /// </summary>
        public const string ReportTemplateConfig4Enrollment = "RTCE";

        /// <summary>
        /// 打开预览界面
        /// </summary>
        public const string PreviewReport = "PRT";

        /// <summary>
        /// 生成报表
        /// </summary>
        public const string GenReportTemplate = "GRT";

        /// <summary>
        /// 直接打印
        /// </summary>
        public const string DirectPrint = "DP";

        /// <summary>
        /// 直接发送传真
        /// </summary>
        public const string DirectFax = "DF";
           
        /// <summary>
        /// 打开附件界面
        /// </summary>
        public const string OpenAccessory = "OAS";

        /// <summary>
        /// 批量查看Preview
        /// </summary>
        public const string PreviewContinuously = "BPP";

        /// <summary>
        /// 批量打印
        /// </summary>
        public const string PrintContinuously = "BDP";

        /// <summary>
        /// 批量发送传真
        /// </summary>
        public const string FaxContinuously = "BDF";

        /// <summary>
        /// 批量发送信函到大使馆
        /// </summary>
        public const string AmbassadorContinuously = "BDA";

        /// <summary>
        /// 数据权限检查
        /// </summary>
        public const string DataPermissionVerify = "DPV";

        /// <summary>
        /// 执行参数定义的SQL
        /// </summary>
        public const string ExecuteSQL = "SQL";

        /// <summary>
        /// 打开多维分析
        /// </summary>
        public const string OpenDecisionAnalysis = "ODA";
    }
}
