/*
 * Builds a configuration snapshot for each factory series found in the connector records and
 * stores it as XML text. GetConnectorTable walks the connector rows and calls
 * SaveFactorySeriesData for each pair of series IDs it keeps, holding structure series 5 back for
 * one call after the loop. SaveFactorySeriesData either loads the connector values (series 5) or
 * calls GetMaterialParmValues, which hands four tables back through the shared ReturnValue of the
 * execute args. The tables are packed into a DataSet, written as XML with its schema, and saved
 * through AddFactoryDataSeries.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.Contants;

//窗户报价图元处理类

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        internal void GetConnectorTable(DALExecuteArgs e)
        {
            /************************************************************
            * 功能：按连接件记录生成并保存门窗型号数据
            * 参数：(e:工厂对象和用户ID)
            ************************************************************/
            DataTable dttable = (DataTable)this.cis.GetConnectors(e);
            t_BigID defaultFactorySeriesID = default(t_BigID);
            // Convert.ToInt64 throws on a DBNull cell, which stops the whole run.
            for (int j = 0; j < dttable.Rows.Count; j++)
            {
                t_BigID FactorySeriesID = new t_BigID(Convert.ToInt64(dttable.Rows[j]["FactorySeriesID"]));
                t_BigID DoorStructSeriesID = new t_BigID(Convert.ToInt64(dttable.Rows[j]["DoorStructSeriesID"]));
                // Structure series 5 is saved once, for the first factory series met; series 3 is
                // skipped; any other row is saved at once. For example, rows (factory 10,
                // structure 5), (11, 2), (12, 5), (13, 3) save (2, 11) inside the loop and (5, 10)
                // after it, while 12 and 13 are never saved.
                if (DoorStructSeriesID.Value == 5)
                {
                    if (!defaultFactorySeriesID.Value.HasValue)
                        defaultFactorySeriesID = FactorySeriesID;
                }
                else if (DoorStructSeriesID.Value != 3)
                {
                    SaveFactorySeriesData(e, DoorStructSeriesID, FactorySeriesID);
                }
            }
            // Runs only if some row had structure series 5, so that series is written after all
            // the others.
            if (defaultFactorySeriesID.Value.HasValue)
                SaveFactorySeriesData(e, new t_BigID(5L), defaultFactorySeriesID);
        }

        /// <summary>
        /// 生成门窗型号数据集并保存
        /// </summary>
        internal void SaveFactorySeriesData(DALExecuteArgs e, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID)
        {
            DataTable DTConnector = null;
            // Series 5 needs only the connector values table; every other series needs the four
            // parameter tables.
            if (DoorStructSeriesID.Value == 5)
            {
                DTConnector = (DataTable)this.cis.GetConnectorValues(e);
                DTConnector.TableName = "DTConnector";
            }
            else
            {
                // Puts its result in e.ReturnValue instead of returning it, so it must run before
                // ReturnValue is read below.
                GetMaterialParmValues(e, DoorStructSeriesID, FactorySeriesID);  //材料参数值
            }
            DataTable DTMaterialValue = null, DTConstValue = null, DTFactorySeries = null, DTUnitConfig = null;
            if (DTConnector == null)
            {
                // Reads the single row built by GetMaterialParmValues; these column names must
                // match the ones it adds.
                DataTable dtresult = (DataTable)e.ReturnValue;
                DTMaterialValue = dtresult.Rows[0]["DTMaterialValue"] as DataTable;
                DTConstValue = dtresult.Rows[0]["DTConstValue"] as DataTable;
                DTFactorySeries = dtresult.Rows[0]["DTFactorySeries"] as DataTable;
                DTUnitConfig = dtresult.Rows[0]["DTUnitConfig"] as DataTable;
            }
            // The DataSet name and the table names become element names in the stored XML.
            DataSet fds = new DataSet("FactorySeriesData");
            if (DTConnector != null)
            {
                fds.Tables.Add(DTConnector);
            }
            else
            {
                fds.Tables.Add(DTMaterialValue);
                fds.Tables.Add(DTConstValue);
                fds.Tables.Add(DTFactorySeries);
                fds.Tables.Add(DTUnitConfig);
            }
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // WriteSchema embeds the table layout so that the stored text can be read back into
            // typed tables.
            fds.WriteXml(ms, System.Data.XmlWriteMode.WriteSchema);
            t_nText configTBText = new t_nText(System.Text.Encoding.UTF8.GetString(ms.ToArray()).ToString());
            this.cja.AddFactoryDataSeries(e, FactorySeriesID, configTBText, DoorStructSeriesID);  //增加门窗型号
        }

        /// <summary>
        /// 获取门窗型号参数数据集
        /// </summary>
        public void GetMaterialParmValues(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID)
        {
            // Fixed list of material parameter IDs sent to the query; its embedded line breaks are
            // part of the string as written.
            t_nDesc materialParms = new t_nDesc("1,2,3,4,5,6,7,8,9,10,11,12,13,35,36,37,38,39,40,41,42,67,68,69,70,76,79,80,81,82,43,44,45,46,47,48,209,210,\r\n14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,49,50,51,52,100,101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,117,118,119,120,121,206,216,226,227,\r\n53,54,55,56,57,58,59,88,89,228,229,60,61,62,63,66,64,236,232,276,277,278,279,280,281,282,283,284,285,287,288,301,302,303,304,305,306,307,308,309,310,311,321,313,314,315,316");
            DataTable dtreturn = new DataTable("MaterialParmValue");
            dtreturn.Columns.Add("DTMaterialValue", typeof(System.Data.DataTable));
            dtreturn.Columns.Add("DTConstValue", typeof(System.Data.DataTable));
            dtreturn.Columns.Add("DTFactorySeries", typeof(System.Data.DataTable));
            dtreturn.Columns.Add("DTUnitConfig", typeof(System.Data.DataTable));
            dtreturn.Columns.Add("DTConnector", typeof(System.Data.DataTable));
            DataTable dt = (DataTable)this.cis.GetMaterialParmValues(args, FactorySeriesID, materialParms);  //材料参数值
            dt.TableName = "DTMaterialValue";
            DataTable dtConst = (DataTable)this.cix.GetConstValue(args, FactorySeriesID, DoorStructSeriesID);//常数
            dtConst.TableName = "DTConstValue";
            DataTable dtrt = (DataTable)this.cja.GetFactorySeries(args, FactorySeriesID);                    //门窗型号
            dtrt.TableName = "DTFactorySeries";
            DataTable dtunitconfig = (DataTable)this.cja.GetUnitConfig(args, FactorySeriesID);              //单位设置
            dtunitconfig.TableName = "DTUnitConfig";
            // One row carries the tables as cell values, so a single object can travel back
            // through args.ReturnValue.
            DataRow drM = (DataRow)dtreturn.NewRow();
            drM["DTMaterialValue"] = dt;
            drM["DTConstValue"] = dtConst;
            drM["DTFactorySeries"] = dtrt;
            drM["DTUnitConfig"] = dtunitconfig;
            dtreturn.Rows.Add(drM);
            // Set last, after all four queries; the caller reads it right after this call.
            args.ReturnValue = dtreturn;
        }


    }
}
