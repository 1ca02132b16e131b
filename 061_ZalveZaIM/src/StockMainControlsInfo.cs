namespace ZalveZa.IM
{
    /// <summary>
    /// 大标准件工程领用明细表的界面关键数据信息
    /// </summary>
    public class StockMainControlsInfo
    {
        /// <summary>
        /// 材料特征
        /// </summary>
        public string MeterialSeriesNCodeID;

        /// <summary>
        /// 物料编码
        /// </summary>
        public string ItemNCode;

        /// <summary>
        /// 物料名称
        /// </summary>
        public string ItemNCodeName;

        /// <summary>
        /// 产品类型
        /// </summary>
        public string ItemAttrib1;

        /// <summary>
        /// 材料
        /// </summary>
        public string ItemAttrib2;

        /// <summary>
        /// 规格1
        /// </summary>
        public string ItemAttrib3;

        /// <summary>
        /// 规格2
        /// </summary>
        public string ItemAttrib4;

        /// <summary>
        /// 图号
        /// </summary>
        public string ItemAttrib6;

        /// <summary>
        /// 物料型号
        /// </summary>
        public string ItemModel;

        /// <summary>
        /// 库存状态
        /// </summary>
        public string StockStatus;

        /// <summary>
        /// 库存状态文本
        /// </summary>
        public string StockStatusText;

        /// <summary>
        /// 是否显示零库存
        /// </summary>
        public bool DisplayZeroStock;

        /// <summary>
        /// 所属仓库
        /// </summary>
        public string WarehouseNCodeID;

        /// <summary>
        /// 所属仓库文本
        /// </summary>
        public string WarehouseNCodeIDText;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockMainControlsInfo()
        {
            // Filter strings start empty, but ItemModel, StockStatusText and WarehouseNCodeIDText
            // are not assigned here and stay null until set, so code reading those three must
            // handle null.
            MeterialSeriesNCodeID = string.Empty;
            ItemNCode = string.Empty;
            ItemNCodeName = string.Empty;
            ItemAttrib1 = string.Empty;
            ItemAttrib2 = string.Empty;
            ItemAttrib3 = string.Empty;
            ItemAttrib4 = string.Empty;
            ItemAttrib6 = string.Empty;
            // The status code starts empty while its display text stays null, so the two can
            // disagree until both are assigned.
            StockStatus = string.Empty;
            // Defaults to true, so a new instance includes zero-stock items; a caller must set it
            // to false to hide them.
            DisplayZeroStock = true;
            // As with status, the warehouse code starts empty while its text stays null.
            WarehouseNCodeID = string.Empty;
        }
    }
}
