/*
 * Business rules for code classifications sit on a data-access object made in the constructor.
 * Insert and Update reject a name already in use before delegating. Forbidden refuses four fixed
 * IDs, then forbids the class and cancels its parameter references inside DBHelper.ExecInTrans.
 * OnGetSPTypeMethod maps five numeric type codes to these operation names.
 */
using System;
using System.Data.SqlClient;

using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLBD
{
	/// <summary>
	/// 全国(企标)商品分类主业务逻辑类
	/// </summary>
	public class BLLBDNCodeClass : BLLObjectBase
	{
		/// <summary>
		/// Public data-access object that every operation here delegates to; set only in the
		/// constructor.
		/// </summary>
		public IDALBDNCodeClass mBDNCodeClass;

        [System.Diagnostics.DebuggerStepThrough]
		public BLLBDNCodeClass()
		{
			this.mBDNCodeClass = (IDALBDNCodeClass)DataOpeartion.CreateBDNCodeClass();
		}

        [System.Diagnostics.DebuggerStepThrough]
		protected override String OnGetSPTypeMethod(int iSPType)
		{
			String strMethod = "";
			// Each of the five listed codes yields its operation name; any other code yields an
			// empty string.
			switch(iSPType)
			{
				case(1001710):
					strMethod = "Delete";
					break;
				case(1001708):
					strMethod = "Insert";
					break;
				case(1001709):
					strMethod = "Update";
					break;
				case(1001720):
					strMethod = "Forbidden";
					break;
				case(1001721):
					strMethod = "UnForbidden";
					break;
				default:
					strMethod = "";
					break;
			}

			return strMethod;
		}

        /// <summary>
        /// 添加新的编码信息
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public void Insert(DALExecuteArgs args,t_BigID SessionID,out t_ID NCodeClassID,t_nDesc NCodeClassName,t_ID ShowType)
		{
			// An out parameter must be assigned before use, so the duplicate check runs with the
			// default ID; the data layer's Insert then sets the new ID.
			NCodeClassID = default(t_ID);
			//校验编码分类信息是否存在相同编码分类名称，存在则返回提示
			if(this.mBDNCodeClass.VerifyIfExists(args,NCodeClassID,NCodeClassName))
			{
				throw new System.Exception("该编码项目名称[" + NCodeClassName.Value.ToString().TrimEnd() + "]已存在，添加失败！");
			}
			else
			{
				// Reached only when VerifyIfExists found no class with the same name.
				this.mBDNCodeClass.Insert(args,SessionID,out NCodeClassID,NCodeClassName,ShowType);
			}
		}

        /// <summary>
        /// 修改编码分类信息
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public void Update(DALExecuteArgs args,t_BigID SessionID,t_ID NCodeClassID,t_nDesc NCodeClassName)
		{
			//校验编码分类信息是否存在相同编码分类名称，存在则返回提示
			if(this.mBDNCodeClass.VerifyIfExists(args,NCodeClassID,NCodeClassName))
			{
				throw new System.Exception("该编码项目名称[" + NCodeClassName.Value.ToString().TrimEnd() + "]已存在，修改失败！");
			}
			else
			{
				this.mBDNCodeClass.Update(args,SessionID,NCodeClassID,NCodeClassName);
			}
		}

        /// <summary>
        /// 删除编码分类信息
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public void Delete(DALExecuteArgs args,t_BigID SessionID,t_ID NCodeClassID)
		{
			this.mBDNCodeClass.Delete(args,SessionID,NCodeClassID);
		}

        /// <summary>
        /// 封存编码分类信息
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public void Forbidden(DALExecuteArgs args,t_ID NCodeClassID)
		{
			// Per the messages, these IDs are tied to sales order types, purchase order types or
			// customer data, so they are refused before any database call.
			if(NCodeClassID.Value == 1007)
			{
				throw new Exception("该编码项目关联销售订单的销售类型，无法删除！");
			}
			else if(NCodeClassID.Value == 2022)
			{
				throw new Exception("该编码项目关联采购订单的采购类型，无法删除！");
			}
			else if(NCodeClassID.Value == 2065 || NCodeClassID.Value == 2066)
			{
				throw new Exception("该编码项目关联客户资料相关信息，无法删除！");
			}

			// The delegate uses the args2 that ExecInTrans supplies, so the forbid step and the
			// removal of parameter references run in one transaction context.
			DBHelper.ExecInTransDelegate mComm =	delegate(DALExecuteArgs args2)
			{
				this.mBDNCodeClass.Forbidden(args2,NCodeClassID);
				//封存编码分类前,需要将其相关联的编码参数取消，对应的关联关系删除
				this.mBDNCodeClass.CancelParmNCodeRef(args2,NCodeClassID);
			};
			DBHelper.ExecInTrans(args,mComm);
		}

        /// <summary>
        /// 解封编码分类信息
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public void UnForbidden(DALExecuteArgs args,t_ID NCodeClassID)
		{
			this.mBDNCodeClass.UnForbidden(args,NCodeClassID);
		}
	}
}
