/*
 * Carries one System.Drawing.Image from the code that raises a drawing-change notification to its
 * handlers; the image is set once in the constructor and only read afterwards.
 */
namespace ZalveZa.SM.SLDraw.Args
{
    /// <summary>
    /// 数据选择改变事件的类
    /// </summary>
    public class TSDrawChangeEventArgs
    {

        #region ● 属性(简单) ========================================
        /// <summary>
        /// 图片返回属性值
        /// </summary>
        private System.Drawing.Image mobjReturnDrawImage = null;
        /// <summary>
        /// 图片返回属性值
        /// </summary>
        public System.Drawing.Image ReturnDrawImage
        {
            // Handlers get the same image reference that was passed in, and with no setter it
            // cannot be swapped after construction.
            get { return mobjReturnDrawImage; }
        }
        #endregion ● 属性(简单) =====================================

        #region ● 构造函数 ===========================================
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="img"></param>
        public TSDrawChangeEventArgs(System.Drawing.Image img) : base()
        {
            //图片可以为空
            mobjReturnDrawImage = img;
        }
        #endregion ● 构造函数 ========================================
    }
}
