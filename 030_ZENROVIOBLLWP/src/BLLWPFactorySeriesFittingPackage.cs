/*
 * Exposes insert, update and delete for rows that link a factory series to a fitting package
 * project, with an IsDefault flag. Each public method hands its arguments unchanged to one
 * data-access object that the factory creates in the constructor. OnGetSPTypeMethod separately
 * maps the numeric operation codes 1234300 to 1234302 to stored procedure names for the base
 * class.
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
    /// 工厂系列投影配包逻辑层
    /// </summary>
    public class BLLWPFactorySeriesFittingPackage :BLLObjectBase
    {
        /// <summary>
        /// The data-access object that every CRUD method delegates to; it is public, so outside
        /// code can reassign it after construction.
        /// </summary>
        public IDALWPFactorySeriesFittingPackage mWPFactorySeriesFittingPackage;
        /// <summary>
        /// 模块构造函数
        /// </summary>
        public BLLWPFactorySeriesFittingPackage()
            : base()
        {
            // Cast to the interface the methods call; the CRUD methods depend on this having run
            // first.
            mWPFactorySeriesFittingPackage =(IDALWPFactorySeriesFittingPackage) DALFactoryWP.DataOpeartion.CreateWPFactorySeriesFittingPackage();
        }

        /// <summary>
        /// 数据库存储过程映射
        /// </summary>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPName = "";
            // Each known code maps to one procedure name, for example 1234301 gives
            // WPFactorySeriesFittingPackage_Update.
            switch (iSPType)
            {
                case  1234300 :   //工厂投影配包表插入
                    strSPName = "WPFactorySeriesFittingPackage_Insert"; 
                    break;
                case  1234301:   //工厂投影配包表修改
                    strSPName = "WPFactorySeriesFittingPackage_Update"; 
                    break;
                case  1234302 :   //工厂投影配包表删除
                    strSPName = "WPFactorySeriesFittingPackage_Delete"; 
                    break;
                // Any other code returns the empty string set above.
                default :
                    break;
            }
            return strSPName ;
        }
		


		
		
		#region  工厂投影配包表CRUD 

		/// <summary>
		/// 工厂投影配包表数据插入
		/// </summary>
		///<param name="args">执行参数</param>
        ///<param name="FactorySeriesFittingPackageID">FactorySeriesFittingPackageID（主健）</param>
        ///<param name="FactorySeriesID">FactorySeriesID</param>
        ///<param name="FittingPackageProjectID">FittingPackageProjectID</param>
        ///<param name="IsDefault">IsDefault</param>
		public void WPFactorySeriesFittingPackage_Insert( DALExecuteArgs args,ref t_BigID   FactorySeriesFittingPackageID
        ,t_BigID   FactorySeriesID 
        ,t_BigID   FittingPackageProjectID 
        ,t_Bool   IsDefault 
)
		{
            // The key goes by ref, so whatever value the data layer writes back to it reaches the
            // caller.
            mWPFactorySeriesFittingPackage.WPFactorySeriesFittingPackage_Insert(args ,ref FactorySeriesFittingPackageID ,FactorySeriesID ,FittingPackageProjectID ,IsDefault );
		}


		/// <summary>
		/// 工厂投影配包表数据修改
		/// </summary>
		///<param name="args">执行参数</param>
        ///<param name="FactorySeriesFittingPackageID">FactorySeriesFittingPackageID（主健）</param>
        ///<param name="FactorySeriesID">FactorySeriesID</param>
        ///<param name="FittingPackageProjectID">FittingPackageProjectID</param>
        ///<param name="IsDefault">IsDefault</param>
		public void WPFactorySeriesFittingPackage_Update( DALExecuteArgs args,  t_BigID FactorySeriesFittingPackageID
        ,t_BigID   FactorySeriesID 
        ,t_BigID   FittingPackageProjectID 
        ,t_Bool   IsDefault 
)
		{
            // Unlike insert, the key goes by value, so it only identifies the row to change.
            mWPFactorySeriesFittingPackage.WPFactorySeriesFittingPackage_Update(args , FactorySeriesFittingPackageID ,FactorySeriesID ,FittingPackageProjectID ,IsDefault );
		}

		
		/// <summary>
		/// 工厂投影配包表数据删除
		/// </summary>
		///<param name="args">执行参数</param>
        ///<param name="FactorySeriesFittingPackageID">FactorySeriesFittingPackageID（主健）</param>
		public void WPFactorySeriesFittingPackage_Delete( DALExecuteArgs args,  t_BigID FactorySeriesFittingPackageID)
		{
            // Only the key is needed; no check for dependent rows is made here before deletion.
            mWPFactorySeriesFittingPackage.WPFactorySeriesFittingPackage_Delete(args , FactorySeriesFittingPackageID);
		}
		#endregion

    }
}
