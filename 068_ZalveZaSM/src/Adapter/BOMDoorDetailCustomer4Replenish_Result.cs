/*
 * Fills in lookup filters and parameters for cell prompts on a result grid, and stamps a header ID
 * onto rows read from multi-row input. Two prompt handlers act on a cell's column data property
 * name. One writes a criteria string onto the prompt arguments, and the other writes NCodeClassID
 * and TreeType page parameters. Both handlers skip header cells, leave other columns untouched,
 * and pass any exception to DealWithError instead of rethrowing it. The multi-input override runs
 * the base logic first and then writes the query presentation's BOMHeaderID into every row of the
 * insert table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;

namespace ZalveZa.SM.Adapter
{
	public class BOMDoorDetailCustomer4Replenish_Result : AdapterResultGrid
	{
		public BOMDoorDetailCustomer4Replenish_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
		}
		/// <summary>
		/// Builds args.CriteriaCustomer for two columns. For BOMDoorStructNCodeName it uses a fixed
		/// NCodeClassID filter. For ChildItemNCodeID it uses an ItemType filter picked from the
		/// BOMDoorFormulaType page parameter, narrowed by the row's material series when one is
		/// set.
		/// </summary>
		private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs args)
		{
			 try
            {
                // A negative index means a header cell rather than a data cell, so nothing is set.
                if (args.ColumnIndex > -1 && args.RowIndex > -1)
                {
                    string SelfParmCriteriaPreFix = "";
                    long Lval = 0;

                    if ((string)grdMain.Columns[args.ColumnIndex].DataPropertyName == "BOMDoorStructNCodeName")
                    {
                        args.CriteriaCustomer = "NCodeClassID=1025";
                    }
                    else if ((string)grdMain.Columns[args.ColumnIndex].DataPropertyName == "ChildItemNCodeID")
                    {
                        // A DBNull series value counts as 0, which adds no series clause.
                        if (grdMain["MeterialSeriesNCodeID", args.RowIndex].Value != DBNull.Value)
                        {
                            Lval =  Convert.ToInt64(grdMain["MeterialSeriesNCodeID", args.RowIndex].Value);
                        }
                        else
                        {
                            Lval = 0;
                        }
                        SelfParmCriteriaPreFix = "";
                        // Only positive series IDs add a clause, so 0 or a negative value leaves
                        // the prefix empty.
                        if (Lval > 0)
                        {
                            SelfParmCriteriaPreFix = "MeterialSeriesNCodeID = " + Lval;
                        }
                        // Formula types "0", "1" and "2" map to ItemType 1, 2 and 3. For example,
                        // type "1" with series 42 gives "ItemType = 2 and MeterialSeriesNCodeID =
                        // 42". If the parameter is missing or has any other value,
                        // CriteriaCustomer is not assigned on this path.
                        if (this.PageParms.ContainsKey("BOMDoorFormulaType"))
                        {
                            string strBOMDoorFormulaType = this.PageParms["BOMDoorFormulaType"];
                            if (strBOMDoorFormulaType == "0")
                            {
                                args.CriteriaCustomer = "ItemType = 1" + (SelfParmCriteriaPreFix == "" ? "" : (" and " + SelfParmCriteriaPreFix));
                            }
                            else if (strBOMDoorFormulaType == "1")
                            {
                                args.CriteriaCustomer = "ItemType = 2" + (SelfParmCriteriaPreFix == "" ? "" : (" and " + SelfParmCriteriaPreFix));
                            }
                            else if (strBOMDoorFormulaType == "2")
                            {
                                args.CriteriaCustomer = "ItemType = 3" + (SelfParmCriteriaPreFix == "" ? "" : (" and " + SelfParmCriteriaPreFix));
                            }
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
		}

		/// <summary>
		/// Puts NCodeClassID and TreeType page parameters on the prompt for three columns.
		/// BOMDoorStructNCodeName gets class 1025 with tree type 2, Description gets 1019 with 5,
		/// and GTFittingValue gets 2062 with 5.
		/// </summary>
		private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs args)
		{
			 try
            {
                if (args.ColumnIndex > -1 && args.RowIndex > -1)
                {
                    if ((string)grdMain.Columns[args.ColumnIndex].DataPropertyName == "BOMDoorStructNCodeName")
                    {
                        // Each key is either overwritten or added, so afterwards the parameter
                        // holds exactly this column's value, whatever an earlier prompt left
                        // behind.
                        if (args.PageParms.ContainsKey("NCodeClassID"))
                        {
                            args.PageParms["NCodeClassID"] = "1025";
                        }
                        else
                        {
                            args.PageParms.Add("NCodeClassID", "1025");
                        }
                        if (args.PageParms.ContainsKey("TreeType"))
                        {
                            args.PageParms["TreeType"] = "2";
                        }
                        else
                        {
                            args.PageParms.Add("TreeType", "2");
                        }
                    }
                    else if ((string)grdMain.Columns[args.ColumnIndex].DataPropertyName == "Description")
                    {
                        if (args.PageParms.ContainsKey("NCodeClassID"))
                        {
                            args.PageParms["NCodeClassID"] = "1019";
                        }
                        else
                        {
                            args.PageParms.Add("NCodeClassID", "1019");
                        }
                        if (args.PageParms.ContainsKey("TreeType"))
                        {
                            args.PageParms["TreeType"] = "5";
                        }
                        else
                        {
                            args.PageParms.Add("TreeType", "5");
                        }
                    }
                    else if ((string)grdMain.Columns[args.ColumnIndex].DataPropertyName == "GTFittingValue")
                    {
                        if (args.PageParms.ContainsKey("NCodeClassID"))
                        {
                            args.PageParms["NCodeClassID"] = "2062";
                        }
                        else
                        {
                            args.PageParms.Add("NCodeClassID", "2062");
                        }
                        if (args.PageParms.ContainsKey("TreeType"))
                        {
                            args.PageParms["TreeType"] = "5";
                        }
                        else
                        {
                            args.PageParms.Add("TreeType", "5");
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
		}
		/// <summary>
		/// Assumes Presentation is a BOMDoorDetailCustomer4Replenish_Query; the cast throws if it
		/// is any other type.
		/// </summary>
		protected override void OnReadMultiInput(ReadMultiInputArgs args)
		{
			// The base call runs before the stamping, so the header ID is written onto the rows
			// the base logic has left in the insert table.
			base.OnReadMultiInput(args);
			string _InsertTableName = args.InsertTableName;
            if (args.DSMultiInput.Tables.Contains(_InsertTableName))
            {
                long _BOMHeaderID = ((ZalveZa.SM.Presentation.BOMDoorDetailCustomer4Replenish_Query)this.Presentation).BOMHeaderID;
                // A BOMHeaderID of 0 means no header is set, so the rows keep whatever BOMHeaderID
                // values they already have.
                if (_BOMHeaderID != 0)
                {
                    foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[_InsertTableName].Rows)
                    {
                        dr["BOMHeaderID"] = _BOMHeaderID;
                    }
                }
            }
		}
	}
}
