/*
 * Declares data-access operations for customers. They insert a customer record with contact,
 * sales, credit, route and region fields, and store and read one customer join type setting. They
 * also create web order users with a set of permission flags and check whether a login code is
 * already taken.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALBDCustomer
    {
        /// <summary>
        /// The new record's ID comes back through the out parameter, and NCode is passed by ref, so
        /// the implementation can replace the code the caller supplied.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc);

        void SaveCustomerJoinType(DALExecuteArgs args, t_Status CustomerJoinType);

        /// <summary>
        /// Counterpart of SaveCustomerJoinType; the value is returned through the out parameter.
        /// </summary>
        void GetCustomJoinType(DALExecuteArgs args, out t_Status CustomerJoinType);

        /// <summary>
        /// UserID is passed by ref, so the caller passes an ID in and reads back whatever value the
        /// implementation leaves in it.
        /// </summary>
        void WEBOrderUser_Insert(DALExecuteArgs args, ref t_ID UserID,
            t_NumCode LoginCode,
            t_nUser UserName,
            t_Desc Password,
            t_Status Status,
            t_ID T3UserID,
            t_nDesc Description,
            t_Bool CanSeeOrder,
            t_Bool CanAddOrder,
            t_Bool CanDeleteOrder,
            t_Bool CanUpdateOrder,
            t_Bool CanSubmitOrder,
            t_Bool CanUploadImage,
            t_Bool CanSeeLog,
            t_Bool CanDelLog,
            t_Bool CanResetOrder,
            t_Bool CanPrint,
            t_Bool CanExcel,
            t_Bool IsDeleteReport,
            t_Bool IsPreviewReport,
            t_Bool IsDownReport,
            t_Bool IsConfigReport,
            t_Bool IsInsertReport,
            t_Bool IsUpdateReport,
            t_Bool IsUpdateReportParm,
            t_Bool IsAppUser,
            t_Bool CanReadReferPrice);

        /// <summary>
        /// Takes both a user ID and a login code and answers with a Boolean.
        /// </summary>
        Boolean WEBOrderUser_ExistsLoginCode(DALExecuteArgs args, t_ID UserID,
            t_NumCode LoginCode);
    }
}
