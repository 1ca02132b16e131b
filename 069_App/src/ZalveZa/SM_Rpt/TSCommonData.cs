/*
 * Static helpers that prepare report data: they fetch rows through WSSynCaller queries and stored
 * executions, and fill image, caption and area columns in the caller's tables. InitChineseName
 * builds display captions for a business object's columns and keeps them in three static
 * dictionaries. Those dictionaries are filled on first use and then reused for the rest of the
 * process. Images pass through one encoding chain: GIF bytes, Base64, UTF-8, raw Deflate, Base64
 * again. Other methods reorder label rows into column-major order, turn window parameter strings
 * into fan size rows, and total district areas per invoice detail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Report;
using DwpContants = CYSAREX.Data.Contants;
using ZalveZa.SM_Rpt.Function;

namespace ZalveZa.SM_Rpt
{
	public class TSCommonData
	{
		/// <summary>
		/// Cache of finished DataSetType objects keyed by business object ID; once an ID is stored,
		/// later calls for it return the cached object without querying again.
		/// </summary>
		private static Dictionary<int, DataSetType> dicDataSetType;
		/// <summary>
		/// Global FieldName-to-FieldCaption map, loaded once from query 19000 with an empty filter
		/// and used as a fallback when the business object's own field list has no entry for a
		/// column.
		/// </summary>
		private static Dictionary<string, string> dictColName;
		/// <summary>
		/// ColumnName-to-BOMParmName map from SMCommonFunction.BOMDoorParm, loaded once; the first
		/// row wins when a column name repeats. Its captions take priority over every other source
		/// when a new field is created.
		/// </summary>
		private static Dictionary<string, string> dictParmColName;

		/// <summary>
		/// Fills dataSetType with one FieldType per column of dtMutiSelected and gives each a
		/// caption. A cache hit for iBizObjID replaces dataSetType with the cached object, even
		/// when the caller passed one in. On a miss, the method fills the passed or new object and
		/// stores it under that ID.
		/// </summary>
		public static void InitChineseName( int iBizObjID, DataTable dtMutiSelected, ref DataSetType dataSetType )
		{
			if( dicDataSetType == null )
				dicDataSetType = new Dictionary<int, DataSetType>();

			if( dictColName == null )
			{
				dictColName = new Dictionary<string, string>();
				// Passing an empty string means GetOneChineseName sends an empty filter to query
				// 19000.
				DataView dvOld = GetOneChineseName( "" );
				foreach( DataRowView item in dvOld )
				{
					dictColName.Add( item["FieldName"].ToString().TrimEnd(), item["FieldCaption"].ToString().TrimEnd() );
				}
			}

			#region 增加列名，中文对应
			if( dictParmColName == null )
			{
				dictParmColName = new Dictionary<string, string>();
				DataView dvOld = (DataView)SMCommonFunction.BOMDoorParm();
				foreach( DataRowView item in dvOld )
				{
					string colName = item["ColumnName"].ToString().TrimEnd();
					if( dictParmColName.ContainsKey( colName ) )
					{
						continue;
					}
					dictParmColName.Add( colName, item["BOMParmName"].ToString() );
				}
			}
			#endregion

			if( dataSetType == null )
			{
				dataSetType = new DataSetType();
			}

			#region 获取专用BDS的中文
			// This check comes after the global maps are loaded, so those maps exist even on a
			// cache hit.
			if( dicDataSetType.ContainsKey( iBizObjID ) )
			{
				dataSetType = dicDataSetType[iBizObjID];
				return;
			}
			#endregion

			#region 获取列名的oldColumn对于中文
			// Per-call map for this business object: HeaderText is used when it is not blank,
			// otherwise FieldCaption. The first row for a FieldName wins.
			Dictionary<string, string> currentCol = new Dictionary<string, string>();
			DataView dvField = GetBizObjFields( iBizObjID.ToString() );
			foreach( DataRowView item in dvField )
			{
				string headerText = item["HeaderText"].ToString().TrimEnd();
				string caption = headerText == "" ? item["FieldCaption"].ToString().TrimEnd() : headerText;
				string fieldName = item["FieldName"].ToString().TrimEnd();
				if( currentCol.ContainsKey( fieldName ) )
				{
					continue;
				}
				currentCol.Add( fieldName, caption );
			}

			// Fills gaps from the global caption map only, so an object-specific caption is never
			// overwritten.
			foreach( DataColumn dataColumn in dtMutiSelected.Columns )
			{
				if( !currentCol.ContainsKey( dataColumn.ColumnName ) && dictColName.ContainsKey( dataColumn.ColumnName ) )
				{
					currentCol.Add( dataColumn.ColumnName, dictColName[dataColumn.ColumnName] );
				}
			}
			#endregion

			foreach( DataColumn dataColumn in dtMutiSelected.Columns )
			{
				// A field already in dataSetType keeps its FieldType and only gets its caption
				// refreshed. This refresh uses only the object and global maps, not the parameter
				// map.
				FieldType existField = dataSetType.Fields.GetByName( dataColumn.ColumnName );
				if( existField != null )
				{
					if( currentCol.ContainsKey( dataColumn.ColumnName ) )
					{
						existField.ChineseName = currentCol[dataColumn.ColumnName];
					}
					continue;
				}

				// Caption order: parameter map, then object/global map, then the fixed names in
				// GetDataColumnName, then the "_图" rule, then the raw column name.
				string currentColName = "";
				if( dictParmColName.ContainsKey( dataColumn.ColumnName ) )
				{
					currentColName = dictParmColName[dataColumn.ColumnName];
				}
				else if( currentCol.ContainsKey( dataColumn.ColumnName ) )
				{
					currentColName = currentCol[dataColumn.ColumnName];
				}
				else if( GetDataColumnName( dataColumn.ColumnName ) != "" )
				{
					currentColName = GetDataColumnName( dataColumn.ColumnName );
				}
				else if( dataColumn.ColumnName.StartsWith( "DoorParm_" ) && dataColumn.ColumnName.EndsWith( "_图" ) )
				{
					string currentEngName = dataColumn.ColumnName.Replace( "_图", "" );
					FieldType engField = dataSetType.Fields.GetByName( currentEngName );
					if( engField == null )
					{
						currentColName = dataColumn.ColumnName;
					}
					else
					{
						currentColName = engField.ChineseName + "_图";
					}
				}
				else
				{
					currentColName = dataColumn.ColumnName;
				}

				// Only a blank caption stored in one of the maps can lead here, and such a column
				// gets no FieldType at all.
				if( currentColName == "" )
				{
					continue;
				}

				FieldType fieldType = new FieldType( dataColumn, currentColName );
				dataSetType.Fields.Add( fieldType );
			}

			// A cache hit returns early, so this Remove only matters if the cache gained the ID
			// some other way before this point.
			if( dicDataSetType.ContainsKey( iBizObjID ) )
				dicDataSetType.Remove( iBizObjID );
			dicDataSetType.Add( iBizObjID, dataSetType );
		}

		#region 根据外来键查找对应的表中的字段的中文
		/// <summary>
		/// Runs query 19600 filtered by "BizObjID =" plus the given ID. The object must be a string
		/// or the cast throws. ParseDBReturn runs before the view is returned.
		/// </summary>
		private static DataView GetBizObjFields( object e )
		{
			int num = 0;
			DwpContants.enDataProxyError enDataProxyError = DwpContants.enDataProxyError.None;
			string message = "";
			DataView dataView = WSSynCaller.GetOnePage( false, 19600, "BizObjID =" + (string)e, ref num, ref enDataProxyError, ref message );
			WinFunction.ParseDBReturn( num, enDataProxyError, message );
			return dataView;
		}

		/// <summary>
		/// Runs query 19000 with the string passed as the filter text and returns the result view.
		/// </summary>
		private static DataView GetOneChineseName( object e )
		{
			int num = 0;
			DwpContants.enDataProxyError enDataProxyError = DwpContants.enDataProxyError.None;
			string message = "";
			DataView dataView = WSSynCaller.GetOnePage( false, 19000, (string)e, ref num, ref enDataProxyError, ref message );
			WinFunction.ParseDBReturn( num, enDataProxyError, message );
			return dataView;
		}
		/// <summary>
		/// Fixed captions for two column names that the looked-up maps may not cover. Any other
		/// name gives an empty string, which the caller reads as "not found".
		/// </summary>
		private static string GetDataColumnName( object e )
		{
			if( "GlassStyleDescription".Equals( e ) )
			{
				return "玻璃款式备注";
			}
			else if( "ChildItemIndex" == (string)e )
			{
				return "顺序号";
			}
			return "";
		}

		/// <summary>
		/// 设置钢材原图片
		/// </summary>
		public static void SetSteelImage( DataTable dtMutiSelected )
		{
			// Adds the three image slot columns only if they are missing, so repeated calls on the
			// same table do not throw on duplicate columns.
			if( !dtMutiSelected.Columns.Contains( "T图示-TH1" ) )
			{
				dtMutiSelected.Columns.Add( "T图示-TH1", typeof( byte[] ) );
			}
			if( !dtMutiSelected.Columns.Contains( "T图示-TH2" ) )
			{
				dtMutiSelected.Columns.Add( "T图示-TH2", typeof( byte[] ) );
			}
			if( !dtMutiSelected.Columns.Contains( "T图示-TH3" ) )
			{
				dtMutiSelected.Columns.Add( "T图示-TH3", typeof( byte[] ) );
			}

			// Collects the non-null BOMHeaderIDs into one comma-joined list, so all images come
			// back from a single call. For rows with IDs 5, null and 9 the list is "5,9".
			string BOMHeaderIDStr = "";
			foreach( DataRow item in dtMutiSelected.Rows )
			{
				if( item["BOMHeaderID"] == System.DBNull.Value )
					continue;
				if( !"".Equals( BOMHeaderIDStr ) )
					BOMHeaderIDStr += ",";
				BOMHeaderIDStr += item["BOMHeaderID"].ToString();
			}
			if( !( "".Equals( BOMHeaderIDStr ) ) )
			{
				DataTable dtLocal = GetBOMHeaderImage( BOMHeaderIDStr );

				foreach( DataRow item in dtMutiSelected.Rows )
				{
					if( item["BOMHeaderID"] == System.DBNull.Value )
						continue;
					// Matches this row's image rows by BOMHeaderID. Repeated IDs in dtMutiSelected
					// each get the same images.
					var itemRows = dtLocal.Select( "BOMHeaderID = '" + item["BOMHeaderID"].ToString() + "'" );
					int iNum = 1;
					foreach( DataRow imageInfo in itemRows )
					{
						// At most three images per header, going into T图示-TH1 to TH3 in the order
						// Select returns them.
						if( iNum > 3 )
						{
							break;
						}
						if( imageInfo["SteelImageContentReal"] != System.DBNull.Value )
						{
							// The stored value is decoded with GetImageFromValue4DB and re-saved
							// as GIF bytes, because the slot column holds byte[].
							var bmp = new Bitmap( GetImageFromValue4DB( imageInfo["SteelImageContentReal"].ToString() ) );

							MemoryStream ms = null;
							try
							{
								ms = new MemoryStream();
								bmp.Save( ms, ImageFormat.Gif );
								byte[] imageContent = new Byte[ms.Length];
								imageContent = ms.ToArray();

								item["T图示-TH" + iNum] = imageContent; //初级和中高级的图片传递有区别

							}
							catch( ArgumentNullException ex )
							{
								throw ex;
							}
							finally
							{
								ms.Close();
							}
						}
						// The counter advances even when an image row has no content. With rows
						// [image, null, image], TH1 and TH3 are filled and TH2 stays empty.
						iNum++;
					}// end foreach itemRows
				}
			}
		}

		/// <summary>
		/// 获取钢材原图片
		/// </summary>
		private static DataTable GetBOMHeaderImage( object e )
		{

			// Builds a one-row input table: BOMHeaderIDStr carries the ID list, and
			// DTSteelImageContent is the output parameter that stored execution 1012502 fills.
			int iExecID = 1012502;
			DataTable dataTable = new DataTable( "IN" );
			dataTable.Columns.Add( "BOMHeaderIDStr", typeof( string ) );
			dataTable.Columns.Add( "DTSteelImageContent", typeof( DataTable )
				);

			DataRow dataRow = dataTable.NewRow();
			dataRow["BOMHeaderIDStr"] = e;
			dataTable.Rows.Add( dataRow );
			dataTable.AcceptChanges();
			int num = 0;
			DwpContants.enDataProxyError enDataProxyError = DwpContants.enDataProxyError.None;
			string message = "";
			DataView dataView = null;
			// The table name is cleared before Execute, after being created as "IN".
			dataTable.TableName = "";
			dataTable.AcceptChanges();
			string value = "";
			num = 0;
			enDataProxyError = DwpContants.enDataProxyError.None;
			message = "";
			int num2 = default(int);
			DataSet dataSet = default(DataSet);
			WSSynCaller.Execute( iExecID, dataTable, "", ref dataView, ref dataSet, ref num, ref enDataProxyError, ref message, ref num2 );
			WinFunction.ParseDBReturn( num, enDataProxyError, message, num2, ref value, out num2 );
			// Any error code, error enum or message throws, using the text ParseDBReturn put into
			// value.
			if( num != 0 || enDataProxyError != DwpContants.enDataProxyError.None || message != "" )
			{
				throw new Exception( value );
			}
			DataTable result = null;
			// The output table is read from the "@DTSteelImageContent" column of the first
			// returned row. If no dataset or row comes back, the result is null.
			if( dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0 )
			{
				result = dataSet.Tables[0].Rows[0]["@DTSteelImageContent"] as DataTable;
			}
			return result;

		}

		/// <summary>
		/// 修改标签数据源
		/// </summary>
		/// <param name="e"></param>
		/// <param name="dtSource"></param>
		public static void ChangeLableDataSource( RequestReportArgs e, DataTable dtSource )
		{
			// The DataView wraps dtSource itself, so the two sequence columns and any padding rows
			// are added to the caller's table.
			DataView dv = new DataView( dtSource );
			string labelType = e.ReportTemplateConfig["Description"].ToString().TrimEnd();

			dv.Table.Columns.Add( "Seq_IndexSource", typeof( int ) );
			dv.Table.Columns.Add( "Seq_IndexCurrent", typeof( int ) );

			// Reordering only happens when the template's Description holds both "[" and "]".
			// Otherwise the table just gains two empty sequence columns.
			if( labelType.Contains( "[" ) && labelType.Contains( "]" ) )
			{
				int rawsSpanNum = 5; //列间距行数默认为5
				int columnNum = 4; //模板列数默认为4
				// One page is 5 rows × 4 columns = 20 cells.
				int pageCount = rawsSpanNum * columnNum;

				//即不是数据行，但为补充数据空缺
				int remainder = dv.Count % pageCount;
				// Pads with blank rows up to a whole number of pages. For 7 rows: remainder 7, so
				// 13 blank rows are added, giving 20.
				if( remainder > 0 )
				{
					for( int i = 0; i < pageCount - remainder; i++ )
					{
						DataRow dr = dv.Table.NewRow();
						dv.Table.Rows.Add( dr );
					}
				}

				int seq = 0;
				// Numbers the rows column-major: with 20 rows, rows 0,4,8,12,16 get 0–4, and rows
				// 1,5,9,13,17 get 5–9. Sorting by this number makes the template, which fills
				// across, print the data down each column.
				for( int column = 0; column < columnNum; column++ )
				{
					// The count is read after padding, so blank rows are numbered too.
					int rowCount = dv.Count;
					for( int rowIndex = column; rowIndex < rowCount; rowIndex += columnNum )
					{
						dv[rowIndex]["Seq_IndexCurrent"] = seq;
						seq++;
					}
				}

				var sortStr = "Seq_IndexCurrent asc";
				dv.Sort = sortStr;
			}

			dtSource = dv.ToTable();
		}

		#endregion

		/// <summary>
		/// 得到单据表体内容
		/// </summary>
		internal static DataTable GetInvoiceDetailTable( object InvoiceDetailIDs )
		{
			int num = 0;
			DwpContants.enDataProxyError enDataProxyError = DwpContants.enDataProxyError.None;
			string message = "";

			// An empty ID list becomes "0" so the IN clause is never empty.
			string invoiceDetailIDs = (string)InvoiceDetailIDs;
			if( "" == invoiceDetailIDs )
				invoiceDetailIDs = "0";

			// The IDs pass through GetSafeIDList, so only numeric parts reach the filter of query
			// 1221001.
			DataView dataView = WSSynCaller.GetOnePage( false, 1221001, "InvoiceDetailID in ( " + GetSafeIDList( invoiceDetailIDs ) + " ) ", ref num, ref enDataProxyError, ref message );

			WinFunction.ParseDBReturn( num, enDataProxyError, message );

			return dataView.Table;
		}

		/// <summary>
		/// Decodes a stored image value and writes it to strPath\strFile. The extension comes from
		/// the decoded image's raw format. Formats other than BMP, JPEG, GIF, TIFF and PNG get no
		/// extension. An empty value writes nothing.
		/// </summary>
		public static void SaveFileFromValue4DB( string strValue4DB, string strPath, string strFile )
		{
			Image image = GetImageFromValue4DB( strValue4DB );
			try
			{
				if( image == null )
					return;

				// A Bitmap copy is saved, using the original image's RawFormat as the encoder.
				using( Image saveImage = new Bitmap( image ) )
				{
					if( image.RawFormat.Equals( ImageFormat.Bmp ) )
						strFile += ".bmp";
					else if( image.RawFormat.Equals( ImageFormat.Jpeg ) )
						strFile += ".jpg";
					else if( image.RawFormat.Equals( ImageFormat.Gif ) )
						strFile += ".gif";
					else if( image.RawFormat.Equals( ImageFormat.Tiff ) )
						strFile += ".tif";
					else if( image.RawFormat.Equals( ImageFormat.Png ) )
						strFile += ".png";

					// Adds a backslash only when strPath does not already end with one.
					saveImage.Save( strPath + ( strPath.EndsWith( "\\" ) ? "" : "\\" ) + strFile, image.RawFormat );
				}
			}
			finally
			{
				if( image != null )
					image.Dispose();
			}
		}

		/// <summary>
		/// Inflates raw Deflate bytes into an image; null or empty input gives null. msUnzipped is
		/// not disposed here because GDI+ needs the stream to stay open for the lifetime of an
		/// image built by Image.FromStream.
		/// </summary>
		public static Image GetImageFromZippedBytes( byte[] bytZipped )
		{
			if( bytZipped == null || bytZipped.Length == 0 )
				return null;

			MemoryStream msUnzipped = new MemoryStream();
			using( MemoryStream msZipped = new MemoryStream( bytZipped ) )
			using( DeflateStream deflate = new DeflateStream( msZipped, CompressionMode.Decompress ) )
			using( BinaryReader reader = new BinaryReader( deflate ) )
			{
				byte[] buffer = new byte[1024];
				int count;
				while( ( count = reader.Read( buffer, 0, buffer.Length ) ) > 0 )
				{
					msUnzipped.Write( buffer, 0, count );
				}
			}
			return Image.FromStream( msUnzipped );
		}

		/// <summary>
		/// Compresses an image as GIF bytes with raw Deflate. The Deflate stream is disposed before
		/// the buffer is read, which flushes its last block into ms.
		/// </summary>
		public static byte[] GetZippedBytesFromImage( Image image )
		{
			if( image == null )
				return null;

			byte[] bytZipped = null;
			using( MemoryStream ms = new MemoryStream() )
			{
				using( DeflateStream deflate = new DeflateStream( ms, CompressionMode.Compress ) )
				{
					byte[] bytImage = GetGifBytesFromImage( image );
					deflate.Write( bytImage, 0, bytImage.Length );
					deflate.Flush();
				}
				bytZipped = TrimZippedBuffer( ms.GetBuffer() );
			}
			return bytZipped;
		}

		/// <summary>
		/// Reverses GetValue4DBFromImage: UnZip turns the value back into the Base64 text of the
		/// GIF, and GetImageFromBase64 decodes that into an Image. Null or empty input gives null.
		/// </summary>
		public static Image GetImageFromValue4DB( string value )
		{
			if( string.IsNullOrEmpty( value ) )
				return null;

			byte[] bytImage;
			return GetImageFromBase64( UnZip( value ), out bytImage );
		}

		/// <summary>
		/// Returns the decoded bytes as well through bytImage. Empty input gives null for both.
		/// </summary>
		private static Image GetImageFromBase64( string strBase64, out byte[] bytImage )
		{
			bytImage = null;
			Image image = null;
			if( string.IsNullOrEmpty( strBase64 ) )
				return image;

			bytImage = Convert.FromBase64String( strBase64 );
			using( MemoryStream ms = new MemoryStream( bytImage ) )
			{
				image = Image.FromStream( ms );
			}
			return image;
		}

		/// <summary>
		/// Produces the stored form of an image file: GIF bytes to Base64, then Zip. A missing file
		/// throws FileNotFoundException before anything is opened.
		/// </summary>
		public static string GetValue4DBFromFile( string strFullFileName )
		{
			string strValue4DB = "";
			if( !File.Exists( strFullFileName ) )
				throw new FileNotFoundException();

			using( Image image = Image.FromFile( strFullFileName ) )
			{
				strValue4DB = GetBase64FromImage( image );
				strValue4DB = Zip( strValue4DB );
			}
			return strValue4DB;
		}

		/// <summary>
		/// Same encoding as GetValue4DBFromFile, for an image in memory. Null gives an empty
		/// string.
		/// </summary>
		public static string GetValue4DBFromImage( Image image )
		{
			string strValue4DB = "";
			if( image == null )
				return strValue4DB;

			strValue4DB = GetBase64FromImage( image );
			strValue4DB = Zip( strValue4DB );
			return strValue4DB;
		}

		private static string GetBase64FromImage( Image image )
		{
			return Convert.ToBase64String( GetGifBytesFromImage( image ) );
		}

		/// <summary>
		/// Draws the source onto a new bitmap of the same size and saves that as GIF. The result
		/// comes from GetBuffer, the stream's internal array.
		/// </summary>
		private static byte[] GetGifBytesFromImage( Image image )
		{
			byte[] bytImage = null;
			using( MemoryStream ms = new MemoryStream() )
			{
				Bitmap bmp = new Bitmap( image.Width, image.Height );
				using( Graphics graphics = Graphics.FromImage( bmp ) )
				{
					graphics.DrawImage( image, 0, 0 );
				}
				bmp.Save( ms, ImageFormat.Gif );
				bytImage = ms.GetBuffer();
			}
			return bytImage;
		}

		/// <summary>
		/// Scans back from the end for the last nonzero byte and keeps it plus one byte after it.
		/// For [1,2,3,0,0] it finds buffer[2]=3 when i=3, allocates 4 bytes and returns [1,2,3,0].
		/// </summary>
		private static byte[] TrimZippedBuffer( byte[] buffer )
		{
			byte[] result = null;
			int length = 0;
			for( int i = buffer.Length - 1; i >= 0; i-- )
			{
				if( length == 0 && i > 0 && buffer[i - 1] != 0 )
				{
					length = i;
					result = new byte[length + 1];
				}
				if( length > 0 )
				{
					result[i] = buffer[i];
				}
			}
			return result;
		}

		/// <summary>
		/// Encodes text as UTF-8, compresses it with raw Deflate, trims the buffer with
		/// TrimZippedBuffer and returns Base64. UnZip is the inverse.
		/// </summary>
		public static string Zip( string strToZip )
		{
			string strZipped = "";
			using( MemoryStream ms = new MemoryStream() )
			{
				using( DeflateStream deflate = new DeflateStream( ms, CompressionMode.Compress ) )
				{
					byte[] bytes = Encoding.UTF8.GetBytes( strToZip );
					deflate.Write( bytes, 0, bytes.Length );
					deflate.Flush();
				}
				strZipped = Convert.ToBase64String( TrimZippedBuffer( ms.GetBuffer() ) );
			}
			return strZipped;
		}

		/// <summary>
		/// Base64-decodes, inflates and reads the result as text. StreamReader defaults to UTF-8,
		/// which matches Zip.
		/// </summary>
		public static string UnZip( string strZipped )
		{
			string strUnzipped = "";
			using( MemoryStream ms = new MemoryStream( Convert.FromBase64String( strZipped ) ) )
			using( DeflateStream deflate = new DeflateStream( ms, CompressionMode.Decompress ) )
			using( StreamReader reader = new StreamReader( deflate ) )
			{
				strUnzipped = reader.ReadToEnd();
			}
			return strUnzipped;
		}

		/// <summary>
		/// Streams the file into raw Deflate in 1 KB chunks and returns the trimmed compressed
		/// bytes.
		/// </summary>
		public static byte[] ZipFile( string strFileName )
		{
			byte[] bytZipped = null;
			using( MemoryStream ms = new MemoryStream() )
			{
				using( DeflateStream deflate = new DeflateStream( ms, CompressionMode.Compress ) )
				{
					using( FileStream fs = new FileStream( strFileName, FileMode.Open, FileAccess.Read ) )
					using( BinaryReader reader = new BinaryReader( fs ) )
					{
						byte[] buffer = new byte[1024];
						int count;
						while( ( count = reader.Read( buffer, 0, buffer.Length ) ) > 0 )
						{
							deflate.Write( buffer, 0, count );
						}
					}
					deflate.Flush();
				}
				bytZipped = TrimZippedBuffer( ms.GetBuffer() );
			}
			return bytZipped;
		}

		/// <summary>
		/// Clearing the attributes first lets FileMode.Create replace an existing file even if it
		/// was marked read-only.
		/// </summary>
		public static void UnZipToFile( byte[] bytZipped, string strFileName )
		{
			if( File.Exists( strFileName ) )
				File.SetAttributes( strFileName, FileAttributes.Normal );

			using( MemoryStream ms = new MemoryStream( bytZipped ) )
			using( DeflateStream deflate = new DeflateStream( ms, CompressionMode.Decompress ) )
			using( BinaryReader reader = new BinaryReader( deflate ) )
			using( FileStream fs = new FileStream( strFileName, FileMode.Create ) )
			{
				byte[] buffer = new byte[1024];
				int count;
				while( ( count = reader.Read( buffer, 0, buffer.Length ) ) > 0 )
				{
					fs.Write( buffer, 0, count );
				}
			}
		}

		/// <summary>
		/// Calls the UIControl version of GetImageFromValue4DB. Any exception it throws becomes a
		/// null result, so callers just skip values that will not decode.
		/// </summary>
		public static Image GetImageFromValue4DBMsg( string strImageValue )
		{
			try
			{
				return ZalveZa.UIControl.CommonFuntion.GetImageFromValue4DB( strImageValue );
			}
			catch( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// 得到尺寸表基本信息
		/// </summary>
		/// <returns>返回null表示失败</returns>
		public static DataTable GetWPDistrict( string strInvoiceDetailID )
		{
			// Unlike most queries here, the result is not checked with ParseDBReturn. The caller
			// only sees a null return when no view comes back.
			DataView dataView = null;
			DataTable dtWPDistrict = null;

			int Num = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = string.Empty;
			int TotalCount = 0;

			dataView = ZalveZa.Data.WSSynCaller.DirectQuery(
				@"
select b.*,d.*, isnull(dfo.ActivityGauzeCount,0) as ActivityGauzeCount4DoorInfo, isnull(dfo.ActivityGlassCount,0) as ActivityGlassCount4DoorInfo
	, isnull(dfo.FixedCount,0) as FixedCount
from dbo.SMInvoiceDetailWPDoor  as b
	inner join dbo.SMInvoiceDetailWPDistrict as d on 
		b.InvoiceDetailID=d.InvoiceDetailID
	inner join dbo.SMInvoiceDetail sd on
		sd.InvoiceDetailID = b.InvoiceDetailID
	left join SMInvoiceDetailWPDoorInfo dfo on dfo.InvoiceDetailWPDoorInfoID=sd.InvoiceDetailWPDoorInfoID
where sd.InvoiceDetailID in (" + ( "".Equals( strInvoiceDetailID ) ? "0" : GetSafeIDList( strInvoiceDetailID ) ) + ")", null, ref Num, ref dateError, ref ErrorInfo, ref TotalCount );

			if( dataView != null )
			{
				dtWPDistrict = (DataTable)dataView.Table;
				// The table name is cleared on the returned table.
				dtWPDistrict.TableName = "";
			}

			return dtWPDistrict;
		}
		/// <summary>
		/// Loads door info rows, including the WindowParmInfo string, for the given invoice
		/// details. It has the same empty-ID and null handling as GetWPDistrict.
		/// </summary>
		public static DataTable GetWPDoorInfo( string strInvoiceDetailID )
		{
			int iAllCount = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = string.Empty;
			int TotalCount = 0;

			DataTable dtWPDoorInfo = null;
			DataView dataView = null;

			dataView = ZalveZa.Data.WSSynCaller.DirectQuery(
				string.Format( @"
select d.InvoiceDetailID, f.FixedCount, f.IsWPDoubleColor, f.WPInnerColorNCodeName, f.WPOuterColorNCodeName, f.WPColorNCodeName, 
f.IsWPDoubleGlass, f.GlassInstallType,f.ActivityGlassCount,f.ActivityGauzeCount, f.WindowParmInfo, f.InvoiceDetailWPDoorInfoID
from dbo.SMInvoiceDetailWPDoorInfo f
	inner join dbo.SMInvoiceDetail d on
		d.InvoiceDetailWPDoorInfoID = f.InvoiceDetailWPDoorInfoID
where d.InvoiceDetailID in  ({0})", "".Equals( strInvoiceDetailID ) ? "0" : GetSafeIDList( strInvoiceDetailID ) ), null, ref iAllCount, ref dateError, ref ErrorInfo, ref TotalCount );


			if( dataView != null )
			{
				dtWPDoorInfo = (DataTable)dataView.Table;
				dtWPDoorInfo.TableName = "";
			}
			return dtWPDoorInfo;
		}

		/// <summary>
		/// 获取窗型尺寸
		/// </summary>
		public static DataTable GetWPFanSize( DataTable dtWPDoorInfo )
		{
			// Collects one WindowParmInfo string per door info ID. IDs that do not parse, are zero
			// or less, or repeat are skipped, and the first row's string is kept.
			if( dtWPDoorInfo == null )
				return null;

			Dictionary<long, string> dicWindowParmInfo = new Dictionary<long, string>();
			long lngInvoiceDetailWPDoorInfoID = 0;

			foreach( DataRow row in dtWPDoorInfo.Rows )
			{
				long.TryParse( row["InvoiceDetailWPDoorInfoID"].ToString(), out lngInvoiceDetailWPDoorInfoID );

				if( lngInvoiceDetailWPDoorInfoID <= 0 )
					continue;

				if( dicWindowParmInfo.ContainsKey( lngInvoiceDetailWPDoorInfoID ) )
					continue;

				dicWindowParmInfo.Add( lngInvoiceDetailWPDoorInfoID, row["WindowParmInfo"].ToString().TrimEnd() );
			}

			return GetWPFanSize( dicWindowParmInfo );
		}

		/// <summary>
		/// 获取窗型尺寸
		/// </summary>
		public static DataTable GetWPFanSize( Dictionary<long, string> dicWindowParmInfo )
		{
			DataTable dtFanSize = new DataTable( "窗扇尺寸" );
			dtFanSize.Columns.Add( new DataColumn( "InvoiceDetailWPDoorInfoID", typeof( long ) ) );
			dtFanSize.Columns.Add( new DataColumn( "WPDoorName", typeof( string ) ) );
			dtFanSize.Columns.Add( new DataColumn( "WPDistrictName", typeof( string ) ) );
			dtFanSize.Columns.Add( new DataColumn( "WPFanName", typeof( string ) ) );
			dtFanSize.Columns.Add( new DataColumn( "FanWidth", typeof( decimal ) ) );
			dtFanSize.Columns.Add( new DataColumn( "FanHeight", typeof( decimal ) ) );

			if( dicWindowParmInfo == null || dicWindowParmInfo.Count == 0 )
				return dtFanSize;

			try
			{
				Dictionary<string, DataRow> dicFanName = new Dictionary<string, DataRow>();

				foreach( long InvoiceDetailWPDoorInfoID in dicWindowParmInfo.Keys )
				{
					// Cleared for each door info ID, so a width and a height merge into one row
					// only within the same ID.
					dicFanName.Clear();
					foreach( string strCol in dicWindowParmInfo[InvoiceDetailWPDoorInfoID].Split( new char[] { ';' } ) )
					{
						string[] arrParmItem = strCol.Split( new char[] { '=' } );

						if( arrParmItem.Length == 2 && arrParmItem[0].StartsWith( "FAN_" ) )
						{
							string FanName = arrParmItem[0].Replace( "FAN_", InvoiceDetailWPDoorInfoID.ToString() + "_" );
							string WidthOrHeight = "";

							if( arrParmItem[0].EndsWith( "_W" ) )
							{
								WidthOrHeight = "FanWidth";
								// The suffix is stripped from the original key, so FanName keeps
								// the "FAN_" prefix. For "FAN_D1_F2_G_W=600", FanName is
								// "FAN_D1_F2_G" and splits into FAN, D1, F2, G.
								FanName = arrParmItem[0].Replace( "_W", "" );
							}
							else if( arrParmItem[0].EndsWith( "_H" ) )
							{
								WidthOrHeight = "FanHeight";
								FanName = arrParmItem[0].Replace( "_H", "" );
							}
							else
								continue;

							string[] arrFanName = FanName.Split( new char[] { '_' } );
							// Only four-part names are used: door name, district name and fan code
							// at positions 1–3. A value that does not parse as a decimal is stored
							// as 0.
							if( arrFanName.Length == 4 )
							{
								decimal dWidthOrHeight = 0;
								decimal.TryParse( arrParmItem[1], out dWidthOrHeight );

								if( !dicFanName.ContainsKey( FanName ) )
								{
									var drFan = dtFanSize.NewRow();

									drFan["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
									drFan["WPDoorName"] = arrFanName[1];
									drFan["WPDistrictName"] = arrFanName[2];
									// Every "G" in the fan code becomes "玻璃扇" and every "S"
									// becomes "纱扇".
									drFan["WPFanName"] = arrFanName[3].Replace( "G", "玻璃扇" ).Replace( "S", "纱扇" );

									dtFanSize.Rows.Add( drFan );
									dicFanName.Add( FanName, drFan );
								}

								// The first key for a fan creates its row, and the later key fills
								// the other size column. With
								// "FAN_D1_F2_G_W=600;FAN_D1_F2_G_H=1200" one row gets FanWidth 600
								// and FanHeight 1200.
								dicFanName[FanName][WidthOrHeight] = dWidthOrHeight;
							}
						}
					}
				}

				dtFanSize.AcceptChanges();
			}
			catch( Exception )
			{
			}
			return dtFanSize;
		}
		/// <summary>
		/// 获取玻璃设置
		/// </summary>
		public static DataView GetWPSetting( string InvoiceDetailIDStr )
		{

			int iAllCount = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = string.Empty;
			int TotalCount = 0;


			string SQL = string.Empty;
			SQL = string.Format( @"
select 
    d.*,
	bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
	bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName, ni.StuffStyle as FittingStuffStyle,
    do.WPDoorName 
from dbo.SMInvoiceDetailWPDistrict d
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where
do.InvoiceDetailID in ({0})", GetSafeIDList( InvoiceDetailIDStr ) );

			DataView dataView = ZalveZa.Data.WSSynCaller.DirectQuery( SQL, null, ref iAllCount, ref dateError, ref ErrorInfo, ref TotalCount );

			// ParseDBReturn runs before the view is used, so a failed query is reported there
			// rather than here.
			WinFunction.ParseDBReturn( iAllCount, dateError, ErrorInfo );

			DataTable dt = (DataTable)dataView.Table;
			dt.TableName = "玻璃设置";

			return dataView;
		}

		/// <summary>
		/// 获取窗扇信息
		/// </summary>
		public static DataView GetDistrictFan( string InvoiceDetailIDStr )
		{
			int iAllCount = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = string.Empty;
			int TotalCount = 0;

			string SQL = string.Empty;
			SQL = string.Format( @"
select df.InvoiceDetailWPDistrictID,df.FanName,df.FanWidth,df.FanHeight,df.FanType,
df.FanLeafType,df.FanOpen
from SMInvoiceDetailWPDistrictFan df
left join SMInvoiceDetailWPDistrict d on
d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID
left join SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where do.InvoiceDetailID in ({0})
", GetSafeIDList( InvoiceDetailIDStr ) );

			DataView dataView = ZalveZa.Data.WSSynCaller.DirectQuery( SQL, null, ref iAllCount, ref dateError, ref ErrorInfo, ref TotalCount );

			WinFunction.ParseDBReturn( iAllCount, dateError, ErrorInfo );

			DataTable dt = (DataTable)dataView.Table;
			dt.TableName = "扇信息";

			return dataView;
		}

		/// <summary>
		/// 获取专用单据表头信息
		/// </summary>
		public static DataView GetBOMDoorDetailCustomer4SM( string strBOMHeaderIDstr )
		{
			int iTotalRecord = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = "";

			DataView dataView = WSSynCaller.GetOnePage( false, 55300, "BOMHeaderID in( " + GetSafeIDList( strBOMHeaderIDstr ) + ")", ref iTotalRecord, ref dateError, ref ErrorInfo );
			WinFunction.ParseDBReturn( iTotalRecord, dateError, ErrorInfo );
			return dataView;
		}

		/// <summary>
		/// Adds a ChildItemImage byte[] column if it is missing, and fills it with the first image
		/// found for each row's ChildItemNCodeID.
		/// </summary>
		public static void SetChildItemImage( DataTable dtBOMDoorDetailCustomer )
		{
			if( !dtBOMDoorDetailCustomer.Columns.Contains( "ChildItemImage" ) )
			{
				dtBOMDoorDetailCustomer.Columns.Add( "ChildItemImage", typeof( byte[] ) );//子件最左边的图片
			}

			string childItemNCodeIDStr = "";
			foreach( DataRow item in dtBOMDoorDetailCustomer.Rows )
			{
				string str = item["ChildItemNCodeID"].ToString().Trim();
				if( "".Equals( str ) )
					continue;
				if( !"".Equals( childItemNCodeIDStr ) )
					childItemNCodeIDStr += ",";
				childItemNCodeIDStr += str;
			}
			// A single batch lookup for all child IDs. With no IDs, GetDetailImg returns an empty
			// table and no row gets an image.
			DataTable dtLocal = GetDetailImg( "", "", childItemNCodeIDStr, "" );

			foreach( DataRow item in dtBOMDoorDetailCustomer.Rows )
			{
				string AccessoryBillID = item["ChildItemNCodeID"].ToString().Trim();
				if( "".Equals( AccessoryBillID ) )
					continue;
				// Matches on AccessoryBillID. When several images share an ID, only the first is
				// used.
				var itemRows = dtLocal.Select( "AccessoryBillID='" + AccessoryBillID + "'" );
				if( itemRows.Length == 0 )
					continue;
				item["ChildItemImage"] = itemRows[0]["ImageByte"];
			}
		}

		/// <summary>
		/// 获取单据详细图片
		/// </summary>
		/// <param name="invoiceDetailIDStr">表体子维度</param>
		/// <param name="ItemNCodeIDStr">表体物料</param>
		/// <param name="ChildItemNCodeIDStr">子件物料</param>
		/// <returns>本地内存缓存列表数据</returns>
		public static DataTable GetDetailImg( string invoiceDetailIDStr, string ItemNCodeIDStr, string ChildItemNCodeIDStr, string AccessoryFieldNames )
		{
			DataTable dt = new DataTable();
			dt.Columns.Add( "AccessoryBillID", typeof( long ) );
			dt.Columns.Add( "AccessoryFileName", typeof( string ) );
			dt.Columns.Add( "ImageByte", typeof( byte[] ) );

			string fileBillIDs = invoiceDetailIDStr;
			string AccessoryFileNames = "'2','3','4','10','11','12'";
			// Caller-supplied file names are used only when IsQuotedList accepts them, and only in
			// the invoice-detail case, since the later branches replace them.
			if( "" != AccessoryFieldNames && IsQuotedList( AccessoryFieldNames ) )
			{
				AccessoryFileNames = AccessoryFieldNames;
			}
			if( "" != ItemNCodeIDStr )
			{
				AccessoryFileNames = "'1'";
				fileBillIDs = ItemNCodeIDStr;
			}
			if( "" != ChildItemNCodeIDStr )
			{
				AccessoryFileNames = "''";
				fileBillIDs = ChildItemNCodeIDStr;
			}
			// With no IDs of any kind, the empty three-column table is returned without a query.
			if( "" == ItemNCodeIDStr && "" == invoiceDetailIDStr && "" == ChildItemNCodeIDStr )
			{
				return dt;
			}

			int iAllCount = 0;
			DwpContants.enDataProxyError er = DwpContants.enDataProxyError.None;
			string message = "";
			int TotalCount = 0;
			DataView dataView = ZalveZa.Data.WSSynCaller.DirectQuery(
				"select AccessoryBillID, AccessoryFileName, AccessoryData, AccessoryContent " +
				"from dbo.BDAccessory " + //附件表
				 "  where AccessoryBillID in( " + GetSafeIDList( fileBillIDs ) + " ) and AccessoryBillType =" + 0 + " and AccessoryFileName in(" + AccessoryFileNames + ")",
				null, ref iAllCount, ref er, ref message, ref TotalCount );

			WinFunction.ParseDBReturn( iAllCount, er, message );

			string remark = string.Empty;
			byte[] PhotoByteArray = null;
			byte[] keepPhotoByte = null;
			long AccessoryBillID = 0;
			string AccessoryFileName = string.Empty;
			Image returnImage = null;
			System.Data.DataRow dr;
			foreach( DataRowView dr2 in dataView )
			{
				remark = string.Empty;
				PhotoByteArray = null;
				AccessoryBillID = Convert.ToInt64( dr2["AccessoryBillID"] );
				AccessoryFileName = dr2["AccessoryFileName"].ToString().Trim();

				// Binary AccessoryData is used as it stands. Only when it is DBNull is
				// AccessoryContent decoded as a stored image value.
				if( dr2["AccessoryData"] != System.DBNull.Value )
				{
					PhotoByteArray = dr2["AccessoryData"] as byte[];
				}
				else
				{
					remark = dr2["AccessoryContent"].ToString(); // 图像外部描述
				}

				keepPhotoByte = null;
				if( PhotoByteArray != null )
				{
					keepPhotoByte = PhotoByteArray;
				}
				else
				{
					returnImage = GetImageFromValue4DBMsg( remark );
					if( null != returnImage )
					{
						// A decoded image is re-encoded as GIF bytes. Rows where neither source
						// gives bytes are left out of the result.
						keepPhotoByte = GetImageByteFromImage( new Bitmap( returnImage ) );
					}
				}

				if( keepPhotoByte == null )
					continue;

				dr = dt.NewRow();
				dr["AccessoryBillID"] = AccessoryBillID;
				dr["AccessoryFileName"] = AccessoryFileName;
				dr["ImageByte"] = keepPhotoByte;
				dt.Rows.Add( dr );
			}
			return dt;
		}

		/// <summary>
		/// Saves the image as GIF and returns exactly the written bytes through ToArray. The
		/// argument must be an Image or the cast throws.
		/// </summary>
		private static byte[] GetImageByteFromImage( object parmSourceImage )
		{
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				Image imageTemp = (Image)parmSourceImage;
				imageTemp.Save( ms, ImageFormat.Gif );
				return ms.ToArray();
			}
			catch( ArgumentNullException ex )
			{
				throw ex;
			}
			finally
			{
				ms.Close();
			}
		}

		public static void DealParmImg( DataTable dtParmInfo, List<string> lstColumnImg, DataTable dtMutiSelected )
		{
			DataTable dtParms = new DataTable();
			dtParms.Columns.Add( "DTParmInfo", typeof( DataTable ) );
			dtParms.Columns.Add( "ParmImageValue", typeof( object ) );
			DataRow dr = dtParms.NewRow();
			dr["DTParmInfo"] = dtParmInfo;
			dtParms.Rows.Add( dr );
			dtParms.AcceptChanges();

			int AllCount = 0;
			DwpContants.enDataProxyError DataProxyError = DwpContants.enDataProxyError.None;
			string ErrInfo = "";
			DataView dataView = null;

			// The input table is named "IN" before Execute.
			dtParms.TableName = "IN";
			dtParms.AcceptChanges();

			string outResult = "";
			AllCount = 0;
			DataProxyError = DwpContants.enDataProxyError.None;
			ErrInfo = "";
			int Num = 0;
			DataSet dataSet = null;
			WSSynCaller.Execute( 1001712, dtParms, "", ref dataView, ref dataSet, ref AllCount, ref DataProxyError, ref ErrInfo, ref Num );
			WinFunction.ParseDBReturn( AllCount, DataProxyError, ErrInfo, Num, ref outResult, out Num );
			WinFunction.ParseDBReturn( AllCount, DataProxyError, ErrInfo );
			if( dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0 )
			{

				// Only the first returned row is read.
				object returnValue = dataSet.Tables[0].Rows[0]["@ParmImageValue"];
				if( null == returnValue )
				{
					return;
				}
				var returnValueDic = returnValue as Dictionary<String, String>; //返回的多值

				foreach( var columnImg in lstColumnImg )
				{
					foreach( DataRow sonDr in dtMutiSelected.Rows )
					{
						if( "" != sonDr[columnImg].ToString().TrimEnd() )
						{
							// Keys join the column name and the row's trimmed value with "-". For
							// column DoorParm_A with value 3 the key is "DoorParm_A-3".
							if( returnValueDic.ContainsKey( columnImg + "-" + sonDr[columnImg].ToString().TrimEnd() ) )
							{
								Image imageTemp = GetImageFromValue4DBMsg( returnValueDic[columnImg + "-" + sonDr[columnImg].ToString().TrimEnd()] );
								byte[] imageContent = null;
								if( imageTemp != null )
								{
									// Values that fail to decode return null from
									// GetImageFromValue4DBMsg and leave the "_图" cell unchanged.
									imageContent = GetImageByteFromImage( new Bitmap( imageTemp ) );
									sonDr[columnImg + "_图"] = imageContent; //初级和中高级的图片传递有区别
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 处理窗型区域
		/// </summary>
		/// <param name="dtMutiSelected"></param>
		/// <param name="dvWPSetting"></param>
		public static void DealWPArea( DataTable dtMutiSelected, DataView dvWPSetting )
		{
			foreach( DataRow drMutiSelected in dtMutiSelected.Rows )
			{
				string strInvoiceDetailID = drMutiSelected["InvoiceDetailID"].ToString().Trim();
				if( "" == strInvoiceDetailID )
					continue;

				object objTotalFixArea = "";
				object objTotalActivityArea = "";
				decimal decTotalArea = 0;

				// Compute returns DBNull when no row matches, and that DBNull is stored in
				// WPTotalFixArea or WPTotalActivityArea as it is.
				objTotalFixArea = dvWPSetting.Table.Compute( "sum(DistrictArea)", string.Format( "WPDistrictName like 'F%' and InvoiceDetailID='{0}'", strInvoiceDetailID ) );
				drMutiSelected["WPTotalFixArea"] = objTotalFixArea;

				objTotalActivityArea = dvWPSetting.Table.Compute( "sum(DistrictArea)", string.Format( "WPDistrictName like 'A%' and InvoiceDetailID='{0}'", strInvoiceDetailID ) );
				drMutiSelected["WPTotalActivityArea"] = objTotalActivityArea;

				// DBNull counts as 0 only for the total. For F areas 1.2 and 0.8 and no A rows:
				// fix 2.0, activity DBNull, total 2.0.
				decTotalArea = Convert.ToDecimal( objTotalFixArea == System.DBNull.Value ? (object)0 : objTotalFixArea ) + Convert.ToDecimal( objTotalActivityArea == System.DBNull.Value ? (object)0 : objTotalActivityArea );

				drMutiSelected["WPTotalArea"] = decTotalArea;
			}
		}

		/// <summary>
		/// 通过ID查询条码清单
		/// </summary>
		/// <param name="strOutStockDetailIDs"></param>
		/// <returns></returns>
		public static DataView GetOutStockDetailSN( string strOutStockDetailIDs )
		{
			int iAllCount = 0;
			DwpContants.enDataProxyError dateError = DwpContants.enDataProxyError.None;
			string ErrorInfo = string.Empty;
			int TotalCount = 0;

			string SQL = string.Empty;
			SQL = string.Format( @"
select d.OutStockDetailID, d.InvoiceDetailID,sn.SNCodeType,sn.SNName,bln.NCodeName as ItemLocationNCodeName
from IMSN sn
inner join SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
inner join SMInvoiceOutStockDetail d on
    d.OutStockDetailID = dsn.OutStockDetailID
left outer join BDItemLocation bl on 
    bl.ItemLocationID = sn.ItemLocationID
left outer join BDNCode bln on 
    bln.NCodeItemID = bl.ItemLocationID
where dsn.OutStockDetailID in ({0})
", GetSafeIDList( strOutStockDetailIDs ) );

			DataView dataView = ZalveZa.Data.WSSynCaller.DirectQuery( SQL, null, ref iAllCount, ref dateError, ref ErrorInfo, ref TotalCount );

			WinFunction.ParseDBReturn( iAllCount, dateError, ErrorInfo );

			DataTable dt = (DataTable)dataView.Table;
			dt.TableName = "条码清单";
			return dataView;
		}

		/// <summary>
		/// Keeps only the comma-separated parts that parse as long after trimming spaces and
		/// quotes, and rebuilds them as plain numbers. For "12, '7',abc" it returns "12,7". Null or
		/// empty input is returned as it is.
		/// </summary>
		private static string GetSafeIDList( string idList )
		{
			if( string.IsNullOrEmpty( idList ) )
				return idList;

			List<string> ids = new List<string>();
			foreach( string part in idList.Split( ',' ) )
			{
				long id;
				if( long.TryParse( part.Trim().Trim( '\'' ), out id ) )
					ids.Add( id.ToString() );
			}
			return string.Join( ",", ids.ToArray() );
		}

		/// <summary>
		/// True only when every comma-separated part, once trimmed, is wrapped in single quotes and
		/// has no quote inside. "'2','10'" passes; "'2',3" and "'a''b'" fail.
		/// </summary>
		private static bool IsQuotedList( string list )
		{
			if( string.IsNullOrEmpty( list ) )
				return false;

			foreach( string part in list.Split( ',' ) )
			{
				string item = part.Trim();
				if( item.Length < 2 || item[0] != '\'' || item[item.Length - 1] != '\'' || item.IndexOf( '\'', 1, item.Length - 2 ) >= 0 )
					return false;
			}
			return true;
		}
	}
}
