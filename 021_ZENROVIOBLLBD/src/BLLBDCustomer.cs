/*
 * Business layer for customer records: it validates and normalizes customer fields, then hands
 * each write to the customer data-access object in mBDNCodCustomer. Insert, Update and ImportData
 * share the same preparation: they default the material discount rate, clear the order-amount
 * percentage when no subscription is needed, default the class id to 6, reject duplicate names,
 * and check through IsParentArea that the city lies under the province and the district under the
 * city. Update and Delete first check the caller's permission on the record and afterwards record
 * the change through mBDNCode.APPUploadDataRecord_Update. Insert may grant the inserting user
 * rights on the new record. OnGetSPTypeMethod maps numeric type codes to the names of these public
 * methods.
 */
namespace ZENROVIO.BLLBD
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using ZENROVIO.DALFactoryBD;
    using ZENROVIO.IBLLSBBase;
    using ZENROVIO.IDALBD;
    using CYSAREX.DWPUB.BLL;
    using CYSAREX.DWPUB.Contants;

    public partial class BLLBDCustomer : BLLObjectBase
    {
        public IDALBDCustomer mBDNCodCustomer;
        public IDALBDNCode mBDNCode;
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData;
        public IBLLSBUser mSBUser;
        public IDALBDArea mBDArea;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLBDCustomer()
        {
            // Base initialization runs before the collaborators are created. The three data-access
            // objects come from the DataOpeartion factory, and the two business objects come from
            // BLLHelper.RaiseGetBLLObjectEvent by numeric id.
            InitializeInstance(this);
            this.mBDNCodCustomer = (IDALBDCustomer) DataOpeartion.CreateBDCustomer();
            this.mBDNCode = (IDALBDNCode) DataOpeartion.CreateBDNCode();
            this.mSBPermissionCustomerData = (IBLLSBPermissionCustomerData) BLLHelper.RaiseGetBLLObjectEvent(1010700);
            this.mSBUser = (IBLLSBUser) BLLHelper.RaiseGetBLLObjectEvent(1003600);
            this.mBDArea = (IDALBDArea) DataOpeartion.CreateBDArea();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes not listed below leave the result empty, so the caller gets string.Empty
            // rather than an exception. Each listed code yields the exact name of a public method
            // of this class.
            string methodName = string.Empty;
            switch (iSPType)
            {
                case 1000306:
                    methodName = "Insert";
                    break;

                case 1000307:
                    methodName = "Update";
                    break;

                case 1000308:
                    methodName = "Delete";
                    break;

                case 1000311:
                    methodName = "UpdateFaxNumber";
                    break;

                case 1000313:
                    methodName = "UpdateArea";
                    break;

                case 1000314:
                    methodName = "ImportData";
                    break;

                case 2008400:
                    methodName = "BLLBDCustomer_SaveOrderCredit";
                    break;

                case 2008401:
                    methodName = "BLLBDCustomer_ResetInvoiceOrderCreditAmount";
                    break;
            }
            return methodName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc, t_nDesc SerialCode)
        {
            // Both flags are normalized here, before IsNeedSubscription.Value is compared with 0
            // below and before either flag reaches the data layer.
            AllowOutStockByReceived.IsNullToZero();
            IsNeedSubscription.IsNullToZero();
            // A missing or zero material discount rate becomes 100, so null gives 100 and 0 gives
            // 100, while a rate of 85 is kept as it is.
            if (!MeterialDiscountRate.Value.HasValue || MeterialDiscountRate.Value == 0M)
            {
                MeterialDiscountRate.Value = 100M;
            }
            // When IsNeedSubscription is 0, the order-amount percentage is sent as null, whatever
            // value the caller supplied.
            if (IsNeedSubscription.Value == 0)
            {
                CustomOrderAmountRatePercent.Value = null;
            }
            // The out id is set to 0 before the duplicate-name check, which therefore runs with id
            // 0. The data layer's Insert later overwrites it with the new record's id.
            NCodeItemID = new t_BigID((long?) 0);
            // A class id left unset defaults to 6 before both the duplicate check and the insert
            // use it.
            if (!NCodeClassID.Value.HasValue)
            {
                NCodeClassID.SetValueWithObject(6);
            }
            if (this.mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                // The message tells the user to confirm the import again to overwrite. ImportData
                // is the path that updates a same-name record instead of failing.
                throw new Exception("该客户名称[" + NCodeName.Value.ToString().TrimEnd(new char[0]) + "]已存在，添加失败！如需对现有的资料进行覆盖，请重按确认导入。");
            }
            // Each level is checked only when it is set: a city must have the province as its
            // parent, and a district must have the city as its parent. A district given without a
            // city is compared against a null CityID.
            if (CityID.Value.HasValue && !this.IsParentArea(args, ProvinceID, CityID))
            {
                throw new Exception("所选择的市不属于所选择的省");
            }
            if (DistrictID.Value.HasValue && !this.IsParentArea(args, CityID, DistrictID))
            {
                throw new Exception("所选择的县不属于所选择的市");
            }
            // The data layer fills NCodeItemID here, and the rights step below depends on this new
            // id, so it must come after the insert.
            this.mBDNCodCustomer.Insert(args, out NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ShortName, Address, RegionNCodeID, ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress, DispatchAddress, CustomerEmpNCodeID, MobilePhoneNo, CustomMusterDesc, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes, DefaultDiscountRate, GuaranteeAmount, MakeBillEmpNCodeID, CustomOrderAmountRatePercent, IsNeedSubscription, BargainAddress, BargainPhone, AllowOutStockByReceived, CustomerBalanceType, CreditLevelNCodeID, GroundNCodeID, FreightRouteNCodeID, ProvinceID, CityID, DistrictID, MeterialDiscountRate, CustomMoreDesc, SerialCode);

            t_Table userTable;
            // The current login name is resolved to a user row. When no row comes back, no rights
            // are granted and the insert still stands.
            this.mSBUser.GetUserByName(args, new t_nUser(args.LoginName), out userTable);
            t_ID userID = new t_ID(0);
            if (userTable.Value.Rows.Count > 0)
            {
                userID.SetValueWithObject(userTable.Value.Rows[0]["UserID"]);
                t_BigID autoAddRight;
                // Rights are added only when the permission service reports that auto-add applies
                // for this user and also returns a value in autoAddRight.
                if (this.mSBPermissionCustomerData.VerifyAutoAddCustomerRight(args, userID, out autoAddRight) && autoAddRight.Value.HasValue)
                {
                    this.mBDNCodCustomer.DealAutoAddCustomerRight(args, userID, autoAddRight, NCodeItemID);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc, t_nDesc SerialCode)
        {
            // The permission check on the existing record runs before any normalization or write.
            // Update passes status 1 here and to the upload record below, where Delete passes 2.
            this.mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), NCodeItemID, new t_Status(1));
            IsNeedSubscription.IsNullToZero();
            AllowOutStockByReceived.IsNullToZero();
            if (!MeterialDiscountRate.Value.HasValue || MeterialDiscountRate.Value == 0M)
            {
                MeterialDiscountRate.Value = 100M;
            }
            if (IsNeedSubscription.Value == 0)
            {
                CustomOrderAmountRatePercent.Value = null;
            }
            // Unlike Insert, the duplicate check gets the record's own id and runs before
            // NCodeClassID is defaulted, so a null class id reaches it unchanged.
            if (this.mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                throw new Exception("该客户名称[" + NCodeName.Value.ToString().TrimEnd(new char[0]) + "]已存在，修改失败！");
            }
            if (!NCodeClassID.Value.HasValue)
            {
                NCodeClassID.SetValueWithObject(6);
            }
            if (CityID.Value.HasValue && !this.IsParentArea(args, ProvinceID, CityID))
            {
                throw new Exception("所选择的市不属于所选择的省,保存失败");
            }
            if (DistrictID.Value.HasValue && !this.IsParentArea(args, CityID, DistrictID))
            {
                throw new Exception("所选择的县不属于所选择的市，保存失败");
            }
            this.mBDNCodCustomer.Update(args, NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ShortName, Address, RegionNCodeID, ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress, DispatchAddress, CustomerEmpNCodeID, MobilePhoneNo, CustomMusterDesc, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes, DefaultDiscountRate, GuaranteeAmount, MakeBillEmpNCodeID, CustomOrderAmountRatePercent, IsNeedSubscription, BargainAddress, BargainPhone, AllowOutStockByReceived, CustomerBalanceType, CreditLevelNCodeID, GroundNCodeID, FreightRouteNCodeID, ProvinceID, CityID, DistrictID, MeterialDiscountRate, CustomMoreDesc, SerialCode);
            // After the row is written, the change is recorded through APPUploadDataRecord_Update
            // with the class id, the item id and two flags set to 1.
            this.mBDNCode.APPUploadDataRecord_Update(args, new t_Status(1), NCodeClassID, NCodeItemID, new t_Bool(1), new t_Bool(1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportData(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc)
        {
            // ImportData uses the same normalization and area checks as Insert, but a name clash
            // is resolved by updating the existing record instead of throwing.
            AllowOutStockByReceived.IsNullToZero();
            IsNeedSubscription.IsNullToZero();
            if (!MeterialDiscountRate.Value.HasValue || MeterialDiscountRate.Value == 0M)
            {
                MeterialDiscountRate.Value = 100M;
            }
            if (IsNeedSubscription.Value == 0)
            {
                CustomOrderAmountRatePercent.Value = null;
            }
            NCodeItemID = new t_BigID((long?) 0);
            if (!NCodeClassID.Value.HasValue)
            {
                NCodeClassID.SetValueWithObject(6);
            }
            if (CityID.Value.HasValue && !this.IsParentArea(args, ProvinceID, CityID))
            {
                throw new Exception("所选择的市不属于所选择的省,保存失败");
            }
            if (DistrictID.Value.HasValue && !this.IsParentArea(args, CityID, DistrictID))
            {
                throw new Exception("所选择的县不属于所选择的市，保存失败");
            }
            // The duplicate check runs with id 0. If no record of this class has the name, a new
            // one is inserted and the method returns. The last argument is default(t_nDesc)
            // because this method has no SerialCode parameter.
            if (!this.mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                this.mBDNCodCustomer.Insert(args, out NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ShortName, Address, RegionNCodeID, ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress, DispatchAddress, CustomerEmpNCodeID, MobilePhoneNo, CustomMusterDesc, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes, DefaultDiscountRate, GuaranteeAmount, MakeBillEmpNCodeID, CustomOrderAmountRatePercent, IsNeedSubscription, BargainAddress, BargainPhone, AllowOutStockByReceived, CustomerBalanceType, CreditLevelNCodeID, GroundNCodeID, FreightRouteNCodeID, ProvinceID, CityID, DistrictID, MeterialDiscountRate, CustomMoreDesc, default(t_nDesc));
                return;
            }
            // Otherwise the existing record's id is read from the first row returned for the name
            // and class, converted through its string form to a long, and that record is updated.
            // This path does no permission check and writes no upload record, unlike Update.
            DataTable customerTable = (DataTable) this.mBDNCodCustomer.GetCustomerNCodeItemID(args, NCodeName, NCodeClassID);
            NCodeItemID = new t_BigID(Convert.ToInt64(customerTable.Rows[0]["NCodeItemID"].ToString()));
            this.mBDNCodCustomer.Update(args, NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ShortName, Address, RegionNCodeID, ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress, DispatchAddress, CustomerEmpNCodeID, MobilePhoneNo, CustomMusterDesc, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes, DefaultDiscountRate, GuaranteeAmount, MakeBillEmpNCodeID, CustomOrderAmountRatePercent, IsNeedSubscription, BargainAddress, BargainPhone, AllowOutStockByReceived, CustomerBalanceType, CreditLevelNCodeID, GroundNCodeID, FreightRouteNCodeID, ProvinceID, CityID, DistrictID, MeterialDiscountRate, CustomMoreDesc, default(t_nDesc));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID)
        {
            // Delete checks permission with status 2, removes the row, and then records the
            // deletion with the same status, in that order.
            this.mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), NCodeItemID, new t_Status(2));
            this.mBDNCodCustomer.Delete(args, NCodeItemID, NCodeClassID);
            this.mBDNCode.APPUploadDataRecord_Update(args, new t_Status(2), NCodeClassID, NCodeItemID, new t_Bool(1), new t_Bool(1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateFaxNumber(DALExecuteArgs args, t_BigID NCodeItemID, t_Desc FaxNumber)
        {
            // The fax number passes straight through to the data layer with no permission or value
            // checks.
            this.mBDNCodCustomer.UpdateFaxNumber(args, NCodeItemID, FaxNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsParentArea(DALExecuteArgs args, t_BigID parentAreaID, t_BigID areaID)
        {
            // IsParentArea reads the child area by id and compares its ParentAreaID with the
            // expected parent, counting a DBNull parent as 0. For example, a city row with
            // ParentAreaID 12 returns true for ProvinceID 12 and false for 13. If GetArea returns
            // no rows, Rows[0] throws.
            DataTable area = (DataTable) this.mBDArea.GetArea(args, areaID);
            t_BigID areaParentID = new t_BigID(area.Rows[0]["ParentAreaID"] == DBNull.Value ? (object) 0 : area.Rows[0]["ParentAreaID"]);
            return areaParentID.Value == parentAreaID.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateArea(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID)
        {
            // Only the area hierarchy is validated here. The three ids are then written without
            // the permission check that Update performs.
            if (CityID.Value.HasValue && !this.IsParentArea(args, ProvinceID, CityID))
            {
                throw new Exception("所选择的市不属于所选择的省");
            }
            if (DistrictID.Value.HasValue && !this.IsParentArea(args, CityID, DistrictID))
            {
                throw new Exception("所选择的县不属于所选择的市");
            }
            this.mBDNCodCustomer.UpdateArea(args, NCodeItemID, ProvinceID, CityID, DistrictID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLBDCustomer_SaveOrderCredit(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool IsUseOrderCredit, t_Amount OrderCreditAmount)
        {
            // This passes straight through to the data layer's order-credit save for one customer,
            // with no checks at this layer.
            this.mBDNCodCustomer.DALBDCustomer_SaveOrderCredit(args, NCodeItemID, IsUseOrderCredit, OrderCreditAmount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLBDCustomer_ResetInvoiceOrderCreditAmount(DALExecuteArgs args)
        {
            // The method takes only args, so no customer id narrows the reset at this layer; the
            // data layer decides its scope.
            this.mBDNCodCustomer.DALBDCustomer_ResetInvoiceOrderCreditAmount(args);
        }
    }
}
