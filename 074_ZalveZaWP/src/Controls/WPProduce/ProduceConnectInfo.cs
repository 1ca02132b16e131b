/*
 * Holds one production link as a plain mutable record: its type and status, a workshop series
 * material ID, a part item ID and name, and the item's placement and direction. The constructor
 * fills every field through the public properties. Callers may change any of them afterwards,
 * since each setter stores its value with no check.
 */
using ZalveZa.DoorDesign.Device;
using ZalveZa.DoorDesign;
using ZalveZa.WP.TSEnum;
namespace ZalveZa.WP.Controls.WPProduce
{
    /// <summary>
    /// 生产关联信息
    /// </summary>
    public class ProduceConnectInfo
    {
        /// <summary>
        /// Enum fields hold the enum's zero value until the constructor sets them; the numeric IDs
        /// start at 0 and the name at an empty string.
        /// </summary>
        private enProduceConnectType _enProduceConnectType;//生产关联类型
        private enProduceConnectStatus _enProduceConnectStatus;//生产关联状态
        private long _lFactorySeriesMaterialID = 0;//车间系列材料ID
        private long _ItemNCodeID = 0;//部位物件ID
        private string _ItemNCodeName = string.Empty;//部位物件名称
        private enItemLocation _enItemLocation;//物件定位
        private enLocationType _enLocationType;//物件方位

        /// <summary>
        /// 生产关联类型
        /// </summary>
        public enProduceConnectType ProduceConnectType
        {
            get { return _enProduceConnectType; }
            set { _enProduceConnectType = value; }
        }

        /// <summary>
        /// 生产关联状态
        /// </summary>
        public enProduceConnectStatus ProduceConnectStatus
        {
            get { return _enProduceConnectStatus; }
            set { _enProduceConnectStatus = value; }
        }

        /// <summary>
        /// 车间系列材料ID
        /// </summary>
        public long FactorySeriesMaterialID
        {
            get { return _lFactorySeriesMaterialID; }
            set { _lFactorySeriesMaterialID = value; }
        }

        /// <summary>
        /// 部位物件ID
        /// </summary>
        public long ItemNCodeID
        {
            get { return _ItemNCodeID; }
            set { _ItemNCodeID = value; }
        }

        /// <summary>
        /// 部位物件名称
        /// </summary>
        public string ItemNCodeName
        {
            get { return _ItemNCodeName; }
            set { _ItemNCodeName = value; }
        }

        /// <summary>
        /// 物件定位
        /// </summary>
        public enItemLocation ItemLocation
        {
            get { return _enItemLocation; }
            set { _enItemLocation = value; }
        }

        /// <summary>
        /// 物件方位
        /// </summary>
        public enLocationType DirectionType
        {
            // The property name differs from its backing field and enum: DirectionType reads and
            // writes _enLocationType.
            get { return _enLocationType; }
            set { _enLocationType = value; }
        }



        /// <summary>
        /// The parameter order differs from the assignment order below. The two location enums come
        /// third and fourth, before the IDs and the name, so positional callers pass (type, status,
        /// location, direction, materialId, itemId, name).
        /// </summary>
        public ProduceConnectInfo(enProduceConnectType eProduceConnectType, enProduceConnectStatus eProduceConnectStatus, enItemLocation eItemLocation,
                       enLocationType eDirectionType, long lFactorySeriesMaterialID, long lItemNCodeID, string strItemNCodeName)
        {
            this.ProduceConnectType = eProduceConnectType;
            this.ProduceConnectStatus = eProduceConnectStatus;
            this.FactorySeriesMaterialID = lFactorySeriesMaterialID;
            this.ItemNCodeID = lItemNCodeID;
            // Because the constructor always runs this assignment, the empty-string default never
            // survives construction, and a null argument is stored as null.
            this.ItemNCodeName = strItemNCodeName;
            this.ItemLocation = eItemLocation;
            this.DirectionType = eDirectionType;

        }
    }
}
