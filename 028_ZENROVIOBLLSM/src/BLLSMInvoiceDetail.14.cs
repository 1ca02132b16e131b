/*
 * Takes the first row of a door/window data table and saves it, with the door rows and drawing
 * images nested in that row, under one invoice detail. Each column is converted into a typed
 * wrapper, and missing or blank values leave the wrapper at its default. All values go to
 * mSMInvoiceDetail.SMInvoiceDetailWPDoorInfo_Save, which sets the ref info ID. That ID is then
 * passed to InvokeDeleteAllWpDoor and, for records not marked as split, to
 * SaveSMInvoiceDetailWPDoor along with the row's nested Door and District tables. Up to four
 * picture columns are then saved as plane records.
 */
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using System.Runtime.CompilerServices;
using System;
namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceDetail:BLLObjectBase, IBLLSMInvoiceDetail
	{
		/// <summary>
		/// InvoiceDetailWPDoorInfoID is passed by ref into the save call, and the value it holds
		/// afterwards keys every later step. If the table is null or has no rows, the method
		/// returns at once: nothing is saved and the ref ID is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, ref t_BigID InvoiceDetailWPDoorInfoID, t_Table DTWPDoorInfo)
		{
			//保存门窗数据信息
			if (DTWPDoorInfo.Value == null || DTWPDoorInfo.Value.Rows.Count <= 0)
			{
				return;
			}
			// Only the first row is read, and any further rows are ignored.
			DataRow dr = DTWPDoorInfo.Value.Rows[0];
			// These columns are read without a Columns.Contains check, so the table must have each
			// of them, or the DataRow indexer throws ArgumentException.
			t_BigID DoorStructSeriesID = new t_BigID(dr["DoorStructSeriesID"]);
			//系列代码
			t_nDesc WindowHeaderName = new t_nDesc(dr["WindowHeaderName"]);
			//表头名称
			t_Image WindowSerialize = new t_Image(dr["WindowSerialize"]);
			//门窗序列化数据
			t_Status FixedCount = new t_Status(dr["FixedCount"]);
			//固定扇扇数
			t_Status ActivityCount = new t_Status(dr["ActivityCount"]);
			//活动扇扇数
			t_nDesc WindowMoreInfo = new t_nDesc(dr["WindowMoreInfo"]);
			//门窗附加信息
			t_Bool IsWPDoubleGlass = new t_Bool(new byte?(Convert.ToByte(dr["IsWPDoubleGlass"] == DBNull.Value ? 0 : dr["IsWPDoubleGlass"])));
			//使用双层玻璃
			t_nDesc WPColorNCodeName = new t_nDesc(dr["WPColorNCodeName"].ToString());
			//窗用颜色代码
			t_nDesc WPOuterColorNCodeName = new t_nDesc(dr["WPOuterColorNCodeName"].ToString());
			//窗外部用颜色代码
			t_nDesc WPInnerColorNCodeName = new t_nDesc(dr["WPInnerColorNCodeName"].ToString());
			//窗内部用颜色代码
			t_Bool IsWPDoubleColor = new t_Bool(new byte?(Convert.ToByte(dr["IsWPDoubleColor"] == DBNull.Value ? 0 : dr["IsWPDoubleColor"])));
			//使用双层颜色
			t_BigID WPGlassNCodeID = new t_BigID(dr["WPGlassNCodeID"]);
			//窗用玻璃代号ID
			t_BigID WPOuterGlassNCodeID = new t_BigID(dr["WPOuterGlassNCodeID"]);
			//窗外部用玻璃代号ID
			t_BigID WPInnerGlassNCodeID = new t_BigID(dr["WPInnerGlassNCodeID"]);
			//窗内部用玻璃代号ID
			t_Status GlassInstallType = new t_Status(dr["GlassInstallType"]);
			//玻璃安装类型
			GlassInstallType.IsNullToZero();
			// DBNull.ToString() returns "", so this check leaves the wrapper unset for null cells.
			// Non-numeric text such as "abc" still reaches Convert and throws FormatException.
			t_Bool IsLockRate = new t_Bool();
			if (dr["IsLockRate"].ToString() != "")
			{
				IsLockRate.SetValueWithObject(Convert.ToByte(dr["IsLockRate"]));
			}
			t_Status ComboSizeType = new t_Status();
			if (dr["ComboSizeType"].ToString() != "")
			{
				ComboSizeType.SetValueWithObject(Convert.ToByte(dr["ComboSizeType"]));
			}
			t_Qty Width = new t_Qty();
			if (dr["ComboInnerWidth"].ToString() != "")
			{
				Width.SetValueWithObject(Convert.ToDecimal(dr["ComboInnerWidth"]));
			}
			t_Qty Height = new t_Qty();
			if (dr["ComboInnerHeight"].ToString() != "")
			{
				Height.SetValueWithObject(Convert.ToDecimal(dr["ComboInnerHeight"]));
			}
			t_Qty OuterWidth = new t_Qty();
			if (dr["ComboOuterWidth"].ToString() != "")
			{
				OuterWidth.SetValueWithObject(Convert.ToDecimal(dr["ComboOuterWidth"]));
			}
			t_Qty OuterHeight = new t_Qty();
			if (dr["ComboOuterHeight"].ToString() != "")
			{
				OuterHeight.SetValueWithObject(Convert.ToDecimal(dr["ComboOuterHeight"]));
			}
			t_BigID ItemNCodeID = new t_BigID();
			if (dr["ItemNCodeID"].ToString() != "")
			{
				ItemNCodeID.SetValueWithObject(Convert.ToInt64(dr["ItemNCodeID"]));
			}
			t_ID UOMID = new t_ID();
			if (dr["UOMID"].ToString() != "")
			{
				UOMID.SetValueWithObject(Convert.ToInt32(dr["UOMID"]));
			}
			// BOMHeaderID is declared here but only filled further down, after InvoiceQty and next
			// to BOMDoorHeaderID.
			t_BigID BOMHeaderID = new t_BigID();
			t_Qty InvoiceQty = new t_Qty();
			if (dr["InvoiceQty"].ToString() != "")
			{
				InvoiceQty.SetValueWithObject(Convert.ToDecimal(dr["InvoiceQty"]));
			}
			t_BigID BOMDoorHeaderID = new t_BigID();
			if (dr["BOMHeaderID"].ToString() != "")
			{
				BOMHeaderID.SetValueWithObject(Convert.ToInt64(dr["BOMHeaderID"]));
			}
			if (dr["BOMDoorHeaderID"].ToString() != "")
			{
				BOMDoorHeaderID.SetValueWithObject(Convert.ToInt64(dr["BOMDoorHeaderID"]));
			}
			t_BigID DoorParmGroupHeaderID = new t_BigID();
			if (dr["DoorParmGroupHeaderID"].ToString() != "")
			{
				DoorParmGroupHeaderID.SetValueWithObject(Convert.ToInt64(dr["DoorParmGroupHeaderID"]));
			}
			t_ID SalesUOMID = new t_ID();
			if (dr["SalesUOMID"].ToString() != "")
			{
				SalesUOMID.SetValueWithObject(Convert.ToInt32(dr["SalesUOMID"]));
			}
			t_ID SndUOMID = new t_ID();
			if (dr["SndUOMID"].ToString() != "")
			{
				SndUOMID.SetValueWithObject(Convert.ToInt32(dr["SndUOMID"]));
			}
			t_Float SndUOMRate = new t_Float();
			if (dr["SndUOMRate"].ToString() != "")
			{
				SndUOMRate.SetValueWithObject(Convert.ToDecimal(dr["SndUOMRate"]));
			}
			t_Qty SndInvoiceQty = new t_Qty();
			if (dr["SndInvoiceQty"].ToString() != "")
			{
				SndInvoiceQty.SetValueWithObject(Convert.ToDecimal(dr["SndInvoiceQty"]));
			}
			t_Qty CommonQty = new t_Qty();
			if (dr["CommonQty"].ToString() != "")
			{
				CommonQty.SetValueWithObject(Convert.ToDecimal(dr["CommonQty"]));
			}
			// A DBNull description becomes "", and surrounding spaces are trimmed off.
			t_nDesc Description = new t_nDesc(dr["Description"].ToString().Trim());
			t_Qty ItemAttrib1 = new t_Qty();
			if (dr["ItemAttrib1"].ToString() != "")
			{
				ItemAttrib1.SetValueWithObject(Convert.ToDecimal(dr["ItemAttrib1"]));
			}
			t_Qty ItemAttrib2 = new t_Qty();
			if (dr["ItemAttrib2"].ToString() != "")
			{
				ItemAttrib2.SetValueWithObject(Convert.ToDecimal(dr["ItemAttrib2"]));
			}
			t_Qty ItemAttrib3 = new t_Qty();
			if (dr["ItemAttrib3"].ToString() != "")
			{
				ItemAttrib3.SetValueWithObject(Convert.ToDecimal(dr["ItemAttrib3"]));
			}
			t_nDesc ItemAttrib4 = new t_nDesc();
			// The text attributes are trimmed before the test, so a cell holding only spaces, such
			// as "   ", leaves the attribute unset instead of storing blanks.
			if (dr["ItemAttrib4"].ToString().Trim() != "")
			{
				ItemAttrib4.SetValueWithObject(dr["ItemAttrib4"].ToString().Trim());
			}
			t_nDesc ItemAttrib5 = new t_nDesc();
			if (dr["ItemAttrib5"].ToString().Trim() != "")
			{
				ItemAttrib5.SetValueWithObject(dr["ItemAttrib5"].ToString().Trim());
			}
			t_nDesc ItemAttrib6 = new t_nDesc();
			if (dr["ItemAttrib6"].ToString().Trim() != "")
			{
				ItemAttrib6.SetValueWithObject(dr["ItemAttrib6"].ToString().Trim());
			}
			// IsWPSplit starts at 0, unlike the other flags, so a blank cell counts as not split
			// and the door rows and images below are still saved.
			t_Bool IsWPSplit = new t_Bool(new byte?(0));
			if (dr["IsWPSplit"].ToString() != "")
			{
				IsWPSplit.SetValueWithObject(Convert.ToByte(dr["IsWPSplit"]));
			}
			t_nDesc GlassDescription = new t_nDesc(dr["GlassDescription"].ToString().Trim());
			// These three cells are handed to the wrapper constructors as they are, with no blank
			// check.
			t_ID GlassSpaceWidth = new t_ID(dr["GlassSpaceWidth"]);
			t_BigID FittingItemNCodeID = new t_BigID(dr["FittingItemNCodeID"]);
			t_nText WindowParmInfo = new t_nText(dr["WindowParmInfo"]);
			t_nText DoorData = new t_nText();
			// DoorData, DoorInfoJson and MaterialClassTypeInfo are optional columns. If a column
			// is absent, its wrapper keeps its default value.
			if (DTWPDoorInfo.Value != null && DTWPDoorInfo.Value.Rows.Count > 0 && DTWPDoorInfo.Value.Columns.Contains("DoorData"))
			{
				// DoorData is set through Value with ToString, so a DBNull cell is stored as "".
				// The other optional columns pass the raw cell to SetValueWithObject.
				DoorData.Value = DTWPDoorInfo.Value.Rows[0]["DoorData"].ToString();
			}
			t_nText DoorInfoJson = new t_nText();
			if (DTWPDoorInfo.Value != null && DTWPDoorInfo.Value.Rows.Count > 0 && DTWPDoorInfo.Value.Columns.Contains("DoorInfoJson"))
			{
				DoorInfoJson.SetValueWithObject(DTWPDoorInfo.Value.Rows[0]["DoorInfoJson"]);
			}
			t_Formula MaterialClassTypeInfo = new t_Formula();
			if (DTWPDoorInfo.Value != null && DTWPDoorInfo.Value.Rows.Count > 0 && DTWPDoorInfo.Value.Columns.Contains("MaterialClassTypeInfo"))
			{
				MaterialClassTypeInfo.SetValueWithObject(DTWPDoorInfo.Value.Rows[0]["MaterialClassTypeInfo"]);
			}
			t_Status DoorInstallType = new t_Status();
			if (DTWPDoorInfo.Value.Columns.Contains("DoorInstallType"))
			{
				byte installType = 0;
				// A DBNull, non-numeric or out-of-range value makes TryParse fail and leaves
				// installType at 0. For example, "7" gives 7, while "300" or "-1" gives 0.
				string DoorInstallType1 = dr["DoorInstallType"]==DBNull.Value?"":dr["DoorInstallType"].ToString();
				byte.TryParse(DoorInstallType1, out installType);
				DoorInstallType.Value = installType;
			}
			t_Bool UseImport = new t_Bool();
			if (DTWPDoorInfo.Value.Columns.Contains("UseImport"))
			{
				// The cell is turned into text by joining it with "". A boolean true gives "True"
				// and so 1. Anything else, including DBNull, false, "1" or a lowercase "true",
				// gives 0.
				UseImport.Value = (byte)(DTWPDoorInfo.Value.Rows[0]["UseImport"]+""=="True" ? 1 : 0);
			}
			t_Image ImportTopView = new t_Image();
			if (DTWPDoorInfo.Value.Columns.Contains("ImportTopView"))
			{
				// When the column exists, the empty wrapper is replaced by one built from the
				// cell, DBNull included.
				ImportTopView = new t_Image(DTWPDoorInfo.Value.Rows[0]["ImportTopView"]);
			}
			t_Image TopViewSerialize = new t_Image();
			if (DTWPDoorInfo.Value.Columns.Contains("TopViewSerialize"))
			{
				TopViewSerialize = new t_Image(DTWPDoorInfo.Value.Rows[0]["TopViewSerialize"]);
			}
			//所有保存参数打包
			mSMInvoiceDetail.SMInvoiceDetailWPDoorInfo_Save(args, ref InvoiceDetailWPDoorInfoID, DoorStructSeriesID, WindowHeaderName, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, IsWPDoubleColor, WPInnerColorNCodeName, WPOuterColorNCodeName, WPColorNCodeName, IsWPDoubleGlass, WPInnerGlassNCodeID, WPOuterGlassNCodeID, WPGlassNCodeID, GlassInstallType, ComboSizeType, OuterWidth, OuterHeight, Width, Height, ItemNCodeID, UOMID, SndUOMID, SndUOMRate, InvoiceQty, SndInvoiceQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, IsLockRate, SalesUOMID, CommonQty, Description, BOMHeaderID, BOMDoorHeaderID, DoorParmGroupHeaderID, IsWPSplit, GlassDescription, GlassSpaceWidth, FittingItemNCodeID, WindowParmInfo, MaterialClassTypeInfo, DoorInfoJson, DoorData, DoorInstallType, UseImport, ImportTopView, TopViewSerialize);
			// This must follow the save call, because the info ID it receives is the one the save
			// just set through ref. It also runs before the door rows below are written.
			InvokeDeleteAllWpDoor(mSMInvoiceDetail, args, InvoiceDetailWPDoorInfoID);
			// Split records stop here, so no door, district or drawing data is written for them.
			if (IsWPSplit.Value == 0)
			{
				//保存上代码参数
				DataTable doorTable = dr["Door"] as DataTable;
				// The "as" casts give null when a cell does not hold a DataTable, and that null is
				// wrapped and passed on. Both columns must exist, or the indexer throws.
				DataTable districtTable = dr["District"] as DataTable;
				SaveSMInvoiceDetailWPDoor(args, InvoiceDetailID, InvoiceDetailWPDoorInfoID, new t_Table(doorTable), new t_Table(districtTable));
				//保存图纸信息
				if (dr.Table.Columns.Contains("GlassImage"))
				{
					// GlassImage is an optional column, and only the first row of its nested table
					// is used.
					DataTable glassImage = dr["GlassImage"] as DataTable;
					if (glassImage != null && glassImage.Rows.Count > 0)
					{
						DataRow imageRow = glassImage.Rows[0];
						// Each picture is saved against the invoice detail ID, not the info ID.
						// Each one uses a fixed code from "10" to "13" and the ID 0, so the four
						// pictures stay apart.
						mSMInvoiceDetail.SMInvoiceDetailPlane_Save(args, InvoiceDetailID, new t_nText(imageRow["WindowPic"].ToString()), new t_nDesc("10"), new t_ID(0));
						mSMInvoiceDetail.SMInvoiceDetailPlane_Save(args, InvoiceDetailID, new t_nText(imageRow["WindowLockPic"].ToString()), new t_nDesc("11"), new t_ID(0));
						mSMInvoiceDetail.SMInvoiceDetailPlane_Save(args, InvoiceDetailID, new t_nText(imageRow["WindowVerticalViewPic"].ToString()), new t_nDesc("12"), new t_ID(0));
						// WindowAgainstImage is saved only when the nested image table has that
						// column, so older image tables without it still save the other three
						// pictures.
						if (imageRow.Table.Columns.Contains("WindowAgainstImage"))
						{
							mSMInvoiceDetail.SMInvoiceDetailPlane_Save(args, InvoiceDetailID, new t_nText(imageRow["WindowAgainstImage"].ToString()), new t_nDesc("13"), new t_ID(0));
						}
					}
				}
			}
		}
	}
}
