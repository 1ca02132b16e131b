/*
 * Passes locking calls straight to the IDALSBLocker data object, which the constructor gets from
 * the factory after Init. Only Unlock is reachable through the call-code map. SBLocker_Lock
 * forwards its out LockerID and ref Locked values unchanged.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
	public class BLLSBLocker : BLLObjectBase
	{
		public IDALSBLocker mSBLocker;

		public BLLSBLocker()
		{
			Init();
			mSBLocker = (IDALSBLocker)DataOpeartion.CreateSBLocker();
		}

		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string result = "";
			switch (iSPType)
			{
			// This is the only mapped code; every other code gives "".
			case 1006400:
				result = "Unlock";
				break;
			}
			return result;
		}

		public void SBLocker_Lock(DALExecuteArgs args, t_BigID SessionID, out t_BigID LockerID, t_nUser LoginName, t_Desc LockTable, t_nDesc LockPKeyValue, t_nDesc LockDesc, ref t_Bool Locked)
		{
			mSBLocker.SBLocker_Lock(args, SessionID, out LockerID, LoginName, LockTable, LockPKeyValue, LockDesc, ref Locked);
		}

		public void Unlock(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID)
		{
			mSBLocker.Unlock(args, SessionID, LockerID);
		}
	}
}
