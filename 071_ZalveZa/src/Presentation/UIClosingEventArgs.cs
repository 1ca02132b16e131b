namespace ZalveZa.Presentation
{
    /// <summary>
    /// 用户界面关闭前引发的事件的参数.
    /// </summary>
    public class UIClosingEventArgs
    {
        /// <summary>
        /// False by default, so the close goes ahead unless a handler sets Cancled to true.
        /// </summary>
        private bool cancled = false;
        /// <summary>
        /// 是否取消界面关闭操作.
        /// </summary>
        public bool Cancled
        {
            get
            { return this.cancled; }
            set
            {this.cancled = value;}
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public bool Cancel { get { return this.Cancled; } set { this.Cancled = value; } }
    }
}
