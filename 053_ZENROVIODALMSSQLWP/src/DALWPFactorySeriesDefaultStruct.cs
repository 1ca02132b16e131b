/*
 * Maps data-access calls for two groups of tables onto parameterised T-SQL run through DBHelper:
 * the default material chosen for each material structure within a factory series, and door-fan
 * material sets with their detail rows. Each method builds a TSDbParameterCollection from its
 * arguments, sets one SQL text and runs it as a single command with the caller's DALExecuteArgs.
 * The save methods run an if-exists update, else insert, script and copy the resulting key back
 * into their ID argument. The class keeps no fields, so calls share nothing but the database rows
 * they touch.
 */
namespace ZENROVIO.DALMSSQLWP
{
    #region Global using directives
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using ZENROVIO.DBWork;
    using CYSAREX.DWPUB.BLL;
    #endregion

    #region Types

    public class DALWPFactorySeriesDefaultStruct : ZENROVIO.IDALWP.IDALWPFactorySeriesDefaultStruct
    {
      /// <summary>
      /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
      /// stack frame; the same attribute is on every method here.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesDefaultStruct_Save(DALExecuteArgs args, ref t_BigID FactorySeriesDefaultStructID, t_BigID FactorySeriesMaterialID, t_BigID MaterialTypeID, t_BigID MaterialStructID, t_BigID FactorySeriesID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            // This is the only parameter built with the extra true flag, and it is the one whose
            // value is read back from pc after the script runs.
            pc.Add(new TSDbParameter("FactorySeriesDefaultStructID", FactorySeriesDefaultStructID, true));
            pc.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            pc.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            pc.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            pc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

			
			// The row is matched on the MaterialTypeID, MaterialStructID and FactorySeriesID
			// triple, not on the incoming ID. A triple that already has a row only gets its
			// FactorySeriesMaterialID replaced, and the update's assignment copies that row's
			// existing key into @FactorySeriesDefaultStructID. A new triple is inserted and the
			// key comes from scope_identity.
			sSQL = @"
if exists(select 1 from dbo.WPFactorySeriesDefaultStruct
    where MaterialTypeID = @MaterialTypeID and MaterialStructID = @MaterialStructID and FactorySeriesID = @FactorySeriesID)
begin
    update dbo.WPFactorySeriesDefaultStruct
    set FactorySeriesMaterialID = @FactorySeriesMaterialID,
		@FactorySeriesDefaultStructID = FactorySeriesDefaultStructID
    where MaterialTypeID = @MaterialTypeID and MaterialStructID = @MaterialStructID and FactorySeriesID = @FactorySeriesID
end
else
begin
    insert dbo.WPFactorySeriesDefaultStruct(FactorySeriesMaterialID, MaterialTypeID, MaterialStructID,  FactorySeriesID)
    values(@FactorySeriesMaterialID, @MaterialTypeID, @MaterialStructID, @FactorySeriesID)
    set @FactorySeriesDefaultStructID = scope_identity()
end
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
					// Whichever branch ran, the key the script left in the parameter is written
					// into the ref argument, so the caller gets the row's ID for both the insert
					// and the update case.
					FactorySeriesDefaultStructID.SetValueWithObject(pc["FactorySeriesDefaultStructID"].Value);
        }
        
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesDefaultStruct_Update(DALExecuteArgs args, t_BigID FactorySeriesDefaultStructID, t_BigID FactorySeriesMaterialID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("FactorySeriesDefaultStructID", FactorySeriesDefaultStructID));
            pc.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));

			
			// Only the material choice can change here; the three columns that identify the row
			// are left as they are. An ID that matches no row changes nothing and raises no error.
			sSQL = @"
update dbo.WPFactorySeriesDefaultStruct
    set FactorySeriesMaterialID = @FactorySeriesMaterialID
    --MaterialTypeID = @MaterialTypeID,
    --MaterialStructID = @MaterialStructID,
    --FactorySeriesID = @FactorySeriesID
where FactorySeriesDefaultStructID=@FactorySeriesDefaultStructID
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
        }
        
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesDefaultStruct_Delete(DALExecuteArgs args, t_BigID FactorySeriesDefaultStructID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("FactorySeriesDefaultStructID", FactorySeriesDefaultStructID));

			
			sSQL = @"
delete dbo.WPFactorySeriesDefaultStruct
where FactorySeriesDefaultStructID = @FactorySeriesDefaultStructID
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
        }
        
      /// <summary>
      /// Lists the structures of one material type together with any default that is set for the
      /// given series.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeriesDefaultStruct_Query(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MaterialTypeID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pc.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
			
			// The query starts from every WPMaterialStruct of @MaterialTypeID and left-joins the
			// defaults, so a structure with no saved default still appears, with null default and
			// material columns. isnull fills FactorySeriesID from the parameter in that case, so
			// every row carries the series being edited.
			sSQL = @"
select s.MaterialStructID, s.MaterialTypeID, s.BOMDoorStructType,
    f.FactorySeriesMaterialID, f.SeriesMaterialName, 
    d.FactorySeriesDefaultStructID, isnull(d.FactorySeriesID,@FactorySeriesID) as FactorySeriesID
from dbo.WPMaterialStruct s
left join dbo.WPFactorySeriesDefaultStruct d on
     d.MaterialStructID = s.MaterialStructID and d.FactorySeriesID = @FactorySeriesID
left join dbo.WPFactorySeriesMaterial f on
     f.FactorySeriesMaterialID = d.FactorySeriesMaterialID
where s.MaterialTypeID = @MaterialTypeID
";
			
						return DBHelper.ExecuteQueryUnCommitted(args, sSQL, pc);
        }
        
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorFanMaterialSet_Save(DALExecuteArgs args, ref t_BigID DoorFanMaterialSetID, t_BigID FactorySeriesID, t_Desc DoorFanMaterialSetName, t_Desc PullDoorType, t_DTSmall ChangeTime, t_BigDesc ParmValueStr, t_Status MaterialSetType, t_BigDesc UnitConnectCode, t_BigDesc UnitConnectDesc)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID, true));
            pc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pc.Add(new TSDbParameter("DoorFanMaterialSetName", DoorFanMaterialSetName));
            // The PullDoorType argument is bound to the FanOpenType parameter and column.
            pc.Add(new TSDbParameter("FanOpenType", PullDoorType));
            pc.Add(new TSDbParameter("ChangeTime", ChangeTime));
            pc.Add(new TSDbParameter("ParmValueStr", ParmValueStr));
            pc.Add(new TSDbParameter("MaterialSetType", MaterialSetType));
            pc.Add(new TSDbParameter("UnitConnectCode", UnitConnectCode));
            pc.Add(new TSDbParameter("UnitConnectDesc", UnitConnectDesc));

			
			// Unlike the default-structure save, this one is matched on the set's own ID. The
			// update leaves FactorySeriesID untouched, so a set's series is fixed by the insert.
			// An ID that is not in the table takes the insert path and gets a fresh identity.
			sSQL = @"
if exists (select 1 from dbo.WPDoorFanMaterialSet
where DoorFanMaterialSetID = @DoorFanMaterialSetID)
begin
 update dbo.WPDoorFanMaterialSet
 set DoorFanMaterialSetName=@DoorFanMaterialSetName,
     FanOpenType=@FanOpenType,
     ChangeTime=@ChangeTime,
     ParmValueStr=@ParmValueStr,
     MaterialSetType=@MaterialSetType,
     UnitConnectCode=@UnitConnectCode,
     UnitConnectDesc=@UnitConnectDesc
 where DoorFanMaterialSetID = @DoorFanMaterialSetID
end
else
begin
  insert dbo.WPDoorFanMaterialSet
(FactorySeriesID,DoorFanMaterialSetName,FanOpenType,ChangeTime,ParmValueStr,MaterialSetType,UnitConnectCode,UnitConnectDesc)
  values
(@FactorySeriesID,@DoorFanMaterialSetName,@FanOpenType,@ChangeTime,@ParmValueStr,@MaterialSetType,@UnitConnectCode,@UnitConnectDesc)
  set @DoorFanMaterialSetID= scope_identity()
end

";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
					// The key from the script, which is the existing ID or the new identity, is
					// written back into the ref argument.
					DoorFanMaterialSetID.SetValueWithObject(pc["DoorFanMaterialSetID"].Value);
        }
        
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorFanMaterialSetDetail_Save(DALExecuteArgs args, t_BigID DoorFanMaterialSetDetailID, t_BigID DoorFanMaterialSetID, t_BigID MaterialStructID, t_BigID FactorySeriesMaterialID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("DoorFanMaterialSetDetailID", DoorFanMaterialSetDetailID, true));
            pc.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID));
            pc.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            pc.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));

			
			// An existing detail ID has all three of its columns rewritten, including the set it
			// belongs to; any other ID inserts a new detail row.
			sSQL = @"
if exists (select 1 from dbo.WPDoorFanMaterialSetDetail
where DoorFanMaterialSetDetailID=@DoorFanMaterialSetDetailID)
begin
   update dbo.WPDoorFanMaterialSetDetail
   set DoorFanMaterialSetID=@DoorFanMaterialSetID , MaterialStructID=@MaterialStructID , FactorySeriesMaterialID=@FactorySeriesMaterialID
   where DoorFanMaterialSetDetailID=@DoorFanMaterialSetDetailID
end
else
begin 
   insert dbo.WPDoorFanMaterialSetDetail(DoorFanMaterialSetID,MaterialStructID,FactorySeriesMaterialID)
   values (@DoorFanMaterialSetID,@MaterialStructID,@FactorySeriesMaterialID)
   set @DoorFanMaterialSetDetailID= scope_identity()
end        
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
					// The new or existing key is written through SetValueWithObject on the object
					// that was passed in, because this parameter is not declared ref.
					DoorFanMaterialSetDetailID.SetValueWithObject(pc["DoorFanMaterialSetDetailID"].Value);
        }
        
      /// <summary>
      /// Despite its name, this method takes a set ID and deletes every detail row of that set in
      /// one statement, not a single detail.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorFanMaterialSetDetail_Delete(DALExecuteArgs args, t_BigID DoorFanMaterialSetID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID));

			
			sSQL = @"delete dbo.WPDoorFanMaterialSetDetail
where DoorFanMaterialSetID = @DoorFanMaterialSetID
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
        }
        
      /// <summary>
      /// Removes only the header row of the set. Its detail rows are removed by
      /// WPDoorFanMaterialSetDetail_Delete, which takes the same set ID.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorFanMaterialSet_Delete(DALExecuteArgs args, t_BigID DoorFanMaterialSetID)
		{
            string sSQL;
            TSDbParameterCollection pc = new TSDbParameterCollection();
            pc.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID));

			
			sSQL = @"delete dbo.WPDoorFanMaterialSet
where DoorFanMaterialSetID = @DoorFanMaterialSetID
";
			
					DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, pc, true);
        }
        
    }
    #endregion
 
}
