namespace ZENROVIO.BLLWP.Function
{
    /// <summary>
    /// 门结构序列类型:开启扇，推拉扇，子母扇，方型(平开+推拉)
    /// </summary>
    public enum DoorStructSeriesType
    {
        /// <summary>
        /// 开启扇
        /// </summary>
        OpenGlass = 1,
        /// <summary>
        /// 推拉扇
        /// </summary>
        PushGlass = 2,
        /// <summary>
        /// 子母扇
        /// </summary>
        GroupGlass = 3,
        /// <summary>
        /// 方型(平开+推拉)
        /// </summary>
        SquareGlass = 4
    }

    /// <summary>
    /// None is the default value 0, so an unset field of this type means no edge allocation.
    /// </summary>
    public enum enConvertType
    {
        None,
        /// <summary>
        /// 将玻璃余边分配到周围，上下左右都有；
        /// </summary>
        Around,
        /// <summary>
        /// 将玻璃余边分配到左右
        /// </summary>
        LeftAndRight,
        /// <summary>
        /// 将玻璃余边分配到上下
        /// </summary>
        TopAndBottom
    }

    /// <summary>
    /// 玻璃版小五金杆料布局方向
    /// </summary>
    public enum DirectionType
    {
        /// <summary>
        /// Values follow declaration order from 0, so inserting a member shifts every value stored
        /// after it.
        /// </summary>
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// 安装框板料面
    /// </summary>
    public enum MaterialFace
    {
        /// <summary>
        /// Only two faces exist; Face_X is 0 and is therefore the default.
        /// </summary>
        Face_X,
        Face_D
    }

    public enum StileGaugeLocation
    {
        /// <summary>
        /// Entries have no explicit values, so Middle is 0 and None is 1; reordering them changes
        /// any stored number.
        /// </summary>
        Middle,//算中点
        None,//不算中点
        Whole,//整中点
    }

    /// <summary>
    /// BOM单门结构材料类型
    /// </summary>
    public enum enBOMDoorStructType
    {
        /// <summary>
        /// P_UpActFrame is 75 rather than 0, so values here are not sequential and must not be used
        /// as array indexes or derived by counting.
        /// </summary>
        P_UpActFrame = 75,//平开上框
        P_DownActFrame = 1,//平开下框
        P_LRActFrame = 2,//平开左右框
        P_UpFixFrame = 3,//平开上固定框
        P_DownFixFrame = 4,//平开下固定框
        P_LRFixFrame = 5,//平开左右固定框
        T_UpActFrame = 6,//推拉上框
        T_DownActFrame = 7,//推拉下框
        T_LRActFrame = 8,//推拉左右框
        PT_WStick = 9,//平开推拉横边压条
        PT_HStick = 10,//平开推拉竖边压条
        T_UFixDActStick = 11,//推拉竖边压条(上固定下活动)
        T_UActDFixStick = 12,//推拉竖边压条(上活动下固定)
        T_HActStcik = 13,//推拉竖边压条(中间有活动扇)
        P_OutPushW = 14,//平开外推横料
        P_OutPushH = 15,//平开外推竖料
        P_InnerPushW = 16,//平开内推横料
        P_InnerPushH = 17,//平开内推竖料
        P_ScreenPushW = 18,//平开纱扇横料
        P_ScreenPushH = 19,//平开纱扇竖料
        T_InnerPushUp = 20,//推拉内上推料
        T_InnerPushDown = 21,//推拉内下推料
        T_OutPushUp = 22,//推拉外上推料
        T_OutPushDown = 23,//推拉外下推料
        T_MidPushUp = 24,//推拉中上推料
        T_MidPushDown = 25,//推拉中下推料
        T_ScreenPushUp = 26,//推拉纱扇上推料
        T_ScreenPushDown = 27,//推拉纱扇下推料
        T_InnerPushGuangQi = 28,//推拉内推光企
        T_InnerPushGouQi = 29,//推拉内推狗企
        T_OutPushGuangQi = 30,//推拉外推光企
        T_OutPushGouQi = 31,//推拉外推狗企
        T_MidPushGouQi = 32,//推拉中推狗企
        T_ScreenPushGuangQi = 33,//推拉纱扇光企
        T_ScreenPushGouQi = 34,//推拉纱扇狗企
        PT_FixedUpYaXian = 35,//固定扇上角码压线
        PT_FixedDownYaXian = 36,//固定扇下角码压线
        PT_FixedLRYaXian = 37,//固定扇左右角码压线
        P_ActUpYaXian = 38,//平开上角码压线
        P_ActDownYaXian = 39,//平开下角码压线
        P_ActLRYaXian = 40,//平开左右角码压线
        P_ScreenUpYaXian = 41,//平开纱扇上角码压线
        P_ScreenDownYaXian = 42,//平开纱扇下角码压线
        /// <summary>
        /// T_FixHStickGaiBan and T_FixWStickGaiBan carry the same comment but are separate values,
        /// 43 and 44.
        /// </summary>
        T_FixHStickGaiBan = 43,//横固定条盖板
        T_FixWStickGaiBan = 44,//横固定条盖板
        T_FixWFrameGaiBan = 45,//横框盖板
        T_FixHFrameGaiBan = 46,//竖框盖板
        T_FixHPullStickGaiBan = 47,//横拉手条盖板
        T_FixWPullStickGaiBan = 48,//竖拉手条盖板
        T_FixHGouQiFengGai = 49,//双头排水狗企封盖
    }
}
