using System.Collections.Generic;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗方案表
    /// 涉及门窗的功能由门窗模块来负责,不放在DW项目
    /// </summary>
    public interface IBLLWPWindowHeader
    {
        /// <summary>
        /// 生成子框、扇、联系梃、扣槽、子框扣槽 对应的通用计算公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DoorStructSeriesID"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="DoorSize"></param>
        /// <param name="BillSettingData"></param>
        /// <param name="DistrictInfo"></param>
        /// <param name="LapData"></param>
        /// <param name="FrameUnitData"></param>
        /// <param name="ParmData"></param>
        /// <param name="WPDoorInfo"></param>
        /// <param name="CurrentGlassIsBelongCombo"></param>
        /// <param name="dictWPParmDBType"></param>
        /// <param name="dictWPParmValue"></param>
        /// <param name="ParmInfo"></param>
        /// <param name="DictRefData"></param>
        /// <param name="DictReturnData"></param>
        /// <param name="DictCodeData"></param>
        void WPWindowHeader_GenCommonFormula(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID,
            t_nDesc DoorSize, t_Table BillSettingData, t_Table DistrictInfo, t_Table LapData,
            t_Table FrameUnitData, t_Table ParmData, t_Table WPDoorInfo, t_Bool CurrentGlassIsBelongCombo,
            Dictionary<string, int> dictWPParmDBType, Dictionary<string, string> dictWPParmValue,
            t_Table ParmInfo, ref Dictionary<string, object> DictRefData,
            out Dictionary<string, DataTable> DictReturnData, out Dictionary<string, object> DictCodeData);

        /// <summary>
        /// Validation results come back as the returned string, not through an exception.
        /// </summary>
        string WPWindowHeader_ValidateParm(DALExecuteArgs args, t_nText WindowParmInfo, t_Table BOMParm, t_Table ParmValue,
            t_Bool IsWPSplit, t_nDesc WPDoorName);
    }
}
