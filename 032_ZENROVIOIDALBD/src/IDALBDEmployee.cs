/*
 * Declares the data-access contract for employee records, which carry code, name and class ID
 * fields alongside employee details. Insert hands back NCodeItemID, which Update and Delete then
 * take as their key. A separate call takes user, permission-customer and item IDs.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDEmployee
    {
        /// <summary>
        /// NCodeItemID is out, so the implementation must assign it. NCodeIsLeaf appears here but
        /// not in Update, so it cannot be changed through Update.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_Desc EmployeeNo, t_Status Sex, t_DTSmall JoinCompanyTime, t_DTSmall LeaveCompanyTime, t_BigID DepartmentNCodeID, t_Desc IdCard, t_nDesc Address, t_nCode Diploma, t_DTSmall BirthDate, t_DTSmall EBeginDate, t_DTSmall EEndDate,
            t_DTSmall GBeginDate, t_DTSmall GEndDate, t_DTSmall MBeginDate, t_DTSmall MEndDate, t_Desc PhoneNumber, t_Bool NCodeIsLeaf, t_nDesc MobilePhoneNo, t_Amount TaskAmount);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_Desc EmployeeNo, t_Status Sex, t_DTSmall JoinCompanyTime, t_DTSmall LeaveCompanyTime, t_BigID DepartmentNCodeID, t_Desc IdCard, t_nDesc Address, t_nCode Diploma, t_DTSmall BirthDate, t_DTSmall EBeginDate, t_DTSmall EEndDate,
            t_DTSmall GBeginDate, t_DTSmall GEndDate, t_DTSmall MBeginDate, t_DTSmall MEndDate, t_Desc PhoneNumber, t_nDesc MobilePhoneNo, t_Amount TaskAmount);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID);
        /// <summary>
        /// Takes no employee detail fields, only the three IDs.
        /// </summary>
        void DealAutoAddEmployeeRight(DALExecuteArgs args, t_ID UserID, t_BigID PermissionCustomerID, t_BigID NCodeItemID);
    }
}
