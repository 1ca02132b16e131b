using System.Data;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 当选择了一个具体的规则项后,通知获得这个项的值
    /// </summary>
    public class ItemValueChangedArgs
    {
         /// <summary>
         /// 构造函数
         /// </summary>
         /// <param name="lItemNCodeID">规则项ID</param>
        public ItemValueChangedArgs(object lItemNCodeID ,DataRow drItem)
        {
            // The id is stored as object and neither argument is checked, so null is accepted for
            // both.
            ItemNCodeID = lItemNCodeID;
            DRItem = drItem;
        }

        /// <summary>
        /// 规则项ID
        /// </summary>
        public object ItemNCodeID {
            get;
            private set;
        }

        /// <summary>
        /// 规则项中对应的行
        /// </summary>
        public DataRow DRItem
        {
            get;
            private set;
        }
    }
}
