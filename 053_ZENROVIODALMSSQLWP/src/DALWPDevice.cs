/*
 * Reads and writes WPDevice rows on SQL Server: a duplicate check on the model and manufacturer
 * pair, an insert that returns the new identity, an update, a delete, and a check for whether
 * three machining setup tables still refer to a device. Each method builds a
 * TSDbParameterCollection, runs fixed T-SQL through DBHelper, and copies output parameter values
 * back into its ref arguments. The two checks only report results. The insert, update and delete
 * methods run without calling them. Creating an instance registers the assembly and the instance
 * with WorkProfile.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPDevice : ZENROVIO.IDALWP.IDALWPDevice
    {
        /// <summary>
        /// Returns true when no device other than WPDeviceID with this model and manufacturer pair
        /// exists, so the pair may be saved. On a match it returns false and fills
        /// WPDeviceFactoryName for the caller's message. The left join keeps the row even without a
        /// matching ERP_ConstConfig entry, so the name can then be null.
        /// </summary>
        public bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, ref t_Desc WPDeviceFactoryName)
        {
            TSDbParameterCollection para = null;
            string cmdText = null;
    
            
            // The null test on @WPDeviceID lets one query serve both cases. For an insert, pass a
            // null ID so every row with the pair counts. For an update, pass the row's own ID so
            // it is skipped. For example, device 7 saved with its own unchanged pair finds no
            // other row, and the method returns true.
            cmdText = 
@"
Select 1,C.ConstText as WPDeviceFactoryName from dbo.WPDevice wd
left join ERP_ConstConfig c on c.FieldName = 'WPDeviceFactory' and wd.WPDeviceFactory = c.ConstValue
where	wd.WPDeviceModel=@WPDeviceModel and 
		wd.WPDeviceFactory=@WPDeviceFactory and
		(@WPDeviceID is null or wd.WPDeviceID<>@WPDeviceID)

";
            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("WPDeviceID", WPDeviceID));
            para.Add(new TSDbParameter("WPDeviceModel", WPDeviceModel));
            para.Add(new TSDbParameter("WPDeviceFactory", WPDeviceFactory));
            DataTable dt = (DataTable)ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, cmdText, para);
            if (dt.Rows.Count > 0)
            {
                // If several other rows share the pair, only the first row's name is returned.
                WPDeviceFactoryName.SetValueWithObject(dt.Rows[0]["WPDeviceFactoryName"]);
            }
            return dt.Rows.Count == 0;
        }
        public void WPDevice_Insert(DALExecuteArgs args, ref t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType)
        {
            TSDbParameterCollection para = null;
            string cmdText = null;
            

            para = new TSDbParameterCollection();
            // The third argument marks this parameter as one whose value is read back after the
            // batch runs, since the batch assigns it from scope_identity.
            para.Add(new TSDbParameter("WPDeviceID", WPDeviceID, true));
            para.Add(new TSDbParameter("WPDeviceModel", WPDeviceModel));
            para.Add(new TSDbParameter("WPDeviceFactory", WPDeviceFactory));
            para.Add(new TSDbParameter("WPDeviceType", WPDeviceType));

            // scope_identity returns the identity created in this scope, so an identity inserted
            // by a trigger into another table does not replace it.
            cmdText = 
@"
insert	dbo.WPDevice
(	WPDeviceModel, WPDeviceFactory, WPDeviceType )
values(	@WPDeviceModel, @WPDeviceFactory, @WPDeviceType )

set	@WPDeviceID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para);
            WPDeviceID.SetValueWithObject((para["WPDeviceID"]).Value);
            return;
        }
        public void WPDevice_Update(DALExecuteArgs args, t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType)
        {
            TSDbParameterCollection para = null;
            string cmdText = null;
            

            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("WPDeviceID", WPDeviceID));
            para.Add(new TSDbParameter("WPDeviceModel", WPDeviceModel));
            para.Add(new TSDbParameter("WPDeviceFactory", WPDeviceFactory));
            para.Add(new TSDbParameter("WPDeviceType", WPDeviceType));

            // An ID that matches no row updates nothing, and the statement raises no error.
            cmdText = 
@"
update	dbo.WPDevice
set	WPDeviceModel = @WPDeviceModel,
	WPDeviceFactory = @WPDeviceFactory,
	WPDeviceType = @WPDeviceType
where	WPDeviceID = @WPDeviceID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para);
            return;
        }
        public void WPDevice_Delete(DALExecuteArgs args, t_ID WPDeviceID)
        {
            TSDbParameterCollection para = null;
            string cmdText = null;
            

            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("WPDeviceID", WPDeviceID));

            // The delete does not check whether other tables refer to the device; WPDevice_InUse
            // reports that separately.
            cmdText = 
@"
delete	dbo.WPDevice
where	WPDeviceID = @WPDeviceID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para);
            return;
        }
        public void WPDevice_InUse(DALExecuteArgs args, t_ID WPDeviceID, ref t_Bool InUse, ref t_Desc UsePlace)
        {
            TSDbParameterCollection para = null;
            string cmdText = null;
            
            // Null ref values are set to zero and empty before they are bound as output
            // parameters.
            InUse.IsNullToZero();
            UsePlace.IsNullToEmpty();

            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("WPDeviceID", WPDeviceID));
            para.Add(new TSDbParameter("InUse", InUse, true));
            para.Add(new TSDbParameter("UsePlace", UsePlace, true));

            // The tables are tested in this order and the first match wins. A device used in
            // several places reports only the first place's fixed label. If no table refers to it,
            // nothing in the batch assigns the outputs.
            cmdText = 
@"
if  exists (select 1 from dbo.WPFactorySeriesConnectInfo where WPDeviceID = @WPDeviceID)
begin
    set @InUse = 1
    set @UsePlace = '机加工拼接点设置'
end
else if exists (select 1 from dbo.WPFactorySeriesDrainPCode where WPDeviceID = @WPDeviceID)
begin
    set @InUse = 1
    set @UsePlace = '机加工排水孔加工码设置'
end
else if exists (select 1 from dbo.WPFactorySeriesLockConfig where WPDeviceID = @WPDeviceID)
begin
    set @InUse = 1
    set @UsePlace = '机加工锁孔加工设置'
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para);
            InUse.SetValueWithObject((para["InUse"]).Value);
            UsePlace.SetValueWithObject((para["UsePlace"]).Value);
            return;
        }


        /// <summary>
        /// Each new instance registers this assembly name and itself under its full class name with
        /// WorkProfile.
        /// </summary>
        public DALWPDevice()
        {
            WorkProfile.InsertAssambly("ZENROVIO.DALMSSQLWP");
            WorkProfile.InsertClass("ZENROVIO.DALMSSQLWP.DALWPDevice", this);
        }
    }
}
