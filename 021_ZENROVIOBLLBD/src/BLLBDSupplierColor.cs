/*
 * Business-layer handling of supplier color records: the constructor gets a data-access object
 * from the factory, and Insert, Update and Delete pass their arguments on to it. Insert and Update
 * first look up rows by supplier and color name and throw if the change would create a duplicate.
 * OnGetSPTypeMethod maps three numeric type codes to these method names.
 */
using System;
using System.Data;
using ZENROVIO.DALFactoryBD;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public class BLLBDSupplierColor : ZENROVIO.BLLCommon.BLLObjectBase
    {
        public ZENROVIO.IDALBD.IDALBDSupplierColor mBDSupplierColor;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public BLLBDSupplierColor()
        {
			InitNoSqlServer();
			// The cast throws InvalidCastException if the factory returns an object of another
			// type.
			mBDSupplierColor = (ZENROVIO.IDALBD.IDALBDSupplierColor)ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDSupplierColor();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override string OnGetSPTypeMethod(int iSPType)
        {
			// Any code other than the three listed returns an empty string.
			string methodName = "";
			if (iSPType == 1103100)
				methodName = "Insert";
			else if (iSPType == 1103101)
				methodName = "Update";
			else if (iSPType == 1103102)
				methodName = "Delete";
			return methodName;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(
                   ZENROVIO.DALProfile.DALExecuteArgs args
                  , out t_BigID SupplierColorID
                  , t_BigID SupplierNCodeID
                  , t_nDesc SupplierColor
                  , t_BigID SourceColorNCodeID
                  , t_nDesc Description
                  )
        {
			// Any existing row with the same supplier and color blocks the insert before anything
			// is written.
			using (DataTable dt = (DataTable)mBDSupplierColor.BDSupplierColor_Get(args, SupplierNCodeID, SupplierColor))
				if (dt.Rows.Count > 0)
				 throw new Exception("该供应商颜色已存在，添加失败！");

			mBDSupplierColor.Insert(args, out SupplierColorID,SupplierNCodeID,SupplierColor,SourceColorNCodeID,Description);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(
                   ZENROVIO.DALProfile.DALExecuteArgs args
                  , t_BigID SupplierColorID
                  , t_BigID SupplierNCodeID
                  , t_nDesc SupplierColor
                  , t_nDesc Description
                  )
        {
			using (DataTable dt = (DataTable)mBDSupplierColor.BDSupplierColor_Get(args, SupplierNCodeID, SupplierColor))
				if (dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0]["SupplierColorID"]) != SupplierColorID.Value)
				 throw new Exception("该供应商颜色已存在，添加失败！");
			mBDSupplierColor.Update(args,SupplierColorID,SupplierNCodeID,SupplierColor,Description);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(
                   ZENROVIO.DALProfile.DALExecuteArgs args
                  , t_BigID SupplierColorID
                  )
        {
            // No lookup happens before the delete call.
            mBDSupplierColor.Delete(args,SupplierColorID);
        }
    }
}
