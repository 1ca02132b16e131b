using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 型材系列的新增和保存 over dbo.SLFactorySeries and dbo.SLSeriesParamValue (the tables the series page reads by 1102100/1102000).
    /// </summary>
    public class DALSLFactorySeries : ZENROVIO.IDALBD.IDALSLFactorySeries
    {
        /// <summary>新增: a series under its parent (0 a factory at the top).</summary>
        public void Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID ParentFactorySeriesID, t_BigID DoorStructSeriesID)
        {
            FactorySeriesID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            parameters.Add(new TSDbParameter("ParentFactorySeriesID", ParentFactorySeriesID));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID, true));
            string cmdText = @"
insert	dbo.SLFactorySeries ( FactorySeriesName, ParentFactorySeriesID, DoorStructSeriesID )
values	( @FactorySeriesName, @ParentFactorySeriesID, @DoorStructSeriesID )
set	@FactorySeriesID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, cmdText, parameters, true);
            FactorySeriesID.SetValueWithObject(parameters["FactorySeriesID"].Value);
        }

        /// <summary>修改: what the caller sends, the rest kept (the series dialog sends the name and door structure series,
        /// the page's save the aluminium settings without the wood flags, which are frmWoodSetting's).</summary>
        public void Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status FixedYTType,
            t_Status FanYTType, t_Status PushMeterialType, t_Bool IsFixedConvert, t_Bool IsActivityConvert, t_Bool IsFrameContainWood,
            t_Bool IsFanContainWood, t_Bool IsYTContainWood, t_Bool IsShaShanContainWood, t_Bool IsContainShaShanFrame, t_Bool IsContainShaShan,
            t_Qty GlassLayerDiffQty, t_Status LockShowType, t_Qty FrameWidth, t_Qty StickWidth)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("FixedYTType", FixedYTType));
            parameters.Add(new TSDbParameter("FanYTType", FanYTType));
            parameters.Add(new TSDbParameter("PushMeterialType", PushMeterialType));
            parameters.Add(new TSDbParameter("IsFixedConvert", IsFixedConvert));
            parameters.Add(new TSDbParameter("IsActivityConvert", IsActivityConvert));
            parameters.Add(new TSDbParameter("IsFrameContainWood", IsFrameContainWood));
            parameters.Add(new TSDbParameter("IsFanContainWood", IsFanContainWood));
            parameters.Add(new TSDbParameter("IsYTContainWood", IsYTContainWood));
            parameters.Add(new TSDbParameter("IsShaShanContainWood", IsShaShanContainWood));
            parameters.Add(new TSDbParameter("IsContainShaShanFrame", IsContainShaShanFrame));
            parameters.Add(new TSDbParameter("IsContainShaShan", IsContainShaShan));
            parameters.Add(new TSDbParameter("GlassLayerDiffQty", GlassLayerDiffQty));
            parameters.Add(new TSDbParameter("LockShowType", LockShowType));
            parameters.Add(new TSDbParameter("FrameWidth", FrameWidth));
            parameters.Add(new TSDbParameter("StickWidth", StickWidth));
            string cmdText = @"
update	dbo.SLFactorySeries
set	FactorySeriesName = isnull(@FactorySeriesName, FactorySeriesName),
	DoorStructSeriesID = isnull(@DoorStructSeriesID, DoorStructSeriesID),
	FixedYTType = isnull(@FixedYTType, FixedYTType),
	FanYTType = isnull(@FanYTType, FanYTType),
	PushMeterialType = isnull(@PushMeterialType, PushMeterialType),
	IsFixedConvert = isnull(@IsFixedConvert, IsFixedConvert),
	IsActivityConvert = isnull(@IsActivityConvert, IsActivityConvert),
	IsFrameContainWood = isnull(@IsFrameContainWood, IsFrameContainWood),
	IsFanContainWood = isnull(@IsFanContainWood, IsFanContainWood),
	IsYTContainWood = isnull(@IsYTContainWood, IsYTContainWood),
	IsShaShanContainWood = isnull(@IsShaShanContainWood, IsShaShanContainWood),
	IsContainShaShanFrame = isnull(@IsContainShaShanFrame, IsContainShaShanFrame),
	IsContainShaShan = isnull(@IsContainShaShan, IsContainShaShan),
	GlassLayerDiffQty = isnull(@GlassLayerDiffQty, GlassLayerDiffQty),
	LockShowType = isnull(@LockShowType, LockShowType),
	FrameWidth = isnull(@FrameWidth, FrameWidth),
	StickWidth = isnull(@StickWidth, StickWidth)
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
