/*
 * Event argument for checking query criteria or a submission. ValidatePass starts false, so it
 * reads false unless a handler sets it to true.
 */
using System;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 用户界面确认查询条件合法性或提交数据时引发的事件的参数.
    /// </summary>
    public class UICriteriaConfirmArgs:System.EventArgs
    {
        private bool validatePass = false;
        /// <summary>
        /// 标识查询条件合法或数据是否可提交.
        /// </summary>
        public bool ValidatePass
        {
            get
            { return this.validatePass; }
            set
            {this.validatePass=value;}
        }
    }
}
