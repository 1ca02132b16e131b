/*
 * Stores and looks up records of how two materials of a factory series connect, and adds or
 * removes a picture row for a series, by running parameterized SQL text through DBHelper against
 * the dbo.WPFactorySeriesConnectInfo and dbo.WPFactorySeriesConnectPic tables. Both insert methods
 * follow the same steps: register a parameter for the new key, run an insert followed by
 * scope_identity(), then copy that parameter's value into the out argument. ExistsConnectInfo
 * filters on the same descriptive columns the connection insert writes, except ProduceDescription,
 * so a caller can look for an identical connection before adding one.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// The class has no fields, and each method builds its own parameter collection, so nothing
    /// carries over between calls.
    /// </summary>
    public class DALWPFactorySeriesConnectInfo : IDALWPFactorySeriesConnectInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertSeriesConnectInfo(DALExecuteArgs args, out t_BigID FactorySeriesConnectInfoID, t_BigID FactorySeriesID, t_BigID MainFactorySeriesMaterialID, t_BigID MainMaterialStructID, t_BigID SubFactorySeriesMaterialID, t_BigID SubMaterialStructID, t_Status ConnectType, t_Status ConnectPosition, t_Desc ConnectAngle, t_Status MainMaterialPosition, t_Status SubMaterialPosition, t_Status MainMaterialType, t_Status SubMaterialType, t_nDesc ProduceDescription)
        {
            // An out argument must be assigned before it is used. This default only gives the key
            // parameter a starting value, which is replaced after the insert runs.
            FactorySeriesConnectInfoID = default(t_BigID);
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
            // This is the only parameter created with true. The SQL assigns it from
            // scope_identity() and its value is read back once execution finishes.
            dbParameters.Add(new TSDbParameter("FactorySeriesConnectInfoID", FactorySeriesConnectInfoID, true));
            dbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParameters.Add(new TSDbParameter("MainFactorySeriesMaterialID", MainFactorySeriesMaterialID));
            dbParameters.Add(new TSDbParameter("MainMaterialStructID", MainMaterialStructID));
            dbParameters.Add(new TSDbParameter("SubFactorySeriesMaterialID", SubFactorySeriesMaterialID));
            dbParameters.Add(new TSDbParameter("SubMaterialStructID", SubMaterialStructID));
            dbParameters.Add(new TSDbParameter("ConnectType", ConnectType));
            dbParameters.Add(new TSDbParameter("ConnectPosition", ConnectPosition));
            dbParameters.Add(new TSDbParameter("ConnectAngle", ConnectAngle));
            dbParameters.Add(new TSDbParameter("ProduceDescription", ProduceDescription));
            // ChangedBy and ChangeTime come from the login name in args and the local clock, not
            // from caller arguments. Every insert therefore records who made it and when.
            dbParameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            dbParameters.Add(new TSDbParameter("ChangeTime", new t_DTSmall(DateTime.Now)));
            dbParameters.Add(new TSDbParameter("MainMaterialPosition", MainMaterialPosition));
            dbParameters.Add(new TSDbParameter("SubMaterialPosition", SubMaterialPosition));
            dbParameters.Add(new TSDbParameter("MainMaterialType", MainMaterialType));
            dbParameters.Add(new TSDbParameter("SubMaterialType", SubMaterialType));
            // Each @name in the text must match a name added above. In SQL Server,
            // scope_identity() returns the identity generated in this scope, so a trigger that
            // inserts into another table does not change the returned key.
            string commandText = "\r\ninsert dbo.WPFactorySeriesConnectInfo(\r\nFactorySeriesID, MainFactorySeriesMaterialID, MainMaterialStructID, \r\nSubFactorySeriesMaterialID, SubMaterialStructID, ConnectType, ConnectPosition, ConnectAngle,  ProduceDescription, ChangedBy, ChangeTime,\r\nMainMaterialPosition,SubMaterialPosition,MainMaterialType,SubMaterialType)\r\nvalues(\r\n@FactorySeriesID, @MainFactorySeriesMaterialID, @MainMaterialStructID, \r\n@SubFactorySeriesMaterialID, @SubMaterialStructID, @ConnectType, @ConnectPosition, @ConnectAngle, @ProduceDescription, @ChangedBy, @ChangeTime,\r\n@MainMaterialPosition,@SubMaterialPosition,@MainMaterialType,@SubMaterialType)\r\n\r\nset @FactorySeriesConnectInfoID = scope_identity()\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            // The parameter is looked up by name and cast to TSDbParameter. SetValueWithObject
            // then moves the database value into the out t_BigID.
            FactorySeriesConnectInfoID.SetValueWithObject(((TSDbParameter) dbParameters["FactorySeriesConnectInfoID"]).Value);
        }

        /// <summary>
        /// Returns a table of FactorySeriesConnectInfoID values for rows whose compared columns all
        /// equal the arguments. An empty table means no match. ProduceDescription, ChangedBy and
        /// ChangeTime are not compared, so two rows that differ only in those columns both match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable ExistsConnectInfo(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MainFactorySeriesMaterialID, t_BigID MainMaterialStructID, t_BigID SubFactorySeriesMaterialID, t_BigID SubMaterialStructID, t_Status ConnectType, t_Status ConnectPosition, t_Desc ConnectAngle, t_Status MainMaterialPosition, t_Status SubMaterialPosition, t_Status MainMaterialType, t_Status SubMaterialType)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParameters.Add(new TSDbParameter("MainFactorySeriesMaterialID", MainFactorySeriesMaterialID));
            dbParameters.Add(new TSDbParameter("MainMaterialStructID", MainMaterialStructID));
            dbParameters.Add(new TSDbParameter("SubFactorySeriesMaterialID", SubFactorySeriesMaterialID));
            dbParameters.Add(new TSDbParameter("SubMaterialStructID", SubMaterialStructID));
            dbParameters.Add(new TSDbParameter("ConnectType", ConnectType));
            dbParameters.Add(new TSDbParameter("ConnectPosition", ConnectPosition));
            dbParameters.Add(new TSDbParameter("ConnectAngle", ConnectAngle));
            dbParameters.Add(new TSDbParameter("MainMaterialPosition", MainMaterialPosition));
            dbParameters.Add(new TSDbParameter("SubMaterialPosition", SubMaterialPosition));
            dbParameters.Add(new TSDbParameter("MainMaterialType", MainMaterialType));
            dbParameters.Add(new TSDbParameter("SubMaterialType", SubMaterialType));
            // Each condition uses =, and under standard SQL null handling a NULL column never
            // equals a parameter. A row with NULL in any compared column is therefore never
            // returned.
            string commandText = "\r\nselect FactorySeriesConnectInfoID\r\nfrom dbo.WPFactorySeriesConnectInfo\r\nwhere FactorySeriesID = @FactorySeriesID and\r\n    MainFactorySeriesMaterialID = @MainFactorySeriesMaterialID and \r\n    MainMaterialStructID = @MainMaterialStructID and\r\n    SubFactorySeriesMaterialID = @SubFactorySeriesMaterialID and\r\n    SubMaterialStructID = @SubMaterialStructID and\r\n    ConnectType = @ConnectType and \r\n    ConnectPosition = @ConnectPosition and\r\n    ConnectAngle = @ConnectAngle and\r\n    MainMaterialPosition = @MainMaterialPosition and\r\n    SubMaterialPosition = @SubMaterialPosition and\r\n    MainMaterialType = @MainMaterialType and\r\n    SubMaterialType = @SubMaterialType\r\n    \r\n";
            return DBHelper.ExecuteQueryUnCommitted(args, commandText, dbParameters);
        }

        /// <summary>
        /// Saves the serialized window data and its image for a series. It uses the same output-key
        /// and scope_identity() steps as InsertSeriesConnectInfo, but writes no ChangedBy or
        /// ChangeTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesConnectPic_Insert(DALExecuteArgs args, out t_BigID FactorySeriesConnectPicID, t_BigID FactorySeriesID, t_Image WindowSerialize, t_Image WindowImage)
        {
            FactorySeriesConnectPicID = default(t_BigID);
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("FactorySeriesConnectPicID", FactorySeriesConnectPicID, true));
            dbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParameters.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            dbParameters.Add(new TSDbParameter("WindowImage", WindowImage));
            string commandText = "\r\ninsert dbo.WPFactorySeriesConnectPic(\r\nFactorySeriesID, WindowSerialize,WindowImage)\r\nvalues(\r\n@FactorySeriesID, @WindowSerialize,@WindowImage)\r\n\r\nset @FactorySeriesConnectPicID = scope_identity()\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
            FactorySeriesConnectPicID.SetValueWithObject(((TSDbParameter) dbParameters["FactorySeriesConnectPicID"]).Value);
        }

        /// <summary>
        /// Removes one picture row by its key. The key can come from the out value of
        /// WPFactorySeriesConnectPic_Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesConnectPic_Delete(DALExecuteArgs args, t_BigID FactorySeriesConnectPicID)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("FactorySeriesConnectPicID", FactorySeriesConnectPicID));
            // A delete that matches no row affects zero rows and raises no SQL error, so an
            // unknown key passes without notice.
            string commandText = "\r\ndelete dbo.WPFactorySeriesConnectPic\r\nwhere FactorySeriesConnectPicID = @FactorySeriesConnectPicID\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, dbParameters, true);
        }
    }
}
