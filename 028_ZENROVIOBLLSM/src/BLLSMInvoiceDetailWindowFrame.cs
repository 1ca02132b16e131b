/*
 * Business logic for the window-frame part of an inbound invoice line. It saves, reads and copies
 * the frame rows, the cell, stick and note drawing rows, and the line's link to a door-structure
 * header, all through two DAL objects created in the constructor.
 * SMInvoiceDetailWindowFrame_Update loads the currently stored data outside the transaction, packs
 * it with the caller's tables into a DoorStructContext, and hands that context's SaveInTransaction
 * to DBHelper.ExecInTrans, which performs every write. GetDoorStructInfo reads the four part
 * tables and, when the line has a positive door-structure header ID, groups that header's
 * serialized structure blobs by type. OnGetSPTypeMethod maps numeric service codes to the names of
 * these public methods.
 */
namespace ZENROVIO.BLLSM
{
   using System;
   using System.Data;
   using ZENROVIO.BLLCommon;
   using ZENROVIO.DALFactorySM;
   using ZENROVIO.DALProfile;
   using ZENROVIO.IBLLSL;
   using ZENROVIO.IDALSM;
   using CYSAREX.DWPUB.BLL;
   
   /// <summary>
   /// 门窗部分处理类
   /// </summary>
   public class BLLSMInvoiceDetailWindowFrame : ZENROVIO.BLLCommon.BLLObjectBase
   {
      
      /// <summary>
      /// 入库单项表 访问DAL对象
      /// </summary>
      public IDALSMInvoiceDetail mSMInvoiceDetail = null;
      /// <summary>
      /// 门窗部分表 访问DAL对象
      /// </summary>
      public IDALSMInvoiceDetailWindowFrame mSMInvoiceDetailWindowFrame = null;
      
      /// <summary>
      /// 构造函数
      /// </summary>
      public BLLSMInvoiceDetailWindowFrame()
      {
         #region 初始化
         
         // Both DAL objects come from the DataOpeartion factory. Every method here, including the
         // nested context, goes through these fields.
         mSMInvoiceDetail = ((IDALSMInvoiceDetail)(DataOpeartion.CreateSMInvoiceDetail()));
         mSMInvoiceDetailWindowFrame = ((IDALSMInvoiceDetailWindowFrame)(DataOpeartion.CreateSMInvoiceDetailWindowFrame()));
         #endregion
         
      }
      
      /// <summary>
      /// 获取服务方法名称
      /// </summary>
      /// <returns>服务方法名称</returns>
      protected override string OnGetSPTypeMethod(int iSPType)
      {
         // Maps a numeric service code to the name of the public method that handles it. Each name
         // matches a method of this class exactly, and any code other than the three listed yields
         // an empty string.
         string strSP = "";
         switch (iSPType)
         {
            case 1026200:
               strSP = "SMInvoiceDetailWindowFrame_Update";
               break;
            case 1026201:
               strSP = "GetDoorStructInfo";
               break;
            case 1026202:
               strSP = "Copy";
               break;
            default:
               strSP = "";
               break;
         }
         return strSP;
      }
      
      /// <summary>
      /// SMInvoiceDetailWindowFrame_Update
      /// </summary>
      /// <param name="args">执行参数</param>
      /// <param name="BOMDoorStructHeaderID">款式ID</param>
      /// <param name="FactorySeriesID">款式ID</param>
      /// <param name="InvoiceDetailID">入库单项ID</param>
      /// <param name="DTWindowFrame">门窗部分列表</param>
      /// <param name="DTCell">门窗部分表-格子块</param>
      /// <param name="DTStick">门窗部分表-框格线</param>
      /// <param name="DTNote">门窗部分表-标注</param>
      /// <param name="FixedYTType">固化标记类型</param>
      /// <param name="ActivityYTType">激活标记类型</param>
      /// <param name="SLBOMParmCode">款式参数代码</param>
      /// <param name="SLBOMDoorParmValue">款式参数值</param>
      public void SMInvoiceDetailWindowFrame_Update(DALExecuteArgs args, t_BigID BOMDoorStructHeaderID, t_BigID FactorySeriesID, t_BigID InvoiceDetailID, 
         t_Table DTWindowFrame, t_Table DTCell, t_Table DTStick, t_Table DTNote, t_ID FixedYTType, t_ID ActivityYTType, t_nText SLBOMParmCode, 
         t_nText SLBOMDoorParmValue)
      {
         #region  封装事务参数
         
         // Everything the save needs is gathered into one context object. Its SaveInTransaction
         // method can then be passed as a delegate to DBHelper.ExecInTrans, which supplies only
         // the execution args.
         DoorStructContext context = new DoorStructContext();
         context.Owner = this;
         context.DoorStructHeaderKey = BOMDoorStructHeaderID;
         context.InvoiceDetailID = InvoiceDetailID;
         context.ParmCode = SLBOMParmCode;
         context.DoorParmValue = SLBOMDoorParmValue;
         context.FactorySeriesID = FactorySeriesID;
         context.FixedYTType = FixedYTType;
         context.ActivityYTType = ActivityYTType;
         context.CellTable = DTCell;
         context.StickTable = DTStick;
         context.NoteTable = DTNote;
         // The door-structure header BLL is obtained through BLLHelper's event by its numeric
         // code. It is used later only to delete the header previously linked to the line.
         context.DoorStructHeaderBLL = ((IBLLSLBOMDoorStructHeader)(BLLHelper.RaiseGetBLLObjectEvent(1101404)));
         // BOMDoorStructHeaderID is filled during the save from the line's stored value. ResetKey,
         // Remark and ResetDescription are created new and never changed afterwards, so every
         // inserted frame row gets whatever these fresh objects hold.
         context.BOMDoorStructHeaderID = new t_BigID();
         context.ResetKey = new t_BigID();
         context.Remark = new t_nDesc();
         context.ResetDescription = new t_nDesc();
         // IsNullToZero is applied to both type values before they are formatted into the
         // SMInvoiceDetailSL text during the save.
         context.FixedYTType.IsNullToZero();
         context.ActivityYTType.IsNullToZero();
         // These reads happen before ExecInTrans is called. WindowFrameTable holds the frame rows
         // currently stored for the line, InvoiceDetailTable holds the line itself (from which the
         // save reads the old header ID), and WindowFrameData is the caller's new set of frame
         // rows.
         context.WindowFrameTable = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.SMInvoiceDetailWindowFrame_Get(args, context.InvoiceDetailID)));
         context.WindowFrameData = DTWindowFrame.Value;
         context.InvoiceDetailTable = ((System.Data.DataTable)(mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDOnly(args, new t_BigID(), context.InvoiceDetailID)));
         #endregion
         
         // All writes happen inside context.SaveInTransaction, which ExecInTrans runs with the
         // same args; this method itself writes nothing.
         DBHelper.ExecInTrans(args, new DBHelper.ExecInTransDelegate(context.SaveInTransaction));
      }
      
      /// <summary>
      /// 更新入库单项的门窗尺寸描述
      /// </summary>
      /// <param name="args">执行参数</param>
      /// <param name="InvoiceDetailID">入库单项ID</param>
      /// <param name="SLBOMParmCode">款式参数代码</param>
      /// <param name="SLBOMDoorParmValue">款式参数值</param>
      private void ModifyDoorSizeDesc(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nText SLBOMParmCode, t_nText SLBOMDoorParmValue)
      {
         // Builds a code=value summary from two carriage-return separated lists and writes it to
         // the invoice line. When either list is null, nothing is written.
         if ((SLBOMParmCode.Value == null) || (SLBOMDoorParmValue.Value == null))
         {
            return;
         }
         // Codes and values are paired by position. For example, codes "W\rH" with values
         // "1200\r800" give the summary "W=1200;H=800".
         string[] arrParmCode = SLBOMParmCode.Value.ToString().Split(new char[] { '\r' });
         string[] arrParmValue = SLBOMDoorParmValue.Value.ToString().Split(new char[] { '\r' });
         string strDesc = "";
         for (int i = 0; i < arrParmCode.Length; i++)
         {
            string strCode = arrParmCode[i];
            string strValue = arrParmValue[i];
            // Empty code segments are skipped entirely, so they add neither a pair nor a
            // separator.
            if (strCode != "")
            {
               decimal decValue;
               // A value that does not parse as a decimal leaves decValue at 0, so that pair is
               // written as code=0.
               decimal.TryParse(strValue, out decValue);
               if (strDesc != "")
               {
                  strDesc = strDesc + ";";
               }
               strDesc = string.Concat(new object[] { strDesc, strCode, "=", decValue });
            }
         }
         // The result is a fragment of two column assignments, with single quotes doubled so they
         // stay inside the quoted literals. With the example above it becomes
         // DoorSizeDesc='W=1200;H=800',RelateParmCode= followed by the raw code list in quotes. If
         // every code is empty, nothing is written.
         if (strDesc != "")
         {
            strDesc = "DoorSizeDesc='" + strDesc.Replace("'", "''") + "',RelateParmCode='" + SLBOMParmCode.Value.Replace("'", "''") + "'";
            mSMInvoiceDetailWindowFrame.ModifySMInvoiceDetailSL(args, InvoiceDetailID, new t_nDesc(strDesc));
         }
      }
      
      /// <summary>
      /// GetDoorStructInfo
      /// </summary>
      /// <param name="args">执行参数</param>
      /// <param name="InvoiceDetailID">入库单项ID</param>
      /// <param name="DTCell">门窗部分表-格子块</param>
      /// <param name="DTStick">门窗部分表-框格线</param>
      /// <param name="DTNote">门窗部分表-标注</param>
      /// <param name="DTSL">门窗部分表-SL</param>
      /// <param name="CellInfo">门窗格子块的结构信息</param>
      /// <param name="StickInfo">门窗框格线的结构信息</param>
      /// <param name="NoteInfo">门窗标注的结构信息</param>
      public void GetDoorStructInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_Table DTCell, out t_Table DTStick, out t_Table DTNote, 
         out t_Table DTSL, out t_Object CellInfo, out t_Object StickInfo, out t_Object NoteInfo)
      {
         #region  系统变量初始化
         
         // Each out table is created and filled from its own DAL query for the line, whether or
         // not a structure header exists.
         DTCell = new t_Table();
         DTStick = new t_Table();
         DTNote = new t_Table();
         DTSL = new t_Table();
         DTCell.Value = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetStructCell(args, InvoiceDetailID)));
         DTStick.Value = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetStructStick(args, InvoiceDetailID)));
         DTNote.Value = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetStructNote(args, InvoiceDetailID)));
         DTSL.Value = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetStructSL(args, InvoiceDetailID)));
         #endregion
         #region 查询BOMDoorStructHeaderID
         
         // The header ID keeps its unset value when the line has no row, and becomes 0 when the
         // column is DBNull. In both cases the positive check below fails and no structure blobs
         // are loaded.
         t_BigID BOMDoorStructHeaderID = new t_BigID();
         System.Data.DataTable mydtUpdate = ((System.Data.DataTable)(mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDOnly(args, new t_BigID(), InvoiceDetailID)));
         try
         {
            if ((mydtUpdate.Rows.Count > 0))
            {
               BOMDoorStructHeaderID.Value = ((long?)(mydtUpdate.Rows[0]["BOMDoorStructHeaderID"] == System.DBNull.Value ? 0 : System.Convert.ToInt64(mydtUpdate.Rows[0]["BOMDoorStructHeaderID"])));
            }
         }
         finally
         {
            // The lookup table is disposed as soon as the header ID has been read.
            if ((mydtUpdate != null)) mydtUpdate.Dispose();
         }
         #endregion
         // The three lists are always assigned to the out objects, so callers get empty lists
         // rather than unset values when there is no header.
         CellInfo = new t_Object();
         StickInfo = new t_Object();
         NoteInfo = new t_Object();
         
         System.Collections.Generic.List<byte[]> ListCellInfo = ((System.Collections.Generic.List<byte[]>)(new System.Collections.Generic.List<byte[]>()));
         System.Collections.Generic.List<byte[]> ListStickInfo = new System.Collections.Generic.List<byte[]>();
         System.Collections.Generic.List<byte[]> ListNoteInfo = new System.Collections.Generic.List<byte[]>();
         #region 得到结构信息
         
         if ((BOMDoorStructHeaderID.Value > 0))
         {
            // Each serial row carries a StructInfoType and a byte array: type 0 goes to cells, 1
            // to sticks, 2 to notes, and any other type is dropped. Within each list, blobs keep
            // the order in which GetStructHeaderSerial returned them.
            System.Data.DataTable dt = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetStructHeaderSerial(args, BOMDoorStructHeaderID)));
            try
            {
               foreach (System.Data.DataRow dr in dt.Rows)
               {
                  int intStructInfoType = System.Convert.ToInt32(dr["StructInfoType"]);
                  if ((intStructInfoType == 0))
                  {
                     ListCellInfo.Add(((byte[])(dr["StructInfo"])));
                     continue;
                  }
                  if ((intStructInfoType == 1))
                  {
                     ListStickInfo.Add(((byte[])(dr["StructInfo"])));
                     continue;
                  }
                  if ((intStructInfoType == 2))
                  {
                     ListNoteInfo.Add(((byte[])(dr["StructInfo"])));
                  }
               }
            }
            finally
            {
               if ((dt != null)) dt.Dispose();
            }
         }
         #endregion
         CellInfo.Value = ListCellInfo;
         StickInfo.Value = ListStickInfo;
         NoteInfo.Value = ListNoteInfo;
      }
      
      /// <summary>
      /// Copy
      /// </summary>
      /// <param name="args">执行参数</param>
      /// <param name="FromInvoiceDetailID">入库单项ID</param>
      /// <param name="ToInvoiceDetailID">入库单项ID</param>
      public void Copy(DALExecuteArgs args, t_BigID FromInvoiceDetailID, t_BigID ToInvoiceDetailID)
      {
         try
         {
            // Copying is delegated entirely to the DAL, which receives both invoice line IDs
            // unchanged.
            mSMInvoiceDetailWindowFrame.Copy(args, FromInvoiceDetailID, ToInvoiceDetailID);
         }
         finally
         {
         }
      }
      
      /// <summary>
      /// 门窗部分更新的事务参数
      /// </summary>
      private sealed class DoorStructContext
      {
         /// <summary>
         /// InvoiceDetailTable and WindowFrameTable are loaded before the transaction.
         /// DoorStructHeaderKey is the header the caller wants linked, while BOMDoorStructHeaderID
         /// receives the header currently stored on the line. Owner gives access to the DAL and to
         /// the private ModifyDoorSizeDesc, which a nested class is allowed to call.
         /// </summary>
         public System.Data.DataTable InvoiceDetailTable;
         public t_BigID BOMDoorStructHeaderID;
         public t_BigID DoorStructHeaderKey;
         public IBLLSLBOMDoorStructHeader DoorStructHeaderBLL;
         public t_BigID InvoiceDetailID;
         public t_nText ParmCode;
         public t_nText DoorParmValue;
         public t_BigID FactorySeriesID;
         public t_ID FixedYTType;
         public t_ID ActivityYTType;
         public System.Data.DataTable WindowFrameTable;
         public System.Data.DataTable WindowFrameData;
         public t_nDesc Remark;
         public t_BigID ResetKey;
         public t_nDesc ResetDescription;
         public t_Table CellTable;
         public t_Table StickTable;
         public t_Table NoteTable;
         public BLLSMInvoiceDetailWindowFrame Owner;
         
         /// <summary>
         /// 在事务中保存门窗部分
         /// </summary>
         /// <param name="args">执行参数</param>
         internal void SaveInTransaction(DALExecuteArgs args)
         {
            // Runs the save in a fixed order: delete the old header if needed, write the size
            // summary and the new header link, replace the frame rows, then clear and reinsert
            // cells, notes and sticks.
            IDALSMInvoiceDetailWindowFrame mSMInvoiceDetailWindowFrame = Owner.mSMInvoiceDetailWindowFrame;
            #region  更新DoorStructID
            
            try
            {
               // The old header is deleted only when all of these hold: the line has a row, both
               // the stored and requested header IDs are positive, they differ, and the stored
               // header's IsUnDisplay flag is true. For example, stored 10 with requested 12 and
               // IsUnDisplay true deletes header 10, while requested 10 or 0 leaves it in place.
               if ((InvoiceDetailTable.Rows.Count > 0))
               {
                  BOMDoorStructHeaderID.SetValueWithObject(InvoiceDetailTable.Rows[0]["BOMDoorStructHeaderID"]);
                  if ((((BOMDoorStructHeaderID.Value > 0)) 
                              && ((DoorStructHeaderKey.Value > 0))))
                  {
                     if ((BOMDoorStructHeaderID.Value != DoorStructHeaderKey.Value))
                     {
                        // The old header row is fetched only to read IsUnDisplay, and that table
                        // is disposed in the finally below.
                        System.Data.DataTable dataTable = ((System.Data.DataTable)(mSMInvoiceDetailWindowFrame.GetBOMDoorStructHeader(args, BOMDoorStructHeaderID)));
                        try
                        {
                           if ((dataTable.Rows.Count > 0))
                           {
                              if (Convert.ToBoolean(dataTable.Rows[0]["IsUnDisplay"]))
                              {
                                 DoorStructHeaderBLL.Delete(args, BOMDoorStructHeaderID);
                              }
                           }
                        }
                        finally
                        {
                           if ((dataTable != null)) dataTable.Dispose();
                        }
                     }
                  }
               }
            }
            finally
            {
               // InvoiceDetailTable is disposed here whatever happens above, so nothing later in
               // this method may read it.
               if ((InvoiceDetailTable != null)) InvoiceDetailTable.Dispose();
            }
            // The size summary and the new header and series link are written before the old frame
            // rows are deleted and rewritten.
            Owner.ModifyDoorSizeDesc(args, InvoiceDetailID, ParmCode, DoorParmValue);
            mSMInvoiceDetailWindowFrame.UpdateDoorStructID(args, InvoiceDetailID, DoorStructHeaderKey, FactorySeriesID);
            #endregion
            mSMInvoiceDetailWindowFrame.DeleteSMInvoiceDetailWindowFrame(args, InvoiceDetailID);
            #region  更新入库单项门窗部分款式参数 SMInvoiceDetailSL
            
            // This is the second write to SMInvoiceDetailSL, this time with the two type values.
            // For example, FixedYTType 1 and ActivityYTType 0 give "FixedYTType=1 ,
            // ActivityYTType=0".
            t_nDesc Info = new t_nDesc();
            Info.Value = ((string)(string.Concat(new object[] { "FixedYTType=", FixedYTType.Value, " , ActivityYTType=", ActivityYTType.Value })));
            mSMInvoiceDetailWindowFrame.ModifySMInvoiceDetailSL(args, InvoiceDetailID, Info);
            #endregion
            #region  插入门窗列表部分- SMInvoiceDetailWindowFrame部分
            
            System.Data.DataView dataView = new System.Data.DataView(WindowFrameTable);
            // One insert is made per incoming frame row. The stored rows were deleted just above,
            // so the incoming table becomes the line's full new set.
            foreach (System.Data.DataRow row in WindowFrameData.Rows)
            {
               // A DBNull frame row ID is read as 0.
               long InvoiceDetailWindowFrameID = ((row["InvoiceDetailWindowFrameID"] != DBNull.Value) ? System.Convert.ToInt64(row["InvoiceDetailWindowFrameID"]) : 0);
               t_Qty kitQty = new t_Qty(row["ItemAttrib1"]);
               t_Qty unitNoteQty = new t_Qty(row["ItemAttrib2"]);
               t_Qty unitFrameQty = new t_Qty(row["ItemAttrib3"]);
               t_nDesc remark = new t_nDesc(Remark.Value);
               t_nDesc glassName = new t_nDesc(row["ItemAttrib6"]);
               // The change rate is fixed at 1 for every inserted row rather than read from the
               // row.
               t_Qty Changerate = new t_Qty(new decimal?(1));
               t_Qty glassWidth = new t_Qty(row["SndPureQty"]);
               t_Price Price = new t_Price(row["Price"]);
               t_BigID FittingBOMHeaderID = new t_BigID();
               t_nDesc shapeName = new t_nDesc(row["BOMDoorShapeName"]);
               FittingBOMHeaderID.SetValueWithObject(row["FittingBOMHeaderID"]);
               // These flag columns are read as Int16, with DBNull becoming 0, before being
               // wrapped in t_Bool. IsContainsShaShan is read as a boolean instead and then turned
               // into a byte of 1 or 0.
               t_Bool IsPurchaseGlass = new t_Bool((object)((row["IsPurchaseGlass"] != DBNull.Value) ? (int)Convert.ToInt16(row["IsPurchaseGlass"]) : 0));
               t_Bool IsContainConvert = new t_Bool((object)((row["IsContainConvert"] != DBNull.Value) ? (int)Convert.ToInt16(row["IsContainConvert"]) : 0));
               t_Bool IsContainLayer = new t_Bool((object)((row["IsContainLayer"] != DBNull.Value) ? (int)Convert.ToInt16(row["IsContainLayer"]) : 0));
               t_nDesc structCode = new t_nDesc(row["BOMDoorShapeIndexName"]);
               t_nDesc SndUOMName = new t_nDesc(row["Description"]);
               t_Qty doorComputePrice = new t_Qty(row["DoorComputePrice"]);
               t_Amount TotalAmount = new t_Amount(row["TotalAmount"]);
               t_Qty ActualArea = new t_Qty(row["ActualArea"]);
               bool blnShaShan = ((row["IsContainsShaShan"] != DBNull.Value) ? Convert.ToBoolean(row["IsContainsShaShan"]) : false);
               t_BigID GlassItemNCodeID = new t_BigID();
               GlassItemNCodeID.SetValueWithObject(row["GlassItemNCodeID"]);
               t_BigID UnitProgramID = new t_BigID();
               UnitProgramID.SetValueWithObject(row["UnitProgramID"]);
               t_Bool IsContainsShaShan = new t_Bool(new byte?((byte)(blnShaShan ? 1 : 0)));
               t_BigID KitID = new t_BigID();
               KitID.SetValueWithObject(row["KitID"]);
               if ((InvoiceDetailWindowFrameID > 0))
               {
                  dataView.RowFilter = ("InvoiceDetailWindowFrameID=" + InvoiceDetailWindowFrameID);
               }
               mSMInvoiceDetailWindowFrame.InsertSMInvoiceDetailWindowFrame(args, InvoiceDetailID, ResetKey, kitQty, unitNoteQty, unitFrameQty, ResetDescription, remark, glassName, Changerate, glassWidth, SndUOMName, Price, structCode, IsPurchaseGlass, IsContainConvert, IsContainLayer, doorComputePrice, FittingBOMHeaderID, TotalAmount, ActualArea, IsContainsShaShan, GlassItemNCodeID, UnitProgramID, shapeName, KitID);
            }
            #endregion
            // DeleleAllDoorInfo is called once for the line before any of the three tables is
            // inserted. Each table is then skipped when it is null.
            System.Data.DataTable dtCell = CellTable.Value;
            System.Data.DataTable dtStick = StickTable.Value;
            System.Data.DataTable dtNote = NoteTable.Value;
            mSMInvoiceDetailWindowFrame.DeleleAllDoorInfo(args, InvoiceDetailID);
            #region  插入门窗格子部分（包括格子块的处理） 的处理
            
            if ((dtCell != null))
            {
               // The generated cell ID comes back through this shared out variable and is
               // overwritten on each row; nothing later in this method reads it.
               t_BigID BOMDoorCellID = new t_BigID();
               foreach (System.Data.DataRow dr in dtCell.Rows)
               {
                  t_nDesc BOMDoorWinType = new t_nDesc(dr["BOMDoorWinType"]);
                  t_ID BOMDoorListID = new t_ID(dr["BOMDoorListID"]);
                  t_Float BOMDoorStartX = new t_Float(dr["BOMDoorStartX"]);
                  t_Float BOMDoorStartY = new t_Float(dr["BOMDoorStartY"]);
                  t_nDesc BOMDoorCellName = new t_nDesc(dr["BOMDoorCellName"]);
                  t_Float BOMDoorWidth = new t_Float(dr["BOMDoorWidth"]);
                  t_Float BOMDoorHeight = new t_Float(dr["BOMDoorHeight"]);
                  t_ID BOMDoorSideWidth = new t_ID(dr["BOMDoorSideWidth"]);
                  t_nDesc BOMDoorCurrentID = new t_nDesc(dr["BOMDoorCurrentID"]);
                  t_ID BOMDoorDistrictID = new t_ID(dr["BOMDoorDistrictID"]);
                  t_Float BOMDoorH = new t_Float(dr["BOMDoorH"]);
                  t_Float BOMDoorW = new t_Float(dr["BOMDoorW"]);
                  t_Float BOMDoorHP = new t_Float(dr["BOMDoorHP"]);
                  t_Float BOMDoorWP = new t_Float(dr["BOMDoorWP"]);
                  t_nDesc BOMDoorShapeIndexName = new t_nDesc(dr["BOMDoorShapeIndexName"]);
                  t_BigID UnitProgramID = new t_BigID(dr["UnitProgramID"]);
                  mSMInvoiceDetailWindowFrame.InsertCell(args, out BOMDoorCellID, InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorStartX, BOMDoorStartY, BOMDoorCellName, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName, UnitProgramID);
               }
            }
            #endregion
            #region  插入门窗标注部分 的处理
            
            if ((dtNote != null))
            {
               // Notes are inserted after cells. The cell reference each note stores is copied
               // from its own BOMDoorCellID column, not taken from the IDs that InsertCell
               // returned above.
               t_BigID BackID = new t_BigID();
               foreach (System.Data.DataRow dr in dtNote.Rows)
               {
                  t_nDesc BOMDoorNoteWinType = new t_nDesc(dr["BOMDoorWinType"]);
                  t_nDesc BOMDoorNoteName = new t_nDesc(dr["BOMDoorNoteName"]);
                  t_ID BOMDoorPX = new t_ID(dr["BOMDoorPX"]);
                  t_ID BOMDoorPY = new t_ID(dr["BOMDoorPY"]);
                  t_ID BOMDoorNoteCellID = new t_ID(dr["BOMDoorCellID"]);
                  t_ID BOMDoorDrawHeight = new t_ID(dr["BOMDoorDrawHeight"]);
                  // The HengShu and FirstCell flags follow the same rule as the frame flags: read
                  // as Int16, with DBNull becoming 0.
                  t_Bool BOMDoorHengShu = new t_Bool((object)((dr["BOMDoorHengShu"] != DBNull.Value) ? (int)Convert.ToInt16(dr["BOMDoorHengShu"]) : 0));
                  t_Bool BOMDoorFirstCell = new t_Bool((object)((dr["BOMDoorFirstCell"] != DBNull.Value) ? (int)Convert.ToInt16(dr["BOMDoorFirstCell"]) : 0));
                  t_nDesc BOMDoorNoteDetail = new t_nDesc(dr["BOMDoorNoteDetail"]);
                  t_nDesc BOMDoorNotePositions = new t_nDesc(dr["BOMDoorPositions"]);
                  t_ID BOMDoorStartX = new t_ID(dr["BOMDoorStartX"]);
                  t_ID BOMDoorStartY = new t_ID(dr["BOMDoorStartY"]);
                  t_ID BOMDoorEndX = new t_ID(dr["BOMDoorEndX"]);
                  t_ID BOMDoorEndY = new t_ID(dr["BOMDoorEndY"]);
                  mSMInvoiceDetailWindowFrame.InsertNote(args, out BackID, InvoiceDetailID, BOMDoorNoteWinType, BOMDoorNoteName, BOMDoorPX, BOMDoorPY, BOMDoorNoteCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, BOMDoorNoteDetail, BOMDoorNotePositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY);
               }
            }
            #endregion
            #region  插入门窗表的框格线（棂子） 处理
            
            if ((dtStick != null))
            {
               // Sticks are inserted last, one per row; the ID returned in BackID is overwritten
               // on each row.
               t_BigID BackID = new t_BigID();
               foreach (System.Data.DataRow dr in dtStick.Rows)
               {
                  t_nDesc BOMDoorWinType = new t_nDesc(dr["BOMDoorWinType"]);
                  t_ID BOMDoorListID = new t_ID(dr["BOMDoorListID"]);
                  t_Float BOMDoorSStartX = new t_Float(dr["BOMDoorSStartX"]);
                  t_Float BOMDoorSStartY = new t_Float(dr["BOMDoorSStartY"]);
                  t_Float BOMDoorStartX = new t_Float(dr["BOMDoorStartX"]);
                  t_Float BOMDoorStartY = new t_Float(dr["BOMDoorStartY"]);
                  t_Float BOMDoorWidth = new t_Float(dr["BOMDoorWidth"]);
                  t_Float BOMDoorHeight = new t_Float(dr["BOMDoorHeight"]);
                  t_Float BOMDoorScale = new t_Float(dr["BOMDoorScale"]);
                  t_ID BOMDoorParentID = new t_ID(dr["BOMDoorParentID"]);
                  // The BOMDoorChildID column is passed through the BOMDoorOutID parameter, and as
                  // a t_Desc rather than an ID type.
                  t_Desc BOMDoorOutID = new t_Desc(dr["BOMDoorChildID"]);
                  t_ID BOMDoorCurrentID = new t_ID(dr["BOMDoorCurrentID"]);
                  t_Bool BOMDoorIsSteel = new t_Bool((object)((dr["BOMDoorIsSteel"] != DBNull.Value) ? (int)Convert.ToInt16(dr["BOMDoorIsSteel"]) : 0));
                  t_Bool BOMDoorisHorizo = new t_Bool((object)((dr["BOMDoorisHorizo"] != DBNull.Value) ? (int)Convert.ToInt16(dr["BOMDoorisHorizo"]) : 0));
                  // Note width and height are wrapped as t_Formula, while the other sizes and
                  // positions use t_Float.
                  t_Formula BOMDoorNoteWidth = new t_Formula(dr["BOMDoorNoteWidth"]);
                  t_Formula BOMDoorNoteHeight = new t_Formula(dr["BOMDoorNoteHeight"]);
                  t_Float BOMDoorH2 = new t_Float(dr["BOMDoorH2"]);
                  t_Float BOMDoorW2 = new t_Float(dr["BOMDoorW2"]);
                  t_Float BOMDoorW3 = new t_Float(dr["BOMDoorW3"]);
                  t_Float BOMDoorH2P = new t_Float(dr["BOMDoorH2P"]);
                  t_Float BOMDoorW2P = new t_Float(dr["BOMDoorW2P"]);
                  t_Float BOMDoorW3P = new t_Float(dr["BOMDoorW3P"]);
                  t_ID BOMDoorFrameNum = new t_ID(dr["BOMDoorFrameNum"]);
                  t_nDesc BOMDoorFrameName = new t_nDesc(dr["BOMDoorFrameName"]);
                  t_Float BOMDoorP1X = new t_Float(dr["BOMDoorP1X"]);
                  t_Float BOMDoorP1Y = new t_Float(dr["BOMDoorP1Y"]);
                  t_Float BOMDoorP2X = new t_Float(dr["BOMDoorP2X"]);
                  t_Float BOMDoorP2Y = new t_Float(dr["BOMDoorP2Y"]);
                  t_Float BOMDoorLen1 = new t_Float(dr["BOMDoorLen1"]);
                  t_Float BOMDoorLen2 = new t_Float(dr["BOMDoorLen2"]);
                  t_ID BOMDoorDrawID = new t_ID(dr["BOMDoorDrawID"]);
                  mSMInvoiceDetailWindowFrame.InsertStick(args, out BackID, InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorOutID, BOMDoorCurrentID, BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2, BOMDoorDrawID);
               }
            }
            #endregion
         }
      }
   }
}
