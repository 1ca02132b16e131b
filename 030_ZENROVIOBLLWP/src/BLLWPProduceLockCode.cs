/*
 * Forwards create, change and delete calls for lock code rows to a data-access executor that
 * DataOpeartion builds in the constructor, adding no logic of its own. OnGetSPTypeMethod maps
 * three integer codes to the names of the three public methods.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPProduceLockCode : BLLObjectBase
    {
        private ZENROVIO.IDALWP.IDALWPProduceLockCode objSPExecutor;

        public BLLWPProduceLockCode()
        {
            BLLObjectBase.Configure(this);
            // Configure runs first, while objSPExecutor is still null. A factory result of another
            // type fails the cast here.
            this.objSPExecutor = (ZENROVIO.IDALWP.IDALWPProduceLockCode)DataOpeartion.CreateWPProduceLockCode();
        }

		#region GetSPTypeMethod

		/// <summary>
		/// 1236200, 1236201 and 1236202 give "InsertCode", "UpdateCode" and "DeleteCode". Any other
		/// value, such as 1236203, returns the empty string.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";
			switch (iSPType)
			{
				case 1236200:
					methodName = "InsertCode";
					break;
				case 1236201:
					methodName = "UpdateCode";
					break;
				case 1236202:
					methodName = "DeleteCode";
					break;
				default:
					break;
			}
            return methodName;
        }

		#endregion


		#region InsertCode Method Definition

		/// <summary>
		/// Rows are owned by a FactorySeriesLockConfigID rather than by a connection record. The
		/// executor writes the new row's ID into ProduceLockCodeID.
		/// </summary>
		public void InsertCode(DALExecuteArgs args, out t_BigID ProduceLockCodeID, t_BigID FactorySeriesLockConfigID, t_Status LocationType, t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth)
		{
			this.objSPExecutor.InsertCode(args, out ProduceLockCodeID, FactorySeriesLockConfigID, LocationType, ProduceFaceType, ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth);
		}

		#endregion

		#region UpdateCode Method Definition

		/// <summary>
		/// The owning FactorySeriesLockConfigID is not passed, so it cannot change here. Only the
		/// location, face, fitting code and coordinates are sent.
		/// </summary>
		public void UpdateCode(DALExecuteArgs args, t_BigID ProduceLockCodeID, t_Status LocationType, t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth)
		{
			this.objSPExecutor.UpdateCode(args, ProduceLockCodeID, LocationType, ProduceFaceType, ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth);
		}

		#endregion

		#region DeleteCode Method Definition

		public void DeleteCode(DALExecuteArgs args, t_BigID ProduceLockCodeID)
		{
			this.objSPExecutor.DeleteCode(args, ProduceLockCodeID);
		}

		#endregion
		
    }

}
