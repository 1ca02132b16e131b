/*
 * Numeric codes in two explicitly numbered groups, 3544 to 3550 and 0 to 8; only names tell them
 * apart.
 */
namespace ZalveZa.WP.Adapter
{
    public enum MachiningTVType
    {
        PT_UnApprove = 3544,
        PT_Approve = 3545,
        PT_UnSubmit = 3546,
        MaterialNeedMachining = 3547,
        MaterialNotNeedMachining = 3548,
        MaterialNotOptimize = 3549,
        MaterialHadOptimize = 3550,
        /// <summary>
        /// This second group starts at 0, so PTM_All is the default value of the enum.
        /// </summary>
        PTM_All = 0,
        PTM_UnApprove = 1,
        PTM_Approve = 2,
        Material4Cut_All = 3,
        Material4Cut_UnCutted = 4,
        Material4Cut_Cutted = 5,
        Material4Produce_All = 6,
        Material4Produce_UnProduced = 7,
        Material4Produced_Produced = 8
    }
}
