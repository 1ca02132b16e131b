/*
 * Business-layer operations for factory series default structures and door fan material sets. The
 * class gets its data-access objects from the DataOpeartion factory when it is constructed. Each
 * public method passes its arguments straight to the factory-series data object. The
 * OnGetSPTypeMethod override turns stored-procedure type codes into procedure names.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.BLLWP.Function;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesDefaultStruct : BLLObjectBase
    {
        private IDALWPFactorySeriesDefaultStruct m_IDALWPFactorySeriesDefaultStruct;

        private IDALWPUnitProgram m_IDALWPUnitProgram;

        #region 构造函数

        public BLLWPFactorySeriesDefaultStruct()
        {
            // The factory results are cast to the interfaces. If the factory returns an object
            // that does not implement the interface, the explicit cast throws InvalidCastException
            // when the object is built.
            this.m_IDALWPFactorySeriesDefaultStruct = (IDALWPFactorySeriesDefaultStruct)DataOpeartion.CreateWPFactorySeriesDefaultStruct();

            this.m_IDALWPUnitProgram = (IDALWPUnitProgram)DataOpeartion.CreateWPUnitProgram();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Casts the integer code to SPType and returns the matching procedure name. Any code not
        /// listed falls to default and yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sResult = "";
            switch ((SPType)iSPType)
            {
                case SPType.WPFactorySeriesDefaultStruct_Save: { sResult = "WPFactorySeriesDefaultStruct_Save"; break; };
                case SPType.WPFactorySeriesDefaultStruct_Delete: { sResult = "WPFactorySeriesDefaultStruct_Delete"; break; };

                // The two door-fan cases map to WPDoorFanMaterialSet_* names, not to names with
                // the WPFactorySeriesDefaultStruct prefix. Callers must not assume the name
                // matches the enum member.
                case SPType.WPFactorySeriesDefaultStruct_SaveDoorFanMaterialSet: { sResult = "WPDoorFanMaterialSet_Save"; break; };
                case SPType.WPFactorySeriesDefaultStruct_DeleteDoorFanMaterialSet: { sResult = "WPDoorFanMaterialSet_Delete"; break; };
                default: { break; };
            }
            return sResult;
        }
        #endregion
        
        #region 数据库相关
        /// <summary>
        /// 保存型材出厂系列默认结构
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesDefaultStructID"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="MaterialTypeID"></param>
        /// <param name="MaterialStructID"></param>
        /// <param name="FactorySeriesID"></param>
        public void WPFactorySeriesDefaultStruct_Save(DALExecuteArgs args, ref t_BigID FactorySeriesDefaultStructID,t_BigID FactorySeriesMaterialID,t_BigID MaterialTypeID,t_BigID MaterialStructID,t_BigID FactorySeriesID)
        {
            // The ID is passed by ref, so any value the data layer writes back, such as a newly
            // assigned ID, reaches the caller.
            this.m_IDALWPFactorySeriesDefaultStruct.WPFactorySeriesDefaultStruct_Save(args, ref FactorySeriesDefaultStructID, FactorySeriesMaterialID, MaterialTypeID, MaterialStructID, FactorySeriesID);
        }

        /// <summary>
        /// 删除型材出厂系列默认结构
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesDefaultStructID"></param>
        public void WPFactorySeriesDefaultStruct_Delete(DALExecuteArgs args, t_BigID FactorySeriesDefaultStructID)
        {
            this.m_IDALWPFactorySeriesDefaultStruct.WPFactorySeriesDefaultStruct_Delete(args, FactorySeriesDefaultStructID);
        }

        /// <summary>
        /// 删除门扇配料集
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DoorFanMaterialSetID"></param>
        public void WPDoorFanMaterialSet_Delete(DALExecuteArgs args, t_BigID DoorFanMaterialSetID)
        {
            // The detail rows for the set ID are deleted first and the set itself second. Both
            // calls share the same args.
            this.m_IDALWPFactorySeriesDefaultStruct.WPDoorFanMaterialSetDetail_Delete(args, DoorFanMaterialSetID);

            this.m_IDALWPFactorySeriesDefaultStruct.WPDoorFanMaterialSet_Delete(args, DoorFanMaterialSetID);
        }
        #endregion

    }
}
