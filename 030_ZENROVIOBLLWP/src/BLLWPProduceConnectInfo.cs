/*
 * Forwards create, change and delete calls for connection records, and for the machining code rows
 * attached to them, to a data-access executor that DataOpeartion builds in the constructor. Each
 * public method passes its arguments, including the DALExecuteArgs, unchanged to the executor
 * method of the same name. None of them adds validation or logic of its own. OnGetSPTypeMethod
 * overrides the base hook that turns an integer type code into one of those six method names. The
 * executor field is the only state, and it is set once per instance.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPProduceConnectInfo : BLLObjectBase
    {
        private ZENROVIO.IDALWP.IDALWPProduceConnectInfo objSPExecutor;

        public BLLWPProduceConnectInfo()
        {
            BLLObjectBase.Configure(this);
            // BLLObjectBase.Configure runs before this assignment, so objSPExecutor is still null
            // during that call. The factory result is cast to the interface, so an object of
            // another type throws InvalidCastException at construction.
            this.objSPExecutor = (ZENROVIO.IDALWP.IDALWPProduceConnectInfo)DataOpeartion.CreateWPProduceConnectInfo();
        }

		#region GetSPTypeMethod

		/// <summary>
		/// The empty string is the no-match result. For example, 1236011 gives "UpdateCode", while
		/// 1236003 matches no case, falls to default and returns "".
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";
			switch (iSPType)
			{
				// Codes 1236000 to 1236002 name the methods for connection records, and 1236010 to
				// 1236012 name the methods for code rows.
				case 1236000:
					methodName = "Insert";
					break;
				case 1236001:
					methodName = "Update";
					break;
				case 1236002:
					methodName = "Delete";
					break;
				case 1236010:
					methodName = "InsertCode";
					break;
				case 1236011:
					methodName = "UpdateCode";
					break;
				case 1236012:
					methodName = "DeleteCode";
					break;
				default:
					break;
			}
            return methodName;
        }

		#endregion


		#region Insert Method Definition

		/// <summary>
		/// The executor's Insert fills ProduceConnectInfoID, and the caller reads the new record's
		/// ID from it. FactorySeriesID, ProduceConnectType and ProduceConnectStatus are accepted
		/// only here. Update has no parameters for them, so this class cannot change them after
		/// insert.
		/// </summary>
		public void Insert(DALExecuteArgs args, out t_BigID ProduceConnectInfoID, t_BigID FactorySeriesID, t_Status ProduceConnectType, t_Status ProduceConnectStatus, t_Float ConnectAngle, t_BigID HorItemNCodeID, t_BigID VerItemNCodeID, t_BigID FittingItemNCodeID, t_Qty FittingQty, t_BigID HorFactorySeriesMaterialID, t_BigID VerFactorySeriesMaterialID, t_BigID MidCrossFactorySeriesMaterialID, t_BigID LTCrossFactorySeriesMaterialID, t_BigID RBCrossFactorySeriesMaterialID, t_BigID MidCrossItemNCodeID, t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID, t_Status HorTopFaceType, t_Status HorBottomFaceType, t_Status HorInnerFaceType, t_Status HorOuterFaceType, t_Status VerLeftFaceType, t_Status VerRightFaceType, t_Status VerInnerFaceType, t_Status VerOuterFaceType, t_Status LTCrossLTFaceType, t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType, t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType, t_Status RBCrossOuterFaceType, t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType, t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType)
		{
			this.objSPExecutor.Insert(args, out ProduceConnectInfoID, FactorySeriesID, ProduceConnectType, ProduceConnectStatus, ConnectAngle, HorItemNCodeID, VerItemNCodeID, FittingItemNCodeID, FittingQty, HorFactorySeriesMaterialID, VerFactorySeriesMaterialID, MidCrossFactorySeriesMaterialID, LTCrossFactorySeriesMaterialID, RBCrossFactorySeriesMaterialID, MidCrossItemNCodeID, LTCrossItemNCodeID, RBCrossItemNCodeID, HorTopFaceType, HorBottomFaceType, HorInnerFaceType, HorOuterFaceType, VerLeftFaceType, VerRightFaceType, VerInnerFaceType, VerOuterFaceType, LTCrossLTFaceType, LTCrossRBFaceType, LTCrossInnerFaceType, LTCrossOuterFaceType, RBCrossLTFaceType, RBCrossRBFaceType, RBCrossInnerFaceType, RBCrossOuterFaceType, MidCrossLTFaceType, MidCrossRBFaceType, MidCrossInnerFaceType, MidCrossOuterFaceType);
		}

		#endregion

		#region Update Method Definition

		/// <summary>
		/// ProduceConnectInfoID selects the record to change. None of the parameters is optional,
		/// so every call must supply values for all angles, codes, materials and face types, even
		/// when only one of them is meant to change.
		/// </summary>
		public void Update(DALExecuteArgs args, t_BigID ProduceConnectInfoID, t_Float ConnectAngle, t_BigID HorItemNCodeID, t_BigID VerItemNCodeID, t_BigID FittingItemNCodeID, t_Qty FittingQty, t_BigID HorFactorySeriesMaterialID, t_BigID VerFactorySeriesMaterialID, t_BigID MidCrossFactorySeriesMaterialID, t_BigID LTCrossFactorySeriesMaterialID, t_BigID RBCrossFactorySeriesMaterialID, t_BigID MidCrossItemNCodeID, t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID, t_Status HorTopFaceType, t_Status HorBottomFaceType, t_Status HorInnerFaceType, t_Status HorOuterFaceType, t_Status VerLeftFaceType, t_Status VerRightFaceType, t_Status VerInnerFaceType, t_Status VerOuterFaceType, t_Status LTCrossLTFaceType, t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType, t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType, t_Status RBCrossOuterFaceType, t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType, t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType)
		{
			this.objSPExecutor.Update(args, ProduceConnectInfoID, ConnectAngle, HorItemNCodeID, VerItemNCodeID, FittingItemNCodeID, FittingQty, HorFactorySeriesMaterialID, VerFactorySeriesMaterialID, MidCrossFactorySeriesMaterialID, LTCrossFactorySeriesMaterialID, RBCrossFactorySeriesMaterialID, MidCrossItemNCodeID, LTCrossItemNCodeID, RBCrossItemNCodeID, HorTopFaceType, HorBottomFaceType, HorInnerFaceType, HorOuterFaceType, VerLeftFaceType, VerRightFaceType, VerInnerFaceType, VerOuterFaceType, LTCrossLTFaceType, LTCrossRBFaceType, LTCrossInnerFaceType, LTCrossOuterFaceType, RBCrossLTFaceType, RBCrossRBFaceType, RBCrossInnerFaceType, RBCrossOuterFaceType, MidCrossLTFaceType, MidCrossRBFaceType, MidCrossInnerFaceType, MidCrossOuterFaceType);
		}

		#endregion

		#region Delete Method Definition

		/// <summary>
		/// Only the record ID is forwarded. Code rows have their own DeleteCode, which takes a
		/// ProduceConnectCodeID.
		/// </summary>
		public void Delete(DALExecuteArgs args, t_BigID ProduceConnectInfoID)
		{
			this.objSPExecutor.Delete(args, ProduceConnectInfoID);
		}

		#endregion

		#region InsertCode Method Definition

		/// <summary>
		/// ProduceConnectInfoID attaches the new code row to a connection record, and the executor
		/// writes the row's own new ID into ProduceConnectCodeID. ProduceX, ProduceY and
		/// ProduceDepth are forwarded as given, with no range check here.
		/// </summary>
		public void InsertCode(DALExecuteArgs args, out t_BigID ProduceConnectCodeID, t_BigID ProduceConnectInfoID, t_Status LocationType, t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth)
		{
			this.objSPExecutor.InsertCode(args, out ProduceConnectCodeID, ProduceConnectInfoID, LocationType, ProduceFaceType, ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth);
		}

		#endregion

		#region UpdateCode Method Definition

		/// <summary>
		/// The parent ProduceConnectInfoID is not a parameter, so this method cannot move a code
		/// row to another connection record.
		/// </summary>
		public void UpdateCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID, t_Status LocationType, t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth)
		{
			this.objSPExecutor.UpdateCode(args, ProduceConnectCodeID, LocationType, ProduceFaceType, ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth);
		}

		#endregion

		#region DeleteCode Method Definition

		/// <summary>
		/// The code row is removed by its own ID alone. Its parent connection record is not
		/// referenced.
		/// </summary>
		public void DeleteCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID)
		{
			this.objSPExecutor.DeleteCode(args, ProduceConnectCodeID);
		}

		#endregion
		
    }

}
