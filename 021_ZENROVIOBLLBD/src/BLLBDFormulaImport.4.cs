/*
 * Imports one factory's door-structure series and its coded items into the local database, and
 * reports how source keys were mapped to local ones. The WP entry point stores the factory ID,
 * short name and nine source-to-local maps in instance fields. It imports the first series row,
 * then runs ImportInTrans inside a transaction. Finally it returns the same map objects in a
 * one-row DicReturn table, so entries added to them during the import reach the caller.
 * ImportBDNCode either reuses a matching local BDNCode row or inserts a new one with a generated
 * code, carries the row's accessories along, and records the key and code mappings, calling itself
 * to import a missing parent first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
  public partial class BLLBDFormulaImport : BLLObjectBase
  {
    /// <summary>
    /// Later steps read the factory ID, short name and maps from fields rather than parameters, so
    /// these are assigned first. A map whose value is not of the expected dictionary type leaves
    /// its field null because of the as cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BLLBDFormulaImport_WP(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryShortName, ref t_Table DTDicReturn, t_Table WPFactorySeries, t_Table WPFactorySeriesLevel, t_Table WPFactorySeriesBindDetail, t_Table WPFactorySeriesParmValue, t_Table WPFactorySeriesMaterial, t_Table WPFactorySeriesStruct, t_Table WPFactorySeriesStructDetail, t_Table WPFactorySeriesDefaultStruct, t_Table WPFactoryMaterialParmValue, t_Table WPFactorySeriesUnitConfig, t_Table WPFactorySeriesForbidUnit, t_Table WPFactorySeriesForbidCustomUnit, t_Table WPFactorySeriesSpecialUnit, t_Table WPFactoryGlassFormula, t_Table MMItemBase, t_Table ItemBDNCode, t_Table MMBOMDoorHeader, t_Table MMBOMDoorDetail, t_Table MMBOMDoorHeaderParm, t_Table MMBOMDoorSNFormula, t_Table MMBOMDoorParmValueLimit, t_Table WPFormula, t_Table WPFormulaSingleCondition, t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail, t_Table BDNCodeClass, t_Table MMBOMDoorParm, t_Table AllMMItemBase, t_Table AllBDNCode, t_Table BDAccessory4NCode, t_DTSmall UpdateTime, t_Table MMBOMDoorDetailFormu, t_Object DicBDNCode, t_Object DicWPFormula, t_Object DicMMBOMDoorParm, t_Object DicMMBOMDoorParm_Code, t_Object DicWPFormula_Code, t_Object DicBDNCode_Code, t_Object DicBDNCodeClassID, t_Object DicUOMID, t_Object DicUOMGroupID, t_Table MMItemCategory, t_Table WPFormulaParmConditon)
    {
      this.fv = FactoryID.Value.Value;
      this.fw = FactoryShortName.Value;
      this.fy = DicBDNCode.Value as Dictionary<long, long>;
      this.fz = DicWPFormula.Value as Dictionary<long, long>;
      this.ga = DicMMBOMDoorParm.Value as Dictionary<long, long>;
      this.gd = DicBDNCode_Code.Value as Dictionary<string, string>;
      this.gc = DicWPFormula_Code.Value as Dictionary<string, string>;
      this.gb = DicMMBOMDoorParm_Code.Value as Dictionary<string, string>;
      this.ge = DicBDNCodeClassID.Value as Dictionary<int, int>;
      this.gg = DicUOMGroupID.Value as Dictionary<long, long>;
      this.gf = DicUOMID.Value as Dictionary<long, long>;
      DataRow row = (DataRow) null;
      // Only the first series row is used; its DoorStructSeriesID is the source key handed to
      // ImportStructSeries with status 1.
      if (WPFactorySeries.Value.Rows.Count > 0)
        row = WPFactorySeries.Value.Rows[0];
      long num1 = Convert.ToInt64(row["DoorStructSeriesID"]);
      this.AlterField(row);
      t_BigID newSeriesID;
      this.ImportStructSeries(args, this.fw, new t_BigID(new long?(num1)), new t_Status(new byte?((byte) 1)), out newSeriesID);
      // ImportInTrans runs after the series import, inside the transaction that ExecInTransMethod
      // opens.
      DBHelper.ExecInTransDelegate pEFunc = new DBHelper.ExecInTransDelegate(this.ImportInTrans);
      this.ExecInTransMethod(args, pEFunc);
      // Each column holds a map object itself, not a copy of its entries. The row is accepted so
      // it leaves no pending Added state before AddReturnTable receives the table; for example,
      // dicBDNCodeClass carries the int-to-int class map held in ge.
      DataTable resultTable = new DataTable("DicReturn");
      resultTable.Columns.Add("dicBDNCode", typeof (object));
      resultTable.Columns.Add("dicWPFormula", typeof (object));
      resultTable.Columns.Add("dicMMBOMDoorParm", typeof (object));
      resultTable.Columns.Add("dicBDNCode_Code", typeof (object));
      resultTable.Columns.Add("dicWPFormula_Code", typeof (object));
      resultTable.Columns.Add("dicMMBOMDoorParm_Code", typeof (object));
      resultTable.Columns.Add("dicBDNCodeClass", typeof (object));
      resultTable.Columns.Add("dicUOMID", typeof (object));
      resultTable.Columns.Add("dicUOMGroupID", typeof (object));
      DataRow resultRow = resultTable.NewRow();
      resultRow["dicBDNCode"] = (object) this.fy;
      resultRow["dicWPFormula"] = (object) this.fz;
      resultRow["dicMMBOMDoorParm"] = (object) this.ga;
      resultRow["dicBDNCode_Code"] = (object) this.gd;
      resultRow["dicWPFormula_Code"] = (object) this.gc;
      resultRow["dicMMBOMDoorParm_Code"] = (object) this.gb;
      resultRow["dicBDNCodeClass"] = (object) this.ge;
      resultRow["dicUOMID"] = (object) this.gf;
      resultRow["dicUOMGroupID"] = (object) this.gg;
      resultTable.Rows.Add(resultRow);
      resultTable.AcceptChanges();
      this.AddReturnTable(args, resultTable);
    }

    /// <summary>
    /// Returns the local NCodeItemID for source row dr of class nCodeClassID, importing the row if
    /// needed. dv is filtered over local BDNCode rows and its filter is cleared on both return
    /// paths. DT is the source BDNCode table used to resolve parents, and DTAccessory, which may be
    /// null, holds the source accessories keyed by AccessoryBillID.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private long ImportBDNCode(DALExecuteArgs sg, Dictionary<long, long> dicItemBaseID, Dictionary<string, string> dicItemCode, DataView dv, System.Data.DataRow dr, long nCodeClassID, DataTable DT, DataTable DTAccessory)
    {
      // The source key, code and name are read before AlterField is applied to the row.
      long int64 = Convert.ToInt64(dr["NCodeItemID"]);
      string str1 = dr["NCode"].ToString().Trim();
      string str2 = dr["NCodeName"].ToString().Trim();
      this.AlterField(dr);
      string str3 = "((FactoryID = {0} and  OriginalKeyID ={1}) or NCodeName = '{2}') and NCodeClassID = {3}";
      // A local row matches if it was imported earlier from this factory with the same source key,
      // or has the same name, within the same class. Single quotes are doubled for the RowFilter
      // literal: factory 5, key 120, name Frame 'A', class 3 gives ((FactoryID = 5 and
      // OriginalKeyID =120) or NCodeName = 'Frame ''A''') and NCodeClassID = 3.
      string str4 = string.Format(str3, (object) this.fv, (object) int64, (object) str2.Replace("'", "''"), (object) nCodeClassID);
      dv.RowFilter = str4;
      if (dv.Count > 0)
      {
        // When several rows satisfy the filter, the first one wins.
        long num = Convert.ToInt64(dv[0]["NCodeItemID"]);
        List<string> arrayList = new List<string>();
        // NCode, NCodeItemID and ParentNCodeItemID are passed to UpdateData, so the local code, key
        // and parent of the reused row are kept while the other fields take the factory's values.
        arrayList.Add("NCode");
        arrayList.Add("NCodeItemID");
        arrayList.Add("ParentNCodeItemID");
        // The source factory and key are written onto dr, so the updated local row records its
        // origin and the key half of the filter finds it on the next import.
        dr["FactoryID"] = (object) this.fv;
        dr["OriginalKeyID"] = (object) int64;
        this.UpdateData(sg, dr, "BDNCode", "NCodeItemID", num, arrayList);
        if (DTAccessory != null)
        {
          DataRow[] dataRowArray = DTAccessory.Select("AccessoryBillID = " + (object) int64);
          if (dataRowArray.Length > 0)
          {
            foreach (DataRow dataRow in dataRowArray)
            {
              int int32 = Convert.ToInt32(dataRow["AccessoryBillType"]);
              // fu is searched for an accessory already on the local row with the same
              // AccessoryBillType. A match is updated in place and keeps its bill link; otherwise
              // the source accessory is re-pointed at the local row and inserted.
              DataRow[] dataRowArray1 = this.fu.Table.Select("AccessoryBillID = " + (object) num + " and AccessoryBillType = " + (object) int32);
              if (dataRowArray1.Length > 0)
              {
                long int64_1 = Convert.ToInt64(dataRowArray1[0]["AccessoryID"]);
                this.UpdateData(sg, dataRow, "BDAccessory", "AccessoryID", int64_1, new List<string>() { "AccessoryBillID" });
              }
              else
              {
                long newID;
                dataRow["AccessoryBillID"] = (object) num;
                this.InsertData(sg, dataRow, "BDAccessory", false, "AccessoryID", out newID);
              }
            }
          }
        }
        // The maps record source key to local key, and source code plus class to local code, so
        // later imports can translate references; an existing entry is overwritten.
        if (dicItemBaseID.ContainsKey(int64))
          dicItemBaseID[int64] = num;
        else
          dicItemBaseID.Add(int64, num);
        if (dicItemCode.ContainsKey(this.GetKeyString(str1, nCodeClassID)))
          dicItemCode[this.GetKeyString(str1, nCodeClassID)] = dv[0]["NCode"].ToString().Trim();
        else
          dicItemCode.Add(this.GetKeyString(str1, nCodeClassID), dv[0]["NCode"].ToString().Trim());
        dv.RowFilter = "";
        return num;
      }
      else
      {
        int CheckInt = 1;
        // With no local match, a new code is generated from the source code for this class using
        // fq and the code map, and fq's filter is reset right after.
        string str5 = this.CreateCode(this.fq, dicItemCode, "NCode", str1, "NCodeClassID", nCodeClassID.ToString(), out CheckInt);
        this.fq.RowFilter = "";
        // A parent that is null, blank or 0 means none, and the parent field is then left as it
        // is.
        if (dr["ParentNCodeItemID"] != System.DBNull.Value && dr["ParentNCodeItemID"].ToString().Trim() != "" && dr["ParentNCodeItemID"].ToString().Trim() != "0")
        {
          long int64_1 = Convert.ToInt64(dr["ParentNCodeItemID"]);
          long nCodeClassID1 = 0;
          // Despite its name, nCodeClassID1 holds the local parent ID. A parent already mapped in
          // fy is used directly.
          if (this.fy.ContainsKey(int64_1))
          {
            nCodeClassID1 = this.fy[int64_1];
          }
          else
          {
            // Otherwise the parent is imported first from the source table. The recursion always
            // passes fy, gd and fq, whatever maps this call received. A parent missing from DT
            // keeps its source ID.
            DataRow[] dataRowArray = DT.Select("NCodeItemID = " + (object) int64_1);
            if (dataRowArray.Length > 0)
            {
              DataRow dataRow = dataRowArray[0];
              // The parent's class goes through ge when mapped: source class 7 mapped to 12
              // imports it under class 12, while an unmapped class 7 stays 7.
              int num = this.ge.ContainsKey(Convert.ToInt32(dataRow["NCodeClassID"])) ? this.ge[Convert.ToInt32(dataRow["NCodeClassID"])] : Convert.ToInt32(dataRow["NCodeClassID"]);
              int nCodeClassID2 = num;
              nCodeClassID1 = this.ImportBDNCode(sg, this.fy, this.gd, this.fq, dataRow, (long) nCodeClassID2, DT, DTAccessory);
            }
            else
              nCodeClassID1 = int64_1;
          }
          dr["ParentNCodeItemID"] = (object) nCodeClassID1;
        }
        // The generated code, source factory and source key are set just before the insert, so a
        // later import can find the new row by the key filter.
        dr["NCode"] = (object) str5;
        dr["FactoryID"] = (object) this.fv;
        dr["OriginalKeyID"] = (object) int64;
        long newID;
        this.InsertData(sg, dr, "BDNCode", false, "NCodeItemID", out newID);
        if (DTAccessory != null)
        {
          // Because the row is new, each source accessory is inserted against newID without
          // checking for an existing one.
          DataRow[] dataRowArray = DTAccessory.Select("AccessoryBillID = " + (object) int64);
          if (dataRowArray.Length > 0)
          {
            foreach (DataRow dataRow in dataRowArray)
            {
              dataRow["AccessoryBillID"] = (object) newID;
              long newID1;
              this.InsertData(sg, dataRow, "BDAccessory", false, "AccessoryID", out newID1);
            }
          }
        }
        // This is the same mapping as in the reuse branch, but with the new ID and the generated
        // code.
        if (dicItemBaseID.ContainsKey(int64))
          dicItemBaseID[int64] = newID;
        else
          dicItemBaseID.Add(int64, newID);
        if (dicItemCode.ContainsKey(this.GetKeyString(str1, nCodeClassID)))
          dicItemCode[this.GetKeyString(str1, nCodeClassID)] = str5;
        else
          dicItemCode.Add(this.GetKeyString(str1, nCodeClassID), str5);
        dv.RowFilter = "";
        return newID;
      }
    }
  }
}
