/*
 * Saves and deletes default connection conditions between planning control points and unit
 * programs. The save method does not take a description from the caller. It builds one from the
 * unit program ID and connection code through FNCommonHelper, then stores it with the code in one
 * data-layer save. OnGetSPTypeMethod maps 1232700 to the save procedure and 1232701 to the delete
 * procedure.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.SM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.Base;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.BLLWP.Function;
namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 企划控制点与单元程序的连接限制条件默认值逻辑层
    /// </summary>
    public class BLLWPUnitProgramDefaultConnect : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor; both public methods delegate to it.
        /// </summary>
        private IDALWPUnitProgramDefaultConnect mWPUnitProgramDefaultConnect = null;
        /// <summary>
        /// 模块构造函数
        /// </summary>
        public BLLWPUnitProgramDefaultConnect()
            : base()
        {
            mWPUnitProgramDefaultConnect =(IDALWPUnitProgramDefaultConnect) DALFactoryWP.DataOpeartion.CreateWPUnitProgramDefaultConnect();
        }

        /// <summary>
        /// 数据库存储过程映射
        /// </summary>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPName = "";
            // Codes other than 1232700 and 1232701 fall through and yield the empty string.
            switch (iSPType)
            {
                case  1232700 :   //企划控制点与单元程序的连接限制条件默认值保存
                    strSPName = "WPUnitProgramDefaultConnect_Save"; 
                    break;
                case  1232701 :   //企划控制点与单元程序的连接限制条件默认值删除
                    strSPName = "WPUnitProgramDefaultConnect_Delete"; 
                    break;
                default :
                    break;
            }
            return strSPName ;
        }
		


		
		
		#region  企划控制点与单元程序的连接限制条件默认值CRUD 

		/// <summary>
		/// 企划控制点与单元程序的连接限制条件默认值数据保存
		/// </summary>
		///<param name="args">执行参数</param>
        ///<param name="UnitProgramDefaultConnectID">UnitProgramDefaultConnectID（主健）</param>
        ///<param name="UnitProgramID">UnitProgramID</param>
        ///<param name="UnitConnectCode">UnitConnectCode</param>
        public void WPUnitProgramDefaultConnect_Save( DALExecuteArgs args,ref t_BigID   UnitProgramDefaultConnectID
        ,t_BigID   UnitProgramID 
        ,t_nCode   UnitConnectCode 
)
		{
            // The raw code string is taken here because the description lookup needs the plain
            // value rather than the wrapper type.
            string unitConnectCode = UnitConnectCode.Value;
            // The description is recomputed on every save, so a stored description follows the
            // current lookup result for this program and code.
            t_nDesc unitConnectDesc = new t_nDesc(FNCommonHelper.GetUnitConnectDesc(UnitProgramID.Value.Value, unitConnectCode));
            // The ID goes by ref, so an ID written by the data layer is visible to the caller.
            mWPUnitProgramDefaultConnect.WPUnitProgramDefaultConnect_Save(args ,ref UnitProgramDefaultConnectID ,UnitProgramID , UnitConnectCode, unitConnectDesc);
		}

		
		/// <summary>
		/// 企划控制点与单元程序的连接限制条件默认值数据删除
		/// </summary>
		///<param name="args">执行参数</param>
        ///<param name="UnitProgramDefaultConnectID">UnitProgramDefaultConnectID（主健）</param>
		public void WPUnitProgramDefaultConnect_Delete( DALExecuteArgs args,  t_BigID UnitProgramDefaultConnectID)
		{
            // Deletes by key alone; no lookup or validation happens first.
            mWPUnitProgramDefaultConnect.WPUnitProgramDefaultConnect_Delete(args , UnitProgramDefaultConnectID);
		}
		#endregion

    }
}
