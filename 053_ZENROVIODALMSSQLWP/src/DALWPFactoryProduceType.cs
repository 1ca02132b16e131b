/*
 * Reads and writes rows of the WPFactoryProduceType table, where each produce type may point to a
 * parent through ParentProduceTypeID, and reads the WPFactoryProduceCode rows filed under a type.
 * Each method builds a fixed SQL Server text command and a TSDbParameterCollection of named
 * values, then passes both to DBHelper with the caller's DALExecuteArgs. Writes go through
 * ExecuteNonQuery, and reads return a DataTable from ExecuteQueryUnCommitted. No state is kept
 * between calls.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// @ClassName:DALWPFactoryProduceType
    /// @Comments:
    /// @History:2014-4-4 10:37:46版本：Ver 1.0.0
    /// </summary>
    public partial class DALWPFactoryProduceType : IDALWPFactoryProduceType
    {
        /// <summary>
        /// @MethodName:DALWPFactoryProduceType
        /// @Time:2014-4-4 10:37:46
        /// @Summary:构造方法.
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DALWPFactoryProduceType()
        {
            // WorkpieceInit.Init runs before the loaded hook, so the hook receives an instance on
            // which that step has already run.
            WorkpieceInit.Init();

            OnDALWPFactoryProduceTypeLoaded(this);
        }

        /// <summary>
        /// @MethodName:Insert
        /// @Time:2014-4-4 10:37:46
        /// @Summary:插入记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_BigID ProduceTypeID output
        /// @Parameter:t_nDesc ProduceTypeName input
        /// @Parameter:t_BigID ParentProduceTypeID input
        /// @Return:void
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID ProduceTypeID,t_nDesc ProduceTypeName,t_BigID ParentProduceTypeID)
        {
            // The out value is created first because the same object becomes the output
            // parameter's value; if ExecuteNonQuery throws, the caller keeps this fresh, unfilled
            // t_BigID.
            ProduceTypeID = new t_BigID();
            TSDbParameterCollection parameters = null;
            // The ID column is not in the insert list, and scope_identity returns the identity
            // value made in this scope, so identities created elsewhere, such as by a trigger, are
            // not returned.
            string textCommand = 
@"
insert WPFactoryProduceType(ProduceTypeName,ParentProduceTypeID)
values(@ProduceTypeName,@ParentProduceTypeID)

set @ProduceTypeID = scope_identity()
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                // The extra true argument sets this parameter apart from the inputs; it is read
                // back by name after execution, so its name must stay in step with @ProduceTypeID
                // and the lookup below.
                parameters.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID, true));
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeName", ProduceTypeName));
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ParentProduceTypeID", ParentProduceTypeID));
            }
            DBHelper.ExecuteNonQuery(args, CommandType.Text, textCommand, parameters, true);
            // Copies the raw value the parameter holds after the batch into the caller's t_BigID.
            ProduceTypeID.SetValueWithObject(((TSDbParameter)parameters["ProduceTypeID"]).Value);
		}

        /// <summary>
        /// @MethodName:Update
        /// @Time:2014-4-4 10:37:46
        /// @Summary:修改记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_BigID ProduceTypeID input
        /// @Parameter:t_nDesc ProduceTypeName input
        /// @Return:void
        /// @Version:Ver 1.0.0
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID ProduceTypeID,t_nDesc ProduceTypeName)
        {
			TSDbParameterCollection parameters = null;
			// Only the name changes, and ParentProduceTypeID is left as it is. An ID that matches
			// no row updates nothing, and this SQL raises no error for it.
			string textCommand = @"
update WPFactoryProduceType
set ProduceTypeName = @ProduceTypeName
where ProduceTypeID = @ProduceTypeID
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID));
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeName", ProduceTypeName));
            }
			DBHelper.ExecuteNonQuery(args, CommandType.Text, textCommand, parameters, true);
        }

        /// <summary>
        /// @MethodName:Delete
        /// @Time:2014-4-4 10:37:46
        /// @Summary:删除记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_BigID ProduceTypeID input
        /// @Return:void
        /// @Version:Ver 1.0.0
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID ProduceTypeID)
        {
            TSDbParameterCollection parameters = null;
            // Only the row with this ID is removed. This statement leaves child types pointing at
            // it and its WPFactoryProduceCode rows untouched, so the outcome also rests on the
            // database's own constraints.
            string textCommand =
@"
delete WPFactoryProduceType
where ProduceTypeID = @ProduceTypeID
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID));
            }
			DBHelper.ExecuteNonQuery(args, CommandType.Text, textCommand, parameters, true);
        }

        /// <summary>
        /// @MethodName:GetChildProduceType
        /// @Time:2014-4-4 10:37:46
        /// @Summary:获取产品类型在WPFactoryProduceType的子类型信息,依赖键:ProduceTypeID.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_BigID ProduceTypeID input
        /// @Return:DataTable
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetChildProduceType(DALExecuteArgs args,  t_BigID ProduceTypeID)
        {
            TSDbParameterCollection parameters = null;

            // Matching on ParentProduceTypeID returns direct children only: for a chain 1 → 2 → 3,
            // passing 1 yields the row for 2 but not for 3.
            string textCommand = 
@"
select *
from WPFactoryProduceType
where ParentProduceTypeID = @ProduceTypeID
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID));
            }

			return DBHelper.ExecuteQueryUnCommitted(args, textCommand, parameters);
        }

        /// <summary>
        /// @MethodName:GetChildProduceCode
        /// @Time:2014-4-4 10:37:46
        /// @Summary:获取产品类型在WPFactoryProduceCode的信息,依赖键:ProduceTypeID.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_BigID ProduceTypeID input
        /// @Return:DataTable
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetChildProduceCode(DALExecuteArgs args,  t_BigID ProduceTypeID)
        {
            TSDbParameterCollection parameters = null;

            // Here the ID is matched against WPFactoryProduceCode.ProduceTypeID, giving the codes
            // filed directly under this type.
            string textCommand = 
@"
select *
from WPFactoryProduceCode
where ProduceTypeID = @ProduceTypeID
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID));
            }

			return DBHelper.ExecuteQueryUnCommitted(args, textCommand, parameters);
        }
    }
}
