/*
 * Business-layer wrapper for door detail rows. The constructor creates a DAL object through the
 * data operation factory, and Insert, Update and Delete pass their arguments straight to that DAL
 * together with the caller's execute args. OnGetSPTypeMethod maps three numeric codes to operation
 * names and every other code to an empty string. Each method body sits in a do-while(true) block
 * that ends with break, so it runs exactly once. The DAL field is assigned only in the
 * constructor, so every other method depends on construction having succeeded.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
namespace ZENROVIO.BLLMM
{
    /// <summary>
    ///配置单--门表身
    /// </summary>
    public partial class BLLMMChildBOMDoorDetail : ZENROVIO.BLLCommon.BLLObjectBase
    {
        private IDALMMChildBOMDoorDetail dalMMChildBOMDoorDetail;

        #region 构造

        /// <summary>
        /// 配置单--门表身的构造
        /// </summary>
        public BLLMMChildBOMDoorDetail()
        {
            // Single pass: the break below ends the loop after one run, so nothing here is
            // retried.
            do
            {
                // Warmup runs before InitializeInstance(this) and before the DAL is created.
                Infrastructure.StartupHelper.Warmup();
                InitializeInstance(this);
                // The factory result is cast to the door detail DAL interface; any other type
                // throws InvalidCastException, and the object is not constructed.
                dalMMChildBOMDoorDetail = (IDALMMChildBOMDoorDetail)DataOpeartion.CreateDALMMChildBOMDoorDetail();
                break;
            } while (true);
        }

        #endregion

        #region OnGetSPType
        /// <summary>
        /// Maps an SP type code to an operation name: 1106904 gives "Update", while an unlisted
        /// code such as 1106906 falls to default and gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string str = "";
            do
            {

                switch (iSPType)
                {
                    case 1106903:
                        str = "Insert";
                        break;
                    case 1106904:
                        str = "Update";
                        break;
                    case 1106905:
                        str = "Delete";
                        break;
                    default:
                        str = "";
                        break;
                }

                break;
            } while (true);
            return str;
        }

        #endregion

        #region Methods
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="ChildBOMDoorDetailID">配置单--门表身ID</param>
        /// <param name="ChildBOMDoorHeaderID">配置单--4.0专用门ID</param>
        /// <param name="BOMDoorStructID">门构件ID</param>
        /// <param name="ChildItemNCodeID">子件ID</param>
        /// <param name="LongFormula">长度公式</param>
        /// <param name="WidthFormula">宽度公式</param>
        /// <param name="ColorFormula">颜色公式</param>
        /// <param name="QtyFormula">用量公式</param>
        /// <param name="CutMethodFormula">开料版式方向公式</param> 
        /// <param name="BOMDoorFormulaType">0:正常公式;1装饰条公式;3特殊条子返回值;5码元返回值;7格栅条子返回值;9AG玻璃_短边;11AG玻璃_长边;13平钢条;15横料_短边;17横料_长边;21阳角条,23包边条,99送虚拟料产生工艺单材料</param>
        /// <param name="ItemAttrib6Formula">使用范围公式</param>
        /// <param name="RowIndex">行号</param>
        /// <param name="InStallDirection">安装方向</param> 
        public void Insert(DALExecuteArgs args,out t_BigID ChildBOMDoorDetailID, t_BigID ChildBOMDoorHeaderID, t_BigID BOMDoorStructID, t_BigID ChildItemNCodeID, t_Formula LongFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula QtyFormula, t_Formula CutMethodFormula, t_Status BOMDoorFormulaType, t_Formula ItemAttrib6Formula, t_BigID RowIndex, t_nDesc InStallDirection)
        {
            do
            {
                RowIndex.IsNullToZero();
                // ChildBOMDoorDetailID is assigned only by this DAL call, so the new ID comes from
                // the DAL. BOMDoorFormulaType is passed on without being checked against the
                // listed codes.
                dalMMChildBOMDoorDetail.Insert(args, out ChildBOMDoorDetailID, ChildBOMDoorHeaderID, BOMDoorStructID, ChildItemNCodeID, LongFormula, WidthFormula, ColorFormula, QtyFormula, CutMethodFormula, BOMDoorFormulaType, ItemAttrib6Formula, RowIndex, InStallDirection);
                break;
            } while (true);
        }
        #endregion
        #region Methods
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ChildBOMDoorDetailID">配置单--门表身ID</param>
        /// <param name="ChildBOMDoorHeaderID">配置单--4.0专用门ID</param>
        /// <param name="BOMDoorStructID">门构件ID</param>
        /// <param name="ChildItemNCodeID">子件ID</param>
        /// <param name="LongFormula">长度公式</param>
        /// <param name="WidthFormula">宽度公式</param>
        /// <param name="ColorFormula">颜色公式</param>
        /// <param name="QtyFormula">用量公式</param>
        /// <param name="CutMethodFormula">开料版式方向公式</param> 
        /// <param name="BOMDoorFormulaType">0:正常公式;1装饰条公式;3特殊条子返回值;5码元返回值;7格栅条子返回值;9AG玻璃_短边;11AG玻璃_长边;13平钢条;15横料_短边;17横料_长边;21阳角条,23包边条,99送虚拟料产生工艺单材料</param>
        /// <param name="ItemAttrib6Formula">使用范围公式</param>
        /// <param name="RowIndex">行号</param>
        /// <param name="InStallDirection">安装方向</param> 
        public void Update(DALExecuteArgs args, t_BigID ChildBOMDoorDetailID, t_BigID ChildBOMDoorHeaderID, t_BigID BOMDoorStructID, t_BigID ChildItemNCodeID, t_Formula LongFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula QtyFormula, t_Formula CutMethodFormula, t_Status BOMDoorFormulaType, t_Formula ItemAttrib6Formula, t_BigID RowIndex, t_nDesc InStallDirection)
        {
            do
            {
                RowIndex.IsNullToZero();
                // Every field is sent as given, keyed by ChildBOMDoorDetailID; this method does
                // not check that the row exists.
                dalMMChildBOMDoorDetail.Update(args, ChildBOMDoorDetailID, ChildBOMDoorHeaderID, BOMDoorStructID, ChildItemNCodeID, LongFormula, WidthFormula, ColorFormula, QtyFormula, CutMethodFormula, BOMDoorFormulaType, ItemAttrib6Formula, RowIndex, InStallDirection);
                break;
            } while (true);
        }
        #endregion
        #region Methods
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ChildBOMDoorDetailID">配置单--门表身ID</param> 
        public void Delete(DALExecuteArgs args, t_BigID ChildBOMDoorDetailID)
        {
            do
            {
                // Deletion is keyed by the detail ID alone.
                dalMMChildBOMDoorDetail.Delete(args, ChildBOMDoorDetailID);
                break;
            } while (true);
        }
        #endregion
    }
}
