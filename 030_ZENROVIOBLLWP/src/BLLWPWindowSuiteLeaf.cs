/*
 * Business-layer class for window suite leaf records, built on BLLObjectBase. The constructor
 * registers the instance with the base class and gets a data-access object from the DAL factory;
 * every public method then passes its arguments straight to that object and adds no checks of its
 * own. OnGetSPTypeMethod maps five numeric type codes to the names of this class's public methods.
 */
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using System.Data.SqlClient;

namespace ZENROVIO.BLLWP {
    public class BLLWPWindowSuiteLeaf : BLLObjectBase {
        #region 构造函数
        /// <summary>
        /// Assigned only in the constructor and used by all five public methods with no null check,
        /// so every call depends on construction having succeeded.
        /// </summary>
        private IDALWPWindowSuiteLeaf m_oDALWPWindowSuiteLeaf;
        public BLLWPWindowSuiteLeaf() {
            // Hands this instance to the base class before the data-access object is created.
            InitializeSP(this);
            // The factory result is cast directly, so any object that does not implement
            // IDALWPWindowSuiteLeaf makes the constructor throw InvalidCastException.
            m_oDALWPWindowSuiteLeaf = (IDALWPWindowSuiteLeaf)DataOpeartion.CreateWPWindowSuiteLeaf();
        }

        #endregion
        /// <summary>
        /// Codes 1231280 to 1231284 map in order to Insert, Update, UpdateItemNCodeID,
        /// UpdateGauzeNCodeIDs and UpdateSizeList. For example, 1231282 gives
        /// "WPWindowSuiteLeaf_UpdateItemNCodeID". Any other code gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType) {
            string sSPTypeMethod = "";
            switch (iSPType) {
                case 1231280:
                    sSPTypeMethod = "WPWindowSuiteLeaf_Insert";
                    break;
                case 1231281:
                    sSPTypeMethod = "WPWindowSuiteLeaf_Update";
                    break;
                case 1231282:
                    sSPTypeMethod = "WPWindowSuiteLeaf_UpdateItemNCodeID";
                    break;
                case 1231283:
                    sSPTypeMethod = "WPWindowSuiteLeaf_UpdateGauzeNCodeIDs";
                    break;
                case 1231284:
                    sSPTypeMethod = "WPWindowSuiteLeaf_UpdateSizeList";
                    break;

            }
            return sSPTypeMethod;
        }
        /// <summary>
        /// 保存门窗系统单元组合的数据
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="FactorySeriesID">厂企系列</param>
        /// <param name="UnitProgramID">单元程序</param>
        /// <param name="ItemNCodeID">分项</param>
        /// <param name="GauzeNCodeIDs">纱扇单元</param>
        /// <param name="SizeList">尺寸列表</param>
        public void WPWindowSuiteLeaf_Insert(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs,  t_nDesc WindowSuiteLeafName, t_BigDesc SizeList)
        {
               // Calls the data layer's Save method, not a method named Insert, and passes no
               // record ID. WindowSuiteLeafName goes between GauzeNCodeIDs and SizeList, the same
               // order Update uses.
               m_oDALWPWindowSuiteLeaf.WPWindowSuiteLeaf_Save(args, FactorySeriesID, UnitProgramID, ItemNCodeID, GauzeNCodeIDs, WindowSuiteLeafName, SizeList);
        }
        /// <summary>
        /// 修改门窗系统单元组合的数据
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="WindowSuiteLeafID">门窗系统单元组合</param>
        /// <param name="FactorySeriesID">厂企系列</param>
        /// <param name="UnitProgramID">单元程序</param>
        /// <param name="ItemNCodeID">分项</param>
        /// <param name="GauzeNCodeIDs">纱扇单元</param>
        /// <param name="SizeList">尺寸列表</param>
        public void WPWindowSuiteLeaf_Update(DALExecuteArgs args, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs,t_nDesc WindowSuiteLeafName,  t_BigDesc SizeList)
        {
            // WindowSuiteLeafID comes first to pick the record, followed by the same six values
            // that Insert takes, in the same order.
            m_oDALWPWindowSuiteLeaf.WPWindowSuiteLeaf_Update(args, WindowSuiteLeafID, FactorySeriesID, UnitProgramID, ItemNCodeID, GauzeNCodeIDs,  WindowSuiteLeafName, SizeList);
        }

        /// <summary>
        /// 修改门窗系统单元组合子表的分项的数据
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="WindowSuiteLeafID">门窗系统单元组合</param>
        /// <param name="FactorySeriesID">厂企系列</param>
        /// <param name="UnitProgramID">单元程序</param>
        /// <param name="ItemNCodeID">分项</param>
        public void WPWindowSuiteLeaf_UpdateItemNCodeID(DALExecuteArgs args, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID)
        {
            // Sends only the record ID, series, unit program and the new ItemNCodeID; the gauze,
            // name and size values are not passed.
            m_oDALWPWindowSuiteLeaf.WPWindowSuiteLeaf_UpdateItemNCodeID(args, WindowSuiteLeafID, FactorySeriesID, UnitProgramID, ItemNCodeID);
        }
        /// <summary>
        /// 修改门窗系统单元组合子表的纱扇单元的数据
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="WindowSuiteLeafID">门窗系统单元组合</param>
        /// <param name="FactorySeriesID">厂企系列</param>
        /// <param name="UnitProgramID">单元程序</param>
        /// <param name="GauzeNCodeIDs">纱扇单元</param>
        public void WPWindowSuiteLeaf_UpdateGauzeNCodeIDs(DALExecuteArgs args, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_nDesc GauzeNCodeIDs)
        {
            // Like UpdateItemNCodeID, except that the one value sent is the GauzeNCodeIDs text.
            m_oDALWPWindowSuiteLeaf.WPWindowSuiteLeaf_UpdateGauzeNCodeIDs(args, WindowSuiteLeafID, FactorySeriesID, UnitProgramID, GauzeNCodeIDs);
        }
        /// <summary>
        /// 修改门窗系统单元组合子表的尺寸列表的数据
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="WindowSuiteLeafID">门窗系统单元组合</param>
        /// <param name="FactorySeriesID">厂企系列</param>
        /// <param name="UnitProgramID">单元程序</param>
        /// <param name="SizeList">尺寸列表</param>
        public void WPWindowSuiteLeaf_UpdateSizeList(DALExecuteArgs args, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigDesc SizeList)
        {
            // Like UpdateItemNCodeID, except that the one value sent is the SizeList text, typed
            // t_BigDesc rather than t_nDesc.
            m_oDALWPWindowSuiteLeaf.WPWindowSuiteLeaf_UpdateSizeList(args, WindowSuiteLeafID, FactorySeriesID, UnitProgramID, SizeList);
        }
    }
}
