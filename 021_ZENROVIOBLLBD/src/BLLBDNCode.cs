/*
 * Business layer for object identification codes that wraps a data-access object from a factory.
 * Before passing calls on, it adds name-uniqueness checks, default values and result shaping. The
 * base class calls OnGetSPTypeMethod with a numeric operation code to learn which public method to
 * run, so the codes there and the method names below act as one table. Insert rejects a name
 * already present in the given class, InsertNotExistsNCode adds only when the name is absent, and
 * the image methods turn parameter references into item IDs and gather each item's image string
 * into a dictionary wrapped in t_Object. The only shared state is the two data-access fields set
 * in the constructor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 对象标识码的业务处理类
    /// </summary>
    public class BLLBDNCode : BLLObjectBase, IBLLBDNCode
    {
        /// <summary>
        /// 对象标识码信息的数据访问实例
        /// </summary>
        public IDALBDNCode mBDNCode = null;
        /// <summary>
        /// Data-access object for team bar codes; in this class only GetMaxCode reads it, taking
        /// the returned name as the base for the next code.
        /// </summary>
        public IDALBDTeamBarCode mBDTeamBarCode = null;

        public BLLBDNCode()
        {
            // Both data-access objects are created once per BLL instance, and every method here
            // works through these two instances.
            mBDNCode = (IDALBDNCode)DataOpeartion.CreateBDNCode();

            this.mBDTeamBarCode = (IDALBDTeamBarCode)DataOpeartion.CreateBDTeamBarCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code not listed in the switch returns the empty string.
            string sMethodName = "";
            // 这个方法是抽象类方法的重载实现,在客户端执行具体的数据员方法时被回调返回执行的方法名
            switch (iSPType)
            {
                case 1001700:
                    sMethodName = "Insert";
                    break;
                case 1001701:
                    sMethodName = "Update";
                    break;
                case 1001711:
                    sMethodName = "InsertNotExistsNCode";
                    break;
                case 1001702:
                    sMethodName = "Delete";
                    break;
                case 1001703:
                    sMethodName = "Approve";
                    break;
                case 1001704:
                    sMethodName = "UnApprove";
                    break;
                case 1001705:
                    sMethodName = "Forbid";
                    break;
                case 1001706:
                    sMethodName = "UnForbid";
                    break;
                case 1001707:
                    sMethodName = "UnForbidMulti";
                    break;
                case 1001712:
                    sMethodName = "GetNCodeImage";
                    break;
                case 1001713:
                    sMethodName = "MarkerNCodeImage";
                    break;
                case 1001714:
                    sMethodName = "GetFormulaNCodeImage";
                    break;
                // 30307 lies outside the 10017xx range used by the other codes, and its string
                // keeps the method's own spelling, so it must stay identical to the method name
                // below or the mapping no longer matches.
                case 30307:
                    sMethodName = "GetNCodeIamgeByName";
                    break;
            }
            return sMethodName;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        /// <param name="NCodeClassID">实例分类码</param>
        /// <param name="NCode">实例编码</param>
        /// <param name="NCodeName">实例名称</param>
        /// <param name="Description">描述</param>
        /// <param name="ParentNCodeItemID">父对象标识码ID</param>
        /// <param name="NCodeIsLeaf">是否叶子节点</param>
        /// <param name="IsFromDirect">数据来源</param>  
        public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf, t_Bool IsFromDirect)
        {
            // The leaf flag is set to 1 whatever the caller passed, so every item added through
            // this method is stored as a leaf.
            NCodeIsLeaf.SetValueWithObject(1);
            // C# requires the out parameter to be assigned before it can be passed to
            // VerifyIfExists, so it starts at 0; the data layer's Insert then assigns the real ID.
            NCodeItemID = new t_BigID(0);

            // A duplicate name within the given NCodeClassID throws and nothing is inserted; the
            // message shows the name with trailing spaces removed.
            if (mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
                throw new Exception("该名称[" + NCodeName.Value.ToString().TrimEnd() + "]已存在，添加失败！");
            else
                mBDNCode.Insert(args, out NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ParentNCodeItemID, NCodeIsLeaf, IsFromDirect);
        }
        /// <summary>
        /// 修改对象标识码信息
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        /// <param name="NCode">实例编码</param>
        /// <param name="NCodeName">实例名称</param>
        /// <param name="Description">描述</param>
        /// <param name="ParentNCodeItemID">父对象标识码ID</param>
        /// <param name="IsFromDirect">数据来源</param>
        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool IsFromDirect)
        {
            // Update has no class ID parameter, so the class is read from the stored row to scope
            // the name check.
            DataTable mDataTable = mBDNCode.GetNCodeByID(args, NCodeItemID);
            // If no row exists for the ID, the name check is skipped and the update is still
            // passed to the data layer.
            if (mDataTable.Rows.Count > 0)
            {
                t_ID NCodeClassID = new t_ID(mDataTable.Rows[0]["NCodeClassID"]);

                // A clash throws before anything is written.
                if (mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
                    throw new Exception("该名称[" + NCodeName.Value.ToString().TrimEnd() + "]已存在，修改失败！");
            }
            mBDNCode.Update(args, NCodeItemID, ref NCode, NCodeName, Description, ParentNCodeItemID, IsFromDirect);
        }
        /// <summary>
        /// 添加对象标识码信息(不存在时才添加)
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        /// <param name="NCodeClassID">实例分类码</param>
        /// <param name="NCode">实例编码</param>
        /// <param name="NCodeName">实例名称</param>
        /// <param name="Description">描述</param>
        /// <param name="ParentNCodeItemID">父对象标识码ID</param>
        /// <param name="NCodeIsLeaf">是否叶子节点</param>
        /// <param name="IsFromDirect">数据来源</param>
        public void InsertNotExistsNCode(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf, t_Bool IsFromDirect)
        {
            NCodeItemID = new t_BigID(0);

            //只插入实体对象标识码
            NCodeIsLeaf.SetValueWithObject(1);
            // Unlike Insert, an existing name is not an error here: the method returns quietly
            // with NCodeItemID left at 0.
            if (!mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                // Insert sets the leaf flag again and repeats the duplicate check before writing.
                this.Insert(args, out NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, ParentNCodeItemID, NCodeIsLeaf, IsFromDirect);
            }
        }
        /// <summary>
        /// 删除对象标识码信息
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // Delete, Approve, UnApprove, Forbid, UnForbid, UnForbidMulti and MarkerNCodeImage add
            // no checks of their own and pass the call straight to the data layer.
            mBDNCode.Delete(args, NCodeItemID);
        }
        /// <summary>
        /// 对象标识码发布
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        public void Approve(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            mBDNCode.Approve(args, NCodeItemID);
        }
        /// <summary>
        /// 对象标识码取消发布
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        public void UnApprove(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            mBDNCode.UnApprove(args, NCodeItemID);
        }
        /// <summary>
        /// 对象标识码批准
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        public void Forbid(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            mBDNCode.Forbid(args, NCodeItemID);
        }
        /// <summary>
        /// 对象标识码取消批准
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        public void UnForbid(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            mBDNCode.UnForbid(args, NCodeItemID);
        }
        /// <summary>
        /// 对象标识码批量取消批准
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemIDStr">实例ID</param>
        public void UnForbidMulti(DALExecuteArgs args, t_nDesc NCodeItemIDStr)
        {
            mBDNCode.UnForbidMulti(args, NCodeItemIDStr);
        }
        /// <summary>
        /// 检查是否批准
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        /// <param name="NCodeName">实例名称</param>
        /// <param name="IsForbid">是否批准</param>
        public void VerifyIfForbid(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCodeName, out t_Bool IsForbid)
        {
            // Both outputs start as empty defaults, so a missing row or a null NCodeForbidden
            // reads as not forbidden.
            IsForbid = new t_Bool((byte)0);
            NCodeName = new t_nDesc();
            DataTable mDataTable = mBDNCode.GetNCodeByID(args, NCodeItemID);
            if (mDataTable.Rows.Count > 0)
            {
                DataRow mRow = mDataTable.Rows[0];
                // The name is trimmed of trailing spaces here, while GetNCodeNameByID returns it
                // untrimmed.
                NCodeName.SetValueWithObject(mRow["NCodeName"].ToString().TrimEnd());
                if (mRow["NCodeForbidden"] != DBNull.Value)
                {
                    IsForbid.SetValueWithObject(mRow["NCodeForbidden"]);
                }
            }
        }
        /// <summary>
        /// 获取当前编码的图纸图片
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="DTParmInfo">编码实体DataTable表</param>
        /// <param name="ParmImageValue">返回值Object类型</param>
        public void GetNCodeImage(DALExecuteArgs args, t_Table DTParmInfo, out t_Object ParmImageValue)
        {
            ParmImageValue = new t_Object();
           
            t_BigID NCodeItemID;
            //定义一个返回值key-value列表
            Dictionary<string, string> ParmNCodeValue = new Dictionary<string, string>();

            //遍历所有编码实体集合
            foreach (DataRow dr in DTParmInfo.Value.Rows)
            {
                //得到编码实体名称
                string mNCodeName = dr["NCodeName"].ToString();
                //得到参数方案名和参数名a_b
                string mBOMParmNames = dr["BOMParmName"].ToString();
                // Rows without a name are skipped, and rows whose BOMParmName contains neither
                // "_P_" nor "_C_" also add nothing.
                if (mNCodeName == "")
                    continue;
                //如果是绝对定位，取出参数方案ID，再取出编码实体ID，如果不为空，加入字段中，字段为参数方案名-编码实体名
                if (mBOMParmNames.Contains("_P_"))
                {
                    // The "_P_" test runs first, so a value with both markers is taken as
                    // absolute. The third underscore-separated part must be numeric: for "A_P_42",
                    // Split gives ["A","P","42"] and 42 is used, while a non-numeric part makes
                    // Convert throw and ends the whole call.
                    long mParmSchemeID = Convert.ToInt64(mBOMParmNames.Split('_')[2]);
                    //获取编码实体id
                    mBDNCode.GetNCodeItemIDByParmID(args, new t_BigID(mParmSchemeID), new t_nDesc(mNCodeName), out NCodeItemID);
                    // A lookup that finds no item leaves Value without a value, and the row adds
                    // nothing.
                    if (NCodeItemID.Value.HasValue)
                    {
                        // Keys join the reference and the name, for example "A_P_42-Bolt". Only
                        // the first row with a given key fetches an image, so repeated rows cost
                        // no extra query and the first image found is kept.
                        string aKey = mBOMParmNames + "-" + mNCodeName;
                        if (!ParmNCodeValue.ContainsKey(aKey))
                        {
                            string mNCodeImage = mBDNCode.GetNCodeImageStr(args, NCodeItemID);
                            ParmNCodeValue.Add(aKey, mNCodeImage);
                        }
                    }

                }
                //如果是相对定位，取出参数ID，再取出编码实体ID，如果不为空，加入字段中，字段为参数方案名-编码实体名
                else if (mBOMParmNames.Contains("_C_"))
                {
                    //获取参数ID
                    int mBOMID = Convert.ToInt32(mBOMParmNames.Split('_')[2]);
                    // Relative references resolve through a different lookup keyed by the parsed
                    // Int32. A number outside the Int32 range makes Convert throw instead.
                    mBDNCode.GetParmIDByParmCodeContent(args, new t_ID(mBOMID), new t_nDesc(mNCodeName), out NCodeItemID);
                    if (NCodeItemID.Value.HasValue)
                    {
                        string bKey = mBOMParmNames + "-" + mNCodeName;
                        if (!ParmNCodeValue.ContainsKey(bKey))
                        {
                            string mNCodeImage = mBDNCode.GetNCodeImageStr(args, NCodeItemID);
                            ParmNCodeValue.Add(bKey, mNCodeImage);
                        }
                    }
                }
            }

            // The caller receives a Dictionary<string,string> inside the t_Object, which is empty
            // when no row matched.
            ParmImageValue.SetValueWithObject(ParmNCodeValue);
        }
        /// <summary>
        /// 获取BOM属性的图片
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="ObjectParmInfo">公式编码要属性值DataTable表</param>
        /// <param name="ParmImageValue">返回值Object类型</param>
        public void GetFormulaNCodeImage(DALExecuteArgs args, t_Object ObjectParmInfo, out t_Object ParmImageValue)
        {
            //获取ParmID，取出ALL参数
            Dictionary<long, string> mParmIDs = ObjectParmInfo.Value as Dictionary<long, string>;
            t_BigID mNCodeItemID;
            string mNCodeImage;
            Dictionary<long, string> ParmNCodeValue = new Dictionary<long, string>();
            ParmImageValue = new t_Object();
            foreach (KeyValuePair<long, string> dr in mParmIDs)
            {
                mBDNCode.GetNCodeItemIDByParmID(args, new t_BigID(dr.Key), new t_nDesc(dr.Value), out mNCodeItemID);

                // Parameters whose name resolves to no item are left out, so the result can have
                // fewer entries than the input.
                if (mNCodeItemID.Value.HasValue && !ParmNCodeValue.ContainsKey(dr.Key))
                {

                    mNCodeImage = mBDNCode.GetNCodeImageStr(args, mNCodeItemID);

                    ParmNCodeValue.Add(dr.Key, mNCodeImage);
                }
            }
            // Result keys are the parameter IDs, not the composite string keys that GetNCodeImage
            // uses.
            ParmImageValue.SetValueWithObject(ParmNCodeValue);
        }

        /// <summary>
        /// 根据名称获取编码实体的图片信息，结果放入args.SelectResult
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="bdncodenameStr">编码实体名称</param>
        /// <param name="NCodeClassID">实例分类码</param>
        public void GetNCodeIamgeByName(DALExecuteArgs args, t_BigDesc bdncodenameStr, t_ID NCodeClassID)
        {
            // The result goes back to the caller in args.SelectResult rather than through a
            // parameter.
            args.SelectResult = mBDNCode.GetNCodeIamgeByName(args, bdncodenameStr, NCodeClassID);
        }
        /// <summary>
        /// 是否有已经制作了图片
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例id</param>
        /// <param name="IsHasNCodeImage">是否已经制作了图片</param>
        public void MarkerNCodeImage(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool IsHasNCodeImage)
        {
            mBDNCode.MarkerNCodeImage(args, NCodeItemID, IsHasNCodeImage);
        }

        /// <summary>
        /// 获取编码实体名称
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="NCodeItemID">实例ID</param>
        /// <param name="NCodeName">实例名称</param>
        public void GetNCodeNameByID(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCodeName)
        {
            NCodeName = new t_nDesc();
            DataTable mDataTable = mBDNCode.GetNCodeByID(args, NCodeItemID);
            if (mDataTable.Rows.Count > 0)
            {
                // The value is stored as read, without trimming; a missing row leaves NCodeName
                // empty.
                NCodeName.SetValueWithObject(mDataTable.Rows[0]["NCodeName"]);
            }
        }
        /// <summary>
        /// 自动生成带校验位的条形码编码
        /// </summary>
        /// <param name="args">数据库访问虚基类</param>
        /// <param name="o">编码</param>
        private void GetMaxCode(DALExecuteArgs args, out t_Code o)
        {
            o = new t_Code("");
            string aNCodeClassID = "130101";
            t_nDesc aNCodeName;

            this.mBDTeamBarCode.GetMaxCode(args, new t_Desc(aNCodeClassID), out aNCodeName);

            // With no previous code the sequence starts at 500001. Otherwise the returned name
            // must be at least 12 characters with digits at positions 6 to 11, which are parsed
            // and incremented: "1301015000016" gives 500001, so the next number is 500002.
            int j = 500001;
            if (aNCodeName.Value != "")
            {
                j = Convert.ToInt32(aNCodeName.Value.Substring(6, 6)) + 1;
            }

            // Prefix plus sequence form the 12-digit body; the loop below reads exactly its first
            // 12 characters.
            string code = aNCodeClassID + j.ToString();
            int checkValue = 0;
            int checkValue2 = 0;
            // The check digit is computed in the EAN-13 manner: digits at odd indexes are weighted
            // 3 and those at even indexes 1. For 130101500001, the even-index digits sum to 6 and
            // the odd-index digits to 6, so the total is 6*3+6=24.
            for (int i = 0; i < 12; i += 2)
            {
                checkValue2 += Convert.ToInt32(code.Substring(i, 1));
                checkValue += Convert.ToInt32(code.Substring(i + 1, 1));
            }
            checkValue = checkValue * 3;
            checkValue += checkValue2;
            // Subtracting the value floored to a multiple of ten leaves the remainder mod 10: 24
            // becomes 4, and 10-4 gives check digit 6. A remainder of 0 stays 0 instead of
            // becoming 10.
            checkValue = checkValue - ((checkValue / 10) * 10);
            if (checkValue != 0)
            {
                checkValue = 10 - checkValue;
            }

            // The 13-character result, for example "1301015000016", is returned through o.Value.
            string mValue = code + Convert.ToString(checkValue);

            o.Value = mValue;
        }
    }
}
