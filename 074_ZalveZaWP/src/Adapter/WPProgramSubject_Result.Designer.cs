namespace ZalveZa.WP.Adapter
{
    /// <summary>
    ///     WPProgramSubjectEdit表格显示适配器 
    /// </summary>
    public partial class WPProgramSubject_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        /// <summary>
        /// 节目id
        /// </summary>
        public long ProgramID { set; internal get; }

        /// <summary>
        /// cell提示取值完成。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellPromptReturnFinish(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            HelperUtility.Log("-------WPProgramSubjectEdit_Result CellPromptReturnFinish -----");
        }

        #region 单元格取值

        /// <summary>
        /// 多选单元格创建PromptBizObject
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CellPromptNeedBizObject(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
            HelperUtility.Log("=== WPProgramSubjectEdit_Result CellPromptNeed");
        }

        /// <summary>
        /// 多选单元格BizOject创建完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CellPromptBizObjectCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            HelperUtility.Log("=== WPProgramSubjectEdit_Result CellPromptCreated");
        }

        /// <summary>
        /// 取到单元格值。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
            HelperUtility.Log("=== WPProgramSubjectEdit_Result CellPromptReturn");
        }

        #endregion

        /// <summary>
        /// 开始要求输入，必须响应的函数。（对多个窗口输入的回调）           
        /// </summary>
        /// <param name="args">bizID是进入获取单个还是多个</param>
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            HelperUtility.Log("-------WPProgramSubjectEdit_Result OnReadMultiInput -----");
        }

        /// <summary>
        /// 初始化适配器后，布局已经完成时，允许用户做的其他适配器属性
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            HelperUtility.Log("-------WPProgramSubjectEdit_Result OnGridColumnBuilt -----");
        }
    }
}
