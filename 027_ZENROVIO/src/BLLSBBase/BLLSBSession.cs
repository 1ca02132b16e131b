/*
 * Business-layer wrapper for deleting a session record. The constructor gets a session data-access
 * object from DataOpeartion, and Delete passes its arguments straight to that object.
 * OnGetSPTypeMethod maps one operation code to the method name "Delete".
 */
namespace ZENROVIO.BLLSBBase
{
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALFactorySBBase;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// Session会话:实现不同系统之间的交换的保存Session的方法！
    /// </summary>
    public class BLLSBSession : BLLObjectBase
    {
        /// <summary>
        /// Session会话:定义数据持久层对象
        /// </summary>
        public IDALSBSession mSBSession;

        /// <summary>
        /// 构造函数BLLSBSession,用来初始化BLLSBSession类的一个实例。
        /// </summary>
        public BLLSBSession()
        {
            // The factory result is cast to IDALSBSession, so if the factory returns an object of
            // another type, the constructor throws InvalidCastException.
            this.mSBSession = (IDALSBSession) DataOpeartion.CreateSBSession();
        }

        /// <summary>
        ///  重载OnGetSPTypeMethod方法获取枚举的数据操作类型的真正方法
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns>返回属性的字符串</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType;

            // Only 1006500 is recognised; every other code gives an empty string rather than an
            // exception.
            switch (iSPType)
            {
                case 1006500 :
                    strSPType = "Delete";
                    break;
                default :
                    strSPType = "";
                    break;

            }
            return strSPType;
        }

        /// <summary>
        /// Session:删除一个会话
        /// </summary>
        /// <param name="args">数据访问层基础类</param>
        /// <param name="SessionID">Session根ID</param>
        /// <param name="SessionIDActive">Session有效ID</param>

        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID SessionIDActive)
        {
            // Both IDs are passed on unchanged, with no check made at this level.
            this.mSBSession.Delete(args, SessionID, SessionIDActive);
        }
    }
}
