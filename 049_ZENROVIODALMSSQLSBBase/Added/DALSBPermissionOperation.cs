// The operations of every group with one user's or one group's rights, as the rights page's operations page (219)
// lists them: its request carries only UserGroupID and UserID, and the page itself keeps the chosen group's rows and
// the operation types (menu .M, operate .A, query .Q, reference .R) it shows. Read as DALSBPermission.GetPermission
// reads them (SBOperation under its group and the group's parent, SBPermission matched by code, type and object),
// without its operation type and product filters.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBPermissionOperation : IDALSBPermissionOperation
    {
        /// <summary>
        /// Each operation once, with the group's rights when a group is given (not 0), else the user's;
        /// PermissionType 0 and no PermissionID where there is no right.
        /// </summary>
        public DataTable GetPermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("UserID", UserID));
            p.Add(new TSDbParameter("UserGroupID", UserGroupID));
            string SQL = @"
select	d.PermissionID, p.OperationID, p.OperationGroupCode, g2.ParentOperationGroupCode, p.OperationBizObjID, p.NCodeClassID,
	p.OperationType, p.OperationContent, p.OperationName, p.Description, isnull( d.PermissionType, 0 ) as PermissionType,
	p.DisplayModel, p.ButtonOperationCode as OperationCode
from	dbo.SBOperation p
	inner join dbo.SBOperationGroup g1 on
		p.OperationGroupCode = g1.OperationGroupCode
	inner join dbo.SBOperationGroup g2 on
		g1.ParentOperationGroupCode = g2.OperationGroupCode
	left outer join dbo.SBPermission d on
		isnull( p.OperationBizObjID, 0 ) = isnull( d.OperationBizObjID, 0 )	and
		p.OperationType = d.OperationType					and
		p.ButtonOperationCode = d.OperationCode					and
		(	( isnull( @UserGroupID, 0 ) <> 0 and d.UserGroupID = @UserGroupID )	or
			( isnull( @UserGroupID, 0 ) = 0 and isnull( @UserID, 0 ) <> 0 and d.UserID = @UserID ) )
order	by p.OperationGroupCode, p.OperationType, p.OperationName
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }
    }
}
