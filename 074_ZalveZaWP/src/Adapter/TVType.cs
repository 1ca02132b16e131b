/*
 * Numeric type codes grouped by name prefix, each set explicitly; several members share a number,
 * so they compare equal once cast.
 */
namespace ZalveZa.WP.Adapter
{
    public enum TVType
    {
        PT_NotPreText = 2866,
        PT_NotPreTextUser = 2938,
        PT_UnApprove = 2869,
        PT_Approve = 2870,
        PT_UnSubmit = 2914,
        PTRecruit = 2871,
        PTRecruit_UnSubmit = 34,
        PTRecruit_UnApprove = 30,
        PTRecruit_Approve = 31,
        DoorSN = 2161,
        /// <summary>
        /// DoorSN_Add and GlassSN_Add are both 0, and each later DoorSN step matches its GlassSN
        /// step up to 5, so turning such a value into text may give either name.
        /// </summary>
        DoorSN_Add = 0,
        DoorSN_UnPrint = 1,
        DoorSN_Print = 2,
        DoorSN_In = 3,
        DoorSN_Out = 4,
        DoorSN_All = 5,
        GlassSN = 2177,
        GlassSN_Add = 0,
        GlassSN_UnPrint = 1,
        GlassSN_Print = 2,
        GlassSN_In = 3,
        GlassSN_Out = 4,
        GlassSN_All = 5,
        WorkProce = 351,
        PTDoorFan = 20,
        PTDoor = 21,
        SM_NotPreText = 3342,
        SM_UnSubmit = 3343,
        SM_UnApprove = 3344,
        SM_Approve = 3345,
        GlassSN_NotSeq = 2296,
        SMO_NotPreText = 3438,
        SMO_UnSubmit = 3439,
        SMO_UnApprove = 3440,
        SMO_Approve = 3441,
        PTRepair = 3517,
        PTRepair_UnSubmit = 35,
        PTRepair_UnApprove = 32,
        PTRepair_Approve = 33,
        PTPutItem = 36
    }
}
