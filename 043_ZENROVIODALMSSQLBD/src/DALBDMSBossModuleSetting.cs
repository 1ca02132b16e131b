/*
 * Stores, changes and removes rows of dbo.BDMSBossModuleSetting, each row holding a module
 * configuration header reference, an on/off flag, SMS formula text and fields and a send time.
 * Each method builds a parameterised SQL string and a TSDbParameterCollection, then runs it
 * through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert is the only method
 * that returns data: it reads back the identity the database generated for the new row.
 */
using System;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDMSBossModuleSetting:IDALBDMSBossModuleSetting
    {
        public void Insert(DALExecuteArgs args, out t_BigID ModuleSettingID, t_BigID ModuleConfgHeaderID, t_Bool IsTakeEffect, t_nText SMSFormulaText, t_nText SMSFormulaField, t_Desc SendTime, t_nUser ChangeBy, t_DTSmall ChangeTime)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            // The out parameter must be assigned before use, so it starts as a fresh default and
            // receives the generated key only after the command has run.
            ModuleSettingID = default(t_BigID);
            // The change time is always stamped with the current local time here, whatever value
            // the caller passed in.
            ChangeTime.Value = DateTime.Now;

            // The trailing select assigns scope_identity() to @ModuleSettingID, so the key
            // returned is the one created by this insert in this scope.
            sqlString = @"
insert dbo.BDMSBossModuleSetting 
(   ModuleConfgHeaderID, IsTakeEffect, SMSFormulaText, 
    SMSFormulaField,  SendTime, ChangedBy, ChangeTime   )
values
(   @ModuleConfgHeaderID, @IsTakeEffect, @SMSFormulaText, 
    @SMSFormulaField,  @SendTime, @ChangeBy, @ChangeTime   )
select @ModuleSettingID = scope_identity()

";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("ModuleSettingID", ModuleSettingID, true));
            parameters.Add(new TSDbParameter("ModuleConfgHeaderID", ModuleConfgHeaderID));
            parameters.Add(new TSDbParameter("IsTakeEffect", IsTakeEffect));
            parameters.Add(new TSDbParameter("SMSFormulaText", SMSFormulaText));
            parameters.Add(new TSDbParameter("SMSFormulaField", SMSFormulaField));
            parameters.Add(new TSDbParameter("SendTime", SendTime));
            // The changed-by column is filled from args.LoginName, not from the ChangeBy argument.
            parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameters, true);
            // The parameter is looked up by name from the collection after the call to copy the
            // generated identity into the caller's out value.
            ModuleSettingID.SetValueWithObject(((TSDbParameter)parameters["ModuleSettingID"]).Value);
        }

        /// <summary>
        /// Unlike Insert, this uses the caller's ChangeBy and ChangeTime values as given, and
        /// rewrites every column of the row matching ModuleSettingID; when no row matches, nothing
        /// changes.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ModuleSettingID, t_BigID ModuleConfgHeaderID, t_Bool IsTakeEffect, t_nText SMSFormulaText, t_nText SMSFormulaField, t_Desc SendTime, t_nUser ChangeBy, t_DTSmall ChangeTime)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            sqlString = @"
update dbo.BDMSBossModuleSetting 
set ModuleConfgHeaderID = @ModuleConfgHeaderID,
    IsTakeEffect = @IsTakeEffect,
    SMSFormulaText = @SMSFormulaText,
    SMSFormulaField =  @SMSFormulaField,
    SendTime = @SendTime,
    ChangeBy = @ChangeBy,
    ChangeTime = @ChangeTime
where ModuleSettingID = @ModuleSettingID

";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ModuleConfgHeaderID", ModuleConfgHeaderID));
            parameters.Add(new TSDbParameter("IsTakeEffect", IsTakeEffect));
            parameters.Add(new TSDbParameter("SMSFormulaText", SMSFormulaText));
            parameters.Add(new TSDbParameter("SMSFormulaField", SMSFormulaField));
            parameters.Add(new TSDbParameter("SendTime", SendTime));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("ChangeBy", ChangeBy));
            parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));
            parameters.Add(new TSDbParameter("ModuleSettingID", ModuleSettingID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameters, true);
        }

        /// <summary>
        /// Removes the row with the given ModuleSettingID; an ID with no row simply affects zero
        /// rows.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ModuleSettingID)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            sqlString = @"
Delete	dbo.BDMSBossModuleSetting
where	ModuleSettingID = @ModuleSettingID
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ModuleSettingID", ModuleSettingID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameters, true);
        }
    }
}
