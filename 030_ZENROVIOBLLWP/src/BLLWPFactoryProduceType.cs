/*
 * Business-layer wrapper for processing code categories, which form a tree through a parent
 * category ID. Insert and update pass their arguments to a data-access object made in the
 * constructor. Delete first refuses a category that still has child categories or processing
 * codes, and only then removes it. OnGetSPTypeMethod maps codes 1235700 to 1235702 onto the three
 * method names.
 */
using System;
using System.Data;
using System.Web.Services.Protocols;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactoryProduceType : BLLObjectBase
    {
        private IDALWPFactoryProduceType mWPFactoryProduceType;

        public BLLWPFactoryProduceType()
            : base()
        {
            //外挂程序
            mWPFactoryProduceType = (IDALWPFactoryProduceType)DataOpeartion.CreateWPFactoryProduceType();
        }

        /// <summary>
        /// Known codes return the matching method name; any other code returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                //增加加工码分类信息
                case 1235700:
                    return "Insert";
                //修改加工码分类信息
                case 1235701:
                    return "Update";
                //删除加工码分类信息
                case 1235702:
                    return "Delete";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 增加加工码分类信息
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProduceTypeID, t_nDesc ProduceTypeName, t_BigID ParentProduceTypeID)
        {
            // The parent ID is set only here; Update takes no parent, so a category cannot be
            // moved through this class.
            mWPFactoryProduceType.Insert(args, out ProduceTypeID, ProduceTypeName, ParentProduceTypeID);
        }

        /// <summary>
        /// 修改加工码分类信息
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProduceTypeID, t_nDesc ProduceTypeName)
        {
            mWPFactoryProduceType.Update(args, ProduceTypeID, ProduceTypeName);
        }

        /// <summary>
        /// 删除加工码分类信息
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProduceTypeID)
        {
            // Child categories are checked first, so a category holding both child categories and
            // codes gets the sub-category message; a single row is enough to block the delete.
            DataTable dtChildProduceType = mWPFactoryProduceType.GetChildProduceType(args, ProduceTypeID);

            try
            {
                if (dtChildProduceType.Rows.Count > 0)
                {
                    // The message says the category has sub-categories and cannot be deleted;
                    // throwing here means neither the code check nor the delete below runs.
                    throw new Exception("当前分类存在子分类，无法删除！");
                }
            }
            finally
            {
                // Runs whether or not the exception above was thrown, so the table is disposed on
                // both paths.
                if (dtChildProduceType != null)
                    dtChildProduceType.Dispose();
            }

            // Second guard: any processing code still filed under this category blocks the delete
            // with its own message.
            DataTable dtChildProduceCode = mWPFactoryProduceType.GetChildProduceCode(args, ProduceTypeID);
            try
            {
                if (dtChildProduceCode.Rows.Count > 0)
                {
                    throw new Exception("当前分类存在加工码，无法删除！");
                }
            }
            finally
            {
                if (dtChildProduceCode != null)
                    dtChildProduceCode.Dispose();
            }

            // Reached only when both lookups returned tables with no rows.
            mWPFactoryProduceType.Delete(args, ProduceTypeID);
        }
    }
}
