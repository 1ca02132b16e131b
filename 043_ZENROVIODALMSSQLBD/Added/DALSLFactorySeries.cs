using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 型材系列的保存 over dbo.SLFactorySeries and dbo.SLSeriesParamValue (the tables the series page reads by 1102100/1102000).
    /// </summary>
    public class DALSLFactorySeries : ZENROVIO.IDALBD.IDALSLFactorySeries
    {
        /// <summary>铝设置参数-修改: the settings the page edits (the wood flags are frmWoodSetting's and stay).</summary>
        public void Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FixedYTType, t_Status FanYTType, t_Status PushMeterialType,
            t_Bool IsFixedConvert, t_Bool IsActivityConvert, t_Bool IsContainShaShanFrame, t_Bool IsContainShaShan, t_Qty GlassLayerDiffQty,
            t_Status LockShowType, t_Qty FrameWidth, t_Qty StickWidth)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parameters.Add(new TSDbParameter("FixedYTType", FixedYTType));
            parameters.Add(new TSDbParameter("FanYTType", FanYTType));
            parameters.Add(new TSDbParameter("PushMeterialType", PushMeterialType));
            parameters.Add(new TSDbParameter("IsFixedConvert", IsFixedConvert));
            parameters.Add(new TSDbParameter("IsActivityConvert", IsActivityConvert));
            parameters.Add(new TSDbParameter("IsContainShaShanFrame", IsContainShaShanFrame));
            parameters.Add(new TSDbParameter("IsContainShaShan", IsContainShaShan));
            parameters.Add(new TSDbParameter("GlassLayerDiffQty", GlassLayerDiffQty));
            parameters.Add(new TSDbParameter("LockShowType", LockShowType));
            parameters.Add(new TSDbParameter("FrameWidth", FrameWidth));
            parameters.Add(new TSDbParameter("StickWidth", StickWidth));
            string cmdText = @"
update	dbo.SLFactorySeries
set	FixedYTType = @FixedYTType, FanYTType = @FanYTType, PushMeterialType = @PushMeterialType,
	IsFixedConvert = @IsFixedConvert, IsActivityConvert = @IsActivityConvert,
	IsContainShaShanFrame = @IsContainShaShanFrame, IsContainShaShan = @IsContainShaShan,
	GlassLayerDiffQty = @GlassLayerDiffQty, LockShowType = @LockShowType, FrameWidth = @FrameWidth, StickWidth = @StickWidth
where	FactorySeriesID = @FactorySeriesID
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, cmdText, parameters, true);
        }

        /// <summary>系列参数值-修改: a parameter's value and picture.</summary>
        public void ParamValue_Update(DALExecuteArgs args, t_BigID SeriesParamValueID, t_nDesc ConstParameterValue, t_Image ParameterImage)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SeriesParamValueID", SeriesParamValueID));
            parameters.Add(new TSDbParameter("ConstParameterValue", ConstParameterValue));
            parameters.Add(new TSDbParameter("ParameterImage", ParameterImage));
            string cmdText = @"
update	dbo.SLSeriesParamValue
set	ConstParameterValue = @ConstParameterValue, ParameterImage = @ParameterImage
where	SeriesParamValueID = @SeriesParamValueID
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, cmdText, parameters, true);
        }
    }
}
