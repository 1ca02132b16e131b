/*
 * Business-layer wrapper that passes insert, update and delete calls for records keyed by
 * ProduceLockLapCodeID on to a data-access object built once in the constructor. Each public
 * method hands its arguments, in the same order, to the same-named method on that object. Insert
 * and Update first call IsNullToZero on the four NeedProduce flags. OnGetSPTypeMethod maps three
 * numeric codes to the names of these methods.
 */
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
	public class BLLWPProduceLockLapCode : ZENROVIO.BLLCommon.BLLObjectBase
	{
		/// <summary>
		/// Set once by the constructor and used by every public method, so setting this public
		/// field to null makes later calls throw NullReferenceException.
		/// </summary>
		public ZENROVIO.IDALWP.IDALWPProduceLockLapCode mWPProduceLockLapCode;

		public BLLWPProduceLockLapCode() {
			if(true)
			{
				// The factory result is cast to the interface; an object that does not implement
				// it throws InvalidCastException here, so construction fails before the field can
				// be used.
				mWPProduceLockLapCode = (ZENROVIO.IDALWP.IDALWPProduceLockLapCode)DataOpeartion.CreateWPProduceLockLapCode();
			}
		}
		/// <summary>
		/// Maps a numeric type code to the name of the matching method of this class: 1243900 gives
		/// "Insert", 1243901 "Update" and 1243902 "Delete"; any other code, e.g. 1243903, matches
		/// no case and returns the empty string.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sMethod = "";
			switch (iSPType)
			{
				case 1243900:
					sMethod = "Insert"; 
					break;
				case 1243901:
					sMethod = "Update"; 
					break;
				case 1243902:
					sMethod = "Delete"; 
					break;
			}
			return sMethod;
		}
		/// <summary>
		/// Forwards all 27 values after args unchanged; ProduceLockLapCodeID is passed by ref, so
		/// whatever value the data layer leaves in it is returned to the caller.
		/// </summary>
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args ,
			ref CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID,
			CYSAREX.DWPUB.BLL.t_BigID FactorySeriesLockConfigID,
			CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID,
			CYSAREX.DWPUB.BLL.t_Status ProduceLocation,
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
			CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID,
			CYSAREX.DWPUB.BLL.t_BigID MaterialStructID,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceA,
			CYSAREX.DWPUB.BLL.t_Status ProduceAOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceADepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceB,
			CYSAREX.DWPUB.BLL.t_Status ProduceBOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceBDepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceC,
			CYSAREX.DWPUB.BLL.t_Status ProduceCOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceCDepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceD,
			CYSAREX.DWPUB.BLL.t_Status ProduceDOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceDDepth)
		{
			// IsNullToZero is called on each of the four NeedProduce flags before forwarding; the
			// IDs, offset types, offsets and depths are passed as received.
			if (true)
				NeedProduceA.IsNullToZero();
			if (true)
				NeedProduceB.IsNullToZero();
			if (true)
				NeedProduceC.IsNullToZero();
			if (true)
				NeedProduceD.IsNullToZero();
			this.mWPProduceLockLapCode.Insert(args ,
				ref ProduceLockLapCodeID,
				FactorySeriesLockConfigID,
				ProduceFittingGCodeID,
				ProduceLocation,
				ItemNCodeID,
				FactorySeriesMaterialID,
				MaterialStructID,
				NeedProduceA,
				ProduceAOffsetType,
				ProduceAOffsetX,
				ProduceAOffsetY,
				ProduceADepth,
				NeedProduceB,
				ProduceBOffsetType,
				ProduceBOffsetX,
				ProduceBOffsetY,
				ProduceBDepth,
				NeedProduceC,
				ProduceCOffsetType,
				ProduceCOffsetX,
				ProduceCOffsetY,
				ProduceCDepth,
				NeedProduceD,
				ProduceDOffsetType,
				ProduceDOffsetX,
				ProduceDOffsetY,
				ProduceDDepth);
		}

		/// <summary>
		/// Takes the same argument list as Insert, but ProduceLockLapCodeID is passed by value, so
		/// nothing comes back to the caller through it.
		/// </summary>
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args ,
			CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID,
			CYSAREX.DWPUB.BLL.t_BigID FactorySeriesLockConfigID,
			CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID,
			CYSAREX.DWPUB.BLL.t_Status ProduceLocation,
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
			CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID,
			CYSAREX.DWPUB.BLL.t_BigID MaterialStructID,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceA,
			CYSAREX.DWPUB.BLL.t_Status ProduceAOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceADepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceB,
			CYSAREX.DWPUB.BLL.t_Status ProduceBOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceBDepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceC,
			CYSAREX.DWPUB.BLL.t_Status ProduceCOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceCDepth,
			CYSAREX.DWPUB.BLL.t_Bool NeedProduceD,
			CYSAREX.DWPUB.BLL.t_Status ProduceDOffsetType,
			CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetX,
			CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetY,
			CYSAREX.DWPUB.BLL.t_Float ProduceDDepth)
		{
			// The same four flag calls as in Insert, also made before the data-layer call.
			if (true)
				NeedProduceA.IsNullToZero();
			if (true)
				NeedProduceB.IsNullToZero();
			if (true)
				NeedProduceC.IsNullToZero();
			if (true)
				NeedProduceD.IsNullToZero();
			this.mWPProduceLockLapCode.Update(args ,
				ProduceLockLapCodeID,
				FactorySeriesLockConfigID,
				ProduceFittingGCodeID,
				ProduceLocation,
				ItemNCodeID,
				FactorySeriesMaterialID,
				MaterialStructID,
				NeedProduceA,
				ProduceAOffsetType,
				ProduceAOffsetX,
				ProduceAOffsetY,
				ProduceADepth,
				NeedProduceB,
				ProduceBOffsetType,
				ProduceBOffsetX,
				ProduceBOffsetY,
				ProduceBDepth,
				NeedProduceC,
				ProduceCOffsetType,
				ProduceCOffsetX,
				ProduceCOffsetY,
				ProduceCDepth,
				NeedProduceD,
				ProduceDOffsetType,
				ProduceDOffsetX,
				ProduceDOffsetY,
				ProduceDDepth);
		}

		/// <summary>
		/// Only the ID is forwarded, and no flag handling takes place.
		/// </summary>
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args ,
			CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID)
		{
			this.mWPProduceLockLapCode.Delete(args ,
				ProduceLockLapCodeID);
		}


	}
}
