/*
 * Saves an invoice detail line and its linked records into history tables, and restores them from
 * there, by running T-SQL batches against SQL Server. The copy methods read a table's column names
 * from the system catalog through GetTableColumn. They leave out the key and link columns, supply
 * the new link values themselves, and copy with insert-select. Several of them return the new
 * row's key through an output parameter set from scope_identity(). Field values are saved as
 * FieldName/value rows under a ModifyBillHeaderID. The Resume methods turn those rows back into
 * insert or update statements, keep only names that appear in GetEmptyTable's schema, and render
 * each value with ToDBString. The copies must run as door info, then door, then district, because
 * each one takes the new key produced by the step before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
	/// <summary>
	/// Has no fields, so no state is carried between calls. Each method builds its own parameter
	/// collection and sends one batch through DBHelper.
	/// </summary>
	public class DALSMInvoiceDetailHistory: IDALSMInvoiceDetailHistory
	{
		public void Delete(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
declare @BOMHeaderID        t_BigID

select @BOMHeaderID = BOMHeaderID
from dbo.SMInvoiceDetailHistory
where InvoiceDetailID = @InvoiceDetailID

delete dbo.MMBOMHeaderParmValue
where BOMHeaderID = @BOMHeaderID

delete dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @BOMHeaderID

delete	dbo.SMInvoiceDetailHistory
where	InvoiceDetailID = @InvoiceDetailID

delete	dbo.SMInvoiceDetailSNHistory
where	InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Matches on the object name only, with no schema or type filter, so same-named objects in
		/// different schemas all add their columns to the result. There is no order by, so column
		/// order is whatever the catalog returns. An unknown name gives an empty table, which
		/// leaves the callers' column lists empty.
		/// </summary>
		public System.Data.DataTable GetTableColumn(DALExecuteArgs args, t_Desc TableName)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
select c.name
from dbo.sysobjects o
	inner join dbo.syscolumns c on
		c.id = o.id
where o.name =@TableName
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("TableName", TableName));

			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// The where 0=1 clause returns no rows but keeps the full column schema, so callers can
		/// test Columns.Contains and read each column's DataType. The table name is joined into the
		/// text itself, so it must be a plain table name; every caller in this class passes a fixed
		/// literal.
		/// </summary>
		public System.Data.DataTable GetEmptyTable(DALExecuteArgs args, t_Desc TableName)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = "\r\nselect *\r\nfrom " + TableName.Value + "\r\nwhere 0=1\r\n";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("TableName", TableName));

			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Runs as one batch. First it points the SMModifyBillHeader row at the new BOM header,
		/// then it adds one SMHistory_InvoiceDetail insert for each row of dtHistory, with both the
		/// name and the value inlined as quoted literals. Each row must have FieldName and
		/// FieldNameValue columns, or the indexer throws. An empty dtHistory still runs the update.
		/// </summary>
		public void InsertHistoryDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID NewBOMHeaderID, DataTable dtHistory, t_BigID ModifyBillHeaderID)
		{
			string sql;
			TSDbParameterCollection parameters;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("NewBOMHeaderID", NewBOMHeaderID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			sql = @"
                            update dbo.SMModifyBillHeader set BOMHeaderID = @NewBOMHeaderID where ModifyBillHeaderID = @ModifyBillHeaderID";
			foreach (DataRow row in dtHistory.Rows)
			{
				string FieldName = row["FieldName"].ToString();
				string FieldValue = row["FieldNameValue"].ToString();
				// The batch already starts with the update, so this test always passes here and
				// every insert starts on a new line.
				if (sql != "")
				{
					sql = sql + "\n";
				}
				// Doubling single quotes keeps a value inside its literal: O'Neil is written as
				// 'O''Neil'.
				sql = sql + @"Insert into dbo.SMHistory_InvoiceDetail(ModifyBillHeaderID,FieldName,HistoryFieldValue)
                            values(@ModifyBillHeaderID,'" + FieldName.Replace("'", "''") + @"','" + FieldValue.Replace("'", "''") + @"')";
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Works like InsertHistoryDetail but writes to the SN history table and has no leading
		/// update. Because of that, an empty dtHistory leaves the text empty, and the method
		/// returns without calling the database.
		/// </summary>
		public void InsertHistoryDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID, DataTable dtHistory, t_BigID ModifyBillHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			sql = "";
			foreach (DataRow row in dtHistory.Rows)
			{
				string FieldName = row["FieldName"].ToString();
				string FieldValue = row["FieldNameValue"].ToString();
				if (sql != "")
				{
					sql = sql + "\n";
				}
				sql = sql + @"Insert into dbo.SMHistory_InvoiceDetailSN(ModifyBillHeaderID,FieldName,HistoryFieldValue)
                            values(@ModifyBillHeaderID,'" + FieldName.Replace("'", "''") + @"','" + FieldValue.Replace("'", "''") + @"')";
			}
			if (sql == "")
			{
				return;
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Copies one MMBOMHeader row with every column except BOMHeaderID, so the copy gets its
		/// own key, which scope_identity() then reports. For example, catalog columns BOMHeaderID,
		/// Code and Qty give the list "Code,Qty", used in both the insert list and the select list.
		/// If no row has the given id, nothing is inserted, and the value read back does not name a
		/// new row.
		/// </summary>
		public void CopyBOMHeader(DALExecuteArgs args, t_BigID BOMHeaderID, out t_BigID NewBOMHeaderID)
		{
			string ColumnNames;
			TSDbParameterCollection parameters;
			string sql = "";
			// An out parameter must be assigned before it is read, and this default is also the
			// starting value of the output parameter built below.
			NewBOMHeaderID = default(t_BigID);
			DataTable dt = GetTableColumn(args, new t_Desc("MMBOMHeader"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "BOMHeaderID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("NewBOMHeaderID", NewBOMHeaderID, true));
			parameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

			sql = @"
insert dbo.MMBOMHeader(" + ColumnNames + @")
select " + ColumnNames + @"
from dbo.MMBOMHeader
where BOMHeaderID = @BOMHeaderID

set	@NewBOMHeaderID = scope_identity()
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
			// The output value is only filled in after the batch runs, so this read must come
			// after ExecuteNonQuery.
			NewBOMHeaderID.SetValueWithObject(((TSDbParameter) parameters["NewBOMHeaderID"]).Value);
		}

		/// <summary>
		/// Copies every parameter-value row of the old header under the new header id. It uses a
		/// fixed column list rather than the catalog, so a column added to the table later is not
		/// copied. Zero source rows is allowed and inserts nothing.
		/// </summary>
		public void CopyBOMParmValue(DALExecuteArgs args, t_BigID OldBOMHeaderID, t_BigID NewBOMHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"

insert dbo.MMBOMHeaderParmValue (BOMHeaderID,BOMDoorParmID,BOMDoorParmValue,EditorSeq,EditorWidth,CanBeEmpty,DoorParmDBType,ControlType)
                            select @NewBOMHeaderID,BOMDoorParmID,BOMDoorParmValue,EditorSeq,EditorWidth,CanBeEmpty,DoorParmDBType,ControlType
                            from dbo.MMBOMHeaderParmValue 
                            where BOMHeaderID= @OldBOMHeaderID";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("OldBOMHeaderID", OldBOMHeaderID));
			parameters.Add(new TSDbParameter("NewBOMHeaderID", NewBOMHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		public void CopyDetailCustomer(DALExecuteArgs args, t_BigID OldBOMHeaderID, t_BigID NewBOMHeaderID)
		{
			string ColumnNames;
			string sql;
			TSDbParameterCollection parameters;
			DataTable dt = GetTableColumn(args, new t_Desc("MMBOMDoorDetailCustomer"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "BOMCustomerAutoID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				bool d;
				if (name == "BOMHeaderID")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				if (d == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			sql = @"
insert dbo.MMBOMDoorDetailCustomer(" + ColumnNames + @",BOMHeaderID)
select " + ColumnNames + @",@NewBOMHeaderID
from dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @OldBOMHeaderID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("NewBOMHeaderID", NewBOMHeaderID));
			parameters.Add(new TSDbParameter("OldBOMHeaderID", OldBOMHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Copies one door row. The key is left for the database to assign and is read back through
		/// scope_identity(). Three link columns are replaced: the door-info id becomes the new
		/// copy's id, ModifyBillHeaderID tags the copy, and InvoiceDetailID is set to 0, which
		/// detaches it from the live detail. ResumeAllWPDoor later finds the copy by that tag and
		/// sets InvoiceDetailID back.
		/// </summary>
		public void CopySMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorID, t_BigID NewInvoiceDetailWPDoorInfoID, t_BigID ModifyBillHeaderID, out t_BigID NewInvoiceDetailWPDoorID)
		{
			string ColumnNames;
			string sql;
			TSDbParameterCollection parameters;
			NewInvoiceDetailWPDoorID = default(t_BigID);
			DataTable dt = GetTableColumn(args, new t_Desc("SMInvoiceDetailWPDoor"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "InvoiceDetailWPDoorID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				bool d;
				if (name == "InvoiceDetailWPDoorInfoID")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				if (d == true)
				{
					continue;
				}
				bool e;
				if (name == "ModifyBillHeaderID")
				{
					e = true;
				}
				else
				{
					e = false;
				}

				if (e == true)
				{
					continue;
				}
				bool f;
				if (name == "InvoiceDetailID")
				{
					f = true;
				}
				else
				{
					f = false;
				}

				if (f == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			sql = @"
insert dbo.SMInvoiceDetailWPDoor(" + ColumnNames + @",InvoiceDetailWPDoorInfoID,ModifyBillHeaderID,InvoiceDetailID)
select " + ColumnNames + @",@NewInvoiceDetailWPDoorInfoID,@ModifyBillHeaderID,0
from dbo.SMInvoiceDetailWPDoor
where InvoiceDetailWPDoorID = @InvoiceDetailWPDoorID

set	@NewInvoiceDetailWPDoorID = scope_identity()
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("NewInvoiceDetailWPDoorID", NewInvoiceDetailWPDoorID, true));
			parameters.Add(new TSDbParameter("InvoiceDetailWPDoorID", InvoiceDetailWPDoorID));
			parameters.Add(new TSDbParameter("NewInvoiceDetailWPDoorInfoID", NewInvoiceDetailWPDoorInfoID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
			NewInvoiceDetailWPDoorID.SetValueWithObject(((TSDbParameter) parameters["NewInvoiceDetailWPDoorID"]).Value);
		}

		/// <summary>
		/// Copies every district row of the old door under the new door id, using the id
		/// CopySMInvoiceDetailWPDoor returns. Each copy gets InvoiceDetailID 0 and the
		/// ModifyBillHeaderID tag, the same way the door copy does. The four left-out columns are
		/// the key, which is assigned again, and the three link columns supplied at the end in
		/// matching order.
		/// </summary>
		public void CopySMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorID, t_BigID NewInvoiceDetailWPDoorID, t_BigID ModifyBillHeaderID)
		{
			string ColumnNames;
			string sql;
			TSDbParameterCollection parameters;
			DataTable dt = GetTableColumn(args, new t_Desc("SMInvoiceDetailWPDistrict"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "InvoiceDetailWPDistrictID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				bool d;
				if (name == "InvoiceDetailWPDoorID")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				if (d == true)
				{
					continue;
				}
				bool e;
				if (name == "InvoiceDetailID")
				{
					e = true;
				}
				else
				{
					e = false;
				}

				if (e == true)
				{
					continue;
				}
				bool f;
				if (name == "ModifyBillHeaderID")
				{
					f = true;
				}
				else
				{
					f = false;
				}

				if (f == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailWPDoorID", InvoiceDetailWPDoorID));
			parameters.Add(new TSDbParameter("NewInvoiceDetailWPDoorID", NewInvoiceDetailWPDoorID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			sql = @"
insert dbo.SMInvoiceDetailWPDistrict(" + ColumnNames + @", InvoiceDetailWPDoorID, InvoiceDetailID, ModifyBillHeaderID)
select " + ColumnNames + @",@NewInvoiceDetailWPDoorID, 0, @ModifyBillHeaderID
from dbo.SMInvoiceDetailWPDistrict
where InvoiceDetailWPDoorID = @InvoiceDetailWPDoorID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Copies one door-info row and stores the source id in the copy's
		/// OldInvoiceDetailWPDoorInfoID, which links the copy back to its origin. ResumeAllWPDoor
		/// clears that link again. That column is left out of the generated list because it is
		/// supplied at the end. The new key comes back through scope_identity().
		/// </summary>
		public void CopySMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID OldInvoiceDetailWPDoorInfoID, out t_BigID NewInvoiceDetailWPDoorInfoID)
		{
			string ColumnNames;
			string sql;
			TSDbParameterCollection parameters;
			NewInvoiceDetailWPDoorInfoID = default(t_BigID);
			DataTable dt = GetTableColumn(args, new t_Desc("SMInvoiceDetailWPDoorInfo"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "InvoiceDetailWPDoorInfoID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				bool d;
				if (name == "OldInvoiceDetailWPDoorInfoID")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				if (d == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			sql = @"
insert dbo.SMInvoiceDetailWPDoorInfo(" + ColumnNames + @", OldInvoiceDetailWPDoorInfoID)
select " + ColumnNames + @",@OldInvoiceDetailWPDoorInfoID
from dbo.SMInvoiceDetailWPDoorInfo
where InvoiceDetailWPDoorInfoID = @OldInvoiceDetailWPDoorInfoID

set	@NewInvoiceDetailWPDoorInfoID = scope_identity()

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("OldInvoiceDetailWPDoorInfoID", OldInvoiceDetailWPDoorInfoID));
			parameters.Add(new TSDbParameter("NewInvoiceDetailWPDoorInfoID", NewInvoiceDetailWPDoorInfoID, true));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
			NewInvoiceDetailWPDoorInfoID.SetValueWithObject(((TSDbParameter) parameters["NewInvoiceDetailWPDoorInfoID"]).Value);
		}

		/// <summary>
		/// Builds one insert-select for each of the three file-name literals in ls. Each one copies
		/// the detail's accessory rows with that file name and bill type 0 into new rows owned by
		/// ModifyBillHeaderID with bill type 32. A name with no matching row adds nothing.
		/// ResumeWPDoorPicture reverses this with the same three names and the same two type
		/// values.
		/// </summary>
		public void CopyWPDoorPicture(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID)
		{
			List<string> ls;
			string sql;
			TSDbParameterCollection parameters;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			ls = new List<string>();
			ls.Add("10");
			ls.Add("11");
			ls.Add("12");
			sql = string.Empty;
			foreach (string item in ls)
			{
				sql = sql + string.Format(@"
insert	dbo.BDAccessory
(AccessoryBillID, AccessoryBillType, AccessoryDesc, AccessoryFileName, AccessoryFileSize, AccessoryContent, AccessoryData, AccessoryUploader, AccessoryUploadTime, AccessoryApprover, AccessoryApproveTime, AccessoryIsPicture)
select	@ModifyBillHeaderID, 32, AccessoryDesc, '{0}', AccessoryFileSize, AccessoryContent, AccessoryData, AccessoryUploader, AccessoryUploadTime, AccessoryApprover, AccessoryApproveTime, AccessoryIsPicture
from dbo.BDAccessory 
where	AccessoryBillID = @InvoiceDetailID and  AccessoryFileName = '{0}' and AccessoryBillType =0 
", item);
			}

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Deletes before it inserts, so the current header ends up with exactly the history
		/// header's rows and no duplicates. The history rows stay in place;
		/// DeleteHistoryBOMParmValue removes them as a separate call.
		/// </summary>
		public void ResumeBOMParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID, t_BigID CurrentBOMHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
delete dbo.MMBOMHeaderParmValue where BOMHeaderID = @CurrentBOMHeaderID

Insert dbo.MMBOMHeaderParmValue (BOMHeaderID, BOMDoorParmID,BOMDoorParmValue,EditorSeq,EditorWidth,CanBeEmpty,DoorParmDBType,ControlType)
select @CurrentBOMHeaderID, BOMDoorParmID,BOMDoorParmValue,EditorSeq,EditorWidth,CanBeEmpty,DoorParmDBType,ControlType
from dbo.MMBOMHeaderParmValue
where BOMHeaderID = @HistoryBOMHeaderID

--delete dbo.MMBOMHeaderParmValue where BOMHeaderID = @HistoryBOMHeaderID

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("HistoryBOMHeaderID", HistoryBOMHeaderID));
			parameters.Add(new TSDbParameter("CurrentBOMHeaderID", CurrentBOMHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Removes every parameter-value row of the given header, so it belongs after
		/// ResumeBOMParmValue has copied those rows across.
		/// </summary>
		public void DeleteHistoryBOMParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
delete dbo.MMBOMHeaderParmValue where BOMHeaderID = @HistoryBOMHeaderID

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("HistoryBOMHeaderID", HistoryBOMHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// The select * over a join returns the columns of both tables, so BOMDoorParmID appears
		/// twice in the result.
		/// </summary>
		public System.Data.DataTable GetHistoryParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
select *
from dbo.MMBOMHeaderParmValue v
    inner join dbo.MMBOMDoorParm p on
        p.BOMDoorParmID = v.BOMDoorParmID
where BOMHeaderID = @HistoryBOMHeaderID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("HistoryBOMHeaderID", HistoryBOMHeaderID));

			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Returns only the fields MMBOMHeaderParmColumnValue_Update takes as inputs
		/// (DoorParmDBType, ColumnName, BOMDoorParmValue), plus the parameter id and its code
		/// content.
		/// </summary>
		public System.Data.DataTable GetHistoryParmValueFew(DALExecuteArgs args, t_BigID HistoryBOMHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("HistoryBOMHeaderID", HistoryBOMHeaderID));

			sql = @"
select p.ParmCodeContent,v.BOMDoorParmID,v.DoorParmDBType,v.BOMDoorParmValue,p.ColumnName
from dbo.MMBOMHeaderParmValue v
    inner join dbo.MMBOMDoorParm p on
        p.BOMDoorParmID = v.BOMDoorParmID
where BOMHeaderID = @HistoryBOMHeaderID
";
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Works in two batches. The first adds the named column to MMBOMHeaderParmColumnValue if
		/// it is missing, with a type chosen by DoorParmDBType: 0 or 4 gives varchar(255), 1 gives
		/// t_Status, 2 gives t_ID and 3 gives t_Qty. It then selects the column to confirm that it
		/// exists. Any other type code adds nothing, so the check finds no row and the method
		/// stops. The second batch makes sure a row exists for the header, then writes the value
		/// into that column.
		/// </summary>
		public void MMBOMHeaderParmColumnValue_Update(DALExecuteArgs args,
				t_BigID BOMHeaderID,
				t_Status DoorParmDBType, 
				t_nDesc ColumnName, 
				t_nDesc BOMDoorParmValue)
		{
			TSDbParameterCollection parameters;
			string sql;
			string s2;
			int? parmDBType;

			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
			parameters.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
			parameters.Add(new TSDbParameter("ColumnName", ColumnName));
			parameters.Add(new TSDbParameter("BOMDoorParmValue", BOMDoorParmValue));

			sql = @"
    if not exists(
            select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
					s.name='MMBOMHeaderParmColumnValue'  and
					c.name =@ColumnName)
begin
            if @DoorParmDBType in ( 0,4)
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} varchar(255)
			end
			else if @DoorParmDBType = 1
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_Status
			end
			else if @DoorParmDBType = 2
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_ID
			end
			else if @DoorParmDBType = 3
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_Qty
			end
end

 select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
					s.name='MMBOMHeaderParmColumnValue'  and
					c.name =@ColumnName
";
			// A DDL statement cannot take a column name as a parameter, so the name is
			// bracket-quoted and placed into {0}. The template must contain no other braces, or
			// string.Format would fail.
			sql = string.Format(sql, QuoteIdentifier(ColumnName.Value));
			// No rows here means the column is still missing, for example when the type code is
			// not 0 to 4, and the update is skipped.
			if (((DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, parameters)).Rows.Count <= 0)
			{
				return;
			}

			// Creates the row by copying BOMHeaderID and InvoiceDetailID from SMInvoiceDetail. If
			// no detail line uses this header, nothing is inserted, and the update that follows
			// changes no row.
			s2 = @"
if not exists(
    select 1 from dbo.MMBOMHeaderParmColumnValue
    where BOMHeaderID = @BOMHeaderID
)
begin
            insert dbo.MMBOMHeaderParmColumnValue(BOMHeaderID,InvoiceDetailID)
			select BOMHeaderID,InvoiceDetailID
			from dbo.SMInvoiceDetail
			where BOMHeaderID = @BOMHeaderID
end
";
			// A null type code fails both tests and falls to the numeric branch.
			parmDBType = DoorParmDBType.Value;
			if (parmDBType == 0 || parmDBType == 4)
			{
				sql = s2 + @"	
					update MMBOMHeaderParmColumnValue
					set {0}='{1}'
					where BOMHeaderID =@BOMHeaderID
	
				";
				// Text types take the value as a literal with single quotes doubled. The template
				// has a {1} slot only in this branch.
				sql = string.Format(sql, QuoteIdentifier(ColumnName.Value), Convert.ToString(BOMDoorParmValue.Value).Replace("'", "''"));
			}
			else
			{
				// Numeric types pass the value as a parameter, and isnumeric filters it. With type
				// 3, "12.5" is stored after conversion to the column type, while "abc" or a null
				// value is stored as null.
				sql = s2 + @"	
					update MMBOMHeaderParmColumnValue
					set {0}= (case when @BOMDoorParmValue is not null and isnumeric(@BOMDoorParmValue)=1 then @BOMDoorParmValue else null end)
					where BOMHeaderID =@BOMHeaderID
				";
				sql = string.Format(sql, QuoteIdentifier(ColumnName.Value), BOMDoorParmValue.Value);
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Replaces the current header's customer rows with the history header's rows, then deletes
		/// the history rows as well, unlike ResumeBOMParmValue, which leaves them. The delete must
		/// come first so the copied rows are not removed with the old ones, and the history delete
		/// must come last. Columns are chosen the same way as in CopyDetailCustomer.
		/// </summary>
		public void ResumeDetailCustomer(DALExecuteArgs args, t_BigID HistoryBOMHeaderID, t_BigID CurrentBOMHeaderID)
		{
			string ColumnNames;
			string sql;
			TSDbParameterCollection parameters;
			DataTable dt = GetTableColumn(args, new t_Desc("MMBOMDoorDetailCustomer"));
			ColumnNames = "";
			foreach (DataRow dr in dt.Rows)
			{
				string name = dr["name"].ToString().TrimEnd();
				bool c;
				if (name == "BOMCustomerAutoID")
				{
					c = true;
				}
				else
				{
					c = false;
				}

				if (c == true)
				{
					continue;
				}
				bool d;
				if (name == "BOMHeaderID")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				if (d == true)
				{
					continue;
				}
				if (ColumnNames == "")
				{
					ColumnNames = ColumnNames + name;
				}
				else
				{
					ColumnNames = ColumnNames + "," + name;
				}
			}
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("CurrentBOMHeaderID", CurrentBOMHeaderID));
			parameters.Add(new TSDbParameter("HistoryBOMHeaderID", HistoryBOMHeaderID));

			sql = @"
delete dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @CurrentBOMHeaderID

insert dbo.MMBOMDoorDetailCustomer(" + ColumnNames + @",BOMHeaderID)
select " + ColumnNames + @",@CurrentBOMHeaderID
from dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @HistoryBOMHeaderID

delete dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @HistoryBOMHeaderID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Takes the modify bill id from the detail's CurrentModifyBillDetailID, then copies the
		/// five close-related columns back from the history row saved under that bill. The inner
		/// join means that when no history row matches, the detail is left as it is.
		/// </summary>
		public void ResumeDetailInfo(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			string sql;
			TSDbParameterCollection parameters;
			sql = @"
declare @ModifyBillHeaderID     t_BigID
declare @IsClosed               t_Bool
declare @CloseReason            t_nDesc
declare @ClosedBy               t_nUser
declare @ClosedTime             t_DTSmall
declare @CloseAdjustAmount      t_Amount

select @ModifyBillHeaderID = CurrentModifyBillDetailID
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

update p
set p.IsClosed = v.IsClosed,
    p.CloseReason = v.CloseReason,
    p.ClosedBy = v.ClosedBy,
    p.ClosedTime = v.ClosedTime,
    p.CloseAdjustAmount = v.CloseAdjustAmount
from dbo.SMInvoiceDetail p
    inner join dbo.SMInvoiceDetailHistory v on
        p.InvoiceDetailID = v.InvoiceDetailID and
        v.ModifyBillHeaderID = @ModifyBillHeaderID
where p.InvoiceDetailID = @InvoiceDetailID
        
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Deletes all current SN rows for the detail, then rebuilds one row from the name/value
		/// pairs in the HistoryFieldValue column. The key InvoiceDetailSNID and any name missing
		/// from the table's schema are skipped. For example, the pairs SerialNo = A1 and Qty = 2,
		/// on a string and a decimal column, give insert (SerialNo,Qty) values ('A1',2). Every pair
		/// goes into a single row.
		/// </summary>
		public void ResumeDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID, DataTable dtDetailSN)
		{
			string sql = "";
			DataTable dt = null;
			string ColumnString;
			string ValueString;
			TSDbParameterCollection parameters;
			sql = "delete dbo.SMInvoiceDetailSN where InvoiceDetailID = @InvoiceDetailID";
			dt = GetEmptyTable(args, new t_Desc("SMInvoiceDetailSN"));
			ColumnString = "";
			ValueString = "";
			foreach (DataRow row in dtDetailSN.Rows)
			{
				string FieldName = row["FieldName"].ToString();
				string FieldValue = row["HistoryFieldValue"].ToString();
				if (FieldName == "InvoiceDetailSNID")
				{
					continue;
				}
				if (!dt.Columns.Contains(FieldName))
				{
					continue;
				}
				if (ColumnString != "")
				{
					ColumnString = ColumnString + ",";
				}
				ColumnString = ColumnString + FieldName;
				if (ValueString != "")
				{
					ValueString = ValueString + ",";
				}
				ValueString = ValueString + ToDBString(FieldName, FieldValue, dt.Columns[FieldName].DataType);
			}
			sql = sql + "\n";
			// When no pair is usable, only the delete runs, and the SN history rows for the modify
			// bill are kept.
			if (ColumnString != "")
			{
				sql = sql + "\r\ninsert dbo.SMInvoiceDetailSN(" + ColumnString + @")
values (" + ValueString + @")

delete SMHistory_InvoiceDetailSN where ModifyBillHeaderID = @ModifyBillHeaderID
";
			}
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Districts are deleted before doors because they are found through a join to the door
		/// rows of this detail; deleting the doors first would leave those districts with nothing
		/// to join to. The door-info row is deleted directly by its own id.
		/// </summary>
		public void DeleleAllWPDoorByInvoice(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
delete df
from dbo.SMInvoiceDetailWPDoorInfo df
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID

delete df
from dbo.SMInvoiceDetailWPDistrict  df
	inner join dbo.SMInvoiceDetailWPDoor do on
    df.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where do.InvoiceDetailID = @InvoiceDetailID


delete dbo.SMInvoiceDetailWPDoor
where InvoiceDetailID = @InvoiceDetailID 
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Reattaches the door and district copies tagged with ModifyBillHeaderID to the detail and
		/// clears their tag. The door-info link is cleared first because its join depends on the
		/// doors still carrying the tag, which the second update sets to null. Since isnull maps a
		/// null tag to 0, passing 0 also matches every untagged row.
		/// </summary>
		public void ResumeAllWPDoor(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			GetTableColumn(args, new t_Desc("ModifyBillHeaderID"));
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			sql = @"

update  df
set OldInvoiceDetailWPDoorInfoID = null
from dbo.SMInvoiceDetailWPDoorInfo df
inner join dbo.SMInvoiceDetailWPDoor do on
    df.InvoiceDetailWPDoorInfoID = do.InvoiceDetailWPDoorInfoID
where isnull(do.ModifyBillHeaderID ,0)= @ModifyBillHeaderID

update dbo.SMInvoiceDetailWPDoor
set InvoiceDetailID = @InvoiceDetailID,
	ModifyBillHeaderID= null
where	isnull(ModifyBillHeaderID ,0)= @ModifyBillHeaderID

update dbo.SMInvoiceDetailWPDistrict
set InvoiceDetailID = @InvoiceDetailID,
	ModifyBillHeaderID= null
where	isnull(ModifyBillHeaderID ,0)= @ModifyBillHeaderID


";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// The delete must come before the update. If it came after, the rows just moved back to
		/// bill type 0 under the detail would match the delete and be removed.
		/// </summary>
		public void ResumeWPDoorPicture(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
delete	dbo.BDAccessory
where		AccessoryBillID = @InvoiceDetailID and  AccessoryFileName in( '10','11','12') and AccessoryBillType =0 

update dbo.BDAccessory
set AccessoryBillType=0, 
	AccessoryBillID= @InvoiceDetailID
where	AccessoryBillID = @ModifyBillHeaderID and AccessoryFileName in( '10','11','12') and AccessoryBillType =32 	

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		public void ResumeInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID, DataTable dtHistoryInvoiceDetail)
		{
			string sql = "";
			DataTable dt = null;
			string ColumnString;
			TSDbParameterCollection parameters;
			sql = "update SMInvoiceDetail set ";
			dt = GetEmptyTable(args, new t_Desc("SMInvoiceDetail"));
			ColumnString = "";
			foreach (DataRow row in dtHistoryInvoiceDetail.Rows)
			{
				string FieldName = row["FieldName"].ToString();
				string FieldValue = row["HistoryFieldValue"].ToString();
				if (FieldName == "InvoiceDetailID")
				{
					continue;
				}
				if (FieldName == "BOMHeaderID")
				{
					continue;
				}
				if (!dt.Columns.Contains(FieldName))
				{
					continue;
				}
				if (ColumnString != "")
				{
					ColumnString = ColumnString + ",";
				}
				ColumnString = ColumnString + FieldName + "=" + ToDBString(FieldName, FieldValue, dt.Columns[FieldName].DataType);
			}
			sql = sql + ColumnString;
			sql = sql + "\n";
			sql = sql + "where InvoiceDetailID = @InvoiceDetailID";
			sql = sql + "\r\n\r\ndelete SMHistory_InvoiceDetail where ModifyBillHeaderID = @ModifyBillHeaderID\r\n";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Returns rows whose FieldName and HistoryFieldValue columns have the shape
		/// ResumeInvoiceDetail reads.
		/// </summary>
		public System.Data.DataTable GetHistoryDetail(DALExecuteArgs args, t_BigID ModifyBillHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			sql = @"
select * from dbo.SMHistory_InvoiceDetail where ModifyBillHeaderID = @ModifyBillHeaderID
";
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// The inner join to MMItemBase means a detail whose ItemNCodeID has no item row returns an
		/// empty table.
		/// </summary>
		public System.Data.DataTable GetSourceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
select d.*, n.NCodeName as ItemNCodeName 
from dbo.SMInvoiceDetail d
    inner join dbo.MMItemBase n on
        n.NCodeItemID = d.ItemNCodeID 
where InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Returns the BOM header and door-info ids, which are the inputs CopyBOMHeader and
		/// CopySMInvoiceDetailWPDoorInfo take, along with the item name.
		/// </summary>
		public System.Data.DataTable GetSourceDetailFew(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			sql = @"
select d.BOMHeaderID,d.InvoiceDetailWPDoorInfoID, n.NCodeName as ItemNCodeName 
from dbo.SMInvoiceDetail d
    inner join dbo.MMItemBase n on
        n.NCodeItemID = d.ItemNCodeID 
where InvoiceDetailID = @InvoiceDetailID
";
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Returns every SN row of the detail with all its columns.
		/// </summary>
		public System.Data.DataTable GetSourceDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			sql = @"
select * from dbo.SMInvoiceDetailSN where InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Returns the saved SN name/value rows that ResumeDetailSN reads by FieldName and
		/// HistoryFieldValue.
		/// </summary>
		public System.Data.DataTable GetHistoryDetailSN(DALExecuteArgs args, t_BigID ModifyBillHeaderID)
		{
			TSDbParameterCollection parameters;
			string sql = "";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));

			sql = @"
select * from dbo.SMHistory_InvoiceDetailSN where ModifyBillHeaderID = @ModifyBillHeaderID
";
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, (string) sql, (TSDbParameterCollection) parameters);
		}

		/// <summary>
		/// Renders one saved history value as a SQL literal for the restore statements. Numeric and
		/// bool column types give the bare text when it parses as a decimal, "null" when the text
		/// is blank, and a quoted string otherwise. Every other type is quoted, except that a blank
		/// value on a non-string column gives null. Example:
		/// "12.50 " on a decimal column gives 12.50, and "" on an int column gives null.
		/// </summary>
		private string ToDBString(string fieldName, string value, Type valueType)
		{
			if (valueType == typeof(int) || valueType == typeof(long) || valueType == typeof(byte) || valueType == typeof(bool)
				|| valueType == typeof(decimal) || valueType == typeof(double) || valueType == typeof(float))
			{
				// TrimEnd with an empty array trims trailing white space only. Leading spaces are
				// kept, and the Float style below still accepts them.
				if (value.TrimEnd(new char[0]) != "")
				{
					decimal number;
					// NumberStyles.Float allows a sign, a decimal point and an exponent but no
					// thousands separator. So "1e3" is written bare, while "1,000" gets quoted. A
					// bool column holding "True" also fails this parse and is written as 'True'.
					if (decimal.TryParse(value.TrimEnd(new char[0]), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					{
						return value.TrimEnd(new char[0]);
					}
					return ("'" + value.TrimEnd(new char[0]).Replace("'", "''") + "'");
				}
				return "null";
			}
			// For a string column, a blank value stays an empty literal ''. For dates and other
			// non-numeric types, it becomes null.
			if (valueType != typeof(string) && value.TrimEnd(new char[0]) == "")
			{
				return "null";
			}
			return ("'" + value.TrimEnd(new char[0]).Replace("'", "''") + "'");
		}

		/// <summary>
		/// Wraps a name in brackets and doubles any closing bracket, so a]b becomes [a]]b]. That
		/// keeps the name inside one identifier when it is placed into ALTER or UPDATE text.
		/// </summary>
		private static string QuoteIdentifier(object name)
		{
			return "[" + Convert.ToString(name).Replace("]", "]]") + "]";
		}
	}

}
