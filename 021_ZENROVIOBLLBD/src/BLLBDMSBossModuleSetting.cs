/*
 * Handles business parameter settings for a module configuration header: an enabled flag, SMS
 * formula text and fields, a send time and change audit values. The constructor picks the
 * data-access object from the distributed flag. The public Insert, Update and Delete methods pass
 * their arguments straight through, with no checks, defaults or transaction wrapping, so callers
 * supply ChangeBy and ChangeTime themselves.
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
	public class BLLBDMSBossModuleSetting :BLLObjectBase
	{		
		#region 对象构造
	
	    //业务参数设置
	    public IDALBDMSBossModuleSetting mBDMSBossModuleSetting;

		/// <summary>
		/// In distributed mode the DAL comes from the factory, otherwise from the object registered
		/// under the setting SP type. The as cast leaves the field null if the object has the wrong
		/// type.
		/// </summary>
		public BLLBDMSBossModuleSetting()
		{
		    //业务参数设置
			if (ServicesHelper.IsDistributed == true)
			{
				mBDMSBossModuleSetting =  DataOpeartion.CreateBDMSBossModuleSetting() as IDALBDMSBossModuleSetting;
			}
			else
			{
				mBDMSBossModuleSetting = BLLHelper.RaiseGetBLLObjectEvent((int)TSBD.SP.BD.BDMSBossModuleSetting) as IDALBDMSBossModuleSetting;
			}
		    
		}
		#endregion
		
        #region 快速查询的SQL构造

        /// <summary>
        /// Maps the setting SP types to verb suffixes. The base query and any unlisted type both
        /// give an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
		{
			string spType;
			switch (iSPType)
			{
		    
                //业务参数设置
				case (int)TSBD.SP.BD.BDMSBossModuleSetting: spType = ""; break;
				case (int)TSBD.SP.BD.InsertBDMSBossModuleSetting: spType = "Insert"; break;
				case (int)TSBD.SP.BD.UpdateBDMSBossModuleSetting: spType = "Update"; break;
				case (int)TSBD.SP.BD.DeleteBDMSBossModuleSetting: spType = "Delete"; break;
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
		public void Insert(DALExecuteArgs  args,
		 out t_BigID ModuleSettingID ,
		 t_BigID ModuleConfgHeaderID ,
		 t_Bool IsTakeEffect ,
		 t_nText SMSFormulaText ,
		 t_nText SMSFormulaField ,
		 t_Desc SendTime ,
		 t_nUser ChangeBy ,
		 t_DTSmall ChangeTime 
         )
		{
		    #region 数据处理
		    
		    
		    #endregion
		    
			// This placeholder is replaced by the ID that the DAL Insert assigns through its out
			// parameter.
			ModuleSettingID = new t_BigID(0);
		
            mBDMSBossModuleSetting.Insert(
                args,
                out ModuleSettingID ,
                ModuleConfgHeaderID ,
                IsTakeEffect ,
                SMSFormulaText ,
                SMSFormulaField ,
                SendTime ,
                ChangeBy ,
                ChangeTime 
                );
        }
        #endregion

		#region 编辑
		/// <summary>
		/// 业务参数设置编辑
		/// </summary>
		public void Update(DALExecuteArgs  args,
		t_BigID ModuleSettingID ,
		t_BigID ModuleConfgHeaderID ,
		t_Bool IsTakeEffect ,
		t_nText SMSFormulaText ,
		t_nText SMSFormulaField ,
		t_Desc SendTime ,
		t_nUser ChangeBy ,
		t_DTSmall ChangeTime 
		)
		{
		    #region 数据处理
		    #endregion
		    
            // Every column is sent as given, so unchanged values must be passed back in as well.
            mBDMSBossModuleSetting.Update(
                args,
                ModuleSettingID ,
                ModuleConfgHeaderID ,
                IsTakeEffect ,
                SMSFormulaText ,
                SMSFormulaField ,
                SendTime ,
                ChangeBy ,
                ChangeTime 
                );
        }        
        #endregion

		#region 删除
		/// <summary>
		/// 业务参数设置删除
		/// </summary>
        public void Delete(DALExecuteArgs  args,
        t_BigID ModuleSettingID            
        )
		{
            // Deletes only the setting row with this ID.
            mBDMSBossModuleSetting.Delete(args,ModuleSettingID );
		}
		#endregion

		#endregion

	}
}
