// The rights pages' reads. The operations of every group with one user's or one group's rights, as the rights page's operations page (219)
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
            string SQL = PermissionSelect + @"
order	by p.OperationGroupCode, p.OperationType, p.OperationName
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }

        /// <summary>
        /// The rights query (237/238, SP 1601): the same rows, under the criteria the page builds from its criteria
        /// fields (CriteriaFilter, written against these columns: the internal T_ groups left out).
        /// </summary>
        public DataTable GetPermissionQuery(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, string CriteriaFilter)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("UserID", UserID));
            p.Add(new TSDbParameter("UserGroupID", UserGroupID));
            string SQL = "select * from ( " + PermissionSelect + " ) q"
                + ( string.IsNullOrEmpty( CriteriaFilter ) ? "" : " where " + CriteriaFilter )
                + " order by OperationGroupCode, OperationType, OperationName";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }

        private const string PermissionSelect = @"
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
";

        /// <summary>
        /// The rights list (220, SP 1401): BrowseMode 1, the user's (or the group's) granted operations in the systems
        /// ticked (OperationGroupCodeCollection, T0 every system); 2, the ticked users' and groups' (their ID lists)
        /// granted operations in one system (T0 every one); 0, no filter chosen yet, none. A system is the operation
        /// group under T0 that holds the operation's group.
        /// </summary>
        public DataTable GetPermissionList(DALExecuteArgs args, t_ID BrowseMode, t_ID UserID, t_ID UserGroupID, t_Desc OperationGroupCode,
            t_BigDesc UserIDCollection, t_BigDesc UserGroupIDCollection, t_BigDesc OperationGroupCodeCollection)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("BrowseMode", BrowseMode));
            p.Add(new TSDbParameter("UserID", UserID));
            p.Add(new TSDbParameter("UserGroupID", UserGroupID));
            p.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            p.Add(new TSDbParameter("UserIDCollection", UserIDCollection));
            p.Add(new TSDbParameter("UserGroupIDCollection", UserGroupIDCollection));
            p.Add(new TSDbParameter("OperationGroupCodeCollection", OperationGroupCodeCollection));
            string SQL = @"
select	s.OperationGroup as ListSystemName, o.OperationName as ListOperationName, g.OperationGroup as ListPermissionType,
	d.PermissionType as ListPermissionID, case when d.PermissionType = 1 then N'允许' else N'禁止' end as ListPermissionName,
	isnull( u.LoginName, ug.UserGroup ) as ListUserName
from	dbo.SBPermission d
	inner join dbo.SBOperation o on
		o.ButtonOperationCode = d.OperationCode			and
		o.OperationType = d.OperationType			and
		isnull( o.OperationBizObjID, 0 ) = isnull( d.OperationBizObjID, 0 )
	inner join dbo.SBOperationGroup g on
		g.OperationGroupCode = o.OperationGroupCode
	inner join dbo.SBOperationGroup s on
		s.OperationGroupCode = case when g.ParentOperationGroupCode = 'T0' then g.OperationGroupCode else g.ParentOperationGroupCode end
	left outer join dbo.SBUser u on
		u.UserID = d.UserID
	left outer join dbo.SBUserGroup ug on
		ug.UserGroupID = d.UserGroupID
where	(	@BrowseMode = 1									and
		(	d.UserID = @UserID or d.UserGroupID = @UserGroupID )			and
		(	',' + @OperationGroupCodeCollection + ',' like '%,T0,%'			or
			',' + @OperationGroupCodeCollection + ',' like '%,' + s.OperationGroupCode + ',%' ) )
	or
	(	@BrowseMode = 2									and
		(	@OperationGroupCode = 'T0' or s.OperationGroupCode = @OperationGroupCode )	and
		(	',' + @UserIDCollection + ',' like '%,' + cast( d.UserID as varchar( 10 ) ) + ',%'	or
			',' + @UserGroupIDCollection + ',' like '%,' + cast( d.UserGroupID as varchar( 10 ) ) + ',%' ) )
order	by s.OperationGroupCode, o.OperationName, ListUserName
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }

        /// <summary>
        /// A field's rights (224, SP 3601): each level of the fields under rights control (of the field chosen, under
        /// the parent operation group and operation group chosen, their levels above included) with the user's or the
        /// group's right saved on it (none: no PermissionControlFieldID), a field's levels in order.
        /// </summary>
        public DataTable GetPermissionField(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode,
            t_ID UserGroupID, t_ID UserID)
        {
            TSDbParameterCollection p = FieldRequest(FieldName, ParentOperationGroupCode, OperationGroupCode, UserGroupID, UserID);
            string SQL = @"
select	f.PermissionControlFieldID, k.FieldLevel, k.FieldName, e.FieldCaption, k.ParentOperationGroupCode, pg.OperationGroup as ParentOperationGroup,
	k.OperationGroupCode, g.OperationGroup, isnull( @UserGroupID, 0 ) as UserGroupID, isnull( @UserID, 0 ) as UserID,
	f.RightByParent, f.RightFieldQuery, f.RightFieldEdit
from	dbo.SBPermissionControlFieldLevel k
	left outer join dbo.ERP_FieldEntity e on
		e.FieldName = k.FieldName
	left outer join dbo.SBOperationGroup pg on
		pg.OperationGroupCode = k.ParentOperationGroupCode
	left outer join dbo.SBOperationGroup g on
		g.OperationGroupCode = k.OperationGroupCode
	left outer join dbo.SBPermissionField f on
		f.FieldLevel = k.FieldLevel						and
		f.FieldName = k.FieldName						and
		f.ParentOperationGroupCode = k.ParentOperationGroupCode			and
		f.OperationGroupCode = k.OperationGroupCode				and
		f.UserGroupID = isnull( @UserGroupID, 0 )				and
		f.UserID = isnull( @UserID, 0 )
where	( isnull( @FieldName, '' ) = '' or k.FieldName = @FieldName )				and
	( isnull( @ParentOperationGroupCode, '' ) = '' or k.ParentOperationGroupCode in ( '', @ParentOperationGroupCode ) )	and
	( isnull( @OperationGroupCode, '' ) = '' or k.OperationGroupCode in ( '', @OperationGroupCode ) )
order	by k.FieldName, k.FieldLevel, k.ParentOperationGroupCode, k.OperationGroupCode
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }

        /// <summary>A field's data rights (226, SP 3900): the user's or the group's rows at the field's level chosen.</summary>
        public DataTable GetPermissionData(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode,
            t_ID UserGroupID, t_ID UserID)
        {
            TSDbParameterCollection p = FieldRequest(FieldName, ParentOperationGroupCode, OperationGroupCode, UserGroupID, UserID);
            string SQL = @"
select	d.PermissionDataID, d.FieldLevel, d.FieldName, e.FieldCaption, d.ParentOperationGroupCode, pg.OperationGroup as ParentOperationGroup,
	d.OperationGroupCode, g.OperationGroup, d.UserGroupID, d.UserID, d.RightByParent, d.HasAllDataPermission,
	d.AuthorizeObject, d.RightDataQuery, d.RightDataUpdate, d.RightDataDelete
from	dbo.SBPermissionData d
	left outer join dbo.ERP_FieldEntity e on
		e.FieldName = d.FieldName
	left outer join dbo.SBOperationGroup pg on
		pg.OperationGroupCode = d.ParentOperationGroupCode
	left outer join dbo.SBOperationGroup g on
		g.OperationGroupCode = d.OperationGroupCode
where	d.FieldName = isnull( @FieldName, '' )						and
	d.ParentOperationGroupCode = isnull( @ParentOperationGroupCode, '' )		and
	d.OperationGroupCode = isnull( @OperationGroupCode, '' )			and
	d.UserGroupID = isnull( @UserGroupID, 0 )					and
	d.UserID = isnull( @UserID, 0 )
order	by d.PermissionDataID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
        }

        /// <summary>A field's request (224/226): the field, its groups and the user or group.</summary>
        private static TSDbParameterCollection FieldRequest(t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode,
            t_ID UserGroupID, t_ID UserID)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("FieldName", FieldName));
            p.Add(new TSDbParameter("ParentOperationGroupCode", ParentOperationGroupCode));
            p.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            p.Add(new TSDbParameter("UserGroupID", UserGroupID));
            p.Add(new TSDbParameter("UserID", UserID));
            return p;
        }
    }
}
