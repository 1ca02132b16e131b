/*
 * Implements the business layer for a category (NCode) tree and its window-level hierarchy by
 * checking input and passing each operation to data-access objects that the constructor takes from
 * factory classes. The plain tree methods check for duplicates or existing links, then call the
 * tree view DAL and hand results back through out parameters, return values or args.SelectResult.
 * The window-level and profile-series methods first read linked rows outside any delegate, such as
 * the parent category item and the door structure series. They then put the paired writes, level
 * or series table plus category item, into a delegate run by DBHelper.ExecInTrans.
 * OnGetSPTypeMethod maps each NCodeTreeViewSPType value to a method-name string for the base
 * class.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALWP;
using ZENROVIO.IDALMM;
namespace ZENROVIO.BLLBD
{
	/// <summary>
	/// Holds no state other than the five DAL references set in the constructor, so one instance
	/// can serve repeated calls.
	/// </summary>
	public class BLLBDNCodeTreeView : BLLObjectBase, IBLLBD.IBLLBDNCodeTreeView
	{
        /// <summary>
        /// Tree view DAL; most methods read and write the category tree through this reference.
        /// </summary>
        public IDALBD.IDALBDNCodeTreeView mBDNCodeTV;
        /// <summary>
        /// Category DAL, used only to write upload records after updating or deleting class 1005
        /// items.
        /// </summary>
        public IDALBD.IDALBDNCode mBDNCode;
        /// <summary>
        /// Item base DAL, used only by Update to refresh item property full names.
        /// </summary>
        public IDALMM.IDALMMItemBase mMMItemBase;
        /// <summary>
        /// Window-level table DAL, used for duplicate-name checks, child checks and the level-side
        /// writes.
        /// </summary>
        public IDALWP.IDALWPFactorySeriesLevel mWPFactorySeriesLevel;
        public IDALWP.IDALWPFactorySeries mWPFactorySeries;

        public BLLBDNCodeTreeView()
        {
            // Each factory result is cast to its interface, so a factory returning some other type
            // fails here with InvalidCastException rather than at first use.
            mBDNCodeTV = (IDALBDNCodeTreeView) ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDNCodeTreeView();
            mMMItemBase = (IDALMMItemBase) ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMItemBase();
            mWPFactorySeriesLevel = (IDALWPFactorySeriesLevel) ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesLevel();
            mWPFactorySeries = (IDALWPFactorySeries) ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeries();
            mBDNCode = (IDALBDNCode) ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDNCode();
        }

        #region BLL代码

        /// <summary>
        /// Every listed enum value maps to a string identical to its member name; any value not
        /// listed falls to the default branch and yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            //获取该业务层应对应的存储过程或方法
            string strReturn = "";
            switch (iSPType)
            {
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_UpdateWindowLevel:     //窗型目录层次
                    strReturn = "BLLBDNCodeTreeView_UpdateWindowLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_InsertWindowLevel:     //窗型目录层次
                    strReturn = "BLLBDNCodeTreeView_InsertWindowLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_DeleteWindowLevel:     //窗型目录层次
                    strReturn = "BLLBDNCodeTreeView_DeleteWindowLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_UpdateParentWindowLevel:     //窗型目录父层次
                    strReturn = "BLLBDNCodeTreeView_UpdateParentWindowLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_UpdateWindowParentLevel:     //窗型目录层次
                    strReturn = "BLLBDNCodeTreeView_UpdateWindowParentLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_BacthUpdateWindowParentLevel:     //窗型目录层次
                    strReturn = "BLLBDNCodeTreeView_BacthUpdateWindowParentLevel";
                    break;
                
                // The generic operation names below use the same pattern as the prefixed
                // window-level names above.
                case (int)NCodeTreeViewSPType.Insert:     //插入
                    strReturn = "Insert";
                    break;
                case (int)NCodeTreeViewSPType.Update:     //修改
                    strReturn = "Update";
                    break;
                case (int)NCodeTreeViewSPType.Delete:     //删除
                    strReturn = "Delete";
                    break;
                case (int)NCodeTreeViewSPType.ExistsItem:     //判断是否已存在关联
                    strReturn = "ExistsItem";
                    break;
                case (int)NCodeTreeViewSPType.Transfer:     //与参数单位关联
                    strReturn = "Transfer";
                    break;
                case (int)NCodeTreeViewSPType.Transfer4CanningType:     //与标准表关联
                    strReturn = "Transfer4CanningType";
                    break;
                case (int)NCodeTreeViewSPType.Transfer4Node:     //移动节点
                    strReturn = "Transfer4Node";
                    break;
                case (int)NCodeTreeViewSPType.BatchTransfer4Node:     //批量移动节点
                    strReturn = "BatchTransfer4Node";
                    break;
                case (int)NCodeTreeViewSPType.GetNCodeItemID4NoExistsItem:     //分类范围选择中查询未关联物料列表
                    strReturn = "GetNCodeItemID4NoExistsItem";
                    break;
                case (int)NCodeTreeViewSPType.GetNCodeRegionLevel:     //窗型目录 - 树型加载选中节点的父节点
                    strReturn = "GetNCodeRegionLevel";
                    break;
                case (int)NCodeTreeViewSPType.BLLBDNCodeTreeView_UpdateForbiddenToNetOrder:     //更改禁用订单的字段值
                    strReturn = "BLLBDNCodeTreeView_UpdateForbiddenToNetOrder";
                    break;
                default:
                    strReturn = "";
                    break;
            }
            return strReturn;
        }

        
        #region 物料类型(窗型目录)
        /// <summary>
        /// 分类范围列表 - 树型加载选中节点的父节点
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeClassID"></param>
        public void GetNCodeRegionLevel( DALExecuteArgs args, t_ID NCodeClassID )
        {
            // The permission flag is read fresh on each call and passed to the DAL, so the
            // returned rows can differ when the flag changes.
            bool mApp_PermissionData = PermissionControl.APP_PermissionData;
            DataTable dt = mBDNCodeTV.GetNCodeRegionLevel( args, NCodeClassID, mApp_PermissionData );
            // The result goes back to the caller through args.SelectResult, not a return value.
            args.SelectResult = dt;
        }

        /// <summary>
        /// 插入物料编码 - 窗型类别
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeReturn"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="NCode"></param>
        /// <param name="NCodeName"></param>
        /// <param name="Description"></param>
        /// <param name="ParentNCodeItemID"></param>
        /// <param name="NCodeIsLeaf"></param>
        public void Insert( DALExecuteArgs args, out t_BigID NCodeItemID, out t_NumCode NCodeReturn,
            t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf )
        {
            // The out parameters are set before anything else because NCodeItemID is read by the
            // duplicate-name check below, which gets ID 0 for a new record.
            NCodeItemID = new t_BigID( 0 );
            NCodeReturn = new t_NumCode();

            // Class 2082 is rejected before any database access.
            if( NCodeClassID.Value == 2082 )
            {
                throw new Exception( "无法在【补料】目录下添加类别！" );
            }
            //检查是否已存在相同记录 
            t_Bool ExistsItem = mBDNCodeTV.ExistsNCodeName( args, NCodeClassID, NCodeName, NCodeItemID );
            // The check's value is compared by its string form: only "0" counts as no duplicate,
            // and any other value, such as 1, takes the throw branch.
            if( ExistsItem.Value.ToString() == "0" )
            {
                // On success, the DAL fills NCodeItemID and NCodeReturn, replacing the zero and
                // empty values set above.
                mBDNCodeTV.Insert( args, out NCodeItemID, out NCodeReturn, NCodeClassID, NCode, NCodeName, Description, ParentNCodeItemID, NCodeIsLeaf );
            }
            else
            {
                throw new Exception( "该名称已存在！" );
            }

        }

        /// <summary>
        /// 更新物料编码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="NCode"></param>
        /// <param name="NCodeName"></param>
        public void Update( DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName )
        {
            
            //检查是否已存在相同名称的编码
            t_Bool ExistsItem = mBDNCodeTV.ExistsNCodeName( args, NCodeClassID, NCodeName, NCodeItemID );
            // Any value other than "0" aborts before either write below runs.
            if ( ExistsItem.Value.ToString() != "0" )
            {
                throw new Exception( "该名称已存在！" );
            }

            //更新数据库数据
            mBDNCodeTV.Update( args, NCodeItemID, NCodeClassID, NCode, NCodeName );

            //修改字段属性
            mMMItemBase.UpdateItemPropertyFullName( args, NCodeItemID );

            // Only class 1005 writes an upload record, with status 1 here; Delete uses status 2
            // for the same class.
            if (NCodeClassID.Value == 1005)     //窗型
            {
                mBDNCode.APPUploadDataRecord_Update(args, new t_Status(1), NCodeClassID, NCodeItemID, new t_Bool(1), new t_Bool(1));
            }
        }

        /// <summary>
        /// 删除编码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        public void Delete( DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID )
        {
            // The delete runs first, and the upload record for class 1005 is written only if it
            // returns without throwing.
            mBDNCodeTV.Delete( args, NCodeItemID, NCodeClassID );

            if ( NCodeClassID.Value == 1005 )     //窗型
            {
                t_Status status = new t_Status( 2 );
                t_Bool B1 = new t_Bool( 1 );
                mBDNCode.APPUploadDataRecord_Update(args, status, NCodeClassID, NCodeItemID, B1, B1);
            }
        }

        /// <summary>
        /// 修改父类关系
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="RegionNCodeID"></param>
        public void Transfer( DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID RegionNCodeID )
        {
            // A direct pass-through with no checks; RegionNCodeID becomes the new parent region.
            mBDNCodeTV.Transfer( args, NCodeItemID, NCodeClassID, RegionNCodeID );
        }
        /// <summary>
        /// 将窗层与标准表建立关系
        /// </summary>
        /// <param name="NCodeItemID"></param>
        public void Transfer4CanningType( DALExecuteArgs args, t_BigID NCodeItemID,  t_BigID CanningTypeNCodeID )
        {
            // A direct pass-through linking the item to the given canning-type category item.
            mBDNCodeTV.Transfer4CanningType( args, NCodeItemID, CanningTypeNCodeID );
        }
        /// <summary>
        /// 移动节点
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="ParentNCodeItemID"></param>
        public void Transfer4Node( DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID ParentNCodeItemID )
        {
            //判断目标节点是否已存在关联
            t_Bool ExistsItem = mBDNCodeTV.ExistsItem(args, NCodeClassID, ParentNCodeItemID);
            // The link check is made against the target parent node, not the node being moved; a
            // linked target stops the move.
            if(ExistsItem.Value.ToString() != "0")
            {
                throw new Exception("所选树节点已存在关联，无法移动到该节点！");
            }
            
            //执行目标新节点的插入
            mBDNCodeTV.Transfer4Node( args, NCodeItemID, NCodeClassID, ParentNCodeItemID );
        }
        /// <summary>
        /// 目录树批量转移节点
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemIDs"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="ParentNCodeItemID"></param>
        public void BatchTransfer4Node(DALExecuteArgs args, t_nText NCodeItemIDs, t_ID NCodeClassID, t_BigID ParentNCodeItemID)
        {
            // Expects comma-separated item IDs, for example "12,15", which moves item 12 and then
            // item 15 under the same parent.
            string strNCodeItemIDs = NCodeItemIDs.Value.ToString();
            string[] arr = strNCodeItemIDs.Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                // Convert.ToInt32 throws FormatException on an empty entry, for example from a
                // trailing comma, and OverflowException on values beyond Int32.
                t_BigID NCodeItemID = new t_BigID(Convert.ToInt32(arr[i]));

                //判断目标节点是否已存在关联
                t_Bool ExistsItem = mBDNCodeTV.ExistsItem(args, NCodeClassID, ParentNCodeItemID);
                if (ExistsItem.Value.ToString() != "0")
                {
                    throw new Exception("所选树节点已存在关联，无法移动到该节点！");
                }

                //执行目标新节点的插入
                mBDNCodeTV.Transfer4Node(args, NCodeItemID, NCodeClassID, ParentNCodeItemID);
            }
        }

        /// <summary>
        /// 判断是否已存在关联
        /// </summary>
        public void ExistsItem( DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, out t_Bool bExists )
        {
            // The DAL takes the class ID before the item ID, the reverse of this method's
            // parameter order.
            bExists = mBDNCodeTV.ExistsItem( args, NCodeClassID, NCodeItemID );
        }

        /// <summary>
        /// 分类范围选择中查询未关联物料列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeClassID"></param>
        public void GetNCodeItemID4NoExistsItem( DALExecuteArgs args, t_ID NCodeClassID )
        {
            // Like GetNCodeRegionLevel, the result is delivered through args.SelectResult.
            DataTable dt = mBDNCodeTV.GetNCodeItemID4NoExistsItem( args, NCodeClassID );
            args.SelectResult = dt;
        }

        /// <summary>
        /// 获取当前节点信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        public DataTable GetTreeNodeInfo( DALExecuteArgs args, t_BigID NCodeItemID )
        {
            // Returns the DAL table directly; the caller owns and disposes it.
            return mBDNCodeTV.GetTreeNodeInfo( args, NCodeItemID );
        }

        /// <summary>
        /// 加载某节点的子节点
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        public DataTable GetTreeNodeChildren( DALExecuteArgs args, t_BigID NCodeItemID )
        {
            // Returns the child rows as given by the DAL, with no permission flag applied here.
            return mBDNCodeTV.GetTreeNodeChildren( args, NCodeItemID );
        }

        
        /// <summary>
        /// 插入窗型分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID"></param>
        /// <param name="DoorStructSeriesID"></param>
        /// <param name="FactorySeriesLevelName"></param>
        /// <param name="ParentLevelID"></param>
        public void BLLBDNCodeTreeView_InsertWindowLevel(
            DALExecuteArgs args,
            ref t_BigID FactorySeriesLevelID,
            t_BigID DoorStructSeriesID,
            t_nDesc FactorySeriesLevelName,
            t_BigID ParentLevelID)
        {
            // Keeps its default value if the parent lookup below finds no row, and is then passed
            // as-is as the new item's parent.
            t_BigID ParentNCodeItemID = new t_BigID();
            t_BigID NewNCodeItemID = new t_BigID();
            t_NumCode NCode = new t_NumCode();
            t_NumCode NCodeReturn;
            // Fixed description text stored on every category item created for a window level.
            t_nDesc Description = new t_nDesc("将窗信息更新至此");
            t_Bool NCodeIsLeaf = new t_Bool(1);
            // Filled by the level insert inside the transaction and then used to build the
            // category code.
            t_BigID NewFactorySeriesLevelID = new t_BigID();

            //先检查是否已存在相同记录           //检查项为 窗型Id + 名称 + 上级分级Id 
            if (mWPFactorySeriesLevel.WPFactorySeriesLevel_ExistSameName(args, new t_BigID(0), DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID))
            {
                throw new Exception("同级中已存在相同名称的分级");
            }

            //获取上级分级对应的物料分类
            using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, ParentLevelID, DoorStructSeriesID))
            {
                if (dt.Rows.Count > 0)
                {
                    ParentNCodeItemID.Value = Convert.ToInt64(dt.Rows[0]["NCodeItemID"]);
                }
            }

            // The delegate captures the locals above, so values set inside it, such as
            // NewFactorySeriesLevelID and NewNCodeItemID, carry from one step to the next.
            DBHelper.ExecInTransDelegate transFunc = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                //插入到窗型设计分级表
                mWPFactorySeriesLevel.WPFactorySeriesLevel_Insert(transArgs2, ref NewFactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID);
                // The code depends on the level insert having run first; for example, a new level
                // ID 57 gives the code "SeriesLevel57".
                NCode.Value = "SeriesLevel" + NewFactorySeriesLevelID.Value.ToString();
                // Creates the matching category item under class 1009 as a leaf, under the parent
                // found above.
                mBDNCodeTV.Insert(transArgs2, out NewNCodeItemID, out NCodeReturn, new t_ID(1009), NCode, FactorySeriesLevelName, Description, ParentNCodeItemID, NCodeIsLeaf);
                // Links the new category item to the new level and its door structure series with
                // status 1.
                mBDNCodeTV.DALBDNCodeTreeView_UpdateMMItemCategory(transArgs2, NewNCodeItemID, NewFactorySeriesLevelID, DoorStructSeriesID, new t_Status(1));
            };
            // The three writes inside the delegate use transArgs2, the args that ExecInTrans hands
            // in, while the checks above ran on args.
            DBHelper.ExecInTrans(args, transFunc);
        }

        /// <summary>
        /// 更新窗型分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID"></param>
        /// <param name="FactorySeriesLevelName"></param>
        public void BLLBDNCodeTreeView_UpdateWindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_nDesc FactorySeriesLevelName)
        {
            t_BigID NCodeItemID = new t_BigID();
            t_BigID ParentLevelID = new t_BigID();
            t_BigID DoorStructSeriesID = new t_BigID();

            //获取当前选中的分级
            using (DataTable LevelTable = mWPFactorySeriesLevel.WPFactorySeriesLevel_GetLevelInfo(args, FactorySeriesLevelID))
            {
                if (LevelTable.Rows.Count == 0)
                {
                    throw new Exception("找不到该分级,请检查后再操作.");
                }
                DataRow LevelRow = LevelTable.Rows[0];
                ParentLevelID.SetValueWithObject(LevelRow["ParentLevelID"]);
                DoorStructSeriesID.SetValueWithObject(LevelRow["DoorStructSeriesID"]);
            }
            //检查是否已存在相同记录           //检查项为 当前分级Id + 窗型Id + 名称 + 上级分级Id 
            if (mWPFactorySeriesLevel.WPFactorySeriesLevel_ExistSameName(args, FactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID))
            {
                throw new Exception("同级中已存在相同名称的分级");
            }

            //获取分级对应的物料分类
            using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, FactorySeriesLevelID, new t_BigID()))
            {
                if (dt.Rows.Count > 0)
                {
                    // If no linked category item is found, NCodeItemID stays at its default when
                    // passed to the update below.
                    NCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["NCodeItemID"]));
                }
            }

            // Renames the level row and its category item together, using class 1009 and an empty
            // code value.
            DBHelper.ExecInTransDelegate transFunc = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                //更新窗分级名称
                mWPFactorySeriesLevel.WPFactorySeriesLevel_UpdateName(transArgs2, FactorySeriesLevelID, FactorySeriesLevelName);

                //更新物料分类名称
                mBDNCodeTV.Update(transArgs2, NCodeItemID, new t_ID(1009), new t_NumCode(), FactorySeriesLevelName);
            };
            DBHelper.ExecInTrans(args, transFunc);
        }


        /// <summary>
        /// 删除窗型分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID"></param>
        public void BLLBDNCodeTreeView_DeleteWindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID)
        {
            t_BigID NCodeItemID = new t_BigID();

            //先检查分级下是否存在系列
            if (mWPFactorySeriesLevel.WPFactorySeriesLevel_ExistChildren(args, FactorySeriesLevelID))        //表示该节点有子节点，则不允许删除
            {
                throw new Exception("该分级下存在子分级或型材系列，不能删除！");
            }

            //获取分级对应的物料分类
            using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, FactorySeriesLevelID, new t_BigID()))
            {
                if (dt.Rows.Count > 0)
                {
                    NCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["NCodeItemID"]));
                }
            }

            // The level row is deleted before its class 1009 category item.
            DBHelper.ExecInTransDelegate transFunc2 = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                //先删除窗设计分级对应的分级
                mWPFactorySeriesLevel.WPFactorySeriesLevel_Delete(transArgs2, FactorySeriesLevelID);
                mBDNCodeTV.Delete(transArgs2, NCodeItemID, new t_ID(1009));
            };
            DBHelper.ExecInTrans(args, transFunc2);
        }

        /// <summary>
        /// 更新窗型分级父层
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelIDs"></param>
        /// <param name="ParentLevelID"></param>
        public void BLLBDNCodeTreeView_UpdateParentWindowLevel(DALExecuteArgs args, t_nText FactorySeriesLevelIDs, t_BigID ParentLevelID)
        {
            t_BigID NCodeItemID = new t_BigID();
            t_BigID ParentNCodeItemID = new t_BigID();
            t_BigID DoorStructSeriesID = new t_BigID();
            // Comma-separated level IDs; each entry is parsed as Int64 below, so an empty entry
            // throws FormatException.
            string[] ArrayFactorySeriesIDs = FactorySeriesLevelIDs.Value.Split(',');

            //检查同级中是否存在相同名称的分级
            for (int i = 0; i < ArrayFactorySeriesIDs.Length; i++)
            {
                string strFactorySeriesID = ArrayFactorySeriesIDs[i];
                t_BigID FactorySeriesLevelID = new t_BigID(Convert.ToInt64(strFactorySeriesID));

                // IDs with no level row are skipped in this check, but they still go to the batch
                // update below.
                DataTable dtFLevel = mWPFactorySeriesLevel.WPFactorySeriesLevel_GetLevelInfo(args, FactorySeriesLevelID);
                if (dtFLevel.Rows.Count == 0)
                {
                    continue;
                }
                DataRow LevelRow = dtFLevel.Rows[0];
                // The stored name is trimmed before the same-name check against the target parent
                // level.
                string levelName = LevelRow["FactorySeriesLevelName"].ToString().Trim();
                t_nDesc FactorySeriesLevelName = new t_nDesc(levelName);
                DoorStructSeriesID.SetValueWithObject(LevelRow["DoorStructSeriesID"]);

                if (mWPFactorySeriesLevel.WPFactorySeriesLevel_ExistSameName(args, FactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID))
                {
                    throw new Exception(string.Format("", levelName));
                }
            }

            // A parent level ID of 0 means a move to the top; the new parent category item is then
            // the door structure series item found through the first listed level, for example
            // level 8 when the IDs are "8,9".
            if (ParentLevelID.Value == 0)
            {
                //移到顶层时，取窗型对应的物料分类
                using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, new t_BigID(long.Parse(ArrayFactorySeriesIDs[0])), new t_BigID()))
                {
                    if (dt.Rows.Count > 0)
                    {
                        ParentNCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["DoorStructSeriesNCodeID"]));
                    }
                }
            }
            else
            {
                // Otherwise the new parent is the category item linked to the target parent level.
                using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, ParentLevelID, new t_BigID()))
                {
                    if (dt.Rows.Count > 0)
                    {
                        ParentNCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["NCodeItemID"]));
                    }
                }
            }

            // The level table gets one batch update with the whole ID list, then each level's
            // category item is moved under the new parent category item.
            DBHelper.ExecInTransDelegate transFunc = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                mWPFactorySeriesLevel.WPFactorySeriesLevel_BatchUpdateLevel(args, FactorySeriesLevelIDs, ParentLevelID);

                for (var i = 0; i < ArrayFactorySeriesIDs.Length; i++)
                {
                    string strFactorySeriesID = ArrayFactorySeriesIDs[i];

                    using (DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, new t_BigID(long.Parse(strFactorySeriesID)), new t_BigID()))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // NCodeItemID is shared across passes, so a level with no linked row
                            // moves the item found on the previous pass.
                            NCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["NCodeItemID"]));
                        }
                    }
                    mBDNCodeTV.Transfer4Node(args, NCodeItemID, new t_ID(1009), ParentNCodeItemID);
                }
            };
            DBHelper.ExecInTrans(args, transFunc);
        }

        /// <summary>
        /// 更新型材系列的分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="FactorySeriesLevelID"></param>
        public void BLLBDNCodeTreeView_UpdateWindowParentLevel(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesLevelID)
        {
            t_BigID NCodeItemID = new t_BigID();
            t_BigID ParentNCodeItemID = new t_BigID();
            t_BigID DoorStructSeriesID = new t_BigID();

            // The same-category check runs only when the level ID's Value is non-null after
            // NullIfZero.
            FactorySeriesLevelID.NullIfZero();
            if (FactorySeriesLevelID.Value != null)
            {
                //校验是否属于同一个窗型类别
                if (mWPFactorySeries.WPFactorySeries_CheckLevel(args, FactorySeriesID, FactorySeriesLevelID) == false)
                {
                    throw new Exception("分级和型材系列不属于同一个窗型类别！");
                }
            }

            // Takes the door structure series from the profile series row; it stays at its default
            // if the series isn't found.
            using (DataTable dtFactorySeries = mWPFactorySeries.WPFactorySeries_Get(args, FactorySeriesID))
            {
                if (dtFactorySeries.Rows.Count > 0)
                {
                    DoorStructSeriesID.SetValueWithObject(Convert.ToInt64(dtFactorySeries.Rows[0]["DoorStructSeriesID"]));
                }
            }

            //获取分级对应的物料分类
            using (DataTable dtLevel = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, FactorySeriesLevelID, DoorStructSeriesID))
            {
                if (dtLevel.Rows.Count > 0)
                {
                    ParentNCodeItemID.SetValueWithObject(Convert.ToInt64(dtLevel.Rows[0]["NCodeItemID"]));
                }
            }

            //获取型材系列对应的物料分类
            DataTable dt = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemIDByFactorySeriesID(args, new t_nText(FactorySeriesID.Value.ToString()));
            if (dt.Rows.Count > 0)
            {
                NCodeItemID.SetValueWithObject(Convert.ToInt64(dt.Rows[0]["NCodeItemID"]));
            }

            // Updates the series' level first, then moves its category item with class 3 under the
            // level's category item.
            DBHelper.ExecInTransDelegate transFunc = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                //先更新
                mWPFactorySeries.WPFactorySeries_UpdateLevel(transArgs2, FactorySeriesID, FactorySeriesLevelID);
                mBDNCodeTV.Transfer(args, NCodeItemID, new t_ID(3), ParentNCodeItemID);
            };
            DBHelper.ExecInTrans(args, transFunc);
        }

        /// <summary>
        /// 批量更新型材系列的分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesIDs"></param>
        /// <param name="FactorySeriesLevelID"></param>
        public void BLLBDNCodeTreeView_BacthUpdateWindowParentLevel(DALExecuteArgs args, t_nText FactorySeriesIDs, t_BigID FactorySeriesLevelID)
        {
            t_BigID NCodeItemID = new t_BigID();
            t_BigID ParentNCodeItemID = new t_BigID();
            t_BigID DoorStructSeriesID = new t_BigID();
            // Only the first ID is used for the same-category check and for the door structure
            // series, so every listed series is handled as though it shares that one's window
            // category.
            string[] ArrayFactorySeriesIDs = FactorySeriesIDs.Value.Split(',');

            FactorySeriesLevelID.NullIfZero();
            if (FactorySeriesLevelID.Value != null)
            {
                //校验是否属于同一个窗型类别
                if (mWPFactorySeries.WPFactorySeries_CheckLevel(args, new t_BigID(long.Parse(ArrayFactorySeriesIDs[0])), FactorySeriesLevelID) == false)
                {
                    throw new Exception("分级和型材系列不属于同一个窗型类别！");
                }
            }

            using (DataTable dtFactorySeries = mWPFactorySeries.WPFactorySeries_Get(args, new t_BigID(long.Parse(ArrayFactorySeriesIDs[0]))))
            {
                if (dtFactorySeries.Rows.Count > 0)
                {
                    DoorStructSeriesID.SetValueWithObject(Convert.ToInt64(dtFactorySeries.Rows[0]["DoorStructSeriesID"]));
                }
            }

            //获取分级对应的物料分类
            using (DataTable dtLevel = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(args, FactorySeriesLevelID, DoorStructSeriesID))
            {
                if (dtLevel.Rows.Count > 0)
                {
                    ParentNCodeItemID.SetValueWithObject(Convert.ToInt64(dtLevel.Rows[0]["NCodeItemID"]));
                }
            }

            //获取型材系列对应的物料分类
            DataTable dtNCodeItem = mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemIDByFactorySeriesID(args, FactorySeriesIDs);

            DBHelper.ExecInTransDelegate transFunc = delegate(ZENROVIO.DALProfile.DALExecuteArgs transArgs2)
            {
                //先更新
                mWPFactorySeries.WPFactorySeries_BatchUpdateLevel(transArgs2, FactorySeriesIDs, FactorySeriesLevelID);

                foreach (var strFSerieID in ArrayFactorySeriesIDs)
                {
                    // Builds a filter such as "WPFactorySeriesID = 12"; rows[0] throws
                    // IndexOutOfRangeException if no row matches that ID.
                    DataRow[] rows = dtNCodeItem.Select("WPFactorySeriesID = " + strFSerieID);
                    NCodeItemID.SetValueWithObject(rows[0]["NCodeItemID"]);
                    mBDNCodeTV.Transfer(args, NCodeItemID, new t_ID(3), ParentNCodeItemID);
                }
            };
            DBHelper.ExecInTrans(args, transFunc);
        }


        /// <summary>
        /// 更改禁用订单的字段值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ForbidNCodeItemIDs">需禁用的记录id集合，“,”隔开</param>
        /// <param name="UnForbidNCodeItemIDs">需释放禁用的记录id集合，“,”隔开</param>
        public void BLLBDNCodeTreeView_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_nDesc ForbidNCodeItemIDs, t_nDesc UnForbidNCodeItemIDs)
        {
            #region 禁用的存在单据类别
            // An empty list skips its call, and both calls can run in one request: flag 1 for the
            // forbid list, flag 0 for the release list.
            if (ForbidNCodeItemIDs.Value != "")
            {
                mBDNCodeTV.DALBDNCodeTreeView_UpdateForbiddenToNetOrder(args, ForbidNCodeItemIDs, new t_Bool(1));
            }
            #endregion

            #region 释放禁用的不再存在单据类别
            if (UnForbidNCodeItemIDs.Value != "")
            {
                mBDNCodeTV.DALBDNCodeTreeView_UpdateForbiddenToNetOrder(args, UnForbidNCodeItemIDs, new t_Bool(0));
            }
            #endregion
        }
        #endregion
        #endregion

    }
}
