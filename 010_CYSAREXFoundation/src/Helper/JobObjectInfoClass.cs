/*
 * Numbers the classes of job object information from 1, counting up by position, so each member's
 * value is its place in the list. The reserved entries only hold places.
 */
using System;

namespace CYSAREX.Foundation.Helper
{
    [Flags]
    public enum JobObjectInfoClass : uint
    {
        JobObjectBasicAccountingInformation = 1,
        /// <summary>
        /// Counting from 1 on the line above, this member is 2 and
        /// JobObjectExtendedLimitInformation is 9.
        /// </summary>
        JobObjectBasicLimitInformation,
        JobObjectBasicProcessIdList,
        JobObjectBasicUIRestrictions,
        JobObjectSecurityLimitInformation,
        JobObjectEndOfJobTimeInformation,
        JobObjectAssociateCompletionPortInformation,
        JobObjectBasicAndIoAccountingInformation,
        JobObjectExtendedLimitInformation,
        JobObjectJobSetInformation,
        JobObjectGroupInformation,
        JobObjectNotificationLimitInformation,
        JobObjectLimitViolationInformation,
        JobObjectGroupInformationEx,
        JobObjectCpuRateControlInformation,
        JobObjectCompletionFilter,
        JobObjectCompletionCounter,
        /// <summary>
        /// The reserved members carry no meaning here and exist so that the members after them get
        /// their numbers. Adding or removing one would shift every later value, such as
        /// JobObjectNetRateControlInformation, which is 32.
        /// </summary>
        JobObjectReserved1Information,
        JobObjectReserved2Information,
        JobObjectReserved3Information,
        JobObjectReserved4Information,
        JobObjectReserved5Information,
        JobObjectReserved6Information,
        JobObjectReserved7Information,
        JobObjectReserved8Information,
        JobObjectReserved9Information,
        JobObjectReserved10Information,
        JobObjectReserved11Information,
        JobObjectReserved12Information,
        JobObjectReserved13Information,
        JobObjectReserved14Information,
        JobObjectNetRateControlInformation,
        JobObjectNotificationLimitInformation2,
        JobObjectLimitViolationInformation2,
        JobObjectCreateSilo,
        JobObjectSiloBasicInformation,
        JobObjectReserved15Information,
        JobObjectReserved16Information,
        JobObjectReserved17Information,
        JobObjectReserved18Information,
        JobObjectReserved19Information,
        JobObjectReserved20Information,
        JobObjectReserved21Information,
        JobObjectReserved22Information,
        JobObjectReserved23Information,
        JobObjectReserved24Information,
        JobObjectReserved25Information,
        /// <summary>
        /// As the last member this is 48, one more than the value of every other member.
        /// </summary>
        MaxJobObjectInfoClass,
    }
}
