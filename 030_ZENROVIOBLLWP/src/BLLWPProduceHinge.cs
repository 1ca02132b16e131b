using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALCommon;
using ZENROVIO.DALFactoryCommon;
using ZENROVIO.BLLCommon;
using ZENROVIO.DWComm;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Common;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Business object for hinge production rules, their per-point A to D machining settings, and
    /// the default hinge programs for each series. Every write is handed to the data object created
    /// in the constructor, and this class adds only the flag preparation and the choice between
    /// insert and update.
    /// </summary>
    public class BLLWPProduceHinge : BLLObjectBase
    {
        /// <summary>
        /// The data object is set once in the constructor, and every method here depends on it. The
        /// field is public, so code outside the class can replace it, and later calls then go to
        /// the replacement.
        /// </summary>
        public IDALWPProduceHinge mWPProduceHinge;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPProduceHinge()
        {
            //工厂创建窗体WP_ProduceHinge数据操作类
            mWPProduceHinge = (IDALWPProduceHinge)DataOpeartion.CreateWPProduceHinge();
        }

        #region  类成员
        

        /// <summary>
        /// 获取存储过程
        /// </summary>
        /// <param name="iSPType">类型</param>
        /// <returns></returns> 
        protected override string OnGetSPTypeMethod(int iSPType)
        {           
            // The method starts from an empty string, so any code not listed below returns an
            // empty string instead of throwing. Callers that look up a procedure name should be
            // prepared for that empty result.
            string strMethod = "";
            // Each returned name is spelled the same as its SPType member. A code added to
            // SPType needs its own case here, or it falls through to the empty result.
            switch (iSPType)
            {
                #region 生产铰链                
                // The codes for the hinge rules map to procedure names of the same spelling.
                case (int)SPType.WPProduceHinge_Insert:
                    strMethod = "WPProduceHinge_Insert";
                    break;
                case (int)SPType.WPProduceHinge_Update:
                    strMethod = "WPProduceHinge_Update";
                    break;
                case (int)SPType.WPProduceHinge_Delete:
                    strMethod = "WPProduceHinge_Delete";
                    break;
                #endregion
                #region 生产铰链─配置
                // The codes for the per-point settings follow the same naming pattern as the hinge
                // rules above.
                case (int)SPType.WPProduceHingeSetting_Insert:
                    strMethod = "WPProduceHingeSetting_Insert";
                    break;
                case (int)SPType.WPProduceHingeSetting_Update:
                    strMethod = "WPProduceHingeSetting_Update";
                    break;
                case (int)SPType.WPProduceHingeSetting_Delete:
                    strMethod = "WPProduceHingeSetting_Delete";
                    break;

                #endregion
                #region 生产铰链默认
                // Only a single save code is mapped for the defaults. WPProduceHingeDefault_Save
                // picks between the data layer insert and update calls itself, so no separate
                // insert or update code appears in this list.
                case (int)SPType.WPProduceHingeDefault_Save:
                    strMethod = "WPProduceHingeDefault_Save";
                    break;
                #endregion

                // Codes that are not listed, including codes handled by other classes, fall
                // through here and leave the result empty.
                default:
                    break;
            }

            // The returned value is either one of the names above or an empty string, and never
            // null.
            return strMethod;
        }
      
        #endregion

        #region  窗体WP_ProduceHinge
        //////////////////////////////////////////////////////////////////////
        //以下代码自动生成,请不要做修改
        //////////////////////////////////////////////////////////////////////

        #region  WP_ProduceHinge 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="args">参数变量</param>  
        /// <param name="ProduceHingeID">IDENTITY(1,1)标识,主键</param>
        /// <param name="FactorySeriesID">系列[t_MMKeyCode表Lib=P222]</param>
        /// <param name="UnitProgramID">单元组合-程式[t_ProduceWorkBench表WorkBenchType=WorkBenchType0]</param>
        /// <param name="ProduceProgramType">生产程式种类</param>
        /// <param name="FanType">门扇类型</param>
        /// <param name="ItemNCodeID">部件名称[t_MMKeyCode表Lib=P220]</param>
        /// <param name="Quantity">数量</param>
        /// <param name="DoorSizeStart">门尺寸开始值</param>
        /// <param name="DoorSizeEnd">门尺寸结束值</param>
        /// <param name="UseHingeStyle1">是否使用铰链样式1</param>
        /// <param name="HingeStyle1SizeStart">铰链样式1尺寸开始值</param>
        /// <param name="HingeStyle1SizeEnd">铰链样式1尺寸结束值</param>
        /// <param name="UseHingeStyle2">是否使用铰链样式2</param>
        /// <param name="HingeStyle2SizeStart">铰链样式2尺寸开始值</param>
        /// <param name="HingeStyle2SizeEnd">铰链样式2尺寸结束值</param>
        /// <param name="HingeStyle1Indentation">铰链1铰链位置内缩量</param>
        /// <param name="HingeStyle2Indentation">铰链2铰链位置内缩量</param> 
        /// <param name="HingeStyle2MiddleIndentation">铰链2铰链位置内缩量</param> 
        public void WPProduceHinge_Insert(DALExecuteArgs args,
                                          ref t_BigID ProduceHingeID,
                                          t_BigID FactorySeriesID,
                                          t_BigID UnitProgramID,
                                          t_Status ProduceProgramType,
                                          t_Status FanType,
                                          t_BigID ItemNCodeID,
                                          t_Qty Quantity,
                                          t_Float DoorSizeStart,
                                          t_Float DoorSizeEnd,
                                          t_Bool UseHingeStyle1,
                                          t_Float HingeStyle1SizeStart,
                                          t_Float HingeStyle1SizeEnd,
                                          t_Bool UseHingeStyle2,
                                          t_Float HingeStyle2SizeStart,
                                          t_Float HingeStyle2SizeEnd,
                                          t_Float HingeStyle1Indentation,
                                          t_Float HingeStyle2Indentation,
                                          t_Float HingeStyle2MiddleIndentation)
        {
            // Only ProduceHingeID comes back from the data layer. It is passed by ref so the
            // caller learns the identity value of the new row, and the value passed in is not used
            // to choose the row.
            mWPProduceHinge.WPProduceHinge_Insert(args,
                                                   ref ProduceHingeID,
                                                   FactorySeriesID,
                                                   UnitProgramID,
                                                   ProduceProgramType,
                                                   FanType,
                                                   ItemNCodeID,
                                                   Quantity,
                                                   DoorSizeStart,
                                                   DoorSizeEnd,
                                                   UseHingeStyle1,
                                                   HingeStyle1SizeStart,
                                                   HingeStyle1SizeEnd,
                                                   UseHingeStyle2,
                                                   HingeStyle2SizeStart,
                                                   HingeStyle2SizeEnd,
                                                   HingeStyle1Indentation,
                                                   HingeStyle2Indentation,
                                                   HingeStyle2MiddleIndentation);
        }
        #endregion

        #region  WP_ProduceHinge 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args">参数变量</param> 
        /// <param name="ProduceHingeID">IDENTITY(1,1)标识,主键</param>
        /// <param name="FactorySeriesID">系列[t_MMKeyCode表Lib=P222]</param>
        /// <param name="UnitProgramID">单元组合-程式[t_ProduceWorkBench表WorkBenchType=WorkBenchType0]</param>
        /// <param name="ProduceProgramType">生产程式种类</param>
        /// <param name="FanType">门扇类型</param>
        /// <param name="ItemNCodeID">部件名称[t_MMKeyCode表Lib=P220]</param>
        /// <param name="Quantity">数量</param>
        /// <param name="DoorSizeStart">门尺寸开始值</param>
        /// <param name="DoorSizeEnd">门尺寸结束值</param>
        /// <param name="UseHingeStyle1">是否使用铰链样式1</param>
        /// <param name="HingeStyle1SizeStart">铰链样式1尺寸开始值</param>
        /// <param name="HingeStyle1SizeEnd">铰链样式1尺寸结束值</param>
        /// <param name="UseHingeStyle2">是否使用铰链样式2</param>
        /// <param name="HingeStyle2SizeStart">铰链样式2尺寸开始值</param>
        /// <param name="HingeStyle2SizeEnd">铰链样式2尺寸结束值</param>
        /// <param name="HingeStyle1Indentation">铰链1铰链位置内缩量</param>
        /// <param name="HingeStyle2Indentation">铰链2铰链位置内缩量</param> 
        /// <param name="HingeStyle2MiddleIndentation">铰链2铰链位置内缩量</param> 
        public void WPProduceHinge_Update(DALExecuteArgs args,
                                          t_BigID ProduceHingeID,
                                          t_BigID FactorySeriesID,
                                          t_BigID UnitProgramID,
                                          t_Status ProduceProgramType,
                                          t_Status FanType,
                                          t_BigID ItemNCodeID,
                                          t_Qty Quantity,
                                          t_Float DoorSizeStart,
                                          t_Float DoorSizeEnd,
                                          t_Bool UseHingeStyle1,
                                          t_Float HingeStyle1SizeStart,
                                          t_Float HingeStyle1SizeEnd,
                                          t_Bool UseHingeStyle2,
                                          t_Float HingeStyle2SizeStart,
                                          t_Float HingeStyle2SizeEnd,
                                          t_Float HingeStyle1Indentation,
                                          t_Float HingeStyle2Indentation,
                                          t_Float HingeStyle2MiddleIndentation)
        {
            // Nineteen arguments are passed straight through with no checks in this layer.
            // Adjacent t_Float ranges such as the door size start and end, or the two hinge style
            // size ranges, must stay in the data layer's order, because a swap would still
            // compile.
            mWPProduceHinge.WPProduceHinge_Update(args,
                                                   ProduceHingeID,
                                                   FactorySeriesID,
                                                   UnitProgramID,
                                                   ProduceProgramType,
                                                   FanType,
                                                   ItemNCodeID,
                                                   Quantity,
                                                   DoorSizeStart,
                                                   DoorSizeEnd,
                                                   UseHingeStyle1,
                                                   HingeStyle1SizeStart,
                                                   HingeStyle1SizeEnd,
                                                   UseHingeStyle2,
                                                   HingeStyle2SizeStart,
                                                   HingeStyle2SizeEnd,
                                                   HingeStyle1Indentation,
                                                   HingeStyle2Indentation,
                                                   HingeStyle2MiddleIndentation);
        }
        #endregion

        #region  WP_ProduceHinge 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">参数变量</param> 
        /// <param name="ProduceHingeID">IDENTITY(1,1)标识,主键</param>
        public void WPProduceHinge_Delete(DALExecuteArgs args,
                                          t_BigID ProduceHingeID)
        {
            // Removes a single hinge rule by its key. This layer does not touch the setting rows
            // that point to the same ProduceHingeID, so anything done about those rows happens in
            // the data layer or the database.
            mWPProduceHinge.WPProduceHinge_Delete(args,
                                                   ProduceHingeID);
        }
        #endregion
        #endregion


        #region  窗体WP_ProduceHingeSetting
        //////////////////////////////////////////////////////////////////////
        //以下代码自动生成,请不要做修改
        //////////////////////////////////////////////////////////////////////

        #region  WP_ProduceHingeSetting 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="args">参数变量</param>  
        /// <param name="ProduceHingeSettingID">IDENTITY(1,1)标识,主键</param>
        /// <param name="ProduceHingeID">生产铰链ID[WP_ProduceHinge表ProduceHingeID]</param>
        /// <param name="ProduceFittingGCodeID">配件类型[t_GlassPieceT表PieceTypeID]</param>
        /// <param name="HingeProduceMaterial">铰链生产材质</param>
        /// <param name="HingeProduceLocation">铰链生产位置</param>
        /// <param name="ItemNCodeID">部件[t_MMKeyCode表Lib=P220]</param>
        /// <param name="FactorySeriesMaterialID">系列材料名称[t_MMKeyCode表Lib=P206]</param>
        /// <param name="MaterialStructID">系列配置-物料结构方案[t_MMKeyCode表Lib=P209]</param>
        /// <param name="NeedProduceA">需要生产A点</param>
        /// <param name="ProduceAOffsetType">A点偏置类型</param>
        /// <param name="ProduceAOffsetX">A点上偏移量X</param>
        /// <param name="ProduceAOffsetY">A点上偏移量Y</param>
        /// <param name="ProduceADepth">铣槽进入量</param>
        /// <param name="NeedProduceB">需要生产B点</param>
        /// <param name="ProduceBOffsetType">B点偏置类型</param>
        /// <param name="ProduceBOffsetX">B点上偏移量X</param>
        /// <param name="ProduceBOffsetY">B点上偏移量Y</param>
        /// <param name="ProduceBDepth">铣槽进入量</param>
        /// <param name="NeedProduceC">需要生产C点</param>
        /// <param name="ProduceCOffsetType">C点偏置类型</param>
        /// <param name="ProduceCOffsetX">C点上偏移量X</param>
        /// <param name="ProduceCOffsetY">C点上偏移量Y</param>
        /// <param name="ProduceCDepth">铣槽进入量</param>
        /// <param name="NeedProduceD">需要生产D点</param>
        /// <param name="ProduceDOffsetType">D点偏置类型</param>
        /// <param name="ProduceDOffsetX">D点上偏移量X</param>
        /// <param name="ProduceDOffsetY">D点上偏移量Y</param>
        /// <param name="ProduceDDepth">铣槽进入量</param>
        public void WPProduceHingeSetting_Insert(DALExecuteArgs args,
                                                 ref t_BigID ProduceHingeSettingID,
                                                 t_BigID ProduceHingeID,
                                                 t_BigID ProduceFittingGCodeID,
                                                 t_Status HingeProduceMaterial,
                                                 t_Status HingeProduceLocation,
                                                 t_BigID ItemNCodeID,
                                                 t_BigID FactorySeriesMaterialID,
                                                 t_BigID MaterialStructID,
                                                 t_Bool NeedProduceA,
                                                 t_Status ProduceAOffsetType,
                                                 t_Float ProduceAOffsetX,
                                                 t_Float ProduceAOffsetY,
                                                 t_Float ProduceADepth,
                                                 t_Bool NeedProduceB,
                                                 t_Status ProduceBOffsetType,
                                                 t_Float ProduceBOffsetX,
                                                 t_Float ProduceBOffsetY,
                                                 t_Float ProduceBDepth,
                                                 t_Bool NeedProduceC,
                                                 t_Status ProduceCOffsetType,
                                                 t_Float ProduceCOffsetX,
                                                 t_Float ProduceCOffsetY,
                                                 t_Float ProduceCDepth,
                                                 t_Bool NeedProduceD,
                                                 t_Status ProduceDOffsetType,
                                                 t_Float ProduceDOffsetX,
                                                 t_Float ProduceDOffsetY,
                                                 t_Float ProduceDDepth)
        {
            // These four calls run on the A to D point flags before the data layer call, on every
            // insert. The data layer receives the flags as they stand after these calls. Keep all
            // four in place, and keep them ahead of the call, whenever a point is added or
            // removed.
            NeedProduceA.IsNullToZero();
            NeedProduceB.IsNullToZero();
            NeedProduceC.IsNullToZero();
            NeedProduceD.IsNullToZero();

            // The argument order must match the data layer signature exactly. Most neighbouring
            // arguments share a type, such as the X and Y offsets and depth of each point, which
            // are all t_Float, so a swap would still compile and would store values in the wrong
            // columns.
            mWPProduceHinge.WPProduceHingeSetting_Insert(args,
                                                          ref ProduceHingeSettingID,
                                                          ProduceHingeID,
                                                          ProduceFittingGCodeID,
                                                          HingeProduceMaterial,
                                                          HingeProduceLocation,
                                                          ItemNCodeID,
                                                          FactorySeriesMaterialID,
                                                          MaterialStructID,
                                                          NeedProduceA,
                                                          ProduceAOffsetType,
                                                          ProduceAOffsetX,
                                                          ProduceAOffsetY,
                                                          ProduceADepth,
                                                          NeedProduceB,
                                                          ProduceBOffsetType,
                                                          ProduceBOffsetX,
                                                          ProduceBOffsetY,
                                                          ProduceBDepth,
                                                          NeedProduceC,
                                                          ProduceCOffsetType,
                                                          ProduceCOffsetX,
                                                          ProduceCOffsetY,
                                                          ProduceCDepth,
                                                          NeedProduceD,
                                                          ProduceDOffsetType,
                                                          ProduceDOffsetX,
                                                          ProduceDOffsetY,
                                                          ProduceDDepth);
        }
        #endregion

        #region  WP_ProduceHingeSetting 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args">参数变量</param> 
        /// <param name="ProduceHingeSettingID">IDENTITY(1,1)标识,主键</param>
        /// <param name="ProduceHingeID">生产铰链ID[WP_ProduceHinge表ProduceHingeID]</param>
        /// <param name="ProduceFittingGCodeID">配件类型[t_GlassPieceT表PieceTypeID]</param>
        /// <param name="HingeProduceMaterial">铰链生产材质</param>
        /// <param name="HingeProduceLocation">铰链生产位置</param>
        /// <param name="ItemNCodeID">部件[t_MMKeyCode表Lib=P220]</param>
        /// <param name="FactorySeriesMaterialID">系列材料名称[t_MMKeyCode表Lib=P206]</param>
        /// <param name="MaterialStructID">系列配置-物料结构方案[t_MMKeyCode表Lib=P209]</param>
        /// <param name="NeedProduceA">需要生产A点</param>
        /// <param name="ProduceAOffsetType">A点偏置类型</param>
        /// <param name="ProduceAOffsetX">A点上偏移量X</param>
        /// <param name="ProduceAOffsetY">A点上偏移量Y</param>
        /// <param name="ProduceADepth">铣槽进入量</param>
        /// <param name="NeedProduceB">需要生产B点</param>
        /// <param name="ProduceBOffsetType">B点偏置类型</param>
        /// <param name="ProduceBOffsetX">B点上偏移量X</param>
        /// <param name="ProduceBOffsetY">B点上偏移量Y</param>
        /// <param name="ProduceBDepth">铣槽进入量</param>
        /// <param name="NeedProduceC">需要生产C点</param>
        /// <param name="ProduceCOffsetType">C点偏置类型</param>
        /// <param name="ProduceCOffsetX">C点上偏移量X</param>
        /// <param name="ProduceCOffsetY">C点上偏移量Y</param>
        /// <param name="ProduceCDepth">铣槽进入量</param>
        /// <param name="NeedProduceD">需要生产D点</param>
        /// <param name="ProduceDOffsetType">D点偏置类型</param>
        /// <param name="ProduceDOffsetX">D点上偏移量X</param>
        /// <param name="ProduceDOffsetY">D点上偏移量Y</param>
        /// <param name="ProduceDDepth">铣槽进入量</param>
        public void WPProduceHingeSetting_Update(DALExecuteArgs args,
                                                 t_BigID ProduceHingeSettingID,
                                                 t_BigID ProduceHingeID,
                                                 t_BigID ProduceFittingGCodeID,
                                                 t_Status HingeProduceMaterial,
                                                 t_Status HingeProduceLocation,
                                                 t_BigID ItemNCodeID,
                                                 t_BigID FactorySeriesMaterialID,
                                                 t_BigID MaterialStructID,
                                                 t_Bool NeedProduceA,
                                                 t_Status ProduceAOffsetType,
                                                 t_Float ProduceAOffsetX,
                                                 t_Float ProduceAOffsetY,
                                                 t_Float ProduceADepth,
                                                 t_Bool NeedProduceB,
                                                 t_Status ProduceBOffsetType,
                                                 t_Float ProduceBOffsetX,
                                                 t_Float ProduceBOffsetY,
                                                 t_Float ProduceBDepth,
                                                 t_Bool NeedProduceC,
                                                 t_Status ProduceCOffsetType,
                                                 t_Float ProduceCOffsetX,
                                                 t_Float ProduceCOffsetY,
                                                 t_Float ProduceCDepth,
                                                 t_Bool NeedProduceD,
                                                 t_Status ProduceDOffsetType,
                                                 t_Float ProduceDOffsetX,
                                                 t_Float ProduceDOffsetY,
                                                 t_Float ProduceDDepth)
        {
            // The update path treats the four point flags the same way as the insert path. Any
            // change to how the flags are prepared should be made in both methods so that an added
            // row and an edited row store the same flag values.
            NeedProduceA.IsNullToZero();
            NeedProduceB.IsNullToZero();
            NeedProduceC.IsNullToZero();
            NeedProduceD.IsNullToZero();

            // The same ordering rule holds here. Each point's offset type, X, Y and depth run in
            // that order for A, B, C and D, and the update takes the row ID by value in place of
            // the ref used on insert.
            mWPProduceHinge.WPProduceHingeSetting_Update(args,
                                                          ProduceHingeSettingID,
                                                          ProduceHingeID,
                                                          ProduceFittingGCodeID,
                                                          HingeProduceMaterial,
                                                          HingeProduceLocation,
                                                          ItemNCodeID,
                                                          FactorySeriesMaterialID,
                                                          MaterialStructID,
                                                          NeedProduceA,
                                                          ProduceAOffsetType,
                                                          ProduceAOffsetX,
                                                          ProduceAOffsetY,
                                                          ProduceADepth,
                                                          NeedProduceB,
                                                          ProduceBOffsetType,
                                                          ProduceBOffsetX,
                                                          ProduceBOffsetY,
                                                          ProduceBDepth,
                                                          NeedProduceC,
                                                          ProduceCOffsetType,
                                                          ProduceCOffsetX,
                                                          ProduceCOffsetY,
                                                          ProduceCDepth,
                                                          NeedProduceD,
                                                          ProduceDOffsetType,
                                                          ProduceDOffsetX,
                                                          ProduceDOffsetY,
                                                          ProduceDDepth);
        }
        #endregion

        #region  WP_ProduceHingeSetting 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">参数变量</param> 
        /// <param name="ProduceHingeSettingID">IDENTITY(1,1)标识,主键</param>
        public void WPProduceHingeSetting_Delete(DALExecuteArgs args,
                                                 t_BigID ProduceHingeSettingID)
        {
            // Removes one setting row by its own key. The hinge rule it belongs to is left in
            // place.
            mWPProduceHinge.WPProduceHingeSetting_Delete(args,
                                                          ProduceHingeSettingID);
        }
        #endregion
        #endregion

        #region  窗体WP_ProduceHingeDefault
        //////////////////////////////////////////////////////////////////////
        //以下代码自动生成,请不要做修改
        //////////////////////////////////////////////////////////////////////

        #region  WP_ProduceHingeDefault 保存
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="args">参数变量</param> 
        /// <param name="ProduceHingeDefaultID">IDENTITY(1,1)标识,主键</param>
        /// <param name="FactorySeriesID">系列材料名称[t_MMKeyCode表Lib=P206]</param>
        /// <param name="UnitProgramID">系列配置-物料结构方案[t_MMKeyCode表Lib=P209]</param>
        /// <param name="GlassProduceProgramType">生产程式种类-玻璃</param>
        /// <param name="GauzeProduceProgramType">生产程式种类-纱网</param>
        public void WPProduceHingeDefault_Save(DALExecuteArgs args,
                                               ref t_BigID ProduceHingeDefaultID,
                                               t_BigID FactorySeriesID,
                                               t_BigID UnitProgramID,
                                               t_Status GlassProduceProgramType,
                                               t_Status GauzeProduceProgramType)
        {
            // A zero ID marks a default record that has not been stored yet, so zero routes to the
            // insert and any other value routes to the update of that row. Callers that want an
            // update must pass the stored ID. Leaving it at zero adds a second default row instead
            // of changing the first one.
            if (ProduceHingeDefaultID.Value == 0)
            {
                // ProduceHingeDefaultID is passed by ref, so after a first save the caller's
                // variable holds the new ID from the data layer. Calling save again with the same
                // variable then takes the update branch. For example, an ID of 0 before the call
                // might read 57 afterwards, and the next save of that record updates row 57.
                mWPProduceHinge.WPProduceHingeDefault_Insert(args,
                                                              ref ProduceHingeDefaultID,
                                                              FactorySeriesID,
                                                              UnitProgramID,
                                                              GlassProduceProgramType,
                                                              GauzeProduceProgramType);
            }
            else
            {
                // On the update path the ID is passed by value, so the caller's ID stays as it
                // was. Every other argument is written over the stored values of that row.
                mWPProduceHinge.WPProduceHingeDefault_Update(args,
                                                              ProduceHingeDefaultID,
                                                              FactorySeriesID,
                                                              UnitProgramID,
                                                              GlassProduceProgramType,
                                                              GauzeProduceProgramType);
            }
        }
        #endregion
        #endregion
    }
}
