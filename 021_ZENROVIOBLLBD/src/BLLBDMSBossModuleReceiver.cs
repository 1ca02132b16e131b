/*
 * Handles module receiver records, each linking a module configuration header to an employee
 * dictionary entry with a receive flag. The constructor picks the data-access object. The private
 * Insert, Update and Delete methods pass their arguments straight to it without checks or
 * transactions.
 */
using System.Data.SqlClient;
using System.Data.Common;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{    
	/// <summary>
	/// 业务参数设置
	/// </summary>	
	public class BLLBDMSBossModuleReceiver :BLLObjectBase
	{		
		#region 对象构造
	
	    //模块接收人
	    public IDALBDMSBossModuleReceiver mBDMSBossModuleReceiver;

		/// <summary>
		/// In distributed mode the DAL comes from the factory, otherwise from the object registered
		/// under the receiver SP type. The as cast leaves the field null on a type mismatch.
		/// </summary>
		public BLLBDMSBossModuleReceiver()
		{
		    //模块接收人
			if (ServicesHelper.IsDistributed == true)
			{
				mBDMSBossModuleReceiver =  DataOpeartion.CreateBDMSBossModuleReceiver() as IDALBDMSBossModuleReceiver;
			}
			else
			{
				mBDMSBossModuleReceiver = BLLHelper.RaiseGetBLLObjectEvent((int)TSBD.SP.BD.BDMSBossModuleReceiver) as IDALBDMSBossModuleReceiver;
			}
		    
		}
		#endregion
		
        #region 快速查询的SQL构造

        /// <summary>
        /// Maps the receiver SP types to verb suffixes. The base query and unlisted types give an
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
		{
			string spType;
			switch (iSPType)
			{
		    
                //模块接收人
				case (int)TSBD.SP.BD.BDMSBossModuleReceiver: spType = ""; break;
				case (int)TSBD.SP.BD.InsertBDMSBossModuleReceiver: spType = "Insert"; break;
				case (int)TSBD.SP.BD.UpdateBDMSBossModuleReceiver: spType = "Update"; break;
				case (int)TSBD.SP.BD.DeleteBDMSBossModuleReceiver: spType = "Delete"; break;
				default: spType = ""; break;
			}
			return spType;
        }

        #endregion

        #region 插入 ，编辑 ，删除
        
		#region 插入
		/// <summary>
		/// 业务参数设置插入
		/// </summary>
		private void Insert(DALExecuteArgs  args,
		 out t_BigID ModuleReceiverID ,
		 t_BigID ModuleConfgHeaderID ,
		 t_BigID EmployeeNCodeID ,
		 t_Bool IsIncept 
         )
		{
		    #region 数据处理
		    
		    
		    #endregion
		    
			// This placeholder is overwritten, because the DAL Insert must assign its out
			// argument.
			ModuleReceiverID = new t_BigID(0);
		
            mBDMSBossModuleReceiver.Insert(
                args,
                out ModuleReceiverID ,
                ModuleConfgHeaderID ,
                EmployeeNCodeID ,
                IsIncept 
                );
        }
        #endregion

		#region 编辑
		/// <summary>
		/// 业务参数设置编辑
		/// </summary>
		private void Update(DALExecuteArgs  args,
		t_BigID ModuleReceiverID ,
		t_BigID ModuleConfgHeaderID ,
		t_BigID EmployeeNCodeID ,
		t_Bool IsIncept 
		)
		{
		    #region 数据处理
		    #endregion
		    
            mBDMSBossModuleReceiver.Update(
                args,
                ModuleReceiverID ,
                ModuleConfgHeaderID ,
                EmployeeNCodeID ,
                IsIncept 
                );
        }        
        #endregion

		#region 删除
		/// <summary>
		/// 业务参数设置删除
		/// </summary>
        private void Delete(DALExecuteArgs  args,
        t_BigID ModuleReceiverID            
        )
		{
            // Deletes by ID alone, with no related records touched.
            mBDMSBossModuleReceiver.Delete(args,ModuleReceiverID );
		}
		#endregion

		#endregion

	}
}
