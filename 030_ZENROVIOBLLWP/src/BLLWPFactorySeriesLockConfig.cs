/************************************************************************************************************************
	file: BLLWPFactorySeriesLockConfig.cs
	date: Fri 11 18:17:03 2024

	业务逻辑组件	锁扣器	  
							
	
									
/***********************************************************************************************************************/
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using ZENROVIO.BLLCommon;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using System.Data;



using DBBase_Excute;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.IBLLMM;
using System.Data.SqlClient;

namespace ZENROVIO.BLLWP
{
	/// <summary>
	/// 锁扣器
	/// </summary>
	public class BLLWPFactorySeriesLockConfig : BLLObjectBase
	{
        /// 
        /// Initialization DALFactorySeriesLockConfig
        /// 
        public IDALWPFactorySeriesLockConfig mWPFactorySeriesLockConfig;
        /// <summary>
        /// Print-code business object shared by the insert, update and delete methods. It writes
        /// and removes the print-code settings that are keyed on a lock-config ID, always with the
        /// fixed status value 2 in this class.
        /// </summary>
        IBLLWPFactorySeriesProduceCode mFactorySeriesProduceCode;

		/// <summary>
		/// 构造函数
		/// </summary>
		public BLLWPFactorySeriesLockConfig()
		{
			// The factory result is cast straight to the lock-config DAL interface, so an object
			// of any other type throws InvalidCastException here, while the business object is
			// being built.
			mWPFactorySeriesLockConfig = (IDALWPFactorySeriesLockConfig)DataOpeartion.CreateWPFactorySeriesLockConfig();

            // The print-code object comes from whatever handles BLLHelper's get-object event for
            // key 1242700. The cast means a handler returning some other type fails in the
            // constructor rather than at first use.
            mFactorySeriesProduceCode = (IBLLWPFactorySeriesProduceCode)BLLHelper.RaiseGetBLLObjectEvent(1242700);
		}

		/// <summary>
		/// 获取指定类型所对应的存储过程名称
		/// </summary>
		/// <param name="iSPType">存储过程的类型值</param>
		/// <returns>存储过程名称</returns>
		protected override String OnGetSPTypeMethod(int iSPType)
		{
			// The base class calls this to turn a numeric procedure type into a stored procedure
			// name. For example, 1242101 yields "WPFactorySeriesLockConfig_Update".
			String retValue;
			switch (iSPType)
			{
			
			// 业务逻辑类对应的存储过程名
			case 1242100 :
				retValue = "WPFactorySeriesLockConfig_Insert";
				break;
            case 1242101:
					retValue = "WPFactorySeriesLockConfig_Update";
					break;
			case 1242102 :
				retValue = "WPFactorySeriesLockConfig_Delete";
				break;
            // Code 1242200 maps to the struct-with-item read procedure, alongside the three write
            // procedures above.
            case 1242200:
					retValue = "WPFactorySeriesStructWithItem_Get";
					break;
			// Any code not listed, such as 1242103, yields an empty string rather than throwing,
			// so the caller gets "" back for an unmapped type.
			default:
				retValue = "";
				break;
			}
			return retValue;
		}


	#region  /////////////////增加一行记录indi/////////////////
		/// <summary>
		/// 增加一行记录
		/// </summary>
		/// <param name="args">参数对象</param>
		/// <param name="SessionID">操作员登陆标识</param>
		/// <param name="FactorySeriesLockConfigID">外键ID</param>
		/// <param name="FactorySeriesID">封样系列ID</param>
		/// <param name="FactorySeriesMaterialID">物料ID</param>
		/// <param name="WPDeviceID">设备类型</param>
		/// <param name="ItemNCodeID">项目NCodeID</param>
		/// <param name="LockPosition">锁扣器位置，0-限位左扣，1-限位右扣，2-库存左扣，3-库存右扣</param>
		/// <param name="LockDirection">锁扣器方向，0-内部锁扣器，1-外部锁扣器</param>
		/// <param name="ProduceCode">客户打印客户标识（示范：%管理号%项目%机型%容量%系列编码%机身序列号 ）（下同）</param>
		/// <param name="ProduceDescription">描述</param>
		/// <param name="IsManualTran">是否手动转序</param>
		/// <param name="AutoProduceCodeID">自动喷码组合打印客户标识</param>
		/// <param name="AutoProduceX">自动喷码每行的打印标识，喷多行用（|）隔开</param>
		/// <param name="ManualAProduceCodeID">手动A组喷码组合打印客户标识</param>
		/// <param name="ManualAProduceX">手动A组喷码每行的打印标识，喷多行用（|）隔开</param>
		/// <param name="ManualBProduceCodeID">手动B组喷码组合打印客户标识</param>
		/// <param name="ManualBProduceX">手动B组喷码每行的打印标识，喷多行用（|）隔开</param>
		/// <param name="ManualCProduceCodeID">手动C组喷码组合打印客户标识</param>
		/// <param name="ManualCProduceX">手动C组喷码每行的打印标识，喷多行用（|）隔开</param>
		/// <param name="ManualDProduceCodeID">手动D组喷码组合打印客户标识</param>
		/// <param name="ManualDProduceX">手动D组喷码每行的打印标识，喷多行用（|）隔开</param>
		/// <param name="ManualAProduceY">手动A组码Y轴相对于扫描护盖线的像素偏移值</param>
		/// <param name="ManualBProduceY">手动B组码Y轴相对于扫描护盖线的像素偏移值</param>
		/// <param name="ManualCProduceY">手动C组码Y轴相对于扫描护盖线的像素偏移值</param>
		/// <param name="ManualDProduceY">手动D组码Y轴相对于扫描护盖线的像素偏移值</param>
		/// <param name="ManualAProduceDepth">手动A组码最大深度</param>
		/// <param name="ManualBProduceDepth">手动B组码最大深度</param>
		/// <param name="ManualCProduceDepth">手动C组码最大深度</param>
		/// <param name="ManualDProduceDepth">手动D组码最大深度</param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void WPFactorySeriesLockConfig_Insert(DALExecuteArgs args,
												t_BigID SessionID,
												  ref t_BigID FactorySeriesLockConfigID,
												  t_BigID FactorySeriesID,
												  t_BigID FactorySeriesMaterialID,
												  t_ID WPDeviceID,
												  t_BigID ItemNCodeID,
												  t_Status LockPosition,
												  t_Status LockDirection,
												  t_nDesc ProduceCode,
												  t_nDesc ProduceDescription,
												  t_Bool IsManualTran,
												  t_BigID AutoProduceCodeID,
												  t_nDesc AutoProduceX,
												  t_BigID ManualAProduceCodeID,
												  t_nDesc ManualAProduceX,
												  t_BigID ManualBProduceCodeID,
												  t_nDesc ManualBProduceX,
												  t_BigID ManualCProduceCodeID,
												  t_nDesc ManualCProduceX,
												  t_BigID ManualDProduceCodeID,
												  t_nDesc ManualDProduceX,
												  t_nDesc ManualAProduceY,
												  t_nDesc ManualBProduceY,
												  t_nDesc ManualCProduceY,
												  t_nDesc ManualDProduceY,
												  t_nDesc ManualAProduceDepth,
												  t_nDesc ManualBProduceDepth,
												  t_nDesc ManualCProduceDepth,
												  t_nDesc ManualDProduceDepth
                                                        )
		{
		#region  /////////////////增加此行代码元/////////////////
			#region  /////////////////判断ID是否存在,以重用此ID/////////////////
            // A ref parameter cannot be captured inside a lambda in C#. The ID is therefore copied
            // into a local that the transaction delegate can read and assign, and the caller's
            // value is updated only afterwards.
            t_BigID lockConfigID = default(t_BigID);
            lockConfigID.Value = FactorySeriesLockConfigID.Value;

            DataTable dt;
            // The existing-record lookup runs before, and outside, the transaction. It matches on
            // series, material, item, position and direction, and its result alone decides whether
            // the delegate inserts or reuses.
            dt = mWPFactorySeriesLockConfig.WPFactorySeriesLockConfig_Get(
                    args, FactorySeriesID,
                    FactorySeriesMaterialID,
                    ItemNCodeID,
                    LockPosition,
                    LockDirection);
			#endregion

            // DBHelper.ExecInTrans runs this delegate with its own args1. Every write inside uses
            // args1 rather than the outer args, so they share one transaction.
            DBHelper.ExecInTransDelegate deg = (args1) =>
            {
                // With no matching row, the DAL insert is called with the local ID by ref. The
                // value the caller passed in goes in, and the DAL may replace it with the new
                // record's ID.
                if (dt.Rows.Count <= 0)
                {
                    //如果此表未被使用，可用它插入记录。 
                    mWPFactorySeriesLockConfig.WPFactorySeriesLockConfig_Insert(args1,
                        SessionID,
                        ref lockConfigID,
                        FactorySeriesID,
                        FactorySeriesMaterialID,
                        ItemNCodeID,
                        LockPosition,
                        LockDirection,
                        ProduceDescription);

                }
                else
                {
                    // When rows match, only the first is used. ProduceDescription is not written
                    // for the reused record, because the DAL insert is skipped on this branch.
                    DataRow row = dt.Rows[0];
                    // The ID is rebuilt from the row's FactorySeriesLockConfigID column. This
                    // replaces whatever ID the caller supplied, so the print-code write below
                    // attaches to the existing record.
                    lockConfigID = new t_BigID(row["FactorySeriesLockConfigID"]);
                }

                // The print-code settings are written on both branches, against the resolved ID.
                // Example: the caller passes 0, no row matches, and the DAL assigns 57; the print
                // code for WPDeviceID is then stored under 57. ProduceDescription is not part of
                // this call.
                mFactorySeriesProduceCode.InsertUpdateProCode(  args1,
                                                                lockConfigID,
                                                                new t_Status(2),
                                                                WPDeviceID,
                                                                ProduceCode,
                                                                IsManualTran,
                                                                AutoProduceCodeID,
                                                                AutoProduceX,
                                                                ManualAProduceCodeID,
                                                                ManualAProduceX,
                                                                ManualBProduceCodeID,
                                                                ManualBProduceX,
                                                                ManualCProduceCodeID,
                                                                ManualCProduceX,
                                                                ManualDProduceCodeID,
                                                                ManualDProduceX,
                                                                ManualAProduceY,
                                                                ManualBProduceY,
                                                                ManualCProduceY,
                                                                ManualDProduceY,
                                                                ManualAProduceDepth,
                                                                ManualBProduceDepth,
                                                                ManualCProduceDepth,
                                                                ManualDProduceDepth);
            };

            // The finally block releases the lookup table whether the transaction succeeds or
            // throws.
            try
            {
                DBHelper.ExecInTrans(args, deg);

                // This is reached only if ExecInTrans returns without throwing. On an exception
                // the caller's ref ID keeps its incoming value instead of one from a write that
                // did not complete.
                FactorySeriesLockConfigID.Value = lockConfigID.Value;
            }
            finally
            {
                // This guards the Dispose call in case the DAL lookup returned null.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
			#endregion /////////////////增加此行代码元/////////////////
		}
	#endregion
	#region  /////////////////增加一行记录，此段代码是用于复制后修改_update/////////////////
		/// <summary>
		/// 修改一行记录
		/// </summary>
		/// <param name="args">参数对象</param>
		/// <param name="FactorySeriesLockConfigID">外键ID</param>
		/// <param name="FactorySeriesID">封样系列ID</param>
		/// <param name="FactorySeriesMaterialID">物料ID</param>
		/// <param name="WPDeviceID">设备类型</param>
		/// <param name="ItemNCodeID">项目NCodeID</param>
		/// <param name="LockPosition">锁扣器位置，0-限位左扣，1-限位右扣，2-库存左扣，3-库存右扣</param>
		/// <param name="LockDirection">锁扣器方向，0-内部锁扣器，1-外部锁扣器</param>
		/// <param name="ProduceCode">客户打印客户标识（示范：%管理号%项目%机型%容量%系列编码%机身序列号 ）（下同）</param>
		/// <param name="ProduceDescription">描述</param>

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLockConfig_Update(DALExecuteArgs args,
                                               t_BigID SessionID,
                                               t_BigID FactorySeriesLockConfigID,
                                               t_BigID FactorySeriesID,
                                               t_BigID FactorySeriesMaterialID,
                                               t_ID WPDeviceID,
                                               t_BigID ItemNCodeID,
                                               t_Status LockPosition,
                                               t_Status LockDirection,
                                               t_nDesc ProduceCode,
                                               t_nDesc ProduceDescription,
                                               t_Bool IsManualTran,
                                               t_BigID AutoProduceCodeID,
                                               t_nDesc AutoProduceX,
                                               t_BigID ManualAProduceCodeID,
                                               t_nDesc ManualAProduceX,
                                               t_BigID ManualBProduceCodeID,
                                               t_nDesc ManualBProduceX,
                                               t_BigID ManualCProduceCodeID,
                                               t_nDesc ManualCProduceX,
                                               t_BigID ManualDProduceCodeID,
                                               t_nDesc ManualDProduceX,
                                               t_nDesc ManualAProduceY,
                                               t_nDesc ManualBProduceY,
                                               t_nDesc ManualCProduceY,
                                               t_nDesc ManualDProduceY,
                                               t_nDesc ManualAProduceDepth,
                                               t_nDesc ManualBProduceDepth,
                                               t_nDesc ManualCProduceDepth,
                                               t_nDesc ManualDProduceDepth
                                                     )
        {
            // The lock-config row and its print-code settings for the device are written together,
            // as the insert writes them.
            DBHelper.ExecInTransDelegate deg = (args1) =>
            {
                // Unlike the insert, the update does no lookup. It writes straight to the
                // caller-supplied ID, so that record is expected to exist already.
                mWPFactorySeriesLockConfig.WPFactorySeriesLockConfig_Update(args1,
                    SessionID,
                    FactorySeriesLockConfigID,
                    FactorySeriesID,
                    FactorySeriesMaterialID,
                    ItemNCodeID,
                    LockPosition,
                    LockDirection,
                    ProduceDescription);
                // This passes the same fixed status 2 as the insert and the delete. All three
                // therefore act on the same print-code entries for a given lock-config ID and
                // device.
                mFactorySeriesProduceCode.InsertUpdateProCode(args1, FactorySeriesLockConfigID, new t_Status(2), WPDeviceID, ProduceCode, IsManualTran,
                    AutoProduceCodeID, AutoProduceX, ManualAProduceCodeID, ManualAProduceX, ManualBProduceCodeID, ManualBProduceX,
                    ManualCProduceCodeID, ManualCProduceX, ManualDProduceCodeID, ManualDProduceX,
                    ManualAProduceY, ManualBProduceY, ManualCProduceY, ManualDProduceY,
                    ManualAProduceDepth, ManualBProduceDepth, ManualCProduceDepth, ManualDProduceDepth);
            };

            // Wraps both writes in one transaction through the same helper as the insert, so both
            // paths open and commit in the same way.
            DBHelper.ExecInTrans(args, deg);
        }
	#endregion

    #region  /////////////////删除记录/////////////////
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="args">参数对象</param>
		/// <param name="SessionID">操作员登陆标识</param>
		/// <param name="FactorySeriesLockConfigID">封样系列锁扣器Id</param>
		/// <param name="WPDeviceID">设备类型</param>

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void WPFactorySeriesLockConfig_Delete(DALExecuteArgs args,
													t_BigID SessionID,
													t_BigID FactorySeriesLockConfigID
                                                    , t_ID WPDeviceID
													)
		{
            // Print-code settings are deleted before the lock-config record they are keyed on,
            // which keeps them from being left pointing at a removed record. The two calls run in
            // one transaction, so if the second fails the first is rolled back as well.
            DBHelper.ExecInTransDelegate deg = (args1) =>
            {
                // The print-code delete is scoped by lock-config ID, status 2 and WPDeviceID,
                // matching the keys the insert and update wrote under.
                mFactorySeriesProduceCode.DeleteProCode(args1, FactorySeriesLockConfigID, new t_Status(2), WPDeviceID);
                mWPFactorySeriesLockConfig.WPFactorySeriesLockConfig_Delete(args1, SessionID, FactorySeriesLockConfigID);
            };

            DBHelper.ExecInTrans(args, deg);
		}
	#endregion

	#region  /////////////////返回表中某一行记录////////////////

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesStructWithItem_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
        }
        
    #endregion
	}
}
