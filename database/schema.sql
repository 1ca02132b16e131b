-- The database that the server's data layer (parts 042-053) reads and writes: T-SQL, in the form a
-- SQL Server holding it takes. The SQL Server stand-in (stubs/SqlServerStandIn) makes a new database
-- from this file on the first open of its name. Tables carry the columns that the DAL's SQL names.

-- The DAL's user-defined types
create type dbo.t_BigID from bigint
create type dbo.t_ID from int
create type dbo.t_SmallID from smallint
create type dbo.t_Status from int
create type dbo.t_Bool from bit
create type dbo.t_Amount from decimal(18, 2)
create type dbo.t_Qty from decimal(18, 4)
create type dbo.t_Price from decimal(18, 6)
create type dbo.t_Float from float
create type dbo.t_Code from varchar(50)
create type dbo.t_nCode from nvarchar(50)
create type dbo.t_NumCode from nvarchar(100)
create type dbo.t_Desc from varchar(255)
create type dbo.t_nDesc from nvarchar(255)
create type dbo.t_nLongDesc from nvarchar(1000)
create type dbo.t_nUser from nvarchar(50)
create type dbo.t_nText from nvarchar(max)
create type dbo.t_Formula from nvarchar(max)
create type dbo.t_DT from datetime
create type dbo.t_DTSmall from smalldatetime
go

-- The messages that the DAL raises by number: a message code and its arguments (80000 and 80001 one, 80002 two, 80003
-- three), as the client splits them ('|') to format the code's text.
exec sp_addmessage 80000, 11, N'%d|%s'
exec sp_addmessage 80001, 11, N'%d|%s'
exec sp_addmessage 80002, 11, N'%d|%s|%s'
exec sp_addmessage 80003, 11, N'%d|%s|%s|%s'
go

create table dbo.MMUOMGroup (
	UOMGroupID		t_ID identity(1, 1) primary key,
	UOMGroup		t_nDesc not null,
	UOMGroupBaseUOMID	t_ID null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	IsSysConfig		t_Bool not null default 0
)

create table dbo.MMUOM (
	UOMID			t_ID identity(1, 1) primary key,
	UOMGroupID		t_ID not null,
	UOM			t_nDesc not null,
	ConvertRate		decimal(28, 10) not null default 1,
	IsBaseUOM		t_Bool not null default 0,
	ConvertRateDirect	t_Status not null default 0,
	ConvertRateType		t_Status not null default 0,
	ConvertRateFormulaDsp	t_Formula null,
	ConvertRateFormula	t_Formula null,
	DoorConvertRateFormula	t_Formula null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	IsSysConfig		t_Bool not null default 0
)

create table dbo.BDNCodeClass (
	NCodeClassID		t_ID primary key,
	NCodeClassName		t_nDesc null,
	ShowType		t_ID null
)

create table dbo.BDNCode (
	NCodeItemID		t_BigID identity(1, 1) primary key,
	NCodeClassID		t_ID not null,
	NCode			t_NumCode not null,
	NCodeName		t_nDesc null,
	NCodeFull		t_nLongDesc null,
	NCodeNameFull		t_nLongDesc null,
	NCodeCurrent		t_NumCode null,
	NCodeItemIDSeq		t_BigID null,
	ParentNCodeItemID	t_BigID null,
	NCodeIsLeaf		t_Bool not null default 1,
	NCodeLevel		t_SmallID not null default 1,
	NCodeApproved		t_Status not null default 0,
	NCodeApproveBy		t_nUser null,
	NCodeForbidden		t_Bool not null default 0,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null
)

create table dbo.IMLocation (
	NCodeItemID		t_BigID primary key,
	WarehouseItemID		t_BigID not null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)

-- IM's warehouses (044's DALIMWarehouse: a warehouse is a code row of class 4 with this row, which keeps its code and
-- name beside it, its item type (2 the fittings' warehouse) and default location; a system default one is not deleted).
-- The stock bills, SM's orders and PT's material lines read a warehouse's default location and item type from it.
create table dbo.IMWarehouse (
	NCodeItemID		t_BigID primary key,
	NCode			t_NumCode null,
	NCodeName		t_nDesc null,
	WarehouseType		t_Status null,
	WarehouseItemType	t_Status null,
	HouseKeeper		t_nUser null,
	Address			t_nDesc null,
	LocationManage		t_Bool null,
	IsVerifyINStock		t_Bool null,
	IsSystemDefault		t_Bool null,
	DefaultLocationNCodeID	t_BigID null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)

create table dbo.WPDoorStructSeriesFormula (
	DoorStructSeriesFormulaID	t_BigID identity(1, 1) primary key,
	DoorStructSeriesID	t_BigID not null,
	UnitProgramID		t_BigID null,
	FormulaCode		t_nCode not null,
	FormulaName		t_nDesc null,
	DoorParmDBType		t_Status null,
	FormulaSQL		t_nText null
)
go
-- The code classes the program files its code items under: warehouses (4) and their locations (5), whose inserts
-- refuse a class without its row (044's DALIMWarehouse, DALIMLocation), employees (9), work procedures (90, PT's
-- t_BDNCodeType.WorkProcedure), the customers' regions (1005), the material categories (1009) and the lattice styles
-- (2070, shown as a tree of kind 102).
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 4, N'仓库' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 5, N'仓位' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 9, N'职员' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 90, N'工序' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 1005, N'区域' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 1009, N'物料类别' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName, ShowType ) values ( 2070, N'格条款式', 102 )
go

-- The server host's own tables: users, groups and sessions (the login), record locks, and the
-- select types and business objects that name the views its queries read.
create table dbo.SBUserGroup (
	UserGroupID		t_ID identity(1, 1) primary key,
	UserGroup		t_nDesc not null,
	IsAdminGroup		t_Bool not null default 0,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)

create table dbo.SBUser (
	UserID			t_ID identity(1, 1) primary key,
	LoginName		t_nUser not null,
	UserPassword		t_Desc null,
	IsForbidLogin		t_Bool not null default 0,
	Description		t_nDesc null,
	HaveUserManagePermission	t_Bool null,
	BrowseOtherUserPermission	t_Bool null,
	PermitSysDefaultCriteria	t_Bool null,
	EmployeeNCodeID		t_BigID null,
	ParentUserID		t_ID null,
	PermitUpdateRpt		t_Bool null,
	PermitGridExport	t_Bool null,
	PermitRptExport		t_Bool null,
	IsSysDefine		t_Status null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)

create table dbo.SBUserRelation (
	UserRelationID		t_ID identity(1, 1) primary key,
	UserID			t_ID not null,
	UserGroupID		t_ID not null
)

create table dbo.SBSession (
	SessionID		t_BigID identity(1, 1) primary key,
	LoginName		t_nUser not null,
	ClientIP		t_Desc null,
	LoginTime		datetime null,
	LogoutTime		datetime null
)

create table dbo.SBLocker (
	LockerID		t_BigID identity(1, 1) primary key,
	SessionID		t_BigID null,
	LoginName		t_nUser null,
	LockTable		t_Desc null,
	LockPKeyValue		t_nDesc null,
	LockDesc		t_nDesc null
)

create table dbo.ERP_SPType (
	SPType			t_ID primary key,
	SPName			t_Desc null,
	PKey			t_Desc null,
	ParentPKey		t_Desc null,
	DBCode			t_Code null,
	OptName_manual		t_nDesc null,
	OptInGroupCode		t_Desc null,
	OptSubToBizObjID	t_ID null,
	OptSPKind		t_Status null,
	SPProgramType		t_Status null
)

create table dbo.ERP_BizObj (
	BizObjID		t_ID primary key,
	BizObjTitle		t_nDesc null,
	PKey		t_Desc null,
	QuerySelectType		t_ID null,
	BDBillClassID		t_ID null,
	EditPageType		t_ID null,
	QueryTabPageType		t_ID null,
	MTSPType		t_ID null,
	MTSelectType		t_ID null,
	QuerySPType		t_ID null,
	MISPType_Insert		t_ID null,
	MISPType_Update		t_ID null,
	MISPType_Delete		t_ID null,
	DGSumLineStyle		t_ID not null default 0,
	BizObjTitle4QueryPage		t_Desc null,
	RecordLogKeyFieldName		t_Desc null,
	DGInputValidateField		t_Desc null,
	DGRowSeqColumnName		t_Desc null,
	DPCustomTableName		t_Desc null,
	DPSaveAddButtonName		t_Desc null,
	DPSaveEditButtonName		t_Desc null,
	ScrollPagingModeKeyFields		t_Desc null,
	AutoQuery		t_Bool not null default 0,
	CriteriaPageHideGrid		t_Bool not null default 0,
	CriteriaPageHideResult		t_Bool not null default 0,
	CriteriaPageHideSort		t_Bool not null default 0,
	DGAdd_Approved		t_Bool not null default 0,
	DGAdd_Canceled		t_Bool not null default 0,
	DGAdd_Completed		t_Bool not null default 0,
	DGAdd_VersionDone		t_Bool not null default 0,
	DGDelete_Approved		t_Bool not null default 0,
	DGDelete_Canceled		t_Bool not null default 0,
	DGDelete_Completed		t_Bool not null default 0,
	DGDelete_VersionDone		t_Bool not null default 0,
	DGUpdate_Approved		t_Bool not null default 0,
	DGUpdate_Canceled		t_Bool not null default 0,
	DGUpdate_Completed		t_Bool not null default 0,
	DGUpdate_VersionDone		t_Bool not null default 0,
	DGForbidQuickFilter		t_Bool not null default 0,
	DataGridAllowAdd		t_Bool not null default 0,
	DataGridAllowDelete		t_Bool not null default 0,
	DataGridAllowEmpty		t_Bool not null default 0,
	DataGridAllowUpdate		t_Bool not null default 0,
	HasChildBizObj		t_Bool not null default 0,
	HasRedBill		t_Bool not null default 0,
	HideAddButton		t_Bool not null default 0,
	HideCriteriaPage		t_Bool not null default 0,
	HideEditCloseButton		t_Bool not null default 0,
	HideEditImageColumn		t_Bool not null default 0,
	QueryOption		t_Status not null default 0,
	HidePreviewButton		t_Bool not null default 0,
	HideQueryButton		t_Bool not null default 0,
	HideQueryTabCloseButton		t_Bool not null default 0,
	HideViewImageColumn		t_Bool not null default 0,
	IsChildBizObj		t_Bool not null default 0,
	IsSelectAllFields		t_Bool not null default 0,
	PageNeedShowStatus		t_Bool not null default 0,
	PrintControl		t_Bool not null default 0,
	QueryFromLastPage		t_Bool not null default 0,
	QueryNeedPaging		t_Bool not null default 0,
	TryCache		t_Bool not null default 0,
	TSTextColumnName	t_Desc null,
	TSCodeColumnName	t_Desc null,
	TSIDColumnName		t_Desc null,
	TSListColumns		t_Desc null
)
go

-- The main menus and the rights that decide who sees them (the login's spMainMenuVerify: BLLSBPermission
-- and DALSBPermission): a menu is offered to an administrator group's member, or where its operation
-- "M<MenuID>.M" is not checked (SBOperation.OperationNotCheck) or is granted (SBPermission, PermissionType 1)
-- to the user or one of the user's groups; a user barred from logging in sees none.
create table dbo.SBMenu (
	MenuID			t_ID primary key,
	ParentMenuID		t_ID null,
	MenuName		t_nDesc not null,
	PageURL			t_Desc null,
	ShowInDialog		t_Bool null,
	Forbidden		t_Bool not null default 0
)

create table dbo.SBOperation (
	OperationID		t_ID identity(1, 1) primary key,
	ButtonOperationCode	t_Desc not null,
	OperationName		t_nDesc null,
	OperationNotCheck	t_Bool null,
	OperationGroupCode	t_Desc null,
	OperationBizObjID	t_ID null,
	NCodeClassID		t_ID null,
	OperationType		t_Status null,
	OperationContent	t_Desc null,
	Description		t_nDesc null,
	DisplayModel		t_ID null,
	Forbidden2MT		t_Bool not null default 0,
	Forbidden2RENVATOR	t_Bool not null default 0,
	Forbidden2SOLRELIA	t_Bool not null default 0
)

create table dbo.SBPermission (
	PermissionID		t_ID identity(1, 1) primary key,
	UserGroupID		t_ID null,
	UserID			t_ID null,
	OperationCode		t_Desc not null,
	PermissionType		t_Status not null,
	OperationBizObjID	t_ID null,
	OperationType		t_Status null,
	OperationContent	t_Desc null
)
-- a group's data and field rights, as deleting a group clears them (BLLSBUserGroup.Delete); a user's or a group's
-- (the other 0) right on a field under rights control at its level (0 the field, 1 under a parent operation group,
-- 2 under an operation group, the codes of the levels above it empty), as the field rights (224) and data rights
-- (226) pages list them (SBPermissionListFieldAndDataRightsTests)
create table dbo.SBPermissionData (
	PermissionDataID	t_BigID identity(1, 1) primary key,
	FieldLevel		t_ID not null default 0,
	FieldName		t_Desc not null default '',
	ParentOperationGroupCode	t_Desc not null default '',
	OperationGroupCode	t_Desc not null default '',
	UserGroupID		t_ID not null default 0,
	UserID			t_ID not null default 0,
	RightByParent		t_Bool not null default 0,
	HasAllDataPermission	t_Bool not null default 0,
	AuthorizeObject		t_nDesc null,
	RightDataQuery		t_Bool not null default 0,
	RightDataUpdate		t_Bool not null default 0,
	RightDataDelete		t_Bool not null default 0
)
create table dbo.SBPermissionField (
	PermissionControlFieldID	t_BigID identity(1, 1) primary key,
	FieldLevel		t_ID not null default 0,
	FieldName		t_Desc not null default '',
	ParentOperationGroupCode	t_Desc not null default '',
	OperationGroupCode	t_Desc not null default '',
	UserGroupID		t_ID not null default 0,
	UserID			t_ID not null default 0,
	RightByParent		t_Bool not null default 0,
	RightFieldQuery		t_Bool not null default 0,
	RightFieldEdit		t_Bool not null default 0
)
go

-- The first administrator: admin, empty password (stored as the client hashes it: MD5, upper-case hex), the system's
-- preset user (IsSysDefine) that the admin group must hold, with the user-management rights SB keeps it from losing.
insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'系统管理员', 1 )
insert dbo.SBUser ( LoginName, UserPassword, IsForbidLogin, Description, HaveUserManagePermission, BrowseOtherUserPermission, PermitSysDefaultCriteria, IsSysDefine, ChangedBy, ChangeTime )
values ( N'admin', 'D41D8CD98F00B204E9800998ECF8427E', 0, N'系统管理员', 1, 1, 1, 1, N'admin', getdate() )
insert dbo.SBUserRelation ( UserID, UserGroupID ) values ( 1, 1 )
-- The administrator's main menus: pages of the SB module (067's PageFactory: 210 users, 211 user groups,
-- 221 the rights control, 232 the password change in a dialog; the rights page 218 opens only on the user or group
-- its opener hands it, the pending UserManage: the users' page grants rights in its rights dialog).
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1, N'用户管理', '210?_BizObjID=10036', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2, N'用户组', '211?_BizObjID=15', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3, N'权限控制', '221?_BizObjID=33', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4, N'修改密码', '232?_BizObjID=10038', 1 )
go

-- The SQL texts a business object keeps by name (a record's Accept/Reject action).
create table dbo.ERP_BizObjSQL (
	BizObjID		t_ID not null,
	BizObjSQLName		t_nDesc not null,
	BizObjSQL		t_nText null
)
go
create table dbo.PTWorkProcedure (
	WorkProcedureNCodeID	t_BigID primary key,
	NCode			t_NumCode null,
	NCodeName		t_nDesc null,
	NCodeNameFull		t_nLongDesc null,
	WorkProcedureType	t_Status null,
	WorkProcedureSN		t_nDesc null,
	DefaultWorHours		decimal(18, 4) null,
	IsShowInWorkProcess	t_Bool null,
	ShowIndexInWorkProcess	t_ID null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.PTWorkProcedureRefDevice (
	WorkProcedureNCodeID	t_BigID not null,
	DeviceType		t_Status not null
)
create table dbo.PTRouteDetail (
	RouteDetailID		t_BigID identity(1, 1) primary key,
	WorkProcedureNCodeID	t_BigID null,
	RouteNCodeID		t_BigID null,
	WorkTeamNCodeID		t_BigID null,
	WorkDays		t_Qty null,
	WarningDate		t_Qty null,
	IsAutoInStock		t_Bool null,
	WorkProcedureSeq	t_ID null,
	Description		t_nDesc null
)
create table dbo.PTProductionProcess (
	ProductionProcessID	t_BigID identity(1, 1) primary key,
	WorkProcedureNCodeID	t_BigID null,
	InvoiceDetailID		t_BigID null,
	ProductionTaskNo	t_BigID null,
	DepartmentNCodeID	t_BigID null,
	WorkTeamNCodeID		t_BigID null,
	WorkProcedureType	t_Status null,
	PlanBeginDate		t_DT null,
	PlanEndDate		t_DT null,
	CurrentDate		t_DT null,
	ActualBeginDate		t_DTSmall null,
	ActualEndDate		t_DTSmall null,
	ProcedureFinishQty	t_ID null,
	ProcedureFinish		t_Bool null,
	ProcedureProductionQty	t_Qty null,
	WorkProcedureQty	t_Qty null,
	ProductionQty		t_Qty null,
	ActualCompleteQty	t_Qty null,
	ProcedureCancelQty	t_Qty null,
	CancelQty		t_Qty null,
	Description		t_nDesc null,
	DescriptionType		t_Status null,
	ProductionProcessSN	t_nDesc null,
	WorkProcedureCheckType	t_Status null,
	DetailIndex		t_ID null,
	PrintCount		t_ID null,
	PrintTime		t_DT null
)
go
create table dbo.BDAccessory (
	AccessoryID		t_BigID identity(1, 1) primary key,
	AccessoryBillID		t_BigID null,
	AccessoryBillType	t_Status null,
	AccessoryFileName	t_nDesc null,
	AccessoryDesc		t_Desc null,
	AccessoryContent	t_nText null
)
go
create table dbo.PTOuterFlowHeader (
	OuterFlowHeaderNo	t_BigID identity(1, 1) primary key,
	BillDate		datetime null,
	Description		t_Desc null,
	BillCoding		t_Desc null,
	IsRedBill		t_Bool not null default 0,
	BillVersionDone		t_ID null,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create table dbo.PTOuterOrderHeader (
	OuterOrderHeaderNo	t_BigID identity(1, 1) primary key,
	ApproveStatus		t_Status not null default 0
)
create table dbo.PTOuterOrderColorConfig (
	OuterOrderColorConfigID	t_BigID identity(1, 1) primary key,
	OuterOrderHeaderNo	t_BigID not null,
	NCodeItemID		t_BigID not null,
	ColorName		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.PTOuterOrdeOutStockDetail (
	OuterOrdeOutStockDetailID	t_BigID identity(1, 1) primary key,
	OuterOrderHeaderNo	t_BigID not null,
	ReSndInStockQty		t_Qty null
)
create table dbo.PTOuterOrdeInStockDetail (
	OuterOrdeInStockDetailID	t_BigID identity(1, 1) primary key,
	OuterOrderHeaderNo	t_BigID not null,
	ReOuterOrdeOutStockDetailID	t_BigID null,
	ItemAttrib4		t_nDesc null,
	SndOrderQty		t_Qty null,
	GenedInStockQty		t_Qty null,
	GenedSndInStockQty	t_Qty null,
	IsLineClosed		t_Bool null,
	PTVerifiedStatus	t_Status null
)
go

-- BD's short messages to send (BLLSMSMobileMsg, one row a mobile number)
create table dbo.MCMobileMsg (
	MobileMsgID		t_BigID identity(1, 1) primary key,
	MsgReceiverType		t_Status null,
	MsgReceiverName		t_nDesc null,
	MobilePhoneNo		t_nDesc null,
	MobileMsgContent	t_nLongDesc null,
	MsgSentBy		t_nUser null,
	MsgSubmitTime		datetime null,
	MsgBookTime		t_DTSmall null
)
go

-- The configuration of the generic pages (071's ERPBizObjBase.GetConfigTable, answered by the host's WSType 12 as
-- "select * from dbo.ERP<TableName> where BizObjID = @BizObjID"): an object's criteria, result columns, query
-- toolbar buttons and the buttons' shortcut keys (BizObjID 0); ERP_FieldRight the users' field rights (WSType 13).
create table dbo.ERP_BizCriteria (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	FieldCaption		t_nDesc null,
	DataType		t_nDesc null,
	DefaultValue		t_nDesc null,
	PromptReturnField		t_nDesc null,
	AggregateComputeDftType		t_nDesc null,
	ToQueryFieldName		t_nDesc null,
	DefaultValueTo		t_nDesc null,
	MaxValue		t_nDesc null,
	MinValue		t_nDesc null,
	FormatString		t_nDesc null,
	TSIDColumnName		t_nDesc null,
	TSCodeColumnName		t_nDesc null,
	TSTextColumnName		t_nDesc null,
	TSListColumns		t_nDesc null,
	ControlType		t_ID not null default 0,
	Visible		t_ID not null default 0,
	Visibility		t_ID not null default 0,
	Forbidden		t_ID not null default 0,
	ShowSeq		t_ID not null default 0,
	RangeInput		t_ID not null default 0,
	HasPrompt		t_ID not null default 0,
	PromptBizObjID		t_ID not null default 0,
	NCodeClassID		t_ID not null default 0,
	AggregateGroupDftSeq		t_ID null,
	MatchPattern		t_ID not null default 0,
	AggregateRowToColumn		t_ID not null default 0,
	EditorType		t_ID not null default 0,
	EditorRow		t_ID not null default 0,
	EditorColumn		t_ID not null default 0,
	ColumnWidth		t_ID not null default 0,
	RowHeight		t_ID not null default 0,
	CanBeEmpty		t_ID not null default 0,
	ReadOnly		t_ID not null default 0,
	PromptStepAllowNotExists		t_ID not null default 0,
	MaxLength		t_ID not null default 0,
	TextAlign		t_ID not null default 0,
	TSValueMember		t_ID not null default 0,
	TSGetFocusMember		t_ID not null default 0,
	TSLostFocusMember		t_ID not null default 0,
	AggregateForGroup		t_ID not null default 0,
	AggregateGroupAction		t_ID null,
	AggregateNCodeFieldType		t_ID not null default 0,
	AggregateNCodeLayer		t_nDesc null,
	AggregateNCodeRemainCurrentGrp		t_ID null,
	AggregateForCompute		t_ID not null default 0,
	AggregateAddComputeColumn		t_nDesc null,
	AggregateAddComputeColumnText		t_nDesc null,
	AggregateText		t_nDesc null,
	AggregateTextField		t_nDesc null,
	AggregateFieldDefaultText		t_nDesc null,
	AggregateTextDisplayInField		t_nDesc null
)
create table dbo.ERP_BizResult (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	FieldCaption		t_nDesc null,
	MappingName		t_nDesc null,
	UpperHeaderText		t_nDesc null,
	DefaultValue		t_nDesc null,
	FieldExpression		t_nDesc null,
	ExpRelateFields		t_nDesc null,
	DataType		t_nDesc null,
	FormatString		t_nDesc null,
	MaxValue		t_nDesc null,
	MinValue		t_nDesc null,
	PromptReturnField		t_nDesc null,
	TSCodeColumnName		t_nDesc null,
	TSIDColumnName		t_nDesc null,
	TSListColumns		t_nDesc null,
	TSTextColumnName		t_nDesc null,
	ShowSeq		t_ID not null default 0,
	Width		t_ID not null default 0,
	Visible		t_ID not null default 0,
	Visibility		t_ID not null default 0,
	Frozen		t_ID not null default 0,
	TextAlign		t_ID not null default 0,
	EditorType		t_ID not null default 0,
	ColumnNeedSum		t_ID not null default 0,
	PrintDisplay		t_ID not null default 0,
	Alignment		t_ID not null default 0,
	IsAlternatingColumn		t_ID not null default 0,
	AlternatingSameHide		t_ID not null default 0,
	TextBoxReadOnly		t_ID not null default 0,
	CanBeEmpty		t_ID not null default 0,
	TSInitIDColumn		t_nDesc null,
	TSInitCodeColumn		t_nDesc null,
	TSInitTextColumn		t_nDesc null,
	AlwaysSelected		t_ID not null default 0,
	ControlType		t_ID not null default 0,
	HasPrompt		t_ID not null default 0,
	MaxLength		t_ID not null default 0,
	NCodeClassID		t_ID not null default 0,
	PromptBizObjID		t_ID not null default 0,
	TSGetFocusMember		t_ID not null default 0,
	TSLostFocusMember		t_ID not null default 0,
	TSValueMember		t_ID not null default 0,
	ReadOnly		t_ID not null default 0,
	ReadOnly_VersionDone		t_ID not null default 0,
	ReadOnly_Approved		t_ID not null default 0,
	ReadOnly_Completed		t_ID not null default 0,
	ReadOnly_Canceled		t_ID not null default 0,
	FieldCaptionOriginal		t_nDesc null,
	IsGroupField		t_ID not null default 0,
	Width_rpt		t_Float null,
	RealFieldName		t_nDesc null,
	IsTotalTextField		t_ID not null default 0,
	GroupFieldSeq		t_ID null,
	AggregateText		t_nDesc null,
	AggregateTextField		t_nDesc null,
	AggregateTextDisplayInField		t_nDesc null,
	AggregateFieldDefaultText		t_nDesc null,
	GroupCarryFields		t_nDesc null
)
create table dbo.ERP_BizQueryHeaderButton (
	BizObjID		t_ID not null,
	MTButtonAction		t_nDesc null,
	MTButtonText		t_nDesc null,
	ImageResName		t_nDesc null,
	MTButtonParent		t_nDesc null,
	ButtonCall		t_nDesc null,
	KeyOther		t_nDesc null,
	KeyAccess		t_nDesc null,
	ButtonOperationCode		t_nDesc null,
	ButtonGroupText		t_nDesc null,
	ButtonTeamSeq		t_nDesc null,
	BizMTButtonID		t_ID null,
	Enabled		t_ID not null default 1,
	HasChildButton		t_ID not null default 0,
	MTButtonSeq		t_ID not null default 0,
	MTButtonType		t_ID not null default 0,
	Visible		t_ID not null default 0,
	Visibility		t_ID not null default 0,
	KeyAlt		t_ID not null default 0,
	KeyControl		t_ID not null default 0,
	KeyShift		t_ID not null default 0,
	Visible_Add		t_ID not null default 0,
	Enabled_Add		t_ID not null default 0,
	Visible_Edit		t_ID not null default 0,
	Enabled_Edit		t_ID not null default 0,
	Visible_View		t_ID not null default 0,
	Enabled_View		t_ID not null default 0,
	Visible_Approved		t_ID not null default 0,
	Enabled_Approved		t_ID not null default 0,
	Visible_Canceled		t_ID not null default 0,
	Enabled_Canceled		t_ID not null default 0,
	Visible_Completed		t_ID not null default 0,
	Enabled_Completed		t_ID not null default 0,
	Visible_VersionDone		t_ID not null default 0,
	Enabled_VersionDone		t_ID not null default 0,
	ReportTemplateID	t_ID null,
	IsQueryPrint		t_Bool null
)
create table dbo.ERP_Shortcut (
	BizObjID		t_ID not null,
	MTButtonAction		t_nDesc null,
	KeyOther		t_nDesc null,
	KeyAccess		t_nDesc null,
	KeyAlt		t_Bool not null default 0,
	KeyControl		t_Bool not null default 0,
	KeyShift		t_Bool not null default 0
)
create table dbo.ERP_FieldRight (
	BizObjID		t_ID not null,
	LoginName		t_nUser not null,
	FieldName		t_Desc not null,
	RightFieldQuery		t_Bool not null default 1,
	RightFieldEdit		t_Bool not null default 1
)

-- A user's saved criteria projects of a business object, their criteria and result columns (071's ERPBizObjBase;
-- the host answers code 18517 and CST_CriteriaProject_Get / CST_Result_Get from them, and writes them for 071's
-- AdapterCriteriaProject: 18501/18500/18505 save, 18504 delete, 18521 rename, 18522 copy). Criteria and result rows
-- belong to their project by BizObjID, LoginName, CriteriaProject, MenuID and DevMenuFlag; their own ids keep their order.
create table dbo.CST_Project (
	CSTCriteriaProjectID	t_ID identity(1, 1) primary key,
	BizObjID		t_ID not null,
	LoginName		t_nUser not null,
	CriteriaProject		t_nDesc not null,
	OrderBy		t_nDesc null,
	IsAutoUsed		t_ID null,
	FrozenColCount		t_ID null,
	ListUseDefault		t_ID null,
	OrderUseDefault		t_ID null,
	AutoClearQuickFilter		t_ID null,
	DisableQuickFilter		t_ID null,
	MenuID		t_ID null,
	DevMenuFlag		t_ID null,
	CriteriaRelation		t_ID null
)
create table dbo.CST_Criteria (
	CSTCriteriaProjectID	t_ID identity(1, 1) primary key,
	BizObjID		t_ID not null,
	LoginName		t_nUser not null,
	CriteriaProject		t_nDesc not null,
	FieldLocation		t_ID null,
	FieldName		t_nDesc null,
	FieldLogic		t_nDesc null,
	FieldLogicText		t_nDesc null,
	FieldBracketLeft		t_nDesc null,
	FieldBracketLeftText		t_nDesc null,
	FieldCompare		t_nDesc null,
	FieldValue		t_nDesc null,
	FieldBracketRight		t_nDesc null,
	FieldBracketRightText		t_nDesc null,
	FieldMultiValue		t_nDesc null,
	FieldCaption		t_nDesc null,
	DataType		t_nDesc null,
	FormatString		t_nDesc null,
	MaxValue		t_nDesc null,
	MinValue		t_nDesc null,
	TSCodeColumnName		t_nDesc null,
	TSIDColumnName		t_nDesc null,
	TSListColumns		t_nDesc null,
	TSTextColumnName		t_nDesc null,
	ShowSeq		t_ID null,
	FieldMultiLogic		t_ID null,
	ControlType		t_ID null,
	HasPrompt		t_ID null,
	MaxLength		t_ID null,
	NCodeClassID		t_ID null,
	PromptBizObjID		t_ID null,
	TSGetFocusMember		t_ID null,
	TSLostFocusMember		t_ID null,
	TSValueMember		t_ID null,
	TextAlign		t_ID null,
	CriteriaRelation		t_ID null,
	MenuID		t_ID null,
	DevMenuFlag		t_ID null
)
create table dbo.CST_Result (
	CSTCriteriaProjectID	t_ID identity(1, 1) primary key,
	BizObjID		t_ID not null,
	LoginName		t_nUser not null,
	CriteriaProject		t_nDesc not null,
	FieldName		t_nDesc null,
	MappingName		t_nDesc null,
	FieldCaption		t_nDesc null,
	FieldLocation		t_ID null,
	ShowSeq		t_ID null,
	Visible		t_ID null,
	Alignment		t_ID null,
	ColumnNeedSum		t_ID null,
	PrintDisplay		t_ID null,
	Width_rpt		t_Float null,
	MenuID		t_ID null,
	DevMenuFlag		t_ID null
)

-- The edit page's fields (_BizMaintenance) in their groups (_BizMTGroup) and toolbar buttons (_BizMTButton: ButtonCall is the button's action
-- chain: RF reads the fields into the record, "SP-<code>" runs an SP code over it, EV enters view).
create table dbo.ERP_BizMaintenance (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	FieldCaption		t_nDesc null,
	DataType		t_nDesc null,
	DefaultValue		t_nDesc null,
	FieldExpression		t_nDesc null,
	ExpRelateFields		t_nDesc null,
	FormatString		t_nDesc null,
	MaxValue		t_nDesc null,
	MinValue		t_nDesc null,
	PromptReturnField		t_nDesc null,
	TSIDColumnName		t_nDesc null,
	TSCodeColumnName		t_nDesc null,
	TSTextColumnName		t_nDesc null,
	TSListColumns		t_nDesc null,
	ShowSeq		t_ID not null default 0,
	ControlType		t_ID not null default 0,
	EditorType		t_ID null,
	EditorRow		t_ID not null default 0,
	EditorColumn		t_ID not null default 0,
	ColumnWidth		t_ID not null default 0,
	RowHeight		t_ID not null default 0,
	Visible		t_ID not null default 0,
	Visibility		t_ID not null default 0,
	ReadOnly		t_ID not null default 0,
	ReadOnly_Add		t_ID not null default 0,
	ReadOnly_Edit		t_ID not null default 0,
	TextBoxReadOnly		t_ID not null default 0,
	CanBeEmpty		t_ID not null default 0,
	NeedClear		t_ID not null default 0,
	GroupSeq		t_ID not null default 0,
	IsRedBill		t_ID not null default 0,
	ShowEditorTo		t_ID not null default 0,
	MaxLength		t_ID not null default 0,
	HasPrompt		t_ID not null default 0,
	PromptBizObjID		t_ID not null default 0,
	NCodeClassID		t_ID not null default 0,
	PromptStepAllowNotExists		t_ID not null default 0,
	TextAlign		t_ID not null default 0,
	TSValueMember		t_ID not null default 0,
	TSGetFocusMember		t_ID not null default 0,
	TSLostFocusMember		t_ID not null default 0,
	TSInitIDColumn		t_nDesc null,
	TSInitCodeColumn		t_nDesc null,
	Visible_Add		t_ID not null default 0,
	Visible_Edit		t_ID not null default 0,
	Visible_View		t_ID not null default 0,
	TSInitTextColumn		t_nDesc null
)
create table dbo.ERP_BizMTGroup (
	BizObjID		t_ID not null,
	GroupSeq		t_ID not null default 0,
	GroupName		t_nDesc null
)
create table dbo.ERP_BizMTButton (
	BizObjID		t_ID not null,
	MTButtonAction		t_nDesc null,
	MTButtonText		t_nDesc null,
	ImageResName		t_nDesc null,
	MTButtonParent		t_nDesc null,
	ButtonCall		t_nDesc null,
	ButtonOperationCode	t_Desc null,
	KeyOther		t_nDesc null,
	KeyAccess		t_nDesc null,
	HasChildButton		t_ID not null default 0,
	MTButtonSeq		t_ID not null default 0,
	MTButtonType		t_ID not null default 0,
	Visible		t_ID not null default 0,
	Visibility		t_ID not null default 0,
	KeyAlt		t_ID not null default 0,
	KeyControl		t_ID not null default 0,
	KeyShift		t_ID not null default 0,
	Visible_Add		t_ID not null default 0,
	Enabled_Add		t_ID not null default 0,
	Visible_Edit		t_ID not null default 0,
	Enabled_Edit		t_ID not null default 0,
	Visible_View		t_ID not null default 0,
	Enabled_View		t_ID not null default 0,
	Visible_Approved		t_ID not null default 0,
	Enabled_Approved		t_ID not null default 0,
	Visible_Canceled		t_ID not null default 0,
	Enabled_Canceled		t_ID not null default 0,
	Visible_Completed		t_ID not null default 0,
	Enabled_Completed		t_ID not null default 0,
	Visible_VersionDone		t_ID not null default 0,
	Enabled_VersionDone		t_ID not null default 0
)
-- A business object's child objects (_BizObjRelation, read where HasChildBizObj): the parent in its own column, each
-- row's BizObjID the child's, QueryTabPageType the page the child opens as.
create table dbo.ERP_BizObjRelation (
	ParentBizObjID		t_ID not null,
	BizObjID		t_ID not null,
	QueryTabPageType		t_ID null
)
go

-- The business objects of the seeded menus: 10036 the users (page 210, as CM's settings page opens it; select
-- type 1000: the users' view as its callers read it, one row a user and group, the name as LoginNameCurr), 15 the
-- user groups (page 211, 1501: its table).
create view dbo.SBUserQuery as
select u.UserID, u.LoginName as LoginNameCurr, u.Description, u.IsForbidLogin, u.EmployeeNCodeID, g.UserGroupID, g.UserGroup,
	u.UserPassword, u.ParentUserID, u.HaveUserManagePermission, u.BrowseOtherUserPermission, u.PermitSysDefaultCriteria,
	u.PermitGridExport, u.PermitRptExport, u.PermitUpdateRpt
from dbo.SBUser u left join dbo.SBUserRelation r on r.UserID = u.UserID left join dbo.SBUserGroup g on g.UserGroupID = r.UserGroupID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1000, 'SBUserQuery', 'UserID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1501, 'SBUserGroup', 'UserGroupID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10036, N'用户', 'UserID', 'UserID', 1000, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 15, N'用户组', 'UserGroupID', 'UserGroupID', 1501, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10036, 1, 'UserID', 'UserID', N'用户ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10036, 2, 'LoginNameCurr', 'LoginNameCurr', N'用户名', 't_nUser', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10036, 3, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The permission button column that page 210's result fills with "设置权限" (UserManageNew_Result).
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10036, 4, 'TSButton', 'TSButton', N'权限', 't_nDesc', 100, 1, 1, 1, 1, 1, 0, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 1, 'UserGroupID', 'UserGroupID', N'用户组ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 2, 'UserGroup', 'UserGroup', N'用户组', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 3, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The permission button column of page 210's groups' list (UserManageNew_Result fills it as the users' one).
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 4, 'TSButton', 'TSButton', N'权限', 't_nDesc', 100, 1, 1, 1, 1, 1, 0, 25 )
-- Page 210's toolbar: the actions its UserManageNew_Query.CustomAction handles (C1); btnDelete deletes the users
-- selected in the users' list (1003602) or else the groups selected in the groups' list (1005002). Left out: the user
-- and group copies (btnCopyUser, btnCopyUserGroup: pages 244/245 over objects 73/74, whose copy no server file
-- makes) and the web order rights (btnAppUserPermission: page 49009, which no built factory names).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 1, 'btnOpenAddUserGroup', N'新增用户组', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 4, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 5, 'btnPermissionManage', N'权限管理', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 6, 'btnPermissionData', N'数据权限', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- The user's own edit page (216, UserDefine, over the users' object 10036: its EditPageType, which page 210's
-- btnOpenAdd (OA) opens in _Add and a row of its list in _Edit; its btnRefresh (LP) lists the users again after a
-- save): the fields its User_Field places (the password typed
-- twice, UserPasswordSnd its repeat; the groups moved into its left list go as UserGroupIDStr, read from all groups by
-- select type 1200 and from the user's by 1300); its buttons as its User_Button names them: AddSubmit (保存&关闭) saves a new user
-- by SB's 1003600 (BLLSBUser.Insert, its groups into dbo.SBUserRelation) and closes the page, EditSubmit an existing one by 1003601
-- (Update), btnClose; read back by MTSelectType 1000 (the users' view with the user's other columns).
update dbo.ERP_BizObj set EditPageType = 216, MTSelectType = 1000 where BizObjID = 10036
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1200, 'SBUserGroup', 'UserGroupID' )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 0, 'btnOpenAdd', N'新增用户', 'OA', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 8, 'btnRefresh', N'刷新', 'LP', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10036, 1, 'UserID', N'用户ID', 't_ID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1, '0' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 2, 'LoginNameCurr', N'用户名', 't_nUser', 0, 1, 1, 1, 1, 1, 0, 0, 0, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 4, 'EmployeeNCodeID', N'职员', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 5, 'ParentUserID', N'上级用户', 't_ID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 10, 4, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 6, 'UserPassword', N'密码', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 5, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 7, 'UserPasswordSnd', N'确认密码', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 6, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 8, 'HaveUserManagePermission', N'用户管理权限', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 7, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 9, 'BrowseOtherUserPermission', N'浏览其他用户权限', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 8, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 10, 'PermitSysDefaultCriteria', N'系统默认查询条件', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 9, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 11, 'PermitGridExport', N'表格导出', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 10, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 12, 'PermitRptExport', N'报表导出', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 11, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 13, 'PermitUpdateRpt', N'修改报表', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 12, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10036, 14, 'IsForbidLogin', N'禁止登录', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 13, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10036, 0, N'用户' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10036, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1003600&CS', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10036, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1003601&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 3, 'btnClose', N'关闭', 'CS', 1, 1, 1, 1, 1, 1, 1, 1 )
-- its employee button (User_Edit's btnEmployee: the user's employee record, found by the user's employee or name)
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10036, 4, 'btnEmployee', N'职员资料', 'C1', 1, 1, 1, 1, 1, 1, 1, 1 )
go

-- The video tutorials that a page's help button lists (063 VideoHelper: select type 1012000 by
-- TutorialsClassifyNo; 1012002 one tutorial by TutorialsInfoID). None are seeded: the button says "暂无教程".
create table dbo.BTTutorialsInfo (
	TutorialsInfoID		t_BigID identity(1, 1) primary key,
	TutorialsClassifyNo	t_ID not null,
	TutorialsRealName	t_nDesc null,
	TutorialsName		t_nDesc null,
	TutorialsExtension	t_Desc null,
	TutorialsPath		t_nLongDesc null,
	TutorialsSize		t_BigID null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1012000, 'BTTutorialsInfo', 'TutorialsInfoID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1012002, 'BTTutorialsInfo', 'TutorialsInfoID' )
go

-- The user group's edit page (101?_BizObjID=15): its name and description; saving a new group runs SB's
-- 1005000 (BLLSBUserGroup.Insert), an existing one 1005001 (Update). ControlType 0: the editor by the data type
-- (ZalveZa.UIControl.ERPEditorTypes.Editor_Default).
update dbo.ERP_BizObj set MTSelectType = 1501 where BizObjID = 15
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 15, 1, 'UserGroupID', N'用户组ID', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 15, 2, 'UserGroup', N'用户组', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 15, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, DefaultValue )
values ( 15, 4, 'IsAdminGroup', N'管理员组', 't_Status', 0, 0, 1, 0, 0, 0, 1, 1, 1, '0' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 15, 0, N'用户组' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 15, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1005000&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 15, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1005001&EV', 1, 1, 0, 0, 1, 1 )
go

-- The password change (page 232, business object 10038): the login's name shown, the old password, the new one
-- and its repeat; its save runs SB's 1003603 (BLLSBUser.ChangePassword).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10038, N'修改密码', 'LoginNameCurr', 'LoginNameCurr', 0, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10038, 1, 'LoginNameCurr', N'用户名', 't_nUser', 0, 1, 1, 1, 1, 1, 1, 1, 0, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10038, 2, 'UserPasswordOld', N'旧密码', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10038, 3, 'UserPassword', N'新密码', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10038, 4, 'UserPasswordSnd', N'确认密码', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 3, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10038, 0, N'修改密码' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10038, 1, 'AddSubmit', N'保存', 'RF&SP-1003603', 1, 1, 1, 1, 0, 0 )
go

-- IM (061): the warehouse locations' page (38032, business object 305, as BD's stock coding page IMNCodePage opens it
-- for code class 5): select type 30503 reads the locations' view (a location is a code row of class 5 with its
-- dbo.IMLocation row naming the warehouse); the page's query leaves out forbidden codes (NCodeForbidden = 0) and, given
-- a WarehouseItemID parameter, keeps that warehouse's. The object's edit page (101?_BizObjID=305) saves a new location
-- by IM's 30500 (BLLIMLocation_Insert: the code row and the location row), an existing one by 30502 (its code row).
-- No locations are seeded (the code classes 4 and 5 are the schema's).
-- A permission query page (UIQueryPerm) first reads the user's department data rights (select type 1021700, SB's
-- dbo.SBPermissionDepartment: one row a user; none, no department limit). Its ERP_SPType row is in BD's section.
create table dbo.SBPermissionDepartment (
	PermissionDepartmentID	t_BigID identity(1, 1) primary key,
	UserID			t_BigID not null,
	HasAllDepartmentRight	t_Bool not null default 0,
	IsAutoAddDepartmentRight	t_Bool not null default 0
)
go
create view dbo.IMLocationQuery as
select c.NCodeItemID, c.NCodeClassID, c.NCode, c.NCodeName, c.Description, c.NCodeForbidden, l.WarehouseItemID, w.NCodeName as WarehouseName
from dbo.IMLocation l inner join dbo.BDNCode c on c.NCodeItemID = l.NCodeItemID left join dbo.BDNCode w on w.NCodeItemID = l.WarehouseItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30503, 'IMLocationQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 305, N'仓位', 'NCodeItemID', 'NCodeItemID', 30503, 30503, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 305, 1, 'NCodeItemID', 'NCodeItemID', N'仓位ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 305, 2, 'NCode', 'NCode', N'仓位编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 305, 3, 'NCodeName', 'NCodeName', N'仓位名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 305, 4, 'WarehouseName', 'WarehouseName', N'仓库', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 305, 5, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 305, 1, 'NCodeItemID', N'仓位ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 305, 2, 'NCode', N'仓位编码', 't_NumCode', 0, 1, 1, 1, 1, 1, 0, 0, 1, 100, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 305, 3, 'NCodeName', N'仓位名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 305, 4, 'WarehouseItemID', N'仓库ID', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 305, 5, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 305, 0, N'仓位' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 305, 1, 'AddSubmit', N'保存', 'RF&SP-30500&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 305, 2, 'EditSubmit', N'保存', 'RF&SP-30502&EV', 1, 1, 0, 0, 1, 1 )
go
-- PM (064): the purchase order list (page 39007, business object 20055 as IM's stock bill manager opens it with
-- NCodeItemIDstr): select type 1016810, one row an order line, the page itself keeping the lines of the given items
-- still to be received (PurchaseStatus 1 or 2). The tables carry the columns PM's DAL and the list use.
create table dbo.PMPurchaseOrderHeader (
	PurchaseOrderNo		t_BigID identity(1, 1) primary key,
	BillCoding		t_nDesc null,
	SupplierNCodeID		t_BigID null,
	PurchaseBillType	t_Status null,
	DepartmentNCodeID	t_BigID null,
	CurrencyID		t_ID null,
	ExchangeRate		t_Float null,
	MarkUser		t_nUser null,
	MarkUserNCodeID		t_BigID null,
	Description		t_nDesc null,
	BillDate		t_DTSmall null,
	PaymentCondition	t_nDesc null,
	PurchaseTypeNCodeID	t_BigID null,
	IsRedBill		t_Status null,
	BDBillClassID		t_ID null,
	ApproveStatus		t_Status null,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	BillVersion		t_ID null,
	BillVersionDone		t_Bool null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		datetime null,
	IsCompleted		t_Bool null,
	IsCanceled		t_Bool null,
	IsInTransit		t_Bool null,
	InTransitTime		datetime null,
	ReceiveCompleted	t_Bool null,
	ReceiveCompletedTime	datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null
)
create table dbo.PMPurchaseOrderDetail (
	PurchaseOrderDetailID	t_BigID identity(1, 1) primary key,
	PurchaseOrderNo		t_BigID not null,
	SupplierNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	PurchaseQty		t_Qty null,
	PurchaseStatus		t_Status not null default 1,
	IsInTransit		t_Bool null,
	InTransitTime		datetime null,
	ReceiveCompleted	t_Bool null,
	ReceiveCompletedTime	datetime null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	ItemAttrib1 t_Qty null, ItemAttrib2 t_Qty null, ItemAttrib3 t_Qty null,
	ItemAttrib4 t_nDesc null, ItemAttrib5 t_nDesc null, ItemAttrib6 t_nDesc null,
	UOMID t_ID null, SndUOMID t_ID null, SndUOMRate t_Float null,
	SndPurchaseQty t_Qty null, BillPrice t_Price null, OriginalBillPrice t_Price null,
	BillPrice4Tax t_Price null, OriginalBillPrice4Tax t_Price null, RealBillPrice4Tax t_Price null,
	OriginalRealBillPrice4Tax t_Price null, TaxRate t_Float null, TaxAmount t_Amount null,
	OriginalTaxAmount t_Amount null, TotalAmount t_Amount null, OriginalTotalAmount t_Amount null,
	DiscountRate t_Float null, DiscountAmount t_Amount null, OriginalDiscountAmount t_Amount null,
	TotalAmount4Tax t_Amount null, OriginalTotalAmount4Tax t_Amount null, SourceApplicationNo t_BigID null,
	SourceApplicationDetialID t_BigID null, PromiseDate t_DTSmall null, PurchaseLatestPrice t_Price null,
	OriginalPurchaseLatestPrice t_Price null, IsLockRate t_Bool null, PurchaseUOMID t_ID null,
	CommonQty t_Qty null, LatestSupplierNCodeID t_BigID null, SupplierColor t_nDesc null,
	SupplierItemCode t_nDesc null, SupplierItemName t_nDesc null, SMDetailCustomBrand t_nDesc null,
	BOMCustomerAutoID t_BigID null, MinComputePriceArea t_Qty null, InvoiceNo t_BigID null,
	InvoiceDetailID t_BigID null, CustomerTare t_Qty null,
	IsLineClosed t_Bool null, LineClosedBy t_nUser null, LineClosedTime datetime null, LineClosedReason t_nDesc null
)
go
create view dbo.PMPurchaseOrderList as
select d.PurchaseOrderDetailID, h.PurchaseOrderNo, h.BillCoding as PurchaseOrderCoding, h.PurchaseBillType, h.BillDate,
	d.ItemNCodeID, i.NCodeName as ItemNCodeName, d.PurchaseQty, d.PurchaseStatus
from dbo.PMPurchaseOrderDetail d inner join dbo.PMPurchaseOrderHeader h on h.PurchaseOrderNo = d.PurchaseOrderNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016810, 'PMPurchaseOrderList', 'PurchaseOrderDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20055, N'采购订单列表', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016810, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20055, 1, 'PurchaseOrderNo', 'PurchaseOrderNo', N'采购单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20055, 2, 'PurchaseOrderCoding', 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20055, 3, 'PurchaseBillType', 'PurchaseBillType', N'采购单类型', 't_Status', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20055, 4, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20055, 5, 'PurchaseQty', 'PurchaseQty', N'采购数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- SM 068, the sales orders to confirm back (page 30003, SMInvoiceHeader4Retrun_q, business object 10004 as SM's tab opens it): its query reads
-- select type 10010, the order headers, filtered by the page to orders whose version is done, not yet approved, closed
-- or completed (QueryFilterString.Filter4ReturnBill); one criterion and result column, the order number. The object
-- queries on opening (AutoQuery): a query from the criteria dialog first saves the user's default criteria project
-- (codes 18501/18500/18505, which the server host serves). The page adds a result column for each door parameter
-- (DoorParmColumnHelper: select type 34900, MM's MMBOMDoorParm; none seeded), and its query (PresentationQueryPerm) reads
-- the user's department rights (SB's SBPermissionDepartment, made in IM's section, select type 1021700 in BD's; no
-- rows: no department limit). Its edit page is 30002 (the door sales order bill, below).
create table dbo.SMInvoiceHeader (
	InvoiceNo		t_BigID identity(1, 1) primary key,
	BillDate		t_DTSmall null,
	CustomerNCodeID		t_BigID null,
	Description		t_nDesc null,
	BillVersionDone		t_Status not null default 0,
	ApproveStatus		t_Status not null default 0,
	IsClosed		t_Bool not null default 0,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	CreatedBy		t_nUser null,
	InvoiceName		t_nDesc null,
	DepartmentNCodeID	t_BigID null,
	MarkUserNCodeID		t_BigID null,
	PreferenceBill		t_Status null,
	BDBillClassID		t_ID null,
	BDBillNo		t_BigID null,
	BillVersionDone1	t_Status null,
	BillVersionDone2	t_Status null,
	VersionDoneBy1		t_nUser null,
	VersionDoneTime1	t_DT null,
	VersionDoneBy2		t_nUser null,
	VersionDoneTime2	t_DT null,
	unApprove1By		t_nUser null,
	unApprove1Time		t_DT null,
	unApprove2By		t_nUser null,
	unApprove2Time		t_DT null,
	BillCoding		t_Code null,
	OriginalInvoiceAmount	t_Amount null,
	ReApproved		t_Bool null,
	IsAllowProduce		t_Bool null,
	ProduceMode		t_Status null,
	OriginalGenReceivedAmount	t_Amount null,
	GenReceivedAmount	t_Amount null,
	IsAllowOutStock		t_Bool null,
	GatheringStatus		t_Status null,
	InvoiceInStockStatus	t_Status null,
	InvoiceDispatchStatus	t_Status null,
	OriginalReceivedAmount	t_Amount null,
	InvoiceHeaderType	t_Status null,
	WarehouseNCodeID	t_BigID null,
	FittingWarehouseNCodeID	t_BigID null,
	OriginalPaymentAmount	t_Amount null,
	CustomerRequireDate	t_DTSmall null,
	SalesTypeNCodeID	t_BigID null,
	DispatchAddress		t_nDesc null,
	OrderCustomerAddress	t_nDesc null,
	MakeBillEmpNCodeName	t_nDesc null,
	SalesMode		t_Status null,
	MarkUser		t_nUser null,
	ReceiveDeadline		t_DTSmall null,
	ContractNumber		t_nDesc null,
	CustomConsigneeBy	t_nDesc null,
	DescriptionLong		t_nText null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null,
	BillVersion		t_ID not null default 0,
	OriginalInvoiceAmountReal	t_Amount null,
	InvoiceAmount		t_Amount null,
	InvoiceAmountReal	t_Amount null,
	IsRedBill		t_Status null,
	CompleteTime		t_DT null,
	CompleteBy		t_nUser null,
	InvoiceDailySeq		t_ID null,
	SourceSalesOrderNo	t_BigID null,
	SourceStockBillNo	t_BigID null,
	CurrencyID		t_ID null,
	ExchangeRate		t_Float null,
	IsAutoGen		t_Bool null,
	MakeOutMan		t_nUser null,
	MakeOutManNCodeID	t_BigID null,
	HookCheckMan		t_nUser null,
	HookCheckFiscalPeriodID	t_ID null,
	TransportMode		t_nDesc null,
	SettlementNCodeID	t_BigID null,
	CreateTime		t_DT null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		t_DT null,
	ApproveBy		t_nUser null,
	ApproveTime		t_DT null,
	AllowProduceBy		t_nUser null,
	AllowProduceTime	t_DT null,
	AllowOutStockBy		t_nUser null,
	AllowOutStockTime	t_DT null,
	IsWebOrder		t_Bool null,
	WebOrderStatus		t_Status null
)
create table dbo.MMBOMDoorParm (
	BOMDoorParmID		t_BigID identity(1, 1) primary key,
	BOMParmCode		t_Code null,
	BOMParmName		t_nDesc null,
	DoorParmDBType		t_Status not null default 0,
	FormatString		t_Desc null,
	Forbidden		t_Bool not null default 0,
	ColumnName		t_Desc null,
	ParmCodeContent		t_Code null,
	ParamType		t_Status not null default 0,
	IsConcernHistoryPrice	t_Bool null,
	IsDisplay		t_Bool null,
	ControlType		t_Status null,
	NCodeClassID		t_ID null,
	NCodeRefMember		t_Status null,
	ItemAttribRefType	t_Status null,
	DefaultValue		t_nDesc null,
	EditorRow		t_Status null,
	EditorColumn		t_Status null,
	EditorWidth		t_Status null,
	Description		t_nDesc null,
	DoorParmUseType		t_Status null,
	BOMDoorParmFormula	t_Formula null,
	ParmDigitsType		t_Status null,
	CaculateCanEdit		t_Bool null,
	IsReadOnly		t_Bool null,
	ClassifyOptionID	t_BigID null,
	CanEditFree		t_Bool null,
	DoorParmShowImage	t_Bool null,
	IsDisplayInFutureHome	t_Bool null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10010, 'SMInvoiceHeader', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 34900, 'MMBOMDoorParm', 'BOMDoorParmID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10004, N'销售订单', 'InvoiceNo', 'InvoiceNo', 10010, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10004, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10004, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- BD: the work procedures (058's page 31035, PTWorkProcedure_q, over business object 10124 as SM's simple invoice
-- list opens it: "31035?_BizObjID=10124"). Select type 1012405 lists the procedures' code items (BDNCode class 90,
-- t_BDNCodeType.WorkProcedure) with their procedure rows; the page's button btnCreateSN (C1) gives the selected
-- procedures that have no serial number one, by PT's 1012404 (BLLPTWorkProcedure.CreateWorkProcedureSNCode).
-- No procedures are seeded (the BLL tests on this schema start from no code items): tests/Client/BDHostJobTests.cs adds them.
-- The page is a UIQueryPerm: each query first reads the login's department rights (072's
-- PresentationQueryPerm.GetOrgAdmins: select type 1021700 by UserID; a user without a row is not narrowed), SB's
-- department permissions as 049's DALSBPermissionDepartmentData writes them (the table is made in IM's section).
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1021700, 'SBPermissionDepartment', 'PermissionDepartmentID' )
go
create view dbo.PTWorkProcedureQuery as
select b.NCodeItemID, w.WorkProcedureNCodeID, b.NCode, b.NCodeName, b.Description, w.WorkProcedureType, w.WorkProcedureSN
from dbo.BDNCode b inner join dbo.PTWorkProcedure w on w.WorkProcedureNCodeID = b.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1012405, 'PTWorkProcedureQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10124, N'工序', 'NCodeItemID', 'NCodeItemID', 1012405, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 1, 'NCodeItemID', 'NCodeItemID', N'工序ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 2, 'NCode', 'NCode', N'工序编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 3, 'NCodeName', 'NCodeName', N'工序名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 4, 'WorkProcedureType', 'WorkProcedureType', N'工序类型', 't_Status', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 5, 'WorkProcedureSN', 'WorkProcedureSN', N'工序流水码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10124, 6, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10124, 1, 'btnCreateSN', N'生成条码', 'C1', 1, 1, 1, 1, 1, 1 )
-- and its delete button (C1): the chosen procedures deleted by PT's 1012402 (BLLPTWorkProcedure.Delete, by the rows'
-- WorkProcedureNCodeID), the list queried again.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10124, 2, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- PT (065): the outer orders' stock bill dialog (frmOuterOrderCreateStockBill, shown by the outer order in/out stock
-- query) reads the profile warehouse, a code row, by select type 30400 (ClientExcuteSQL.ExecuteViewQuery; IM's stock
-- check and SM's material lines read warehouses by it too): the code rows themselves.
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30400, 'BDNCode', 'NCodeItemID' )
go
-- The outer orders' colour schemes: the scheme name dialog (frmPTOuterOrderColorConfigProjectName, shown by the colour
-- configuration result) saves a login's scheme and its items' colours in their order by PT's 2003301
-- (BLLPTOuterOrderColorConfigProject: DALPTOuterOrderColorConfigProject / Taxis).
create table dbo.PTOuterOrderColorConfigProject (
	OOCCProjectID		t_BigID identity(1, 1) primary key,
	LoginName		t_nUser null,
	ColorProject		t_nDesc null
)
create table dbo.PTOuterOrderColorConfigTaxis (
	OOCCTaxisID		t_BigID identity(1, 1) primary key,
	OOCCProjectID		t_BigID not null,
	NCodeItemID		t_BigID not null,
	ColorName		t_nDesc null,
	ShowSeq			t_ID null
)
go
-- IM (061): stock bills and stock counts, pages 38004, 38005 and 38013 (tests/Client/IMStockBillsAndCountsTests.cs). The stock
-- bill list (38004, business object 11121 as the period close opens it for a period's bills without amounts) reads
-- select type 1014320, the bill headers (dbo.IMStockBillHeader, one row a bill); the page keeps the bills of the
-- period (BillDate) having a line (dbo.IMStockBillDetail, the columns of 044's DALStockBillDetail that the pages and
-- IM's warehouse check read) without an amount. The stock bill and stock count BLLs write through 044's
-- DALStockBillHeader, DALStockCheckHeader and DALStockCheckDetail over these tables (the headers carry the columns
-- their inserts and updates write); a bill's insert first reads the fiscal period of its date (dbo.FDFiscalPeriod,
-- PeriodStatusIM 2: closed; the fiscal year and period BD's bill numbering dates a bill in) and its number comes from
-- BD's bill coding (021's BLLBDBillCoding.Verify_New over 043's DALBDBillCoding and the rule tables of BD's
-- section); a number is free when the class's BillHeaderTable (for a stock bill the view
-- IMStockBillHeaderQuery, whose BillCoding is the bill's name) doesn't hold it.
create table dbo.IMStockBillHeader (
	StockBillNo		t_BigID identity(1, 1) primary key,
	StockBillName		t_nDesc null,
	BDBillClassID		t_ID null,
	StockBillType		t_Status null,
	IsRedBill		t_Status not null default 0,
	WarehouseNCodeID	t_BigID null,
	TargetWarehouseNCodeID	t_BigID null,
	DepartmentNCodeID	t_BigID null,
	SupplierNCodeID		t_BigID null,
	CustomerNCodeID		t_BigID null,
	Description		t_nDesc null,
	BillDate		t_DTSmall null,
	TotalAmount		t_Amount null,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	IsCanceled		t_Bool not null default 0,
	IsCompleted		t_Bool not null default 0,
	BillVersionDone		t_ID null,
	EmployeeNCodeID		t_BigID null,
	StockOutMan		t_nUser null,
	StockOutManNCodeID	t_BigID null,
	StockInMan		t_nUser null,
	StockInManNCodeID	t_BigID null,
	MarkUser		t_nUser null,
	MarkUserNCodeID		t_BigID null,
	PurchaseMode		t_Status null,
	SalesMode		t_Status null,
	ContractNumber		t_nDesc null,
	PurchaseTypeNCodeID	t_BigID null,
	DispatchAddress		t_nDesc null,
	OrderCustomerAddress	t_nDesc null,
	DeliveryNo		t_nDesc null,
	SupplyTypeID		t_BigID null,
	ShareQty		t_Qty null,
	OffersType		t_Status null,
	HeaderTotalAmount	t_Amount null,
	GenPaymentTotalAmount	t_Amount null,
	AddPaymentTotalAmount	t_Amount null,
	IsApprovePrice		t_Bool not null default 0,
	AdvancePaymentNo	t_BigID null,
	IsBalanced		t_Bool null,
	BalanceStatus		t_Status null,
	TicketHeaderID		t_BigID null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.FDFiscalYear (
	FiscalYearID		t_ID primary key,
	FiscalYear		t_ID not null
)
create table dbo.FDFiscalPeriod (
	FiscalPeriodID		t_ID identity(1, 1) primary key,
	FiscalYearID		t_ID null,
	FiscalPeriod		t_ID null,
	DateFrom		t_DTSmall not null,
	DateTo			t_DTSmall null,
	LessThanDate		t_DTSmall not null,
	PeriodStatusIM		t_Status not null default 0,
	PeriodStatusST		t_Status not null default 0
)
create table dbo.IMStockBillDetail (
	StockBillDetailID	t_BigID identity(1, 1) primary key,
	StockBillNo		t_BigID not null,
	WarehouseNCodeID	t_BigID null,
	LocationNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	PureQty			t_Qty null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	ItemBatch		t_nDesc null,
	SndPureQty		t_Qty null,
	CostPrice		t_Price null,
	TotalAmount		t_Amount null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	UOMID			t_ID null,
	SndUOMID		t_ID null,
	SndUOMRate		t_Float null,
	SalePriceType		t_Status null,
	SalePrice		t_Price null,
	BasePrice		t_Price null,
	PurchasePrice		t_Price null,
	PurchaseOrderNo		t_BigID null,
	PurchaseOrderDetailID	t_BigID null,
	IsLockRate		t_Bool null,
	StockBillUOMID		t_ID null,
	CommonQty		t_Qty null,
	GenType			t_Status null,
	PureQtyReal		t_Qty null,
	SndPureQtyReal		t_Qty null,
	MateriaPrice		t_Price null,
	MateriaAmount		t_Amount null,
	DetailIndex		t_ID null,
	WallThickness		t_Qty null,
	SaleAmount		t_Amount null,
	MeterLong		t_Qty null,
	Weight			t_Qty null,
	SMDetailCustomBrand	t_nDesc null,
	CustomerTare		t_Qty null,
	MachiningPrice		t_Price null,
	MachiningAmount		t_Amount null,
	InvoiceDetailID		t_BigID null,
	InvoiceNo		t_BigID null,
	BOMCustomerAutoID	t_BigID null,
	OuterOrderHeaderNo	t_BigID null,
	OuterOrdeOutStockDetailID	t_BigID null,
	OuterOrdeInStockDetailID	t_BigID null
)
go
create view dbo.IMStockBillHeaderQuery as
select h.StockBillNo, h.StockBillName, h.StockBillName as BillCoding, h.BDBillClassID, h.StockBillType, h.IsRedBill, h.WarehouseNCodeID, w.NCodeName as WarehouseNCodeName,
	h.DepartmentNCodeID, h.SupplierNCodeID, s.NCodeName as SupplierNCodeName, h.CustomerNCodeID, h.Description, h.BillDate, h.TotalAmount, h.ApproveStatus, c.StockInOutMode
from dbo.IMStockBillHeader h left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID
	left join dbo.BDBillClass c on c.BDBillClassID = h.BDBillClassID left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014320, 'IMStockBillHeaderQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11121, N'库存单据序时簿', 'StockBillNo', 'StockBillNo', 1014320, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11121, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11121, 2, 'StockBillName', 'StockBillName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11121, 3, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11121, 4, 'WarehouseNCodeName', 'WarehouseNCodeName', N'仓库', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The stock-in bills' list (38004 over business object 20054, as the new stock manager's btnPurchaseInStockList and
-- the main menu open it with StockInOutMode 1): the page keeps the bills whose class (dbo.BDBillClass) stocks in.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20054, N'入库清单', 'StockBillNo', 'StockBillNo', 1014320, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20054, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 11121
go
-- A fitting stock bill's detail page (38005) over business object 10237 (a stock count's stock-in bill of fittings,
-- StockCheckDetail_Bill): its record read by the bill number from the same select type; its header fields. Its bill
-- class (103), lines and save are set in the later IM section of the page's own save.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10237, N'配件盘盈入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 1, 'StockBillNo', N'单据号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 2, 'StockBillName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 3, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 4, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10237, 0, N'入库单' )
go
-- The stock count's detail page (38013) over business object 11040 as the count list opens a count: its record read
-- by the count number from select type 42400 (the count headers, as the page's own GetOnePage reads a count); its
-- header fields (the field panel adds the filter row over the counted items itself).
create table dbo.IMStockCheckHeader (
	StockCheckNo		t_BigID identity(1, 1) primary key,
	StockCheckName		t_nDesc null,
	StockCheckType		t_Status null,
	WarehouseNCodeID	t_BigID null,
	MeterialSeriesNCodeID	t_BigID null,
	DepartmentNCodeID	t_BigID null,
	BillDate		t_DTSmall null,
	EndDate			t_DTSmall null,
	Description		t_nDesc null,
	Operator		t_nUser null,
	ToPlusStockBillNo	t_BigID null,
	ToMinusStockBillNo	t_BigID null,
	ApproveStatus		t_Status not null default 0,
	StockCheckIndex		t_ID null,
	OperatorNCodeID		t_BigID null,
	IsGenStockBill		t_Bool not null default 0,
	BillCoding		t_nDesc null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.IMStockCheckDetail (
	StockCheckDetailID	t_BigID identity(1, 1) primary key,
	StockCheckNo		t_BigID not null,
	WarehouseNCodeID	t_BigID null,
	LocationNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	UOMID			t_ID null,
	StockBookQty		t_Qty null,
	StockCheckQty		t_Qty null,
	SndUOMID		t_ID null,
	SndStockBookQty		t_Qty null,
	SndStockCheckQty	t_Qty null,
	Description		t_nDesc null,
	IsLockRate		t_Bool not null default 0,
	StockBillUOMID		t_ID null,
	StockBookComQty		t_Qty null,
	StockCheckComQty	t_Qty null,
	StockDiffComQty		t_Qty null,
	SndUOMRate		t_Float null,
	StockBookPrice		t_Price null,
	StockCheckPrice		t_Price null,
	StockBookAmount		t_Amount null,
	StockCheckAmount	t_Amount null,
	StockDiffAmount		t_Amount null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 42400, 'IMStockCheckHeader', 'StockCheckNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11040, N'库存盘点', 'StockCheckNo', 'StockCheckNo', 42400, 42400, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 1, 'StockCheckNo', N'盘点单号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 2, 'StockCheckName', N'盘点单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 3, 'EndDate', N'截止日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 1, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 4, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 4, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11040, 0, N'库存盘点' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11040, 1, 'EditSubmit', N'保存', 'RF&SP-42403&EV', 1, 1, 0, 0, 1, 1 )
go
-- SB (067), the system log (236), the department data rights (240) and the data rights settings' customers (241).
-- The system log (page 236, SysLog_q, business object 2360): select type 2360 reads dbo.SBSysLog as 049's
-- DALSBSysLog writes it (BLLSBSysLog, 6000), one row a log line; the object queries on opening.
create table dbo.SBSysLog (
	SysLogID		t_BigID identity(1, 1) primary key,
	SessionID		t_BigID null,
	LoginName		t_nUser null,
	LogTime			t_DT null,
	LogMachineName		t_Desc null,
	LogMachineIP		t_Desc null,
	LogModule		t_Desc null,
	LogStatusName		t_Desc null,
	LogDescription		t_nDesc null,
	LogMoreInfo		t_nText null,
	LogMoreInfoPlain	t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2360, 'SBSysLog', 'SysLogID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 2360, N'系统日志', 'SysLogID', 'SysLogID', 2360, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2360, 1, 'SysLogID', 'SysLogID', N'日志ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2360, 2, 'LoginName', 'LoginName', N'用户', 't_nUser', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2360, 3, 'LogModule', 'LogModule', N'模块', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2360, 4, 'LogStatusName', 'LogStatusName', N'操作', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2360, 5, 'LogDescription', 'LogDescription', N'内容', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- its clear button (SysLog_Query's btnClear: the log lines up to a date exported and deleted, frmSysLogDeleteProcess)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 2360, 1, 'btnClear', N'清空日志', 1, 1, 1, 1, 1, 1 )
go
-- The department data rights (page 240, DepartmentDataPermission_b). Its users' tree counts each user's
-- granted departments by select type 1021700, which now reads a view of BD's/IM's dbo.SBPermissionDepartment with
-- that count (its flags as numbers, as the page and PresentationQueryPerm compare them); a user's groups by 1300
-- (IsAdminGroup: the administrator, whose rights are not set). The chosen user's departments are business object
-- 10218 (DepartmentPermission_Query, filtered by UserID) over select type 1021800, one row a granted department
-- (049's dbo.SBPermissionDepartmentRight, by PermissionDepartmentID as PresentationQueryPerm reads it). The checkbox
-- of all departments saves by 1021700 (BLLSBPermissionDepartmentData.InsertDepartmentRight), the automatic grant by
-- 1021703, a grid row deleted by 1021701.
create table dbo.SBPermissionDepartmentRight (
	PermissionDepartmentRightID	t_BigID identity(1, 1) primary key,
	PermissionDepartmentID	t_BigID not null,
	DepartmentNCodeID	t_BigID not null
)
go
create view dbo.SBPermissionDepartmentQuery as
select d.PermissionDepartmentID, d.UserID, cast(d.HasAllDepartmentRight as int) as HasAllDepartmentRight,
	cast(d.IsAutoAddDepartmentRight as int) as IsAutoAddDepartmentRight,
	( select count(*) from dbo.SBPermissionDepartmentRight r where r.PermissionDepartmentID = d.PermissionDepartmentID ) as PermissionDepartmentCount
from dbo.SBPermissionDepartment d
go
create view dbo.SBPermissionDepartmentRightQuery as
select r.PermissionDepartmentRightID, r.PermissionDepartmentID, d.UserID, r.DepartmentNCodeID, c.NCode as DepartmentNCode, c.NCodeName as DepartmentNCodeName
from dbo.SBPermissionDepartmentRight r inner join dbo.SBPermissionDepartment d on d.PermissionDepartmentID = r.PermissionDepartmentID
	left join dbo.BDNCode c on c.NCodeItemID = r.DepartmentNCodeID
go
create view dbo.SBUserRelationQuery as
select r.UserID, r.UserGroupID, g.UserGroup, cast(g.IsAdminGroup as int) as IsAdminGroup, u.LoginName as LoginNameCurr
from dbo.SBUserRelation r inner join dbo.SBUserGroup g on g.UserGroupID = r.UserGroupID inner join dbo.SBUser u on u.UserID = r.UserID
go
update dbo.ERP_SPType set SPName = 'SBPermissionDepartmentQuery' where SPType = 1021700
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1021800, 'SBPermissionDepartmentRightQuery', 'PermissionDepartmentRightID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1300, 'SBUserRelationQuery', 'UserID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowDelete )
values ( 10218, N'部门权限', 'PermissionDepartmentRightID', 'PermissionDepartmentRightID', 1021800, 1, 1, 0, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10218, 1, 'DepartmentNCodeID', 'DepartmentNCodeID', N'部门ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10218, 2, 'DepartmentNCode', 'DepartmentNCode', N'部门编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10218, 3, 'DepartmentNCodeName', 'DepartmentNCodeName', N'部门', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The customer data rights (page 241, PermissionDataSetting_b, its customers' tab): the users' tree counts
-- each user's granted customers by select type 1012700 (049's dbo.SBPermissionCustomer and SBPermissionCustomerRight,
-- flags as numbers); the chosen user's customers are business object 10128 (CustomerPermission_Query, filtered by
-- UserID) over select type 1012800; the checkbox of all customers saves by 1010705 (BLLSBPermissionCustomerData.
-- InsertCustomerRight), the automatic grant by 1010709.
create table dbo.SBPermissionCustomer (
	PermissionCustomerID	t_BigID identity(1, 1) primary key,
	UserID			t_BigID not null,
	HasAllCustomerRight	t_Bool not null default 0,
	IsAutoAddCustomerRight	t_Bool null
)
create table dbo.SBPermissionCustomerRight (
	PermissionCustomerRightID	t_BigID identity(1, 1) primary key,
	PermissionCustomerID	t_BigID not null,
	CustomerNCodeID		t_BigID not null
)
go
create view dbo.SBPermissionCustomerQuery as
select p.PermissionCustomerID, p.UserID, cast(p.HasAllCustomerRight as int) as HasAllCustomerRight,
	cast(p.IsAutoAddCustomerRight as int) as IsAutoAddCustomerRight,
	( select count(*) from dbo.SBPermissionCustomerRight r where r.PermissionCustomerID = p.PermissionCustomerID ) as PermissionCustomerCount
from dbo.SBPermissionCustomer p
go
create view dbo.SBPermissionCustomerRightQuery as
select r.PermissionCustomerRightID, r.PermissionCustomerID, p.UserID, r.CustomerNCodeID, c.NCode as CustomerNCode, c.NCodeName as CustomerNCodeName
from dbo.SBPermissionCustomerRight r inner join dbo.SBPermissionCustomer p on p.PermissionCustomerID = r.PermissionCustomerID
	left join dbo.BDNCode c on c.NCodeItemID = r.CustomerNCodeID
go
-- The customers not yet granted to the chosen user (business object 10129, CustomerAllPermission_Query) are read by
-- 1010704 (BLLSBPermissionCustomerData.GetUnPermissionCustomer) from the customers and employees as 049's SQL joins them.
create table dbo.BDCustomer (
	NCodeItemID		t_BigID primary key,
	NCode			t_NumCode null,
	NCodeName		t_nDesc null,
	NCodeNameFull		t_nDesc null,
	CustomerTypeNCodeID	t_BigID null,
	RegionNCodeID		t_BigID null,
	CustomerEmpNCodeID	t_BigID null,
	GatherCondNCodeID	t_BigID null,
	MakeBillEmpNCodeID	t_BigID null,
	MobilePhoneNo		t_nDesc null,
	IsNeedSubscription	t_Bool null,
	CreditApproveAmount	t_Amount null,
	CustomerAdvanceReceived	t_Amount null,
	CustomerPaymentAmount	t_Amount null,
	ShortName		t_nDesc null,
	Address			t_nDesc null,
	ContactMan		t_nDesc null,
	PhoneNumber		t_Desc null,
	FaxNumber		t_Desc null,
	Postalcode		t_Desc null,
	PostalAddress		t_nDesc null,
	DispatchAddress		t_nDesc null,
	BankInfo		t_nDesc null,
	BankAccountInfo		t_nDesc null,
	CustomMusterDesc	t_nText null,
	CreditLimitAmount	t_Amount null,
	DefaultDiscountRate	t_Float null,
	GuaranteeAmount		t_Amount null,
	CustomOrderAmountRatePercent	t_Float null,
	BargainPhone		t_Desc null,
	BargainAddress		t_nDesc null,
	AllowOutStockByReceived	t_Bool null,
	CustomerBalanceType	t_Status null,
	CreditLevelNCodeID	t_BigID null,
	GroundNCodeID		t_BigID null,
	FreightRouteNCodeID	t_BigID null,
	ProvinceID		t_BigID null,
	CityID			t_BigID null,
	DistrictID		t_BigID null,
	MeterialDiscountRate	t_Float null,
	CustomMoreDesc		t_nText null,
	SerialCode		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.BDEmployee (
	NCodeItemID		t_BigID primary key,
	NCodeName		t_nDesc null,
	DepartmentNCodeID	t_BigID null,
	NCode			t_NumCode null,
	NCodeNameFull		t_nLongDesc null,
	EmployeeNo		t_Desc null,
	Sex			t_Status null,
	JoinCompanyTime		t_DTSmall null,
	LeaveCompanyTime	t_DTSmall null,
	IdCard			t_Desc null,
	Address			t_nDesc null,
	Diploma			t_nCode null,
	BirthDate		t_DTSmall null,
	EBeginDate		t_DTSmall null,
	EEndDate		t_DTSmall null,
	GBeginDate		t_DTSmall null,
	GEndDate		t_DTSmall null,
	MBeginDate		t_DTSmall null,
	MEndDate		t_DTSmall null,
	PhoneNumber		t_Desc null,
	MobilePhoneNo		t_nDesc null,
	TaskAmount		t_Amount null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.EXCustomerExtend (
	CustomerNCodeID		t_BigID primary key,
	CustomChange		t_nDesc null,
	CustomChangeType	t_nDesc null,
	CustomChangeDate	t_DTSmall null,
	CustomSellType		t_nDesc null,
	CustomSellBrand		t_nDesc null,
	CustomSellDes		t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1012700, 'SBPermissionCustomerQuery', 'PermissionCustomerID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1012800, 'SBPermissionCustomerRightQuery', 'PermissionCustomerRightID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10128, N'客户权限', 'PermissionCustomerRightID', 'PermissionCustomerRightID', 1012800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10128, 1, 'CustomerNCode', 'CustomerNCode', N'客户编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10128, 2, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10129, N'未授权客户', 'CustomerNCodeID', 'CustomerNCodeID', 1010704, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10129, 1, 'CustomerNCode', 'CustomerNCode', N'客户编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10129, 2, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10129, 3, 'LoginName', 'LoginName', N'已授权用户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM (056): the customers' monthly sales amounts (page 32001, CustomerSalesAmount4Month_q, business object 10044): select type
-- 1004400 sums the sales order lines' amounts (SM's dbo.SMInvoiceDetail under the order headers of SM's section) a customer
-- (OriginalInvoiceAmount); the page adds the totals row (合计) and each customer's mobile phone from the customers (select
-- type 31101, dbo.BDCustomerQuery), and its chart reads the user's chart settings (select type 1009802, dbo.BDMSChart, which the
-- chart settings dialog ChartSetting, opened by the page's SetMSChart button, saves by BD's 1009809 insert / 1009810 update). The criteria carry the two editors
-- the criteria adapter takes (summary basis, statistics date) and, hidden, the view's columns whose aggregate settings
-- (ERP_BizCriteria's Aggregate* columns) the adapter writes: grouped by customer, the amounts summed (with a 合计 column)
-- and the bill months (BillDateMonth) turned into columns. No rows are seeded: the tests add them.
-- The order lines also carry the kinds' planned and done out-stock quantities that SN's serial-number delete (051) updates.
create table dbo.SMInvoiceDetail (
	InvoiceDetailID		t_BigID identity(1, 1) primary key,
	InvoiceNo		t_BigID null,
	ItemNCodeID		t_BigID null,
	BOMDoorHeaderID		t_BigID null,
	BOMHeaderID		t_BigID null,
	CustomBrand		t_nDesc null,
	InvoiceQty		t_Qty null,
	OptimizeToStockBillNo	t_BigID null,
	PlanStartWorkingDate	t_DTSmall null,
	IsAllowProduce		t_Bool not null default 0,
	InStockStatus		t_Status null,
	InStockTime		t_DT null,
	OutStockPlanTime	t_DT null,
	IsClosed		t_Bool not null default 0,
	FramOutStockPlanQty	t_Qty null,
	FramOutStockFactQty	t_Qty null,
	FanOutStockPlanQty	t_Qty null,
	FanOutStockFactQty	t_Qty null,
	GlassOutStockPlanQty	t_Qty null,
	GlassOutStockFactQty	t_Qty null,
	WaistOutStockPlanQty	t_Qty null,
	WaistOutStockFactQty	t_Qty null,
	BoardOutStockPlanQty	t_Qty null,
	BoardOutStockFactQty	t_Qty null,
	FittingOutStockPlanQty	t_Qty null,
	FittingOutStockFactQty	t_Qty null,
	OtherOutStockPlanQty	t_Qty null,
	OtherOutStockFactQty	t_Qty null,
	OriginalTotalAmount	t_Amount null,
	SNQty			t_Qty null,
	DetailModifyStatus	t_Status null,
	IsPlanned		t_Bool null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	SndInvoiceQty		t_Qty null,
	UOMID			t_ID null,
	SndUOMID		t_ID null,
	SndUOMRate		t_Float null,
	OriginalBillPrice	t_Price null,
	AllCube			t_Qty null,
	InStockedQty		t_Qty null,
	OutStockedQty		t_Qty null,
	OutStockPlanQty		t_Qty null,
	OutStockFactQty		t_Qty null,
	OutStockStatus		t_Status null,
	DoorComputePriceQty	t_Qty null,
	DoorComputePriceQtyCal	t_Qty null,
	InvoiceDetailWPDoorInfoID	t_BigID null,
	CurrentModifyBillDetailID	t_BigID null,
	BillPrice		t_Price null,
	BillPrice4Tax		t_Price null,
	OriginalBillPrice4Tax	t_Price null,
	RealBillPrice4Tax	t_Price null,
	OriginalRealBillPrice4Tax	t_Price null,
	TaxRate			t_Float null,
	TaxAmount		t_Amount null,
	OriginalTaxAmount	t_Amount null,
	TotalAmount		t_Amount null,
	TotalAmountReal		t_Amount null,
	OriginalTotalAmountReal	t_Amount null,
	DiscountRate		t_Float null,
	DiscountAmount		t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	TotalAmount4Tax		t_Amount null,
	TotalAmount4TaxReal	t_Amount null,
	OriginalTotalAmount4Tax	t_Amount null,
	OriginalTotalAmount4TaxReal	t_Amount null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null,
	DoorPricePolicy		t_Price null,
	DoorPriceAddMinus	t_Price null,
	DoorPriceAddMinusDesc	t_nDesc null,
	Description		t_nDesc null,
	IsSpecial		t_Bool null,
	ParmDescription		t_nText null,
	DoorPriceAdjust		t_Amount null,
	FactDoorComputePriceQty	t_Qty null,
	MeterialDiscountRate	t_Float null,
	UOM			t_Desc null,
	RoundAmount		t_Price null,
	RoundPrice		t_Price null,
	IsCustomDoor		t_Bool null,
	DimensionType		t_Status null,
	BOMDoorStructHeaderID	t_BigID null,
	DetailIndex		t_ID null,
	CommonQty		t_Qty null,
	InvoiceQtyReal		t_Qty null,
	BasePrice		t_Price null,
	InvoiceSNCode		t_nDesc null,
	IsAllowProduce2		t_Bool null,
	IsCalculateMeterial	t_Bool null
)
create table dbo.BDMSChart (
	MSChartID		t_BigID identity(1, 1) primary key,
	ChartType		t_ID not null default 0,
	IsCollect		t_Status null,
	CollectThreshold	t_Float null,
	CollectName		t_nDesc null,
	PieSignStyle		t_Status null,
	PieStyle		t_Desc null,
	ColumnNum		t_ID null,
	ColumnWay		t_Status null,
	ColumnStyle		t_Desc null,
	BizObjID		t_ID not null,
	SetChartFor		t_nUser not null
)
go
create view dbo.AMCustomerSalesAmount as
select h.CustomerNCodeID, c.NCode as CustomerNCode, c.NCodeName as CustomerNCodeName, convert(varchar(7), h.BillDate, 120) as BillDateMonth,
	cast(sum(d.OriginalTotalAmount) as decimal(18, 2)) as OriginalInvoiceAmount
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo left join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
group by h.CustomerNCodeID, c.NCode, c.NCodeName, convert(varchar(7), h.BillDate, 120)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1004400, 'AMCustomerSalesAmount', 'CustomerNCodeID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 31101, 'BDCustomer', 'NCodeItemID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1009802, 'BDMSChart', 'MSChartID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10044, N'客户月度销售额统计表', 'CustomerNCodeID', 'CustomerNCodeID', 1004400, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 1, 'SalesMonthCollectionGist', N'汇总依据', 't_Status', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 2, 'StatisticsDateBy', N'统计日期依据', 't_Status', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 3, 'CustomerNCodeID', N'客户ID', 't_BigID', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 4, 'CustomerNCode', N'客户编码', 't_NumCode', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 5, 'CustomerNCodeName', N'客户', 't_nDesc', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 6, 'BillDateMonth', N'月份', 't_Desc', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10044, 7, 'OriginalInvoiceAmount', N'销售额', 't_Amount', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10044, 1, 'CustomerNCodeID', 'CustomerNCodeID', N'客户ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10044, 2, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10044, 3, 'OriginalInvoiceAmount', 'OriginalInvoiceAmount', N'销售额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10044, 4, 'MobilePhoneNo', 'MobilePhoneNo', N'手机', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The page's chart button (btnSetMSChartNew) performs SetMSChart, a custom action (C1) that opens ChartSetting.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10044, 1, 'SetMSChart', N'图表设置', 'C1', 1, 1, 1, 1, 1, 1 )
-- AM's statistics pages with buttons of their own (32001 over 10044, 32002 over 10048, 32003 over 10051, 32006 over
-- 11100, 32008 over 10050) perform btnFilter, btnFieldShow and btnTaxis: the framework's criteria dialog on its
-- criteria (OF), its result columns (OFT) and its sort order (OFO) tabs
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10044, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10044, 3, 'btnFieldShow', N'字段显示', 'OFT', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10044, 4, 'btnTaxis', N'排序', 'OFO', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10048, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10048, 3, 'btnFieldShow', N'字段显示', 'OFT', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10048, 4, 'btnTaxis', N'排序', 'OFO', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10050, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10050, 3, 'btnFieldShow', N'字段显示', 'OFT', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10050, 4, 'btnTaxis', N'排序', 'OFO', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10051, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10051, 3, 'btnFieldShow', N'字段显示', 'OFT', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10051, 4, 'btnTaxis', N'排序', 'OFO', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11100, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11100, 3, 'btnFieldShow', N'字段显示', 'OFT', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11100, 4, 'btnTaxis', N'排序', 'OFO', 1, 1, 1, 1, 1, 1 )
-- The statistics pages whose filter only a blank image button (btnFilterNew) opened, or none, get the toolbar's
-- btnFilter (OF): 32009 over 20001, 32011 over 20018, 32012 over 20019, 32014 over 10320, 32015 over 20047, 32016
-- over 20049, 32017 over 20071, 32020 over 20098
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select b.BizObjID, 2, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 from ( select 20001 as BizObjID union all select 20018 union all select 20019 union all select 10320
	union all select 20047 union all select 20049 union all select 20071 union all select 20098 ) b
go
-- RP (066): the payments (page 41003, object 10202 as the payables page opens it), the other receipts (41007, object
-- 11095) and other payments (41009, object 11097): each a list over its select type's view, the headers with their
-- customer's or supplier's name. The tables carry the columns RP's DAL and the pages use. An other payment saved from
-- its bill (41008, as 41009's add button opens it) runs RP's 1109700 (BLLRPOtherPaymentHeader.Insert), which reads its
-- bill class (225) from BD's dbo.BDBillClass (its row in the block of the bill classes the pages' saves number by). PM (064): the purchase orders
-- (39001, object 10168 as PM's menu tab opens it) list the order lines of PM's tables (select type 1016811), a line
-- not marked in transit counting as not in transit and an order not marked completed as open (the page's criteria
-- keep DetailIsInTransit = 0; its criteria panel's search filters by the order's supplier and, for the lines in
-- transit, keeps those not closed: IsLineClosed, which with its who, when and why the list's line close writes, 046's
-- DALPurchaseOrderHeader.LineClose; the line's sales order's type as PreferenceBillMaterial, which the list's purchase
-- receipt button keeps apart when 20, a direct shipment).
create table dbo.RPPaymentHeader (
	PaymentNo		t_BigID identity(1, 1) primary key,
	PaymentType		t_Status null,
	BillCoding		t_nDesc null,
	SupplierNCodeID		t_BigID null,
	InvoiceNo		t_BigID null,
	StockBillNo		t_BigID null,
	PaymentDate		t_DTSmall null,
	CurrencyID		t_ID null,
	ExchangeRate		t_Float null,
	TotalAmount		t_Amount null,
	PaidAmount		t_Amount null,
	BalanceAmount		t_Amount null,
	Remark			t_nDesc null,
	BillDate		t_DTSmall null,
	BDBillClassID		t_ID null,
	ARPBillType		t_Status null,
	ApproveStatus		t_Status not null default 0,
	IsCanceled		t_Bool not null default 0,
	IsAdvance		t_Bool not null default 0,
	ApproveTime		datetime null,
	DepartmentNCodeID	t_BigID null,
	OriginalPaymentAmount	t_Amount null,
	CurrentAdvancePayment	t_Amount null,
	OriginalAmount4Discount	t_Amount null,
	Description		t_nDesc null,
	AccountNCodeID		t_BigID null,
	RPBalInitUnPaymentedAmount	t_Amount null,
	PaymentAmount		t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	DiscountAmount		t_Amount null,
	DiscountRate		t_Float null,
	DiscountSubjectID	t_ID null,
	MarkUser		t_nUser null,
	MarkUserNCodeID		t_BigID null,
	PurchaseOrderNo		t_BigID null,
	FundBookID		t_BigID null,
	SettlementNCodeID	t_BigID null,
	CustomDescription	t_nDesc null,
	CurrentShouldPayAmount	t_Amount null,
	CustomerNCodeID		t_BigID null,
	IsCompleted		t_Bool not null default 0,
	BillVersion		t_ID null,
	BillVersionDone		t_Bool null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		datetime null,
	ApproveBy		t_nUser null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.RPOtherReceiveHeader (
	OtherReceiveNo		t_BigID identity(1, 1) primary key,
	BillCoding		t_nDesc null,
	BillDate		t_DTSmall null,
	CustomerNCodeID		t_BigID null,
	SupplierNCodeID		t_BigID null,
	DepartmentNCodeID	t_BigID null,
	MarkUserNCodeID		t_BigID null,
	Description		t_nDesc null,
	OriginalInvoiceAmount	t_Amount null,
	OriginalGenReceivedAmount	t_Amount null,
	OriginalReceivedAmount	t_Amount null,
	RefStockBillNo		t_BigID null,
	RefStockBillType	t_Status null,
	IsRedBill		t_Status null,
	BDBillClassID		t_ID null,
	RPOtherReceiveUseType	t_Status null,
	BillVersion		t_ID null,
	BillVersionDone		t_Bool null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		datetime null,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.RPOtherPaymentHeader (
	OtherPaymentNo		t_BigID identity(1, 1) primary key,
	BillCoding		t_nDesc null,
	BillDate		t_DTSmall null,
	SupplierNCodeID		t_BigID null,
	CustomerNCodeID		t_BigID null,
	DepartmentNCodeID	t_BigID null,
	MarkUserNCodeID		t_BigID null,
	MakeOutManNCodeID	t_BigID null,
	PaymentDeadline		t_DTSmall null,
	Description		t_nDesc null,
	OriginalInvoiceAmount	t_Amount null,
	OriginalGenPaymentAmount	t_Amount null,
	OriginalPaymentAmount	t_Amount null,
	IsRedBill		t_Status null,
	BDBillClassID		t_ID null,
	BillVersion		t_ID null,
	BillVersionDone		t_Bool null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		datetime null,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create table dbo.BDBillClass (
	BDBillClassID		t_ID primary key,
	BDBillClassName		t_nDesc null,
	StockInOutMode		t_Status null,
	BillCodingName		t_Desc null,
	BillCodingFont		t_Desc null,
	BillHeaderTable		t_Desc null,
	BillHeaderPKeyFieldName	t_Desc null,
	SelectTarget		t_Desc null
)
go
-- The bill classes (StockInOutMode 1 a stock-in, 2 a stock-out; a new number's prefix BillCodingFont, checked free in
-- the class's BillHeaderTable, a table or view with the number as BillCoding, by 021's BLLBDBillCoding): IM's production stock-in
-- (101), stock count gains (103), production issues (121) and sales issues (122), and RP's receivable
-- invoices (202). A class without a row is numbered with the prefix BILL and not checked.
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 101, N'生产入库', 1, 'RK', 'IMStockBillHeaderQuery' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 103, N'盘盈入库', 1, 'PY', 'IMStockBillHeaderQuery' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 121, N'生产领料', 2, 'LL', 'IMStockBillHeaderQuery' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 122, N'销售出库', 2, 'CK', 'IMStockBillHeaderQuery' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillCodingFont, BillHeaderTable ) values ( 202, N'应收发票', 'YS', 'RPInvoiceHeader' )
go
create view dbo.RPPaymentHeaderQuery as
select h.PaymentNo, h.PaymentType, h.BillCoding, h.PaymentDate, h.TotalAmount, h.Remark, h.ApproveStatus,
	h.SupplierNCodeID, s.NCodeName as SupplierNCodeName
from dbo.RPPaymentHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
go
create view dbo.RPOtherPaymentHeaderQuery as
select h.OtherPaymentNo, h.BillCoding as InvoiceName, h.BillDate, h.Description, h.OriginalInvoiceAmount, h.ApproveStatus,
	h.SupplierNCodeID, s.NCodeName as SupplierNCodeName
from dbo.RPOtherPaymentHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
go
create view dbo.PMPurchaseOrderQuery as
select d.PurchaseOrderDetailID, h.PurchaseOrderNo, h.BillCoding as PurchaseOrderCoding, h.PurchaseBillType, h.BillDate, h.ApproveTime,
	isnull(h.IsCompleted, 0) as IsCompleted, d.ItemNCodeID, i.NCodeName as ItemNCodeName, d.PurchaseQty, d.PurchaseStatus, isnull(d.IsInTransit, 0) as DetailIsInTransit,
	h.SupplierNCodeID, isnull(d.IsLineClosed, 0) as IsLineClosed, o.PreferenceBill as PreferenceBillMaterial
from dbo.PMPurchaseOrderDetail d inner join dbo.PMPurchaseOrderHeader h on h.PurchaseOrderNo = d.PurchaseOrderNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.SMInvoiceHeader o on o.InvoiceNo = d.InvoiceNo
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016811, 'PMPurchaseOrderQuery', 'PurchaseOrderDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020200, 'RPPaymentHeaderQuery', 'PaymentNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109501, 'RPOtherReceiveHeaderQuery', 'OtherReceiveNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109700, 'RPOtherPaymentHeaderQuery', 'OtherPaymentNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10202, N'付款单', 'PaymentNo', 'PaymentNo', 1020200, 1, 1, 0 )
-- the payments list opens a payment by its rows' double-click as its result adapter chooses (41001, or 41010 for an
-- advance): no edit image column of the generic list
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 10202
-- the payments list's approve and unapprove buttons (the actions the payment bill's presentation names) on the ticked
-- payment: RP's 1020203 (approve, writing its fund book entry) and 1020204 (unapprove, taking it away)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10202, 1, 'btnApprove', N'审核', 'SA-1020203&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10202, 2, 'btnUnApprove', N'反审核', 'SA-1020204&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11095, N'其他收款单', 'OtherReceiveNo', 'OtherReceiveNo', 1109501, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11097, N'其他付款单', 'OtherPaymentNo', 'OtherPaymentNo', 1109700, 1, 1, 0 )
-- the other receipts' and other payments' toolbars: add (btnAdd, which the lists' own code answers by opening the bill
-- 41006 / 41008 to add), open the chosen row's bill to edit (the objects' edit page types), the list read again (41009's
-- add doesn't requery), approve and unapprove the ticked other payment (RP's 1109703 / 1109704, which its list then logs)
update dbo.ERP_BizObj set EditPageType = 41006 where BizObjID = 11095
update dbo.ERP_BizObj set EditPageType = 41008 where BizObjID = 11097
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 1, 'btnAdd', N'新增', 'C1', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 2, 'btnEdit', N'修改', 'OE', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11097, 1, 'btnAdd', N'新增', 'C1', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11097, 2, 'btnEdit', N'修改', 'OE', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11097, 3, 'btnRefresh', N'刷新', 'LP', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11097, 4, 'btnApprove', N'审核', 'SA-1109703&C1&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11097, 5, 'btnUnApprove', N'反审核', 'SA-1109704&C1&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10168, N'采购订单', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016811, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10202, 1, 'PaymentNo', 'PaymentNo', N'付款单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10202, 2, 'PaymentType', 'PaymentType', N'付款类型', 't_Status', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10202, 3, 'BillCoding', 'BillCoding', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10202, 4, 'SupplierNCodeName', 'SupplierNCodeName', N'供应商', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10202, 5, 'TotalAmount', 'TotalAmount', N'付款金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11095, 1, 'OtherReceiveNo', 'OtherReceiveNo', N'其他收款单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11095, 2, 'InvoiceName', 'InvoiceName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11095, 3, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11095, 4, 'UnOriginalGenReceivedAmount', 'UnOriginalGenReceivedAmount', N'未收金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11097, 1, 'OtherPaymentNo', 'OtherPaymentNo', N'其他付款单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11097, 2, 'InvoiceName', 'InvoiceName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11097, 3, 'SupplierNCodeName', 'SupplierNCodeName', N'供应商', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10168, 1, 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', N'采购明细ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10168, 2, 'PurchaseOrderCoding', 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10168, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11097, 1, 'InvoiceName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11097, 2, 'SupplierNCodeID', N'供应商', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11097, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 4, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11097, 0, N'其他付款单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11097, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1109700&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11097, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1109701&EV', 1, 1, 0, 0, 1, 1 )
go

-- SB (067): the rights page (218, Permission) and its operations page (219, Operation), as the users' page opens
-- them ("_BizObjID", "13"). 218's tree is select type 2000 (the operation groups, each with its parent's name);
-- 219 is business object 13 read by its SP (QuerySPType 1003702: BLLSBPermission.GetPermission, the operations
-- of a group with the user's or group's PermissionType, the columns 218's save reads). 218's save sends SP 1301
-- row by row.
create table dbo.SBOperationGroup (
	OperationGroupCode	t_Desc primary key,
	OperationGroup		t_nDesc null,
	ParentOperationGroupCode	t_Desc null,
	Description		t_nDesc null,
	Forbidden2MT		t_Bool not null default 0,
	Forbidden2RENVATOR	t_Bool not null default 0,
	Forbidden2SOLRELIA	t_Bool not null default 0
)
go
create view dbo.SBOperationGroupQuery as
select g.OperationGroupCode, g.OperationGroup, g.ParentOperationGroupCode, p.OperationGroup as ParentOperationGroup,
	( select max( o.OperationBizObjID ) from dbo.SBOperation o where o.OperationGroupCode = g.OperationGroupCode ) as OperationBizObjID
from dbo.SBOperationGroup g left join dbo.SBOperationGroup p on p.OperationGroupCode = g.ParentOperationGroupCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2000, 'SBOperationGroupQuery', 'OperationGroupCode' )
-- The rights control page (221, PermissionControl, business object 33 as the users' page opens it) shows the same
-- operation groups as a tree; a group whose operations name a business object (OperationBizObjID) opens its fields.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 33, N'权限控制', 'OperationGroupCode', 'OperationGroupCode', 2000, 1, 1, 0 )
-- its toolbar's filter button, which the page's button adapter hides (PermissionControl_tvButton)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 33, 1, 'btnFilter', N'过滤', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 13, N'权限', 'OperationID', 'OperationID', 0, 1003702, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 1, 'OperationName', 'OperationName', N'操作', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 2, 'OperationContent', 'OperationContent', N'内容', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 3, 'PermissionType', 'PermissionType', N'权限', 't_Bool', 60, 1, 1, 0, 0, 1, 1, 25 )
go
-- The rights dialog (UserPermission) that the users' page (210) opens on the user or group chosen (its 权限管理,
-- btnPermissionManage, or a row's 设置权限): its menus (business object 10045, select type 1004500: the menu operation
-- groups, the .M codes, with the flags its query filters by and a PermissionType the dialog fills from 1003702 in
-- OperationType 0) and their query and
-- operation rights (10047, read by its SP 1003702: BLLSBPermission.GetPermission in the request form that names
-- OperationType and SoftFlag, the rows of OperationType 1 and 2 under the menu's parent group); its 更新 (btnSubmit)
-- saves the ticked rights by SP 1003703 (BLLSBPermission.SetPermission, one row an operation).
create view dbo.SBOperationGroupMenu as
select q.OperationGroupCode, q.OperationGroup, q.ParentOperationGroupCode, q.ParentOperationGroup, q.OperationBizObjID, 0 as PermissionType,
	g.Forbidden2MT, g.Forbidden2RENVATOR, g.Forbidden2SOLRELIA
from dbo.SBOperationGroupQuery q inner join dbo.SBOperationGroup g on g.OperationGroupCode = q.OperationGroupCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1004500, 'SBOperationGroupMenu', 'OperationGroupCode' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10045, N'菜单权限', 'OperationGroupCode', 'OperationGroupCode', 1004500, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10047, N'操作权限', 'OperationID', 'OperationID', 0, 1003702, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 1, 'OperationGroup', 'OperationGroup', N'菜单', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 2, 'PermissionType', 'PermissionType', N'权限', 't_Bool', 60, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 3, 'OperationGroupCode', 'OperationGroupCode', N'菜单操作组', 't_Desc', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 4, 'ParentOperationGroupCode', 'ParentOperationGroupCode', N'上级操作组', 't_Desc', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 5, 'OperationBizObjID', 'OperationBizObjID', N'业务对象', 't_ID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10045, 6, 'OperationAQType', 'OperationAQType', N'查询/操作', 't_Desc', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10047, 1, 'OperationName', 'OperationName', N'操作', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10047, 2, 'PermissionType', 'PermissionType', N'权限', 't_Bool', 60, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10047, 3, 'OperationCode', 'OperationCode', N'操作代码', 't_Desc', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10047, 4, 'ParentOperationGroupCode', 'ParentOperationGroupCode', N'上级操作组', 't_Desc', 100, 0, 0, 1, 1, 1, 1, 25 )
go
-- PT (065): the process project pages. The production tasks' process project (PTProductionTaskProcessProject, business
-- object 20080) lists the tasks by select type 2008010; the order lines' one (PTProductProcessProjectNew, object 20082,
-- opened by the tasks' page as "36021?_BizObjID=20082") lists the order lines by select type 2008203. Both add a
-- begin/end date column pair for each work procedure the work process shows (a direct query of PTWorkProcedure), filled
-- from the process rows by PT's 2008004 (a task's, through its line's door BOM route) and 2008202 (a line's not yet in a
-- task). The tasks' linkage scheduling dialog (frmLinkageMakeKnown, toolbar button btnLinkageMakeKnown) offers the work
-- procedures by select type 35500 and reschedules the task's procedures from the chosen one by 2008008; the lines'
-- save (btnSave) writes the edited procedure dates by 2008200. The tables carry the columns PT's DAL reads and writes
-- (the order lines are AM's section's table, with the columns PT reads). Both pages open without a _PageStatus, so
-- their toolbar takes the _Edit state's columns (Visible_Edit, Enabled_Edit).
create table dbo.MMBOMDoorHeader (
	BOMDoorHeaderID		t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	RouteNCodeID		t_BigID null,
	FactorySeriesID		t_BigID null,
	BOMDoorName t_nDesc null, Description t_nDesc null, ApproveStatus t_Status null, ApproveBy t_nUser null, ApproveTime t_DT null,
	PostInUse t_Bool null, ChangedBy t_nUser null, ChangeTime t_DT null, UOMID t_ID null, SndUOMID t_ID null, DoorPriceQtyFormula t_Formula null,
	ApproveAutoCalculate t_Bool null, BOMDoorHeaderType t_Status null, LimitTime t_DT null, BOMDoorWPPictureID t_BigID null,
	CreatedBy t_nUser null, CreateTime t_DT null, ProjectID t_BigID null
)
create table dbo.PTProductionTask (
	ProductionTaskNo	t_BigID identity(1, 1) primary key,
	ProductionTaskName	t_nDesc null,
	RouteNCodeID		t_BigID null,
	PlanProductionQty	t_Qty null,
	PlanStartWorkingDate	t_DTSmall null,
	IsMakeKnown		t_Bool not null default 0,
	MakeKnownedBy		t_nUser null,
	MakeKnownTime		t_DT null,
	FactCompleteDate	t_DT null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2008010, 'PTProductionTask', 'ProductionTaskNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2008203, 'SMInvoiceDetail', 'InvoiceDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 35500, 'PTWorkProcedure', 'WorkProcedureNCodeID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, ScrollPagingModeKeyFields )
values ( 20080, N'任务单生产计划', 'ProductionTaskNo', 'ProductionTaskNo', 2008010, 1, 1, 1, 'ProductionTaskNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, ScrollPagingModeKeyFields )
values ( 20082, N'订单生产计划', 'InvoiceDetailID', 'InvoiceDetailID', 2008203, 1, 1, 1, 'InvoiceDetailID' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20080, 1, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20080, 2, 'ProductionTaskNo', 'ProductionTaskNo', N'任务单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20080, 3, 'ProductionTaskName', 'ProductionTaskName', N'任务单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20080, 4, 'PlanStartWorkingDate', 'PlanStartWorkingDate', N'计划开工', 't_DTSmall', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20080, 5, 'IsMakeKnown', 'IsMakeKnown', N'已确认排产', 't_Bool', 60, 1, 1, 1, 1, 1, 1, 15 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20082, 1, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20082, 2, 'InvoiceDetailID', 'InvoiceDetailID', N'订单明细', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20082, 3, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20082, 4, 'CustomBrand', 'CustomBrand', N'款号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20082, 5, 'PlanStartWorkingDate', 'PlanStartWorkingDate', N'计划开工', 't_DTSmall', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, MTButtonParent, ButtonGroupText, BizMTButtonID, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit )
values ( 20080, 1, 'btnLinkageMakeKnown', N'联动排产', '', N'排产', 1, 'C1', 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, MTButtonParent, ButtonGroupText, BizMTButtonID, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit )
values ( 20082, 1, 'btnSave', N'保存修改', '', N'排产', 2, 'C1', 1, 1, 1, 1, 1 )
go
-- BD (058): the coding trees (page 31011, NCodePage over business object 31011), SMS settings (31060),
-- report templates (1063), attachments (1067/1068) and bill coding rules (31026), as tests/Client/BDHostJobTests.cs
-- opens them against the host.
-- The coding tree (select type 3101101): every code item of BDNCode as a tree row (a code without a parent is
-- a class's top node, fTVParentItemID 0); the page filters it by fTVNCodeClassID. (The coding tree's select types
-- 3101101 and 3101201 read the classes and their codes: see the block of the coding tree and its codes at the end.)
create view dbo.BDNCodeTreeQuery as
select NCodeItemID, NCodeItemID as fTVItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID, NCode as fTVItemText,
	NCodeName as fTVItemName, NCodeNameFull, Description, 31012 as BizObjID, NCodeClassID as fTVNCodeClassID,
	NCodeIsLeaf as fTVNCodeIsLeaf, NCodeForbidden, NCodeItemID as ShowSeq, 0 as ShowType, 0 as ClassIsUserDefine, NCodeLevel
from dbo.BDNCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3101101, 'BDNCodeTreeQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31011, N'编码分类', 'NCodeItemID', 'NCodeItemID', 3101101, 1, 1, 0 )
-- The stock coding page (31057, IMNCodePage): its tree lists the code classes of ShowType 40 by select type 34800.
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 34800, 'BDNCodeClass', 'NCodeClassID' )
-- The teaching videos (page 31022, BDTeachVideo): the video tree of select type 1006300, one row a folder or a video
-- (its path the video file to play). None are seeded.
create table dbo.BDTeachVideo (
	TeachVideoID		t_BigID identity(1, 1) primary key,
	TeachVideoParentID	t_BigID null,
	TeachVideoName		t_nDesc null,
	TeachVideoPath		t_nLongDesc null,
	TeachVideoFullName	t_nLongDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1006300, 'BDTeachVideo', 'TeachVideoID' )
go
-- The SMS settings (page 31060, SMSSetting): a template a bill kind (OrderType), read by select type 1009801 and
-- written by BLLSMSSetting (1009804 insert, 1009805 update: DALSMSSetting); the fields a template may name are the
-- result columns of the bills' business objects (select type 19600 over ERP_BizResult: FieldName, HeaderText, FieldCaption).
create table dbo.SMSSetting (
	SMSSettingID		t_BigID identity(1, 1) primary key,
	OrderType		t_Status not null,
	SMSTempletName		t_nDesc null,
	SMSStart		t_nDesc null,
	SMSEnd			t_nDesc null,
	SMSAuto			t_Bool not null default 0,
	SMSFormulaText		t_nText null,
	SMSFormulaField		t_nText null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.ERPBizObjFieldInfo as
select BizObjID, FieldName, UpperHeaderText as HeaderText, FieldCaption from dbo.ERP_BizResult
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1009801, 'SMSSetting', 'SMSSettingID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 19600, 'ERPBizObjFieldInfo', 'FieldName' )
go
-- The report templates (page 1063 over business object 379, select type 37901: BD's DALBDReportTemplate's table), each
-- listed with the printer this machine chose for it (PrinterManager: select type 37802, DALBDPrinterConfig's table).
-- A page's preview reads its template's NeedUpdateSelectField and, while it is 0, the fields the template prints
-- (dbo.BDReportTemplateField, DALBDReportTemplateField's table) to limit the rows' columns (071's
-- BizObjHelper.GetReportTemplateField); BD's template settings (1054) read NeedChooseSelectField beside it. The
-- framework lists a page's templates by select type 37800 (BizObjHelper.GetReportTemplate: BizObjID, IsQueryPage).
create table dbo.BDReportTemplate (
	ReportTemplateID	t_ID identity(1, 1) primary key,
	BizObjID		t_ID null,
	IsQueryPage		t_Bool not null default 0,
	ReportTemplateName	t_nDesc null,
	TemplateFileTime	datetime null,
	IsApplied		t_Bool not null default 0,
	TemplateSeq		t_ID not null default 0,
	Description		t_nDesc null,
	TemplateData		varbinary(max) null,
	ReportTemplateNameExt	t_Code null,
	ReportTemplateTypeID	t_ID null,
	ReportInfoID		t_ID null,
	NeedUpdateSelectField	t_Bool not null default 0,
	NeedChooseSelectField	t_Bool not null default 0
)
create table dbo.BDReportTemplateField (
	ReportTemplateFieldID	t_BigID identity(1, 1) primary key,
	ReportTemplateID	t_ID null,
	BizObjID		t_ID null,
	FieldName		t_Desc null,
	PrintDisplay		t_Bool not null default 0,
	Description		t_nDesc null,
	SelectFields		t_nText null
)
create table dbo.BDPrinterConfig (
	ReportTemplateID	t_ID not null,
	PrinterName		t_nDesc null,
	MachineName		t_nDesc null,
	IsManualPaperType	t_Bool not null default 0,
	PaperType		t_nDesc null,
	IsManualPaperSize	t_Bool not null default 0,
	PaperSizeHeight		t_Float null,
	PaperSizeWidth		t_Float null,
	IsPaperTransverse	t_Bool not null default 0,
	IsPrintDuplex		t_Bool not null default 0,
	IsPrintDuplexVertical	t_Bool not null default 0,
	PaperSourceKind		t_ID null,
	PaperKind		t_ID null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 37901, 'BDReportTemplate', 'ReportTemplateID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 37800, 'BDReportTemplate', 'ReportTemplateID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 37802, 'BDPrinterConfig', 'ReportTemplateID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 379, N'报表模板', 'ReportTemplateID', 'ReportTemplateID', 37901, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 379, 1, 'ReportTemplateID', 'ReportTemplateID', N'模板ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 379, 2, 'ReportTemplateName', 'ReportTemplateName', N'模板名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The attachments (page 1067, the list of a bill's attachments over business object 396, as BD's code, customer and
-- supplier pages open it with AccessoryBillID and AccessorySourceType; page 1068, one attachment): DALBDAccessoryOnly's
-- table, listed by select type 39600 (without the file's data); an attachment's edit is saved by BLLBDAccessoryOnly's
-- 39609 (BDAccessoryOnly_Update: its description and file name).
create table dbo.BDAccessoryOnly (
	AccessoryID		t_BigID identity(1, 1) primary key,
	AccessoryBillID		t_BigID null,
	AccessorySourceType	t_Status not null default 0,
	AccessoryDesc		t_Desc null,
	AccessoryFileName	t_nLongDesc null,
	AccessoryFileSize	t_ID null,
	AccessoryData		varbinary(max) null,
	AccessoryUploader	t_ID null,
	AccessoryUploadTime	datetime null,
	AccessorySuffixName	t_nDesc null,
	AccessoryApprover	t_ID null,
	AccessoryApproveTime	datetime null,
	AccessoryAutoName	varchar(100) null
)
go
create view dbo.BDAccessoryOnlyQuery as
select AccessoryID, AccessoryBillID, AccessorySourceType, AccessoryDesc, AccessoryFileName, AccessoryFileSize, AccessoryUploader,
	AccessoryUploadTime, AccessorySuffixName, AccessoryApprover, AccessoryApproveTime
from dbo.BDAccessoryOnly
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39600, 'BDAccessoryOnlyQuery', 'AccessoryID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 396, N'附件', 'AccessoryID', 'AccessoryID', 39600, 39600, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 396, 1, 'AccessoryID', 'AccessoryID', N'附件ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 396, 2, 'AccessoryFileName', 'AccessoryFileName', N'文件名', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 396, 3, 'AccessoryFileSizeText', 'AccessoryFileSizeText', N'大小', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 396, 4, 'AccessoryDesc', 'AccessoryDesc', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 396, 1, 'AccessoryID', N'附件ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 396, 2, 'AccessoryFileName', N'文件名', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 396, 3, 'AccessoryFileSizeText', N'大小', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 396, 4, 'FilePrompt', N'选择文件', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 255, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 396, 5, 'AccessoryDesc', N'说明', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 396, 0, N'附件' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 396, 1, 'EditSubmit', N'保存', 'RF&SP-39609&EV', 1, 1, 0, 0, 1, 1 )
go
-- The bill coding rules (page 31026, BDBillCodingRuleSetting_q): the bill classes 11, 220 and 222 (business object
-- 394, select type 39400 over BDBillClass), and beside them the selected class's rule (business object 384, select
-- type 38400 over BDBillCodingRuleHeader by its number), whose page reads the class's current bill number by
-- BLLBDBillCoding's 39401 (DALBDBillCoding.GetMaxIndex: the fiscal period, the rule's segments and item sources).
-- The classes are RP's section's dbo.BDBillClass.
-- The rule headers (BDBillCodingRuleHeader: a class's rule, whether it is used, how the running number restarts,
-- BillNoAddType 1 a day, 2 a month, 3 a year) and rule segments (BDBillCodingRule, their item sources and formats,
-- written by 043's DALBDBillCodingRuleHeader and DALBDBillCodingRule), and the special rules that a named rule's SQL
-- builds a number by (BDBillCodingSpecRule, read by DALBDBillCodingRule.GetSpecBillCoding).
create table dbo.BDBillCodingRuleHeader (
	BillCodingRuleHeaderNo	t_BigID identity(1, 1) primary key,
	BDBillClassID		t_ID not null,
	AllowUserEditBillCoding	t_Bool not null default 0,
	UseBillCodingRule	t_Bool not null default 0,
	BillNoAddType		t_Status null,
	CodingDescription	t_nDesc null,
	CodingCreateType	t_Status null,
	AllowRepeat		t_Bool not null default 0
)
create table dbo.BDBillCodingRule (
	BillCodingRuleID	t_BigID identity(1, 1) primary key,
	BillCodingRuleHeaderNo	t_BigID null,
	BDBillClassID		t_ID null,
	CodingLevel		t_ID null,
	ItemSourceID		t_ID null,
	CodingFormat		t_nCode null,
	CodingLength		t_Qty null,
	FillInSymbol		t_nCode null,
	ReplaceSymbol		t_nCode null
)
create table dbo.BDBillCodingSpecRule (
	SpecRuleName		t_Desc null,
	SpecRuleSQL		t_nText null
)
create table dbo.BDCodingItemSource (
	ItemSourceID		t_ID primary key,
	ItemSourceName		t_nDesc null,
	FieldName		t_Desc null,
	FieldNameType		t_Status null
)
go
-- The item sources a rule's segments take (the bill's date: FieldNameType 2, its field BillDate, which
-- BLLBDBillCodingRule.CreateBillCoding_New reads from the bill's header; the running number: FieldNameType 3). No rule is
-- seeded: a class without one is numbered by its prefix, date and a running number restarting a month, and page 31026
-- saves a class's rule (38400) when the user sets it.
insert dbo.BDCodingItemSource ( ItemSourceID, ItemSourceName, FieldName, FieldNameType ) values ( 1, N'日期', 'BillDate', 2 )
insert dbo.BDCodingItemSource ( ItemSourceID, ItemSourceName, FieldNameType ) values ( 2, N'流水号', 3 )
go
create table dbo.BDBillCoding (
	BillCodingID		t_BigID identity(1, 1) primary key,
	BDBillClassID		t_ID not null,
	BillDateYear		t_ID null,
	BillDateMonth		t_ID null,
	BillDateDay		t_ID null,
	BillMaxID		t_ID null
)
go
create view dbo.BDBillCodingRuleQuery as
select r.BillCodingRuleID, r.BillCodingRuleHeaderNo, r.BDBillClassID, r.CodingLevel, r.ItemSourceID, s.ItemSourceName, s.FieldNameType,
	r.CodingFormat, f.ConstText as CodingFormatText, r.CodingLength, r.FillInSymbol, r.ReplaceSymbol
from dbo.BDBillCodingRule r left join dbo.BDCodingItemSource s on s.ItemSourceID = r.ItemSourceID
	left join dbo.ERP_ConstConfig f on f.FieldName = 'CodingFormat' and f.ConstValue = r.CodingFormat
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39400, 'BDBillClass', 'BDBillClassID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 38400, 'BDBillCodingRuleHeader', 'BillCodingRuleHeaderNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 394, N'单据类别', 'BDBillClassID', 'BDBillClassID', 39400, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 394, 1, 'BDBillClassID', 'BDBillClassID', N'单据类别ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 394, 2, 'BDBillClassName', 'BDBillClassName', N'单据', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 384, N'单据编码规则', 'BillCodingRuleHeaderNo', 'BillCodingRuleHeaderNo', 38400, 38400, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 1, 'BillCodingID', N'编码ID', 't_BigID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 2, 'UseBillCodingRule', N'启用编码规则', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 3, 'CodingCreateType', N'编码方式', 't_Status', 0, 1, 1, 1, 1, 1, 0, 0, 1, 10, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 4, 'BillNoAddType', N'流水号递增方式', 't_Status', 0, 1, 1, 1, 1, 1, 0, 0, 1, 10, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 5, 'CodingDescription', N'编码说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 4, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 6, 'BillMaxID', N'当前流水号', 't_ID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 10, 5, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 7, 'AllowRepeat', N'允许重复', 't_Bool', 0, 1, 1, 1, 1, 1, 0, 0, 1, 1, 6, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 384, 0, N'单据编码规则' )
go
-- IM (061): stock value (page 38016), fiscal periods (page 38008 and the period close's bill list 38014).
-- 38016 (IMBalStockValue_q) queries one business object a tab: 10257 profiles (ItemType 1), 10260 glass (2) and 10261
-- fittings (3), each over select type 1025700, the items' balances (dbo.IMBalItem, one row an item) with their item
-- type (dbo.MMItemBase) and value: StockAmount held, StockReferenceAmount at the item's evaluated price, DiffAmount the
-- difference; each tab keeps the rows of its type with a balance (RealPureQtyBal <> 0), and the profile tab sums the
-- type's amounts over the same select type. The stock bills, fiscal years and periods are the stock bills' section's
-- tables, the payments RP's (the year's key is no identity: the year box compares it as an int).
-- 38008 (FDFiscalYear_q, business object 10201) lists the fiscal years (select type 32000, dbo.FDFiscalYear) in its
-- year box and the periods (1020100, dbo.FDFiscalPeriodQuery: PeriodStatusIM / PeriodStatusST 0 open, 2 closed), of
-- the chosen year once one is chosen; beside each period it counts the unapproved stock bills, the stock bills with a
-- zero amount and the unapproved payments dated in it (its own SQL on the three tables below). 38014
-- (PeriodCloseBillUnAprove_q, business object 899) lists the unapproved payments between two dates (select type 89900,
-- dbo.RPPaymentHeader). The current year and its periods are made at the end of the schema (the block of stock codes, periods and currency).
create table dbo.MMItemBase (
	NCodeItemID		t_BigID primary key,
	NCode			t_NumCode null,
	NCodeName		t_nDesc null,
	ItemModel		t_nDesc null,
	ItemType		t_Status not null default 0,
	UOMGroupID		t_ID null,
	SndUOMID		t_ID null,
	DefaultWarehouseNCodeID	t_BigID null,
	PurchasePrice		t_Price null,
	ItemEvaluatePrice	t_Price null,
	UseItemAttrib1		t_Bool null,
	UseItemAttrib2		t_Bool null,
	UseItemAttrib3		t_Bool null,
	UseItemAttrib4		t_Bool null,
	UseItemAttrib5		t_Bool null,
	UseItemAttrib6		t_Bool null,
	ItemPropertyNCodeID01	t_BigID null,
	ItemPropertyNCodeID02	t_BigID null,
	WPFactorySeriesID	t_BigID null,
	UnNeedArrangeFlow	t_Bool null,
	IsCutoffMeterial	t_Bool null,
	WallThickness		t_Qty null,
	DoorComputePriceMethod	t_Status null,
	DoorComputePriceMode	t_Status null,
	DoorComputePriceRadix	t_Qty null,
	DoorComputePriceMinArea	t_Qty null,
	DefaultSNQty		t_Qty null,
	MeterialSeriesNCodeID	t_BigID null,
	SafetyFactor		t_Qty null,
	SaftyStorage		t_Qty null,
	PurchasePeriods		t_ID null,
	ItemSndUOMRate		t_Float null,
	ItemIsLockRate		t_Bool null,
	UOM t_Desc null, NCodeNameFull t_nLongDesc null, ItemPropertyFullName varchar(100) null, DefaultDoorPricePolicy t_Price null,
	DoorFanQty t_Qty null, DoorWaistQty t_Qty null, CanningTypeNCodeID t_BigID null, IsRestrainBill t_Bool null,
	CargoPosition t_Desc null, CuttingHeight t_Qty null, DefaultSupplierNCodeID t_BigID null, PurchaseComputePriceMode t_Formula null,
	ComputeUOMID t_ID null, PurchaseUOMID t_ID null, StockBillUOMID t_ID null, SalesUOMID t_ID null, LowStorage t_Qty null,
	HightStorage t_Qty null, MBItemNCodeID t_BigID null, MSItemNCodeID t_BigID null, ChargeAmount t_Amount null,
	ItemPurchaseWarnDay t_ID null, CubeRate t_ID null, IsNeedProduce t_Bool null,
	ItemNetWeight t_Qty null, ItemGrossWeight t_Qty null, ItemSG t_Qty null, ItemVolume t_Qty null, ItemLength t_Qty null, ItemWidth t_Qty null,
	ItemHeight t_Qty null, ItemArea t_Qty null, SpecNCodeID t_BigID null, ColorNCodeID t_BigID null, BrandNCodeID t_BigID null, RankNCodeID t_BigID null,
	ItemPropertyNCodeID03 t_BigID null, ItemPropertyNCodeID04 t_BigID null, ItemPropertyNCodeID05 t_BigID null, ItemPropertyDesc06 t_nDesc null,
	ItemPropertyDesc07 t_nDesc null, ItemPropertyDesc08 t_nDesc null, ItemPropertyDesc09 t_nDesc null, ItemPropertyDesc10 t_nDesc null,
	IntoMarketDate t_DT null, ItemDrawing t_nDesc null, ItemComboType t_Status null, CompanyDivideAttribute t_Status null,
	SupplierDivideAttribute t_Status null, BOMDivideAttribute t_Status null, STDivideAttribute t_Status null, BatchManage t_Bool null,
	DefaultLocationNCodeID t_BigID null, ComputePriceMethod t_Status null, IsCharge t_Bool null, SubjectID t_BigID null, SaleSubjectID t_BigID null,
	CostSubjectID t_BigID null, ChangedBy t_nUser null, ChangeTime t_DT null, IsTicketItem t_Bool null, TicketToItemNCodeID t_BigID null,
	ItemSNManage t_Bool null, BatchAppendQty t_Qty null, MinOrderQty t_Qty null, STDivideAttribute1 t_Status null, STDivideAttribute2 t_Status null,
	STDivideAttribute3 t_Status null, STDivideAttribute4 t_Status null, STDivideAttribute5 t_Status null, STDivideAttribute6 t_Status null,
	ProducePeriods t_ID null, UnEligibleRate t_Qty null, CustomerDivideAttribute t_Status null, IsRelateProductionTask t_Bool null,
	StuffStyle t_Status null, ItemBOMDoorUseStatus t_Status null
)
create table dbo.IMBalItem (
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	PureQtyBal		t_Qty null,
	SndPureQtyBal		t_Qty null,
	RealPureQtyBal		t_Qty null,
	SndRealPureQtyBal	t_Qty null,
	StockPrice		t_Price null,
	StockAmount		t_Amount null
)
go
create view dbo.IMBalStockValue as
select b.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, b.RealPureQtyBal, b.StockPrice, b.StockAmount,
	b.RealPureQtyBal * i.ItemEvaluatePrice as StockReferenceAmount, b.RealPureQtyBal * i.ItemEvaluatePrice - b.StockAmount as DiffAmount
from dbo.IMBalItem b inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID inner join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
go
create view dbo.FDFiscalPeriodQuery as
select p.FiscalPeriodID, p.FiscalYearID, y.FiscalYear, p.FiscalPeriod, p.DateFrom, p.DateTo, p.LessThanDate, p.PeriodStatusIM, p.PeriodStatusST
from dbo.FDFiscalPeriod p inner join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1025700, 'IMBalStockValue', 'ItemNCodeID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 32000, 'FDFiscalYear', 'FiscalYearID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020100, 'FDFiscalPeriodQuery', 'FiscalPeriodID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 89900, 'RPPaymentHeader', 'PaymentNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10257, N'型材库存价值', 'ItemNCodeID', 'ItemNCodeID', 1025700, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10260, N'玻璃库存价值', 'ItemNCodeID', 'ItemNCodeID', 1025700, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10261, N'配件库存价值', 'ItemNCodeID', 'ItemNCodeID', 1025700, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10201, N'会计期间', 'FiscalPeriodID', 'FiscalPeriodID', 1020100, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 899, N'期结前未审核单据', 'PaymentNo', 'PaymentNo', 89900, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'ItemNCode' as FieldName, N'物料编码' as FieldCaption, 't_NumCode' as DataType union all
	select 2, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 3, 'RealPureQtyBal', N'库存数量', 't_Qty' union all
	select 4, 'StockAmount', N'库存金额', 't_Amount' union all
	select 5, 'StockReferenceAmount', N'参考金额', 't_Amount' ) f
where o.BizObjID in ( 10257, 10260, 10261 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 1, 'FiscalPeriodID', 'FiscalPeriodID', N'会计期间ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 2, 'FiscalYear', 'FiscalYear', N'会计年', 't_ID', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 3, 'FiscalPeriod', 'FiscalPeriod', N'会计期间', 't_Status', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 4, 'DateFrom', 'DateFrom', N'开始日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 5, 'DateTo', 'DateTo', N'结束日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10201, 6, 'PeriodStatusIM', 'PeriodStatusIM', N'库存结账状态', 't_Status', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 899, 1, 'PaymentNo', 'PaymentNo', N'付款单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 899, 2, 'BillCoding', 'BillCoding', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 899, 3, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- CM (059): the company name (page 46015, CMCompanyNameUpdate: SB's settings 1009811 Get / 1009800 Save over
-- SBConfig, the settings and their defaults, and SBConfigValue, the values saved, as 049's DALSBConfig reads them;
-- the CompanyName setting, empty by default); the pricing plans (page 46008, CMProgramSetting_b, reads a plan by
-- select type 126100 and saves it by SM's 126101, BLLCMProgramSetting over 050's DALCMProgramSetting: the table
-- CMProductionPrice, the view giving the plan its product's code and name; its add/minus items are the query of
-- business object 2552, select type 255200 over CMProductionAddPriceConfig, saved by 255200-255202, BLLCMProductionAddPriceConfig).
create table dbo.SBConfig (
	ConfigID		t_ID identity(1, 1) primary key,
	ConfigCategoryID	t_ID null,
	ConfigKey		t_Desc not null,
	ConfigCaption		t_nDesc null,
	DefaultValue		t_nDesc null,
	DefaultConfigSort	t_SmallID null,
	ConfigDBType		t_Status null,
	FieldName		t_Desc null,
	ControlType		t_ID null,
	CanBeEmpty		t_Bool not null default 1,
	HasPromptOverride	t_Status null,
	PromptBizObjID		t_ID null,
	PromptReturnField	t_Desc null,
	ConfigReadOnlyType	t_Status not null default 0,
	Description		t_nDesc null
)
create table dbo.SBConfigValue (
	ConfigKey		t_Desc primary key,
	ConfigValue		t_nDesc null,
	ConfigSort		t_SmallID null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.CMProductionPrice (
	ProductionPriceID	t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	IsUseTotalAreaMLYAreaPrice	t_Bool null default 0,
	TotalAreaPrice		t_Price null default 0,
	MinTotalArea		t_Qty null default 0,
	IsUseActiveFanQtyMLYSingleFanPrice	t_Bool null default 0,
	SingleFanPrice		t_Price null default 0,
	IsUseActiveFanAreaMLYAreaPrice	t_Bool null default 0,
	SingleActiveFanAreaPrice	t_Price null default 0,
	MinSingleActiveFanArea	t_Qty null default 0,
	IsUseActiveAreaMLYAreaPrice	t_Bool null default 0,
	TotalActiveFanAreaPrice	t_Price null default 0,
	MinTotalActiveFanArea	t_Qty null default 0,
	IsUseFixedFanMLYFanPrice	t_Bool null default 0,
	SingleFixedFanPrice	t_Price null default 0,
	IsUseFixedFanAreaMLYAreaPrice	t_Bool null default 0,
	SingleFixedFanAreaPrice	t_Price null default 0,
	MinSingleFixedFanArea	t_Qty null default 0,
	IsUseFixedAreaMLYAreaPrice	t_Bool null default 0,
	TotalFixedFanAreaPrice	t_Price null default 0,
	MinTotalFixedFanArea	t_Qty null default 0
)
create table dbo.CMProductionAddPriceConfig (
	ProductionAddPriceID	t_BigID identity(1, 1) primary key,
	ProductionPriceID	t_BigID not null,
	ProductionAddPriceName	t_nDesc null,
	ProductionAddPriceQty	t_Qty null,
	ProductionAddPrice	t_Price null,
	ProductionAddAmount	t_Amount null
)
go
create view dbo.CMProductionPriceQuery as
select c.*, b.NCode as ItemNCode, b.NCodeName as ItemNCodeName
from dbo.CMProductionPrice c inner join dbo.BDNCode b on b.NCodeItemID = c.ItemNCodeID
go
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'CompanyName', N'公司名称', N'', 0 )
-- The switches the BLLs read by key (027's BLLSBConfig.GetBool over 049's DALSBConfig.Get, which needs the key's row): the
-- bills' multi-level approval (BLLBDBill), the stock bills approved only in the current fiscal period (IM's
-- BLLStockBillHeader), a payment spread over the supplier's bills on approving (RP's BLLRPPaymentHeader, SM's
-- BLLSMReceiveAmount), all off, and the current fiscal period (page 228).
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'TSBillUseApproveMulti', N'单据多级审核', N'0', 0 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'OnlyCurrentFiscalStockBillCanApprove', N'只审核当前会计期间的出入库单', N'0', 0 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'TSReceiveNot4Invoice', N'付款审核时核销单据', N'0', 0 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'FiscalPeriodID', N'当前会计期间', N'1', 0 )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 126100, 'CMProductionPriceQuery', 'ProductionPriceID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 255200, 'CMProductionAddPriceConfig', 'ProductionAddPriceID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, MISPType_Delete, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowAdd, DataGridAllowDelete, DataGridAllowUpdate, DataGridAllowEmpty )
values ( 2552, N'调价项目', 'ProductionAddPriceID', 'ProductionAddPriceID', 255200, 255200, 255201, 255202, 1, 1, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2552, 1, 'ProductionAddPriceName', 'ProductionAddPriceName', N'调价项目', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2552, 2, 'ProductionAddAmount', 'ProductionAddAmount', N'金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
go
-- CM's report templates (page 46003, CMReportTemplateFactory_b, as frmReport opens it): the CM report types (view
-- 1022800, ReportType 3), the reports of a type (1022802) and the templates this database uses (37901, by
-- ReportInfoID and BizObjID); a new type is saved by BD's 1017700 (BLLBDReportType over 043's DALBDReportType).
-- The tables carry the columns BD's DAL writes.
create table dbo.BDReportType (
	ReportTypeID		t_BigID identity(1, 1) primary key,
	ReportTypeName		t_nDesc null,
	ReportType		t_BigID null
)
create table dbo.BDReportInfo (
	ReportInfoID		t_BigID identity(1, 1) primary key,
	ReportTypeID		t_BigID null,
	ReportInfoName		t_nDesc null,
	TemplateData		varbinary(max) null,
	ReportTemplateTypeID	t_ID null,
	TemplateDataImage	varbinary(max) null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1022800, 'BDReportType', 'ReportTypeID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1022802, 'BDReportInfo', 'ReportInfoID' )
go
-- CM's price-item list (page 46010, CMProgramSetting_q, as CMSystemSetting 148 opens it with _BizObjID=1261): the
-- products' pricing plans, the object's query reading select type 126100 (the plans' view above).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 1261, N'计价设置', 'ProductionPriceID', 'ProductionPriceID', 126100, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1261, 1, 'ProductionPriceID', 'ProductionPriceID', N'计价ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1261, 2, 'ItemNCodeID', 'ItemNCodeID', N'产品ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1261, 3, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1261, 4, 'TotalAreaPrice', 'TotalAreaPrice', N'面积单价', 't_Price', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- CM's settings hub (page 46012, CMSystemSetting): the customer types allowed to download the vendor's series
-- (SeriesUpdateHelper: view 18700, the constants of field SOLRELIACustomerTypeAllowDownload) decide its update icons.
create table dbo.ERP_ConstConfig (
	FieldName		t_Desc not null,
	ConstValue		t_ID not null,
	ConstText		t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 18700, 'ERP_ConstConfig', 'FieldName' )
-- the door pricing methods that a door BOM's parameter panel (059's TSBillParmPanelEx, page 30057) offers
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'DoorComputePriceMethod', 1, N'按面积' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'DoorComputePriceMethod', 5, N'按公式数量' )
go
-- CM's material list (page 46013, CMMaterialList4SOLRELIA_q, as the sale-order list's queryer opens it with
-- _BizObjID=20011 and the chosen orders' BOMHeaderIDStr / InvoiceDetailIDStr): the materials the configurator's
-- calculation keeps for an order line's BOM (MM's MMBOMDoorDetailCustomer, by BOMHeaderID and BOMDoorFormulaType: 0
-- profiles, 1 glass, 2 fittings), with the order line of that BOM (SMInvoiceDetail.BOMHeaderID, as 045's
-- DALMMBOMHeaderAndPram joins them, AM's section's table); select type 2001100 (no file names the object's select type).
create table dbo.MMBOMDoorDetailCustomer (
	BOMCustomerAutoID	t_BigID identity(1, 1) primary key,
	BOMHeaderID		t_BigID not null,
	ChildItemNCodeID	t_BigID null,
	ChildItemQty		t_Qty null,
	BOMDoorFormulaType	t_Status null,
	UOM			t_Desc null,
	Description		t_nDesc null,
	BOMDoorStructID		t_BigID null
)
go
create view dbo.CMMaterialList as
select c.BOMCustomerAutoID, c.BOMHeaderID, d.InvoiceDetailID, c.BOMDoorFormulaType, i.NCode as ItemCode, i.NCodeName as ItemName,
	c.ChildItemQty, c.UOM
from dbo.MMBOMDoorDetailCustomer c inner join dbo.SMInvoiceDetail d on d.BOMHeaderID = c.BOMHeaderID
	left join dbo.BDNCode i on i.NCodeItemID = c.ChildItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2001100, 'CMMaterialList', 'BOMCustomerAutoID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20011, N'材料清单', 'BOMCustomerAutoID', 'BOMCustomerAutoID', 2001100, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20011, 1, 'ItemCode', 'ItemCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20011, 2, 'ItemName', 'ItemName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20011, 3, 'ChildItemQty', 'ChildItemQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- PM (064) and RP (066), bills with their lines (the parent's child objects in ERP_BizObjRelation): RP's other receipt
-- (41006, object 11095 as the other receipts' add button opens it), its lines object 11096 (select type 1109600 over
-- dbo.RPOtherReceiveDetail as 048's DALRPOtherReceiveDetail writes it); saved by RP's 1109500
-- (BLLRPOtherReceiveHeader.Insert, bill class 224 from BD's dbo.BDBillClass: its row in the block of bill numbers left to the program).
create table dbo.RPOtherReceiveDetail (
	OtherReceiveDetailID	t_BigID identity(1, 1) primary key,
	OtherReceiveNo		t_BigID not null,
	NCodeItemID		t_BigID null,
	UOM			t_nDesc null,
	OtherReceiveQty		t_Qty null,
	OtherReceivePrice	t_Price null,
	OtherReceiveAmount	t_Amount null,
	Description		t_nDesc null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	MeterLong		t_Qty null,
	Weight			t_Qty null,
	OtherReceiveSndQty	t_Qty null,
	SndUOM			t_nDesc null,
	OtherReceiveName	t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109600, 'RPOtherReceiveDetail', 'OtherReceiveDetailID' )
update dbo.ERP_BizObj set HasChildBizObj = 1 where BizObjID = 11095
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 11096, N'其他收款明细', 'OtherReceiveDetailID', 'OtherReceiveDetailID', 1109600, 'OtherReceiveName', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11095, 11096 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11096, 1, 'OtherReceiveNo', 'OtherReceiveNo', N'其他收款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11096, 1, 'OtherReceiveName', 'OtherReceiveName', N'收款项目', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11096, 2, 'OtherReceiveAmount', 'OtherReceiveAmount', N'金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11095, 1, 'InvoiceName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11095, 2, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11095, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 4, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11095, 0, N'其他收款单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11095, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1109500&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11095, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1109501&EV', 1, 1, 0, 0, 1, 1 )
go
-- PM's purchase order of materials (39003, object 10168 as the purchase orders' new-order button opens it): its
-- record read by the order number from select type 1016800 (the headers with the currency's ConvertMode, a flag not
-- yet set counting as not set), its lines
-- object 10169 (select type 1016900, the order lines with their items' codes; the grid's columns those of the line page:
-- the attributes, second-unit quantity and rate, price, amount, supplier's colour, notes); saved by PM's 1016800
-- (BLLPurchaseOrderHeader.Insert, bill class 3; the default currency from dbo.FDCurrency) and its lines by 1016900.
create table dbo.FDCurrency (
	CurrencyID		t_ID primary key,
	Currency		t_nDesc null,
	ExchangeRate		t_Float null,
	ConvertMode		t_Status not null default 0,
	IsNatural		t_Bool not null default 0
)
-- The items a line checks are IM's section's dbo.MMItemBase (MM's BLLMMUOM.Verify and BLLMMItemBase.VerifyItemAttrib read it over 045's
-- DALMMUOM and DALMMItemBase).
create table dbo.BDItemAttribConfigUser (
	ItemAttribFieldName	t_Desc not null,
	ItemAttribCaption	t_nLongDesc null,
	ItemAttribDBType	t_ID not null default 0,
	ItemAttribNumScale	t_ID null
)
go
create view dbo.PMPurchaseOrderHeaderQuery as
select h.PurchaseOrderNo, h.BillCoding as PurchaseOrderCoding, h.SupplierNCodeID, h.PurchaseBillType, h.CurrencyID, h.ExchangeRate,
	c.ConvertMode, h.Description, h.BillDate, isnull(h.ApproveStatus, 0) as ApproveStatus, isnull(h.BillVersionDone, 0) as BillVersionDone,
	isnull(h.IsCompleted, 0) as IsCompleted, isnull(h.IsCanceled, 0) as IsCanceled, s.NCodeName as SupplierNCodeName
from dbo.PMPurchaseOrderHeader h left join dbo.FDCurrency c on c.CurrencyID = h.CurrencyID left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
go
create view dbo.PMPurchaseOrderDetailQuery as
select d.PurchaseOrderDetailID, d.PurchaseOrderNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.PurchaseQty,
	d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.SndPurchaseQty, d.CommonQty,
	d.UOMID, d.SndUOMID, d.SndUOMRate, cast(null as decimal(18, 6)) as ItemSndUOMRate, d.IsLockRate, d.OriginalBillPrice,
	d.OriginalTotalAmount, d.Description, cast(null as nvarchar(50)) as ItemBatch, d.SupplierColor,
	cast(null as nvarchar(50)) as InvoiceName, d.SMDetailCustomBrand as CustomBrand
from dbo.PMPurchaseOrderDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016800, 'PMPurchaseOrderHeaderQuery', 'PurchaseOrderNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016900, 'PMPurchaseOrderDetailQuery', 'PurchaseOrderDetailID' )
update dbo.ERP_BizObj set PKey = 'PurchaseOrderNo', RecordLogKeyFieldName = 'PurchaseOrderNo', MTSelectType = 1016800, HasChildBizObj = 1 where BizObjID = 10168
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10169, N'采购订单明细', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016900, 1016900, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10168, 10169 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10169, 1, 'PurchaseOrderNo', 'PurchaseOrderNo', N'采购单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10169, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10169, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10169, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10169, 4, 'PurchaseQty', 'PurchaseQty', N'采购数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10169, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 5 as ShowSeq, 'ItemAttrib1' as FieldName, N'长度' as FieldCaption, 't_Qty' as DataType, 0 as ReadOnly union all
	select 6, 'ItemAttrib2', N'宽度', 't_Qty', 0 union all
	select 7, 'ItemAttrib3', N'高度', 't_Qty', 0 union all
	select 8, 'ItemAttrib4', N'颜色', 't_nDesc', 0 union all
	select 9, 'ItemAttrib5', N'属性五', 't_nDesc', 0 union all
	select 10, 'ItemAttrib6', N'属性六', 't_nDesc', 0 union all
	select 11, 'SndPurchaseQty', N'辅助数量', 't_Qty', 0 union all
	select 12, 'SndUOMRate', N'换算率', 't_Float', 0 union all
	select 13, 'OriginalBillPrice', N'单价', 't_Price', 0 union all
	select 14, 'OriginalTotalAmount', N'金额', 't_Amount', 1 union all
	select 15, 'SupplierColor', N'供应商颜色', 't_nDesc', 1 union all
	select 16, 'Description', N'备注', 't_nDesc', 0 ) f
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10168, 1, 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSInitTextColumn )
values ( 10168, 2, 'SupplierNCodeID', N'供应商', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 2, 2, 1, 1, 10176, 7, 'NCodeItemID', 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName', 'SupplierNCodeName' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10168, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10168, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 1, 2, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10168, 0, N'采购订单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10168, 1, 'AddSubmit', N'保存', 'VF&VCV&RF&SMO-1016800&EV', 1, 1, 1, 1, 0, 0 )
-- The order's type (PurchaseBillType: 1 materials, 2 glass, 3 fittings), a field without an editor that a new order
-- takes from the page's parameter (the purchase orders' new-order buttons send it) and the list keeps its types by;
-- an order opened from the list (a double click on its line, PurchaseOrderHeader_Result, by its PurchaseOrderNo and
-- type; the list's own edit column hidden, as its result opens the order itself) saved by PM's 1016801
-- (BLLPurchaseOrderHeader.Update).
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 10168
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10168, 5, 'PurchaseBillType', N'采购单类型', 't_Status', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10168, 2, 'EditSubmit', N'保存', 'VF&VCV&RF&SMO-1016801&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10168, 4, 'PurchaseOrderNo', 'PurchaseOrderNo', N'采购单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10168, 5, 'PurchaseBillType', 'PurchaseBillType', N'采购单类型', 't_Status', 100, 0, 0, 1, 1, 1, 1, 25 )
-- The list's approve and take-back, on its toolbar in the page's states (_Edit, _View; its batch buttons perform them too)
-- on the chosen lines' orders:
-- PM's 1016803 (BLLPurchaseOrderHeader.Approve, an order with lines) and 1016804 (UnApprove), by the line's PurchaseOrderNo.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10168, 1, 'btnApprove', N'审核', 'SA-1016803&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10168, 2, 'btnUnApprove', N'反审核', 'SA-1016804&RG', 1, 1, 1, 1, 1, 1, 1 )
go
-- The order's header two editors a row, each two columns wide; its saves check the fields (VF: the supplier and date
-- needed) and the lines (VCV) first. The supplier is picked from its prompt (object 10176, select type 1017600: the
-- suppliers' codes, class 7, not forbidden), the editor keeping the chosen code's NCodeItemID and showing its name.
create view dbo.PMSupplierPrompt as
select NCodeItemID, NCode, NCodeName, Description from dbo.BDNCode where NCodeClassID = 7 and NCodeForbidden = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1017600, 'PMSupplierPrompt', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 10176, N'供应商', 'NCodeItemID', 'NCodeItemID', 1017600, 1, 1, 0, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10176, 1, 'NCodeItemID', 'NCodeItemID', N'供应商ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10176, 2, 'NCode', 'NCode', N'供应商编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10176, 3, 'NCodeName', 'NCodeName', N'供应商名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM (056): the customers' current account (page 32002, RPCurrentAccount4AM_q, business object 10048): SP code 1004800
-- (BLLRPCurrent.AccountForCustomer over 042's DALRPCurrent) lists each customer's opening balance, sales orders (SM's
-- order headers, their amounts summed from the order lines), receipts, totals and closing balance. The receipts stand
-- in dbo.RPReceiveHeader, their orders named by their lines in dbo.RPReceiveDetail (ReceiveType 9: a receipt of no
-- order; an advance: AdvancedPaymentAmount with no order), the ledger's bill type names in dbo.ERP_ConstConfig
-- (FieldName AccountBillType, CM's section's table), as 049's DALERPConstConfig writes them.
-- The suppliers' current account (page 32006, RPCurrentAccount4Supplier_q, business object 11100: SP code 1110000,
-- BLLRPCurrent.AccountForSupplier) lists each supplier's opening balance and advances, approved in-stock bills (IM's
-- dbo.IMStockBillHeader with a supplier) and other payables (dbo.RPOtherPaymentHeader with a supplier), payments and
-- advance payments (RP's dbo.RPPaymentHeader, IsAdvance), totals and closing balance.
create table dbo.RPReceiveHeader (
	ReceiveNo		t_BigID identity(1, 1) primary key,
	ReceiveType		t_Status not null default 1,
	BillDate		t_DTSmall null,
	ApproveStatus		t_Status not null default 0,
	CustomerNCodeID		t_BigID null,
	AccountNCodeID		t_BigID null,
	OriginalRealReceiveAmount	t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	AdvancedPaymentAmount	t_Amount null,
	Description		t_nDesc null,
	ReceiveName		t_nDesc null,
	BillCoding		t_nDesc null,
	DepartmentNCodeID	t_BigID null,
	OriginalReceiveAmount	t_Amount null,
	DiscountRate		t_Float null,
	SettlementNCodeID	t_BigID null,
	CustomDescription	t_nDesc null,
	MarkUserNCodeID		t_BigID null,
	CurrentAdvanceAmount	t_Amount null,
	CurrentShouldReceiveAmount	t_Amount null,
	BeforeReceiveAmount	t_Amount null,
	AfterReceiveAmount	t_Amount null,
	BillVersion		t_ID not null default 0,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null,
	ReceiveDailySeq		t_ID null,
	OriginalShouldReceiveAmount	t_Amount null,
	OriginalRefundAmount	t_Amount null,
	IsRedBill		t_Status null,
	BDBillClassID		t_ID null,
	IsCanceled		t_Bool not null default 0,
	CreatedBy		t_nUser null,
	CreateTime		t_DT null
)
go
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10048, N'客户往来对账单', 'BillNo', 'BillNo', 1004800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 2, 'BillDate', 'BillDate', N'日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 3, 'BillNo', 'BillNo', N'单号', 't_BigID', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 4, 'ConstText', 'ConstText', N'单据类型', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 5, 'OriginalShouldReceiveBal', 'OriginalShouldReceiveBal', N'应收金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 6, 'OriginalActualReceivedAmount', 'OriginalActualReceivedAmount', N'实收金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10048, 7, 'OriginalEndDateShouldReceiveBal', 'OriginalEndDateShouldReceiveBal', N'应收余额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11100, N'供应商往来对账单', 'BillNo', 'BillNo', 1110000, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 1, 'SupplierNCodeName', 'SupplierNCodeName', N'供应商', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 2, 'BillDate', 'BillDate', N'日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 3, 'BillName', 'BillName', N'单据', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 4, 'OriginalShouldPayment', 'OriginalShouldPayment', N'应付金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 5, 'OriginalRealPayment', 'OriginalRealPayment', N'实付金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 6, 'AdvancePayment', 'AdvancePayment', N'预付款', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11100, 7, 'OriginalEndDateShouldPayment', 'OriginalEndDateShouldPayment', N'应付余额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM (056): the item statistics (page 32014, ItemStatistics_q, business object 10320): SP code 2003700
-- (BLLAMSMInvoiceHeaderAnalyse.SMInvoiceHeaderAnalyse_Item) sums the order lines of the orders not canceled in the bill date
-- range by item (IM's section's dbo.MMItemBase), region, item property
-- or color; the colour, height and width columns of an order line's BOM parameter values (MMBOMHeaderParmColumnValue) are
-- the ones MMBOMDoorParm names by ParmCodeContent 1-3, else DoorParm_C_1-3. The criteria open on today's orders grouped by
-- item (check boxes, EditorType 5), with their quantities and amounts.
create table dbo.MMBOMHeaderParmColumnValue (
	BOMHeaderID		t_BigID primary key,
	DoorParm_C_1		t_Float null,
	DoorParm_C_2		t_Float null,
	DoorParm_C_3		t_nDesc null,
	InvoiceDetailID		t_BigID null
)
go
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10320, N'产品统计', 'ItemNCodeID', 'ItemNCodeID', 2003700, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10320, 1, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10320, 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10320, 3, 'GroupByItem', N'按产品', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10320, 4, 'ShowItemQty', N'数量', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10320, 5, 'ShowItemAmount', N'金额', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10320, 1, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10320, 2, 'InvoiceQty', 'InvoiceQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10320, 3, 'TotalAmountReal', 'TotalAmountReal', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- BD (058), the customers (page 31001, BDCustomer_q over business object 10003): the customers of select type 31101
-- (dbo.BDCustomerQuery) beside the customer-region tree, read by 1000300 (BLLBDNCodeTreeView.GetNCodeRegionLevel:
-- 043's DALBDNCodeTreeView over dbo.BDNCodeClass / dbo.BDNCode, the regions being codes of class 1005).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10003, N'客户', 'NCodeItemID', 'NCodeItemID', 31101, 31101, 31002, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10003, 1, 'NCode', 'NCode', N'客户编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10003, 2, 'NCodeName', 'NCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10003, 3, 'RegionNCodeID', 'RegionNCodeID', N'区域', 't_BigID', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The customers' class (6) and the customer's own page (31002, NCode_d over business object 10003, the object's edit
-- page as the list's add button opens it, and a row of the list to edit): its record read by the same select type;
-- a new customer saved by BD's 1000306 (BLLBDCustomer.Insert: the code from the name where none is typed, the code row,
-- the customer and its extension row, the user's automatic customer right), an existing one by 1000307 (Update).
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 6, N'客户' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 1, 'NCodeItemID', N'客户ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 2, 'NCode', N'客户编码', 't_NumCode', 0, 1, 1, 1, 1, 1, 0, 1, 1, 100, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 3, 'NCodeName', N'客户名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 255, 2, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 4, 'ContactMan', N'联系人', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 3, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 5, 'MobilePhoneNo', N'手机', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 4, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 6, 'Address', N'地址', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 5, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10003, 0, N'客户' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10003, 1, 'AddSubmitOnly', N'保存', 'VF&RF&SP-1000306&EV&POP', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10003, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1000307&EV', 1, 1, 0, 0, 1, 1 )
-- The list's toolbar: add (OA) and open the chosen row (OE) on the edit page above, and the refresh: the list queried
-- again (LP) and the region tree rebuilt with its counts (C1: BDCustomer_Query's Refresh).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10003, 1, 'btnOpenAdd', N'新增', 'OA', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10003, 2, 'btnOpenEdit', N'修改', 'OE', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10003, 3, 'Refresh', N'刷新', 'LP&C1', 1, 1, 1, 1, 1, 1, 1 )
-- BDCustomer_Query's own buttons (C1): the chosen customer's attachments (BDAccessory_q over object 396 in a dialog) and
-- the class's forbidden codes to enable again (31007 over object 375 in a dialog).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10003, 4, 'btnAccessory', N'附件', 'C1', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10003, 5, 'btnUnForbid', N'反禁用', 'C1', 1, 1, 1, 1, 1, 1, 1 )
go
-- IM (061): the item's daily stock ledger (38019, object 10269 as the item in/out daily report opens it for one of its
-- rows) lists the item's stock bill lines (select type 1014330) and starts from its balance before the first day
-- (procedure 42300, 044's DALItemInOutDailyReport, over the same bills); a bill takes effect once approved.
create view dbo.IMStockDeskBookDailyQuery as
select h.StockBillNo, h.BillDate, h.BDBillClassID, t.BDBillClassName, t.StockInOutMode, i.NCode as ItemNCode, d.PureQty, d.SndPureQty,
	d.CostPrice, d.TotalAmount, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.ItemBatch,
	y.FiscalYear, p.FiscalPeriod, case when h.ApproveStatus = 2 then 1 else 0 end as IsTakeEffect
from dbo.IMStockBillHeader h
	inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo
	inner join dbo.BDBillClass t on t.BDBillClassID = h.BDBillClassID
	inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.FDFiscalPeriod p on p.DateFrom <= h.BillDate and p.LessThanDate > h.BillDate
	left join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
where h.IsCanceled = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014330, 'IMStockDeskBookDailyQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10269, N'物品进销日报明细', 'StockBillNo', 'StockBillNo', 1014330, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10269, 1, 'ItemNCode', 'ItemNCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- RP (066): the payment bill (page 41001, object 10202, as the payments list 41003 and its callers open it): its
-- fields, its supplier's advance payment (select type 31200) and its save button, which runs RP's 1020200 (BLLRPPaymentHeader.Insert over 048's DALRPPaymentHeader)
-- with its lines (object 10203, below), after its checks and its page's custom action (C1: PaymentDetail_Bill takes the amount
-- paid as PaymentAmount and refuses a zero payment). OriginalAmount4Discount is the field the bill's add mode from chosen bills sets.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 1, 'SupplierNCodeID', N'供应商', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 2, 'OriginalPaymentAmount', N'付款金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 200, 1, 0, 6, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 4, 'PaymentType', N'单据类型', 't_Status', 0, 1, 1, 1, 1, 1, 0, 0, 0, 5, 2, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 5, 'DiscountRate', N'折扣率', 't_Float', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 6, 'DiscountAmount', N'折扣金额（本位币）', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 4, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 7, 'OriginalDiscountAmount', N'折扣金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 8, 'SupplierAdvancePayment', N'供应商预付款', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 9, 'CurrentAdvancePayment', N'当前预付款', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 4, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 10, 'CurrentShouldPayAmount', N'当前应付款', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 11, 'PaymentAmount', N'付款金额（本位币）', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 12, 'OriginalAmount4Discount', N'折后金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 4, 2, 1 )
go
-- Select type 31200 is the suppliers (class 7) with the columns its callers read: BD's supplier page checks a typed name
-- among them (NCode_Field), BD's push to the web shop reads their WebURL, BD's supplier items and PT's put-material
-- query the ones not forbidden, PM's order lines read the key; the payment bill shows the supplier's advance payment
-- left: what its advance payment bills paid (type 2) less the advances its other bills drew, as 048's
-- DALRPPaymentHeader.GetSupplierById reads them.
create view dbo.RPSupplierAdvancePaymentQuery as
select n.NCodeItemID, n.NCode, n.NCodeName, n.NCodeClassID, n.NCodeForbidden, s.WebURL,
	isnull((select sum(a.OriginalPaymentAmount) from dbo.RPPaymentHeader a where a.SupplierNCodeID = n.NCodeItemID and a.PaymentType = 2), 0)
	- isnull((select sum(r.CurrentAdvancePayment) from dbo.RPPaymentHeader r where r.SupplierNCodeID = n.NCodeItemID and r.PaymentType <> 2), 0) as SupplierLeaveAdvanceAmount
from dbo.BDNCode n left join dbo.BDSupplier s on s.NCodeItemID = n.NCodeItemID
where n.NCodeClassID = 7
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 31200, 'RPSupplierAdvancePaymentQuery', 'NCodeItemID' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10202, 0, N'付款单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10202, 1, 'AddSubmit', N'保存', 'VF&VCV&C1&RF&SMO-1020200&EV', 1, 1, 1, 1, 0, 0 )
go
-- RP (066): the supplier advance payment (page 41010, RPSupplierAdvancePayment_d over business object 11099, as the
-- payment manager's (41002) add-advance button, its payments list and IM's stock bill open it): a payment header of
-- dbo.RPPaymentHeader read by its key (select type 1109900: the fields below and its type), its fields the page's
-- adapters read (the field adapter writes PaymentType 2 and the amounts from OriginalPaymentAmount into the record),
-- saved by RP's 1020200 / 1020201 (BLLRPPaymentHeader.Insert / Update over 048's DALRPPaymentHeader) as the payment
-- bill's are. Opened from ticked stock bills (RPPaymentInStock_Query's make-advance button) it is given their numbers
-- (StockBillNoStr, a read-only field of the add page), which the insert marks as made into the advance.
create view dbo.RPAdvancePaymentHeaderQuery as
select h.PaymentNo, h.PaymentType, h.SupplierNCodeID, h.AccountNCodeID, h.BillDate, h.OriginalPaymentAmount, h.Description
from dbo.RPPaymentHeader h
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109900, 'RPAdvancePaymentHeaderQuery', 'PaymentNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11099, N'预付款单', 'PaymentNo', 'PaymentNo', 1109900, 41010, 1, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 1, 'PaymentNo', N'预付款单号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 2, 'SupplierNCodeID', N'供应商', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 3, 'AccountNCodeID', N'账户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 5, 'OriginalPaymentAmount', N'预付款金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 2, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 6, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 200, 3, 0, 4, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11099, 7, 'StockBillNoStr', N'入库单号', 't_nDesc', 0, 1, 1, 1, 0, 0, 1, 1, 1, 4000, 4, 0, 4, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11099, 0, N'预付款单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11099, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1020200&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11099, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1020201&EV', 1, 1, 0, 0, 1, 1 )
-- its delete button (edit page): RP's 1020202 (BLLRPPaymentHeader.Delete) deletes the advance and frees the stock bills
-- it was made from, then closes the page (CS), which releases the record's lock (code 7)
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11099, 3, 'btnDelete', N'删除', 'SP-1020202&CS', 1, 1, 0, 0, 1, 1 )
-- RP's coded fields chosen through their prompts (a code or name typed, or picked from the list its button loads), each
-- kept by its code row's id and showing its name: the supplier of the payment bill, the other payment and the advance
-- from PM's suppliers (object 10176, class 7), the other receipt's customer from SM's customers (object 10009, class 6).
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = case FieldName when 'CustomerNCodeID' then 10009 else 10176 end,
	NCodeClassID = case FieldName when 'CustomerNCodeID' then 6 else 7 end, PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID',
	TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 10202, 11095, 11097, 11099 ) and FieldName in ( 'SupplierNCodeID', 'CustomerNCodeID' )
-- a bill read shows its supplier's or customer's name (its record's column)
update dbo.ERP_BizMaintenance set TSInitTextColumn = case FieldName when 'CustomerNCodeID' then 'CustomerNCodeName' else 'SupplierNCodeName' end
where BizObjID in ( 10202, 11095, 11097 ) and FieldName in ( 'SupplierNCodeID', 'CustomerNCodeID' )
-- the payment bill's 合计 (its payment amount summed from its lines) and 分摊 (its payment amount spread over its lines),
-- the custom actions its presentation answers and its field check (VF) asks for
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10202, 2, 'AddUp', N'合计', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10202, 3, 'Apportion', N'分摊', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- BD (058), the bill coding rule's segments (page 31026's rule page BDBillCodingRule_b over business object 384): its
-- child object 395, the rule's segment lines (select type 39500 over dbo.BDBillCodingRuleQuery, the segments with
-- their item sources; saved by BD's 39500 insert / 39501 update / 39502 delete, BLLBDBillCodingRule over 043's
-- DALBDBillCodingRule). The rule saves by 38400 (add) / 38401 (edit), BLLBDBillCodingRuleHeader. The segments'
-- table dbo.BDBillCodingRule and the view are in BD's section above.
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39500, 'BDBillCodingRuleQuery', 'BillCodingRuleID' )
update dbo.ERP_BizObj set HasChildBizObj = 1 where BizObjID = 384
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, MISPType_Delete, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, DataGridAllowAdd, DataGridAllowDelete, DataGridAllowUpdate, DataGridAllowEmpty )
values ( 395, N'单据编码规则明细', 'BillCodingRuleID', 'BillCodingRuleID', 39500, 39500, 39501, 39502, 'ItemSourceID', 1, 1, 0, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 384, 395 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 395, 1, 'BillCodingRuleHeaderNo', 'BillCodingRuleHeaderNo', N'编码规则号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 1, 'CodingLevel', 'CodingLevel', N'层次', 't_ID', 60, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 2, 'ItemSourceID', 'ItemSourceID', N'项目来源', 't_ID', 60, 0, 0, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 3, 'ItemSourceName', 'ItemSourceName', N'项目', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 4, 'FieldNameType', 'FieldNameType', N'项目类型', 't_Status', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 5, 'CodingFormat', 'CodingFormat', N'格式', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 395, 6, 'CodingLength', 'CodingLength', N'长度', 't_Qty', 60, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 384, 1, 'btnAddSave', N'保存', 'C1&RF&SMO-38400&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 384, 2, 'btnEditSave', N'保存', 'C1&RF&SMO-38401&EV', 1, 1, 0, 0, 1, 1 )
go
-- IM (061): the fitting stock bill's detail page (38005, object 10237) saved from its own save button: its lines
-- object 10238 (a child of 10237 in ERP_BizObjRelation, select type 1023800: IM's section's dbo.IMStockBillDetail with
-- the items' codes, the ItemNCode column the fitting lines' grid lists, and the items' names, the lines' attributes,
-- second quantities and rates and the items' own rate and model (规格型号, which the fitting lines' stock check reads as
-- a bill is taken back), which the profile and glass lines' results, 061's
-- StockBillDetailMeterial_Result and StockBillDetailGlass_Result, read as their lines are saved), its bill class (103:
-- the page sends the object's class with the record, and a class's object first reads its approval steps,
-- dbo.BDBillMultiApproveConfig and its users, none in use), the type and warehouse fields, and the save buttons sending
-- the bill with its lines
-- (SMI: IM's 1014300 BLLStockBillHeader.IMStockBillHeader_Insert, or 1014301 its Update, then 10238's lines by
-- 1014400/1014401, BLLStockBillDetail over 044's DALStockBillDetail). A new bill first reads the fittings' warehouse (dbo.IMWarehouse).
create table dbo.BDBillMultiApproveConfig (
	BDBillClassID		t_ID not null,
	BillApproveInUse	t_Bool not null default 0,
	BillApproveStepCount	t_ID null
)
create table dbo.BDBillMultiApproveUserConfig (
	BDBillClassID		t_ID not null,
	BillApproveStep		t_ID null,
	BillApproveUserIDs	t_nDesc null
)
go
create view dbo.IMStockBillDetailQuery as
select d.StockBillDetailID, d.StockBillNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.ItemAttrib1, d.ItemAttrib2,
	d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.PureQty, d.SndPureQty, d.SndUOMRate, m.ItemSndUOMRate, m.ItemModel, d.PurchaseOrderNo,
	d.PurchaseOrderDetailID
from dbo.IMStockBillDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1023800, 'IMStockBillDetailQuery', 'StockBillDetailID' )
update dbo.ERP_BizObj set HasChildBizObj = 1, BDBillClassID = 103 where BizObjID = 10237
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10238, N'配件盘盈入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10237, 10238 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10238, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10238, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10238, 2, 'ItemNCode', 'ItemNCode', N'配件编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10238, 3, 'PureQty', 'PureQty', N'数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 5, 'StockBillType', N'单据类型', 't_Status', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10237, 6, 'WarehouseNCodeID', N'仓库ID', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10237, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10237, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
go

-- BD (058): the report template page (1062, ReportTemplate_d over business object 379, as the report
-- template manager opens a template to edit): the template's record (select type 37901, dbo.BDReportTemplate) in its
-- fields; its file, which the page's download reads by BLLBDReportTemplate's 37903 (043's DALBDReportTemplateData).
-- The page's save is not configured: its SP code is in no file.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 1, 'ReportTemplateID', N'模板ID', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 2, 'ReportTemplateName', N'模板名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 100, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 3, 'ReportTemplateNameExt', N'扩展名', 't_Code', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 4, 'FilePrompt', N'选择文件', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 255, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 5, 'TemplateFileTime', N'模板时间', 't_DT', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 4, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 379, 6, 'Description', N'描述', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 5, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 379, 0, N'报表模板' )
go
-- CM (059): the pricing pages' saves. The price-item dialog (frmProgramSetting, opened by 46010's edit
-- and add buttons, custom actions of object 1261, on the row checked in the list's column Z_Select) offers the
-- items of view 1001600 (MM's items with their codes) and saves by SM's BLLCMProgramSetting
-- (1026603 insert, 1026604 update, 1026608 the plan of a product) and BLLCMProductionAddPriceConfig (1026606 an
-- add/minus item, 1026607 a product's items, 1026609 a plan's items cleared), over CM's tables above.
create view dbo.MMItemBaseQuery as
select c.NCodeItemID as ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, c.NCodeName, i.ItemType,
	i.ItemPropertyNCodeID01, i.ItemPropertyNCodeID02, b.BOMDoorHeaderID,
	b.FactorySeriesID, s.FactorySeriesName, s.DoorStructSeriesID, s.FixedYTType, s.FanYTType, s.PushMeterialType,
	s.IsFixedConvert, s.IsActivityConvert, s.IsContainShaShan, s.GlassLayerDiffQty, s.LockShowType, s.FrameWidth, s.StickWidth
from dbo.MMItemBase i inner join dbo.BDNCode c on c.NCodeItemID = i.NCodeItemID
	left join dbo.MMBOMDoorHeader b on b.ItemNCodeID = i.NCodeItemID
	left join dbo.SLFactorySeries s on s.FactorySeriesID = b.FactorySeriesID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1001600, 'MMItemBaseQuery', 'ItemNCodeID' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1261, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 1261, 1, 'btnAdd', N'新增', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 1261, 2, 'btnEdit', N'修改', 'C1', 1, 1, 1, 1, 1, 1 )
-- The pricing plan (page 46008, CMProgramSetting_b) saves its add/minus items (object 2552) by its query's action
-- MultiSubmit, a multi-row submit (SMI) of the grid's rows by 2552's insert/update/delete codes.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 2552, 1, 'MultiSubmit', N'保存', 'SMI', 0, 0, 0, 1, 0, 1 )
go

-- RP (066) (tests/Client/RPInvoicesAndFundBookTests.cs): the payment manager (page 41002) and the fund book (41011).
-- The payment manager (RPPaymentManagerHeader) and its other payables pane, the
-- receivable invoices (41005's RPInvoiceHeader_q, object 10206 as 41002 makes it): the invoices of dbo.RPInvoiceHeader
-- (the columns RP's DALRPInvoiceHeader writes and reads) over select type 1020600, each with its supplier's name and
-- region (dbo.BDSupplier, as the DAL's supplier list reads it). The pane's supplier list (RP's 1020609) reads the pane's
-- view, named by view type 19200 (each select type's view, SelectTarget, and the view template filter 071's UIBase
-- reads from it, none); the manager's approve button approves the
-- pane's current invoice by RP's 1020603 (BLLRPInvoiceHeader_Approve).
create table dbo.RPInvoiceHeader (
	InvoiceNo		t_BigID identity(1, 1) primary key,
	BDBillNo		t_BigID null,
	BillCoding		t_nDesc null,
	BillDate		t_DTSmall null,
	SupplierNCodeID		t_BigID null,
	DepartmentNCodeID	t_BigID null,
	CurrencyID		t_ID null,
	ExchangeRate		t_Float null,
	PaymentDeadline		t_DTSmall null,
	ReceiveDeadline		t_DTSmall null,
	SMInvoiceNo		t_BigID null,
	ReceiveNo		t_BigID null,
	StockBillNo		t_BigID null,
	BDBillClassID		t_ID null,
	Description		t_nDesc null,
	InvoiceAmount		t_Amount not null default 0,
	InvoiceAmountReal	t_Amount not null default 0,
	OriginalInvoiceAmount	t_Amount not null default 0,
	OriginalInvoiceAmountReal	t_Amount not null default 0,
	ReceivedAmount		t_Amount null,
	AddPaymentedAmount	t_Amount null,
	AddOriginalPaymentedAmount	t_Amount null,
	MarkUser		t_nUser null,
	MarkUserNCodeID		t_BigID null,
	MakeOutMan		t_nUser null,
	MakeOutManNCodeID	t_BigID null,
	IsCanceled		t_Bool not null default 0,
	IsCompleted		t_Bool not null default 0,
	IsRedBill		t_Bool not null default 0,
	BillVersion		t_ID null,
	BillVersionDone		t_Bool null,
	VersionDoneBy		t_nUser null,
	VersionDoneTime		datetime null,
	ApproveStatus		t_Status not null default 0,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.BDSupplier (
	NCodeItemID		t_BigID primary key,
	SupplierRegionNCodeID	t_BigID null
)
go
create view dbo.RPInvoiceHeaderQuery as
select h.InvoiceNo, h.BillCoding as InvoiceName, h.BillDate, h.BDBillClassID, h.Description, h.InvoiceAmount, h.ReceivedAmount,
	h.OriginalInvoiceAmount - isnull(h.AddOriginalPaymentedAmount, 0) as OriginalUnAddPaymentedAmount,
	h.ApproveStatus, h.ApproveTime, h.IsCanceled, h.IsCompleted, h.SupplierNCodeID, s.NCodeName as SupplierNCodeName,
	r.NCodeName as SupplierRegionNCodeName
from dbo.RPInvoiceHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
	left join dbo.BDSupplier bs on bs.NCodeItemID = h.SupplierNCodeID left join dbo.BDNCode r on r.NCodeItemID = bs.SupplierRegionNCodeID
go
create view dbo.ERP_SelectTypeTarget as
select SPType as SelectType, SPName as SelectTarget, cast(null as nvarchar(255)) as SelectTplFilter from dbo.ERP_SPType
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 19200, 'ERP_SelectTypeTarget', 'SelectType' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020600, 'RPInvoiceHeaderQuery', 'InvoiceNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10206, N'其他费用单', 'InvoiceNo', 'InvoiceNo', 1020600, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10206, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10206, 1, 'InvoiceNo', 'InvoiceNo', N'发票号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10206, 2, 'InvoiceName', 'InvoiceName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10206, 3, 'SupplierNCodeName', 'SupplierNCodeName', N'供应商', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10206, 4, 'InvoiceAmount', 'InvoiceAmount', N'发票金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10206, 1, 'btnApprove', N'审核', 'SA-1020603&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10206, 2, 'btnAddPayment', N'付款', 'C1', 1, 1, 1, 1, 1, 1, 1 )
go
-- RP (066): the payment bill's lines (page 41001, object 10202 as the payment manager opens it to pay chosen invoices,
-- stock bills or other payments; above, the manager's pay button, the other payables pane's custom action btnAddPayment,
-- takes the invoices checked in the pane's Z_Select column with an amount left, OriginalUnAddPaymentedAmount): object 10203 (select type 1020300 over dbo.RPPaymentDetail as 048's DALRPPaymentDetail
-- writes it, each line with its source bill), saved with the header by RP's 1020200 and the lines' 1020300
-- (BLLRPPaymentDetail.Insert, which adds the line's amount to its source bill: an invoice's AddPaymentedAmount, a stock
-- bill's AddPaymentTotalAmount, an other payment's OriginalGenPaymentAmount). The bill's add mode reads its source bills
-- from select type 86100 (each bill with its detail type: invoices 5, red 6; stock bills 8; other payments 9, red 10) and
-- the prompt fields of the lines' InvoiceName from select type 18900 (none configured). The lines' first column is
-- InvoiceName: the grid's current cell is committed on reading the lines, and a value committed in the lines' input
-- column (InvoiceNo) makes TSDataGridView report an added row, on which Mono's DataGridView adds one to the data source.
create table dbo.RPPaymentDetail (
	PaymentDetailID		t_BigID identity(1, 1) primary key,
	PaymentNo		t_BigID not null,
	PaymentType		t_Status null,
	PaymentDetailType	t_Status null,
	InvoiceNo		t_BigID null,
	OtherPaymentNo		t_BigID null,
	SMInvoiceNo		t_BigID null,
	RealPaymentAmount	t_Amount null,
	OriginalRealPaymentAmount	t_Amount null,
	InvoiceCurrencyID	t_ID null,
	InvoiceExchangeRate	t_Float null,
	InvoiceConvertMode	t_Status null,
	IsNatural		t_Bool null,
	Description		t_nDesc null,
	DetailPaymentedAmount	t_Amount null,
	OriginalDetailPaymentedAmount	t_Amount null,
	SourcePaymentDetailID	t_BigID null,
	SourcePaymentNo		t_BigID null,
	AddRefundAmount		t_Amount null,
	AddOriginalRefundAmount	t_Amount null,
	OriginalRefundAmount	t_Amount null,
	RefundAmount		t_Amount null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.ERP_WebResultConfig (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	PromptOrgField		t_nDesc null,
	PromptDstField		t_nDesc null
)
go
create view dbo.RPPaymentSourceBill as
select case when h.IsRedBill = 1 then 6 else 5 end as PaymentDetailType, h.InvoiceNo, cast(null as bigint) as OtherPaymentNo,
	h.InvoiceNo as SourceBillNo, h.BillCoding as InvoiceName, h.BillDate, h.IsRedBill, h.SupplierNCodeID, h.CurrencyID as InvoiceCurrencyID,
	h.ExchangeRate as InvoiceExchangeRate, h.InvoiceAmount, h.OriginalInvoiceAmount, isnull(h.AddPaymentedAmount, 0) as DetailPaymentedAmount,
	isnull(h.AddOriginalPaymentedAmount, 0) as OriginalDetailPaymentedAmount, h.InvoiceAmount - isnull(h.AddPaymentedAmount, 0) as UnPaymentedAmount,
	h.OriginalInvoiceAmount - isnull(h.AddOriginalPaymentedAmount, 0) as OriginalUnPaymentedAmount
from dbo.RPInvoiceHeader h
union all
select 8, s.StockBillNo, cast(null as bigint), s.StockBillNo, s.StockBillName, s.BillDate, s.IsRedBill, s.SupplierNCodeID, cast(null as int),
	cast(null as float), isnull(s.HeaderTotalAmount, 0), isnull(s.HeaderTotalAmount, 0), isnull(s.AddPaymentTotalAmount, 0),
	isnull(s.AddPaymentTotalAmount, 0), isnull(s.HeaderTotalAmount, 0) - isnull(s.AddPaymentTotalAmount, 0),
	isnull(s.HeaderTotalAmount, 0) - isnull(s.AddPaymentTotalAmount, 0)
from dbo.IMStockBillHeader s
union all
select case when o.IsRedBill = 1 then 10 else 9 end, cast(null as bigint), o.OtherPaymentNo, o.OtherPaymentNo, o.BillCoding, o.BillDate, o.IsRedBill,
	o.SupplierNCodeID, cast(null as int), cast(null as float), isnull(o.OriginalInvoiceAmount, 0), isnull(o.OriginalInvoiceAmount, 0),
	isnull(o.OriginalGenPaymentAmount, 0), isnull(o.OriginalGenPaymentAmount, 0), isnull(o.OriginalInvoiceAmount, 0) - isnull(o.OriginalGenPaymentAmount, 0),
	isnull(o.OriginalInvoiceAmount, 0) - isnull(o.OriginalGenPaymentAmount, 0)
from dbo.RPOtherPaymentHeader o
go
create view dbo.RPPaymentDetailQuery as
select d.PaymentDetailID, d.PaymentNo, d.PaymentDetailType, d.InvoiceNo, d.OtherPaymentNo, d.SMInvoiceNo, s.InvoiceName,
	cast(null as nvarchar(50)) as BDBillClassName, s.IsRedBill, s.BillDate, s.InvoiceAmount, s.OriginalInvoiceAmount, d.DetailPaymentedAmount,
	d.OriginalDetailPaymentedAmount, s.InvoiceAmount - d.DetailPaymentedAmount as UnPaymentedAmount,
	s.OriginalInvoiceAmount - d.OriginalDetailPaymentedAmount as OriginalUnPaymentedAmount, d.RealPaymentAmount, d.OriginalRealPaymentAmount,
	d.InvoiceCurrencyID, d.InvoiceExchangeRate, d.InvoiceConvertMode, d.IsNatural, d.Description, cast(null as bigint) as InvoiceNo4PRefund,
	p.BillCoding as SourcePaymentName, sd.RealPaymentAmount as SourceRealPaymentAmount,
	sd.OriginalRealPaymentAmount as SourceOriginalRealPaymentAmount, d.SourcePaymentNo, d.SourcePaymentDetailID
from dbo.RPPaymentDetail d
	left join dbo.RPPaymentSourceBill s on s.PaymentDetailType = d.PaymentDetailType and s.SourceBillNo = coalesce(d.InvoiceNo, d.OtherPaymentNo)
	left join dbo.RPPaymentHeader p on p.PaymentNo = d.SourcePaymentNo
	left join dbo.RPPaymentDetail sd on sd.PaymentDetailID = d.SourcePaymentDetailID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 86100, 'RPPaymentSourceBill', 'SourceBillNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 18900, 'ERP_WebResultConfig', 'BizObjID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020300, 'RPPaymentDetailQuery', 'PaymentDetailID' )
update dbo.ERP_BizObj set HasChildBizObj = 1 where BizObjID = 10202
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, MISPType_Delete, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10203, N'付款明细', 'PaymentDetailID', 'PaymentDetailID', 1020300, 1020300, 1020301, 1020302, 'InvoiceNo', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10202, 10203 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10203, 1, 'PaymentNo', 'PaymentNo', N'付款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10203, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Shown, f.Shown, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'InvoiceName' as FieldName, N'单据编号' as FieldCaption, 't_nDesc' as DataType, 1 as Shown, 1 as ReadOnly union all
	select 2, 'InvoiceNo', N'单据号', 't_BigID', 1, 1 union all
	select 3, 'BDBillClassName', N'单据类别', 't_nDesc', 0, 1 union all
	select 4, 'IsRedBill', N'红字', 't_Status', 0, 1 union all
	select 5, 'BillDate', N'单据日期', 't_DTSmall', 1, 1 union all
	select 6, 'InvoiceAmount', N'单据金额', 't_Amount', 1, 1 union all
	select 7, 'DetailPaymentedAmount', N'已付金额', 't_Amount', 1, 1 union all
	select 8, 'UnPaymentedAmount', N'未付金额', 't_Amount', 1, 1 union all
	select 9, 'OriginalInvoiceAmount', N'原币单据金额', 't_Amount', 1, 1 union all
	select 10, 'OriginalDetailPaymentedAmount', N'原币已付金额', 't_Amount', 1, 1 union all
	select 11, 'OriginalUnPaymentedAmount', N'原币未付金额', 't_Amount', 1, 1 union all
	select 12, 'RealPaymentAmount', N'实付金额', 't_Amount', 1, 0 union all
	select 13, 'OriginalRealPaymentAmount', N'原币实付金额', 't_Amount', 1, 0 union all
	select 14, 'Description', N'摘要', 't_nDesc', 1, 0 union all
	select 15, 'InvoiceNo4PRefund', N'退款单据', 't_BigID', 0, 1 union all
	select 16, 'SourcePaymentName', N'来源付款单', 't_nDesc', 0, 1 union all
	select 17, 'SourceRealPaymentAmount', N'来源实付金额', 't_Amount', 0, 1 union all
	select 18, 'SourceOriginalRealPaymentAmount', N'来源原币实付金额', 't_Amount', 0, 1 union all
	select 19, 'SourcePaymentNo', N'来源付款单号', 't_BigID', 0, 1 union all
	select 20, 'SourcePaymentDetailID', N'来源付款明细', 't_BigID', 0, 1 union all
	select 21, 'OtherPaymentNo', N'其他付款单号', 't_BigID', 0, 1 union all
	select 22, 'SMInvoiceNo', N'销售单号', 't_BigID', 0, 1 union all
	select 23, 'PaymentDetailType', N'明细类型', 't_Status', 0, 1 union all
	select 24, 'InvoiceCurrencyID', N'币种', 't_ID', 0, 1 union all
	select 25, 'InvoiceExchangeRate', N'汇率', 't_Float', 0, 1 union all
	select 26, 'InvoiceConvertMode', N'折算方式', 't_Status', 0, 1 union all
	select 27, 'IsNatural', N'本位币', 't_Bool', 0, 1 ) f
-- the lines' columns of long captions (原币..., 来源...) wide enough to read them beside their filter buttons
update dbo.ERP_BizResult set Width = 140 where BizObjID = 10203 and ( FieldCaption like N'原币%' or FieldCaption like N'来源%' )
go
-- RP's fund book (page 41011, FundBook_q over business object 1255): the entries of dbo.CMFundBook (the columns 048's
-- DALCMFundBook writes) over select type 125500, each with its fiscal year and period (FiscalYearPeriod); the page
-- turns its fiscal range criteria (no query field of their own) into a book date range (32110) and asks RP's 120044
-- (BLLCMFundBook over DALCMFundBook_GetPrePeriodAmount) for the balance before the range. Its add button (OA) opens the
-- object's edit page type (41012, its block below) with the bank its criteria give (BankNCodeID, the view's account).
create table dbo.CMFundBook (
	FundBookID		t_BigID identity(1, 1) primary key,
	FiscalPeriodID		t_ID null,
	AccountNCodeID		t_BigID null,
	CurrencyID		t_ID null,
	BookDate		t_DTSmall null,
	DateSeq			t_ID null,
	PeriodDCSeq		t_ID null,
	DebitAmount		t_Amount null,
	CreditAmount		t_Amount null,
	BalanceAmount		t_Amount null,
	BaseDebitAmount		t_Amount null,
	BaseCreditAmount	t_Amount null,
	BaseBalanceAmount	t_Amount null,
	SettlementNCodeID	t_BigID null,
	SettleNumber		t_Desc null,
	SettleDate		t_DTSmall null,
	SupplierNCodeID		t_BigID null,
	CustomerNCodeID		t_BigID null,
	DigestContent		t_nDesc null,
	Description		t_nDesc null,
	BookCheckStatus		t_Bool not null default 0,
	BookCheckDate		t_DTSmall null,
	IsInitalLine		t_Bool not null default 0,
	QueryOnly		t_Bool not null default 0,
	AcceptAccountNCodeID	t_BigID null,
	BelongFundBookID	t_BigID null,
	ExchangeRate		t_Float null,
	FundBookType		t_Status null,
	VoucherGroupNameAndNumber	t_nDesc null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.CMFundBookQuery as
select b.FundBookID, b.AccountNCodeID, b.BookDate, b.DateSeq, b.DigestContent, b.DebitAmount, b.CreditAmount, b.BalanceAmount,
	b.BaseBalanceAmount, b.FiscalPeriodID, p.FiscalYearID, b.CurrencyID, b.PeriodDCSeq, b.BaseDebitAmount, b.BaseCreditAmount, b.Description,
	b.QueryOnly, convert(nvarchar(10), y.FiscalYear) + N'-' + convert(nvarchar(10), p.FiscalPeriod) as FiscalYearPeriod
from dbo.CMFundBook b left join dbo.FDFiscalPeriod p on p.FiscalPeriodID = b.FiscalPeriodID
	left join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 125500, 'CMFundBookQuery', 'FundBookID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 1255, N'资金账簿', 'FundBookID', 'FundBookID', 125500, 41012, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 1255, 1, 'FiscalYear', '', N'会计年', 't_ID', 1, 1, 0, 4, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 1255, 2, 'FiscalPeriod', '', N'会计期间', 't_ID', 1, 1, 0, 2, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 1255, 3, 'FiscalYearTo', '', N'至会计年', 't_ID', 1, 1, 0, 4, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 1255, 4, 'FiscalPeriodTo', '', N'至会计期间', 't_ID', 1, 1, 0, 2, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 1255, 5, 'BankNCodeID', 'AccountNCodeID', N'银行账户', 't_BigID', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1255, 1, 'FiscalYearPeriod', 'FiscalYearPeriod', N'会计期间', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1255, 2, 'DigestContent', 'DigestContent', N'摘要', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1255, 3, 'BalanceAmount', 'BalanceAmount', N'结余', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1255, 4, 'BaseBalanceAmount', 'BaseBalanceAmount', N'本位币结余', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 1255, 1, 'btnOpenAdd', N'新增', 'OA', 1, 1, 1, 1, 1, 1, 1 )
go
-- SM 068, the door sales order bill (page 30002, SMInvoiceDetailDoor_b, business object 10000) as the door order list
-- (30001) opens an order ("30002?_BizObjID=10000&_PKeyValue=..&_PageStatus=_Edit..."): its record read by the order
-- number from select type 80300 (the order headers: the select type the bill itself asks whether an order exists with),
-- its lines (child object 10001) from select type 80400 (the order lines, as the bill asks for them). 80300 is also
-- the order's header information that manager approval (30035, below) shows. The order header table is SM's earlier
-- section's (dbo.SMInvoiceHeader) with 050's EXSMInvoiceHeader: the record's columns neither holds (the customer's
-- discount, full region and credit level) are read with no value set; the web-order flag and status (IsWebOrder,
-- WebOrderStatus, as 052's web-order DAL writes them) are the header's. The buttons the bill's toolbar adapter
-- reads unguarded (cancel production, the two confirm buttons of the simple edition; hidden here). The lines list the
-- door parameters (select type 1003301 over MM's dbo.MMBOMDoorParm, none shown); the lines' grid reads on its own thread
-- which parameters each line's door BOM uses (select type 49804: MM's dbo.MMBOMDoorHeaderParm, made in manager approval's
-- section below, with the parameters' columns) and the lines query the BOMs' values (1000113). The bill's save button
-- (EditSubmit, RF&SMI-1000001&EV: BLLSMInvoiceHeader.Update, then the changed lines by 10001's 1000105,
-- BLLSMInvoiceDetail.Update) writes the order, its lines, their BOM headers and the line's extension row; the
-- customers' item history prices (dbo.SMInvoiceHistoryPrice with the parameter values that tell them apart) are read
-- and written on the way (and the lines' serial counts, dbo.SMInvoiceDetailSN), with the settings the line update reads
-- (SBConfig: amounts' rounding, lines editable, original price recorded; all off).
-- AM's order work-process pages (32004, 32005) read the order's status from 80300 (who submitted, approved, allowed
-- production and out-stock, and when; the gathering, dispatch and amounts) and the lines' from 80400 (allowed, costed,
-- planned, labels, in-stock and the kinds' out-stock quantities); select type 80301 is the order headers with their
-- lines, one row a line (or a header without lines), which these pages, SM's bills to confirm back and the customers'
-- order lines find orders and lines by (order number, line, customer, BOM, version done, approve status).
create table dbo.EXSMInvoiceHeader (
	InvoiceNo		t_BigID primary key,
	ReceiveNo		t_BigID null,
	RepairInvoiceName	t_nDesc null,
	RepairInvoiceNo		t_BigID null,
	EngineeringAddress	t_nDesc null
)
go
create table dbo.SMInvoiceHistoryPrice (
	HistoryPriceID		t_BigID identity(1, 1) primary key,
	CustomerNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	BasePrice		t_Price null,
	HistoryPrice1		t_Price null,
	HistoryInvoiceDetailID1	t_nDesc null,
	HistoryDescription1	t_nDesc null,
	HistoryPrice2		t_Price null,
	HistoryInvoiceDetailID2	t_nDesc null,
	HistoryDescription2	t_nDesc null,
	HistoryPrice3		t_Price null,
	HistoryInvoiceDetailID3	t_nDesc null,
	HistoryDescription3	t_nDesc null,
	HistoryPrice4		t_Price null,
	HistoryInvoiceDetailID4	t_nDesc null,
	HistoryDescription4	t_nDesc null,
	HistoryPrice5		t_Price null,
	HistoryInvoiceDetailID5	t_nDesc null,
	HistoryDescription5	t_nDesc null
)
create table dbo.SMInvoiceHistoryDivParmValue (
	HistoryPriceID		t_BigID not null,
	BOMDoorParmID		t_BigID not null,
	DivParmValue		t_nDesc null
)
go
-- (the status flags read as numbers, as the bill's hidden fields of those names give a saved record their starting value)
create view dbo.SMInvoiceHeaderDoorBill as
select h.InvoiceNo, h.InvoiceName, h.BillDate, h.CustomerRequireDate, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, h.Description,
	h.BillVersionDone, h.ApproveStatus, h.IsClosed, isnull(h.IsCompleted, 0) as IsCompleted, isnull(h.IsCanceled, 0) as IsCanceled, h.CreatedBy, isnull(h.IsAllowProduce, 0) as IsAllowProduce,
	isnull(h.PreferenceBill, 0) as PreferenceBill, isnull(h.BillVersionDone1, 0) as BillVersionDone1, isnull(h.BillVersionDone2, 0) as BillVersionDone2,
	100 as MeterialDiscountRate, '' as RegioinNCodeNameFull, '' as CreditLevelNCodeName, isnull(h.WebOrderStatus, 0) as WebOrderStatus, h.IsWebOrder,
	st.NCodeName as SalesTypeNCodeName, dp.NCodeName as DepartmentNCodeName, mu.NCodeName as MarkUserNCodeName, h.OrderCustomerAddress,
	h.DispatchAddress, rg.NCodeName as RegionNCodeName, cast(null as nvarchar(50)) as CustomerFaxNumber, c.MobilePhoneNo as CustomerPhoneNumber,
	h.MakeBillEmpNCodeName, x.RepairInvoiceName, x.RepairInvoiceNo, x.EngineeringAddress,
	h.IsAllowOutStock, h.GatheringStatus, h.InvoiceDispatchStatus, h.OriginalInvoiceAmount, h.OriginalReceivedAmount, h.CreateTime,
	h.VersionDoneBy, h.VersionDoneTime, h.ApproveBy, h.ApproveTime, h.AllowProduceBy, h.AllowProduceTime, h.AllowOutStockBy, h.AllowOutStockTime
from dbo.SMInvoiceHeader h left join dbo.EXSMInvoiceHeader x on x.InvoiceNo = h.InvoiceNo
	left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
	left join dbo.BDNCode st on st.NCodeItemID = h.SalesTypeNCodeID
	left join dbo.BDNCode dp on dp.NCodeItemID = h.DepartmentNCodeID
	left join dbo.BDNCode mu on mu.NCodeItemID = h.MarkUserNCodeID
	left join dbo.BDNCode rg on rg.NCodeItemID = c.RegionNCodeID
go
create view dbo.SMInvoiceDetailDoorBill as
select d.InvoiceDetailID, d.InvoiceNo, d.ItemNCodeID, d.BOMDoorHeaderID, d.BOMHeaderID, d.CustomBrand, d.InvoiceQty,
	d.IsAllowProduce2, d.IsCalculateMeterial, d.IsPlanned, d.SNQty, d.InStockedQty, d.InStockStatus, d.OutStockFactQty,
	d.FramOutStockFactQty, d.FanOutStockFactQty, d.GlassOutStockFactQty, d.BoardOutStockFactQty, d.WaistOutStockFactQty,
	d.FittingOutStockFactQty, d.OtherOutStockFactQty
from dbo.SMInvoiceDetail d
go
create view dbo.SMInvoiceHeaderDetailDoorBill as
select h.InvoiceNo, d.InvoiceDetailID, h.CustomerNCodeID, d.BOMHeaderID, h.BillVersionDone, h.ApproveStatus
from dbo.SMInvoiceHeader h left join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
go
create view dbo.MMBOMDoorParmDisplay as
select p.BOMDoorParmID, p.BOMParmCode, p.BOMParmName, p.DoorParmDBType, p.FormatString, p.ColumnName, p.ParmCodeContent,
	0 as IsDisplay, 0 as ControlType, 0 as NCodeClassID, 0 as NCodeRefMember
from dbo.MMBOMDoorParm p
-- the view below also carries its parameters' own columns and the door's layout of them (CM's glass order panel builds its editors from it, 34904;
-- CM's bill parameter panel of page 46009 too: it lays them out by EditorRow/Column/Width/Height and binds each editor's
-- value to NCode, which is the parameter's value on this door, the door's DefaultValue, as the panel's save reads the
-- editors' values back rather than the row)
go
create view dbo.MMBOMDoorHeaderParmUsed as
select hp.BOMDoorHeaderID, hp.BOMDoorParmID, p.ParmCodeContent, p.ColumnName,
	p.BOMParmCode, p.BOMParmName, p.DoorParmDBType, p.FormatString, p.ItemAttribRefType, p.IsDisplay, p.ControlType, p.NCodeClassID,
	p.NCodeRefMember, p.DoorParmUseType, p.BOMDoorParmFormula, p.ParmDigitsType, p.CaculateCanEdit, p.DoorParmShowImage,
	hp.EditorRow, hp.EditorColumn, hp.EditorWidth, hp.EditorHeight, hp.DefaultValue, hp.UseSpecialParmFormula, hp.ParamFormula, hp.CanBeEmpty,
	hp.DefaultValue as NCode
from dbo.MMBOMDoorHeaderParm hp inner join dbo.MMBOMDoorParm p on p.BOMDoorParmID = hp.BOMDoorParmID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 80300, 'SMInvoiceHeaderDoorBill', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 49804, 'MMBOMDoorHeaderParmUsed', 'BOMDoorParmID' )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'SMRoundConfig', N'金额取整', N'0', 0 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'TSBillDetailCanEdit', N'明细可修改', N'0', 0 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'TSSMInvoiceNewOriginalBillPrice', N'记录原单价', N'0', 0 )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 80400, 'SMInvoiceDetailDoorBill', 'InvoiceDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 80301, 'SMInvoiceHeaderDetailDoorBill', 'InvoiceDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1003301, 'MMBOMDoorParmDisplay', 'BOMDoorParmID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10000, N'门类销售订单', 'InvoiceNo', 'InvoiceNo', 80300, 80300, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10001, N'门类销售订单明细', 'InvoiceDetailID', 'InvoiceDetailID', 80400, 'CustomBrand', 1, 1, 0, 1, 1000104, 1000105 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10000, 10001 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 1, 'InvoiceNo', N'订单号', 't_BigID', N'0', 0, 0, 0, 1, 1, 0, 1, 1, 1, 20, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 2, 'InvoiceName', N'订单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 3, 'BillDate', N'订单日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 4, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 2, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10000, 0, N'订单' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10001, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10001, 1, 'CustomBrand', 'CustomBrand', N'品牌', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10001, 2, 'InvoiceQty', 'InvoiceQty', N'数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10000, 1, 'CancelAllowProduce', N'取消生产', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10000, 2, 'btnRENVATORConfirm', N'确认', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10000, 3, 'btnRENVATORUnConfirm', N'反确认', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10000, 4, 'EditSubmit', N'保存', 'VF&RF&SMI-1000001&EV', 1, 1, 0, 0, 1, 1 )
go
-- SM 068, manager approval of sales orders (page 30035, SMInvoiceHeader4ManagerApprove_q, opened as
-- "30035?_BizObjID=10220", beside its order-lines object 10221): select type 1022000 lists the order headers with their
-- customer's name and the lines' change status, which the page filters to orders past the first approval and not yet
-- past the second (QueryFilterString.Filter4ManagerApprove: BillVersionDone1 = 1, BillVersionDone2 = 0); the lines
-- panel (object 10221, SMInvoiceDetail4ManagerApprove_Query) reads 1022100, the lines of the current order. Its approve
-- button (under approval option 3 the query's action btnAppApprove2, a C1 button of the object) sends 1000021 (BLLSMInvoiceHeader.MultiApprove: the second approval, 050's SuperBillVersionDone2, after reading
-- the header (GetSMInvoiceHeaderFew: the fittings' warehouse table dbo.IMWarehouse) and
-- its lines with their items (GetSMInvoiceDetailByInvoiceNoFew)); the lines panel reads the door parameters of the lines'
-- BOMs by 1000113 (BLLSMInvoiceDetail.MMBOMDoorParmGetTable: the parameters in use and the BOMs' values). The order headers, lines, items,
-- customers and door parameters (made in the sections above) carry the columns that SQL names (the version flags as
-- numbers, as the server reads them).
create table dbo.MMBOMHeader (
	BOMHeaderID		t_BigID identity(1, 1) primary key,
	BOMDoorHeaderID		t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null,
	ApproveStatus		t_Status null,
	ApproveBy		t_nUser null,
	ApproveTime		t_DT null,
	PostInuse		t_Bool null,
	BOMItemQty		t_Qty null,
	UOMID			t_ID null,
	IsDefaultDefine		t_Bool null
)
create table dbo.MMBOMDoorHeaderParm (
	BOMDoorHeaderID		t_BigID not null,
	BOMDoorParmID		t_BigID not null,
	EditorRow		t_ID null,
	EditorColumn		t_ID null,
	ForbiddenToNetOrder	t_Bool null,
	UseSpecialParmFormula	t_Bool null,
	EditorWidth		t_ID null,
	EditorHeight		t_ID null,
	EditorSeq		t_ID null,
	DefaultValue		t_nDesc null,
	ParamFormula		t_Formula null,
	CanBeEmpty		t_Bool null
)
create table dbo.MMBOMHeaderParmValue (
	BOMHeaderID		t_BigID not null,
	BOMDoorParmID		t_BigID not null,
	BOMDoorParmValue	t_nDesc null
)
create table dbo.EXSMInvoiceDetail (
	InvoiceDetailID		t_BigID primary key,
	IsNeedProduce		t_Bool null,
	ChildAItemColor		t_nDesc null,
	ChildBItemColor		t_nDesc null,
	FinishProductInvoiceDetailID	t_BigID null,
	RepairResion		t_nDesc null,
	RepairPrincipal		t_Status null,
	RepairPrice		t_Price null,
	RepairInvoiceDetailID		t_BigID null,
	RepairDetailCoding		t_nDesc null
)
go
create view dbo.SMInvoiceHeader4ManagerApprove as
select h.InvoiceNo, h.InvoiceName, h.BillDate, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, h.Description, h.PreferenceBill,
	h.BillVersionDone, h.BillVersionDone1, h.BillVersionDone2, h.ApproveStatus, h.IsClosed, h.IsCompleted, h.IsCanceled,
	(select max(d.DetailModifyStatus) from dbo.SMInvoiceDetail d where d.InvoiceNo = h.InvoiceNo) as DetailModifyStatus
from dbo.SMInvoiceHeader h left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
go
create view dbo.SMInvoiceDetail4ManagerApprove as
select d.InvoiceDetailID, d.InvoiceNo, d.BOMHeaderID, d.ItemNCodeID, i.NCodeName as ItemNCodeName, d.InvoiceQty
from dbo.SMInvoiceDetail d left join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1022000, 'SMInvoiceHeader4ManagerApprove', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1022100, 'SMInvoiceDetail4ManagerApprove', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10220, N'销售订单主管审核', 'InvoiceNo', 'InvoiceNo', 1022000, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10221, N'销售订单主管审核明细', 'InvoiceDetailID', 'InvoiceDetailID', 1022100, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10220, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10221, 1, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 2, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 3, 'CustomerNCodeName', 'CustomerNCodeName', N'客户名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 4, 'DetailModifyStatus', 'DetailModifyStatus', N'明细修改状态', 't_Status', 60, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10220, 5, 'IsClosed', 'IsClosed', N'关闭', 't_Bool', 60, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10221, 1, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10221, 2, 'BOMHeaderID', 'BOMHeaderID', N'产品ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10220, 1, 'btnAppApprove2', N'主管审核', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- RP (066) (tests/Client/RPInvoicesAndFundBookTests.cs): one fund book entry (page 41012, FundBookEdit_d over the fund
-- book's object 1255, as the fund book 41011 opens it to add: "_BizObjID=1255" with the date's fiscal year and
-- period). The entry is read by its key from the fund book's view (select type 125500) and saved by RP's 125500 /
-- 125501 (BLLCMFundBook_Insert / _Update over 048's DALCMFundBook): the insert reads the account's type and currency
-- from dbo.FDAccount. The amount editors the page's field adapter hooks unguarded. The receivable invoice (page 41004,
-- RPInvoiceDetail_b over object 843, as AM's current account opens it with its bill class 202, which the page's field
-- adapter writes into the record) with its lines (object 10207, select type 1020700): saved by RP's 1020600 / 1020601
-- (BLLRPInvoiceHeader over 048's DALRPInvoiceHeader, the invoice's number from BD's bill coding over the bill class's
-- header table; no bill record, dbo.BDBill, on this path) and its lines by 1020700 / 1020701 (BLLRPInvoiceDetail:
-- dbo.RPInvoiceDetail, the header's amounts summed from them, RP's invoice header amounts starting at 0).
create table dbo.FDAccount (
	NCodeItemID		t_BigID primary key,
	AccountType		t_Status null,
	CurrencyID		t_ID null
)
go
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 1, 'FundBookID', N'出纳账簿ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 2, 'AccountNCodeID', N'账户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 0, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 3, 'FiscalYearID', N'会计年', 't_ID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 10, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 4, 'FiscalPeriodID', N'会计期间', 't_ID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 10, 1, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 5, 'BookDate', N'记账日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 2, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 6, 'DateSeq', N'当天序号', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 7, 'PeriodDCSeq', N'期间序号', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 8, 'DigestContent', N'摘要', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 9, 'DebitAmount', N'借方金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 10, 'CreditAmount', N'贷方金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 11, 'BalanceAmount', N'结余', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 3, 4, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 12, 'BaseDebitAmount', N'本位币借方金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 13, 'BaseCreditAmount', N'本位币贷方金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 14, 'BaseBalanceAmount', N'本位币结余', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 4, 4, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 1255, 15, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 5, 0, 4, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 1255, 0, N'资金账簿' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 1255, 1, 'AddSubmit', N'保存', 'VF&RF&SP-125500&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 1255, 2, 'EditSubmit', N'保存', 'VF&RF&SP-125501&EV', 1, 1, 0, 0, 1, 1 )
-- The accounts (dbo.FDAccount, each a code row) as a prompt (object 11098, select type 1109800): the fund book entry's
-- account and its criteria's bank, and the advance payment's account, chosen by their code or name.
go
create view dbo.RPAccountPrompt as
select a.NCodeItemID, n.NCode, n.NCodeName, a.AccountType, a.CurrencyID
from dbo.FDAccount a inner join dbo.BDNCode n on n.NCodeItemID = a.NCodeItemID where n.NCodeForbidden = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109800, 'RPAccountPrompt', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 11098, N'账户', 'NCodeItemID', 'NCodeItemID', 1109800, 1, 1, 0, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11098, 1, 'NCode', 'NCode', N'账户编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11098, 2, 'NCodeName', 'NCodeName', N'账户名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 11098, PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID',
	TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 1255, 11099 ) and FieldName = 'AccountNCodeID'
update dbo.ERP_BizCriteria set HasPrompt = 1, PromptBizObjID = 11098, PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID',
	TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID = 1255 and FieldName = 'BankNCodeID'
go
create table dbo.RPInvoiceDetail (
	InvoiceDetailID		t_BigID identity(1, 1) primary key,
	InvoiceNo		t_BigID null,
	BDBillNo		t_BigID null,
	ChargeNCodeID		t_BigID null,
	ChargeName		t_nDesc null,
	ChargeQty		t_Qty null,
	BillPrice		t_Price null,
	OriginalBillPrice	t_Price null,
	TotalAmount		t_Amount null,
	TotalAmountReal		t_Amount null,
	OriginalTotalAmount	t_Amount null,
	OriginalTotalAmountReal	t_Amount null,
	DiscountRate		t_Float null,
	DiscountAmount		t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.RPInvoiceDetailQuery as
select d.InvoiceDetailID, d.InvoiceNo, d.ChargeNCodeID, d.ChargeName, d.ChargeQty, d.BillPrice, d.OriginalBillPrice, d.TotalAmount,
	d.OriginalTotalAmount, d.DiscountRate, d.DiscountAmount, d.OriginalDiscountAmount, d.Description
from dbo.RPInvoiceDetail d
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020700, 'RPInvoiceDetailQuery', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 843, N'应收费用发票', 'InvoiceNo', 'InvoiceNo', 1020600, 1020600, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10207, N'费用发票明细', 'InvoiceDetailID', 'InvoiceDetailID', 1020700, 'ChargeName', 1, 1, 0, 1, 1020700, 1020701 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 843, 10207 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 843, 1, 'InvoiceNo', N'发票号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 843, 2, 'InvoiceName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 2, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 843, 3, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 843, 4, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 4, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 843, 5, 'BDBillClassID', N'单据类别', 't_ID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 10, 1, 2, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 843, 0, N'应收费用发票' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10207, 1, 'InvoiceNo', 'InvoiceNo', N'发票号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10207, 1, 'ChargeName', 'ChargeName', N'费用', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10207, 2, 'ChargeQty', 'ChargeQty', N'数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10207, 3, 'OriginalBillPrice', 'OriginalBillPrice', N'单价', 't_Price', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10207, 4, 'OriginalTotalAmount', 'OriginalTotalAmount', N'金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 843, 1, 'AddSubmit', N'保存', 'VF&VCV&RF&SMI-1020600&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 843, 2, 'EditSubmit', N'保存', 'VF&VCV&RF&SMI-1020601&EV', 1, 1, 0, 0, 1, 1 )
go

-- BD: the alarm settings page (058 BDAlarmConfig, page 31061; BLLAlarm / DALAlarm). The alarms (select type 1010000),
-- their settings entries (1010001, one row an alarm and entry name) and the users that receive them (32800, read as
-- the page's receivers: AlarmID, AlarmReceiveUserID); the users' alarm messages the DAL clears on a save.
create table dbo.ACAlarm (
	AlarmID			t_BigID primary key,
	AlermConfigName		t_nDesc null,
	AlarmRateByDayType	t_Status null,
	AlarmDayRate		t_Desc null,
	AlarmTimePeriod		t_Desc null,
	AlarmDayStartTime	t_Desc null,
	AlarmDayEndTime		t_Desc null
)
create table dbo.ACAlarmObject (
	AlarmID			t_BigID not null,
	AlarmConfigName		t_nDesc not null,
	AlarmStartUse		t_Bool null,
	AlarmConfigValue	t_nDesc null
)
create table dbo.ACAlarmReceiveUser (
	AlarmID			t_BigID not null,
	AlarmReceiveUserID	t_ID not null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.ACAlermUserConfig (
	AlarmID			t_BigID null,
	AlermID			t_BigID null,
	UserID			t_ID null,
	AlarmPKeyValue		t_BigID null,
	AlarmIsRead		t_Bool null,
	AlarmTime		t_DTSmall null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1010000, 'ACAlarm', 'AlarmID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1010001, 'ACAlarmObject', 'AlarmID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 32800, 'ACAlarmReceiveUser', 'AlarmID' )
go

-- SB (067) (tests/Client/SBPurchasePriceAndMaterialConfigTests.cs): the purchase price settings (page 235, PurchasePriceConfig)
-- and the accessory materials (233); the field and data rights (223-226) have no section: their child pages' rights
-- query and saves are in no file.
-- Its limit price list (SP 118) and its other settings (4100, category 2200) are read as 049's DALSBConfig.GetList
-- reads a category's settings: dbo.SBConfig (widened in place with the settings' descriptions GetList names),
-- dbo.SBConfigCategory (whether a category keeps its values' order), dbo.ERP_FieldEntity (the field description a
-- setting's FieldName takes its editor from) and ERP_BizObj's TS columns (widened in place); saved by 108 into
-- dbo.SBConfigValue.
create table dbo.SBConfigCategory (
	ConfigCategoryID	t_ID primary key,
	ConfigCategory		t_nDesc null,
	ConfigCategoryNeedSort	t_Bool not null default 0
)
create table dbo.ERP_FieldEntity (
	FieldName		t_Desc primary key,
	FieldCaption		t_nDesc null,
	DataType		t_Desc null,
	ControlType		t_ID null,
	FormatString		t_Desc null,
	HasPrompt		t_Status null,
	PromptBizObjID		t_ID null,
	PromptReturnField	t_Desc null,
	MaxLength		t_ID null,
	MaxValue		t_Desc null,
	MinValue		t_Desc null,
	TextAlign		t_ID null,
	NCodeClassID		t_ID null,
	TSLostFocusMember	t_ID null,
	TSGetFocusMember	t_ID null,
	TSValueMember		t_ID null
)
go
-- The purchase price settings' categories (2200 purchase, 2201 the limit price) and settings, edited with the limit
-- price field's editor.
insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 2200, N'采购' )
insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 2201, N'限价' )
insert dbo.ERP_FieldEntity ( FieldName, FieldCaption, DataType, ControlType, FormatString, HasPrompt, PromptBizObjID, PromptReturnField, MaxLength, MaxValue, MinValue, TextAlign, NCodeClassID, TSLostFocusMember, TSGetFocusMember, TSValueMember )
values ( 'PMLimitPriceValue', N'限价', 't_Code', 0, '', 0, 0, '', 20, '', '', 0, 0, 0, 0, 0 )
insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName, ConfigDBType ) values ( 2201, 'PMLimitPriceEffectMode', N'限价生效方式', '0', 1, 'PMLimitPriceValue', 0 )
insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName, ConfigDBType ) values ( 2201, 'PMLimitPriceNotPass', N'超限处理', '0', 2, 'PMLimitPriceValue', 0 )
insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName, ConfigDBType ) values ( 2201, 'PMLimitPricePassword', N'限价密码', '', 3, 'PMLimitPriceValue', 0 )
insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName, ConfigDBType ) values ( 2200, 'PMPriceFromLast', N'取最近价格', '0', 1, 'PMLimitPriceValue', 0 )
go
-- The accessory materials (page 233, SBConfigMeterial_q over business object 2454, as the system settings' material
-- setting opens it): its tree is the non-leaf material codes (select type 30800, the codes of dbo.BDNCode with their
-- parents as fTVParentItemID, a class's top code 0; the tree starts under code item 3, the materials' top code) with the categories ticked that dbo.SBPutMeterialConfig holds; the object lists the
-- configured materials by the same select type 245400 (the page adds NCodeIsLeaf = 1; the cutting optimisation of
-- 063 reads their head length and length range from it), the unconfigured materials of the ticked categories taken
-- in after the rows with a code (DGInputValidateField); its save button (C1) sends the ticked categories by SP
-- 245400 (027's BLLSBPutMeterialConfig).
create table dbo.SBPutMeterialConfig (
	PutMeterialConfigID	t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	MeterialHeadLenght	t_ID null,
	MeterialLenRange	t_Desc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.SBPutMeterialConfigQuery as
select c.PutMeterialConfigID, c.ItemNCodeID, n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, n.ParentNCodeItemID,
	cast(n.NCodeIsLeaf as int) as NCodeIsLeaf, c.MeterialHeadLenght, c.MeterialLenRange
from dbo.SBPutMeterialConfig c inner join dbo.BDNCode n on n.NCodeItemID = c.ItemNCodeID
go
create view dbo.BDNCodeItemQuery as
select NCodeItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID, NCode, NCodeName, cast(NCodeIsLeaf as int) as NCodeIsLeaf, NCodeClassID
from dbo.BDNCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 245400, 'SBPutMeterialConfigQuery', 'PutMeterialConfigID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30800, 'BDNCodeItemQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, DGInputValidateField, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 2454, N'型材配置', 'PutMeterialConfigID', 'PutMeterialConfigID', 'ItemNCode', 245400, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2454, 1, 'ItemNCode', 'ItemNCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2454, 2, 'ItemNCodeName', 'ItemNCodeName', N'物料名称', 't_nDesc', 120, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2454, 3, 'MeterialHeadLenght', 'MeterialHeadLenght', N'料头长度', 't_ID', 80, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2454, 4, 'MeterialLenRange', 'MeterialLenRange', N'长度范围', 't_Desc', 120, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 2454, 1, 'btnSave', N'保存', 'C1', 1, 1, 1, 1, 1, 1, 1 )
-- its batch setting (SBConfigMeterial_Query's btnBatchUpdate: the head length and range of the cells selected, saved by btnSave)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 2454, 2, 'btnBatchUpdate', N'批量设置', 'C1', 1, 1, 1, 1, 1, 1, 1 )
go
go
-- SM 068, a new door sales order on the door sales order bill (page 30002, SMInvoiceDetailDoor_b, business object 10000)
-- as the door order list (30001) opens it for a new order ("30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=..."):
-- its save button in the add status (AddSubmit, RF&SMI-1000000&EV: BLLSMInvoiceHeader.Insert, 050's insert taking the
-- order number from the header's identity, the new lines by 10001's 1000104, BLLSMInvoiceDetail.Insert, given in the
-- order lines' object above); the order's customer (CustomerNCodeID, the editor the bill's field adapter takes the customer
-- from). A new order's record is made of the object's fields: the hidden fields the bill reads
-- from every record it shows (the order's kind, the customer's discount, region and credit level, the repair order,
-- the status flags, who made and approved it); those with a starting value as read-only editors of the add status
-- only (an order read for editing keeps the values read); the order number also an editor of the edit status, which
-- a line added to the order takes its number from. A new line (050's line insert, its BOM header, serial code and
-- extension row) writes the columns the tables above now carry, reading the door pricing quantity's rounding setting.
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10000, 5, 'AddSubmit', N'保存', 'VF&RF&SMI-1000000&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, TSIDColumnName, TSCodeColumnName, TSTextColumnName, PromptReturnField, TSInitTextColumn )
values ( 10000, 6, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 1, 0, 2, 1, 1, 10009, 6, 'NCodeItemID', 'NCode', 'NCodeName', 'NCodeItemID', 'CustomerNCodeName' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 10, 'PreferenceBill', 'PreferenceBill', 't_Status', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 11, 'MeterialDiscountRate', 'MeterialDiscountRate', 't_Amount', N'100', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 12, 'RepairInvoiceName', 'RepairInvoiceName', 't_nDesc', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 13, 'RepairInvoiceNo', 'RepairInvoiceNo', 't_BigID', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 14, 'RegioinNCodeNameFull', 'RegioinNCodeNameFull', 't_nDesc', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 15, 'CreditLevelNCodeName', 'CreditLevelNCodeName', 't_nDesc', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 16, 'IsCanceled', 'IsCanceled', 't_Bool', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 17, 'IsCompleted', 'IsCompleted', 't_Bool', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 18, 'IsAllowProduce', 'IsAllowProduce', 't_Bool', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 19, 'ApproveStatus', 'ApproveStatus', 't_Status', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 20, 'BillVersionDone', 'BillVersionDone', 't_Status', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 21, 'CreatedBy', 'CreatedBy', 't_nUser', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 22, 'ChangeTime', 'ChangeTime', 't_DT', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 23, 'ApproveBy', 'ApproveBy', 't_nUser', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 24, 'ApproveTime', 'ApproveTime', 't_DT', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 25, 'AllowProduceBy', 'AllowProduceBy', 't_nUser', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 26, 'VersionDoneBy', 'VersionDoneBy', 't_nUser', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 27, 'VersionDoneTime', 'VersionDoneTime', 't_DT', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 28, 'BillVersionDone1', 'BillVersionDone1', 't_Status', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 29, 'BillVersionDone2', 'BillVersionDone2', 't_Status', N'0', 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 30, 'WebOrderStatus', 'WebOrderStatus', 't_Status', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 31, 'AppOrderHeaderID', 'AppOrderHeaderID', 't_BigID', null, 0, 0, 1, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'DoorComputePriceQtyRound', N'门计价数量取整', N'0', 0 )
-- An order's delete (SM's 1000002, 050's DALSMInvoiceHeader.Delete) logs the order in dbo.BDBillDelete and deletes its
-- bill number's row of dbo.BDBill (BD's bills by number, as PT's and RP's DALs read them); its check first (VerifyStatus)
-- looks for receipt lines of the order (dbo.RPReceiveDetail by ReceiveDetailType) on receipts not cancelled.
create table dbo.BDBillDelete (
	PKeyValueID		t_BigID null,
	BDBillNo		t_BigID null,
	BDBillClassID		t_ID null,
	BillCoding		t_Code null,
	CreateTime		t_DT null,
	DeleteBy		t_nUser null,
	DeleteTime		t_DT null
)
create table dbo.BDBill (
	BDBillNo		t_BigID identity(1, 1) primary key,
	BDBillClassID		t_ID null,
	BillCoding		t_Code null
)
go
-- The door sales order list's toolbar (page 30001, SMInvoiceHeaderDoor_q over object 10000, as SM's tab opens it): the
-- actions its SMInvoiceHeaderDoor_Query.CustomAction handles (C1). btnAdd opens the bill above in its add status as a
-- dialog and queries again once it saved; OpenView opens the checked order's bill to view; btnDelete deletes the
-- checked (else the current) orders by SM's 1000002 (BLLSMInvoiceHeader.Delete), then the list is queried again (LP).
-- The actions read the orders checked in the list's column Z_Select (its other columns are the view's). Left out: its
-- approval (btnSubmit, 1000003: the credit line check and the approval log it runs are in no file) and the manager's
-- and finance approvals and take-backs (btnAppApprove1/2, btnAppUnApprove1/2, 1000021 and 1000016, which write the
-- order header's VersionDoneBy1/VersionDoneTime1 and unApprove1By/unApprove2By columns above): the page shows them only
-- where the multi-approval module is bought (ApplicationPermission.App_MultiApprove), and it is not.
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10000, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 50, 1, 1, 0, 0, 1, 0, 10 )
-- the orders' columns a user reads the list by (the view's others stay out of it)
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10000, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, f.Width, 1, 1, 1, 1, 1, 1, 0
from (	select 1 as ShowSeq, 'InvoiceName' as FieldName, N'订单编号' as FieldCaption, 't_nDesc' as DataType, 100 as Width union all
	select 2, 'BillDate', N'订单日期', 't_DTSmall', 100 union all
	select 3, 'CustomerNCodeName', N'客户', 't_nDesc', 120 union all
	select 4, 'ItemNCodeName', N'产品', 't_nDesc', 120 union all
	select 5, 'InvoiceQty', N'数量', 't_Qty', 80 union all
	select 6, 'Description', N'说明', 't_nDesc', 200 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10000, 1, 'btnAdd', N'新增', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10000, 2, 'OpenView', N'查看', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10000, 3, 'btnDelete', N'删除', 'C1&LP', 1, 1, 1, 1, 1, 1 )
go
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10000, 4, 'PreviewReport', N'预览', null, 1, 1, 1, 1, 1, 1 )
go
-- The list's preview (PreviewReport: the framework's button of the object's query-page report templates, which BD's
-- 报表分类维护 applies) prints the list's rows, one row an order line, as SMInvoiceHeaderDoor_Query's print reads them
-- (each line's DetailDescription gathered a page, the lines' InvoiceDetailID recorded as printed; its 改单 reads the
-- line too): select type 80302 is the orders with their lines (an order without lines a row of its own).
create view dbo.SMInvoiceHeaderDoorLineBill as
select h.*, d.InvoiceDetailID, d.ItemNCodeID, i.NCodeName as ItemNCodeName, d.InvoiceQty, d.Description as DetailDescription
from dbo.SMInvoiceHeaderDoorBill h left join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 80302, 'SMInvoiceHeaderDoorLineBill', 'InvoiceNo' )
update dbo.ERP_BizObj set QuerySelectType = 80302 where BizObjID = 10000
go
-- The order's customer is chosen through its prompt (CustomerNCodeID: prompt object 10009, customers, NCodeClassID 6):
-- the customer's code typed into the editor is looked up among the object's customers (select type 1000900, BD's
-- customers with the columns the bill's PromptReturn reads: region, credit level, phones, the material discount, 100
-- as the order header reads it); the customer's phones go to the order's CustomerPhoneNumber editor, which the
-- return writes. Its list shows the customers' codes and names under their captions, the ID column hidden.
create view dbo.SMCustomer4Prompt as
select c.NCodeItemID, n.NCode, n.NCodeName, c.MobilePhoneNo, c.PhoneNumber, rg.NCodeName as RegioinNCodeNameFull,
	'' as CreditLevelNCodeName, 100 as MeterialDiscountRate, n.NCodeForbidden
from dbo.BDCustomer c inner join dbo.BDNCode n on n.NCodeItemID = c.NCodeItemID
	left join dbo.BDNCode rg on rg.NCodeItemID = c.RegionNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1000900, 'SMCustomer4Prompt', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10009, N'客户选择', 'NCodeItemID', 'NCodeItemID', 1000900, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10009, 1, 'NCodeItemID', 'NCodeItemID', N'客户ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10009, 2, 'NCode', 'NCode', N'客户编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10009, 3, 'NCodeName', 'NCodeName', N'客户名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10000, 7, 'CustomerPhoneNumber', N'客户电话', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 100, 2, 0, 4, 1 )
go

-- IM (061) and RP (066), tests/Client/IMRPPeriodClosePayablesAndStockBookTests.cs. IM: the period close page's (38007) step two, the stock
-- bills left unapproved in the current period (38004, IMStockBillHeader_q over business object 430, the period's dates
-- in its page parameters, as 38007 and the periods page 38008 open it): select type 43000, the bills not canceled and
-- unapproved of the stock bill classes the periods page counts (FDFiscalYear_Result.getUnApproveBill).
create view dbo.IMStockBillUnApproveQuery as
select h.StockBillNo, h.StockBillName, h.StockBillName as BillCoding, h.BDBillClassID, h.StockBillType, h.WarehouseNCodeID, w.NCodeName as WarehouseNCodeName,
	h.Description, h.BillDate, h.TotalAmount, h.ApproveStatus
from dbo.IMStockBillHeader h left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID
where h.ApproveStatus = 0 and h.IsCanceled = 0 and h.BDBillClassID in ( 101, 102, 103, 104, 109, 121, 122, 123, 129, 223 )
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 43000, 'IMStockBillUnApproveQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 430, N'未审核库存单据序时簿', 'StockBillNo', 'StockBillNo', 43000, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 430, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 430, 2, 'StockBillName', 'StockBillName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 430, 3, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 430, 4, 'WarehouseNCodeName', 'WarehouseNCodeName', N'仓库', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- RP: the payment manager's (41002) purchase pane (RPPaymentInStock_q over business object 10200, as the manager opens
-- it; its criteria asked for first): select type 1020000, the purchase stock-in bills (the classes 102 and 108 the pane
-- opens as stock bills) and the other payments, each with its supplier and the columns the pane and the manager's
-- filter read (BillName, HeaderTotalAmount the amount payable, GenPaymentTotalAmount paid (a stock bill's
-- AddPaymentTotalAmount, which its payment lines add to), IsApprovePrice,
-- AdvancePaymentNo; dbo.IMStockBillHeader widened in place with them as 048's DALRPPaymentDetail writes them, an other
-- payment's as dbo.RPOtherPaymentHeader holds them, its IsApprovePrice 1: it has no price to confirm, and the pay action
-- leaves a bill whose price is unconfirmed out). Its supplier list is RP's 1020205 (BLLRPPaymentHeader
-- .GetStockBillSupplier over 048's DALRPPaymentHeader, the view named by view type 19200, the regions of dbo.BDSupplier).
-- Its pay action btnAddPayment (a custom action, C1, as RPPaymentInStock_Query handles it) pays the bills checked in its
-- Z_Select column (the payment bill 41001 with StockBillNoStr, see the payment's lines below); its add-advance action
-- btnAddAdvancePayment (C1 too) opens the advance page 41010 (object 11099) to add.
create view dbo.RPPaymentInStockQuery as
select h.StockBillNo, cast(null as bigint) as OtherPaymentNo, h.StockBillName as BillName, h.BDBillClassID, h.StockBillType, h.BillDate,
	h.ApproveStatus, h.ApproveTime, h.SupplierNCodeID, s.NCodeName as SupplierNCodeName, isnull(h.HeaderTotalAmount, 0) as HeaderTotalAmount,
	isnull(h.AddPaymentTotalAmount, 0) as GenPaymentTotalAmount, isnull(h.IsApprovePrice, 0) as IsApprovePrice, h.AdvancePaymentNo
from dbo.IMStockBillHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
where h.BDBillClassID in ( 102, 108 ) and h.IsCanceled = 0
union all
select cast(null as bigint), o.OtherPaymentNo, o.BillCoding, o.BDBillClassID, cast(null as int), o.BillDate,
	o.ApproveStatus, o.ApproveTime, o.SupplierNCodeID, s.NCodeName, isnull(o.OriginalInvoiceAmount, 0),
	isnull(o.OriginalGenPaymentAmount, 0), 1, cast(null as bigint)
from dbo.RPOtherPaymentHeader o left join dbo.BDNCode s on s.NCodeItemID = o.SupplierNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020000, 'RPPaymentInStockQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10200, N'物料采购应付', 'StockBillNo', 'StockBillNo', 1020000, 0, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10200, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Shown, f.Shown, case when f.ShowSeq = 0 then 0 else 1 end, case when f.ShowSeq = 0 then 0 else 1 end, 1, 1, 25
from (	select 0 as ShowSeq, 'Z_Select' as FieldName, N'选择' as FieldCaption, 't_Bool' as DataType, 1 as Shown union all
	select 1, 'StockBillNo', N'入库单号', 't_BigID', 0 union all
	select 2, 'OtherPaymentNo', N'其他付款单号', 't_BigID', 0 union all
	select 3, 'BDBillClassID', N'单据类别', 't_ID', 0 union all
	select 4, 'StockBillType', N'单据类型', 't_Status', 0 union all
	select 5, 'SupplierNCodeID', N'供应商ID', 't_BigID', 0 union all
	select 6, 'IsApprovePrice', N'确认单价', 't_Bool', 0 union all
	select 7, 'AdvancePaymentNo', N'预付款单号', 't_BigID', 0 union all
	select 8, 'ApproveStatus', N'审核状态', 't_Status', 0 union all
	select 9, 'BillName', N'单据编号', 't_nDesc', 1 union all
	select 10, 'BillDate', N'单据日期', 't_DTSmall', 1 union all
	select 11, 'SupplierNCodeName', N'供应商', 't_nDesc', 1 union all
	select 12, 'HeaderTotalAmount', N'应付金额', 't_Amount', 1 union all
	select 13, 'GenPaymentTotalAmount', N'已付金额', 't_Amount', 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10200, 1, 'btnAddPayment', N'付款', 'C1', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10200, 2, 'btnAddAdvancePayment', N'添加预付款', 'C1', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10200, 3, 'btnGenAdvancePayment', N'生成预付款', 'C1', 1, 1, 1, 1, 1, 1, 1 )
go
-- IM: the stock book (page 38006, StockDeskBook_q over business object 420, as the stock manager opens it). The book's
-- period totals, dbo.IMStockBook (one row a fiscal year and period, warehouse, location, item, attributes and batch:
-- the columns DALFDFiscalPeriod's unclose clears and the page reads), are written by the stock close (044's
-- DALFDFiscalPeriodClose): the period's in and out from the approved stock bills' lines (StockInOutMode 1, 4 in;
-- 2, 5 out, as the page counts them), the closing at its average cost, and the next period's opening.
-- dbo.IM_v_StockBook is the book with its codes (the page's opening and the year's earlier in/out); the page's lines
-- are select type 42000, dbo.ST_v_StockTradeCollectionDetail (the approved bills' lines with their fiscal period and
-- class); dbo.IM_v_BalStockInit the opening balances the item list also reads (the book's); the item tree select type
-- 30803 (the items, each a leaf). The schema has no virtual warehouses: their types are 0. The page's item list reads
-- the items' codes from dbo.MMItemBase and its lines their specification (widened in place with NCode, ItemModel).
create table dbo.IMStockBook (
	FiscalYear		t_ID not null,
	FiscalPeriod		t_ID not null,
	WarehouseNCodeID	t_BigID null,
	LocationNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	ItemBatch		t_nDesc null,
	StartPureQty		t_Qty not null default 0,
	StartSndPureQty		t_Qty not null default 0,
	StartCostPrice		t_Price not null default 0,
	StartTotalAmount	t_Amount not null default 0,
	InPureQty		t_Qty not null default 0,
	InSndPureQty		t_Qty not null default 0,
	InCostPrice		t_Price not null default 0,
	InTotalAmount		t_Amount not null default 0,
	OutPureQty		t_Qty not null default 0,
	OutSndPureQty		t_Qty not null default 0,
	OutCostPrice		t_Price not null default 0,
	OutTotalAmount		t_Amount not null default 0,
	EndCostPrice		t_Price not null default 0
)
go
create view dbo.IM_v_StockBook as
select b.FiscalYear, b.FiscalPeriod, b.WarehouseNCodeID, w.NCode as WarehouseNCode, 0 as WarehouseType, b.LocationNCodeID, l.NCode as LocationNCode,
	b.ItemNCodeID, i.NCode as ItemNCode, b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3, b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch,
	b.StartPureQty, b.StartSndPureQty, b.StartCostPrice, b.StartTotalAmount, b.InPureQty, b.InSndPureQty, b.InCostPrice, b.InTotalAmount,
	b.OutPureQty, b.OutSndPureQty, b.OutCostPrice, b.OutTotalAmount, b.EndCostPrice
from dbo.IMStockBook b inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID
	left join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID left join dbo.BDNCode l on l.NCodeItemID = b.LocationNCodeID
go
create view dbo.IM_v_BalStockInit as
select b.ItemNCode, i.NCodeName as ItemNCodeName, b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3, b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch,
	b.WarehouseNCode, b.LocationNCode, i.ItemType
from dbo.IM_v_StockBook b inner join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
where b.StartPureQty <> 0 or b.StartTotalAmount <> 0
go
create view dbo.ST_v_StockTradeCollectionDetail as
select d.StockBillDetailID, d.StockBillNo, h.StockBillName as BillCoding, h.BillDate, y.FiscalYear, p.FiscalPeriod, p.DateFrom, p.DateTo,
	h.BDBillClassID, t.BDBillClassName, t.StockInOutMode, h.IsRedBill, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, i.ItemModel,
	d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.ItemBatch, d.PureQty, d.SndPureQty, d.CostPrice,
	d.TotalAmount, u.UOM as SndUOM, w.NCode as WarehouseNCode, l.NCode as LocationNCode, 0 as StockWarehouseType, h.StockBillType
from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
	left join dbo.MMUOM u on u.UOMID = d.SndUOMID
	inner join dbo.BDBillClass t on t.BDBillClassID = h.BDBillClassID
	inner join dbo.FDFiscalPeriod p on h.BillDate >= p.DateFrom and h.BillDate < p.LessThanDate
	inner join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
	inner join dbo.BDNCode c on c.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.BDNCode w on w.NCodeItemID = d.WarehouseNCodeID left join dbo.BDNCode l on l.NCodeItemID = d.LocationNCodeID
where h.ApproveStatus = 2 and h.IsCanceled = 0
go
create view dbo.IMStockBookItemTree as
select c.NCodeItemID, c.NCode, c.NCodeName as fTVItemName, c.NCodeItemID as fTVItemID, 1 as fTVNCodeIsLeaf, 0 as fTVParentItemID, i.ItemType
from dbo.BDNCode c inner join dbo.MMItemBase i on i.NCodeItemID = c.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 42000, 'ST_v_StockTradeCollectionDetail', 'StockBillDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30803, 'IMStockBookItemTree', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 420, N'库存台账', 'StockBillDetailID', 'StockBillDetailID', 42000, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 1, 'FiscalYear', '', N'会计年', 't_ID', 1, 1, 0, 4, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 2, 'FiscalPeriod', '', N'会计期间', 't_ID', 1, 1, 0, 2, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 3, 'FiscalYearTo', '', N'至会计年', 't_ID', 1, 1, 0, 4, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 4, 'FiscalPeriodTo', '', N'至会计期间', 't_ID', 1, 1, 0, 2, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 5, 'IMBookDivideAttribute', '', N'分属性', 't_Bool', '0', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 420, 6, 'DisplayItemAttrib', '', N'显示属性', 't_Bool', '0', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 420, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'FiscalPeriod' as FieldName, N'期间' as FieldCaption, 't_ID' as DataType union all
	select 2, 'BillDate', N'日期', 't_DTSmall' union all
	select 3, 'TransactionType', N'摘要', 't_nDesc' union all
	select 4, 'InPureQty', N'收入数量', 't_Qty' union all
	select 5, 'InTotalAmount', N'收入金额', 't_Amount' union all
	select 6, 'OutPureQty', N'发出数量', 't_Qty' union all
	select 7, 'OutTotalAmount', N'发出金额', 't_Amount' union all
	select 8, 'BalPureQty', N'结存数量', 't_Qty' union all
	select 9, 'BalCostPrice', N'结存单价', 't_Price' union all
	select 10, 'BalTotalAmount', N'结存金额', 't_Amount' ) f
go
-- The items' attribute fields' configuration (select type 5900, as 063's CommonHelper.ReadItemAttribConfig reads it):
-- the six attributes ItemAttrib1-6, none in use.
create table dbo.ERP_ItemDBType (
	ItemAttribFieldName	t_Desc not null,
	ItemAttribDspName	t_nDesc null,
	ItemAttribCaption	t_nDesc null,
	ItemAttribInUse		t_Bool null,
	ItemAttribDBType	t_ID null,
	ItemAttribNumScale	t_Status null,
	NCodeClassID		t_ID null,
	NCodeClassName		t_nDesc null,
	BizObjID		t_ID null,
	NCodeRefMember		t_Status null,
	NCodeRefEditable	t_Bool null,
	ItemAttribControlType	t_ID null,
	ItemAttribIsNCode	t_Bool null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 5900, 'ERP_ItemDBType', 'ItemAttribFieldName' )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib1', 0 )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib2', 0 )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib3', 0 )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib4', 0 )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib5', 0 )
insert dbo.ERP_ItemDBType ( ItemAttribFieldName, ItemAttribInUse ) values ( 'ItemAttrib6', 0 )
go
-- SM 068 (tests/Client/SMOrderStagesReceiptsAndStockOutsTests.cs): pages 30004, 30006, 30007 (order lists per stage), 30025 (advance
-- receipt), 30044 (refund), 30018 (material list), 30039 / 30037 (stock-out records and bill), 30040 (whole-order
-- stock-outs) and 30046 (colours' prices), each as the program opens it.
-- The order lists per stage as SM's tab (SMTab) opens them:
-- the reservation orders (page 30004, SMInvoiceHeader4Subscription_q, "30004?_BizObjID=10005"), the orders to stock in
-- (30006, SMInvoiceHeader4InStock_q, object 10007) and the orders to collect payment for (30007,
-- SMInvoiceHeader4Gathering_q, object 10008). Each page adds its stage's filter (QueryFilterString.Filter4...) to the
-- query of its object's select type (10005 / 10007 / 10008): the order headers with their customer's name and their
-- lines' totals (the quantity, planned when every line is, the least stock-in status) and the share received, which
-- the collection list shows as its progress column (GathingStatusProcess, a share of 1); the order's PreferenceBill and
-- the other receipt's number (none: the lists hold orders only), which the collection list's double-click reads.
create view dbo.SMInvoiceHeader4List as
select h.InvoiceNo, h.InvoiceName, h.BillDate, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, h.Description, h.BDBillClassID,
	h.BillVersionDone, h.ApproveStatus, h.IsClosed, h.IsCompleted, h.IsCanceled, h.IsAllowProduce, h.ProduceMode, h.IsAllowOutStock,
	h.GatheringStatus, h.OriginalInvoiceAmount, h.OriginalReceivedAmount, h.OriginalGenReceivedAmount, h.CustomerRequireDate,
	h.PreferenceBill, cast(null as bigint) as OtherReceiveNo,
	(select sum(d.InvoiceQty) from dbo.SMInvoiceDetail d where d.InvoiceNo = h.InvoiceNo) as InvoiceQty,
	(select min(case when d.IsPlanned = 1 then 1 else 0 end) from dbo.SMInvoiceDetail d where d.InvoiceNo = h.InvoiceNo) as IsPlanned,
	(select min(isnull(d.InStockStatus, 0)) from dbo.SMInvoiceDetail d where d.InvoiceNo = h.InvoiceNo) as InStockStatus,
	case when isnull(h.OriginalInvoiceAmount, 0) = 0 then 0 else isnull(h.OriginalReceivedAmount, 0) / h.OriginalInvoiceAmount end as GathingStatusProcess
from dbo.SMInvoiceHeader h left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10005, 'SMInvoiceHeader4List', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10007, 'SMInvoiceHeader4List', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10008, 'SMInvoiceHeader4List', 'InvoiceNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10005, N'订单收订', 'InvoiceNo', 'InvoiceNo', 10005, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10007, N'订单入库', 'InvoiceNo', 'InvoiceNo', 10007, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10008, N'订单收款', 'InvoiceNo', 'InvoiceNo', 10008, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select o.BizObjID, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 1, 1, 1, 20, 2, 1 from dbo.ERP_BizObj o where o.BizObjID in ( 10005, 10007, 10008 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 100, 0, 0, 1, 1, 1, 1, 25 from dbo.ERP_BizObj o where o.BizObjID in ( 10005, 10007, 10008 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, 2, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 from dbo.ERP_BizObj o where o.BizObjID in ( 10005, 10007, 10008 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, 3, 'CustomerNCodeName', 'CustomerNCodeName', N'客户名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 from dbo.ERP_BizObj o where o.BizObjID in ( 10005, 10007, 10008 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10008, 4, 'GathingStatusProcess', 'GathingStatusProcess', N'收款进度', 't_Float', 100, 1, 1, 1, 1, 1, 1, 25 )
-- the buttons the pages' adapters take from the configuration: the reservation list's second allow-produce (hidden
-- after each query), the collection list's allow / disallow stock-out (shown under receipt setting 2)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10005, 1, 'AllowProduce2', N'允许生产(二审)', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10008, 1, 'btnAllowOutStock', N'允许出库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10008, 2, 'btnUnAllowOutStock', N'禁止出库', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- An advance receipt (page 30025, SMInvoiceAdvanceReceive_d over object 10104) opened by its number
-- as the receipt list opens a receipt of type 2 ("_BizObjID=10104&_PKeyValue=..&_PageStatus=_Edit&IsIngoreModify=0"):
-- read by select type 10104 from RP's receipt headers (dbo.RPReceiveHeader, widened in place to the columns 050's
-- DALSMReceiveAmount writes), saved from its save button by SM's 1001003 (BLLSMReceiveAmount.Update: the receipt's
-- lines checked for orders being changed (dbo.RPReceiveDetail), the shop-right switch read by SB's 1010900
-- (dbo.SBApplicationShopRight; no row: no total check), the header updated and the customer's credit moved by the
-- amount's change (BDCustomer.CreditApproveAmount)). A new one, as the reservation list's advance button opens it
-- ("_PageStatus=_Add"), is saved by 1001001 (BLLSMReceiveAmount.Insert, receipt type 2: its number from BD's bill coding
-- of bill class 8, the header inserted and the customer's credit lowered by its amount).
create table dbo.RPReceiveDetail (
	ReceiveDetailID		t_BigID identity(1, 1) primary key,
	ReceiveNo		t_BigID null,
	InvoiceNo		t_Code null,
	ReceiveType		t_Status null,
	ReceiveDetailType	t_Status null,
	OriginalRealReceiveAmount	t_Amount null,
	OtherReceiveNo		t_BigID null,
	OriginalDetailReceivedAmount	t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null
)
create table dbo.SBApplicationShopRight (
	ApplicationShopName	t_Desc null,
	IsRightForAppShop	t_Bool null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10104, 'RPReceiveHeader', 'ReceiveNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10104, N'预收款', 'ReceiveNo', 'ReceiveNo', 10104, 10104, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 1, 'ReceiveNo', N'收款单号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 2, 'ReceiveName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 3, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 5, 'AccountNCodeID', N'收款账户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 6, 'OriginalReceiveAmount', N'预收金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10104, 7, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 3, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10104, 0, N'预收款' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10104, 1, 'EditSubmit', N'保存', 'RF&SP-1001003&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10104, 2, 'AddSubmit', N'保存', 'RF&SP-1001001&EV', 1, 1, 1, 1, 0, 0 )
go
-- A refund (page 30044, SMInvoiceRefund_b over object 10252) opened by its number as the receipt
-- list opens a receipt of type 9: its header read by select type 10104 (the receipt headers, above), its lines (child
-- object 10253, select type 10253: dbo.RPReceiveDetail with the orders' names) listed on the bill.
create view dbo.RPReceiveDetail4Refund as
select d.ReceiveDetailID, d.ReceiveNo, d.InvoiceNo, h.InvoiceName, d.OtherReceiveNo, d.ReceiveType as ReceiveDetailType,
	d.OriginalRealReceiveAmount, d.OriginalRealReceiveAmount as OriginalDetailReceivedAmount
from dbo.RPReceiveDetail d left join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10253, 'RPReceiveDetail4Refund', 'ReceiveDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10252, N'退款单', 'ReceiveNo', 'ReceiveNo', 10104, 10104, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10253, N'退款单明细', 'ReceiveDetailID', 'ReceiveDetailID', 10253, 'OriginalRealReceiveAmount', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10252, 10253 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10252, 1, 'ReceiveName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10252, 2, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10252, 3, 'OriginalReceiveAmount', N'退款金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10252, 4, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 1, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10252, 0, N'退款单' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10253, 1, 'ReceiveNo', 'ReceiveNo', N'收款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10253, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10253, 2, 'OriginalRealReceiveAmount', 'OriginalRealReceiveAmount', N'退款金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
go
-- The material list of the chosen orders (page 30018, SMInvoiceMeterialListFast_q over object 10039,
-- as the order lists' material button opens it: "_BizObjID=10039" with the lines' BOMHeaderIDStr / InvoiceDetailIDStr and
-- the Action btnMaterialList, profiles only: BOMDoorFormulaType 0): select type 10039 lists the materials the
-- configurator's calculation keeps for each order line's BOM (MM's MMBOMDoorDetailCustomer, widened in place by its door
-- structure, BOMDoorStructID, as 050's DALSMInvoiceDetailEX reads it) with the line's order; the result reads the
-- structures it names from select type 30300 (BD's code items: the door structures are class 1025) into its tree.
create view dbo.SMInvoiceMeterialList as
select c.BOMCustomerAutoID, c.BOMHeaderID, d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, c.BOMDoorFormulaType, c.BOMDoorStructID,
	i.NCode as ItemCode, i.NCodeName as ItemName, c.ChildItemQty, c.UOM
from dbo.MMBOMDoorDetailCustomer c inner join dbo.SMInvoiceDetail d on d.BOMHeaderID = c.BOMHeaderID
	left join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDNCode i on i.NCodeItemID = c.ChildItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10039, 'SMInvoiceMeterialList', 'BOMCustomerAutoID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30300, 'BDNCode', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10039, N'订单材料清单', 'BOMCustomerAutoID', 'BOMCustomerAutoID', 10039, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10039, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10039, 2, 'ItemName', 'ItemName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10039, 3, 'ChildItemQty', 'ChildItemQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10039, 4, 'BOMDoorStructID', 'BOMDoorStructID', N'门结构', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
go
-- The stock-out records (page 30039, SMInvoiceHeader4OutStockRecord_q over object 10226, as the
-- stock-out page opens it: "_BizObjID=10226"): select type 10226 lists the stock-out bills' lines (SM's out-stock header
-- and lines as 050's DALSMInvoiceOutStockHeader / DALSMInvoiceOutStockDetail write them, bill class 222) with their
-- orders and items; the records' result opens a record's bill itself (below), so the object shows no edit column.
create table dbo.SMInvoiceOutStockHeader (
	OutStockHeaderNo	t_BigID identity(1, 1) primary key,
	BDBillClassID		t_ID null,
	BillDate		t_DTSmall null,
	BillCoding		t_nDesc null,
	Description		t_nDesc null,
	CreatedBy		t_nUser null,
	CreateTime		t_DT null,
	BillVersionDone		t_Status not null default 0,
	ApproveStatus		t_Status not null default 0,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	PrintForbid		t_Bool not null default 0,
	IsRedBill		t_Status not null default 0
)
create table dbo.SMInvoiceOutStockDetail (
	OutStockDetailID	t_BigID identity(1, 1) primary key,
	OutStockHeaderNo	t_BigID not null,
	InvoiceDetailID		t_BigID null,
	InvoiceNo		t_Code null,
	ItemNCodeID		t_BigID null,
	UOMID			t_ID null,
	SndUOMID		t_ID null,
	Description		t_nDesc null,
	OutStcokFrame		t_ID null,
	OutStcokFan		t_ID null,
	OutStcokGlass		t_ID null,
	OutStcokWaist		t_ID null,
	OutStcokBoard		t_ID null,
	OutStcokFitting		t_ID null,
	OutStcokOther		t_ID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	OtherTransportDescription	t_nLongDesc null
)
go
create view dbo.SMInvoiceOutStockRecord as
select d.OutStockDetailID, d.OutStockHeaderNo, o.BillCoding, o.BillDate, o.ApproveStatus, d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName,
	h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, d.ItemNCodeID, i.NCodeName as ItemNCodeName, d.OutStcokFrame, d.Description,
	d.OtherTransportDescription
from dbo.SMInvoiceOutStockDetail d inner join dbo.SMInvoiceOutStockHeader o on o.OutStockHeaderNo = d.OutStockHeaderNo
	left join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10226, 'SMInvoiceOutStockRecord', 'OutStockDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, HideEditImageColumn, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10226, N'出库记录', 'OutStockDetailID', 'OutStockDetailID', 10226, 1, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10226, 1, 'BillCoding', 'BillCoding', N'出库单号', 't_nDesc', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10226, 1, 'OutStockHeaderNo', 'OutStockHeaderNo', N'出库单ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10226, 2, 'BillCoding', 'BillCoding', N'出库单号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10226, 3, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10226, 4, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10226, 5, 'OutStcokFrame', 'OutStcokFrame', N'出库框数', 't_ID', 60, 1, 1, 1, 1, 1, 1, 25 )
go
-- The stock-out bill (page 30037, SMInvoiceDetail4OutStock_b over object 10222) opened by a
-- double-click on the stock-out records as their result opens it ("_BizObjID=10222&_PKeyValue=..&_PageStatus=_Edit"):
-- its header read by select type 10222 (dbo.SMInvoiceOutStockHeader), its lines by child object 10223 (select type
-- 10226, the stock-out lines above), and each line's serial numbers (SM's SMInvoiceOutStockDetailSN as 050's
-- DALSMInvoiceOutStockDetailSN writes it, over SN's labels dbo.IMSN) read by the lines' result; its toolbar's
-- btnSave4Submit (C1, the bill's custom action) saves each line's OtherTransportDescription through 1022303.
-- SN's labels (051's DALInvoiceSN: one row a label of an order line, its kind SNCodeType, print, in-stock and
-- out-stock state) and the order lines' label counts a kind (planned Default*, made Fact*, in stock InStocked*; the
-- other kind's in-stock column spelt InStockedOhterSNQty, as SN's and SM's DAL write it).
create table dbo.IMSN (
	SNID			t_BigID identity(1, 1) primary key,
	InvoiceDetailID		t_BigID null,
	ItemNCodeID		t_BigID null,
	BOMHeaderID		t_BigID null,
	SNCode			t_nDesc null,
	SNName			t_nDesc null,
	SNCodeType		t_Status null,
	BelongToSNID		t_BigID null,
	SNDescription		t_nLongDesc null,
	SNMoreDescription	t_Formula null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib4		t_nDesc null,
	OriginalQty		t_Qty null,
	SndOriginalQty		t_Qty null,
	AllPieceCount		t_ID null,
	CurrentPieceIndex	t_ID null,
	DoorFrameCount		t_ID null,
	DoorFanCount		t_ID null,
	DoorGlass		t_ID null,
	DoorBoard		t_ID null,
	DoorWaist		t_ID null,
	DoorFitting		t_ID null,
	EmployeeNCodeID		t_BigID null,
	SNStatus		t_Status null,
	SNOuStockStatus		t_Status null,
	ItemLocationID		t_BigID null,
	CLableID		t_BigID null,
	PrintCount		t_ID null,
	PrintBy			t_nUser null,
	PrintTime		datetime null,
	InStockType		t_Status null,
	IsAutoInStock		t_Bool null,
	InStockBy		t_nUser null,
	InStockTime		datetime null,
	OutStockPlanBy		t_nUser null,
	OutStockPlanTime	datetime null,
	OutStockDriverID	t_BigID null,
	OutStockBy		t_nUser null,
	OutStockTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null
)
create table dbo.SMInvoiceDetailSN (
	InvoiceDetailID		t_BigID primary key,
	InvoiceNo		t_BigID null,
	DefaultFramSNQty	t_ID null,
	DefaultFanSNQty		t_ID null,
	DefaultGlassSNQty	t_ID null,
	DefaultBoardSNQty	t_ID null,
	DefaultWaistSNQty	t_ID null,
	DefaultFittingSNQty	t_ID null,
	DefaultOtherSNQty	t_ID null,
	FactFramSNQty		t_ID null,
	FactFanSNQty		t_ID null,
	FactGlassSNQty		t_ID null,
	FactBoardSNQty		t_ID null,
	FactWaistSNQty		t_ID null,
	FactFittingSNQty	t_ID null,
	FactOtherSNQty		t_ID null,
	InStockedFramSNQty	t_ID null,
	InStockedFanSNQty	t_ID null,
	InStockedGlassSNQty	t_ID null,
	InStockedBoardSNQty	t_ID null,
	InStockedWaistSNQty	t_ID null,
	InStockedFittingSNQty	t_ID null,
	InStockedOhterSNQty	t_ID null,
	InStockDescription	t_nDesc null
)
create table dbo.SMInvoiceOutStockDetailSN (
	OutStockDetailID	t_BigID not null,
	SNID			t_BigID not null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10222, 'SMInvoiceOutStockHeader', 'OutStockHeaderNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10222, N'出库单', 'OutStockHeaderNo', 'OutStockHeaderNo', 10222, 10222, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10223, N'出库单明细', 'OutStockDetailID', 'OutStockDetailID', 10226, 'InvoiceNo', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10222, 10223 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10222, 1, 'BillCoding', N'出库单号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10222, 2, 'BillDate', N'出库日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10222, 3, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10222, 0, N'出库单' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10223, 1, 'OutStockHeaderNo', 'OutStockHeaderNo', N'出库单ID', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10223, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10223, 2, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10223, 3, 'OutStcokFrame', 'OutStcokFrame', N'出库框数', 't_ID', 60, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10223, 4, 'OutStockDetailID', 'OutStockDetailID', N'出库明细ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10223, 5, 'OtherTransportDescription', 'OtherTransportDescription', N'其它运输说明', 't_nLongDesc', 150, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10222, 1, 'btnSave4Submit', N'提交保存', 'C1', 1, 1, 0, 0, 1, 1 )
go
-- The whole-order stock-outs (page 30040, SMInvoiceHeader4OutStockEntirety_q over object 10043, as
-- the stock-out page opens it: "_BizObjID=10043"): select type 10043 lists the order lines with their orders and items,
-- the page keeping the lines with a stock-out done (QueryFilterString.Filter4OutStockFinishBill).
create view dbo.SMInvoiceDetail4OutStockEntirety as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, d.ItemNCodeID,
	i.NCodeName as ItemNCodeName, d.InvoiceQty, d.OutStockFactQty, d.OutStockedQty, d.OutStockStatus, d.IsClosed
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10043, 'SMInvoiceDetail4OutStockEntirety', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, HideEditImageColumn, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10043, N'整单出库', 'InvoiceDetailID', 'InvoiceDetailID', 10043, 1, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10043, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10043, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10043, 2, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10043, 3, 'OutStockFactQty', 'OutStockFactQty', N'已出库数', 't_Qty', 60, 1, 1, 1, 1, 1, 1, 25 )
go
-- The colours' prices (page 30046, MMItemBaseColorPrice_q over object 10255, as the material
-- configuration opens it: "30046?_BizObjID=10255"): select type 10255 lists the colours (BD's code items of class 1008)
-- with their price (MM's dbo.MMItemBaseColorPrice as 045's DALMMItemBaseColorPrice writes it; 0 for a colour with no
-- price yet); a price edited in the grid is saved by the page's save button through the object's multi-input code
-- 1025500 (BLLMMItemBaseColorPrice.Update: a colour with no price row gets one).
create table dbo.MMItemBaseColorPrice (
	ColorPriceID		t_BigID identity(1, 1) primary key,
	NCodeItemID		t_BigID null,
	ColorPrice		t_Price null,
	ChangeBy		t_nUser null,
	ChangeTime		t_DTSmall null
)
go
create view dbo.MMItemBaseColorPriceQuery as
select c.NCodeItemID, c.NCode, c.NCodeName, isnull(p.ColorPriceID, 0) as ColorPriceID, p.ColorPrice
from dbo.BDNCode c left join dbo.MMItemBaseColorPrice p on p.NCodeItemID = c.NCodeItemID
where c.NCodeClassID = 1008
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10255, 'MMItemBaseColorPriceQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10255, N'颜色价格', 'NCodeItemID', 'NCodeItemID', 10255, 1025500, 1025500, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10255, 1, 'NCodeName', 'NCodeName', N'颜色', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10255, 2, 'ColorPrice', 'ColorPrice', N'颜色价格', 't_Price', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10255, 3, 'ColorPriceID', 'ColorPriceID', N'价格ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10255, 1, 'btnSave', N'保存', 'SMI&RG', 1, 1, 1, 1, 1, 1 )
go
-- SM 068, the price-adjust project manager (page 30049, ZalveZa.SM.AdjustPriceProject.AdjustPriceProjectManager):
-- its schemes (dbo.MMAdjustPriceProject as 045's DALMMAdjustPriceProject writes it) are read by select type 1105800,
-- the same code under which the scheme editor's add (1105800), rename (1105801), delete (1105802), sample values
-- (1105803) and copy (1105804) go to 023's BLLMMAdjustPriceProject.
create table dbo.MMAdjustPriceProject (
	ProjectID			t_BigID identity(1, 1) primary key,
	ProjectName			t_nDesc null,
	PriceFormula			t_Formula null,
	PriceFormulaValue		t_Qty null,
	ProductName			t_nDesc null,
	PriceAreaQty			t_Qty null,
	DoorFanQty			t_Qty null,
	IsForbidEditPrice		t_Bool null,
	CustomerName			t_nDesc null,
	IsShowZeroAdjustPriceItem	t_Bool null,
	CustomerRegionNCodeName		t_nDesc null,
	ProductClassification		t_nDesc null,
	CreditLevelNCodeID		t_BigID null,
	MeterialDiscountFormula		t_Formula null,
	MeterialDiscountFormulaValue	t_Qty null,
	DiscountFormula			t_Formula null,
	DiscountFormulaValue		t_Qty null,
	CreateBy			t_nUser null,
	CreateTime			datetime null,
	ChangedBy			t_nUser null,
	ChangeTime			datetime null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1105800, 'MMAdjustPriceProject', 'ProjectID' )
go
-- AM (056) and PM (064), more pages against the host (AMPMPurchaseOrderRefAndReceiveSummaryTests). AM's salesmen's monthly sales (page 32009,
-- MarkUserSalesAmountStatistics_q, business object 20001): SP code 2000100 (BLLAMSMInvoiceHeaderAnalyse's MarkUserMonth
-- over 042's DAL) sums the orders' amounts (SM's dbo.SMInvoiceHeader, by bill date with a receipt: StatisticsBy 1) a
-- salesman (BD's dbo.BDEmployee) a month column (OriginalInvoiceAmount_yyyyMM, which the page's ColumnLayoutGrid adds
-- from the criteria's dates, OriginalInvoiceAmount moving last as the total). The result columns that the pages copy into
-- their added month columns carry no MappingName, so each copy is bound by its own field name.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20001, N'业务员销售额统计', 'MarkUserNCodeID', 'MarkUserNCodeID', 2000100, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20001, 1, 'StatisticsBy', N'统计依据', 't_Status', '1', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20001, 2, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20001, 3, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20001, 1, 'DepartmentNCodeName', 'DepartmentNCodeName', N'部门', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20001, 2, 'MarkUserNCodeName', 'MarkUserNCodeName', N'业务员', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20001, 3, 'OriginalInvoiceAmount', N'销售额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM's items in and out (page 32015, ItemInOutMonthStatistics_q, business object 20047): SP code 2004700
-- (BLLAMSMInvoiceHeaderAnalyse's ItemInOutMonth) reads the order lines (SM's dbo.SMInvoiceDetail, their in-stock and
-- planned out-stock times, widened in place) four times: in stock in the date range (In), planned out in it (Out), and
-- the balance before it (Begin: in stock before less planned out before); End = Begin + In - Out. The criteria open on
-- today, grouped by item, with the quantities (check boxes, EditorType 5).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20047, N'产品进出统计', 'ItemNCodeID', 'ItemNCodeID', 2004700, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20047, 1, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20047, 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20047, 3, 'GroupByItem', N'按产品', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20047, 4, 'ShowItemQty', N'数量', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20047, 1, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20047, 2, 'Begin_InvoiceQty', 'Begin_InvoiceQty', N'期初数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20047, 3, 'In_InvoiceQty', 'In_InvoiceQty', N'入库数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20047, 4, 'Out_InvoiceQty', 'Out_InvoiceQty', N'出库数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20047, 5, 'End_InvoiceQty', 'End_InvoiceQty', N'期末数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM's customers' monthly amounts by region (page 32011, CustomRegionAreaAndAmount4Month_q, business object 20018): SP
-- code 2001800 (BLLAMSMInvoiceHeaderAnalyse's CustomerMonthRegion) sums the order lines (by bill date) a customer (BD's
-- dbo.BDCustomer, its full name NCodeNameFull widened in place) a month column, with a subtotal row a region (小计); the
-- criteria's Field4StatisticsSum 1 sums the amounts (TotalAmountReal), 0 the areas (DoorComputePriceQty), and the page's
-- result grid adds the month columns from the criteria's dates.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20018, N'客户区域月度统计', 'CustomerNCodeID', 'CustomerNCodeID', 2001800, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20018, 1, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20018, 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20018, 3, 'Field4StatisticsSum', N'统计字段', 't_Status', '1', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20018, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20018, 2, 'DoorComputePriceQty', N'面积', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20018, 3, 'TotalAmountReal', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM's item properties by colour (page 32016, ItemPropertyColorHor_q, business object 20049): SP code 2004900
-- (BLLAMSMInvoiceHeaderAnalyse's ItemProperyColor) reads this period's order lines a property (MMItemBase) and colour
-- (the BOM parameter value column MMBOMDoorParm names by ParmCodeContent 3, else DoorParm_C_3), counting the sashes
-- (the columns named by ParmCodeContent 80 and 81) times the lines' quantities: one row a property, a Color_ column a
-- colour, the amounts and quantities summed. Its criteria are ItemStatistics_Criteria's, as 32014's.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20049, N'产品属性颜色统计', 'ItemPropertyNCodeID01', 'ItemPropertyNCodeID01', 2004900, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20049, 1, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20049, 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20049, 3, 'GroupByProperty', N'按产品属性', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20049, 4, 'ShowItemQty', N'数量', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20049, 5, 'ShowItemAmount', N'金额', 't_Bool', '1', 5, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20049, 1, 'ItemPropertyNCodeName', 'ItemPropertyNCodeName', N'产品属性', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20049, 2, 'InvoiceQty', 'InvoiceQty', N'扇数', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20049, 3, 'OriginalTotalAmount', 'OriginalTotalAmount', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- PM's purchase orders as source bills (page 39006, PurchaseOrderHeaderRef_q, business object 20056), as IM's receipt
-- bills' source prompt opens it (_SourceBillFilter: PurchaseBillType = 1, the material orders): the order lines of PM's
-- list (select type 1016810, PM's section), the filter applied; its select button (btnSelect, a custom action C1)
-- returns the chosen lines to the prompting bill (PromptReturn).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20056, N'采购订单来源', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016810, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20056, 1, 'PurchaseOrderCoding', 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20056, 2, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20056, 3, 'PurchaseQty', 'PurchaseQty', N'采购数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20056, 1, 'btnSelect', N'选择', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- AM's customers' receipts summary (page 32007, RPCustomerReceiveSummary_q, business object 10049): the customers'
-- ledger of SP code 1004800 (BLLRPCurrent.AccountForCustomer, as 32002's object 10048 reads it), which the page folds
-- into a row a customer: the opening balance (ledger rows of type 0), the period's receivable, advances and receipts
-- (type 99), the discounts (30) and the closing balance (100).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10049, N'客户收款汇总表', 'CustomerNCodeID', 'CustomerNCodeID', 1004800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10049, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10049, 2, 'BalInitShouldReceiveRemainder', 'BalInitShouldReceiveRemainder', N'期初应收', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10049, 3, 'ShouldReceiveAmount', 'ShouldReceiveAmount', N'本期应收', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10049, 4, 'ReceiveAmount', 'ReceiveAmount', N'本期收款', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10049, 5, 'TerminalShouldReceiveRemainder', 'TerminalShouldReceiveRemainder', N'期末应收', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM's items' monthly sales (page 32003, ItemSalesAmount4Month_q, business object 10051): select type 1005100, the
-- order lines of the orders not canceled with their items and bill months, which the criteria adapter aggregates as
-- 32001's does (the hidden view columns' Aggregate* settings it writes: grouped by item, quantities and amounts summed,
-- the bill months turned into columns); the page adds the totals row (合计, under the item name).
create view dbo.AMItemSalesAmount as
select d.InvoiceDetailID, d.ItemNCodeID, n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, h.BillDate,
	convert(varchar(7), h.BillDate, 120) as BillDateMonth, cast(d.InvoiceQty as decimal(18, 4)) as InvoiceQty,
	cast(d.OriginalTotalAmount as decimal(18, 2)) as OriginalTotalAmount
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo left join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID
where h.IsCanceled = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1005100, 'AMItemSalesAmount', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10051, N'产品月度销售统计表', 'ItemNCodeID', 'ItemNCodeID', 1005100, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 1, 'ItemMonthCollectionGist', N'汇总依据', 't_Status', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 2, 'StatisticsDateBy', N'统计日期依据', 't_Status', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 3, 'ItemNCodeID', N'产品ID', 't_BigID', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 4, 'ItemNCode', N'产品编码', 't_NumCode', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 5, 'ItemNCodeName', N'产品', 't_nDesc', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 6, 'BillDateMonth', N'月份', 't_Desc', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 7, 'InvoiceQty', N'数量', 't_Qty', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10051, 8, 'OriginalTotalAmount', N'金额', 't_Amount', 0, 0, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10051, 1, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10051, 2, 'InvoiceQty', 'InvoiceQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10051, 3, 'OriginalTotalAmount', 'OriginalTotalAmount', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- BD (058) (tests/Client/BDReportTemplateSaveAndCodeListsTests.cs): the report template page's save (1062), the item locations
-- (31029), the forbidden codes of a class (31007) and the delivery drivers (31033).
-- The report template page's save (1062, ReportTemplate_d over business object 379, opened to edit as in part
-- three). Its save button's code is in no file: bound under 37901, the object's update (BLLBDReportTemplateSave over
-- 043's DALBDReportTemplateData: DALBDReportTemplate.Update's statements without the lock and permission
-- procedures that are in no file), with the record the page's field adapter sends (TemplateDataUpdateFlag 0 while no
-- new file is chosen).
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 379, 1, 'EditSubmit', N'保存', 'RF&SP-37901&EV', 1, 1, 0, 0, 1, 1 )
go
-- The customers' history prices (page 31021, BDInvoiceHistoryPrice_q over business object 10062): select type 1006200,
-- one row a customer's item price as SM's order lines record it (dbo.SMInvoiceHistoryPrice, made in SM's section), with
-- the names and the item's property the page's customer and item trees filter by; 1006201 the parameter values that
-- tell a price apart, shown in a column a watched door parameter (select type 34900).
create view dbo.SMInvoiceHistoryPriceQuery as
select p.HistoryPriceID, p.CustomerNCodeID, c.NCodeName as CustomerNCodeName, p.ItemNCodeID, i.NCodeName as ItemNCodeName,
	m.ItemPropertyNCodeID01, p.BasePrice, p.HistoryPrice1, p.HistoryPrice2, p.HistoryPrice3, p.HistoryPrice4, p.HistoryPrice5
from dbo.SMInvoiceHistoryPrice p left join dbo.BDNCode c on c.NCodeItemID = p.CustomerNCodeID
	left join dbo.BDNCode i on i.NCodeItemID = p.ItemNCodeID
	left join dbo.MMItemBase m on m.NCodeItemID = p.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1006200, 'SMInvoiceHistoryPriceQuery', 'HistoryPriceID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1006201, 'SMInvoiceHistoryDivParmValue', 'HistoryPriceID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10062, N'历史价格', 'HistoryPriceID', 'HistoryPriceID', 1006200, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 2, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 3, 'BasePrice', 'BasePrice', N'基价', 't_Price', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 4, 'HistoryPrice1', 'HistoryPrice1', N'历史价格1', 't_Price', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 5, 'HistoryPrice2', 'HistoryPrice2', N'历史价格2', 't_Price', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10062, 6, 'HistoryPrice3', 'HistoryPrice3', N'历史价格3', 't_Price', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The system settings (page 31015, SBConfig over business object 10098, as CM's system settings page opens it): its
-- category tree is select type 1009800 (dbo.SBConfigCategory, made in SB's section, as ConfigCategoryName: the
-- categories the page's code names, 100 the system's, 200 the account set's, 2800 the stock's); the chosen category's
-- settings are the object's query by SB's 1009801 (BLLSBConfig.GetList: dbo.SBConfig under that category with the
-- values of dbo.SBConfigValue), a value edited saved at once by 1009800 (BLLSBConfig.Save).
create view dbo.SBConfigCategoryQuery as
select ConfigCategoryID, ConfigCategory as ConfigCategoryName, ConfigCategoryNeedSort
from dbo.SBConfigCategory
go
insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 100, N'系统设置' )
insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 200, N'账套设置' )
insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 2800, N'库存设置' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1009800, 'SBConfigCategoryQuery', 'ConfigCategoryID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate )
values ( 10098, N'系统设置', 'ConfigID', 'ConfigID', 1009801, 1, 1, 0, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10098, 1, 'ConfigCaption', 'ConfigCaption', N'设置项', 't_nDesc', 160, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10098, 2, 'ConfigValue', 'ConfigValue', N'设置值', 't_nDesc', 120, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10098, 3, 'Description', 'Description', N'说明', 't_nDesc', 200, 1, 1, 1, 1, 1, 1, 25 )
go
-- The item locations (page 31029, BDItemLocation_q over business object 10216, as SM's simple invoice list opens it:
-- "31029?_BizObjID=10216"): each location a code of class 2063 (BDNCode, its name and description) with its serial
-- code (dbo.BDItemLocation, as 043's DALBDItemLocation writes it), listed by select type 1021600 under the columns
-- the page reads (ItemLocationID, LocationSNCode, ItemLocationNCodeName, Description); its toolbar's btnDelete (C1)
-- deletes the selected locations by BLLBDItemLocation's 1021602 (the code and its location row).
create table dbo.BDItemLocation (
	ItemLocationID		t_BigID primary key,
	LocationSNCode		t_Code null
)
go
create view dbo.BDItemLocationQuery as
select l.ItemLocationID, l.LocationSNCode, c.NCodeName as ItemLocationNCodeName, c.Description
from dbo.BDItemLocation l inner join dbo.BDNCode c on c.NCodeItemID = l.ItemLocationID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1021600, 'BDItemLocationQuery', 'ItemLocationID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10216, N'库位', 'ItemLocationID', 'ItemLocationID', 1021600, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10216, 1, 'ItemLocationID', 'ItemLocationID', N'库位ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10216, 2, 'LocationSNCode', 'LocationSNCode', N'库位码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10216, 3, 'ItemLocationNCodeName', 'ItemLocationNCodeName', N'库位名称', 't_nDesc', 100, 1, 1, 0, 0, 0, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10216, 4, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10216, 1, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- The forbidden codes of a coding class (page 31007, NCodeForbidden_q over business object 375, as the coding tree
-- BDNCodePage_tv opens it: "_BizObjID=375&NCodeClassID=.."): the codes of BDNCode, filtered by the page to the class's
-- forbidden ones (NCodeForbidden = 1 and NCodeClassID), listed by select type 37500; the toolbar's btnSelectAll and
-- btnUnForbid (C1) check the rows and re-enable the checked codes by BLLBDNCode's 1001707 (UnForbidMulti). The
-- The customer list's btnUnForbid opens it with fTVParentItemID, the customers' class: a code's parent in the tree,
-- its class for a top-level code. The criterion ItemType is a column no file defines and is not given.
create view dbo.BDNCodeForbiddenQuery as
select NCodeItemID, NCodeClassID, NCode, NCodeName, NCodeForbidden, Description, isnull(ParentNCodeItemID, NCodeClassID) as fTVParentItemID
from dbo.BDNCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 37500, 'BDNCodeForbiddenQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 375, N'禁用编码', 'NCodeItemID', 'NCodeItemID', 37500, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 375, 1, 'NCodeItemID', 'NCodeItemID', N'编码ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 375, 2, 'NCode', 'NCode', N'编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 375, 3, 'NCodeName', 'NCodeName', N'名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 375, 1, 'btnSelectAll', N'全选', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 375, 2, 'btnUnForbid', N'反禁用', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- The delivery drivers (page 31033, BDOutStockDriver_q over business object 11068, as SM's simple invoice list opens
-- it: "31033?_BizObjID=11068"): each driver a code of class 2081 (BDNCode) with its serial code (dbo.BDOutStockDriver,
-- as 043's DALBDOutStockDriver writes it), listed by select type 1106800 under the columns the page reads; its
-- toolbar's btnDelete (C1) deletes the selected drivers by BLLBDOutStockDriver's 1106802.
create table dbo.BDOutStockDriver (
	OutStockDriverID	t_BigID primary key,
	OutStockDriverSNCode	t_Code null
)
go
create view dbo.BDOutStockDriverQuery as
select d.OutStockDriverID, d.OutStockDriverSNCode, c.NCodeName as OutStockDriverNCodeName, c.Description
from dbo.BDOutStockDriver d inner join dbo.BDNCode c on c.NCodeItemID = d.OutStockDriverID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1106800, 'BDOutStockDriverQuery', 'OutStockDriverID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11068, N'送货司机', 'OutStockDriverID', 'OutStockDriverID', 1106800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11068, 1, 'OutStockDriverID', 'OutStockDriverID', N'司机ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11068, 2, 'OutStockDriverSNCode', 'OutStockDriverSNCode', N'司机码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11068, 3, 'OutStockDriverNCodeName', 'OutStockDriverNCodeName', N'司机', 't_nDesc', 100, 1, 1, 0, 0, 0, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11068, 4, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11068, 1, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- CM's report templates (page 46003, CMReportTemplateFactory_b: its type dialog CMReportTypeEdit's
-- delete, BD's 1017702): a type goes with its reports and their printer settings (043's
-- DALBDPrinterConfig4ReportInfo's table, the columns its SQL writes).
create table dbo.BDPrinterConfig4ReportInfo (
	PrinterConfigID		t_BigID identity(1, 1) primary key,
	ReportInfoID		t_BigID null,
	PrinterName		t_nDesc null,
	MachineName		t_nDesc null,
	IsManualPaperType	t_Bool not null default 0,
	PaperType		t_nDesc null,
	IsManualPaperSize	t_Bool not null default 0,
	PaperSizeHeight		t_Float null,
	PaperSizeWidth		t_Float null,
	IsPaperTransverse	t_Bool not null default 0,
	IsPrintDuplex		t_Bool not null default 0,
	IsPrintDuplexVertical	t_Bool not null default 0,
	PaperSourceKind		t_ID null,
	PaperKind		t_ID null
)
go
-- SM 068, the receipts (pages 30015 SMInvoiceReceiveAmount_q, 30064 SMInvoiceReceiveAmountNew_q, 30009
-- SMInvoiceReceiveAmount_b), business object 10010 as every caller opens them ("30015?_BizObjID=10010"): the list
-- queries on opening, select type 10104 (RP's receipt headers, dbo.RPReceiveHeader, above), a row opened by its
-- ReceiveNo and ReceiveType (the result adapter's double click); the bill reads its header by the same select type into its fields.
-- The list's advance button (btnAdvanceGathering, C1: the advance receipt 30025) from the configuration.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10010, N'收款单', 'ReceiveNo', 'ReceiveNo', 10104, 10104, 1, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10010, 1, 'ReceiveName', 'ReceiveName', N'单据编号', 't_nDesc', 1, 1, 1, 50, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 1, 'ReceiveNo', 'ReceiveNo', N'收款单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 2, 'ReceiveType', 'ReceiveType', N'收款类型', 't_Status', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 3, 'ReceiveName', 'ReceiveName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 4, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 5, 'OriginalReceiveAmount', 'OriginalReceiveAmount', N'收款金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 6, 'Description', 'Description', N'备注', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 1, 'ReceiveNo', N'收款单号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 2, 'ReceiveName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 3, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 5, 'OriginalReceiveAmount', N'收款金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 6, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 1, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10010, 0, N'收款单' )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10010, 1, 'btnAdvanceGathering', N'预收款', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- SM (068), BOM-door formulas and glass calculation: the batch formula edit (page 30043, frmFormulaMultiEdit, opened
-- with its doors' BOMDoorHeaderIDList) ticks its doors in the product-type tree (select type 1002000: BD's product
-- categories, code class 1009) under their category (view 1001600, MM's items widened in place by ItemPropertyNCodeID01
-- and their door BOM's BOMDoorHeaderID), lists the doors' structures (30300) named by MM's formula lines
-- (dbo.MMBOMDoorDetail, the columns 045's DALMMBOMDoorDetail writes that the page reads) and queries the formula lines
-- (object 11046) and the doors' SN formulas (object 11091, dbo.MMBOMDoorSNFormula as 045's DALMMBOMDoorSNFormula writes
-- it). The glass calculation's settings (page 30041, GTCalculateSetting_q) read the grille-style tree by select type
-- 30100 (the code tree of BDNCodeTreeQuery's columns with its class's ShowType: BDNCodeClass widened in place) and the
-- styles' items by 1001600's ItemPropertyNCodeID02 (MMItemBase widened in place).
create table dbo.MMBOMDoorDetail (
	BomDetailID		t_BigID identity(1, 1) primary key,
	BOMDoorHeaderID		t_BigID null,
	BOMDoorStructID		t_BigID null,
	BOMDoorFormulaType	t_Status null,
	DetailIndex		t_ID null,
	ChildItemNCodeID	t_BigID null,
	ChildItemValueMode	t_Status null,
	ChildItemQty		t_Formula null,
	ItemAttrib1Formula	t_Formula null,
	ItemAttrib2Formula	t_Formula null,
	Description		t_nDesc null,
	ItemAttrib3Formula t_Formula null, ItemAttrib4Formula t_Formula null, ItemAttrib5Formula t_Formula null, ItemAttrib6Formula t_Formula null,
	ItemAttrib7Formula t_Formula null, ItemAttrib8Formula t_Formula null, ItemAttrib1Value t_Qty null, ItemAttrib2Value t_Qty null,
	ItemAttrib3Value t_Qty null, ItemAttrib4Value t_nDesc null, ItemAttrib5Value t_nDesc null, ItemAttrib6Value t_nDesc null,
	ItemAttrib7Value t_nDesc null, ItemAttrib8Value t_nDesc null, ChangedBy t_nUser null, ChangeTime t_DT null, UOM t_Desc null,
	DoorIncisionQty t_Qty null, MeterialSeriesNCodeID t_BigID null
)
create table dbo.MMBOMDoorSNFormula (
	BOMDoorHeaderID		t_BigID primary key,
	ItemNCodeID		t_BigID null,
	FramSNFormula		t_Formula null,
	FanSNFormula		t_Formula null,
	GlassSNFormula		t_Formula null,
	BoardSNFormula		t_Formula null,
	WaistSNFormula		t_Formula null,
	FittingSNFormula	t_Formula null,
	OtherSNFormula		t_Formula null,
	FramSNMulValue		t_ID null,
	FanSNMulValue		t_ID null,
	GlassSNMulValue		t_ID null,
	BoardSNMulValue		t_ID null,
	WaistSNMulValue		t_ID null,
	FittingSNMulValue	t_ID null,
	OtherSNMulValue		t_ID null,
	FramSNValue t_Qty null, FanSNValue t_Qty null, GlassSNValue t_Qty null, BoardSNValue t_Qty null, WaistSNValue t_Qty null,
	FittingSNValue t_Qty null, OtherSNValue t_Qty null, FramSNFormulaSP t_Formula null, FanSNFormulaSP t_Formula null,
	GlassSNFormulaSP t_Formula null, BoardSNFormulaSP t_Formula null, WaistSNFormulaSP t_Formula null, FittingSNFormulaSP t_Formula null,
	OtherSNFormulaSP t_Formula null
)
go
create view dbo.BDProductTypeTree as
select NCodeItemID, NCodeItemID as fTVItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID, NCodeName as fTVItemName,
	NCode as fTVItemText, NCodeClassID
from dbo.BDNCode where NCodeClassID = 1009
go
create view dbo.MMBOMDoorDetailQuery as
select d.BomDetailID, d.BOMDoorHeaderID, d.BOMDoorStructID, d.BOMDoorFormulaType, d.DetailIndex, d.ChildItemNCodeID,
	d.ChildItemValueMode, d.ChildItemQty, d.ItemAttrib1Formula, d.ItemAttrib2Formula, d.Description,
	s.NCodeName as BOMDoorStructNCodeName, i.NCode as ChildItemNCode, i.NCodeName as ChildItemNCodeName
from dbo.MMBOMDoorDetail d left join dbo.BDNCode s on s.NCodeItemID = d.BOMDoorStructID
	left join dbo.BDNCode i on i.NCodeItemID = d.ChildItemNCodeID
go
create view dbo.MMBOMDoorSNFormulaQuery as
select f.BOMDoorHeaderID, f.ItemNCodeID, c.NCodeName as ItemNCodeName, f.FramSNFormula, f.FanSNFormula, f.GlassSNFormula,
	f.BoardSNFormula, f.WaistSNFormula, f.FittingSNFormula, f.OtherSNFormula, f.FramSNMulValue, f.FanSNMulValue,
	f.GlassSNMulValue, f.BoardSNMulValue, f.WaistSNMulValue, f.FittingSNMulValue, f.OtherSNMulValue
from dbo.MMBOMDoorSNFormula f left join dbo.BDNCode c on c.NCodeItemID = f.ItemNCodeID
go
create view dbo.BDNCodeTreeShowQuery as
select n.NCodeItemID, n.NCodeItemID as fTVItemID, isnull(n.ParentNCodeItemID, 0) as fTVParentItemID, n.NCode as fTVItemText,
	n.NCodeName as fTVItemName, n.NCodeNameFull, n.Description, 31012 as BizObjID, n.NCodeClassID as fTVNCodeClassID,
	n.NCodeIsLeaf as fTVNCodeIsLeaf, n.NCodeForbidden, n.NCodeItemID as ShowSeq, isnull(k.ShowType, 0) as ShowType,
	0 as ClassIsUserDefine, n.NCodeLevel, 0 as RelateCount
from dbo.BDNCode n left join dbo.BDNCodeClass k on k.NCodeClassID = n.NCodeClassID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1002000, 'BDProductTypeTree', 'NCodeItemID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 11046, 'MMBOMDoorDetailQuery', 'BomDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 11091, 'MMBOMDoorSNFormulaQuery', 'BOMDoorHeaderID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30100, 'BDNCodeTreeShowQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11046, N'批量公式', 'BomDetailID', 'BomDetailID', 11046, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowAdd, DataGridAllowDelete, DataGridAllowUpdate, DataGridAllowEmpty )
values ( 11091, N'批量SN公式', 'BOMDoorHeaderID', 'BOMDoorHeaderID', 11091, 1011600, 1011600, 1, 1, 0, 0, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11046, 1, 'BOMDoorStructNCodeName', 'BOMDoorStructNCodeName', N'结构', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11046, 2, 'ChildItemNCodeName', 'ChildItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11046, 3, 'ChildItemQty', 'ChildItemQty', N'数量公式', 't_Formula', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11091, 1, 'ItemNCodeName', 'ItemNCodeName', N'门型', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11091, 2, 'FramSNFormula', 'FramSNFormula', N'框SN公式', 't_Formula', 100, 1, 1, 0, 0, 1, 1, 25 )
-- the page's save (btnSave) submits the edited SN formulas' rows (SMI) by MM's 1011600 (BLLMMBOMDoorSNFormula.Modify)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11091, 1, 'btnSave', N'保存', 'SMI', 0, 0, 0, 1, 0, 1 )
go
-- IM (061): the stock count list (page 38012, StockCheckHeader_q, business object 424 as the new stock manager's
-- stock-count-list button opens it, tests/Client/IMStockCountListAndNoPriceLinesTests.cs): the counts' headers (dbo.IMStockCheckHeader)
-- read by select type 42400 (made in IM's stock count section), one row a count; the object queries on opening.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 424, N'盘点清单', 'StockCheckNo', 'StockCheckNo', 42400, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 1, 'StockCheckNo', 'StockCheckNo', N'盘点单号', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 2, 'StockCheckName', 'StockCheckName', N'盘点单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 3, 'EndDate', 'EndDate', N'截止日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 4, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The stock-in lines without a unit price (page 38015, IMStockBillHeaderNoPrice_q, business object 10256 as the stock
-- value's btnNotPriceStockBill opens it with a date range): select type 1025600 reads the lines (dbo.IMStockBillDetail)
-- of the stock-in bills (their class's StockInOutMode 1, dbo.BDBillClass) not canceled whose CostPrice is empty or 0,
-- with their bill's number, name and date (the page filters BillDate) and the item's code; the object queries on opening.
create view dbo.IMStockBillNoPriceQuery as
select d.StockBillDetailID, h.StockBillNo, h.StockBillName, h.BDBillClassID, h.BillDate, h.ApproveStatus, d.ItemNCodeID, c.NCode as ItemNCode,
	c.NCodeName as ItemNCodeName, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.PureQty, d.SndPureQty,
	d.SndUOMRate, d.CostPrice, d.MateriaPrice, d.TotalAmount
from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
	inner join dbo.BDBillClass b on b.BDBillClassID = h.BDBillClassID left join dbo.BDNCode c on c.NCodeItemID = d.ItemNCodeID
where b.StockInOutMode = 1 and h.IsCanceled = 0 and isnull(d.CostPrice, 0) = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1025600, 'IMStockBillNoPriceQuery', 'StockBillDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10256, N'无单价的入库单', 'StockBillDetailID', 'StockBillDetailID', 1025600, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10256, 1, 'StockBillName', 'StockBillName', N'单据编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10256, 2, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10256, 3, 'ItemNCode', 'ItemNCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10256, 4, 'PureQty', 'PureQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10256, 5, 'CostPrice', 'CostPrice', N'单价', 't_Price', 100, 1, 1, 0, 0, 1, 1, 25 )
go
-- BD (058) (tests/Client/BDSysLogAndItemColorDoorNumTests.cs): the system log (31034) and the door numbers of item colours
-- (31036).
-- The system log (page 31034, SBSysLog_q over business object
-- 6004, as BD's page tests open it: "31034?_BizObjID=6004"): SB's log (dbo.SBSysLog) listed by SB's select type 2360;
-- its toolbar's btnClear (C1) clears the log up to the latest selected entry by 6004 (BLLSBSysLog.Clear).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 6004, N'系统日志', 'SysLogID', 'SysLogID', 2360, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 6004, 1, 'SysLogID', 'SysLogID', N'日志ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 6004, 2, 'LoginName', 'LoginName', N'用户', 't_nUser', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 6004, 3, 'LogDescription', 'LogDescription', N'内容', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 6004, 1, 'btnClear', N'清空', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- The door numbers of item colours (page 31036, MMItemColorDoorNum_q over business object 11122, as BD's material
-- configuration opens it editable: "31036?_BizObjID=11122&IsReadOnly=0"): dbo.MMItemColorDoorNum as MM's
-- DALMMItemColorDoorNum writes it, listed by select type 1112200 with its material series' name (a code row); a
-- quantity changed in the grid is saved by the toolbar's btnSave (SMI&RG) through MM's 1112201
-- (BLLMMItemColorDoorNum.Update), a new row by 1112200, a deleted one by 1112202.
create table dbo.MMItemColorDoorNum (
	MMItemColorDoorNumID	t_BigID identity(1, 1) primary key,
	MeterialSeriesNCodeID	t_BigID null,
	ItemAttrib4		t_nDesc null,
	DoorNumQty		t_Qty null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null
)
go
create view dbo.MMItemColorDoorNumQuery as
select d.MMItemColorDoorNumID, d.MeterialSeriesNCodeID, s.NCodeName as MeterialSeriesNCodeName, d.ItemAttrib4, d.DoorNumQty
from dbo.MMItemColorDoorNum d left join dbo.BDNCode s on s.NCodeItemID = d.MeterialSeriesNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1112200, 'MMItemColorDoorNumQuery', 'MMItemColorDoorNumID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, MISPType_Delete, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 11122, N'产品配色门幅', 'MMItemColorDoorNumID', 'MMItemColorDoorNumID', 1112200, 1112200, 1112201, 1112202, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11122, 1, 'MMItemColorDoorNumID', 'MMItemColorDoorNumID', N'ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11122, 2, 'MeterialSeriesNCodeID', 'MeterialSeriesNCodeID', N'系列ID', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11122, 3, 'MeterialSeriesNCodeName', 'MeterialSeriesNCodeName', N'材料系列', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11122, 4, 'ItemAttrib4', 'ItemAttrib4', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11122, 5, 'DoorNumQty', 'DoorNumQty', N'门数', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11122, 1, 'btnSave', N'保存', 'SMI&RG', 1, 1, 1, 1, 1, 1 )
go

-- SB (067) (tests/Client/SBMenuJobsTests.cs): the user group's own edit page (217, UserGroupDefine, as
-- the users' page's 新增用户组 opens it: business object 12 in _Add): the group's name, description and admin flag, its members
-- moved between the page's two lists (UserIDStr); the group's key is in the record the page's fields read (0 for a
-- new group: the page lists the group's members by it before saving); its save (the page's AddSubmit/EditSubmit buttons) runs SB's
-- 1005000 (BLLSBUserGroup.Insert, the members into dbo.SBUserRelation) and 1005001 (Update); read back by 1501.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 12, N'用户组', 'UserGroupID', 'UserGroupID', 1501, 1501, 1, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 12, 1, 'UserGroupID', N'用户组ID', 't_ID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1, '0' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 12, 2, 'UserGroup', N'用户组', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 12, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, DefaultValue )
values ( 12, 4, 'IsAdminGroup', N'管理员组', 't_Status', 0, 0, 1, 0, 0, 0, 1, 1, 1, '0' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 12, 0, N'用户组' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 12, 1, 'AddSubmit', N'保存', 'VF&RF&SP-1005000&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 12, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1005001&EV', 1, 1, 0, 0, 1, 1 )
-- The user's employee (page 216's 职员, the editor User_Field names with object 10011) chosen from its prompt: the
-- employees of class 9, their name shown.
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 10011, NCodeClassID = 9, PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID',
	TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName' where BizObjID = 10036 and FieldName = 'EmployeeNCodeID'
go
-- AM (056) and PM (064) (tests/Client/PMPurchaseOrderAndApplicationPagesTests.cs). AM's overdue orders summary (page 32008,
-- SMOverDateInvoiceSummary_q, business object 10050): select type 3200800, the lines of the orders not canceled whose
-- planned out-stock time has passed and that are not out of stock, with their items and quantities; the page's result
-- adds the totals row (合计, under the item name).
create view dbo.AMOverDateInvoiceSummary as
select d.InvoiceDetailID, h.InvoiceNo, h.BillCoding, h.BillDate, c.NCodeName as CustomerNCodeName, d.ItemNCodeID,
	n.NCodeName as ItemNCodeName, cast(d.InvoiceQty as decimal(18, 4)) as InvoiceQty, d.OutStockPlanTime
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID left join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
where h.IsCanceled = 0 and d.OutStockPlanTime < getdate() and isnull(d.OutStockStatus, 0) = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3200800, 'AMOverDateInvoiceSummary', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10050, N'超期订单统计表', 'InvoiceDetailID', 'InvoiceDetailID', 3200800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10050, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10050, 2, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10050, 3, 'InvoiceQty', 'InvoiceQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10050, 4, 'OutStockPlanTime', 'OutStockPlanTime', N'计划出库时间', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- PM's purchase applications (page 39009, PMApplicationHeader_q, business object 20101): select type 3900900, the
-- applications' lines with their headers (ApplicationType 1 materials, 2 glass, 3 fittings: the criteria's
-- ApplicationType shows the line columns of that kind), items and units (MM's dbo.MMUOM); a line's key is
-- ApplicationDetialID, as PM's application bill names it. No generic edit column: the result's own double-click opens
-- a line's application in 39010 (object 20102 for materials).
create table dbo.PMApplicationHeader (
	ApplicationNo		t_BigID identity(1, 1) primary key,
	BillCoding		t_Code null,
	ApplicationType		t_Status not null default 1,
	BillDate		t_DTSmall null,
	Description		t_nDesc null,
	ApproveStatus		t_Status not null default 0,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	CreatedBy		t_nUser null
)
create table dbo.PMApplicationDetail (
	ApplicationDetialID	t_BigID identity(1, 1) primary key,
	ApplicationNo		t_BigID not null,
	ItemNCodeID		t_BigID null,
	ApplyQty		t_Qty null,
	UOMID			t_ID null,
	SndApplyQty		t_Qty null,
	SndUOMID		t_ID null,
	SndUOMRate		t_Float null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	IsLineClosed		t_Bool not null default 0,
	LineClosedReason	t_nDesc null
)
go
create view dbo.PMApplicationList as
select d.ApplicationDetialID, h.ApplicationNo, h.BillCoding, h.ApplicationType, h.BillDate, h.Description, h.ApproveStatus,
	h.IsCompleted, h.IsCanceled, d.ItemNCodeID, n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, d.ApplyQty, u.UOM,
	d.SndApplyQty, s.UOM as SndUOM, d.SndUOMRate, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5,
	d.ItemAttrib6, d.IsLineClosed
from dbo.PMApplicationDetail d inner join dbo.PMApplicationHeader h on h.ApplicationNo = d.ApplicationNo
	left join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID left join dbo.MMUOM u on u.UOMID = d.UOMID
	left join dbo.MMUOM s on s.UOMID = d.SndUOMID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3900900, 'PMApplicationList', 'ApplicationDetialID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HideEditImageColumn )
values ( 20101, N'采购申请单', 'ApplicationDetialID', 'ApplicationNo', 3900900, 1, 1, 0, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20101, 1, 'ApplicationType', N'申请类型', 't_Status', '1', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 1, 'BillCoding', 'BillCoding', N'申请单号', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 2, 'ApplicationType', 'ApplicationType', N'申请类型', 't_Status', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 4, 'ApplyQty', 'ApplyQty', N'申请数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 5, 'UOM', 'UOM', N'单位', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 6, 'ItemAttrib1', 'ItemAttrib1', N'长', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 7, 'ItemAttrib2', 'ItemAttrib2', N'宽', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 8, 'ItemAttrib3', 'ItemAttrib3', N'高', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 9, 'ItemAttrib4', 'ItemAttrib4', N'颜色', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 10, 'ItemAttrib5', 'ItemAttrib5', N'属性5', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 11, 'ItemAttrib6', 'ItemAttrib6', N'属性6', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 12, 'SndApplyQty', 'SndApplyQty', N'辅助数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 13, 'SndUOM', 'SndUOM', N'辅助单位', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 14, 'SndUOMRate', 'SndUOMRate', N'换算率', 't_Float', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 15, 'ApplicationNo', 'ApplicationNo', N'申请单ID', 't_BigID', 100, 1, 1, 1, 1, 1, 1, 25 )
-- its delete, approve, unapprove, complete, uncomplete and cancel buttons (custom actions, PM's 2010202 to 2010207 over
-- the applications of the lines checked in column Z_Select) and its new-material-application button (opening 39010 on
-- object 20102, below)
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20101, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 1, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 2, 'btnApprove', N'审核', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 3, 'btnUnApprove', N'弃审', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 4, 'btnComplete', N'结单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 5, 'btnUnComplete', N'反结单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 6, 'btnCancel', N'作废', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 7, 'btnAddMeterial', N'新增型材申请', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- PM's purchase application of materials (39010, object 20102 as the applications' list opens one to edit it or a
-- new one, ApplicationType 1, a hidden field's default): its record read by the application number from select type
-- 2010200 (the headers), its lines object 20103 (select type 3900900, the applications' lines above); a new one saved
-- by PM's 2010200 (BLLApplicationHeader.Insert) and its lines by 2010300 (BLLApplicationDetail.Insert), an edit by
-- 2010201 (BLLApplicationHeader.Update) and its lines' by 2010301 (BLLApplicationDetail.Update); the chosen lines closed
-- and reopened by its LineClose/LineUnClose buttons (custom actions, PM's 2010208/2010209).
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2010200, 'PMApplicationHeader', 'ApplicationNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20102, N'型材采购申请单', 'ApplicationNo', 'ApplicationNo', 2010200, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, DGInputValidateField, DataGridAllowAdd, DataGridAllowUpdate, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 20103, N'型材采购申请明细', 'ApplicationDetialID', 'ApplicationDetialID', 3900900, 2010300, 2010301, 'ItemNCodeID', 1, 1, 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20102, 20103 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20103, 1, 'ApplicationNo', 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 4, 'ApplyQty', 'ApplyQty', N'申请数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 5, 'ItemAttrib1', 'ItemAttrib1', N'长', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20103, 6, 'ItemAttrib4', 'ItemAttrib4', N'颜色', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20102, 1, 'BillCoding', N'申请单号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20102, 2, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20102, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20102, 4, 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20102, 5, 'ApplicationType', N'申请类型', 't_Status', '1', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 20102, 0, N'型材采购申请单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20102, 1, 'EditSubmit', N'保存', 'RF&SMO-2010201&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20102, 2, 'AddSubmit', N'保存', 'RF&SMO-2010200&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20102, 3, 'LineClose', N'行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20102, 4, 'LineUnClose', N'反行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- PM's purchase applications of glass (39010, object 20106, ApplicationType 2, its lines 20107) and of fittings (object
-- 20108, ApplicationType 3, its lines 20109), as the applications' list opens one by a double-click on its line or a new
-- one from its btnAddGlass/btnAddFitting buttons: the materials' configuration above (the same select types and PM's
-- 2010200/2010300 and 2010201/2010301), a glass line's length and width, a fitting line no attributes; the lines' item
-- prompt narrowed to the application's kind (ItemType 2 glass, 3 fittings) by PM's application line result.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 8, 'btnAddGlass', N'新增玻璃申请', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20101, 9, 'btnAddFitting', N'新增配件申请', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20106, N'玻璃采购申请单', 'ApplicationNo', 'ApplicationNo', 2010200, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, DGInputValidateField, DataGridAllowAdd, DataGridAllowUpdate, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 20107, N'玻璃采购申请明细', 'ApplicationDetialID', 'ApplicationDetialID', 3900900, 2010300, 2010301, 'ItemNCodeID', 1, 1, 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20106, 20107 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20107, 1, 'ApplicationNo', 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 4, 'ApplyQty', 'ApplyQty', N'申请数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 5, 'ItemAttrib1', 'ItemAttrib1', N'长', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20107, 6, 'ItemAttrib2', 'ItemAttrib2', N'宽', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20106, 1, 'BillCoding', N'申请单号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20106, 2, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20106, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20106, 4, 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20106, 5, 'ApplicationType', N'申请类型', 't_Status', '2', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 20106, 0, N'玻璃采购申请单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20106, 1, 'EditSubmit', N'保存', 'RF&SMO-2010201&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20106, 2, 'AddSubmit', N'保存', 'RF&SMO-2010200&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20106, 3, 'LineClose', N'行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20106, 4, 'LineUnClose', N'反行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20108, N'配件采购申请单', 'ApplicationNo', 'ApplicationNo', 2010200, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, DGInputValidateField, DataGridAllowAdd, DataGridAllowUpdate, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 20109, N'配件采购申请明细', 'ApplicationDetialID', 'ApplicationDetialID', 3900900, 2010300, 2010301, 'ItemNCodeID', 1, 1, 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20108, 20109 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20109, 1, 'ApplicationNo', 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20109, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20109, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20109, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20109, 4, 'ApplyQty', 'ApplyQty', N'申请数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20108, 1, 'BillCoding', N'申请单号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20108, 2, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20108, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20108, 4, 'ApplicationNo', N'申请单ID', 't_BigID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20108, 5, 'ApplicationType', N'申请类型', 't_Status', '3', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 20108, 0, N'配件采购申请单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20108, 1, 'EditSubmit', N'保存', 'RF&SMO-2010201&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20108, 2, 'AddSubmit', N'保存', 'RF&SMO-2010200&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20108, 3, 'LineClose', N'行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20108, 4, 'LineUnClose', N'反行关闭', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- AM's customers' product sales ranking (page 32020, SMMaterialSalesCustomerTotalSales, business object 20098): SP code
-- 2009800 (BLLAMSMMaterialHeaderAnalyse.SMMaterialHeaderAnalyse_CustomerTotalSales over 042's
-- DALAMSMMaterialHeaderAnalyse, which alone reads these tables) sums the approved material orders' boards, quantities and
-- areas an item of the kind asked (ItemType) in the date range, for a customer (or, customer 0, a region's customers) and
-- a clerk (0: any). The material orders (dbo.SM2XMainHeader, their lines dbo.SM2XMainDetail by HeaderInterID), their
-- customers (dbo.SysPlanCustomerList) and employees (dbo.SysEmployeeList) as that DAL reads them.
create table dbo.SM2XMainHeader (
	AutoID			t_BigID identity(1, 1) primary key,
	BillNo			t_nDesc null,
	BillDate		t_DTSmall null,
	VersionDoneTime		t_DT null,
	AllowProduceTime	t_DT null,
	ApproveTime		t_DT null,
	AllowOutStockTime	t_DT null,
	InvoiceOutStockTime	t_DT null,
	MeterialApprovedTime	t_DT null,
	StatisticsDate		t_DTSmall null,
	CustomerNCodeID		t_BigID null,
	RegionNCodeID		t_BigID null,
	OrderedByEmpNCodeID	t_BigID null,
	MakeBillEmpNCodeID	t_BigID null,
	OuterSheetID		t_nDesc null,
	ApplyPlaceCode		t_nDesc null,
	BoardSum		t_Qty null,
	StatisticsLengths	t_Qty null,
	StatisticsSQUARE	t_Qty null,
	ApproveStatus		t_Status not null default 0,
	BillVersionDone		t_Bool not null default 0,
	IsAllowProduce		t_Bool not null default 0,
	IsAllowOutStock		t_Bool not null default 0
)
create table dbo.SM2XMainDetail (
	AutoID			t_BigID identity(1, 1) primary key,
	HeaderInterID		t_BigID not null,
	ItemType		t_Status null,
	ItemNCode		t_nDesc null,
	ItemNCodeName1		t_nDesc null,
	Qty			t_Qty null
)
create table dbo.SysPlanCustomerList (
	AutoID			t_BigID identity(1, 1) primary key,
	CustomerNCode		t_nDesc null
)
create table dbo.SysEmployeeList (
	AutoID			t_BigID identity(1, 1) primary key,
	EmployeeNCode		t_nDesc null,
	EmployeeName		t_nDesc null
)
go
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20098, N'客户产品销量排名', 'ItemNCode', 'ItemNCode', 2009800, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20098, 1, 'StatisticsDateBy4Material', N'统计日期依据', 't_Status', '1', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20098, 2, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20098, 3, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20098, 4, 'ItemType', N'物料类型', 't_Status', '1', 1, 1, 1, 10, 2, 1 )
-- the customer and the bill's maker chosen through their prompts (SM's customers, object 10009, class 6; the employees,
-- object 10011, class 9): their code or name typed, or picked from the list, gives the ID the orders keep
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 20098, 5, 'CustomerNCodeID', N'客户', 't_BigID', '0', 1, 1, 1, 20, 2, 1, 1, 10009, 6, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20098, 6, 'RegionNCodeID', N'区域ID', 't_BigID', '0', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 20098, 7, 'MakeBillEmpNCodeID', N'制单人', 't_BigID', '0', 1, 1, 1, 20, 2, 1, 1, 10011, 9, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20098, 1, 'ItemNCode', 'ItemNCode', N'物料编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20098, 2, 'ItemNCodeName1', 'ItemNCodeName1', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20098, 3, 'QtyTotalSum', 'QtyTotalSum', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20098, 4, 'CustomTotalSum', 'CustomTotalSum', N'板数', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20098, 5, 'StatisticsSQUARETotalSum', 'StatisticsSQUARETotalSum', N'面积', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
-- the criteria in two rows (the dates and kinds, then the customer, region and maker), each editor wide enough for a name
update dbo.ERP_BizCriteria set EditorRow = case when ShowSeq <= 4 then 0 else 1 end where BizObjID = 20098
go
-- PM's purchase order of glass (39004, object 10171 as the purchase orders' list opens a glass order, PurchaseBillType
-- 2, to edit it): its record read by the order number from select type 1016800, its lines object 10172 (select type
-- 1016900, as 10169's); its edit saved by PM's 1016801 (BLLPurchaseOrderHeader.Update, by the order number the
-- record's hidden field gives).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10171, N'玻璃采购订单', 'PurchaseOrderNo', 'PurchaseOrderNo', 1016800, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10172, N'玻璃采购订单明细', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016900, 1016900, 1016901, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10171, 10172 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10172, 1, 'PurchaseOrderNo', 'PurchaseOrderNo', N'采购单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10172, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10172, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10172, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10172, 4, 'PurchaseQty', 'PurchaseQty', N'采购数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10171, 1, 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10171, 2, 'SupplierNCodeID', N'供应商ID', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10171, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10171, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10171, 5, 'PurchaseOrderNo', N'采购单号', 't_BigID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10171, 0, N'玻璃采购订单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10171, 1, 'EditSubmit', N'保存', 'RF&SMO-1016801&EV', 1, 1, 0, 0, 1, 1 )
go
-- PM's MTS purchase orders (page 39008, PMPurchaseOrderHeader4SOLRELIA_q, business object 20087 as CM's system setting
-- opens it): the framework's query page over the purchase order headers (select type 1016800, PM's section).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20087, N'MTS采购订单浏览', 'PurchaseOrderNo', 'PurchaseOrderNo', 1016800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20087, 1, 'PurchaseOrderCoding', 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20087, 2, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20087, 3, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- PM's purchase order of fittings (39005, object 10173 as IM's material control opens a new one with the chosen items,
-- ImportItemInfo: item, six attributes and quantity a line): its lines object 10174 (select type 1016904, the fitting
-- lines with the columns the page's line grid fills from the imported items: the common quantity, prices and amounts,
-- the line's notes, order and brand; an item's second-unit rate not kept on a line); saved by PM's 1016800
-- (BLLPurchaseOrderHeader.Insert, the order's kind 3 from its hidden field) and its lines by 1016900.
create view dbo.PMPurchaseOrderDetailFittingQuery as
select d.PurchaseOrderDetailID, d.PurchaseOrderNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.PurchaseQty,
	d.CommonQty, d.UOMID, d.SndUOMID, d.SndUOMRate, cast(null as decimal(18, 6)) as ItemSndUOMRate, d.OriginalBillPrice,
	d.OriginalTotalAmount, d.Description, cast(null as nvarchar(255)) as ItemDescription, cast(null as nvarchar(50)) as ItemBatch,
	cast(null as int) as MaterialClassType, cast(null as nvarchar(50)) as BOMDoorStructNCodeName,
	cast(null as nvarchar(50)) as CustomerNCodeName, cast(null as nvarchar(50)) as InvoiceName, d.SMDetailCustomBrand as CustomBrand
from dbo.PMPurchaseOrderDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016904, 'PMPurchaseOrderDetailFittingQuery', 'PurchaseOrderDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10173, N'配件采购订单', 'PurchaseOrderNo', 'PurchaseOrderNo', 1016800, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Insert, MISPType_Update, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 10174, N'配件采购订单明细', 'PurchaseOrderDetailID', 'PurchaseOrderDetailID', 1016904, 1016900, 1016901, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10173, 10174 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10174, 1, 'PurchaseOrderNo', 'PurchaseOrderNo', N'采购单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10174, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10174, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10174, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10174, 4, 'PurchaseQty', 'PurchaseQty', N'采购数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10173, 1, 'PurchaseOrderCoding', N'采购单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 0, 0, 1, 1, null )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10173, 2, 'SupplierNCodeID', N'供应商ID', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 0, 1, 1, null )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10173, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 1, 1, null )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10173, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 1, 1, null )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10173, 5, 'PurchaseBillType', N'采购单类型', 't_Status', 0, 0, 1, 0, 0, 0, 0, 0, 1, 10, 4, 0, 1, 1, '3' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10173, 0, N'配件采购订单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10173, 1, 'AddSubmit', N'保存', 'RF&SMO-1016800&EV', 1, 1, 1, 1, 0, 0 )
go
-- 063 PageCommon: a bill's text attachments (dbo.BDAccessory above: a picture as Base64 text, the company logo's path),
-- one a bill ID, type and file name, as the picture page (304, ImagePage_d) and CommonHelper's Get*/Save* helpers
-- (the company logo of the settings page, the items' pictures) read them by select type 49802 and save them by 49904
-- (BLLBDAccessory: the row of that key written in place or added; 49903 removes it).
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 49802, 'BDAccessory', 'AccessoryID' )
go

-- 063 PageCommon: the system values its SBSystemValue helper reads (SB's BLLSBSystemValue: 1025001 a flag, 1025002 a
-- number, 1025003 a text) and saves (1025000) by key, as the cutting optimisation's settings form (069's
-- frmOptimizeConfig, opened by the optimised BOM report) keeps its settings; DALSBSystemValue's table. None seeded.
create table dbo.SBSystemValue (
	SBSystemKey		t_Desc not null primary key,
	SBSystemValue		t_nDesc null
)
go

-- SB (067) (tests/Client/SBLimitPricePasswordAndFiscalPeriodTests.cs): the fiscal period setting (page 228, SBConfigPeriod_d, an
-- edit page of business object 42 as BD's system settings open it on the FiscalPeriodID row's button:
-- "228?_BizObjID=42&_PKeyValue=<ConfigID>&_PageStatus=_Edit"): select type 4200 reads the setting with its value
-- (SBConfigValue's, else SBConfig's default) by its ConfigID; its save runs SB's 1009800 (BLLSBConfig.Save: the key,
-- the value and its sort).
create view dbo.SBConfigEdit as
select c.ConfigID, c.ConfigKey, c.ConfigCaption, isnull(v.ConfigValue, c.DefaultValue) as ConfigValue,
	isnull(v.ConfigSort, c.DefaultConfigSort) as ConfigSort
from dbo.SBConfig c left join dbo.SBConfigValue v on v.ConfigKey = c.ConfigKey
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 4200, 'SBConfigEdit', 'ConfigID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 42, N'会计期间设置', 'ConfigID', 'ConfigID', 4200, 4200, 1, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 42, 1, 'ConfigID', N'设置ID', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 42, 2, 'ConfigKey', N'设置项', 't_Desc', 0, 0, 0, 0, 0, 0, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 42, 3, 'ConfigCaption', N'名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 42, 4, 'ConfigValue', N'会计期间', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 42, 5, 'ConfigSort', N'排序', 't_SmallID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 42, 0, N'会计期间设置' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 42, 1, 'EditSubmit', N'保存', 'RF&SP-1009800&EV', 1, 1, 0, 0, 1, 1 )
go

-- AM (056) and PM (064) (tests/Client/PTMaterialSummaryPurchaseOrderTests.cs). AM's customers' sales by sales type and month
-- (page 32017, CustomerSalesType4Month_q, business object 20071): SP code 2007100 (BLLAMSMInvoiceHeaderAnalyse's
-- CustomerSalesType4Month) sums the lines of the orders (InvoiceHeaderType 0, not canceled) in the criteria's dates a
-- customer, clerk, region, sales type and month (dbo.FN_DateFormat(date, 'yyyy-MM')), one row a customer, clerk and
-- region and a column a month and sales type ('yyyy-MM_type'); the page's result grid adds those columns on the
-- amount's configuration (InvoiceAmount), captioned by the sales types' names (30300, class 1007) under the month.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20071, N'客户销售类型月度统计', 'CustomerNCode', 'CustomerNCode', 2007100, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20071, 1, 'BillDate', N'开始日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20071, 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}', 1, 1, 1, 10, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20071, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20071, 2, 'MarkUserNCodeName', 'MarkUserNCodeName', N'业务员', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20071, 3, 'RegionNCodeName', 'RegionNCodeName', N'区域', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20071, 4, 'InvoiceAmount', 'InvoiceAmount', N'金额', 't_Amount', 80, 0, 1, 1, 1, 1, 1, 25 )
go
-- PM's purchase order of materials (39003, object 10168) as PT's material summary (PTInvoiceMeterialCollect) opens a new
-- one with the chosen materials (ImportItemInfo: item, width ItemAttrib1, colour ItemAttrib4, second-unit quantity): its
-- lines (10169, select type 1016900, PMPurchaseOrderDetailQuery, widened in place) take the columns the line grid fills
-- from the imported items, and each line's rate is read from the item's preset of that width and colour (select type
-- 40501: the items' presets dbo.MMItemCompany as MM's DALMMItemCompany writes them, with the default warehouse IM's
-- DALIMWarehouse checks; an item's own second-unit rate, ItemSndUOMRate, is not read here).
create table dbo.MMItemCompany (
	ItemCompanyID		t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	ItemAttrib1 t_Qty null, ItemAttrib2 t_Qty null, ItemAttrib3 t_Qty null,
	ItemAttrib4 t_nDesc null, ItemAttrib5 t_nDesc null, ItemAttrib6 t_nDesc null,
	LowStorage t_Qty null, HightStorage t_Qty null, SaftyStorage t_Qty null, SndUOMRate t_Float null, IsLockRate t_Bool null,
	SndLowStorage t_Qty null, SndHightStorage t_Qty null, SndSaftyStorage t_Qty null, ChangedBy t_nUser null,
	ChangeTime datetime null, ColorChargeAmount t_Amount null, SafetyFactor t_Qty null, CargoPosition t_Desc null,
	PurchasePrice t_Price null, DefaultWarehouseNCodeID t_BigID null, IsHidden t_Bool null
)
go
create view dbo.MMItemCompanyQuery as
select c.ItemCompanyID, c.ItemNCodeID, c.ItemAttrib1, c.ItemAttrib2, c.ItemAttrib3, c.ItemAttrib4, c.ItemAttrib5, c.ItemAttrib6,
	c.SndUOMRate, cast(null as decimal(18, 6)) as ItemSndUOMRate, c.IsLockRate, c.PurchasePrice
from dbo.MMItemCompany c
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 40501, 'MMItemCompanyQuery', 'ItemCompanyID' )
go

-- IM (061): stock balances by warehouse (page 38021, IMBalWarehouse_q, as a bill line's F12 opens it through 063's
-- multi-unit result over the item kind's object: 10145 profiles, 10153 glass, 10163 fittings, multi-prompt): the
-- framework's query over select type 1014520, the balances of dbo.IMBalWarehouse (one row an item, its attributes
-- and batch in a warehouse; 044's warehouse delete and 045's item delete read the same table) with the item's code,
-- name and type and the warehouse's code (BDNCode).
create table dbo.IMBalWarehouse (
	BalStockWarehouseID	t_BigID identity(1, 1) primary key,
	WarehouseNCodeID	t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	ItemBatch		t_nDesc null,
	PureQtyBal		t_Qty null,
	SndPureQtyBal		t_Qty null,
	RealPureQtyBal		t_Qty null,
	SndRealPureQtyBal	t_Qty null,
	StockPrice		t_Price null,
	StockAmount		t_Amount null
)
go
create view dbo.IMBalWarehouseQuery as
select b.BalStockWarehouseID, b.WarehouseNCodeID, w.NCode as WarehouseNCode, w.NCodeName as WarehouseNCodeName, b.ItemNCodeID,
	c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, i.ItemModel, b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3,
	b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch, b.PureQtyBal, b.SndPureQtyBal, b.RealPureQtyBal, b.SndRealPureQtyBal,
	b.StockPrice, b.StockAmount
from dbo.IMBalWarehouse b
	inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
	left join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014520, 'IMBalWarehouseQuery', 'BalStockWarehouseID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10145, N'型材库存', 'BalStockWarehouseID', 'BalStockWarehouseID', 1014520, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10153, N'玻璃库存', 'BalStockWarehouseID', 'BalStockWarehouseID', 1014520, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10163, N'配件库存', 'BalStockWarehouseID', 'BalStockWarehouseID', 1014520, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'WarehouseNCodeName' as FieldName, N'仓库' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'ItemNCode', N'物料编码', 't_NumCode' union all
	select 3, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 4, 'ItemAttrib1', N'长度', 't_Qty' union all
	select 5, 'ItemAttrib4', N'颜色', 't_nDesc' union all
	select 6, 'PureQtyBal', N'库存数量', 't_Qty' ) f
where o.BizObjID in ( 10145, 10153, 10163 )
go

-- IM (061): stock balances by warehouse location (page 38033, IMLocationBalStock_q, business object 306): the
-- framework's query over select type 1025710, the balances of dbo.IMBalLocation (one row an item, its attributes and
-- batch in a location of a warehouse; 045's item delete clears it) with the item's and the location's codes; its
-- result (IMLocationBalStock_Result) sets the heads of the balance, attribute and unit columns it names.
create table dbo.IMBalLocation (
	BalStockLocationID	t_BigID identity(1, 1) primary key,
	LocationNCodeID		t_BigID null,
	WarehouseNCodeID	t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	ItemBatch		t_nDesc null,
	PureQtyBal		t_Qty null,
	SndPureQtyBal		t_Qty null
)
go
create view dbo.IMBalLocationQuery as
select b.BalStockLocationID, b.LocationNCodeID, l.NCode as LocationNCode, l.NCodeName as LocationNCodeName, b.WarehouseNCodeID,
	b.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, i.ItemModel, i.WallThickness, b.ItemAttrib1,
	b.ItemAttrib2, b.ItemAttrib3, b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch, b.PureQtyBal, b.SndPureQtyBal,
	case when b.SndPureQtyBal <> 0 then b.PureQtyBal / b.SndPureQtyBal end as SndUOMRate, null as ItemSndUOMRate, null as UOM, null as SndUOM
from dbo.IMBalLocation b
	inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
	left join dbo.BDNCode l on l.NCodeItemID = b.LocationNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1025710, 'IMBalLocationQuery', 'BalStockLocationID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 306, N'货位库存', 'BalStockLocationID', 'BalStockLocationID', 1025710, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 306, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'LocationNCodeName' as FieldName, N'货位' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'ItemNCode', N'物料编码', 't_NumCode' union all
	select 3, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 4, 'ItemAttrib1', N'长度', 't_Qty' union all
	select 5, 'ItemAttrib2', N'宽度', 't_Qty' union all
	select 6, 'ItemAttrib3', N'高度', 't_Qty' union all
	select 7, 'ItemAttrib4', N'颜色', 't_nDesc' union all
	select 8, 'ItemAttrib5', N'属性五', 't_nDesc' union all
	select 9, 'ItemAttrib6', N'属性六', 't_nDesc' union all
	select 10, 'WallThickness', N'壁厚', 't_Qty' union all
	select 11, 'ItemModel', N'规格型号', 't_nDesc' union all
	select 12, 'PureQtyBal', N'库存数量', 't_Qty' union all
	select 13, 'SndPureQtyBal', N'库存辅助数量', 't_Qty' union all
	select 14, 'SndUOMRate', N'换算率', 't_Qty' union all
	select 15, 'ItemSndUOMRate', N'物料换算率', 't_Qty' union all
	select 16, 'UOM', N'主单位', 't_nDesc' union all
	select 17, 'SndUOM', N'辅助单位', 't_nDesc' ) f
go

-- IM (061): the stock bills of an outer flow (page 38031, StockBillHeaderFast_q, as PT's outer-flow page opens it in a
-- dialog: object 447 the outer processing's stock-in bills, 446 its stock-out bills, with the bill class and the
-- warehouses' item type its criteria add): the framework's query over select type 1014321, the stock bill headers
-- with their warehouse's item type (dbo.IMWarehouse).
-- The outer orders' stock-in bills (page 38028, IMOuterOrderInStock_q) list object 447 too, its profile bills of a class.
create view dbo.IMStockBillHeaderFastQuery as
select h.StockBillNo, h.StockBillName, h.BDBillClassID, h.StockBillType, h.WarehouseNCodeID, w.NCodeName as WarehouseNCodeName,
	iw.WarehouseItemType, h.Description, h.BillDate, h.TotalAmount, h.ApproveStatus
from dbo.IMStockBillHeader h
	left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID
	left join dbo.IMWarehouse iw on iw.NCodeItemID = h.WarehouseNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014321, 'IMStockBillHeaderFastQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 446, N'委外加工出库序时簿', 'StockBillNo', 'StockBillNo', 1014321, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 447, N'委外加工入库序时簿', 'StockBillNo', 'StockBillNo', 1014321, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'StockBillName' as FieldName, N'单据编号' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'BillDate', N'单据日期', 't_DTSmall' union all
	select 3, 'WarehouseNCodeName', N'仓库', 't_nDesc' union all
	select 4, 'Description', N'说明', 't_nDesc' ) f
where o.BizObjID in ( 446, 447 )
go

-- IM (061): the profile stock bill's detail page (38002) over object 10233 (a stock count's stock-in bill of
-- profiles, as the stock book opens it for class 103 and bill type 1), as the fittings' 10237: its record from the
-- stock bill headers (select type 1014320), its lines object 10234 (a child, select type 1023800) and its save
-- buttons (SMI: 1014300 insert or 1014301 update of the header, then the lines by 1014400/1014401).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 10233, N'型材盘盈入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 103 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10233, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10233, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10233, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10233, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10234, N'型材盘盈入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10233, 10234 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10234, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10234, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10234, 2, 'ItemNCode', 'ItemNCode', N'型材编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10234, 3, 'PureQty', 'PureQty', N'数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
go

-- IM (061): the glass stock bill's detail page (38003) over object 10235 (a stock count's stock-in bill of glass, as
-- the stock book opens it for class 103 and bill type 2), configured as the profiles' 10235 above.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 10235, N'玻璃盘盈入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 103 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10235, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10235, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10235, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10235, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10236, N'玻璃盘盈入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10235, 10236 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10236, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10236, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10236, 2, 'ItemNCode', 'ItemNCode', N'玻璃编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10236, 3, 'PureQty', 'PureQty', N'数量', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
go

-- IM (061): a material stock count (page 38022, IMMeterialStockCheckDetail_b, object 11135, as the new material count
-- (38023) opens a count it made, with the count's colours): its header from the count headers (select type 42400) with
-- the fields of the stock count's 11040 and its warehouse, saved by 42403 (BLLStockCheckHeader.Update); its lines object
-- 11136 (a child, select type 1113520: the count's lines with their items' codes), which the page folds into one row an
-- item with a column a colour of the count's colour settings (select type 1113410, dbo.IMStockCheckColorConfig).
create table dbo.IMStockCheckColorConfig (
	StockCheckColorConfigID	t_BigID identity(1, 1) primary key,
	StockCheckNo		t_BigID not null,
	ColorName		t_nDesc null
)
go
create view dbo.IMStockCheckDetailQuery as
select d.StockCheckDetailID, d.StockCheckNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.ItemAttrib1, d.ItemAttrib2,
	d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.StockBookQty, d.StockCheckQty, d.SndStockBookQty, d.SndStockCheckQty,
	d.SndUOMID, d.SndUOMRate
from dbo.IMStockCheckDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1113410, 'IMStockCheckColorConfig', 'StockCheckColorConfigID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1113520, 'IMStockCheckDetailQuery', 'StockCheckDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj )
values ( 11135, N'物料盘点', 'StockCheckNo', 'StockCheckNo', 42400, 42400, 0, 1, 0, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 11135, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 11040
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11135, 5, 'WarehouseNCodeID', N'仓库ID', 't_BigID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 3, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11135, 0, N'物料盘点' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11135, 1, 'EditSubmit', N'保存', 'RF&SP-42403&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 11136, N'物料盘点明细', 'StockCheckDetailID', 'StockCheckDetailID', 1113520, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11135, 11136 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11136, 1, 'StockCheckNo', 'StockCheckNo', N'盘点单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11136, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11136, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11136, 3, 'ItemAttrib1', 'ItemAttrib1', N'长度', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- IM (061): the material stock bills (pages 38030 in-stock, object 11137, and 38025 stock-out, object 11138, menu pages
-- whose menu rows are in no file): the framework's fast query over select type 1014322, the stock bill headers with
-- their state, which the material-sale filter beside the grid limits to its bill class (101 / 122), confirmation
-- state and dates.
create view dbo.IMMaterialStockBillQuery as
select h.StockBillNo, h.StockBillName, h.BDBillClassID, h.StockBillType, h.WarehouseNCodeID, w.NCodeName as WarehouseNCodeName,
	h.CustomerNCodeID, h.SupplierNCodeID, h.Description, h.BillDate, h.TotalAmount, h.ApproveStatus, h.IsCompleted, h.IsCanceled
from dbo.IMStockBillHeader h left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014322, 'IMMaterialStockBillQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11137, N'材料入库单', 'StockBillNo', 'StockBillNo', 1014322, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11138, N'材料出库单', 'StockBillNo', 'StockBillNo', 1014322, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'StockBillName' as FieldName, N'单据编号' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'BillDate', N'单据日期', 't_DTSmall' union all
	select 3, 'WarehouseNCodeName', N'仓库', 't_nDesc' union all
	select 4, 'Description', N'说明', 't_nDesc' ) f
where o.BizObjID in ( 11137, 11138 )
go

-- IM (061): the new stock manager (page 38029, IMStockBillManagerNew_q, object 11139, a menu page whose menu row is in
-- no file): the framework's query over select type 1014523, the balances by warehouse (dbo.IMBalWarehouse) under the
-- names its stock filter and result read (the item as MeterialItemNCodeID/Code/Name, the stock levels it compares, the
-- units), the warehouses' item type from dbo.IMWarehouse; the stock levels and units are kept by tables
-- in no file and read as empty.
create view dbo.IMStockBillManagerNewQuery as
select b.BalStockWarehouseID, b.WarehouseNCodeID, b.ItemNCodeID as MeterialItemNCodeID, c.NCode as MeterialItemNCode,
	c.NCodeName as MeterialItemNCodeName, null as MeterialSeriesNCodeID, i.ItemType, b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3,
	b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch, b.PureQtyBal, b.SndPureQtyBal, null as SaftyStorage, null as SndSaftyStorage,
	null as LowStorage, null as SndLowStorage, null as HightStorage, null as SndHightStorage, i.WallThickness, i.ItemModel,
	null as SndUOMRate, null as ItemSndUOMRate, null as UOM, null as SndUOM, w.WarehouseItemType
from dbo.IMBalWarehouse b
	inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
	left join dbo.IMWarehouse w on w.NCodeItemID = b.WarehouseNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014523, 'IMStockBillManagerNewQuery', 'BalStockWarehouseID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11139, N'库存管理', 'BalStockWarehouseID', 'BalStockWarehouseID', 1014523, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11139, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'MeterialItemNCode' as FieldName, N'物料编码' as FieldCaption, 't_NumCode' as DataType union all
	select 2, 'MeterialItemNCodeName', N'物料名称', 't_nDesc' union all
	select 3, 'PureQtyBal', N'库存数量', 't_Qty' union all
	select 4, 'SndPureQtyBal', N'库存辅助数量', 't_Qty' union all
	select 5, 'SaftyStorage', N'警戒库存', 't_Qty' union all
	select 6, 'SndSaftyStorage', N'辅助警戒库存', 't_Qty' union all
	select 7, 'LowStorage', N'低库存', 't_Qty' union all
	select 8, 'SndLowStorage', N'辅助低库存', 't_Qty' union all
	select 9, 'HightStorage', N'高库存', 't_Qty' union all
	select 10, 'SndHightStorage', N'辅助高库存', 't_Qty' union all
	select 11, 'ItemAttrib1', N'长度', 't_Qty' union all
	select 12, 'ItemAttrib2', N'宽度', 't_Qty' union all
	select 13, 'ItemAttrib3', N'高度', 't_Qty' union all
	select 14, 'ItemAttrib4', N'颜色', 't_nDesc' union all
	select 15, 'ItemAttrib5', N'属性五', 't_nDesc' union all
	select 16, 'ItemAttrib6', N'属性六', 't_nDesc' union all
	select 17, 'WallThickness', N'壁厚', 't_Qty' union all
	select 18, 'ItemModel', N'规格型号', 't_nDesc' union all
	select 19, 'SndUOMRate', N'换算率', 't_Qty' union all
	select 20, 'ItemSndUOMRate', N'物料换算率', 't_Qty' union all
	select 21, 'UOM', N'主单位', 't_nDesc' union all
	select 22, 'SndUOM', N'辅助单位', 't_nDesc' union all
	select 23, 'OuterOrderIntransitQty', N'委外在途', 't_Qty' union all
	select 24, 'SndOuterOrderIntransitQty', N'辅助委外在途', 't_Qty' union all
	select 25, 'PurchaseIntransitQty', N'采购在途', 't_Qty' union all
	select 26, 'SndPurchaseIntransitQty', N'辅助采购在途', 't_Qty' ) f
go
-- SM 068, the customers' mobile numbers of the chosen orders (page 30019, SetMobileNoAndSendSMS_q over business object
-- 10040, as the order lists' SMS buttons open it with the orders' InvoiceNostr and CustomerNCodeIDStr): the object queries
-- on opening, its result reads the customers not forbidden by select type 31100 (BD's customers with their codes) and
-- their orders by 80300, one row a customer with its mobile number and order numbers.
create view dbo.BDCustomer4Select as
select c.NCodeItemID, n.NCode, n.NCodeName, c.MobilePhoneNo, n.NCodeForbidden, n.NCodeClassID, c.NCodeNameFull, c.Address, c.PhoneNumber, c.FaxNumber,
	isnull(c.CustomerAdvanceReceived, 0) - isnull(c.CustomerPaymentAmount, 0) as CustomerLeaveAdvanceAmount
from dbo.BDCustomer c inner join dbo.BDNCode n on n.NCodeItemID = c.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 31100, 'BDCustomer4Select', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10040, N'短信发送', 'NCodeItemID', 'NCodeItemID', 31100, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10040, 1, 'CustomerNCodeID', 'CustomerNCodeID', N'客户ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10040, 2, 'CustomerNCode', 'CustomerNCode', N'客户编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10040, 3, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10040, 4, 'MobilePhoneNo', 'MobilePhoneNo', N'手机', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10040, 5, 'InvoiceNoStr', 'InvoiceNoStr', N'订单号', 't_nDesc', 200, 1, 1, 1, 1, 1, 1, 25 )
go
-- SM 068, a door parameter group's header (page 30013, BDDoorParmGoup_b over business object 10031, as CM's parameter
-- group tree opens it to edit a group: "_PKeyValue=<DoorParmGroupHeaderID>&_PageStatus=_Edit"): read by select type
-- 1003100 from MM's dbo.MMBOMDoorParmGoupHeader (as 045's DALMMBOMDoorParmGoupHeader writes it), saved by MM's 39702
-- (BLLMMBOMDoorParmGoupHeader.Update: the code taken from the name, a duplicate refused), a new one by 39701. The
-- group's ID an editor in every status (the field panel reads it and hides it itself).
create table dbo.MMBOMDoorParmGoupHeader (
	DoorParmGroupHeaderID	t_BigID identity(1, 1) primary key,
	DoorParmGroupHeaderCode	t_Code null,
	DoorParmGroupHeaderName	t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1003100, 'MMBOMDoorParmGoupHeader', 'DoorParmGroupHeaderID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10031, N'参数分组', 'DoorParmGroupHeaderID', 'DoorParmGroupHeaderID', 1003100, 1003100, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10031, 1, 'DoorParmGroupHeaderID', N'分组ID', 't_BigID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10031, 2, 'DoorParmGroupHeaderCode', N'分组编码', 't_Code', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10031, 3, 'DoorParmGroupHeaderName', N'分组名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10031, 0, N'参数分组' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10031, 1, 'AddSubmit', N'保存', 'RF&SP-39701&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10031, 2, 'EditSubmit', N'保存', 'RF&SP-39702&EV', 1, 1, 0, 0, 1, 1 )
go
-- SM 068, the replenishment material list (page 30055, SMInvoiceMeterialList4Replenish_q over object 10070, as the order
-- line's child-item bill opens it with the chosen lines' BOMHeaderIDStr / InvoiceDetailIDStr): the materials the
-- configurator keeps for each line's BOM, with their line and order, by the material list's select type 10039 (above).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10070, N'补料材料清单', 'BOMCustomerAutoID', 'BOMCustomerAutoID', 10039, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10070, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10070, 2, 'ItemName', 'ItemName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10070, 3, 'ChildItemQty', 'ChildItemQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10070, 4, 'BOMDoorStructID', 'BOMDoorStructID', N'门结构', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
go
-- SM 068, a receipt's lines (child object 10012 of the receipts' object 10010, page 30009 SMInvoiceReceiveAmount_b: the bill
-- reads its lines as its first child, imports the chosen orders into them and sums them against the header before a save):
-- select type 10012 lists RP's receipt lines (dbo.RPReceiveDetail, widened in place by the columns 050's
-- DALSMReceiveAmountDetail writes; SM's order headers by GenReceivedAmount) with each order's name, amount and amount
-- received. The bill's save (C1: the bill's sum check, then SMI) updates the header by 1001003 (BLLSMReceiveAmount.Update)
-- and each line by 1002601 (BLLSMReceiveAmountDetail.Update, the order's received amount moved by the line's change);
-- a new receipt by 1001001 with its lines by 1002600. The lines' source details (the bill's second child, object 10267 as
-- the bill names it: RP's dbo.RPReceiveDetailSourceDetail as 050's DALSMReceiveAmountDetailSourceDetail writes it) by
-- 1026600-1026602. A line against an other receivable (OtherReceiveNo) takes its name and amount from
-- dbo.RPOtherReceiveHeader (BillCoding, OriginalInvoiceAmount), as the bill shows them while receiving.
create view dbo.RPReceiveDetail4Receipt as
select d.ReceiveDetailID, d.ReceiveNo, d.InvoiceNo, coalesce(h.InvoiceName, o.BillCoding) as InvoiceName, d.OtherReceiveNo,
	d.ReceiveType as ReceiveDetailType, coalesce(h.OriginalInvoiceAmount, o.OriginalInvoiceAmount) as OriginalInvoiceAmount,
	d.OriginalDetailReceivedAmount, d.OriginalRealReceiveAmount, d.OriginalDiscountAmount, d.Description,
	d.OriginalRealReceiveAmount - isnull(d.OriginalDiscountAmount, 0) as OriginalAmount4Discount
from dbo.RPReceiveDetail d left join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.RPOtherReceiveHeader o on o.OtherReceiveNo = d.OtherReceiveNo
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10012, 'RPReceiveDetail4Receipt', 'ReceiveDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10012, N'收款单明细', 'ReceiveDetailID', 'ReceiveDetailID', 10012, 'OriginalRealReceiveAmount', 1, 1, 0, 1, 1002600, 1002601 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10010, 10012 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10012, 1, 'ReceiveNo', 'ReceiveNo', N'收款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 2, 'OriginalInvoiceAmount', 'OriginalInvoiceAmount', N'订单金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 3, 'OriginalDetailReceivedAmount', 'OriginalDetailReceivedAmount', N'已收金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 4, 'OriginalRealReceiveAmount', 'OriginalRealReceiveAmount', N'实收金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 5, 'OriginalDiscountAmount', 'OriginalDiscountAmount', N'折扣金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 6, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 7, 'OtherReceiveNo', 'OtherReceiveNo', N'其他收款单号', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 8, 'ReceiveDetailType', 'ReceiveDetailType', N'明细类型', 't_Status', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 7, 'OriginalDiscountAmount', N'折扣金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10010, 8, 'OriginalAmount4Discount', N'折后金额', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 3, 1, 1, 1 )
create table dbo.RPReceiveDetailSourceDetail (
	ReceiveDetailSourceDetailID	t_BigID identity(1, 1) primary key,
	ReceiveNO		t_BigID null,
	ReceiveDetailType	t_Status null,
	InvoiceNo		t_BigID null,
	InvoiceDetailID		t_BigID null,
	OtherReceiveNo		t_BigID null,
	OtherReceiveDetailID	t_BigID null,
	RealReceiveAmount	t_Amount null,
	OriginalRealReceiveAmount	t_Amount null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10267, 'RPReceiveDetailSourceDetail', 'ReceiveDetailSourceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update, MISPType_Delete )
values ( 10267, N'收款源单明细', 'ReceiveDetailSourceDetailID', 'ReceiveDetailSourceDetailID', 10267, 'RealReceiveAmount', 1, 1, 0, 1, 1026600, 1026601, 1026602 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10010, 10267 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10267, 1, 'ReceiveNo', 'ReceiveNO', N'收款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10267, 1, 'RealReceiveAmount', 'RealReceiveAmount', N'实收金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10267, 2, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10267, 3, 'OtherReceiveNo', 'OtherReceiveNo', N'其他收款单号', 't_BigID', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10267, 4, 'ReceiveDetailType', 'ReceiveDetailType', N'明细类型', 't_Status', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10010, 1, 'AddSubmit', N'保存', 'C1&RF&SMI-1001001&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10010, 2, 'EditSubmit', N'保存', 'C1&RF&SMI-1001003&EV', 1, 1, 0, 0, 1, 1 )
go

-- BD (058) (tests/Client/BDWarehouseEmployeeAndBomDoorParmTests.cs): the warehouses (page 31056, IMWarehouse_q over business
-- object 304, as the stock coding page IMNCodePage opens it for code class 4): a warehouse is a code row of class 4,
-- listed by select type 30404 with the forbidden ones left out (as the locations' page 38032 leaves them out), with
-- their item type (IM's dbo.IMWarehouse), by which IM's bills filter their warehouse prompt (WarehouseItemType=2 ...).
create view dbo.IMWarehouseQuery as
select n.NCodeItemID, n.NCodeClassID, n.NCode, n.NCodeName, n.Description, n.NCodeForbidden, w.WarehouseItemType
from dbo.BDNCode n left join dbo.IMWarehouse w on w.NCodeItemID = n.NCodeItemID where n.NCodeClassID = 4 and n.NCodeForbidden = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30404, 'IMWarehouseQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 304, N'仓库', 'NCodeItemID', 'NCodeItemID', 30404, 30404, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 304, 1, 'NCodeItemID', 'NCodeItemID', N'仓库ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 304, 2, 'NCode', 'NCode', N'仓库编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 304, 3, 'NCodeName', 'NCodeName', N'仓库名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The codes under a coding tree's node (page 31012, NCodePageRight_q over business object 31012, which the coding tree
-- 31011 opens beside its tree for the selected node: its rows name object 31012): select type 3101201, one row a code
-- with its parent (fTVParentItemID, which the page's criteria fixes to the selected node as isnull(fTVParentItemID, '')
-- = '<key>': the column is text, as the stand-in's SQLite compares a computed number with a text unequal).
create view dbo.BDNCodeRightQuery as
select NCodeItemID, NCodeClassID, NCode, NCodeName, Description, cast(isnull(ParentNCodeItemID, 0) as varchar(20)) as fTVParentItemID, NCodeIsLeaf, NCodeForbidden
from dbo.BDNCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3101201, 'BDNCodeRightQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31012, N'编码', 'NCodeItemID', 'NCodeItemID', 3101201, 3101201, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 31012, 1, 'NCodeItemID', 'NCodeItemID', N'编码ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 31012, 2, 'NCode', 'NCode', N'编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 31012, 3, 'NCodeName', 'NCodeName', N'名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- The employee's own page (31002, NCode_d over business object 10011, as CommonPopupManager opens it to add an employee
-- from an editor: class 9, _Add, the typed text as the name): its fields read by select type 1001103 (the code row with
-- its dbo.BDEmployee row, widened in place by the columns 043's DALBDEmployee writes); its save (AddSubmitOnly, saved and brought back to the editor) runs BD's 1001100
-- (BLLBDEmployee.Insert: the code from the name, the employee row; the user's automatic employee right, SB's
-- dbo.SBPermissionEmployee, none by default), an existing one's 1001101 (Update).
create table dbo.SBPermissionEmployee (
	PermissionEmployeeID	t_BigID identity(1, 1) primary key,
	UserID			t_BigID not null,
	IsAutoAddEmployeeRight	t_Bool not null default 0
)
go
create view dbo.BDEmployeeQuery as
select c.NCodeItemID, c.NCodeClassID, c.NCode, c.NCodeName, c.Description, c.NCodeIsLeaf, e.EmployeeNo, e.PhoneNumber, e.DepartmentNCodeID
from dbo.BDNCode c inner join dbo.BDEmployee e on e.NCodeItemID = c.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1001103, 'BDEmployeeQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10011, N'职员', 'NCodeItemID', 'NCodeItemID', 1001103, 1001103, 1, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10011, 1, 'NCodeItemID', N'职员ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10011, 2, 'NCode', N'职员编码', 't_NumCode', 0, 1, 1, 1, 1, 1, 1, 1, 1, 100, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10011, 3, 'NCodeName', N'职员名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 255, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10011, 4, 'EmployeeNo', N'工号', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10011, 5, 'PhoneNumber', N'电话', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 4, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10011, 0, N'职员' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10011, 1, 'AddSubmitOnly', N'保存', 'RF&SP-1001100&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10011, 2, 'EditSubmit', N'保存', 'RF&SP-1001101&EV', 1, 1, 0, 0, 1, 1 )
go
-- The doors a BOM door's parameters' web-order flags are applied to (page 31046, TSFactorySeriesAndBOMSelect, as SM's
-- BOM parameter page opens it with the door's BOMDoorHeaderID): the material series (code class 1009) with their
-- doors (dbo.MMBOMDoorHeader of the series' items, 063's BuildTreeViewCommonHelper reading them directly); the checked
-- doors get the door's ForbiddenToNetOrder a parameter by MM's 1001216 (BLLMMBOMDoorHeaderParm, 045's SQL over
-- dbo.MMBOMDoorHeaderParm, widened in place by that flag and the UseSpecialParmFormula its parameters' read names).
-- The door parameters of a BOM door picture (page 31040, BDParm4BomDoorWPPicture_q over business object 20006, as WP's
-- picture window MMBOMDoorWPPicture opens it with BOMDoorWPPictureID): the displayed, unforbidden parameters
-- (dbo.MMBOMDoorParm, widened in place by IsDisplay) by select type 2000602 with the tick column Z_Select, ticked for
-- those linked to the picture (dbo.MMBOMDoorWPPictureParm); the toolbar's btnSave (C1) links the ticked ones by MM's
-- 2000600 (BLLMMBOMDoorWPPictureParm_Insert, which also gives the picture's detail table, dbo.MMBOMDoorWPPictureDetail,
-- two columns a parameter: its value and its operator, added by that save).
create table dbo.MMBOMDoorWPPictureParm (
	BOMDoorWPPictureID	t_BigID not null,
	BOMDoorParmID		t_BigID not null
)
create table dbo.MMBOMDoorWPPictureDetail (
	BOMDoorWPPictureDetailID	t_BigID identity(1, 1) primary key,
	BOMDoorWPPictureID	t_BigID null,
	WPPictureSerialize	varbinary(max) null,
	WPPictureImage		varbinary(max) null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.MMBOMDoorParm4WPPicture as
select BOMDoorParmID, BOMParmCode, BOMParmName, ColumnName, Forbidden, IsDisplay, 0 as Z_Select
from dbo.MMBOMDoorParm
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2000602, 'MMBOMDoorParm4WPPicture', 'BOMDoorParmID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20006, N'门板图参数', 'BOMDoorParmID', 'BOMDoorParmID', 2000602, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20006, 1, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20006, 2, 'BOMDoorParmID', 'BOMDoorParmID', N'参数ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20006, 3, 'BOMParmName', 'BOMParmName', N'参数', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20006, 4, 'ColumnName', 'ColumnName', N'列名', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20006, 1, 'btnSave', N'保存', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- AM (056) and PM (064) (tests/Client/PTMaterialSummaryPurchaseOrderSaveTests.cs). WP's series (041/053): the door structure
-- series (DALWPDoorStructSeries), their factory series' levels (DALWPFactorySeriesLevel) and the factory series
-- (DALWPFactorySeries: its record as WPFactorySeries_Insert/_Update, its level, route, version, approval and forbidding
-- write it), which AM's statistics by item property (042's DALAMSMInvoiceHeaderAnalyse) join for the items of a series
-- (MMItemBase.WPFactorySeriesID).
create table dbo.WPDoorStructSeries (
	DoorStructSeriesID	t_BigID identity(1, 1) primary key,
	DoorStructSeriesName	t_nDesc null,
	SeriesImage		varbinary(max) null
)
create table dbo.WPFactorySeriesLevel (
	FactorySeriesLevelID	t_BigID identity(1, 1) primary key,
	DoorStructSeriesID	t_BigID null,
	FactorySeriesLevelName	t_nDesc null,
	ParentLevelID		t_BigID null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.WPFactorySeries (
	FactorySeriesID		t_BigID identity(1, 1) primary key,
	FactorySeriesName	t_nDesc null,
	DoorStructSeriesID	t_BigID null,
	FactorySeriesLevelID	t_BigID null,
	MaterialSeriesType	t_Status null,
	PullDoorType		t_Status null,
	PushTrackType		t_Status null,
	RouteNCodeID		t_BigID null,
	FactorySeriesVersion	t_BigID null,
	ApproveStatus		t_Status null,
	ApproveBy		t_nUser null,
	ApproveTime		datetime null,
	Forbidden		t_Bool null,
	ForbiddenBy		t_nUser null,
	ForbiddenTime		datetime null,
	UpdateTime		datetime null,
	FactorySeriesImage	varbinary(max) null,
	PostInUse		t_Bool null,
	IsUseProduceSetting	t_Bool null,
	IsUseProduceConnectSetting	t_Bool null,
	IsUseProduceLockSetting	t_Bool null,
	IsUseSeriesSNFormula	t_Bool null,
	DoorFrameCountFormula	t_Formula null,
	DoorFanCountFormula	t_Formula null,
	DoorWaistFormula	t_Formula null,
	DoorFittingFormula	t_Formula null,
	DoorGlassFormula	t_Formula null,
	DoorBoardFormula	t_Formula null,
	DoorOtherFormula	t_Formula null,
	TypeFlag1		t_Bool null,
	TypeFlag2		t_Bool null
)
go
-- WP 030: the captions, types and editors of the series' fields (RelateType 0) that the series' change log
-- (BLLWP's WPFactorySeries) names its changed fields by.
create table dbo.WPFAuCode (
	RelateType		t_Status null,
	Code			t_Desc null,
	FieldCaption		t_nDesc null,
	DataType		t_Desc null,
	ControlType		t_Desc null
)
go
-- WP (074, 030/053): the settings that WP's pages keep through 053's DAL: the lattice styles in their levels with
-- their panes (DALWPLatticeStyle, -Single, -Level), the lattice line series with their lines (DALWPLatticeLineSeries),
-- the factory's production codes in their types (DALWPFactoryProduceCode, -Type), the machining devices
-- (DALWPDevice, the factory a ERP_ConstConfig value of WPDeviceFactory), the fittings' base settings and the fitting
-- types' items (DALWPFittingItemBase, DALWPFittingTypeItem), the frame locks (DALWPFrameLockSetting), the series'
-- default hinge programs (DALWPProduceHinge), the vertical view lock programs and their series
-- (DALWPVerticalViewLockSettingProgram), a factory series' sample windows with their parts
-- (DALWPFactorySeriesValidateWindow), a series formula's conditions (DALWPDoorStructSeriesFormulaCondition) and the
-- fitting package projects with their items and pictures (DALWPFittingPackageProject).
create table dbo.WPLatticeStyleLevel (
	LatticeStyleLevelID	t_BigID identity(1, 1) primary key,
	LatticeStyleLevelName	t_nDesc null,
	LatticeStyleLevelParentID	t_BigID null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	CreateBy		t_nUser null,
	CreateTime		datetime null
)
create table dbo.WPLatticeStyle (
	LatticeStyleID		t_BigID identity(1, 1) primary key,
	LatticeStyleName	t_nDesc null,
	LatticeStyleLevelID	t_BigID null,
	FanCount		t_ID null,
	WindowSerialize		varbinary(max) null,
	LatticeImage		varbinary(max) null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null
)
create table dbo.WPLatticeStyleSingle (
	LatticeStyleSingleID	t_BigID identity(1, 1) primary key,
	LatticeStyleID		t_BigID null,
	WindowSerialize		varbinary(max) null,
	LatticeSingleImage	varbinary(max) null,
	LatticeStyleIndex	t_ID null
)
create table dbo.WPLatticeLineSeries (
	LatticeLineSeriesID	t_BigID identity(1, 1) primary key,
	LatticeLineSeriesName	t_nDesc null,
	ChildItemNCodeID	t_BigID null,
	LatticeLineWidth	t_Float null,
	LatticeLineColorFormula	t_Formula null,
	DetailCount		t_Qty null,
	Description		t_nText null
)
create table dbo.WPLatticeLineSeriesDetail (
	LatticeLineSeriesDetailID	t_BigID identity(1, 1) primary key,
	LatticeLineSeriesID	t_BigID null,
	BOMDoorStructNCodeID	t_BigID null,
	ChildItemNCodeID	t_BigID null,
	ChildItemColorFormula	t_Formula null,
	ChildItemQtyFormula	t_Formula null
)
create table dbo.WPFactoryProduceType (
	ProduceTypeID		t_BigID identity(1, 1) primary key,
	ProduceTypeName		t_nDesc null,
	ParentProduceTypeID	t_BigID null
)
create table dbo.WPFactoryProduceCode (
	ProduceCodeID		t_BigID identity(1, 1) primary key,
	ProduceTypeID		t_BigID null,
	ProduceCode		t_nDesc null,
	GCode			t_nText null,
	Description		t_nDesc null,
	ProduceKnifeID		t_BigID null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.WPDevice (
	WPDeviceID		t_ID identity(1, 1) primary key,
	WPDeviceModel		t_Desc null,
	WPDeviceFactory		t_Status null,
	WPDeviceType		t_Status null
)
create table dbo.WPFittingItemBase (
	FittingItemBaseID	t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	WPFittingType		t_Status null,
	IsCasementGlassFan	t_Bool null,
	IsCasementScreenFan	t_Bool null,
	IsSlidingGlassFan	t_Bool null,
	IsSlidingScreenFan	t_Bool null,
	FittingInstallA		t_Bool null,
	FittingInstallB		t_Bool null,
	FittingInstallC		t_Bool null,
	FittingInstallD		t_Bool null,
	FittingInstallE		t_Bool null,
	FittingInstallF		t_Bool null,
	FittingInstallG		t_Bool null,
	FittingInstallH		t_Bool null
)
create table dbo.WPFittingTypeItem (
	FittingTypeItemID	t_BigID identity(1, 1) primary key,
	FittingTypeID		t_BigID null,
	ItemNCodeID		t_BigID null
)
create table dbo.WPFrameLockSetting (
	FrameLockSettingID	t_BigID identity(1, 1) primary key,
	FrameLockSettingName	t_nDesc null,
	LockReallyWidth		t_Qty null,
	LockReallyHeight	t_Qty null,
	LockCoreX		t_Qty null,
	LockCoreY		t_Qty null,
	FrameLockImg		varbinary(max) null,
	FrameLockThumbImg	varbinary(max) null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	CreatedBy		t_nUser null,
	CreateTime		datetime null
)
create table dbo.WPProduceHingeDefault (
	ProduceHingeDefaultID	t_BigID identity(1, 1) primary key,
	FactorySeriesID		t_BigID null,
	UnitProgramID		t_BigID null,
	GlassProduceProgramType	t_Status null,
	GauzeProduceProgramType	t_Status null
)
create table dbo.WPVerticalViewLockSettingProgram (
	VerticalViewLockSettingProgramID	t_BigID identity(1, 1) primary key,
	DoorStructSeriesID	t_BigID null,
	ProgramName		t_nDesc null,
	LockSettingInfo		t_nText null,
	ChangeTime		datetime null
)
create table dbo.WPVerticalViewLockSettingSeries (
	VerticalViewLockSettingSeriesID	t_BigID identity(1, 1) primary key,
	VerticalViewLockSettingProgramID	t_BigID null,
	FactorySeriesID		t_BigID null
)
create table dbo.WPFactorySeriesValidateWindow (
	FactorySeriesValidateWindowID	t_BigID identity(1, 1) primary key,
	FactorySeriesID		t_BigID null,
	WindowSerialize		varbinary(max) null,
	WindowImage		varbinary(max) null
)
create table dbo.WPFactorySeriesValidateDetail (
	FactorySeriesValidateDetailID	t_BigID identity(1, 1) primary key,
	FactorySeriesValidateWindowID	t_BigID null,
	ChildItemNCodeID	t_BigID null,
	ItemAttrib1		t_Qty null,
	ItemAttrib2		t_Qty null,
	ItemAttrib3		t_Qty null,
	ItemAttrib4		t_nDesc null,
	ItemAttrib5		t_nDesc null,
	ItemAttrib6		t_nDesc null,
	SndChildItemQty		t_Qty null,
	ChildItemQty		t_Qty null,
	DoorIncisionValue	t_Desc null,
	BOMDoorFormulaType	t_Status null,
	BOMDoorStructID		t_BigID null,
	InStallDirection	t_Desc null,
	SingleNumName		t_Desc null,
	StructCodeKey		t_Desc null,
	BOMDoorShapeIndexName	t_Code null
)
create table dbo.WPDoorStructSeriesFormulaCondition (
	DoorStructSeriesFormulaConditionID	t_BigID identity(1, 1) primary key,
	DoorStructSeriesFormulaID	t_BigID null,
	ConditionFormula	t_Formula null,
	ValueFormula		t_Formula null,
	DetailIndex		t_ID null
)
create table dbo.WPFittingPackageProject (
	FittingPackageProjectID	t_BigID identity(1, 1) primary key,
	FittingPutModeID	t_BigID null,
	FittingPackageProjectName	t_nDesc null,
	IsLeaf			t_Bool null,
	ParentID		t_BigID null,
	ChangedBy		t_nUser null,
	ChangedTime		datetime null
)
create table dbo.WPFittingPackageVariableItem (
	FittingPackageVariableItemID	t_BigID identity(1, 1) primary key,
	FittingPackageProjectID	t_BigID null,
	FittingPutModePlaceID	t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemQty			t_Qty null,
	BOMDoorStructID		t_BigID null
)
create table dbo.WPFittingPackageFixedItem (
	FittingPackageFixedItemID	t_BigID identity(1, 1) primary key,
	FittingPackageProjectID	t_BigID null,
	ItemNCodeID		t_BigID null,
	ItemQty			t_Qty null,
	BOMDoorStructID		t_BigID null
)
create table dbo.WPFittingPackageProjectPicture (
	PackageProjectPictureID	t_BigID identity(1, 1) primary key,
	FittingPackageProjectID	t_BigID null,
	FittingPutModePictureUnitID	t_BigID null,
	FittingPackageByte	varbinary(max) null
)
go
-- the devices' makers (WPDeviceFactory), as a device's save names its maker
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'WPDeviceFactory', 1, N'大族' )
go
-- AM's customers' region amounts by item property (page 32012, CustomRegionAreaAndAmount4ItemProperty_q, business
-- object 20019): SP code 2001900 (BLLAMSMInvoiceHeaderAnalyse's CustomerRegionItemProperty) sums the order lines a
-- customer in a column an item property (TotalAmountReal_<property>, 1009 none), the items of no series and those of a
-- WP series (its level and structure) alike, with the total and a subtotal row a region; the criteria's
-- Field4StatisticsSum 1 sums the amounts, 0 the areas. The page's criteria read the properties used (SP code 2001901)
-- for the grid's columns (copies of the sum's configuration, which maps no other name), and all their editors
-- (customer, region, clerk, department, bill maker) stand.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20019, N'客户区域产品属性统计', 'CustomerNCodeID', 'CustomerNCodeID', 2001900, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 20019, f.ShowSeq, f.FieldName, f.FieldCaption, f.DataType, f.DefaultValue, 1, 1, 1, 20, 2, 1
from (	select 1 as ShowSeq, 'BillDate' as FieldName, N'开始日期' as FieldCaption, 't_DTSmall' as DataType, '{today}' as DefaultValue union all
	select 2, 'BillDateTo', N'截至日期', 't_DTSmall', '{today}' union all
	select 3, 'StatisticsDateBy', N'统计日期依据', 't_Status', '1' union all
	select 4, 'Field4StatisticsSum', N'统计字段', 't_Status', '1' union all
	select 5, 'CustomerNCodeID', N'客户ID', 't_BigID', null union all
	select 6, 'RegionNCodeID', N'区域ID', 't_BigID', null union all
	select 7, 'DepartmentNCodeID', N'部门ID', 't_BigID', null union all
	select 8, 'MarkUserNCodeID', N'业务员ID', 't_BigID', null union all
	select 9, 'MakeBillEmpNCodeID', N'制单人ID', 't_BigID', null ) f
-- the customer, the clerk and the bill's maker chosen through their prompts (SM's customers, object 10009, class 6;
-- the employees, object 10011, class 9)
update dbo.ERP_BizCriteria set FieldCaption = case FieldName when 'CustomerNCodeID' then N'客户' when 'MarkUserNCodeID' then N'业务员' else N'制单人' end,
	HasPrompt = 1, PromptBizObjID = case FieldName when 'CustomerNCodeID' then 10009 else 10011 end, NCodeClassID = case FieldName when 'CustomerNCodeID' then 6 else 9 end,
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID = 20019 and FieldName in ( 'CustomerNCodeID', 'MarkUserNCodeID', 'MakeBillEmpNCodeID' )
-- in two rows (the dates and kinds, then the customer, region, department, clerk and maker), each editor wide enough for a name
update dbo.ERP_BizCriteria set EditorRow = case when ShowSeq <= 4 then 0 else 1 end where BizObjID = 20019
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20019, 1, 'CustomerNCodeName', 'CustomerNCodeName', N'客户', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20019, 2, 'DoorComputePriceQty', N'面积', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20019, 3, 'TotalAmountReal', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- AM 056, the order work-process quick query (page 32005, AMInvoiceWorkProcess4QuickQuery in the window AM's router
-- opens): the order's lines' labels and when each came in and went out of stock (select type 1013300, read by their
-- lines) are SN's labels table, dbo.IMSN. The window lists the order's
-- lines by business object 1551 (the order lines, SM's select type 80400, all their columns, which the lines' status
-- panel reads); a line chosen shows its production steps, each step's name, finished quantity and end date (select
-- type 210900 over PT's dbo.PTProductionProcess and the steps' names, dbo.PTWorkProcedure) and, for a line with a
-- BOM, its calculated materials' rows a kind (55300, MM's dbo.MMBOMDoorDetailCustomer) and its labels' counts a kind
-- (1011800, dbo.SMInvoiceDetailSN).
create view dbo.PTProductionProcess4Follow as
select p.ProductionProcessID, p.InvoiceDetailID, p.WorkProcedureNCodeID, w.NCodeName as WorkProcedureNCodeName,
	p.ProcedureFinishQty, p.ActualEndDate
from dbo.PTProductionProcess p left join dbo.PTWorkProcedure w on w.WorkProcedureNCodeID = p.WorkProcedureNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1013300, 'IMSN', 'SNID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 210900, 'PTProductionProcess4Follow', 'ProductionProcessID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 55300, 'MMBOMDoorDetailCustomer', 'BOMCustomerAutoID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1011800, 'SMInvoiceDetailSN', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 1551, N'订单明细跟踪', 'InvoiceDetailID', 'InvoiceDetailID', 80400, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1551, 1, 'CustomBrand', 'CustomBrand', N'品牌', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 1551, 2, 'InvoiceQty', 'InvoiceQty', N'数量', 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The order work-process filter's order (32004's frmInvoiceWorkProcessFilter, its txtInvoiceName over prompt object
-- 11048): the orders of select type 80300, the order's number (InvoiceName) typed or picked gives the order (InvoiceNo).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11048, N'订单选择', 'InvoiceNo', 'InvoiceNo', 80300, 1, 1, 0 )
go

-- SM 068, the safe-stock generation (page 30056, IMSafeStockQtyGen_q over business object 11070, as IM's purchase material
-- control and the material configuration open it): SP code 1107001 (IM's BLLIMSafeStockQtyGen.Get over 044's
-- DALIMSafeStockQtyGen) sums the approved stock-out bills (class 121) of the chosen past months and last year's months an
-- item and attributes, with its units (MMUOMGroup / MMUOM), series, purchase periods, safety factor and its present safety
-- stock (the item's, or its preset's in MMItemCompany); the safety stock generated, edited in the grid, is saved by the
-- toolbar's btnSave (SMI&RG) through 1107000 (the item's for item type 3, else its preset's). The criteria are the
-- method's parameters; the item's columns the DAL reads are in MMItemBase's create.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, MISPType_Update, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 11070, N'安全库存生成', 'ItemNCodeID', 'ItemNCodeID', 1107001, 1107000, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 11070, f.ShowSeq, f.FieldName, f.FieldCaption, f.DataType, f.DefaultValue, case when f.DataType = 't_Bool' then 5 else 0 end, 1, 1, 1, 20, 2, 1
from (	select 1 as ShowSeq, 'ItemPropertyNCodeID01' as FieldName, N'材料系列ID' as FieldCaption, 't_BigID' as DataType, null as DefaultValue union all
	select 2, 'CalSafeQtyType', N'计算方式', 't_Status', '0' union all
	select 3, 'IsUseBeforeMonth', N'过去月份领料', 't_Bool', '1' union all
	select 4, 'BeforeMonths', N'过去月份数', 't_ID', '3' union all
	select 5, 'BeforeMonthRate', N'过去百分比', 't_Float', '100' union all
	select 6, 'IsUseSameMonth', N'去年同期领料', 't_Bool', '0' union all
	select 7, 'SameMonths', N'同期月份数', 't_ID', null union all
	select 8, 'SameMonthRate', N'同期百分比', 't_Float', null union all
	select 9, 'FactitiousSafetyFactor', N'人为安全系数', 't_Qty', '1' ) f
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11070, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'ItemNCode' as FieldName, N'编码' as FieldCaption, 't_NumCode' as DataType, 1 as Visible, 1 as ReadOnly union all
	select 2, 'ItemNCodeName', N'名称', 't_nDesc', 1, 1 union all
	select 3, 'ItemAttrib1', N'属性1', 't_Qty', 1, 1 union all
	select 4, 'ItemAttrib4', N'属性4', 't_nDesc', 1, 1 union all
	select 5, 'UOM', N'单位', 't_nDesc', 1, 1 union all
	select 6, 'PurchasePeriods', N'采购周期', 't_ID', 1, 1 union all
	select 7, 'PureQty', N'日均领料量', 't_Qty', 1, 1 union all
	select 8, 'ItemSaftyStorage', N'现安全库存', 't_Qty', 1, 1 union all
	select 9, 'SaftyStorage', N'安全库存', 't_Qty', 1, 0 union all
	select 10, 'SndSaftyStorage', N'辅安全库存', 't_Qty', 1, 0 union all
	select 11, 'ItemNCodeID', N'产品ID', 't_BigID', 0, 1 union all
	select 12, 'ItemType', N'产品类型', 't_Status', 0, 1 union all
	select 13, 'SndUOMID', N'辅单位ID', 't_ID', 0, 1 union all
	select 14, 'SndUOMRate', N'换算率', 't_Float', 0, 1 union all
	select 15, 'IsLockRate', N'锁定换算率', 't_Bool', 0, 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11070, 1, 'btnSave', N'保存', 'SMI&RG', 1, 1, 1, 1, 1, 1, 1, 1 )
go
-- BD (058), WP factory series pages (tests/Client/BDWPFactorySeriesPagesTests.cs): the series tree of FactorySeriesBatchControl
-- (page 31041) reads WP's door structure series, levels and factory series (their image, in-use and production-setting
-- columns, and, in the 客户端/工控机 editions, the door of each series' item: MMItemBase.WPFactorySeriesID to
-- MMBOMDoorHeader). With ShowType 0 it embeds 31042 (door parameters over object 20006, made in the BOM door picture
-- section) whose btnSave adds the ticked parameters to the checked series' doors by MM's 1001208; otherwise 31043, the
-- serial-number formulas of the checked series (object 20010, select type 2001000 over dbo.WPFactorySeries's formula
-- columns that 053's WPFactorySeries_UpdateRouteAndSN writes), queried only when the tree's checks change. 1001208 (045's
-- DALMMBOMDoorHeaderParm.MultipleInsert) lays the parameter out on each door (dbo.MMBOMDoorHeaderParm, widened in place
-- by its editor width, sequence, default, formula and may-be-empty) and gives it a value row (dbo.MMBOMDoorParmValue,
-- with the parameter's ControlType: dbo.MMBOMDoorParm widened in place).
create table dbo.MMBOMDoorParmValue (
	BOMDoorHeaderID		t_BigID not null,
	BOMDoorParmID		t_BigID not null,
	BOMDoorParmValue	t_nDesc null,
	BOMDoorParmIsVerify	t_Bool null,
	BOMDoorParmFormula	t_Formula null,
	IsSetLimited		t_Bool null,
	DoorParmDBType		t_Status null,
	ControlType		t_Status null
)
go
create view dbo.WPFactorySeries4SNFormula as
select FactorySeriesID, FactorySeriesName, IsUseSeriesSNFormula, DoorFrameCountFormula, DoorFanCountFormula, DoorGlassFormula,
	DoorWaistFormula, DoorFittingFormula, DoorBoardFormula, DoorOtherFormula, RouteNCodeID
from dbo.WPFactorySeries
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2001000, 'WPFactorySeries4SNFormula', 'FactorySeriesID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, HideCriteriaPage, IsSelectAllFields, QueryNeedPaging )
values ( 20010, N'系列流水号公式', 'FactorySeriesID', 'FactorySeriesID', 2001000, 0, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20010, 1, 'FactorySeriesName', 'FactorySeriesName', N'型材系列', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20010, 2, 'DoorFrameCountFormula', 'DoorFrameCountFormula', N'框流水号公式', 't_Formula', 120, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20010, 3, 'DoorFanCountFormula', 'DoorFanCountFormula', N'扇流水号公式', 't_Formula', 120, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20010, 4, 'DoorGlassFormula', 'DoorGlassFormula', N'玻璃流水号公式', 't_Formula', 120, 1, 1, 1, 1, 1, 1, 25 )
go
-- WP 030, the save of 31043's formulas: the toolbar's btnSave (SMI&RG) sends the rows edited in the grid through 1231211
-- (BLLWPFactorySeries.WPFactorySeries_UpdateRouteAndSN, which writes all of a series' formulas and its route, so the view
-- above carries them all, and logs the change to dbo.SBSysLog).
update dbo.ERP_BizObj set MISPType_Update = 1231211, DataGridAllowUpdate = 1 where BizObjID = 20010
update dbo.ERP_BizResult set ReadOnly = 0, TextBoxReadOnly = 0 where BizObjID = 20010 and FieldName <> 'FactorySeriesName'
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20010, 1, 'btnSave', N'保存', 'SMI&RG', 1, 1, 1, 1, 1, 1, 1, 1 )
go

-- SM 068, the order change centre (page 30023, ModifyBillCenter_q, over object 10099, the order object its result opens
-- an order to change with: "30002?_BizObjID=10099&_ModifyStatus=1&_PKeyValue=.."): the order headers of select type
-- 80300 (above), the page keeping the open orders (neither completed nor canceled).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10099, N'订单变更', 'InvoiceNo', 'InvoiceNo', 80300, 80300, 1, 1, 0 )
go
-- SM 068, the orders' work-process progress (page 30027, SMInvoiceHeader4WorkProcess_q, over object 10123, as the
-- stock-in list's btnWorkProcess opens it: "_BizObjID=10123&CustomCriteria=CustomBrand in (..)"): select type 10123 lists
-- the order lines with their orders, customers and items (the columns the page's filters name) and the order's type
-- (PreferenceBill, which its result's double-click hands on); scroll-paged, as the
-- page lays its columns out by the work procedures when the query's schema is read.
create view dbo.SMInvoiceDetail4WorkProcess as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, d.ItemNCodeID,
	i.NCodeName as ItemNCodeName, d.CustomBrand, d.InvoiceQty, d.IsPlanned, d.IsClosed, d.InStockStatus, h.IsCompleted, h.PreferenceBill
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10123, 'SMInvoiceDetail4WorkProcess', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, ScrollPagingModeKeyFields )
values ( 10123, N'生产进度', 'InvoiceDetailID', 'InvoiceDetailID', 10123, 1, 1, 1, 'InvoiceDetailID' )
go

-- IM (061): the new stock manager's hide list (page 38020, HiddenList_q, object 20053 as its hide-list button opens it):
-- the framework's query over select type 1014524, the items' presets (dbo.MMItemCompany) its hide button marks
-- (BLLBalWarehouse's 1014503 over 044's DALBalWarehouse).
create view dbo.IMHiddenItemQuery as
select m.ItemCompanyID, m.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, m.ItemAttrib1, m.ItemAttrib2,
	m.ItemAttrib3, m.ItemAttrib4, m.ItemAttrib5, m.ItemAttrib6, i.ItemModel
from dbo.MMItemCompany m
	inner join dbo.BDNCode c on c.NCodeItemID = m.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = m.ItemNCodeID
where m.IsHidden = 1
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014524, 'IMHiddenItemQuery', 'ItemCompanyID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20053, N'隐藏物料', 'ItemCompanyID', 'ItemCompanyID', 1014524, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20053, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'ItemNCode' as FieldName, N'物料编码' as FieldCaption, 't_NumCode' as DataType union all
	select 2, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 3, 'ItemAttrib1', N'长度', 't_Qty' union all
	select 4, 'ItemAttrib4', N'颜色', 't_nDesc' union all
	select 5, 'ItemModel', N'规格型号', 't_nDesc' ) f
-- The new stock manager's (11139) rows are checked in its column Z_Select for its hide button; its hide-list button opens 38020.
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11139, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 1, 'btnHide', N'隐藏', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 2, 'btnHideList', N'隐藏列表', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- IM (061): the item in/out collection (page 38009, ItemInOutCollectionNew_q, object 492 as the new stock manager's
-- btnItemInOutStock opens it): the framework's summary query (ERPBizObjBase.BuildAggregateParms, WS_Aggregate) over
-- select type 1014525, the stock book's periods (dbo.IMStockBook; FiscalYearPeriod as year.period, which the result's
-- double-click splits) with their dates, the in as SumIn*, the out as SumOut*
-- and the closing as End* (the book keeps no count differences: ProfitAndLoss* read as empty). The criteria's hidden
-- rows are the ones its PrepareCriteria configures as the summary's groups (the period, the item, the prices) and sums
-- (the quantities and amounts); its editors take ColumnWidth 2 (the criteria panel spans half of it: 1 would span none and
-- its layout divide by zero). The result's rows are the columns its grid sets up, the item code the one its totals' text
-- shows in, its groups' subtotal texts in the group's own column.
create view dbo.IMItemInOutCollectionQuery as
select convert(nvarchar(10), b.FiscalYear) + N'.' + convert(nvarchar(10), b.FiscalPeriod) as FiscalYearPeriod, p.DateFrom, p.LessThanDate,
	b.WarehouseNCodeID, w.NCode as WarehouseNCode, w.NCodeName as WarehouseNCodeName, b.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName,
	b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3, b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6, b.ItemBatch,
	b.StartPureQty, b.StartSndPureQty, b.StartTotalAmount, b.InPureQty as SumInPureQty, b.InSndPureQty as SumInSndPureQty,
	b.InTotalAmount as SumInTotalAmount, b.OutPureQty as SumOutPureQty, b.OutSndPureQty as SumOutSndPureQty, b.OutTotalAmount as SumOutTotalAmount,
	b.StartPureQty + b.InPureQty - b.OutPureQty as EndPureQty, b.StartSndPureQty + b.InSndPureQty - b.OutSndPureQty as EndSndPureQty,
	b.StartTotalAmount + b.InTotalAmount - b.OutTotalAmount as EndTotalAmount, b.StartCostPrice as StartPrice, b.InCostPrice as SumInPrice,
	b.OutCostPrice as SumOutPrice, b.EndCostPrice as EndPrice, null as ProfitAndLossSndQty
from dbo.IMStockBook b
	inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID
	left join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID
	inner join dbo.FDFiscalYear y on y.FiscalYear = b.FiscalYear
	inner join dbo.FDFiscalPeriod p on p.FiscalYearID = y.FiscalYearID and p.FiscalPeriod = b.FiscalPeriod
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014525, 'IMItemInOutCollectionQuery', 'ItemNCodeID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 492, N'收发存汇总表', 'ItemNCodeID', 'ItemNCodeID', 1014525, 0, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, DefaultValue, EditorType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 492, f.ShowSeq, f.FieldName, '', f.FieldCaption, f.DataType, f.DefaultValue, f.EditorType, f.Visible, f.Visible, 1, 0, 2, 1
from (	select 1 as ShowSeq, 'FiscalYear' as FieldName, N'会计年' as FieldCaption, 't_ID' as DataType, null as DefaultValue, 0 as EditorType, 1 as Visible union all
	select 2, 'FiscalPeriod', N'会计期间', 't_ID', null, 0, 1 union all
	select 3, 'FiscalYearTo', N'至会计年', 't_ID', null, 0, 1 union all
	select 4, 'FiscalPeriodTo', N'至会计期间', 't_ID', null, 0, 1 union all
	select 5, 'DisplaySndQty', N'显示辅助数量', 't_Bool', '0', 5, 1 union all
	select 6, 'IMBookDivideAttribute', N'分属性', 't_Bool', '0', 5, 1 union all
	select 7, 'IMBookDivideBatch', N'分批次', 't_Bool', '0', 5, 1 union all
	select 8, 'OnlyShowCollection', N'只显示汇总', 't_Bool', '0', 5, 1 union all
	select 10, 'FiscalYearPeriod', N'期间', 't_nDesc', null, 0, 0 union all
	select 11, 'ItemNCodeID', N'物料ID', 't_BigID', null, 0, 0 union all
	select 12, 'ItemNCode', N'物料编码', 't_NumCode', null, 0, 0 union all
	select 13, 'ItemNCodeName', N'物料名称', 't_nDesc', null, 0, 0 union all
	select 14, 'StartPureQty', N'期初数量', 't_Qty', null, 0, 0 union all
	select 15, 'SumInPureQty', N'收入数量', 't_Qty', null, 0, 0 union all
	select 16, 'SumOutPureQty', N'发出数量', 't_Qty', null, 0, 0 union all
	select 17, 'EndPureQty', N'结存数量', 't_Qty', null, 0, 0 union all
	select 18, 'StartTotalAmount', N'期初金额', 't_Amount', null, 0, 0 union all
	select 19, 'SumInTotalAmount', N'收入金额', 't_Amount', null, 0, 0 union all
	select 20, 'SumOutTotalAmount', N'发出金额', 't_Amount', null, 0, 0 union all
	select 21, 'EndTotalAmount', N'结存金额', 't_Amount', null, 0, 0 union all
	select 22, 'StartPrice', N'期初单价', 't_Price', null, 0, 0 union all
	select 23, 'SumInPrice', N'收入单价', 't_Price', null, 0, 0 union all
	select 24, 'SumOutPrice', N'发出单价', 't_Price', null, 0, 0 union all
	select 25, 'EndPrice', N'结存单价', 't_Price', null, 0, 0 union all
	select 26, 'StartSndPureQty', N'期初辅助数量', 't_Qty', null, 0, 0 union all
	select 27, 'SumInSndPureQty', N'收入辅助数量', 't_Qty', null, 0, 0 union all
	select 28, 'SumOutSndPureQty', N'发出辅助数量', 't_Qty', null, 0, 0 union all
	select 29, 'ProfitAndLossSndQty', N'损溢辅助数量', 't_Qty', null, 0, 0 union all
	select 30, 'EndSndPureQty', N'结存辅助数量', 't_Qty', null, 0, 0 ) f
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt, IsTotalTextField, AggregateTextDisplayInField )
select 492, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25, case f.FieldName when 'ItemNCode' then 1 else 0 end,
	case when f.FieldName in ( 'FiscalYearPeriod', 'ItemNCodeName' ) then f.FieldName end
from (	select 1 as ShowSeq, 'FiscalYearPeriod' as FieldName, N'期间' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'ItemNCode', N'物料编码', 't_NumCode' union all
	select 3, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 4, 'ItemAttrib1', N'属性一', 't_Qty' union all
	select 5, 'ItemAttrib2', N'属性二', 't_Qty' union all
	select 6, 'ItemAttrib3', N'属性三', 't_Qty' union all
	select 7, 'ItemAttrib4', N'属性四', 't_nDesc' union all
	select 8, 'ItemAttrib5', N'属性五', 't_nDesc' union all
	select 9, 'ItemAttrib6', N'属性六', 't_nDesc' union all
	select 10, 'ItemBatch', N'批次', 't_nDesc' union all
	select 11, 'SndUOM', N'辅助单位', 't_nDesc' union all
	select 12, 'StartPureQty', N'期初数量', 't_Qty' union all
	select 13, 'StartSndPureQty', N'期初辅助数量', 't_Qty' union all
	select 14, 'SumInPureQty', N'收入数量', 't_Qty' union all
	select 15, 'SumInSndPureQty', N'收入辅助数量', 't_Qty' union all
	select 16, 'SumOutPureQty', N'发出数量', 't_Qty' union all
	select 17, 'SumOutSndPureQty', N'发出辅助数量', 't_Qty' union all
	select 18, 'ProfitAndLossSndQty', N'损溢辅助数量', 't_Qty' union all
	select 19, 'EndPureQty', N'结存数量', 't_Qty' union all
	select 20, 'EndSndPureQty', N'结存辅助数量', 't_Qty' ) f
go
-- IM (061): the item in/out daily report (page 38017, ItemInOutDailyReport_q, object 423 as the new stock manager's
-- btnItemInOutDailyReport opens it): the framework's summary query (ERPBizObjBase.BuildAggregateParms, WS_Aggregate)
-- over select type 1042300, the stock bills' lines, summed per item (and per attribute and batch as the criteria's
-- PrepareCriteria groups them) and turned by bill class into columns (the criteria's one AggregateRowToColumn row,
-- BDBillClassID): the signed quantities PureQtyReal / SndPureQtyReal as "<class>数量" / "<class>辅助数量", which the
-- presentation adds up into the in (classes 101-109, 223) and the out (121-129) beside each item's opening balance
-- (procedure 42300). A line takes effect once its bill is approved; no warehouse type is kept (0, a stock warehouse).
-- The result's rows are the columns its page sets up, each class's column mapped to its summed "<class>数量".
-- Select type 32100, the fiscal periods the report's check of the previous period's close reads, is FDFiscalPeriodQuery.
create view dbo.IMItemInOutDailyReportQuery as
select h.StockBillNo, h.BillDate, h.BDBillClassID, t.StockInOutMode, 0 as StockWarehouseType, d.ItemNCodeID, i.NCode as ItemNCode,
	i.NCodeName as ItemNCodeName, m.ItemType, u.UOM, s.UOM as SndUOM, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4,
	d.ItemAttrib5, d.ItemAttrib6, d.ItemBatch, d.PureQtyReal, d.SndPureQtyReal, case when h.ApproveStatus = 2 then 1 else 0 end as IsTakeEffect
from dbo.IMStockBillHeader h
	inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo
	inner join dbo.BDBillClass t on t.BDBillClassID = h.BDBillClassID
	inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
	left join dbo.MMUOM u on u.UOMGroupID = m.UOMGroupID and u.IsBaseUOM = 1
	left join dbo.MMUOM s on s.UOMID = m.SndUOMID
where h.IsCanceled = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1042300, 'IMItemInOutDailyReportQuery', 'ItemNCodeID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 32100, 'FDFiscalPeriodQuery', 'FiscalPeriodID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 423, N'物品收发日报表', 'ItemNCodeID', 'ItemNCodeID', 1042300, 0, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, EditorType, Visible, Visibility, RangeInput,
	AggregateGroupDftSeq, AggregateRowToColumn, AggregateComputeDftType, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 423, f.ShowSeq, f.FieldName, f.ToQueryFieldName, f.FieldCaption, f.DataType, f.EditorType, f.Visible, f.Visible, f.RangeInput,
	f.GroupSeq, f.RowToColumn, f.ComputeType, 1, 0, 2, 1
from (	select 1 as ShowSeq, 'BillDate' as FieldName, null as ToQueryFieldName, N'日期' as FieldCaption, 't_DTSmall' as DataType, 0 as EditorType,
		1 as Visible, 1 as RangeInput, null as GroupSeq, 0 as RowToColumn, null as ComputeType union all
	select 2, 'ItemNCode', null, N'物料编码', 't_NumCode', 0, 1, 1, 11, 0, null union all
	select 3, 'IMBookDivideAttribute', '', N'分属性', 't_Bool', 5, 1, 0, null, 0, null union all
	select 4, 'IMBookDivideBatch', '', N'分批次', 't_Bool', 5, 1, 0, null, 0, null union all
	select 5, 'IsDisplayStock', '', N'显示辅助单位', 't_Bool', 5, 1, 0, null, 0, null union all
	select 6, 'IsDisplaySndPureQty', '', N'显示辅助数量', 't_Bool', 5, 1, 0, null, 0, null union all
	select 7, 'ContainUnApprove', '', N'含未审核', 't_Bool', 5, 1, 0, null, 0, null union all
	select 10, 'ItemNCodeID', null, N'物料ID', 't_BigID', 0, 0, 0, 10, 0, null union all
	select 11, 'ItemNCodeName', null, N'物料名称', 't_nDesc', 0, 0, 0, 12, 0, null union all
	select 12, 'UOM', null, N'单位', 't_nDesc', 0, 0, 0, 13, 0, null union all
	select 13, 'SndUOM', null, N'辅助单位', 't_nDesc', 0, 0, 0, 14, 0, null union all
	select 14, 'ItemAttrib1', null, N'属性一', 't_Qty', 0, 0, 0, null, 0, null union all
	select 15, 'ItemAttrib2', null, N'属性二', 't_Qty', 0, 0, 0, null, 0, null union all
	select 16, 'ItemAttrib3', null, N'属性三', 't_Qty', 0, 0, 0, null, 0, null union all
	select 17, 'ItemAttrib4', null, N'属性四', 't_nDesc', 0, 0, 0, null, 0, null union all
	select 18, 'ItemAttrib5', null, N'属性五', 't_nDesc', 0, 0, 0, null, 0, null union all
	select 19, 'ItemAttrib6', null, N'属性六', 't_nDesc', 0, 0, 0, null, 0, null union all
	select 20, 'ItemBatch', null, N'批次', 't_nDesc', 0, 0, 0, null, 0, null union all
	select 21, 'BDBillClassID', null, N'单据类型', 't_ID', 0, 0, 0, 80, 1, null union all
	select 22, 'PureQtyReal', null, N'数量', 't_Qty', 0, 0, 0, null, 0, 'Sum' union all
	select 23, 'SndPureQtyReal', null, N'辅助数量', 't_Qty', 0, 0, 0, null, 0, 'Sum' ) f
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 423, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'ItemNCode' as FieldName, N'物料编码' as FieldCaption, 't_NumCode' as DataType union all
	select 2, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 3, 'ItemAttrib1', N'属性一', 't_Qty' union all
	select 4, 'ItemAttrib2', N'属性二', 't_Qty' union all
	select 5, 'ItemAttrib3', N'属性三', 't_Qty' union all
	select 6, 'ItemAttrib4', N'属性四', 't_nDesc' union all
	select 7, 'ItemAttrib5', N'属性五', 't_nDesc' union all
	select 8, 'ItemAttrib6', N'属性六', 't_nDesc' union all
	select 9, 'ItemBatch', N'批次', 't_nDesc' union all
	select 10, 'UOM', N'单位', 't_nDesc' union all
	select 11, 'SndUOM', N'辅助单位', 't_nDesc' union all
	select 12, 'PureQty4PreviousDaySummation', N'上日结存', 't_Qty' union all
	select 13, 'SndPureQty4PreviousDaySummation', N'上日结存辅助数量', 't_Qty' union all
	select 70, 'PureQty4InputSummation', N'入库合计', 't_Qty' union all
	select 71, 'SndPureQty4InputSummation', N'入库合计辅助数量', 't_Qty' union all
	select 72, 'PureQty4OutputSummation', N'出库合计', 't_Qty' union all
	select 73, 'SndPureQty4OutputSummation', N'出库合计辅助数量', 't_Qty' union all
	select 74, 'PureQty4TodaySummation', N'今日结存', 't_Qty' union all
	select 75, 'SndPureQty4TodaySummation', N'今日结存辅助数量', 't_Qty' ) f
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 423, 14 + c.Seq * 2 + q.Seq, c.BDBillClassID + q.FieldName, c.BDBillClassID + q.Caption, c.BDBillClassID + q.Caption, 't_Qty', 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as Seq, '101' as BDBillClassID union all select 2, '102' union all select 3, '103' union all select 4, '104' union all
	select 5, '108' union all select 6, '109' union all select 7, '223' union all select 8, '121' union all select 9, '122' union all
	select 10, '123' union all select 11, '124' union all select 12, '127' union all select 13, '128' union all select 14, '129' ) c,
	(	select 0 as Seq, 'PureQtyReal' as FieldName, N'数量' as Caption union all select 1, 'SndPureQtyReal', N'辅助数量' ) q
go

-- SB (067) (tests/Client/SBOperationGroupAndUserTreesTests.cs): the field rights page (223, PermissionControlField, business
-- object 35) and the data rights page (225, PermissionControlData, object 38), as the users' page opens them. Both
-- list the users and groups as a tree by select type 3600 (a group's row, Type 'UserGroup', and a user's row under
-- each group it is in, ParentUserGroupID), and the fields put under rights control as a tree of field, parent
-- operation group and operation group: 35 over dbo.SBPermissionControlField (select type 3500), 38 over
-- dbo.SBPermissionControlData (3800), keyed as the rights pages send them (PermissionControlFieldID,
-- PermissionControlDataID). Their toolbars' filter button is hidden by the pages' button adapters.
create table dbo.SBPermissionControlField (
	PermissionControlFieldID	t_BigID identity(1, 1) primary key,
	FieldName		t_Desc not null,
	OperationGroupCode	t_Desc not null
)
create table dbo.SBPermissionControlData (
	PermissionControlDataID	t_BigID identity(1, 1) primary key,
	FieldName		t_Desc not null,
	OperationGroupCode	t_Desc not null
)
go
create view dbo.SBUserGroupAndUser as
select g.UserGroupID as ID, g.UserGroup as Name, 'UserGroup' as Type, null as ParentUserGroupID from dbo.SBUserGroup g
union all
select u.UserID, u.LoginName, 'User', r.UserGroupID from dbo.SBUser u left join dbo.SBUserRelation r on r.UserID = u.UserID
go
create view dbo.SBPermissionControlFieldQuery as
select c.PermissionControlFieldID, c.FieldName, f.FieldCaption, g.ParentOperationGroupCode, p.OperationGroup as ParentOperationGroup,
	c.OperationGroupCode, g.OperationGroup
from dbo.SBPermissionControlField c left join dbo.ERP_FieldEntity f on f.FieldName = c.FieldName
	left join dbo.SBOperationGroup g on g.OperationGroupCode = c.OperationGroupCode
	left join dbo.SBOperationGroup p on p.OperationGroupCode = g.ParentOperationGroupCode
go
create view dbo.SBPermissionControlDataQuery as
select c.PermissionControlDataID, c.FieldName, f.FieldCaption, g.ParentOperationGroupCode, p.OperationGroup as ParentOperationGroup,
	c.OperationGroupCode, g.OperationGroup
from dbo.SBPermissionControlData c left join dbo.ERP_FieldEntity f on f.FieldName = c.FieldName
	left join dbo.SBOperationGroup g on g.OperationGroupCode = c.OperationGroupCode
	left join dbo.SBOperationGroup p on p.OperationGroupCode = g.ParentOperationGroupCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3600, 'SBUserGroupAndUser', 'ID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3500, 'SBPermissionControlFieldQuery', 'PermissionControlFieldID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3800, 'SBPermissionControlDataQuery', 'PermissionControlDataID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 35, N'字段权限', 'PermissionControlFieldID', 'PermissionControlFieldID', 3500, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 38, N'数据权限', 'PermissionControlDataID', 'PermissionControlDataID', 3800, 1, 1, 0 )
-- 35's list (the fields of the operation group picked in 221's tree, FieldControl)
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 35, 1, 'FieldName', 'FieldName', N'字段', 't_Desc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 35, 2, 'FieldCaption', 'FieldCaption', N'字段名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 35, 3, 'OperationGroup', 'OperationGroup', N'操作组', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 35, 1, 'btnFilter', N'过滤', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 38, 1, 'btnFilter', N'过滤', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- BD (058) (tests/Client/BDUnitGroupAndProductionRouteTests.cs): the units of measure (page 1022, MMUOM_b over business
-- object 10170, whose SP codes 10170xx MM's BLLMMUOM serves): a unit group's record read by select type 1017000 (its
-- table; its approval and built-in flags hidden fields, as the page and its unit grid read them), saved by 1017001
-- (Insert) / 1017002 (Update); its units the child object 10175 (select type 1017500, the
-- units' table, queried by the group's key; added, changed and deleted in the grid, as MMUOM_Result opens it to edit
-- unless the group is built-in or approved; its read-only base-unit flag the first column, so the cell a loaded grid
-- starts on is not one being edited), each unit added by 1017006 (BLLMMUOM_InsertUOM), changed by 1017007
-- (BLLMMUOM_UpdateUOM), deleted by 1017008 (BLLMMUOM_DeleteUOM).
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1017000, 'MMUOMGroup', 'UOMGroupID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1017500, 'MMUOM', 'UOMID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10170, N'计量单位', 'UOMGroupID', 'UOMGroupID', 1017000, 1017000, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update, MISPType_Delete, DataGridAllowAdd, DataGridAllowDelete, DataGridAllowUpdate )
values ( 10175, N'计量单位明细', 'UOMID', 'UOMID', 1017500, 'UOM', 1, 1, 0, 1, 1017006, 1017007, 1017008, 1, 1, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10170, 10175 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10170, 1, 'UOMGroupID', N'单位组ID', 't_ID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10170, 2, 'UOMGroup', N'单位组', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 0, 255, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10170, 3, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10170, 4, 'ApproveStatus', N'审核状态', 't_Status', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10170, 5, 'IsSysConfig', N'系统内置', 't_Bool', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 2, 1, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10170, 0, N'计量单位' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10175, 1, 'UOMGroupID', 'UOMGroupID', N'单位组ID', 't_ID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10175, 2, 'UOM', 'UOM', N'单位', 't_nDesc', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10175, 1, 'IsBaseUOM', 'IsBaseUOM', N'基本单位', 't_Bool', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10170, 1, 'AddSubmit', N'保存', 'RF&SMI-1017001&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10170, 2, 'EditSubmit', N'保存', 'RF&SMI-1017002&EV', 1, 1, 0, 0, 1, 1 )
go

-- BD (058): the production routes (page 31028, BDPTRoute_q over business object 31028): the route tree on
-- the left (TSLeftNCodePage) reads select type 98299, the routes (BDNCode class 2024, as the coding pages and SM's
-- route prompt name them) by their code item, parent and name; the selected route's work procedures (select type
-- 3102800: dbo.PTRouteDetail with the procedures' names, queried by the page with RouteNCodeID) fill the grid, a
-- changed cell saved at once by PT's 98201 (BLLPTRouteDetail.Update; 98200 adds, 98202 deletes); the procedures to add
-- below are object 10124 (PT/BD's section above).
go
create view dbo.BDRouteTree as
select NCodeItemID, ParentNCodeItemID, NCode, NCodeName, Description
from dbo.BDNCode where NCodeClassID = 2024 and NCodeForbidden = 0
go
create view dbo.PTRouteDetailQuery as
select d.RouteDetailID, d.RouteNCodeID, d.WorkProcedureNCodeID, w.NCodeName as WorkProcedureNCodeName, d.WorkProcedureSeq,
	d.WorkTeamNCodeID, d.WorkDays, d.WarningDate, d.IsAutoInStock, d.Description
from dbo.PTRouteDetail d left join dbo.BDNCode w on w.NCodeItemID = d.WorkProcedureNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 98299, 'BDRouteTree', 'NCodeItemID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3102800, 'PTRouteDetailQuery', 'RouteDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 31028, N'生产路线', 'RouteDetailID', 'RouteDetailID', 3102800, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 31028, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'RouteDetailID' as FieldName, N'路线明细ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'WorkProcedureNCodeID', N'工序ID', 't_BigID', 0, 1 union all
	select 3, 'WorkProcedureNCodeName', N'工序', 't_nDesc', 1, 1 union all
	select 4, 'WorkProcedureSeq', N'顺序', 't_ID', 1, 0 union all
	select 5, 'WorkTeamNCodeID', N'班组ID', 't_BigID', 0, 0 union all
	select 6, 'WorkDays', N'工作天数', 't_Qty', 1, 0 union all
	select 7, 'WarningDate', N'预警天数', 't_Qty', 1, 0 union all
	select 8, 'IsAutoInStock', N'自动入库', 't_Bool', 1, 0 union all
	select 9, 'Description', N'说明', 't_nDesc', 1, 0 ) f
go
-- SM 068, the door parameters' list (page 30014, BDParmDetail_q over business object 10033, as the parameter-group tree
-- opens it for "all parameters"): MM's dbo.MMBOMDoorParm by its select type 34900 (above); the page's query shows the
-- parameters not forbidden (Forbidden = 0); its toolbar's save (btnSave) submits the changed rows (SMI) by MM's 34902
-- (BLLMMBOMDoorParm.Update, over the columns 045's DALMMBOMDoorParm writes), after the result's check of the changed
-- parameters (34906).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Update, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate )
values ( 10033, N'下单参数', 'BOMDoorParmID', 'BOMDoorParmID', 34900, 34902, 1, 1, 0, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10033, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'BOMDoorParmID' as FieldName, N'参数ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'BOMParmCode', N'参数代码', 't_Code', 1, 1 union all
	select 3, 'BOMParmName', N'参数名称', 't_nDesc', 1, 0 union all
	select 4, 'ParmCodeContent', N'参数内容', 't_Code', 1, 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10033, 1, 'btnSave', N'保存', 'SMI', 1, 1, 1, 1, 1, 1 )
go
-- SM 068, the fax tasks (page 30016, FCInvoiceSendFax_q over business object 3200, as the order lists open it): the
-- tasks (select type 320000, dbo.FCSendFaxTaskHeader, filtered by the page's fax-box tree: report faxes carry a
-- ReportTemplateName, a resent copy its SourceFCSendFaxTaskHeaderID), a task's documents (select type 320100,
-- dbo.FCSendFaxTaskDetail) and its resent copies (object 3203 over the tasks). The ticks IsReSendFax/IsDelete are the
-- page's own columns.
create table dbo.FCSendFaxTaskHeader (
	FCSendFaxTaskHeaderID	t_BigID identity(1, 1) primary key,
	ClientTaskID		t_BigID null,
	SourceFCSendFaxTaskHeaderID	t_BigID null,
	FaxNumber		t_nDesc null,
	ReportTemplateName	t_nDesc null,
	SendStatus		t_Status not null default 0,
	ReSendStatus		t_Status not null default 0,
	IsRemove		t_Bool not null default 0
)
create table dbo.FCSendFaxTaskDetail (
	FCSendFaxTaskDetailID	t_BigID identity(1, 1) primary key,
	FCSendFaxTaskHeaderID	t_BigID not null,
	SourceDocumentName	t_nDesc null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 320000, 'FCSendFaxTaskHeader', 'FCSendFaxTaskHeaderID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 320100, 'FCSendFaxTaskDetail', 'FCSendFaxTaskDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 3200, N'传真任务', 'FCSendFaxTaskHeaderID', 'FCSendFaxTaskHeaderID', 320000, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 3203, N'重发传真', 'FCSendFaxTaskHeaderID', 'FCSendFaxTaskHeaderID', 320000, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'FCSendFaxTaskHeaderID' as FieldName, N'任务ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'FaxNumber', N'传真号码', 't_nDesc', 1 union all
	select 3, 'ReportTemplateName', N'报表', 't_nDesc', 1 union all
	select 4, 'SendStatus', N'发送状态', 't_Status', 1 union all
	select 5, 'ReSendStatus', N'重发状态', 't_Status', 1 ) f
where o.BizObjID in ( 3200, 3203 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 3200, 6, 'IsReSendFax', 'IsReSendFax', N'重发', 't_Bool', 60, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 3200, 7, 'IsDelete', 'IsDelete', N'删除', 't_Bool', 60, 1, 1, 0, 0, 1, 1, 25 )
go
-- SM 068, the material orders to plan out of stock (page 30070, SMInvoiceMaterialPlanOutStock_q; no file names the
-- object the menu opens it with: ours is 10076): the order lines of approved orders allowed out of stock (select type
-- 1007600, view dbo.SMInvoiceMaterialPlanOutStock), filtered by the page's material-sale filter in its plan-out-stock
-- scene (IsAllowOutStock=1, ApproveStatus=2, not completed or canceled, allowed out in the last 7 days, lines not or
-- partly out: OutStockStatus 0/1).
go
create view dbo.SMInvoiceMaterialPlanOutStock as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, d.ItemNCodeID, d.InvoiceQty, d.SndInvoiceQty,
	d.OutStockStatus, h.IsAllowOutStock, h.ApproveStatus, h.IsCompleted, h.IsCanceled, h.AllowOutStockTime
from dbo.SMInvoiceHeader h inner join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1007600, 'SMInvoiceMaterialPlanOutStock', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10076, N'可发货订单', 'InvoiceDetailID', 'InvoiceDetailID', 1007600, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10076, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'InvoiceDetailID' as FieldName, N'订单明细ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'InvoiceName', N'订单编码', 't_nDesc', 1 union all
	select 3, 'InvoiceQty', N'订单数量', 't_Qty', 1 union all
	select 4, 'OutStockStatus', N'出库状态', 't_Status', 1 ) f
go
-- SM 068, the parameter groups' tree (page 30011, BDParmGroup over object 10031, as CM's system settings open it;
-- object 10031 queries not by itself): its toolbar's refresh, which its query's CustomAction handles (btnRefresh),
-- loads the tree by 10031's select type 1003100 (above).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10031, 1, 'btnRefresh', N'刷新', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- SM 068, a door parameter group's parameters (page 30012, BDParmGoupDetail_q over business object 10032, as CM's
-- parameter-group tree opens it with the group's DoorParmGroupHeaderID): the group's lines (MM's
-- dbo.MMBOMDoorParmGoupDetail, as 045's DALMMBOMDoorParmGoupDetail writes it) with their parameters, by select type
-- 39800, which the query lists and the layout editor under it (CM's bill parameter panel) lays out by EditorRow/Column;
-- the parameters the group does not hold are listed beside it from select type 34902 (MM's dbo.MMBOMDoorParm, not
-- forbidden); a double-click on one adds it to the group (MM's 1003203, BLLMMBOMDoorParmGoupDetail.InsertGroupDetail:
-- next free cell, width 2). The parameter table has no editor width, use type, formula or code class: none are shown.
create table dbo.MMBOMDoorParmGoupDetail (
	DoorParmGoupDetailID	t_BigID identity(1, 1) primary key,
	DoorParmGroupHeaderID	t_BigID not null,
	BOMDoorParmID		t_BigID not null,
	EditorRow		t_Status null,
	EditorColumn		t_Status null,
	EditorWidth		t_Status null,
	EditorHeight		t_Status null,
	BOMDoorParmAlias	t_nDesc null,
	BOMDoorParmIsVerify	t_Bool null
)
go
create view dbo.MMBOMDoorParmGoupDetailParm as
select d.DoorParmGoupDetailID, d.DoorParmGroupHeaderID, d.BOMDoorParmID, isnull(d.EditorRow, 0) as EditorRow,
	isnull(d.EditorColumn, 0) as EditorColumn, isnull(d.EditorWidth, 1) as EditorWidth, isnull(d.EditorHeight, 1) as EditorHeight,
	d.BOMDoorParmAlias, d.BOMDoorParmIsVerify, p.BOMParmCode, p.BOMParmName, p.ParmCodeContent, p.ControlType, p.Forbidden,
	0 as DoorParmUseType, cast(null as nvarchar(255)) as BOMDoorParmFormula, 0 as NCodeClassID, cast(null as nvarchar(50)) as NCode
from dbo.MMBOMDoorParmGoupDetail d inner join dbo.MMBOMDoorParm p on p.BOMDoorParmID = d.BOMDoorParmID
go
create view dbo.MMBOMDoorParm4Group as
select p.BOMDoorParmID, p.BOMParmCode, p.BOMParmName, p.ParmCodeContent, p.ParamType, p.ControlType, p.Forbidden,
	cast(null as int) as EditorWidth
from dbo.MMBOMDoorParm p
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39800, 'MMBOMDoorParmGoupDetailParm', 'DoorParmGoupDetailID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 34902, 'MMBOMDoorParm4Group', 'BOMDoorParmID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10032, N'参数分组明细', 'DoorParmGoupDetailID', 'DoorParmGoupDetailID', 39800, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10032, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from ( select 1 as ShowSeq, 'DoorParmGoupDetailID' as FieldName, N'明细ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'BOMParmCode', N'参数编码', 't_Code', 1 union all
	select 3, 'BOMParmName', N'参数名称', 't_nDesc', 1 union all
	select 4, 'EditorRow', N'行', 't_Status', 1 union all
	select 5, 'EditorColumn', N'列', 't_Status', 1 union all
	select 6, 'EditorWidth', N'宽度', 't_Status', 1 union all
	select 7, 'DoorParmUseType', N'使用类型', 't_Status', 1 union all
	select 8, 'BOMDoorParmFormula', N'参数公式', 't_Formula', 1 ) f
-- The page's save (the query's action MultiSubmit) writes the layout editor's cells and sizes of the lines (MM's 1003204,
-- UpdateParmLocation) and reads the lines again.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10032, 1, 'MultiSubmit', N'保存', 'C1', 1, 1, 1, 1, 1, 1 )
go
-- BD (058), the aluminium series page (31032, DoorGlassMainForm): its series tree (TSFactorySeries_tv) reads the
-- factory series (select type 1102100, dbo.SLFactorySeries: the tree by ParentFactorySeriesID, each series' aluminium
-- settings) and the series' window items (1001600, MM's items, whose door header names its series by FactorySeriesID:
-- the view is widened above with the series' settings the page shows for the selected item).
create table dbo.SLFactorySeries (
	FactorySeriesID		t_BigID identity(1, 1) primary key,
	FactorySeriesName	t_nDesc null,
	ParentFactorySeriesID	t_BigID null,
	FactorySeriesIsLeaf	t_Bool not null default 0,
	DoorStructSeriesID	t_BigID null,
	FixedYTType		t_Status not null default 0,
	FanYTType		t_Status not null default 0,
	PushMeterialType	t_Status not null default 0,
	IsFixedConvert		t_Bool not null default 0,
	IsActivityConvert	t_Bool not null default 0,
	IsFrameContainWood	t_Bool not null default 0,
	IsFanContainWood	t_Bool not null default 0,
	IsYTContainWood		t_Bool not null default 0,
	IsShaShanContainWood	t_Bool not null default 0,
	IsContainShaShanFrame	t_Bool not null default 0,
	IsContainShaShan	t_Bool not null default 0,
	GlassLayerDiffQty	t_Qty null,
	LockShowType		t_Status not null default 0,
	FrameWidth		t_Qty null,
	StickWidth		t_Qty null
)
go
-- The series' parameter values the page's upper panel (SLFactoryCollection) shows (select type 1102000: each value
-- and its picture with its constant parameter's code, name, kind and place).
create table dbo.SLConstParameter (
	ConstParameterID	t_BigID identity(1, 1) primary key,
	ConstParameterCode	t_nCode null,
	ConstParameterName	t_nDesc null,
	SeriesParameterType	t_Status not null default 0,
	SeriesParameterIndex	t_ID not null default 0
)
create table dbo.SLSeriesParamValue (
	SeriesParamValueID	t_BigID identity(1, 1) primary key,
	FactorySeriesID		t_BigID not null,
	ConstParameterID	t_BigID not null,
	ConstParameterValue	t_nDesc null,
	ParameterImage		varbinary(max) null
)
go
create view dbo.SLSeriesParamValueQuery as
select v.SeriesParamValueID, v.FactorySeriesID, v.ConstParameterID, v.ConstParameterValue, v.ParameterImage,
	p.ConstParameterCode, p.ConstParameterName, p.SeriesParameterType, p.SeriesParameterIndex
from dbo.SLSeriesParamValue v inner join dbo.SLConstParameter p on p.ConstParameterID = v.ConstParameterID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1102100, 'SLFactorySeries', 'FactorySeriesID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1102000, 'SLSeriesParamValueQuery', 'SeriesParamValueID' )
go
-- The series' materials the page's lower grid lists (business object 11039, MaterialManager_Query, queried with the
-- selected FactorySeriesID; select type 1103900: dbo.SLMaterial, whose ChildBOMDoorHeaderID MM's child BOM header
-- insert sets, with the child item's code and name).
create table dbo.SLMaterial (
	MaterialID		t_BigID identity(1, 1) primary key,
	FactorySeriesID		t_BigID null,
	ChildItemNCodeID	t_BigID null,
	ChildBOMDoorHeaderID	t_BigID null,
	BOMDoorStructNCodeName	t_nDesc null,
	GTFittingValue		t_nDesc null,
	Description		t_nDesc null
)
go
create view dbo.SLMaterialQuery as
select m.MaterialID, m.FactorySeriesID, m.ChildItemNCodeID, c.NCode as ChildItemNCode, c.NCodeName as ChildItemNCodeName,
	m.ChildBOMDoorHeaderID, m.BOMDoorStructNCodeName, m.GTFittingValue, m.Description
from dbo.SLMaterial m left join dbo.BDNCode c on c.NCodeItemID = m.ChildItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1103900, 'SLMaterialQuery', 'MaterialID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11039, N'型材系列材料', 'MaterialID', 'MaterialID', 1103900, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11039, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'MaterialID' as FieldName, N'材料ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'ChildItemNCodeID', N'物料ID', 't_BigID', 0 union all
	select 3, 'ChildItemNCode', N'物料编码', 't_NumCode', 1 union all
	select 4, 'ChildItemNCodeName', N'物料名称', 't_nDesc', 1 union all
	select 5, 'ChildBOMDoorHeaderID', N'折弯表ID', 't_BigID', 0 union all
	select 6, 'Description', N'说明', 't_nDesc', 1 ) f
go

-- The out-stock page's fact tab (page 30100, SMInvoiceHeader4OutStockFact_q over object 10042, as the out-stock page's
-- fact tab opens its query: "_BizObjID=10042"): select type 10042 lists the order lines with their orders, customers and
-- items, the query keeping the lines planned for out-stock and not yet out (QueryFilterString.Filter4OutStockFactBill).
create view dbo.SMInvoiceDetail4OutStockFact as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, c.NCodeName as CustomerNCodeName, d.ItemNCodeID,
	i.NCodeName as ItemNCodeName, d.CustomBrand, d.InvoiceQty, d.SNQty, d.OutStockPlanQty, d.OutStockFactQty, d.OutStockedQty,
	d.OutStockStatus, d.InStockStatus, d.IsClosed, h.IsCompleted
from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10042, 'SMInvoiceDetail4OutStockFact', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, HideEditImageColumn, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10042, N'确认发货', 'InvoiceDetailID', 'InvoiceDetailID', 10042, 1, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10042, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10042, 1, 'InvoiceName', 'InvoiceName', N'订单编码', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10042, 2, 'ItemNCodeName', 'ItemNCodeName', N'产品', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10042, 3, 'OutStockFactQty', 'OutStockFactQty', N'本次发货数', 't_Qty', 60, 1, 1, 1, 1, 1, 1, 25 )
go

-- SM 068, the advance receipt bill (page 30024, SMInvoiceReceiveAdvance_b over business object 10102, as the receipt
-- lists open a receipt when advance gathering is on: "_BizObjID=10102&_PKeyValue=..&_PageStatus=_Edit&ReceiveNo=.."):
-- its header read by select type 10104 (RP's receipt headers) with the customer's advance use (CurrentAdvanceAmount,
-- CurrentShouldReceiveAmount) and the customer's advance balance (CustomerAdvanceReceived) the field reads by select type
-- 31100 (CustomerLeaveAdvanceAmount: BD's customer's CustomerAdvanceReceived less CustomerPaymentAmount, the columns 050's
-- DALSMReceiveAmount keeps them in, widened in place with the view);
-- its lines are the receipts' lines (object 10012: select type 10012, saved by 1002600 / 1002601) and their source
-- details (object 10267), its two children. The save (C1: the bill's sum check; its orders checked by 1002603, then SMI)
-- updates the header by 1001003 and the lines by 1002601; a new one by 1001001 and 1002600.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10102, N'收款单', 'ReceiveNo', 'ReceiveNo', 10104, 10104, 1, 0, 1, 0 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10102, 10012 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10102, 10267 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 1, 'ReceiveNo', N'收款单号', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 2, 'ReceiveName', N'单据编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 0, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 3, 'CustomerNCodeID', N'客户', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 5, 'OriginalReceiveAmount', N'收款金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 2, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 6, 'CustomerAdvanceReceived', N'可用预收款', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 2, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 7, 'CurrentAdvanceAmount', N'本次使用预收', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 3, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 8, 'CurrentShouldReceiveAmount', N'本次应收', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 3, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 9, 'OriginalDiscountAmount', N'折扣金额', 't_Amount', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 10, 'OriginalAmount4Discount', N'折后金额', 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 4, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10102, 11, 'Description', N'备注', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 5, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10102, 0, N'收款单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10102, 1, 'AddSubmit', N'保存', 'C1&RF&SMI-1001001&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10102, 2, 'EditSubmit', N'保存', 'C1&RF&SMI-1001003&EV', 1, 1, 0, 0, 1, 1 )
go

-- CM (059) (tests/Client/CMBatchSeriesUpdateTests.cs): the factories of the batch series update (page 46014,
-- BDFactory_q, as CMSystemSetting 191 opens it with _BizObjID=20067). The object is read by its SP, SB's 8001013
-- (BLLSLAutoUpdate_GetBDFactory, the vendor's factories for the customer type the query adds to the SP's
-- parameters); the page's confirm action hands the factories ticked in Z_Select to the series update window, its
-- buy action opens the formula purchase.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20067, N'批量更新', 'FactoryShortName', 'FactoryShortName', 8001013, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20067, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20067, 1, 'FactoryShortName', 'FactoryShortName', N'工厂简称', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20067, 2, 'FactoryName', 'FactoryName', N'工厂名称', 't_Desc', 200, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20067, 1, 'btnConfirm', N'确定', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20067, 2, 'btnBuy', N'购买', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- SM 068, the material configuration (tests/Client/SMMaterialConfigurationListsTests.cs): the profile list (page 30030, BDMaterialDetail_q
-- over object 10130 as the configuration 30029 opens it: "_BizObjID=10130"). Its series tree reads select type 1006601,
-- the code items of a series class (2061 profiles, 2068 glass, 2067 fittings) as tree rows (BDNCodeTreeQuery's columns
-- and the class, which the pages filter on); a chosen series lists the items of MM's dbo.MMItemBase of that series and
-- its sub-series (the query adds NCodeForbidden = 0, ItemType and MeterialSeriesNCodeID in (...)) with their codes.
-- The page's ingot price (063's CommonHelper.GetMeterialPrice: object 1013000's record of an empty key, the row marked
-- IsBasePrice) reads MM's dbo.MMItemBaseMeterialPrice as 045's DALMMItemBaseMeterialPrice writes it. A name, rate or
-- thickness edited in the list is saved at once by MM's 1001906 (BLLMMItemBase.UpdateMaterial, 045's
-- DALMMItemBase_UpdateMaterial: dbo.MMItemBase is widened in place with the columns it writes).
create view dbo.BDNCodeSeriesTreeQuery as
select NCodeItemID, NCodeClassID, NCodeItemID as fTVItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID, NCode as fTVItemText,
	NCodeName as fTVItemName, NCodeNameFull, Description, NCodeClassID as fTVNCodeClassID, NCodeIsLeaf as fTVNCodeIsLeaf,
	NCodeForbidden, NCodeItemID as ShowSeq, 0 as ShowType, 0 as ClassIsUserDefine, NCodeLevel
from dbo.BDNCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1006601, 'BDNCodeSeriesTreeQuery', 'NCodeItemID' )
go
create view dbo.BDMaterialDetailQuery as
select i.NCodeItemID, c.NCode, c.NCodeName, c.NCodeForbidden, c.Description, i.ItemType, i.MeterialSeriesNCodeID,
	i.ItemModel, i.WallThickness, i.IsCutoffMeterial, i.ItemSndUOMRate, i.ItemIsLockRate, i.UOMGroupID, i.SndUOMID,
	i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3, i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
	i.PurchaseUOMID, i.StockBillUOMID, i.SalesUOMID, i.ComputeUOMID, i.ChargeAmount, i.PurchasePrice, i.ItemEvaluatePrice
from dbo.MMItemBase i inner join dbo.BDNCode c on c.NCodeItemID = i.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10130, 'BDMaterialDetailQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10130, N'型材', 'NCodeItemID', 'NCodeItemID', 10130, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10130, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'NCodeItemID' as FieldName, N'物料ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'NCode', N'铝材编码', 't_NumCode', 1, 1 union all
	select 3, 'NCodeName', N'铝材名称', 't_nDesc', 1, 0 union all
	select 4, 'ItemSndUOMRate', N'米重', 't_Float', 1, 0 union all
	select 5, 'WallThickness', N'壁厚', 't_Qty', 1, 0 union all
	select 6, 'Description', N'备注', 't_nDesc', 1, 0 ) f
go
create table dbo.MMItemBaseMeterialPrice (
	MeterialPriceID		t_BigID identity(1, 1) primary key,
	MeterialPrice		t_Price null,
	IsBasePrice		t_Bool not null default 0,
	ChangeBy		t_nUser null,
	ChangeTime		t_DTSmall null
)
go
create view dbo.MMItemBaseMeterialPriceQuery as
select MeterialPriceID, MeterialPrice, IsBasePrice, ChangeBy, ChangeTime, N'' as PriceBook
from dbo.MMItemBaseMeterialPrice
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1013000, 'MMItemBaseMeterialPriceQuery', 'MeterialPriceID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 1013000, N'铝锭价', 'PriceBook', 'MeterialPriceID', 1013000, 0, 1, 0 )
go
-- The list's item-company pane (068's ItemCompanyQuery over object 10160, the profiles' settings; 10161 glass, 10162
-- fittings), loaded with the list's current row: the presets of dbo.MMItemCompany of that item (ItemNCodeID = the row's
-- NCodeItemID) with the item's code and name, as MM's 1016000/1016001 (BLLMMItemCompany) write them.
create view dbo.MMItemCompanySettingQuery as
select m.ItemCompanyID, m.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, m.ItemAttrib1, m.ItemAttrib2, m.ItemAttrib3,
	m.ItemAttrib4, m.ItemAttrib5, m.ItemAttrib6, m.SndUOMRate, m.IsLockRate, m.LowStorage, m.HightStorage, m.SaftyStorage,
	m.ColorChargeAmount, m.SafetyFactor, m.CargoPosition, m.PurchasePrice
from dbo.MMItemCompany m left join dbo.BDNCode c on c.NCodeItemID = m.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10160, 'MMItemCompanySettingQuery', 'ItemCompanyID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10160, N'型材物料设置', 'ItemCompanyID', 'ItemCompanyID', 10160, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10160, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'ItemCompanyID' as FieldName, N'设置ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'ItemAttrib1', N'长度', 't_Qty', 1, 0 union all
	select 3, 'ItemAttrib4', N'颜色', 't_nDesc', 1, 0 union all
	select 4, 'SndUOMRate', N'米重', 't_Float', 1, 0 ) f
go
-- The glass and fitting lists (pages 30031 BDGlassDetail_q over object 10131, 30032 BDPartsDetail_q over 10132, the
-- configuration's other two tabs): the items of select type 10130 (their queries add ItemType 2 or 3 and the series or
-- class chosen in their trees, 2068 glass series, 2067 fitting classes); the glass list's settings pane reads 10161.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10131, N'玻璃', 'NCodeItemID', 'NCodeItemID', 10130, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10132, N'配件及辅助料', 'NCodeItemID', 'NCodeItemID', 10130, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowUpdate, HideEditImageColumn )
values ( 10161, N'玻璃物料设置', 'ItemCompanyID', 'ItemCompanyID', 10160, 1, 1, 0, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select b.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'NCodeItemID' as FieldName, N'物料ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'NCode', N'编码', 't_NumCode', 1, 1 union all
	select 3, 'NCodeName', N'名称', 't_nDesc', 1, 0 union all
	select 4, 'Description', N'备注', 't_nDesc', 1, 0 ) f
	cross join ( select 10131 as BizObjID union all select 10132 ) b
go

-- CM 059, page 46009 (CMParmSetting, "46009?BOMDoorHeaderID=<id>"): its bill parameter panel's layout save (MM's 1001207)
-- reads the door's parameters again and shows their values on the door by select type 34901: MM's dbo.MMBOMDoorParmValue
-- (made in the factory series section above) with its parameter's code class; IsDBTypeDiff is the value row's DoorParmDBType
-- differing from its parameter's; the values carry no code item (NCodeItemID).
go
create view dbo.MMBOMDoorParmValueOfDoor as
select v.BOMDoorHeaderID, v.BOMDoorParmID, v.BOMDoorParmValue, p.BOMParmCode, p.NCodeClassID,
	case when v.DoorParmDBType <> p.DoorParmDBType then 1 else 0 end as IsDBTypeDiff, cast(null as bigint) as NCodeItemID
from dbo.MMBOMDoorParmValue v inner join dbo.MMBOMDoorParm p on p.BOMDoorParmID = v.BOMDoorParmID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 34901, 'MMBOMDoorParmValueOfDoor', 'BOMDoorParmID' )
go
-- SM 068, page 30047 (frmAddNewItemNCodeName): the copy of an item under a new name (MM's 1001805,
-- BLLMMBOMDoorHeaderAndPram.Copy) copies its door's formulas (DALMMBOMDoorHeaderAndPram.WPFormula*_Copy) and its
-- multi-variable formula headers (WPFormulaMoreVariableHeader_Copy).
create table dbo.WPFormula (
	FormulaID		t_BigID identity(1, 1) primary key,
	FormulaCode		t_nDesc null,
	FormulaName		t_nDesc null,
	DoorParmDBType		t_Status null,
	BOMDoorHeaderID		t_BigID null,
	ProgramID		t_BigID null,
	FormulaOperateType	t_Status null,
	MoreConditionColumnCount int null,
	FormulaParmType		t_Status null,
	IsApproved		t_Bool null,
	ApprovedBy		t_nUser null,
	ApproveTime		datetime null,
	GenerateSQL		nvarchar(max) null,
	ElseValueFormula	nvarchar(max) null,
	FormulaParmInitType	t_Status null,
	AnalogValue		t_nDesc null,
	FormulaParmTypeRefID	t_BigID null,
	Description		t_nDesc null,
	BOMDoorParmID		t_BigID null
)
create table dbo.WPFormulaMoreVariableHeader (
	FormulaMoreVariableHeaderID	t_BigID identity(1, 1) primary key,
	ConditionColumnCount	int null,
	BOMDoorHeaderID		t_BigID null,
	ProgramID		t_BigID null,
	Variable1FormulaID	t_BigID null,
	Variable2FormulaID	t_BigID null,
	Variable3FormulaID	t_BigID null,
	Variable4FormulaID	t_BigID null,
	Variable5FormulaID	t_BigID null,
	FormulaParmType		t_Status null,
	VariableColumnCount	int null,
	FormulaParmInitType	t_Status null,
	FormulaParmTypeRefID	t_BigID null
)
create table dbo.MMBOMDoorParmValueLimit (
	BOMDoorParmValueLimitID	t_BigID identity(1, 1) primary key,
	BOMDoorHeaderID		t_BigID null,
	BOMDoorParmID		t_BigID null,
	NCodeItemID		t_BigID null
)
create table dbo.MMBOMDoorDetailImage (
	BOMDoorDetailImageID	t_BigID identity(1, 1) primary key,
	BOMDoorHeaderID		t_BigID null,
	ChildItemDesc		t_nDesc null,
	ChildItemQtyFormula	t_Formula null,
	ChildItemQtyValue	t_Qty null,
	ChildItemQtyValueFinal	t_Qty null,
	SteelImageID		t_BigID null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		t_DT null,
	ChildItemQtyFormulaGen	t_Formula null,
	SteelImageContent	varbinary(max) null
)
create table dbo.MMBOMDoorDetailImageFormula (
	BOMDoorDetailImageFormulaID	t_BigID identity(1, 1) primary key,
	BOMDoorDetailImageID	t_BigID null,
	DoorImageLenCode	t_nDesc null,
	DoorImageLenFormula	t_Formula null,
	DoorImageLenValue	t_Qty null,
	DoorImageLenFormulaGen	t_Formula null,
	ImageFormulaSeq		t_ID null,
	DoorImageLenName	t_nDesc null,
	Description		t_nDesc null,
	EditorX			int null,
	EditorY			int null,
	EditorWidth		int null,
	EditorHeight		int null,
	EditorType		t_Status null
)
go

-- A customer's item list (page 31010, CustomerItem_q over business object 2226, as the customer page's NCode_Edit
-- opens it with "CustomerNCodeID"): the customer's own codes of the items (dbo.BDCustomerItem), listed by select type
-- 211400, the one IM's stock bill reads them by (CustomerItemNCode per ItemNCodeID under "CustomerNCodeID= ..").
create table dbo.BDCustomerItem (
	CustomerItemID		t_BigID identity(1, 1) primary key,
	CustomerNCodeID		t_BigID not null,
	ItemNCodeID		t_BigID not null,
	CustomerItemNCode	t_Code null,
	CustomerItemNCodeName	t_nDesc null
)
go
create view dbo.BDCustomerItemQuery as
select ci.CustomerItemID, ci.CustomerNCodeID, ci.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName,
	ci.CustomerItemNCode, ci.CustomerItemNCodeName
from dbo.BDCustomerItem ci left join dbo.BDNCode c on c.NCodeItemID = ci.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 211400, 'BDCustomerItemQuery', 'CustomerItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 2226, N'客户物料', 'CustomerItemID', 'CustomerItemID', 211400, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2226, 1, 'ItemNCode', 'ItemNCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2226, 2, 'ItemNCodeName', 'ItemNCodeName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 2226, 3, 'CustomerItemNCode', 'CustomerItemNCode', N'客户物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- BD (058) (tests/Client/BDRecordLocksAndPickersTests.cs): the record locks (page 31023, Locker_q over business object
-- 10064, the object of SB's lock code 1006400): the locks of dbo.SBLocker listed by select type 10064; the toolbar's
-- btnUnlock (SA) frees each selected lock by 1006400 (BLLSBLocker.Unlock, 049's DALSBLocker) and requeries.
create view dbo.SBLockerQuery as
select LockerID, SessionID, LoginName, LockTable, LockPKeyValue, LockDesc from dbo.SBLocker
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10064, 'SBLockerQuery', 'LockerID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10064, N'记录锁', 'LockerID', 'LockerID', 10064, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10064, 1, 'LockerID', 'LockerID', N'锁ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10064, 2, 'LoginName', 'LoginName', N'用户', 't_nUser', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10064, 3, 'LockTable', 'LockTable', N'对象', 't_Desc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10064, 4, 'LockDesc', 'LockDesc', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10064, 1, 'btnUnlock', N'解锁', 'SA-1006400&RG', 1, 1, 1, 1, 1, 1, 1 )
go
-- The item picker (page 31050, BDMMItenBaseAllReturn over business object 31050): the items of select type 10130 (MM's
-- items with their codes) under its opener's CustomerCriteria; its criteria adapter hooks the series editor
-- MeterialSeriesNCodeID, so the object's criteria has it.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31050, N'物料', 'NCodeItemID', 'NCodeItemID', 10130, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 31050, 1, 'MeterialSeriesNCodeID', N'系列', 't_BigID', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 31050, 1, 'NCode', 'NCode', N'物料编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 31050, 2, 'NCodeName', 'NCodeName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go
-- IM (061): the source stock bills (page 38018, IMStockBillHeaderRef_q over business object 11180, as a stock bill's
-- source button opens it for its bill relation, whose rows are in no file; the profile, glass and fitting bills add
-- "ItemType = 1/2/3" to the relation's _SourceBillFilter): the stock bills' lines with their bill and the item's type,
-- listed by select type 1014323 under that filter and the relation's source fields (_FiltSourceFields); its select
-- button (btnSelect, C1) returns the chosen lines to the prompting bill (PromptReturn).
create view dbo.IMStockBillHeaderRefQuery as
select d.StockBillDetailID, h.StockBillNo, h.StockBillName, h.BDBillClassID, h.IsRedBill, h.BillDate, h.ApproveStatus, d.WarehouseNCodeID, h.TargetWarehouseNCodeID,
	w.NCodeName as WarehouseNCodeName, d.ItemNCodeID, c.NCode as ItemNCode, c.NCodeName as ItemNCodeName, i.ItemType, d.PureQty, d.CostPrice
from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
	left join dbo.BDNCode w on w.NCodeItemID = d.WarehouseNCodeID left join dbo.BDNCode c on c.NCodeItemID = d.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014323, 'IMStockBillHeaderRefQuery', 'StockBillDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 11180, N'库存单据来源', 'StockBillDetailID', 'StockBillDetailID', 1014323, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11180, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'StockBillName' as FieldName, N'单据编号' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'BillDate', N'单据日期', 't_DTSmall' union all
	select 3, 'ItemNCode', N'物料编码', 't_NumCode' union all
	select 4, 'PureQty', N'数量', 't_Qty' ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11180, 1, 'btnSelect', N'选择', 'C1', 1, 1, 1, 1, 1, 1 )
go

-- IM (061): a new stock count (page 38011, StockCheckHeader_add over business object 426, as the count list's add
-- button opens it): the count's warehouse, end date and item filters, saved by 42404 (BLLStockCheckHeader.Create: the
-- header named by the warehouse's next count, its lines from the warehouse's balances unless the setting
-- IMStockCheckNotCreateDetail says no lines), then shown from the count headers (select type 42400).
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'IMStockCheckNotCreateDetail', N'盘点表不生成明细', N'0', 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 426, N'新增盘点表', 'StockCheckNo', 'StockCheckNo', 42400, 42400, 0, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 426, f.ShowSeq, f.FieldName, f.FieldCaption, f.DataType, 0, 1, 1, 1, 1, 1, f.Fixed, f.Fixed, f.CanBeEmpty, 50, f.EditorRow, f.EditorColumn, 1, 1
from (	select 1 as ShowSeq, 'WarehouseNCodeID' as FieldName, N'仓库' as FieldCaption, 't_BigID' as DataType, 0 as Fixed, 0 as CanBeEmpty, 1 as EditorRow, 0 as EditorColumn union all
	select 2, 'EndDate', N'截止日期', 't_DTSmall', 0, 1, 1, 1 union all
	select 3, 'ItemNCode', N'物料编码', 't_Code', 0, 1, 2, 0 union all
	select 4, 'MeterialSeriesNCodeID', N'物料系列', 't_BigID', 0, 1, 2, 1 union all
	select 5, 'Description', N'说明', 't_nDesc', 0, 1, 3, 0 union all
	select 6, 'StockCheckType', N'盘点类型', 't_Status', 1, 1, 4, 0 union all
	select 7, 'WarehouseItemType', N'仓库类型', 't_Status', 1, 1, 4, 1 ) f
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 426, 0, N'新增盘点表' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 426, 1, 'AddSubmit', N'保存', 'RF&SP-42404&EV', 1, 1, 1, 1, 0, 0 )
go

-- IM (061): a new material stock count (page 38023, IMMeterialStockCheckHeaderAdd_b over business object 11133, as
-- the count list opens it for material items): the count's warehouse, end date and item filters; its child object
-- 11134 lists the colours (BD's code items of class 1008, as the colours' prices list them) to tick for the count.
-- Its AddSubmit first asks select type 40104 (the stock bills) for the warehouse's unapproved bills before the end
-- date, then creates the count by 42404 and saves the ticked colours by 1113600 (dbo.IMStockCheckColorConfig).
create view dbo.IMStockCheckColorQuery as
select NCodeItemID, NCode, NCodeName, cast(0 as bit) as Visible
from dbo.BDNCode where NCodeClassID = 1008 and NCodeForbidden = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 40104, 'IMStockBillHeader', 'StockBillNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1113310, 'IMStockCheckColorQuery', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj )
values ( 11133, N'新增物料盘点表', 'StockCheckNo', 'StockCheckNo', 42400, 42400, 0, 1, 0, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 11133, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 426
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11133, 8, 'ItemNCodeTO', N'至物料编码', 't_Code', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 3, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11133, 9, 'StockCheckNo', N'盘点单号', 't_BigID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 5, 0, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11133, 0, N'新增物料盘点表' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11133, 1, 'AddSubmit', N'生成盘点表', 'RF&SP-42404&C1', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 11134, N'盘点颜色', 'NCodeItemID', 'NCodeItemID', 1113310, 'NCodeName', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11133, 11134 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11134, 1, 'Visible', 'Visible', N'选择', 't_Bool', 50, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 11134, 2, 'NCodeName', 'NCodeName', N'颜色', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- SM 068 to IM 061: the material orders' "create stock-out order" (page 30070 over object 10076, its query's
-- CustomAction btnCreateOutStockOrder) opens IM's profile stock-out bill (38002 over object 11101, class 122, as IM maps it) with the
-- checked lines: the list's lines gain what the button and the bill's lines read (the item, its kind MeterialItemType,
-- the order's type PreferenceBillMaterial and warehouses, the quantities already on stock-out bills (class 122, the
-- sale stock-out its bills carry) and still to go out,
-- the plan quantity and its "all" check: select type 1007600 now reads dbo.SMInvoiceMaterialPlanOutStockLine);
-- the bill's lines, object 11102 (select type 1110200), read the stock bill lines with what the button writes into them.
go
create view dbo.SMInvoiceMaterialPlanOutStockLine as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName,
	m.ItemType as MeterialItemType, d.InvoiceQty, d.SndInvoiceQty, d.OutStockStatus, h.IsAllowOutStock, h.ApproveStatus, h.IsCompleted,
	h.IsCanceled, h.AllowOutStockTime, h.PreferenceBill as PreferenceBillMaterial, w.NCodeName as WarehouseNCodeName,
	fw.NCodeName as FittingWarehouseNCodeName, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6,
	d.Description as DetailDescription, d.OriginalBillPrice, d.OriginalTotalAmount, d.AllCube, m.ItemIsLockRate, d.UOMID, d.UOM,
	d.SndUOMID, null as SndUOM, d.SndUOMRate, m.ItemSndUOMRate, null as StockBillUOMRate, null as STConvertRateType,
	null as STConvertRateDirect, null as STConvertRateFormula, null as ConvertRateType, null as ConvertRateDirect,
	isnull(g.PureQty, 0) as GenedDispatchQty, isnull(g.SndPureQty, 0) as GenedSndDispatchQty,
	d.InvoiceQty - isnull(g.PureQty, 0) as UnGenedDispatchQty, isnull(d.SndInvoiceQty, 0) - isnull(g.SndPureQty, 0) as UnGenedSndDispatchQty,
	0 as IsPlanOutStockAll, null as CurrentPlanQty
from dbo.SMInvoiceHeader h inner join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
	left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID left join dbo.BDNCode fw on fw.NCodeItemID = h.FittingWarehouseNCodeID
	left join ( select sd.InvoiceDetailID, sum(sd.PureQty) as PureQty, sum(sd.SndPureQty) as SndPureQty
		from dbo.IMStockBillDetail sd inner join dbo.IMStockBillHeader sh on sh.StockBillNo = sd.StockBillNo
		where sd.InvoiceDetailID is not null and sh.BDBillClassID = 122 group by sd.InvoiceDetailID ) g on g.InvoiceDetailID = d.InvoiceDetailID
go
create view dbo.IMStockBillDetailOutQuery as
select d.StockBillDetailID, d.StockBillNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.PureQty, d.CommonQty,
	d.SndPureQty, d.CostPrice, d.TotalAmount, d.SalePrice, d.SaleAmount, d.Description, d.CustomerTare, d.InvoiceNo, d.InvoiceDetailID,
	d.IsLockRate, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, m.UOMGroupID, d.UOMID, m.UOM,
	d.SndUOMID, null as SndUOM, d.SndUOMRate, d.StockBillUOMID, null as StockBillUOM, null as StockBillUOMRate, m.ItemSndUOMRate,
	null as STConvertRateType, null as STConvertRateDirect, null as STConvertRateFormula, null as ConvertRateFormula,
	null as ConvertRateDirect, null as ConvertRateType
from dbo.IMStockBillDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
go
update dbo.ERP_SPType set SPName = 'SMInvoiceMaterialPlanOutStockLine' where SPType = 1007600
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10076, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 0 as ShowSeq, 'Z_Select' as FieldName, N'选择' as FieldCaption, 't_Bool' as DataType, 0 as ReadOnly union all
	select 5, 'IsPlanOutStockAll', N'全部发货', 't_Bool', 0 union all
	select 6, 'CurrentPlanQty', N'本次计划数量', 't_Qty', 0 union all
	select 7, 'GenedDispatchQty', N'已生成出库数', 't_Qty', 1 union all
	select 8, 'SndInvoiceQty', N'订单支数', 't_Qty', 1 union all
	select 9, 'GenedSndDispatchQty', N'已生成出库支数', 't_Qty', 1 union all
	select 10, 'ItemIsLockRate', N'锁定换算', 't_Bool', 1 ) f
-- the line's profile shown after its order, and the long captions as wide as their text
update dbo.ERP_BizResult set ShowSeq = ShowSeq + 1 where BizObjID = 10076 and ShowSeq >= 3
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10076, 3, 'ItemNCodeName', 'ItemNCodeName', N'型材', 't_nDesc', 120, 1, 1, 1, 1, 1, 1, 0 )
update dbo.ERP_BizResult set Width = 120 where BizObjID = 10076 and FieldName in ( 'CurrentPlanQty', 'GenedDispatchQty' )
update dbo.ERP_BizResult set Width = 130 where BizObjID = 10076 and FieldName = 'GenedSndDispatchQty'
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10076, 1, 'btnCreateOutStockOrder', N'生成型材出库单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1110200, 'IMStockBillDetailOutQuery', 'StockBillDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 11101, N'型材出库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 122 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 11101, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11101, 7, 'CustomerNCodeID', N'客户ID', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 1, 1, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11101, 0, N'出库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11101, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 11102, N'型材出库单明细', 'StockBillDetailID', 'StockBillDetailID', 1110200, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11101, 11102 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11102, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11102, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 0, 0, 1, 1, 25
from (	select 1 as ShowSeq, 'ItemNCodeID' as FieldName, N'物料ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'ItemNCode', N'型材编码', 't_Code', 1 union all
	select 3, 'PureQty', N'出库数量', 't_Qty', 1 union all
	select 4, 'InvoiceDetailID', N'订单明细ID', 't_BigID', 0 ) f
go

-- SM 068 to IM 061: the material orders' "create fitting stock-out order" (30070's btnCreateOutFittingStockOrder) opens
-- IM's fitting stock-out bill (38005 over object 11105, class 122) with the checked fitting lines, its lines object
-- 11106 reading the same stock bill lines as the profiles' 11102 (select type 1110200).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10076, 2, 'btnCreateOutFittingStockOrder', N'生成配件出库单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 11105, N'配件出库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 122 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 11105, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 11101
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11105, 0, N'出库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 11105, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 11106, N'配件出库单明细', 'StockBillDetailID', 'StockBillDetailID', 1110200, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11105, 11106 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11106, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11106, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 11102
go

-- SM 068 to IM 061: the order material list's "stock-out bill" (30018 over object 10039, its query's CustomAction
-- btnOutStockBill on the checked materials, under the list's Action btnMaterialList) opens IM's profile bill 38002
-- over object 10148 (the order's production picking, class 121) with the materials in its ImportItemInfo, which the
-- lines' result (StockBillDetailMeterial_Result) turns into lines when its first query comes back empty: select type
-- 10039 now reads dbo.SMInvoiceMeterialListLine, the list's columns with what the button sends per material (its item,
-- kind, the order line, its door structure and customer; the calculated BOM keeps no attributes here: length 0, no
-- colour); 10148's lines, object 10149 (select type 1014910), read the stock bill lines with the columns the import fills,
-- the item's code, name and ID among its result fields (its query points their prompts at object 20014). The items the
-- import reads by select type 30800 carry their units and charge (the result takes the line's secondary unit from them,
-- its charge reads ChargeAmount there): 30800 now reads dbo.BDNCodeItemUnitQuery, the codes' tree columns with them.
go
create view dbo.SMInvoiceMeterialListLine as
select c.BOMCustomerAutoID, c.BOMHeaderID, d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, c.BOMDoorFormulaType, c.BOMDoorStructID,
	i.NCode as ItemCode, i.NCodeName as ItemName, c.ChildItemQty, c.UOM, c.ChildItemNCodeID, m.ItemType, 0 as ItemAttrib1Value,
	0 as ItemAttrib2Value, 0 as ItemAttrib3Value, N'' as ItemAttrib4Value, N'' as ItemAttrib5Value, N'' as ItemAttrib6Value,
	d.CustomBrand, null as MaterialClassType, s.NCodeName as BOMDoorStructNCodeName, null as ItemDescription,
	cu.NCodeName as CustomerNCodeName, c.Description
from dbo.MMBOMDoorDetailCustomer c inner join dbo.SMInvoiceDetail d on d.BOMHeaderID = c.BOMHeaderID
	left join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo
	left join dbo.BDNCode i on i.NCodeItemID = c.ChildItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = c.ChildItemNCodeID
	left join dbo.BDNCode s on s.NCodeItemID = c.BOMDoorStructID left join dbo.BDNCode cu on cu.NCodeItemID = h.CustomerNCodeID
go
create view dbo.IMStockBillDetailImportQuery as
select d.StockBillDetailID, d.StockBillNo, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, d.PureQty, d.CommonQty,
	d.SndPureQty, d.CostPrice, d.TotalAmount, d.Description, d.InvoiceNo, d.InvoiceDetailID, d.BOMCustomerAutoID, d.IsLockRate,
	d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.UOMID, d.SndUOMID, d.SndUOMRate,
	m.ItemSndUOMRate, d.SMDetailCustomBrand, null as InvoiceName, null as MaterialClassType, null as BOMDoorStructNCodeName,
	null as ItemDescription, null as CustomerNCodeName
from dbo.IMStockBillDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
go
create view dbo.BDNCodeItemUnitQuery as
select n.NCodeItemID, n.fTVParentItemID, n.NCode, n.NCodeName, n.NCodeIsLeaf, n.NCodeClassID, m.UOMGroupID, m.SndUOMID, m.ChargeAmount,
	m.IsRestrainBill
from dbo.BDNCodeItemQuery n left join dbo.MMItemBase m on m.NCodeItemID = n.NCodeItemID
go
update dbo.ERP_SPType set SPName = 'SMInvoiceMeterialListLine' where SPType = 10039
update dbo.ERP_SPType set SPName = 'BDNCodeItemUnitQuery' where SPType = 30800
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10039, 0, 'Z_Select', 'Z_Select', N'选择', 't_Bool', 40, 1, 1, 0, 0, 1, 0, 10 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10039, 1, 'btnOutStockBill', N'生成出库单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014910, 'IMStockBillDetailImportQuery', 'StockBillDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 10148, N'生产领料单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 121 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10148, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10148, 0, N'领料单' )
-- its save, then its page's custom action (StockBillMeterialDetail_Bill: a bill made from optimized order lines marks them by 1014900)
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10148, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&C1&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10149, N'生产领料明细', 'StockBillDetailID', 'StockBillDetailID', 1014910, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10148, 10149 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10149, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10149, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 11102
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10149, 5, 'SndPureQty', 'SndPureQty', N'支数', 't_Qty', 100, 1, 1, 0, 0, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10149, 6, 'ItemNCodeName', 'ItemNCodeName', N'型材名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- IM (061): a stock bill approved from its page (38005 over object 10237; tests/Client/IMStockBillApproveDeleteAndCancelTests.cs): the page's
-- approve button (btnApprove, as StockBillDetailFitting_b names it) sends the page's record, read from the fields (RF),
-- to IM's 1014303 (BLLStockBillHeader.IMStockBillHeader_Approve, its StockBillNo the record's column), which marks the
-- bill approved and posts its lines to the warehouses' balances. A bill's number is in the record the page reads for a
-- bill it opens by its number, and in that of a bill just added there (its hidden field); the button is offered
-- on a bill opened for edit. Its UnApprove (the page's action name) takes the approval back by 1014304, which reads the
-- header's IsBalanced, BalanceStatus and TicketHeaderID (the bill's settlement and the summary bill it was made from).
-- The approval leaves the page in view (EV: the fields read-only), where the take-back is offered; the take-back
-- puts it back to edit (SE), as a bill opened for edit offers both. (The page never takes the _Approved state: the
-- bill's record carries no BillVersionDone.)
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10237, 3, 'btnApprove', N'审核', 'RF&SP-1014303&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10237, 4, 'UnApprove', N'反审核', 'RF&SP-1014304&SE', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- IM (061): the stock-in bills' list (38004 over 20054, a main menu) adds, approves and takes back its bills by its
-- toolbar: btnAddFitting (StockBillHeader_Query's custom action) opens a new fitting purchase receipt (38005 over
-- object 10164, class 102, as the list's OnUICreateEdit opens a fitting bill of that class), btnApprove and btnUnApprove
-- (the actions its result checks the rights of, VCV first: the operation of each chosen bill's class, refused by its
-- name) send the chosen bills to 1014303 and 1014304; its edit page the fitting bill page (a double click on a bill
-- opens it on its kind's page by the result's own handler). The receipt's fields and lines (object 10165) are the stock count's fitting
-- bill's (10237, 10238), its save, approve and take-back buttons theirs; a new number's prefix comes from its class
-- (102, the purchase receipts; the other classes are in the section of RP's tables).
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 102, N'采购入库', 1, 'CG', 'IMStockBillHeaderQuery' )
update dbo.ERP_BizObj set EditPageType = 38005 where BizObjID = 20054
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 1, 'btnAddFitting', N'新增配件入库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 2, 'btnApprove', N'审核', 'VCV&SA-1014303&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 3, 'btnUnApprove', N'反审核', 'VCV&SA-1014304&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, BDBillClassID, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10164, N'配件采购入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 102, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10165, N'采购入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10164, 10165 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 10165, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria where BizObjID = 10238
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10165, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 10238
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10164, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10164, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10164, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10164, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10164, 3, 'btnApprove', N'审核', 'RF&SP-1014303&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10164, 4, 'UnApprove', N'反审核', 'RF&SP-1014304&SE', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- The list's btnAddMeterial and btnAddGlass open the profile and glass purchase receipts (38002 over 10143, 38003 over
-- 10150, class 102; their lines 10144, 10151), as the stock count's profile and glass bills (10233/10234, 10235/10236).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 4, 'btnAddMeterial', N'新增型材入库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 5, 'btnAddGlass', N'新增玻璃入库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, BDBillClassID, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10143, N'型材采购入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 102, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10144, N'采购入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10143, 10144 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 10144, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria where BizObjID = 10234
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10144, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 10234
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10143, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10143, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10143, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10143, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10143, 3, 'btnApprove', N'审核', 'RF&SP-1014303&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10143, 4, 'UnApprove', N'反审核', 'RF&SP-1014304&SE', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, BDBillClassID, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10150, N'玻璃采购入库单', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 102, 1, 0, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 10151, N'采购入库明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10150, 10151 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 10151, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria where BizObjID = 10236
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10151, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 10236
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 10150, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10150, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10150, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10150, 2, 'EditSubmit', N'保存', 'RF&SMI-1014301&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10150, 3, 'btnApprove', N'审核', 'RF&SP-1014303&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10150, 4, 'UnApprove', N'反审核', 'RF&SP-1014304&SE', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- The new stock manager's (38029 over 11139) buttons that open IM's pages (its custom actions): the stock-in and
-- stock-out bills' lists (38004 over 20054 and 20069), the stock counts (38012) and a new count (38011, a dialog), the
-- stock value (38016), the in/out collection (38009), the daily report (38017) and the fiscal periods (38008). The
-- stock-out list is the stock-in list's over the bills whose class stocks out.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 20069, N'出库清单', 'StockBillNo', 'StockBillNo', 1014320, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20069, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 11121
-- The stock-out list's toolbar: its btnAddOutMeterial (StockBillHeader_Query's custom action) opens a production issue
-- of profiles (38002 over 10148, class 121, SM's section); its approve and take back as the stock-in list's.
update dbo.ERP_BizObj set EditPageType = 38005 where BizObjID = 20069
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 1, 'btnAddOutMeterial', N'新增型材出库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 2, 'btnApprove', N'审核', 'VCV&SA-1014303&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 3, 'btnUnApprove', N'反审核', 'VCV&SA-1014304&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 3, 'btnPurchaseInStockList', N'入库清单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 4, 'btnProduceOutStockList', N'出库清单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 5, 'btnStockCheckList', N'盘点清单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 6, 'btnStockCheck', N'盘点', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 7, 'btnFiscalPeriod', N'月结', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 8, 'btnItemInOutStock', N'收发存汇总', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 9, 'btnItemInOutDailyReport', N'收发日报', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 10, 'btnSettleAccount', N'结账', 'C1', 1, 1, 1, 1, 1, 1 )
-- The stock counts' list (38012 over 424): its add button (StockCheckHeader_Query's custom action btnOpenAdd) opens a
-- new count (38011 over 426, a dialog).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 424, 1, 'btnOpenAdd', N'新增', 'C1', 1, 1, 1, 1, 1, 1 )
-- The purchase receipts' pages (10143 profiles, 10150 glass, 10164 fittings, as the list's add buttons open them): each
-- field two columns wide (the framework's default span), the notes the row's four; the bill's kind (StockBillType:
-- 1 profiles, 2 glass, 3 fittings) is the page's own, a hidden field given by its default value; the date and the
-- warehouse needed; a save checks the fields (VF) and that the bill has a line (VCV) first.
update dbo.ERP_BizMaintenance set ColumnWidth = case FieldName when 'Description' then 4 else 2 end, EditorColumn = 2 * EditorColumn
where BizObjID in ( 10143, 10150, 10164 )
update dbo.ERP_BizMaintenance set Visible_Add = 0, Visible_Edit = 0, Visible_View = 0,
	DefaultValue = case BizObjID when 10143 then '1' when 10150 then '2' else '3' end
where BizObjID in ( 10143, 10150, 10164 ) and FieldName = 'StockBillType'
update dbo.ERP_BizMaintenance set CanBeEmpty = 0 where BizObjID in ( 10143, 10150, 10164 ) and FieldName in ( 'BillDate', 'WarehouseNCodeID' )
update dbo.ERP_BizMaintenance set FieldCaption = N'仓库' where BizObjID in ( 10143, 10150, 10164 ) and FieldName = 'WarehouseNCodeID'
update dbo.ERP_BizMTButton set ButtonCall = 'VF&VCV&' + ButtonCall where BizObjID in ( 10143, 10150, 10164 ) and MTButtonAction in ( 'AddSubmit', 'EditSubmit' )
-- and their lines taken, changed and removed in the grid
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID in ( 10144, 10151, 10165 )
-- Their lines' item, and PM's order lines' (10169, whose query points the item columns' prompt at object 20014), chosen
-- in the item cell's list (the cell's button, a prompt editor: its list the items of object 20014, select type 1001600
-- over dbo.MMItemBase with their codes): the cell keeps the chosen code, the line the item's id and name. The lines'
-- pages list the item's name as NCodeName (物料名称; out of view where a list shows the object's own columns).
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 20014, N'物料', 'ItemNCodeID', 'ItemNCodeID', 1001600, 1, 1, 0, 'ItemNCodeID', 'ItemNCode', 'ItemNCodeName', 'ItemNCode,ItemNCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20014, 1, 'ItemNCodeID', 'ItemNCodeID', N'物料ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20014, 2, 'ItemNCode', 'ItemNCode', N'物料编码', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20014, 3, 'ItemNCodeName', 'ItemNCodeName', N'物料名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 20014, 4, 'NCodeName', 'NCodeName', N'物料名称', 't_nDesc', 150, 0, 0, 1, 1, 1, 1, 25 )
update dbo.ERP_BizResult set ReadOnly = 0, HasPrompt = 1, PromptBizObjID = 20014, EditorType = 13, PromptReturnField = 'ItemNCode',
	TSIDColumnName = 'ItemNCodeID', TSCodeColumnName = 'ItemNCode', TSTextColumnName = 'ItemNCodeName', TSListColumns = 'ItemNCode,ItemNCodeName',
	TSValueMember = 2, TSGetFocusMember = 2, TSLostFocusMember = 2, TSInitIDColumn = 'ItemNCodeID', TSInitTextColumn = 'ItemNCodeName'
where BizObjID in ( 10144, 10151, 10165, 10169 ) and FieldName = 'ItemNCode'
-- PM's order lines: their item chosen so too, its id kept out of view
update dbo.ERP_BizResult set Visible = 0, ReadOnly = 1 where BizObjID = 10169 and FieldName = 'ItemNCodeID'
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID = 10169
go
-- SB (067) (tests/Client/SBPermissionListFieldAndDataRightsTests.cs): the rights pages that query their business objects by an SP
-- code (BLLSBPermission, over DALSBPermissionOperation), with the values their presentations send:
-- the rights list (220, PermissionList, object 14 as the users' page opens it) by 1401 (BrowseMode 1: a user's or a
-- group's rights in the systems ticked, T0 all; 2: the users' and groups' ticked rights in one system, T0 all; 0, no
-- filter chosen yet: none), its filter dialog listing the users and groups by select type 1400; a field's rights
-- (224, PermissionField, object 36 as the field rights page 223 opens it) by 3601: the user's or group's rights
-- (dbo.SBPermissionField) on each level of the fields under rights control (the field, under its parent operation
-- group, under its operation group: dbo.SBPermissionControlFieldLevel), none saved where no row; a field's data
-- rights (226, PermissionData, object 39 as the data rights page 225 opens it) by 3900: the user's or group's rows
-- of dbo.SBPermissionData at the level chosen.
create view dbo.SBPermissionControlFieldLevel as
select 0 as FieldLevel, c.FieldName, '' as ParentOperationGroupCode, '' as OperationGroupCode from dbo.SBPermissionControlField c
union
select 1, c.FieldName, g.ParentOperationGroupCode, '' from dbo.SBPermissionControlField c inner join dbo.SBOperationGroup g on g.OperationGroupCode = c.OperationGroupCode
union
select 2, c.FieldName, g.ParentOperationGroupCode, c.OperationGroupCode from dbo.SBPermissionControlField c inner join dbo.SBOperationGroup g on g.OperationGroupCode = c.OperationGroupCode
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1400, 'SBUserGroupAndUser', 'ID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 14, N'权限列表', 'ListPermissionID', 'ListPermissionID', 0, 1401, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 36, N'字段权限设置', 'PermissionControlFieldID', 'PermissionControlFieldID', 0, 3601, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 39, N'数据权限设置', 'PermissionDataID', 'PermissionDataID', 0, 3900, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select f.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 14 as BizObjID, 1 as ShowSeq, 'ListSystemName' as FieldName, N'系统名称' as FieldCaption, 't_nDesc' as DataType, 1 as Visible, 1 as ReadOnly union all
	select 14, 2, 'ListOperationName', N'业务操作', 't_nDesc', 1, 1 union all
	select 14, 3, 'ListPermissionType', N'权限类别', 't_nDesc', 1, 1 union all
	select 14, 4, 'ListPermissionID', N'权限范围ID', 't_ID', 0, 1 union all
	select 14, 5, 'ListPermissionName', N'权限范围', 't_nDesc', 1, 1 union all
	select 14, 6, 'ListUserName', N'用户名', 't_nDesc', 1, 1 union all
	select 36, 1, 'FieldLevel', N'级别', 't_ID', 0, 1 union all
	select 36, 2, 'FieldName', N'字段', 't_Desc', 1, 1 union all
	select 36, 3, 'FieldCaption', N'字段名称', 't_nDesc', 1, 1 union all
	select 36, 4, 'ParentOperationGroup', N'上级操作组', 't_nDesc', 1, 1 union all
	select 36, 5, 'OperationGroup', N'操作组', 't_nDesc', 1, 1 union all
	select 36, 6, 'RightByParent', N'继承上级', 't_Bool', 1, 0 union all
	select 36, 7, 'RightFieldQuery', N'查看', 't_Bool', 1, 0 union all
	select 36, 8, 'RightFieldEdit', N'编辑', 't_Bool', 1, 0 union all
	select 39, 1, 'FieldLevel', N'级别', 't_ID', 0, 1 union all
	select 39, 2, 'FieldName', N'字段', 't_Desc', 1, 1 union all
	select 39, 3, 'FieldCaption', N'字段名称', 't_nDesc', 1, 1 union all
	select 39, 4, 'ParentOperationGroupCode', N'上级操作组编码', 't_Desc', 0, 1 union all
	select 39, 5, 'ParentOperationGroup', N'上级操作组', 't_nDesc', 1, 1 union all
	select 39, 6, 'OperationGroupCode', N'操作组编码', 't_Desc', 0, 1 union all
	select 39, 7, 'OperationGroup', N'操作组', 't_nDesc', 1, 1 union all
	select 39, 8, 'UserGroupID', N'用户组ID', 't_ID', 0, 1 union all
	select 39, 9, 'UserID', N'用户ID', 't_ID', 0, 1 union all
	select 39, 10, 'RightByParent', N'继承上级', 't_Bool', 0, 1 union all
	select 39, 11, 'AuthorizeObject', N'授权对象', 't_nDesc', 1, 0 union all
	select 39, 12, 'RightDataQuery', N'查看', 't_Bool', 1, 0 union all
	select 39, 13, 'RightDataUpdate', N'修改', 't_Bool', 1, 0 union all
	select 39, 14, 'RightDataDelete', N'删除', 't_Bool', 1, 0 ) f
go
-- their toolbars' filter button: the rights list's opens its filter dialog, the field and data rights' button
-- adapters hide it
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select b.BizObjID, 1, 'btnFilter', N'过滤', 'C1', 1, 1, 1, 1, 1, 1 from ( select 14 as BizObjID union all select 36 union all select 39 ) b
go
-- SM 068 to IM 061: the order materials to stock in (page 30075 over object 3130, as SMMaterialInStockFilterTests open
-- it; no file names the select type: ours is 313000) list the order lines with what its CustomAction btnProduceInStock
-- checks and carries into IM's profile production stock-in bill (38002 over object 20063, class 101, as IM's stock bill
-- list opens that class): the quantities already on such bills and still to stock in (dbo.SMInvoiceMaterialInStockLine).
-- The bill's lines, object 20064, read the stock bill lines as the profile stock-out's 11102 (select type 1110200).
go
create view dbo.SMInvoiceMaterialInStockLine as
select d.InvoiceDetailID, d.InvoiceNo, h.InvoiceName, h.CustomerNCodeID, h.PreferenceBill as PreferenceBillMaterial, d.ItemNCodeID,
	i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, m.UOMGroupID, d.UOMID, m.UOM, d.InvoiceQty, d.SndInvoiceQty,
	d.OriginalBillPrice, d.OriginalTotalAmount, d.AllCube, m.ItemIsLockRate, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3,
	d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.SndUOMID, null as SndUOM, d.SndUOMRate, null as StockBillUOMRate,
	null as ConvertRateType, null as ConvertRateFormula, null as ConvertRateDirect, null as STConvertRateType,
	null as STConvertRateFormula, null as STConvertRateDirect, h.IsCompleted, h.IsCanceled,
	d.InvoiceQty - isnull(g.PureQty, 0) as UnGenedInStockQty, isnull(d.SndInvoiceQty, 0) - isnull(g.SndPureQty, 0) as UnGenedSndInStockQty
from dbo.SMInvoiceHeader h inner join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
	left join ( select sd.InvoiceDetailID, sum(sd.PureQty) as PureQty, sum(sd.SndPureQty) as SndPureQty
		from dbo.IMStockBillDetail sd inner join dbo.IMStockBillHeader sh on sh.StockBillNo = sd.StockBillNo
		where sd.InvoiceDetailID is not null and sh.BDBillClassID = 101 group by sd.InvoiceDetailID ) g on g.InvoiceDetailID = d.InvoiceDetailID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 313000, 'SMInvoiceMaterialInStockLine', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 3130, N'订单材料入库', 'InvoiceDetailID', 'InvoiceDetailID', 313000, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 3130, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 80, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 0 as ShowSeq, 'Z_Select' as FieldName, N'选择' as FieldCaption, 't_Bool' as DataType, 1 as Visible, 0 as ReadOnly union all
	select 1, 'InvoiceDetailID', N'订单明细ID', 't_BigID', 0, 1 union all
	select 2, 'InvoiceName', N'订单编码', 't_nDesc', 1, 1 union all
	select 3, 'ItemNCode', N'型材编码', 't_Code', 1, 1 union all
	select 4, 'InvoiceQty', N'订单数量', 't_Qty', 1, 1 union all
	select 5, 'UnGenedInStockQty', N'未入库数量', 't_Qty', 1, 1 union all
	select 6, 'UnGenedSndInStockQty', N'未入库支数', 't_Qty', 1, 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 3130, 1, 'btnProduceInStock', N'生成入库单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj, BDBillClassID )
values ( 20063, N'型材生产入库', 'StockBillNo', 'StockBillNo', 1014320, 1014320, 0, 1, 0, 1, 101 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 20063, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance where BizObjID = 11101
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 20063, 0, N'入库单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 20063, 1, 'AddSubmit', N'保存', 'RF&SMI-1014300&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update )
values ( 20064, N'型材生产入库明细', 'StockBillDetailID', 'StockBillDetailID', 1110200, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20063, 20064 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20064, 1, 'StockBillNo', 'StockBillNo', N'单据号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20064, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 11102
go

-- SM 068 to IM 061: a production order's material bill (30073 over object 20022, as SM's material order lists open it
-- for edit by their object's edit page) creates the order's picking bill (CustomAction btnCreateStockOut) for its
-- broken-bridge profiles: each line whose item is cut-off material goes out as its two child profiles (the item's
-- MSItemNCodeID and MBItemNCodeID, coloured by the line's EXSMInvoiceDetail colours), opening IM's 38002 over 10148
-- (class 121) with them. The order's header (select type 2002200, dbo.SMInvoiceMaterialBill: PreferenceBill read as
-- PreferenceBillMaterial, 4 a production order) and its profile lines (object 20023, select type 2002300,
-- dbo.SMInvoiceMaterialBillLine); its toolbar holds the stock-out release buttons its button adapter hides.
go
create view dbo.SMInvoiceMaterialBill as
select h.InvoiceNo, h.InvoiceName, h.BillDate, h.CustomerNCodeID, h.PreferenceBill as PreferenceBillMaterial, h.ApproveStatus,
	h.BillVersionDone, h.IsAllowOutStock, h.IsCompleted, h.IsCanceled, h.WarehouseNCodeID, h.FittingWarehouseNCodeID, h.Description,
	c.NCodeName as CustomerNCodeName
from dbo.SMInvoiceHeader h left join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
go
create view dbo.SMInvoiceMaterialBillLine as
select d.InvoiceDetailID, d.InvoiceNo, d.DetailIndex, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, m.ItemType, m.IsCutoffMeterial,
	d.InvoiceQty, d.SndInvoiceQty, d.UOMID, d.SndUOMID, d.SndUOMRate, d.OriginalBillPrice, d.OriginalTotalAmount, null as ConvertRateDirect,
	d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, x.IsNeedProduce,
	m.MSItemNCodeID as ChildAItemNCodeID, a.NCode as ChildAItemNCode, a.NCodeName as ChildAItemNCodeName, am.ItemSndUOMRate as AItemSndUOMRate,
	x.ChildAItemColor, m.MBItemNCodeID as ChildBItemNCodeID, b.NCode as ChildBItemNCode, b.NCodeName as ChildBItemNCodeName,
	bm.ItemSndUOMRate as BItemSndUOMRate, x.ChildBItemColor
from dbo.SMInvoiceDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
	left join dbo.EXSMInvoiceDetail x on x.InvoiceDetailID = d.InvoiceDetailID
	left join dbo.BDNCode a on a.NCodeItemID = m.MSItemNCodeID left join dbo.MMItemBase am on am.NCodeItemID = m.MSItemNCodeID
	left join dbo.BDNCode b on b.NCodeItemID = m.MBItemNCodeID left join dbo.MMItemBase bm on bm.NCodeItemID = m.MBItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2002200, 'SMInvoiceMaterialBill', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2002300, 'SMInvoiceMaterialBillLine', 'InvoiceDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj )
values ( 20022, N'型材订单', 'InvoiceNo', 'InvoiceNo', 2002200, 2002200, 30073, 0, 1, 0, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 20022, f.ShowSeq, f.FieldName, f.FieldCaption, f.DataType, 0, f.Visible, f.Visible, f.Visible, f.Visible, f.Visible, 0, 0, 1, 50, f.ShowSeq, 0, 1, 1
from (	select 1 as ShowSeq, 'InvoiceNo' as FieldName, N'自动号' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'InvoiceName', N'订单编码', 't_nDesc', 1 union all
	select 3, 'CustomerNCodeID', N'客户ID', 't_BigID', 1 union all
	select 4, 'PreferenceBillMaterial', N'订单类型', 't_Status', 1 ) f
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 20022, 0, N'型材订单' )
-- the order's header is read, not edited, here (the bill's checks read its customer and kind from their editors); the
-- customer's name under them
update dbo.ERP_BizMaintenance set ReadOnly_Add = 1, ReadOnly_Edit = 1 where BizObjID = 20022
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 20022, 5, 'CustomerNCodeName', N'客户名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 5, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
select 20022, f.Seq, f.Action, f.Caption, 'C1', 1, 1, 0, 0, 1, 1
from (	select 1 as Seq, 'btnCreateStockOut' as Action, N'生成领料单' as Caption union all
	select 2, 'btnAllowOutStock', N'允许发货' union all
	select 3, 'btnUnAllowOutStock', N'取消允许发货' ) f
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 20023, N'型材订单明细', 'InvoiceDetailID', 'InvoiceDetailID', 2002300, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20022, 20023 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 20023, 1, 'InvoiceNo', 'InvoiceNo', N'自动号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20023, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'InvoiceDetailID' as FieldName, N'订单明细ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'ItemNCode', N'型材编码', 't_Code', 1 union all
	select 3, 'InvoiceQty', N'数量', 't_Qty', 1 union all
	select 4, 'SndInvoiceQty', N'支数', 't_Qty', 1 ) f
go

-- SB (067) (tests/Client/SBPermissionQueryTests.cs): the rights query of a user or group (238, PermissionQuery_q,
-- and the older 237, PermissionQuery, the same presentation) queries its object by an SP code with the values its
-- presentation sends (UserID, UserGroupID, the one not chosen 0; CriteriaFilter, its criteria with the internal T_
-- groups left out): 1601 (BLLSBPermission.GetPermissionQuery: every operation with the user's or group's right, as the
-- rights page's operations read them). Its one opener (the pending UserManage's presentation) names object 15, the
-- user groups' object here (211, 206): the rights query is object 16. Its criteria's IsShowAll (no column: its
-- ToQueryFieldName empty; its editor's text read as a Boolean), its toolbar's authorize (off until a change), select
-- all and clear all.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, QuerySPType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 16, N'权限查询', 'OperationID', 'OperationID', 0, 1601, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 16, 1, 'IsShowAll', '', N'显示全部', 't_Bool', 'True', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 16, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1, 25
from (	select 1 as ShowSeq, 'PermissionType' as FieldName, N'授权' as FieldCaption, 't_Bool' as DataType, 1 as Visible, 0 as ReadOnly union all
	select 2, 'OperationName', N'业务操作', 't_nDesc', 1, 1 union all
	select 3, 'OperationContent', N'操作内容', 't_nDesc', 1, 1 union all
	select 4, 'OperationType', N'操作类型', 't_ID', 1, 1 union all
	select 5, 'OperationGroupCode', N'操作组', 't_Desc', 1, 1 union all
	select 6, 'PermissionID', N'权限ID', 't_BigID', 0, 1 union all
	select 7, 'OperationBizObjID', N'业务对象', 't_ID', 0, 1 union all
	select 8, 'NCodeClassID', N'编码类别', 't_ID', 0, 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select 16, b.Seq, b.Action, b.Text, 'C1', 1, 1, b.Enabled, 1, b.Enabled, 1, b.Enabled
from ( select 1 as Seq, 'btnAuthorize' as Action, N'授权' as Text, 0 as Enabled union all
	select 2, 'btnAllSelect', N'全部选择', 1 union all
	select 3, 'btnAllClear', N'全部清除', 1 ) b
go
-- SM 068 to PM 064 (tests/Client/SMPMFittingPurchaseOrderTests.cs): a direct-shipping order's (PreferenceBill 20) material bill
-- (30073 over object 20022) creates the purchase orders of its lines: its profiles (item type 1, the lines object
-- 20023) open PM's 39003 over 10168, its fittings (item type 3) 39005 over 10173, each with the lines not yet on a
-- purchase order. The page's fitting lines are its second child object (any but 20023 binds the fitting grid and
-- queries item type 3): 20025, the order's lines as 20023 reads them; the toolbar's two create-purchase buttons.
-- The purchase order's lines (select types 1016900 and 1016904) widened by the order and order line they carry (saved
-- by 1016900's InvoiceNo and InvoiceDetailID; the button refuses a line already on a purchase order by it).
go
create view dbo.PMPurchaseOrderDetailInvoiceQuery as
select q.*, d.InvoiceNo, d.InvoiceDetailID
from dbo.PMPurchaseOrderDetailQuery q inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = q.PurchaseOrderDetailID
go
create view dbo.PMPurchaseOrderDetailFittingInvoiceQuery as
select q.*, d.InvoiceNo, d.InvoiceDetailID
from dbo.PMPurchaseOrderDetailFittingQuery q inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = q.PurchaseOrderDetailID
go
update dbo.ERP_SPType set SPName = 'PMPurchaseOrderDetailInvoiceQuery' where SPType = 1016900
update dbo.ERP_SPType set SPName = 'PMPurchaseOrderDetailFittingInvoiceQuery' where SPType = 1016904
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
select 20022, f.Seq, f.Action, f.Caption, 'C1', 1, 1, 0, 0, 1, 1
from (	select 4 as Seq, 'btnCreatePurcharse' as Action, N'生成型材采购单' as Caption union all
	select 5, 'btnCreatePurcharseFitting', N'生成配件采购单' ) f
-- The material orders (page 30068, SMInvoiceMaterialHeader_q, in its sale scene 20024, as the main menu opens it over
-- 20022, the object whose edit page (EditPageType 30073) the page opens an order on, as its OnUICreateEdit names it):
-- the orders of select type 2002200 that its sale filter keeps; its edit button (OE) opens the current order's material
-- bill above for edit.
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20022, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 1, 1, 1, 1, 25
from (	select 1 as ShowSeq, 'InvoiceNo' as FieldName, N'自动号' as FieldCaption, 't_BigID' as DataType, 0 as Visible union all
	select 2, 'InvoiceName', N'订单编码', 't_nDesc', 1 union all
	select 3, 'BillDate', N'订单日期', 't_DTSmall', 1 union all
	select 4, 'Description', N'说明', 't_nDesc', 1 ) f
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20022, 1, 'btnOpenEdit', N'修改', 'OE', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj )
values ( 20025, N'配件订单明细', 'InvoiceDetailID', 'InvoiceDetailID', 2002300, 'ItemNCodeID', 1, 1, 0, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 20022, 20025 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select 20025, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria where BizObjID = 20023
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20025, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 20023
go

-- A bill's source button (tests/Client/IMStockBillSourceButtonTests.cs): the bill relations of a business object (the edit page's
-- _BizReportTemplateFilter, its relation buttons RefSource<BillRelationID> / GenTarget<BillRelationID> by
-- RelationDirectType 0 / 1, each opening its source page over its source object), and the relation's header fields
-- (BDBill_GetSrcHeader BillRelationID, which no file holds, answered by the host from dbo.BDBillRelationSrcHeader as the
-- target header fields are read from dbo.BDBillRelationTrgHeader): each IsFiltSource row passes the bill's value of its
-- TargetFieldName to the picker under its SourceFieldName. The stock bill headers carry a bill's target warehouse
-- (TargetWarehouseNCodeID, as 061's StockBillDetail_Field names the editor), which the source lines (38018) show.
create table dbo.ERP_BizReportTemplateFilter (
	BizObjID		t_ID not null,
	BillRelationID		t_ID not null,
	BillRelateName		t_nDesc null,
	RelationDirectType	t_ID not null default 0,
	RedBillType		t_ID not null default 0,
	BDBillClassID		t_ID not null default 0,
	SourceBizObjID		t_ID null,
	SourcePageType		t_ID null,
	SourceBillFilter	t_nDesc null,
	BlueRedJudge		t_ID not null default 0,
	TargetRelationPKey	t_Desc null,
	SourceRelationPKey	t_Desc null
)
create table dbo.BDBillRelationSrcHeader (
	BillRelationID		t_ID not null,
	SourceFieldName		t_Desc null,
	SourceFieldCaption	t_nDesc null,
	TargetFieldName		t_Desc null,
	DataType		t_Desc null,
	IsFiltSource		t_Bool not null default 0,
	IsReturnToTarget	t_Bool not null default 0,
	IsExclusive		t_Bool not null default 0
)
go
-- The fitting stock bill's (10237) source relation 5, the transfer bills (调拨单, class 103's source lines picked on
-- page 38018 over object 11180), by its RefSource5 button; its header field: the transfer's target warehouse is the
-- bill's warehouse.
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit )
values ( 10237, 4, 'RefSource', N'来源单据', '', 1, 1, 1, 1 )
insert dbo.ERP_BizReportTemplateFilter ( BizObjID, BillRelationID, BillRelateName, RelationDirectType, BDBillClassID, SourceBizObjID, SourcePageType )
values ( 10237, 5, N'调拨单', 0, 103, 11180, 38018 )
insert dbo.BDBillRelationSrcHeader ( BillRelationID, SourceFieldName, SourceFieldCaption, TargetFieldName, DataType, IsFiltSource )
values ( 5, 'TargetWarehouseNCodeID', N'目标仓库', 'WarehouseNCodeID', 't_BigID', 1 )
go
-- The purchase receipt of an approved purchase order's lines (PM's purchase orders, 39001: btnCreateStockBill on the
-- chosen lines of one supplier and order type, or the order page's stock-in button; the receipt page of the order's
-- type, 38002 / 38003 / 38005, opens to add with DownCreateStockBill and the lines, 061's StockBillDetail_Result):
-- bill relation 1 (its SourceBillFilter read through select type 18200) keeps the order lines still to receive of
-- select type 60101 (the approved order's open lines with their quantities not yet in a stock bill line of theirs); a
-- receipt line takes the order line's same-named columns (its item, attributes and second-unit rate, the item's own
-- rate) and the relation's line fields (select type 18000, dbo.BDBillRelationTrgDetail: the quantity still to receive
-- as the line's quantity); the receipt's header the order's supplier (by its name), department, clerk and notes
-- (select type 60100, 061's StockBillDetail_Field).
create table dbo.BDBillRelationTrgDetail (
	BillRelationID		t_ID not null,
	SourceFieldName		t_Desc null,
	TargetFieldName		t_Desc null
)
go
create view dbo.PMPurchaseOrderDetailToReceive as
select d.PurchaseOrderDetailID, h.PurchaseOrderNo, h.BillCoding as PurchaseOrderCoding, h.PurchaseBillType, h.SupplierNCodeID,
	isnull(h.ApproveStatus, 0) as ApproveStatus, isnull(h.IsCompleted, 0) as IsCompleted, isnull(d.IsLineClosed, 0) as IsLineClosed,
	d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, m.ItemType, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3,
	d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.SndUOMRate, m.ItemSndUOMRate, d.PurchaseQty, d.SndPurchaseQty,
	isnull(d.PurchaseQty, 0) - isnull((select sum(s.PureQty) from dbo.IMStockBillDetail s where s.PurchaseOrderDetailID = d.PurchaseOrderDetailID), 0) as UnReceivedQty,
	isnull(d.SndPurchaseQty, 0) - isnull((select sum(s.SndPureQty) from dbo.IMStockBillDetail s where s.PurchaseOrderDetailID = d.PurchaseOrderDetailID), 0) as SndUnReceivedQty
from dbo.PMPurchaseOrderDetail d inner join dbo.PMPurchaseOrderHeader h on h.PurchaseOrderNo = d.PurchaseOrderNo
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
go
-- the orders with their supplier's name, which the receipt shows
create view dbo.PMPurchaseOrderHeaderSupplier as
select h.*, s.NCodeName as SupplierNCodeName from dbo.PMPurchaseOrderHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 18200, 'ERP_BizReportTemplateFilter', 'BillRelationID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 18000, 'BDBillRelationTrgDetail', 'BillRelationID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 60100, 'PMPurchaseOrderHeaderSupplier', 'PurchaseOrderNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 60101, 'PMPurchaseOrderDetailToReceive', 'PurchaseOrderDetailID' )
insert dbo.ERP_BizReportTemplateFilter ( BizObjID, BillRelationID, BillRelateName, RelationDirectType, BDBillClassID, SourceBizObjID, SourcePageType, SourceBillFilter )
values ( 10164, 1, N'采购订单', 0, 102, 10168, 39001, 'ApproveStatus = 2 and IsCompleted = 0 and IsLineClosed = 0 and UnReceivedQty > 0' )
insert dbo.BDBillRelationTrgDetail ( BillRelationID, SourceFieldName, TargetFieldName ) values ( 1, 'UnReceivedQty', 'PureQty' )
insert dbo.BDBillRelationTrgDetail ( BillRelationID, SourceFieldName, TargetFieldName ) values ( 1, 'SndUnReceivedQty', 'SndPureQty' )
-- The purchase receipts' (10143, 10150, 10164) header fields the order fills and their save (IM's 1014300) writes.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select b.BizObjID, f.ShowSeq, f.FieldName, f.FieldCaption, 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, f.EditorRow, f.EditorColumn, 2, 1
from (	select 10143 as BizObjID union all select 10150 union all select 10164 ) b,
	(	select 7 as ShowSeq, 'SupplierNCodeID' as FieldName, N'供应商' as FieldCaption, 5 as EditorRow, 0 as EditorColumn union all
	select 8, 'DepartmentNCodeID', N'部门', 5, 2 union all
	select 9, 'MarkUserNCodeID', N'业务员', 6, 0 ) f
-- their coded fields chosen through the codes' prompt of their class (the warehouses' list 304, PM's suppliers' prompt
-- 10176, the codes' 31012): the warehouse (class 4), the supplier (7), the department (1) and the clerk (9), each kept
-- by its code row's id; the warehouse and the supplier picked by their code or name (typed, or chosen from the list
-- of code and name that the editor's button loads), their name shown.
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = case FieldName when 'WarehouseNCodeID' then 304 when 'SupplierNCodeID' then 10176 else 31012 end,
	NCodeClassID = case FieldName when 'WarehouseNCodeID' then 4 when 'SupplierNCodeID' then 7 when 'DepartmentNCodeID' then 1 else 9 end,
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName'
where BizObjID in ( 10143, 10150, 10164 ) and FieldName in ( 'WarehouseNCodeID', 'SupplierNCodeID', 'DepartmentNCodeID', 'MarkUserNCodeID' )
update dbo.ERP_BizMaintenance set PromptReturnField = 'NCodeItemID', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 10143, 10150, 10164 ) and FieldName in ( 'WarehouseNCodeID', 'SupplierNCodeID' )
-- a bill read shows its warehouse's and supplier's names (the record's columns of select type 1014320)
update dbo.ERP_BizMaintenance set TSInitTextColumn = case FieldName when 'WarehouseNCodeID' then 'WarehouseNCodeName' else 'SupplierNCodeName' end
where BizObjID in ( 10143, 10150, 10164 ) and FieldName in ( 'WarehouseNCodeID', 'SupplierNCodeID' )
-- the list's button (its designer's, performing the custom action its presentation answers)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 10168, 3, 'btnCreateStockBill', N'生成采购入库', 'C1', 1, 1, 1, 1, 1, 1 )
-- The purchase orders' criteria panel's in-transit choice (PurchaseHeaderCriterial's txtIsInTransit, a list of object
-- 187: the constants of select type 18700 of its field, IsInTransit): the lines not in transit, or those in transit
-- (an approved order's) still open.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 187, N'常量', 'ConstValue', 'ConstValue', 18700, 1, 1, 0 )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'IsInTransit', 0, N'否' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'IsInTransit', 1, N'是' )
go

-- The main menus of the modules' pages: one top-level SBMenu row a page that a built module factory names and that
-- opens on its own (its query and list pages, its standalone setting, tool and report pages), under the page's own
-- title and the URL with which its module's code opens it; the login's 1003701 gives them to the administrator.
-- SM (068), MenuIDs 1000-1999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1000, N'门类销售订单', '30001?_BizObjID=10000', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1001, N'销售订单', '30003?_BizObjID=10004', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1002, N'订单收订', '30004?_BizObjID=10005', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1003, N'订单入库', '30006?_BizObjID=10007', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1004, N'订单收款', '30007?_BizObjID=10008', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1005, N'参数', '30011?_BizObjID=10031&_PageTitle=参数', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1006, N'下单参数', '30014?_BizObjID=10033', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1007, N'收款单', '30015?_BizObjID=10010', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1008, N'传真任务', '30016?_BizObjID=3200', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1009, N'订单变更', '30023?_BizObjID=10099', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1010, N'生产进度', '30027?_BizObjID=10123', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1011, N'销售订单主管审核', '30035?_BizObjID=10220', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1012, N'门类销售订单', '30036?_BizObjID=10000', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1013, N'出库单', '30038?_BizObjID=10222', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1014, N'出库记录', '30039?_BizObjID=10226', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1015, N'整单出库', '30040?_BizObjID=10043', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1016, N'颜色价格', '30046?_BizObjID=10255', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1017, N'计价方案', '30049', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1018, N'门类销售订单', '30052?_BizObjID=10000', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1019, N'安全库存生成', '30056?_BizObjID=11070&_PageStatus=_Add', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1020, N'收款单', '30064?_BizObjID=10010', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1021, N'门类销售订单', '30065?_BizObjID=10000', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1022, N'型材订单', '30068?_BizObjID=20022&sySceneByMenu=20024', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1023, N'可发货订单', '30070?_BizObjID=10076', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1024, N'订单材料入库', '30072?_BizObjID=3130', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1025, N'订单材料入库', '30074?_BizObjID=3130', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1026, N'订单材料入库', '30075?_BizObjID=3130', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1027, N'确认发货', '30100?_BizObjID=10042', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1028, N'收款单', '30102?_BizObjID=10010', 0 )
-- BD (058), MenuIDs 2000-2999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2000, N'报表模板', '1063?_BizObjID=379', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2001, N'客户', '31001?_BizObjID=10003&NCodeClassID=6', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2002, N'图片导入', '31005', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2003, N'编码分类', '31011?_BizObjID=31011&fTVNCodeClassID=3', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2004, N'系统设置', '31015?_BizObjID=10098', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2005, N'历史价格', '31021?_BizObjID=10062', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2006, N'教学视频', '31022', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2007, N'记录锁', '31023?_BizObjID=10064', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2008, N'单据编码规则', '31026', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2009, N'生产路线', '31028?_BizObjID=31028', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2010, N'库位', '31029?_BizObjID=10216', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2011, N'报表分类维护', '31030', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2012, N'铝型材系列', N'31032?_PageTitle=铝型材系列', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2013, N'送货司机', '31033?_BizObjID=11068', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2015, N'工序', '31035?_BizObjID=10124', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2016, N'产品配色门幅', '31036?_BizObjID=11122&IsReadOnly=0', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2017, N'门板图参数', '31041?ShowType=0&IsAdd=1', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2018, N'系列流水号公式', '31041?ShowType=1', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2019, N'公式导入导出', '31044', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2020, N'网上订单禁用物料', '31048', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2021, N'库存编码', '31057', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2022, N'短信设置', '31060', 0 )

-- CM (059), MenuIDs 3000-3999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3000, N'皮肤页面', '46003', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3001, N'系统管理菜单', '46012', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3002, N'公司名称更换', '46015', 1 )
-- IM (061), MenuIDs 4000-4999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4000, N'入库清单', N'38004?_BizObjID=20054&_PageTitle=入库清单&_ModuleLog=&StockInOutMode=1&WarehouseItemType=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4002, N'结账', '38007?_BizObjID=10201&_ModuleLog=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4003, N'会计期间', '38008?_BizObjID=10201&_ModuleLog=&FiscalPeriodOperation=true', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4004, N'收发存汇总表', '38009?_BizObjID=492&_ModuleLog=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4005, N'物控管理', '38010', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4006, N'盘点清单', '38012?_BizObjID=424&_ModuleLog=&ButtonType=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4007, N'库存价值', '38016?_BizObjID=10257&_ModuleLog=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4008, N'物品收发日报表', '38017?_BizObjID=423&_ModuleLog=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4009, N'隐藏物料', '38020?_BizObjID=20053&_ModuleLog=', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4010, N'材料出库单', '38025?_BizObjID=11138', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4011, N'委外加工入库序时簿', '38028?_BizObjID=447&BDBillClassID=108', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4012, N'库存管理', '38029?_BizObjID=11139', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4013, N'材料入库单', '38030?_BizObjID=11137', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4014, N'货位库存', '38033?_BizObjID=306&_ModuleLog=', 0 )

-- AM (056), MenuIDs 5000-5999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5000, N'客户月度销售额统计表', '32001?_BizObjID=10044', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5001, N'客户往来对账单', '32002?_BizObjID=10048', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5002, N'产品月度销售统计表', '32003?_BizObjID=10051', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5003, N'订单状态跟踪信息', '32004', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5004, N'供应商往来对账单', '32006?_BizObjID=11100', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5005, N'超期订单统计表', '32008?_BizObjID=10050', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5006, N'业务员销售额统计', '32009?_BizObjID=20001', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5007, N'客户区域月度统计', '32011?_BizObjID=20018', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5008, N'客户区域产品属性统计', '32012?_BizObjID=20019', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5009, N'产品统计', '32014?_BizObjID=10320', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5010, N'产品进出统计', '32015?_BizObjID=20047', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5011, N'产品属性颜色统计', '32016?_BizObjID=20049', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5012, N'客户销售类型月度统计', '32017?_BizObjID=20071', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 5013, N'客户产品销量排名', '32020?_BizObjID=20098', 0 )
-- PM (064), MenuIDs 6000-6999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 6000, N'采购订单', '39001?_BizObjID=10168', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 6001, N'MTS采购订单浏览', '39008?_BizObjID=20087', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 6002, N'采购申请单', '39009?_BizObjID=20101', 0 )

-- RP (066), MenuIDs 8000-8999
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 8000, N'应付管理', '41002', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 8001, N'付款单', '41003?_BizObjID=10202', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 8002, N'其他收款单', '41007?_BizObjID=11095', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 8003, N'其他付款单', '41009?_BizObjID=11097', 1 )
-- SB (067), MenuIDs 5-999 (here each its page's code); its other pages open from these with a key or the caller's
-- values (216/217, 222, 224, 226, 234), or from no built page (212, 218, 228-231, 237/238: the pending UserManage and
-- SBConfig_Result; 244-246)
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 220, N'权限列表', '220?_BizObjID=14', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 223, N'字段权限', '223?_BizObjID=35', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 225, N'数据权限', '225?_BizObjID=38', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 233, N'型材配置', '233?_BizObjID=2454', 1 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 235, N'采购价格设置', '235', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 236, N'系统日志', '236?_BizObjID=2360', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 239, N'客户权限', '239', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 240, N'部门权限', '240', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 241, N'数据权限设置', '241', 0 )

-- the shared pages (063, 071), the reports (069) and WP/TD, MenuIDs 9000-9999: none. 063's pages (301-307) and 071's
-- generic pages (100-117) open from a page or a button with its object, key or caller's values, or from no code (303,
-- 306, 113); the reports show through RequestReport, and no built factory names a page of PT, WP or TD

-- Editors' lists
-- The captions of the employees' and the constants' list columns (an editor's list of prompt object 10011 or 187 heads
-- its columns with them); the employee's page saved from an editor's add (31002, _OpenFromEditorPopupAdd) hands the
-- new employee, its record with the key the save gives, back to the editor (POP) and closes.
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10011, 1, 'NCodeItemID', 'NCodeItemID', N'职员ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10011, 2, 'NCode', 'NCode', N'职员编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10011, 3, 'NCodeName', 'NCodeName', N'职员名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10011, 4, 'EmployeeNo', 'EmployeeNo', N'工号', 't_Desc', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 187, 1, 'ConstValue', 'ConstValue', N'常量值', 't_ID', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 187, 2, 'ConstText', 'ConstText', N'常量名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
update dbo.ERP_BizMaintenance set Visibility = 1 where BizObjID = 10011 and FieldName = 'NCodeItemID'
update dbo.ERP_BizMTButton set ButtonCall = 'RF&SP-1001100&EV&POP' where BizObjID = 10011 and MTButtonAction = 'AddSubmitOnly'

-- Coding tree and its codes
-- The coding tree (编码分类, page 31011 over object 31011, select type 3101101) lists the code classes of dbo.BDNCodeClass
-- (widened by the columns the tree reads and 043's DALBDNCodeClass writes: ShowSeq, BizObjID, ClassIsUserDefine) as its
-- class nodes (fTVItemID the class's negative id, so it meets no code's id), each class's codes under them (a code
-- without a parent under its class's node); the main menu opens it over every class. A node clicked opens the list of
-- the codes under it beside the tree (page 31012 over the class's object), whose toolbar adds (OA) and opens (OE) a
-- code on 31002 (NCode_d over that object, in the chosen class) and runs the actions NCodePageRight_Query answers (C1):
-- 31071 items, saved with their unit group by MM's 1001905 (BLLMMItemBase.InsertMaterial: the code row of class 3 and
-- dbo.MMItemBase); 31072 suppliers, by BD's 1014700 (BLLBDSupplier.Insert: the code row of class 7 and dbo.BDSupplier,
-- widened by the columns 043's DALBDSupplier writes); 31074 employees, with the page and saves of the employees' 10011;
-- 31012 the other classes, by BD's 1001700 (BLLBDNCode.Insert, the class the page's); 31073 lists, without adding, the
-- customers, warehouses and locations, which their own pages enter (客户 31001, 库存编码 31057, 库位 31029). The code
-- is made from the name. The units' page (1022) is opened by no page or menu, so the plainest unit group (件, its base
-- unit 件) is shipped; an item's unit is chosen from the unit groups (object 10170's rows). dbo.BDSupplierItem: a
-- supplier's own code and name of an item (043's DALBDSupplierItem), read by PM's order lines (1103204) when their
-- supplier is entered.
alter table dbo.BDNCodeClass add ShowSeq t_ID null
alter table dbo.BDNCodeClass add BizObjID t_ID null
alter table dbo.BDNCodeClass add ClassIsUserDefine t_Bool not null default 0
alter table dbo.BDSupplier add ShortName t_nDesc null
alter table dbo.BDSupplier add Address t_nDesc null
alter table dbo.BDSupplier add RegionNCodeID t_BigID null
alter table dbo.BDSupplier add ContactMan t_Desc null
alter table dbo.BDSupplier add PhoneNumber t_Desc null
alter table dbo.BDSupplier add FaxNumber t_Desc null
alter table dbo.BDSupplier add Postalcode t_Desc null
alter table dbo.BDSupplier add PostalAddress t_nDesc null
alter table dbo.BDSupplier add BankInfo t_nDesc null
alter table dbo.BDSupplier add BankAccountInfo t_nDesc null
alter table dbo.BDSupplier add MobilePhoneNo t_nUser null
alter table dbo.BDSupplier add SupplierTypeNCodeID t_BigID null
alter table dbo.BDSupplier add NCode t_NumCode null
alter table dbo.BDSupplier add NCodeName t_nDesc null
alter table dbo.BDSupplier add NCodeNameFull t_nLongDesc null
alter table dbo.BDSupplier add WebURL t_nDesc null
alter table dbo.BDSupplier add ChangedBy t_nUser null
alter table dbo.BDSupplier add ChangeTime datetime null
create table dbo.BDSupplierItem (
	SupplierItemID		t_BigID identity(1, 1) primary key,
	SupplierNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	SupplierItemNCode	t_nDesc null,
	SupplierItemName	t_nDesc null,
	Description		t_nDesc null
)
go
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 1, N'部门' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 3, N'物料' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 7, N'供应商' )
update dbo.BDNCodeClass set BizObjID = case when NCodeClassID = 3 then 31071 when NCodeClassID = 7 then 31072 when NCodeClassID = 9 then 31074
	when NCodeClassID in ( 4, 5, 6 ) then 31073 else 31012 end,
	ShowSeq = case NCodeClassID when 3 then 1 when 7 then 2 when 6 then 3 when 9 then 4 when 1 then 5 when 4 then 6 else 10 + NCodeClassID end
insert dbo.MMUOMGroup ( UOMGroup, ApproveStatus ) values ( N'件', 2 )
insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'件', 1 from dbo.MMUOMGroup where UOMGroup = N'件'
update dbo.MMUOMGroup set UOMGroupBaseUOMID = ( select UOMID from dbo.MMUOM where UOM = N'件' ) where UOMGroup = N'件'
update dbo.SBMenu set PageURL = '31011?_BizObjID=31011' where MenuID = 2003
go
create view dbo.BDNCodeClassTreeQuery as
select -NCodeClassID as NCodeItemID, -NCodeClassID as fTVItemID, 0 as fTVParentItemID, NCodeClassName as fTVItemText,
	N'' as fTVItemName, NCodeClassName as NCodeNameFull, N'' as Description, isnull(BizObjID, 31012) as BizObjID, NCodeClassID as fTVNCodeClassID,
	0 as fTVNCodeIsLeaf, 0 as NCodeForbidden, isnull(ShowSeq, NCodeClassID) as ShowSeq, isnull(ShowType, 0) as ShowType, ClassIsUserDefine, 0 as NCodeLevel
from dbo.BDNCodeClass
union all
select n.NCodeItemID, n.NCodeItemID, isnull(n.ParentNCodeItemID, -n.NCodeClassID), n.NCode, n.NCodeName, n.NCodeNameFull,
	n.Description, isnull(k.BizObjID, 31012), n.NCodeClassID, n.NCodeIsLeaf, n.NCodeForbidden, n.NCodeItemID, 0, 0, n.NCodeLevel
from dbo.BDNCode n left join dbo.BDNCodeClass k on k.NCodeClassID = n.NCodeClassID
go
create view dbo.BDNCodeClassRightQuery as
select NCodeItemID, NCodeClassID, NCode, NCodeName, Description, cast(isnull(ParentNCodeItemID, -NCodeClassID) as varchar(20)) as fTVParentItemID,
	NCodeIsLeaf, NCodeForbidden, NCodeApproved
from dbo.BDNCode
go
create view dbo.BDSupplierRecordQuery as
select c.NCodeItemID, c.NCodeClassID, c.NCode, c.NCodeName, c.Description, s.ContactMan, s.PhoneNumber, s.Address
from dbo.BDNCode c left join dbo.BDSupplier s on s.NCodeItemID = c.NCodeItemID
go
update dbo.ERP_SPType set SPName = 'BDNCodeClassTreeQuery' where SPType = 3101101
update dbo.ERP_SPType set SPName = 'BDNCodeClassRightQuery' where SPType = 3101201
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 3107201, 'BDSupplierRecordQuery', 'NCodeItemID' )
update dbo.ERP_BizObj set EditPageType = 31002 where BizObjID = 31012
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31071, N'物料', 'NCodeItemID', 'NCodeItemID', 3101201, 10130, 31002, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31072, N'供应商', 'NCodeItemID', 'NCodeItemID', 3101201, 3107201, 31002, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31073, N'编码', 'NCodeItemID', 'NCodeItemID', 3101201, null, null, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, EditPageType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 31074, N'职员', 'NCodeItemID', 'NCodeItemID', 3101201, 1001103, 31002, 1, 1, 0 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue,
	HasPrompt, PromptBizObjID, NCodeClassID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSInitTextColumn )
select 31074, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue,
	HasPrompt, PromptBizObjID, NCodeClassID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSInitTextColumn
from dbo.ERP_BizMaintenance where BizObjID = 10011
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName )
select 31074, GroupSeq, GroupName from dbo.ERP_BizMTGroup where BizObjID = 10011
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
select 31074, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit
from dbo.ERP_BizMTButton where BizObjID = 10011
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select b.BizObjID, r.ShowSeq, r.FieldName, r.FieldName, r.FieldCaption, r.DataType, 100, r.Visible, r.Visible, 1, 1, 1, 1, 25
from ( select 31071 as BizObjID union all select 31072 union all select 31073 union all select 31074 ) b cross join ( select ShowSeq, FieldName, FieldCaption, DataType, Visible from dbo.ERP_BizResult where BizObjID = 31012 ) r
-- the lists' toolbar (31012 and the classes' objects): add and open a code, and NCodePageRight_Query's own actions
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select b.BizObjID, t.Seq, t.Action, t.Caption, t.ButtonCall, 1, 1, 1, 1, 1, 1, 1
from ( select 31012 as BizObjID union all select 31071 union all select 31072 union all select 31073 union all select 31074 ) b cross join (
	select 1 as Seq, 'btnOpenAdd' as Action, N'新增' as Caption, 'OA' as ButtonCall union all
	select 2, 'btnOpenEdit', N'修改', 'OE' union all
	select 3, 'btnBatchEdit', N'批量修改', 'C1' union all
	select 4, 'btnUnForbid', N'反禁用', 'C1' union all
	select 5, 'btnAccessory', N'附件', 'C1' union all
	select 6, 'btnImage', N'图片', 'C1' union all
	select 7, 'btnInCome', N'导入图片', 'C1' union all
	select 8, 'btnOutCome', N'导出图片', 'C1' ) t
where b.BizObjID <> 31073 or t.ButtonCall = 'C1'
-- a code's own page (31002): its name needed; the code is made from the name
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
select b.BizObjID, f.ShowSeq, f.FieldName, f.FieldCaption, f.DataType, 0, f.Visible, f.Visible, f.Visible, f.Visible, f.Visible, f.ReadOnlyAdd, f.ReadOnlyAdd,
	f.CanBeEmpty, f.MaxLength, f.EditorRow, 0, 2, 1, f.DefaultValue
from ( select 31012 as BizObjID union all select 31071 union all select 31072 ) b cross join (
	select 1 as ShowSeq, 'NCodeItemID' as FieldName, N'编码ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnlyAdd, 1 as CanBeEmpty, 20 as MaxLength, 0 as EditorRow, null as DefaultValue union all
	select 2, 'NCode', N'编码', 't_NumCode', 1, 1, 1, 100, 1, null union all
	select 3, 'NCodeName', N'名称', 't_nDesc', 1, 0, 0, 255, 2, null ) f
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 31072, 4, 'NCodeClassID', N'编码类型', 't_ID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1, '7' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 31012, 4, 'NCodeClassID', N'编码类型', 't_ID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select 31072, f.ShowSeq, f.FieldName, f.FieldCaption, 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, f.EditorRow, 0, 2, 1
from ( select 5 as ShowSeq, 'ContactMan' as FieldName, N'联系人' as FieldCaption, 3 as EditorRow union all
	select 6, 'PhoneNumber', N'电话', 4 union all
	select 7, 'Address', N'地址', 5 ) f
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 31071, 4, 'ItemType', N'物料类型', 't_Status', 0, 0, 1, 0, 0, 0, 1, 1, 1, 10, 0, 0, 1, 1, '0' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 31071, 5, 'UOMGroupID', N'计量单位', 't_ID', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 3, 0, 2, 1, 1, 10170, 'UOMGroupID', 'UOMGroupID', 'UOMGroup', 'UOMGroup', 'UOMGroup' )
update dbo.ERP_BizObj set TSIDColumnName = 'UOMGroupID', TSCodeColumnName = 'UOMGroup', TSTextColumnName = 'UOMGroup', TSListColumns = 'UOMGroup' where BizObjID = 10170
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10170, 1, 'UOMGroupID', 'UOMGroupID', N'单位组ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10170, 2, 'UOMGroup', 'UOMGroup', N'计量单位', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 31012, 0, N'编码' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 31071, 0, N'物料' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 31072, 0, N'供应商' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31012, 1, 'AddSubmitOnly', N'保存', 'VF&RF&SP-1001700&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31012, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1001701&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31071, 1, 'AddSubmitOnly', N'保存', 'VF&RF&SP-1001905&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31071, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1001906&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31072, 1, 'AddSubmitOnly', N'保存', 'VF&RF&SP-1014700&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 31072, 2, 'EditSubmit', N'保存', 'VF&RF&SP-1014701&EV', 1, 1, 0, 0, 1, 1 )

-- Stock codes, periods, currency
-- 库存编码 (31057, IMNCodePage) lists the code classes of ShowType 40: the warehouses (4, beside the tree page 31056
-- over object 304) and their locations (5, page 38032 over object 305). The warehouses' toolbar adds one (新增: the
-- object's edit page 101, _Add) saved by IM's 30401 (BLLIMWarehouse_Insert: its code row of class 4, coded from its
-- name's initials, its dbo.IMWarehouse row with its item type, 0 profiles, 1 glass, 2 fittings, by which the stock
-- bills' warehouse prompts filter, and its default location; the type chosen by its name from the list of object 30405,
-- at the end); 刷新 queries the list again. The page opens the list in its _Add state.
update dbo.BDNCodeClass set ShowType = 40 where NCodeClassID in ( 4, 5 )
update dbo.ERP_BizObj set EditPageType = 101 where BizObjID = 304
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 304, 1, 'btnAdd', N'新增', 'OA', 1, 1, 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 304, 2, 'btnRefresh', N'刷新', 'LP', 1, 1, 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 304, 1, 'NCodeItemID', N'仓库ID', 't_BigID', 0, 0, 0, 0, 0, 0, 1, 1, 1, 20, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 304, 2, 'NCode', N'仓库编码', 't_NumCode', 0, 1, 1, 0, 1, 1, 1, 1, 1, 100, 0, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 304, 3, 'NCodeName', N'仓库名称', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 1, 0, 255, 1, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 304, 4, 'WarehouseItemType', N'仓库物料类型', 't_Status', 0, 1, 1, 1, 1, 1, 0, 1, 0, 20, 2, 0, 2, 1, 1, 30405, 'ConstValue', 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 304, 5, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 1, 1, 255, 3, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 304, 0, N'仓库' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 304, 1, 'AddSubmit', N'保存', 'VF&RF&SP-30401&EV', 1, 1, 1, 1, 0, 0 )
-- The locations beside the tree (38032 over object 305) likewise: 新增 opens the object's edit page 101 (saved by IM's
-- 30500), 刷新 queries again, and 反禁用, which its presentation answers (C1), opens the forbidden codes (31007).
update dbo.ERP_BizObj set EditPageType = 101 where BizObjID = 305
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 305, 1, 'btnAdd', N'新增', 'OA', 1, 1, 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 305, 2, 'btnRefresh', N'刷新', 'LP', 1, 1, 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 305, 3, 'btnUnForbid', N'反禁用', 'C1', 1, 1, 1, 1, 1, 1, 1, 1, 1 )
-- The home currency, which no page enters: the bills' default currency (IsNatural, as PM's and RP's
-- GetDefaultCurrency read it; the purchase order's field takes CurrencyID 1 as the home one).
insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, IsNatural ) values ( 1, N'人民币', 1, 1 )
-- The fiscal years and their periods, which no page enters (会计期间, 38008, lists, closes and reopens them): the calendar
-- year the database is made in, as year 1, and the year that follows, as year 2 (the period December's close makes
-- current, DALFDFiscalPeriodClose.PeriodClose), and their 12 months each, each from its first day (DateFrom) to its last
-- (DateTo), LessThanDate the next month's first day; all open, so the first, January, is the current one (GetCurrent).
declare @d datetime = dateadd(year, year(getdate()) - 2000, '20000101'), @p int = 1
insert dbo.FDFiscalYear ( FiscalYearID, FiscalYear ) values ( 1, year(@d) )
insert dbo.FDFiscalYear ( FiscalYearID, FiscalYear ) values ( 2, year(@d) + 1 )
while @p <= 24
begin
	insert dbo.FDFiscalPeriod ( FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate )
	values ( year(@d) - year(getdate()) + 1, month(@d), @d, dateadd(day, -1, dateadd(month, 1, @d)), dateadd(month, 1, @d) )
	select @d = dateadd(month, 1, @d), @p = @p + 1
end
go

-- The lists of the purchase criteria and the customer's add
-- The purchase orders' criteria panel (PurchaseHeaderCriterial): its supplier's list (txtSupplier, prompt object 10147)
-- the suppliers of PM's prompt (select type 1017600 over dbo.PMSupplierPrompt, as object 10176); its order status's
-- (txtBillStatus, object 187's constants of the field PurchaseStatus) the lines' states: to receive, partly, in full.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 10147, N'供应商', 'NCodeItemID', 'NCodeItemID', 1017600, 1, 1, 0, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10147, 1, 'NCodeItemID', 'NCodeItemID', N'供应商ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10147, 2, 'NCode', 'NCode', N'供应商编码', 't_Code', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10147, 3, 'NCodeName', 'NCodeName', N'供应商名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PurchaseStatus', 1, N'未入库' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PurchaseStatus', 2, N'部分入库' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PurchaseStatus', 3, N'已入库' )
-- The customer's page (31002 over object 10003) as an editor's add opens it for the customers' class (6): the contact
-- fields whose duplicates its check looks up (in select type 31100, given the columns it filters by) and the rate it
-- keeps in range, the full name shown as the save makes it (the name); its save (AddSubmitOnly, POP in its row) hands
-- the new customer, its record with the key the save gives, back to the editor.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 7, 'NCodeNameFull', N'全名', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 255, 6, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 8, 'PhoneNumber', N'电话', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 7, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 9, 'FaxNumber', N'传真', 't_Desc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 50, 8, 0, 2, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10003, 10, 'CustomOrderAmountRatePercent', N'折扣比例(%)', 't_Float', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 9, 0, 2, 1 )
update dbo.ERP_BizMaintenance set Visibility = 1 where BizObjID = 10003 and FieldName = 'NCodeItemID'
go

-- A supplier chosen in its list after the lines
create table dbo.BDSupplierColor (
	SupplierColorID		t_BigID identity(1, 1) primary key,
	SupplierNCodeID		t_BigID null,
	SupplierColor		t_nDesc null,
	SourceColorNCodeID	t_BigID null,
	Description		t_nDesc null
)
go
create view dbo.BDSupplierColorQuery as
select c.SupplierColorID, c.SupplierNCodeID, c.SupplierColor, c.SourceColorNCodeID, n.NCodeName as SourceColorNCodeName, c.Description
from dbo.BDSupplierColor c left join dbo.BDNCode n on n.NCodeItemID = c.SourceColorNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1103100, 'BDSupplierColorQuery', 'SupplierColorID' )
go
create view dbo.PMPurchaseOrderDetailSupplierItemQuery as
select q.*, d.SupplierItemCode, d.SupplierItemName
from dbo.PMPurchaseOrderDetailInvoiceQuery q inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = q.PurchaseOrderDetailID
go
update dbo.ERP_SPType set SPName = 'PMPurchaseOrderDetailSupplierItemQuery' where SPType = 1016900
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10169, 17, 'SupplierItemCode', 'SupplierItemCode', N'供应商料号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10169, 18, 'SupplierItemName', 'SupplierItemName', N'供应商品名', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
go

-- The prompts' field relations and the customers' region
-- A prompt's field relations (071's PresentationQuery reads _PromptFieldRelation4Criteria and _PromptFieldRelation4Result,
-- PresentationEdit _PromptFieldRelation4Edit, by WSType 12): a row of PromptActionType 1 passes the value of
-- PromptOrgField to the prompt of FieldName as its PromptDstField (compared as its DataType), one of type 0 copies the
-- chosen row's PromptOrgField into the field PromptDstField. No rows are shipped: no page's prompt needs one.
create table dbo.ERP_PromptFieldRelation4Criteria (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	PromptActionType	t_ID not null default 0,
	PromptOrgField		t_nDesc null,
	PromptDstField		t_nDesc null,
	DataType		t_nDesc null
)
create table dbo.ERP_PromptFieldRelation4Result (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	PromptActionType	t_ID not null default 0,
	PromptOrgField		t_nDesc null,
	PromptDstField		t_nDesc null,
	DataType		t_nDesc null
)
create table dbo.ERP_PromptFieldRelation4Edit (
	BizObjID		t_ID not null,
	FieldName		t_nDesc null,
	PromptActionType	t_ID not null default 0,
	PromptOrgField		t_nDesc null,
	PromptDstField		t_nDesc null,
	DataType		t_nDesc null
)
go
-- The customers of select type 31101 with their region's name (RegionNCodeName, the code of class 1005 that
-- RegionNCodeID names) and their code's NCodeIsLeaf, which SM's customer lists read; the customers' list (object 10003)
-- shows the region's name as its 区域.
create view dbo.BDCustomerQuery as
select c.*, r.NCodeName as RegionNCodeName, n.NCodeIsLeaf
from dbo.BDCustomer c left join dbo.BDNCode n on n.NCodeItemID = c.NCodeItemID
	left join dbo.BDNCode r on r.NCodeItemID = c.RegionNCodeID
go
update dbo.ERP_SPType set SPName = 'BDCustomerQuery' where SPType = 31101
update dbo.ERP_BizResult set FieldName = 'RegionNCodeName', MappingName = 'RegionNCodeName', DataType = 't_nDesc' where BizObjID = 10003 and FieldName = 'RegionNCodeID'
go

-- A warehouse's item type chosen by its name
-- The warehouse page's (101 over object 304) item type is picked from a list of constants, as the purchase criteria's
-- 在途入库 picks from object 187's (dbo.ERP_ConstConfig): the constants of the field WarehouseItemType, 型材 0, 玻璃 1 and
-- 配件 2, listed by object 30405 (select type 30405), the chosen one's value kept.
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'WarehouseItemType', 0, N'型材' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'WarehouseItemType', 1, N'玻璃' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'WarehouseItemType', 2, N'配件' )
go
create view dbo.IMWarehouseItemTypeConst as
select ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'WarehouseItemType'
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30405, 'IMWarehouseItemTypeConst', 'ConstValue' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 30405, N'仓库物料类型', 'ConstValue', 'ConstValue', 30405, 1, 1, 0, 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 30405, 1, 'ConstValue', 'ConstValue', N'类型值', 't_Status', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 30405, 2, 'ConstText', 'ConstText', N'仓库物料类型', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
go

-- Bill numbers left to the program
-- RP's other receipts' bill class (224): an other receipt saved with its number left empty (BLLRPOtherReceiveHeader.Insert)
-- is numbered by BD's BLLBDBillCoding.Verify_New from this row (no prefix: BILL, the date and a running number), checked
-- free in its BillHeaderTable; no page adds a bill class.
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 224, N'其他应收单', 'RPOtherReceiveHeader' )
go

-- Code class 8, the other receipts' and payments' items
-- The items an other receipt's line (066's RPOtherReceiveHeader_Result) and an other payment's line
-- (RPOtherPaymentHeader_Result) pick in their item cell's list, which their pages filter by NCodeClassID=8; entered as
-- the codes of this class in the coding tree (编码分类, 31011), its node listing them on 31012 (BD's 1001700 saves one).
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 8, N'收支项目' )
go

-- The other receipt with its date and lines
-- RP's other receipt (41006 over object 11095, RPOtherReceiveHeader_Bill) takes its 单据日期 (BillDate, which
-- BLLRPOtherReceiveHeader.Insert/Update write and the bill's 收款 reads); its lines (object 11096, RPOtherReceiveHeader_Result)
-- pick their 收款项目 in the item cell's list of the codes (object 31012, select type 3101201; the page filters class 8),
-- the line keeping the code's id (NCodeItemID) and name, with their quantity, price and amount typed; the bill's saves
-- check its fields and lines (VF, VCV: a line needs its item) and send the bill with its lines (SMI: RP's 1109500/1109501,
-- then 11096's lines by 1109600-1109602, BLLRPOtherReceiveDetail over 048's DALRPOtherReceiveDetail). The lines' select
-- type 1109600 reads them with their item's code and name. The bill's 收款 (btnReveiceAmount: SM's receipt 30009 with
-- the customer and the amount left, read by select type 1109501) and 上查 (btnUpCheck: the sales stock-out the bill came
-- from) are the bill's own actions (C1). Select type 1109501 (the list 41007's 未收金额, and 收款's amount) reads the
-- header's OriginalInvoiceAmount (its lines' sum, kept by a trigger on the lines: see the bills' stored totals below) less what was received.
-- A saved receipt's save and delete (BLLRPOtherReceiveHeader.Update/Delete, Approve) check its IsCompleted and IsCanceled.
alter table dbo.RPOtherReceiveHeader add IsCompleted t_Bool not null default 0
alter table dbo.RPOtherReceiveHeader add IsCanceled t_Bool not null default 0
go
create view dbo.RPOtherReceiveDetailQuery as
select d.*, n.NCode as OtherReceiveNCode, n.NCodeName as OtherReceiveNCodeName
from dbo.RPOtherReceiveDetail d left join dbo.BDNCode n on n.NCodeItemID = d.NCodeItemID
go
create view dbo.RPOtherReceiveHeaderQuery as
select h.OtherReceiveNo, h.BillCoding as InvoiceName, h.BillDate, h.Description, h.OriginalInvoiceAmount, h.OriginalGenReceivedAmount,
	isnull(h.OriginalInvoiceAmount, 0) - isnull(h.OriginalGenReceivedAmount, 0) as UnOriginalGenReceivedAmount, h.ApproveStatus,
	h.CustomerNCodeID, c.NCodeName as CustomerNCodeName
from dbo.RPOtherReceiveHeader h left join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
go
update dbo.ERP_SPType set SPName = 'RPOtherReceiveDetailQuery' where SPType = 1109600
update dbo.ERP_BizObj set MISPType_Insert = 1109600, MISPType_Update = 1109601, MISPType_Delete = 1109602, DGInputValidateField = 'NCodeItemID',
	DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID = 11096
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11095, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 0, 2, 2, 1 )
update dbo.ERP_BizResult set FieldName = 'OtherReceiveNCode', MappingName = 'OtherReceiveNCode', DataType = 't_NumCode', HasPrompt = 1, PromptBizObjID = 31012,
	EditorType = 13, PromptReturnField = 'NCode', TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName',
	TSListColumns = 'NCode,NCodeName', TSValueMember = 2, TSGetFocusMember = 2, TSLostFocusMember = 2, TSInitIDColumn = 'NCodeItemID',
	TSInitTextColumn = 'OtherReceiveNCodeName'
where BizObjID = 11096 and FieldName = 'OtherReceiveName'
update dbo.ERP_BizResult set ShowSeq = 5 where BizObjID = 11096 and FieldName = 'OtherReceiveAmount'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
select 11096, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, f.ReadOnly, f.ReadOnly, 1, 1
from (	select 0 as ShowSeq, 'NCodeItemID' as FieldName, N'收款项目ID' as FieldCaption, 't_BigID' as DataType, 0 as Visible, 1 as ReadOnly union all
	select 2, 'OtherReceiveNCodeName', N'项目名称', 't_nDesc', 1, 1 union all
	select 3, 'OtherReceiveQty', N'数量', 't_Qty', 1, 0 union all
	select 4, 'OtherReceivePrice', N'单价', 't_Price', 1, 0 ) f
update dbo.ERP_BizMTButton set ButtonCall = replace(ButtonCall, 'VF&RF&SP-', 'VF&VCV&RF&SMI-') where BizObjID = 11095 and MTButtonAction in ( 'AddSubmit', 'EditSubmit' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 3, 'btnReveiceAmount', N'收款', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 4, 'btnUpCheck', N'上查', 'C1', 1, 1, 0, 0, 1, 1, 1, 1 )
-- the receipt that 收款 opens (30009 over 10010) reckons a new receipt's discount from its 折扣率 (DiscountRate, 0 unless
-- typed; SMInvoiceReceiveAmount_Field.CalculateDiscount, which failed on its missing editor)
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10010, 9, 'DiscountRate', N'折扣率', 't_Float', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 4, 0, 1, 1, '0' )
go

-- The receipt that an other receipt's 收款 opens, with its source lines
-- SM's receipt (30009 over 10010, 30024 over 10102: SMInvoiceReceiveAmount_Result, SMInvoiceReceiveAdvance_Result, as
-- SMInvoiceRefund_Result) imports the orders or other receipts it receives and their lines (SMInvoiceReceive_Result's
-- GetDetails, its query text the resource ZalveZa.SM.SMInvoiceReceive_ResultSQL) into its source details (object 10267,
-- SMInvoiceReceiveDetailSourceDetail_Result), which spread each line's received amount over the lines by their amount
-- (OriginalTotalAmount) less what other receipts took of them (DetailRealReceiveAmount, DetailOriginalRealReceiveAmount)
-- and check a save by them: select type 10267 reads them beside a saved receipt's source details.
create view dbo.RPReceiveDetailSourceDetailQuery as
select s.*, coalesce(i.OriginalTotalAmount, o.OtherReceiveAmount, 0) as OriginalTotalAmount,
	isnull(( select sum(p.RealReceiveAmount) from dbo.RPReceiveDetailSourceDetail p where p.ReceiveDetailSourceDetailID <> s.ReceiveDetailSourceDetailID
		and ( p.InvoiceDetailID = s.InvoiceDetailID or p.OtherReceiveDetailID = s.OtherReceiveDetailID ) ), 0) as DetailRealReceiveAmount,
	isnull(( select sum(p.OriginalRealReceiveAmount) from dbo.RPReceiveDetailSourceDetail p where p.ReceiveDetailSourceDetailID <> s.ReceiveDetailSourceDetailID
		and ( p.InvoiceDetailID = s.InvoiceDetailID or p.OtherReceiveDetailID = s.OtherReceiveDetailID ) ), 0) as DetailOriginalRealReceiveAmount
from dbo.RPReceiveDetailSourceDetail s left join dbo.SMInvoiceDetail i on i.InvoiceDetailID = s.InvoiceDetailID
	left join dbo.RPOtherReceiveDetail o on o.OtherReceiveDetailID = s.OtherReceiveDetailID
go
update dbo.ERP_SPType set SPName = 'RPReceiveDetailSourceDetailQuery' where SPType = 10267
go

-- RP's other payment with its date, its lines and its amount
-- The other payment's bill (41008 over object 11097, RPOtherPaymentHeader_b with RP's OtherPaymentEdit and
-- OtherPaymentFieldPanel) takes its 单据日期 (BillDate, as BLLRPOtherPaymentHeader.Insert/Update write it) and its lines
-- in the grid (RPOtherPaymentHeader_Result over object 11093, a child, select type 1109300: dbo.RPOtherPaymentDetail as
-- 048's DALRPOtherPaymentDetail writes it, with the line's item code). Its saves (SMI, as IM's stock bills save theirs)
-- send the header (1109700 insert, 1109701 update) and then its lines (RP's BLLRPOtherPaymentDetail: 1109800 insert,
-- 1109801 update, 1109802 delete). A line's 付款项目 (OtherPaymentNCode, as RPOtherPaymentHeader_Result names it, class 8)
-- is chosen in the cell's list of the codes (object 31012, select type 3101201; the page filters class 8, the codes
-- entered in 编码分类 and BD's 1001700): the cell keeps the code, the line its id (NCodeItemID) and
-- name (OtherPaymentName). The other payments' list (41009, RPOtherPaymentHeaderDetail_Query over select type 1109700,
-- also the bill's record) shows as 金额 the header's OriginalInvoiceAmount, its lines' sum (kept by a trigger: see the bills' stored totals below).
create table dbo.RPOtherPaymentDetail (
	OtherPaymentDetailID	t_BigID identity(1, 1) primary key,
	OtherPaymentNo		t_BigID not null,
	NCodeItemID		t_BigID null,
	UOM			t_nDesc null,
	OtherPaymentQty		t_Qty null,
	OtherPaymentPrice	t_Price null,
	OtherPaymentAmount	t_Amount null,
	Description		t_nDesc null,
	OtherPaymentName	t_nDesc null
)
go
create view dbo.RPOtherPaymentDetailQuery as
select d.*, n.NCode as OtherPaymentNCode
from dbo.RPOtherPaymentDetail d left join dbo.BDNCode n on n.NCodeItemID = d.NCodeItemID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1109300, 'RPOtherPaymentDetailQuery', 'OtherPaymentDetailID' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 11097, 4, 'OriginalInvoiceAmount', 'OriginalInvoiceAmount', N'金额', 't_Amount', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11097, 4, 'BillDate', N'单据日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 0, 2, 2, 1 )
update dbo.ERP_BizMTButton set ButtonCall = replace(ButtonCall, '&SP-', '&SMI-') where BizObjID = 11097
update dbo.ERP_BizObj set HasChildBizObj = 1 where BizObjID = 11097
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update, MISPType_Delete, DataGridAllowAdd, DataGridAllowDelete, DataGridAllowUpdate )
values ( 11093, N'其他付款明细', 'OtherPaymentDetailID', 'OtherPaymentDetailID', 1109300, 'NCodeItemID', 1, 1, 0, 1, 1109800, 1109801, 1109802, 1, 1, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11097, 11093 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11093, 1, 'OtherPaymentNo', 'OtherPaymentNo', N'其他付款单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 11093, 1, 'NCodeItemID', 'NCodeItemID', N'付款项目ID', 't_BigID', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitTextColumn )
values ( 11093, 2, 'OtherPaymentNCode', 'OtherPaymentNCode', N'付款项目', 't_Code', 100, 1, 1, 0, 0, 1, 1,
	1, 31012, 13, 'NCode', 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName', 2, 2, 2, 'NCodeItemID', 'OtherPaymentName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 11093, 3, 'OtherPaymentName', 'OtherPaymentName', N'项目名称', 't_nDesc', 150, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 11093, 4, 'OtherPaymentAmount', 'OtherPaymentAmount', N'金额', 't_Amount', 100, 1, 1, 0, 0, 1, 1 )
go

-- The bill classes the pages' saves number by (BD's BLLBDBillCoding.Verify_New: no prefix, so BILL, the date
-- and a running number, checked free in the class's BillHeaderTable), which no page adds: SM's orders (11,
-- BLLSMInvoiceHeader.Insert, a door order saved with its 订单编号 left empty), SM's receipts (8, BLLSMReceiveAmount.Insert
-- and BLLSMReceiveAmount_AutoFlow), RP's payments (9, BLLRPPaymentHeader.Insert and BLLRPPayment_AutoFlow), PM's
-- purchase orders (3, BLLPurchaseOrderHeader.Insert) and RP's other payments (225, BLLRPOtherPaymentHeader.Insert), the
-- last two when saved with their number left empty.
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 11, N'销售订单', 'SMInvoiceHeader' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 8, N'销售收款单', 'RPReceiveHeader' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 9, N'付款单', 'RPPaymentHeader' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 3, N'采购订单', 'PMPurchaseOrderHeader' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, BillHeaderTable ) values ( 225, N'其他应付单', 'RPOtherPaymentHeader' )
go

-- SM 068's receipts (30009 over object 10010, 30024 over 10102, the advance receipt 30025 over 10104; SMInvoiceReceiveAmount_Field and
-- SMInvoiceReceiveAdvance_Field, which filter the customer's prompt by PromptBizObjCreated), as RP 066's other receipt
-- (RPOtherReceiveHeader_Bill.ShowReceiveAmountPage) and SM's order lists open them with the customer's id: the
-- customer chosen through its prompt, SM's customers (object 10009, class 6), kept by its id and showing its name
-- (SMInvoiceReceiveAmount_Field shows the name RP's caller passes with the id).
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 10009, NCodeClassID = 6, PromptReturnField = 'NCodeItemID',
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 10010, 10102, 10104 ) and FieldName = 'CustomerNCodeID'
go

-- The data rights settings (page 241, PermissionDataSetting_b), its employees' and regions' tabs, as its
-- customers' tab does: the users' tree (TVCustomerData) counts each user's granted employees by select type 1028700 and
-- regions by 1028900 (HasAll..Right, Permission..Count), and TabPermission.TVEmployeeData_AfterSelect and
-- TVRegionData_AfterSelect (with EmployeePermission and RegionPermission) read the chosen user's row of them
-- (IsAutoAdd..Right, by UserID); the rows and rights as 049's DALSBPermissionEmployeeData and DALSBPermissionRegionData
-- write them.
alter table dbo.SBPermissionEmployee add HasAllEmployeeRight t_Bool not null default 0
create table dbo.SBPermissionEmployeeRight (
	PermissionEmployeeRightID	t_BigID identity(1, 1) primary key,
	PermissionEmployeeID	t_BigID not null,
	EmployeeNCodeID		t_BigID not null
)
create table dbo.SBPermissionRegion (
	PermissionRegionID	t_BigID identity(1, 1) primary key,
	UserID			t_BigID not null,
	HasAllRegionRight	t_Bool not null default 0,
	IsAutoAddRegionRight	t_Bool null
)
create table dbo.SBPermissionRegionRight (
	PermissionRegionRightID	t_BigID identity(1, 1) primary key,
	PermissionRegionID	t_BigID not null,
	RegionNCodeID		t_BigID not null
)
go
create view dbo.SBPermissionEmployeeQuery as
select p.PermissionEmployeeID, p.UserID, cast(p.HasAllEmployeeRight as int) as HasAllEmployeeRight,
	cast(p.IsAutoAddEmployeeRight as int) as IsAutoAddEmployeeRight,
	( select count(*) from dbo.SBPermissionEmployeeRight r where r.PermissionEmployeeID = p.PermissionEmployeeID ) as PermissionEmployeeCount
from dbo.SBPermissionEmployee p
go
create view dbo.SBPermissionRegionQuery as
select p.PermissionRegionID, p.UserID, cast(p.HasAllRegionRight as int) as HasAllRegionRight,
	cast(p.IsAutoAddRegionRight as int) as IsAutoAddRegionRight,
	( select count(*) from dbo.SBPermissionRegionRight r where r.PermissionRegionID = p.PermissionRegionID ) as PermissionRegionCount
from dbo.SBPermissionRegion p
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1028700, 'SBPermissionEmployeeQuery', 'PermissionEmployeeID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1028900, 'SBPermissionRegionQuery', 'PermissionRegionID' )
go

-- The customers' history prices (page 31021, BDInvoiceHistoryPrice_q over object 10062): its own toolbar's
-- 查询 (btnFilterNew, btnQuery_Click) performs the object's btnFilter, the framework's criteria dialog (OF); the row
-- is left off the framework's toolbar (Visible 0), where 关闭 stays the only button
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall )
values ( 10062, 1, 'btnFilter', N'查询', 'OF' )
go

-- The saves whose shown fields the schema marks required (CanBeEmpty 0) check them first (VF: the field
-- panel's ValidateFields, "<caption> 不能为空"), as the other pages' saves do: SM's advance receipt (30025,
-- SMInvoiceAdvanceReceive_d over 10104: 客户) and receipts (30009 SMInvoiceReceiveAmount_b over 10010, 30024
-- SMInvoiceReceiveAdvance_b over 10102: 客户), IM's new stock count (38011, StockCheckHeader_add over 426: 仓库) and
-- material count (38023, IMMeterialStockCheckHeaderAdd_b over 11133: 仓库), IM's location (101 over 305: 仓位名称, 仓库ID),
-- the report template (1062, ReportTemplate_d over 379: 模板名称), the employee (31002, NCode_d over 10011 and 31074:
-- 职员名称), the door parameter group (30013, BDDoorParmGoup_b over 10031: 分组名称) and the units (1022, MMUOM_b over
-- 10170: 单位组).
update dbo.ERP_BizMTButton set ButtonCall = 'VF&' + ButtonCall where BizObjID in ( 10104, 10010, 10102, 426, 11133, 305, 379, 10011, 31074, 10031, 10170 )
go

-- A purchase order's line 金额 (OriginalTotalAmount, read-only) is its 采购数量 times its 单价, worked out by
-- the line grid (071's AdapterResultGrid: a change of a column ExpRelateFields names, grdMain_CellValueChanged, runs
-- WinFunction.ComputeColValueForAll over FieldExpression, "Cal,<expression>:<fields>", the fields in that order being
-- the expression's B, C) on PM's order page (39003, PurchaseOrderDetailMeterial_b, over object 10168, its lines 10169),
-- saved by BLLPurchaseOrderDetail.Insert/Update.
update dbo.ERP_BizResult set FieldExpression = 'Cal,B*C:PurchaseQty,OriginalBillPrice', ExpRelateFields = 'PurchaseQty,OriginalBillPrice'
where BizObjID = 10169 and FieldName = 'OriginalTotalAmount'
go

-- The bills' stored totals, kept as their lines change
-- An other receipt's and an other payment's OriginalInvoiceAmount (048's header inserts write 0) and a stock bill's
-- HeaderTotalAmount (044's leaves it null) are the sums of their lines, which nothing else writes: read by 050's
-- DALSMReceiveAmountDetail.Insert (SM's receipt against an other receipt, which 收款 on RPOtherReceiveHeader_Bill opens),
-- 048's DALRPPaymentDetail.Verify (a payment against an other payment, detail type 9, or a purchase stock-in, type 8),
-- DALRPPaymentHeader.GetStockBillBySupplierNCodeId, and the views of select types 1109501, 1109700, 1020000 (应付管理's
-- purchase pane) and RPPaymentSourceBill. Each is kept by a trigger on the lines after their every insert, change and delete.
create trigger dbo.RPOtherReceiveDetail_Total on dbo.RPOtherReceiveDetail after insert, update, delete as
set nocount on
update dbo.RPOtherReceiveHeader set OriginalInvoiceAmount = isnull(( select sum(d.OtherReceiveAmount) from dbo.RPOtherReceiveDetail d
	where d.OtherReceiveNo = dbo.RPOtherReceiveHeader.OtherReceiveNo ), 0)
where OtherReceiveNo in ( select OtherReceiveNo from inserted union select OtherReceiveNo from deleted )
go
create trigger dbo.RPOtherPaymentDetail_Total on dbo.RPOtherPaymentDetail after insert, update, delete as
set nocount on
update dbo.RPOtherPaymentHeader set OriginalInvoiceAmount = isnull(( select sum(d.OtherPaymentAmount) from dbo.RPOtherPaymentDetail d
	where d.OtherPaymentNo = dbo.RPOtherPaymentHeader.OtherPaymentNo ), 0)
where OtherPaymentNo in ( select OtherPaymentNo from inserted union select OtherPaymentNo from deleted )
go
create trigger dbo.IMStockBillDetail_Total on dbo.IMStockBillDetail after insert, update, delete as
set nocount on
update dbo.IMStockBillHeader set HeaderTotalAmount = isnull(( select sum(d.TotalAmount) from dbo.IMStockBillDetail d
	where d.StockBillNo = dbo.IMStockBillHeader.StockBillNo ), 0)
where StockBillNo in ( select StockBillNo from inserted union select StockBillNo from deleted )
go
-- SM's receipt (30009) as 收款 opens it: its source details (object 10267, SMInvoiceReceiveDetailSourceDetail_Result) take
-- a typed 实收金额 (RealReceiveAmount, not read-only), which the page sums into its line; each is saved by 1026600
-- (BLLSMReceiveAmountDetailSourceDetail.Insert), which reads the receipt's state by 050's DALSMReceiveAmount.GetHeaderFew
-- and adds the amount to the other receipt's line (DALSMReceiveAmountDetailSourceDetail.Insert).
update dbo.ERP_BizObj set DataGridAllowUpdate = 1 where BizObjID = 10267
alter table dbo.RPReceiveHeader add BillVersionDone t_Bool not null default 0
alter table dbo.RPReceiveHeader add IsCompleted t_Bool not null default 0
alter table dbo.RPOtherReceiveDetail add OriginalGenReceivedAmount t_Amount null
-- The payment bill (41001, its lines object 10203) keeps a line by its source bill's name: an other payment's line (detail
-- type 9, from 应付管理's purchase pane) has no InvoiceNo, its bill being its OtherPaymentNo (RPPaymentSourceBill).
update dbo.ERP_BizObj set DGInputValidateField = 'InvoiceName' where BizObjID = 10203
go

-- PM's orders of glass (39004, PurchaseOrderDetailGlass_b over object 10171, its lines 10172) and of fittings
-- (39005, PurchaseOrderDetailFitting_b over 10173, its lines 10174), as PurchaseOrderHeader_q's btnNewGlassPurchaseOrder_Click
-- and btnNewAccessPurchaseOrder_Click open them new (the fittings' also IM's PurchaseMeterialControl_q, with its imported
-- items), entered as the profile order (10168, 10169) is: the supplier picked from its prompt (object 10176) and needed,
-- as the date is (the saves check the fields, VF, and the lines, VCV, first); a line's item chosen in its cell's list
-- (PurchaseOrderDetail_Query points the glass lines' item columns' prompt at object 20015, the fittings' at 20016: the
-- items of select type 1001600, as 20014 lists them for the profile lines; the fittings' by 1001601 with the code and
-- model that PurchaseOrderDetailFitting_Result's list shows, NCode and ItemModel), its 金额 its 采购数量 times its 单价
-- (071's AdapterResultGrid over FieldExpression). The glass order is saved new by PM's 1016800
-- (BLLPurchaseOrderHeader.Insert) and its lines by 1016900, its kind 2 the default of its field without an editor
-- (PurchaseOrderHeader_Result sends it too, as the page's parameter, when it opens one to edit).
create view dbo.PMFittingItemPrompt as
select q.*, q.ItemNCode as NCode, i.ItemModel from dbo.MMItemBaseQuery q inner join dbo.MMItemBase i on i.NCodeItemID = q.ItemNCodeID
go
update dbo.ERP_BizMaintenance set FieldCaption = N'供应商', CanBeEmpty = 0, HasPrompt = 1, PromptBizObjID = 10176, NCodeClassID = 7,
	PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName',
	TSListColumns = 'NCode,NCodeName', TSInitTextColumn = 'SupplierNCodeName'
where BizObjID in ( 10171, 10173 ) and FieldName = 'SupplierNCodeID'
update dbo.ERP_BizMaintenance set CanBeEmpty = 0 where BizObjID in ( 10171, 10173 ) and FieldName = 'BillDate'
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, DefaultValue )
values ( 10171, 6, 'PurchaseBillType', N'采购单类型', 't_Status', 0, 0, 1, 0, 0, 0, 0, 0, 1, 10, 5, 0, 1, 1, '2' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10171, 2, 'AddSubmit', N'保存', 'RF&SMO-1016800&EV', 1, 1, 1, 1, 0, 0 )
update dbo.ERP_BizMTButton set ButtonCall = 'VF&VCV&' + ButtonCall where BizObjID in ( 10171, 10173 ) and MTButtonAction in ( 'AddSubmit', 'EditSubmit' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 20015, N'玻璃', 'ItemNCodeID', 'ItemNCodeID', 1001600, 1, 1, 0, 'ItemNCodeID', 'ItemNCode', 'ItemNCodeName', 'ItemNCode,ItemNCodeName' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 20016, N'配件', 'ItemNCodeID', 'ItemNCodeID', 1001601, 1, 1, 0, 'ItemNCodeID', 'ItemNCode', 'ItemNCodeName', 'ItemNCode,ItemNCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
select o.BizObjID, r.ShowSeq, r.FieldName, r.MappingName, r.FieldCaption, r.DataType, r.Width, r.Visible, r.Visibility, r.ReadOnly, r.TextBoxReadOnly, r.CanBeEmpty, r.PrintDisplay
from dbo.ERP_BizResult r, ( select 20015 as BizObjID union all select 20016 ) o where r.BizObjID = 20014
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1001601, 'PMFittingItemPrompt', 'ItemNCodeID' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 20016, 5, 'NCode', 'NCode', N'物料编码', 't_Code', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 20016, 6, 'ItemModel', 'ItemModel', N'型号', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
update dbo.ERP_BizResult set ReadOnly = 0, HasPrompt = 1, PromptBizObjID = case BizObjID when 10172 then 20015 else 20016 end, EditorType = 13,
	PromptReturnField = 'ItemNCode', TSIDColumnName = 'ItemNCodeID', TSCodeColumnName = 'ItemNCode', TSTextColumnName = 'ItemNCodeName',
	TSListColumns = 'ItemNCode,ItemNCodeName', TSValueMember = 2, TSGetFocusMember = 2, TSLostFocusMember = 2, TSInitIDColumn = 'ItemNCodeID',
	TSInitTextColumn = 'ItemNCodeName'
where BizObjID in ( 10172, 10174 ) and FieldName = 'ItemNCode'
update dbo.ERP_BizResult set Visible = 0, ReadOnly = 1 where BizObjID in ( 10172, 10174 ) and FieldName = 'ItemNCodeID'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, FieldExpression, ExpRelateFields )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, f.ReadOnly, f.ReadOnly, 1, 1, f.FieldExpression, f.ExpRelateFields
from (	select 10172 as BizObjID union all select 10174 ) o,
	(	select 5 as ShowSeq, 'OriginalBillPrice' as FieldName, N'单价' as FieldCaption, 't_Price' as DataType, 0 as ReadOnly,
		null as FieldExpression, null as ExpRelateFields union all
	select 6, 'OriginalTotalAmount', N'金额', 't_Amount', 1, 'Cal,B*C:PurchaseQty,OriginalBillPrice', 'PurchaseQty,OriginalBillPrice' ) f
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID in ( 10172, 10174 )
go
-- Page 31026's rule of a class (object 384, its segments 395) set by lists and saved.
-- 编码方式 and 流水号递增方式 are chosen by their names (BDBillCodingRule_Field's PromptConstData handlers filter the lists by
-- ConstValue): CodingCreateType, when BLLBDBillCodingRule.CreateBillCoding_New numbers a bill (1 on its save, as
-- BLLSMInvoiceHeader.Insert asks, 2 its approval, 3 at once, 4 its version done, 5 its production allowed, 6 its approval
-- by hand), and BillNoAddType, when 043's DALBDBillCoding.GetMaxIndex restarts the running number (1 a day, 2 a month,
-- 3 a year); the rule's record (select type 38400, read back when the page opens) brings their names. A segment's 项目
-- (ItemSourceID, shown by its name) is chosen from the item sources that BDBillCodingRule_Result.GetSourceTable reads for
-- the class (select type 39501); a date's 格式 (CodingFormat, shown by BDBillCodingRuleQuery's CodingFormatText) from the
-- formats DALBDBillCodingRule.GetBDCodingItemSource joins on (ERP_ConstConfig's CodingFormat: the date pattern
-- BLLBDBillCodingRule puts the date into; 5 the page's first choice for a date, 7 long), listed by object 39503. The
-- segments' cells translate their shown names back to the ids they hold (TSInitIDColumn).
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 1, N'单据保存时生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 2, N'单据审核时生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 3, N'即时生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 4, N'单据定版时生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 5, N'允许生产时生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingCreateType', 6, N'审核后手工生成' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'BillNoAddType', 1, N'按日' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'BillNoAddType', 2, N'按月' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'BillNoAddType', 3, N'按年' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingFormat', 5, N'yyyy-MM' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingFormat', 6, N'yyyyMMdd' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'CodingFormat', 7, N'yyMMdd' )
go
create view dbo.BDCodingCreateTypeConst as
select ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'CodingCreateType'
go
create view dbo.BDBillNoAddTypeConst as
select ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'BillNoAddType'
go
create view dbo.BDCodingFormatConst as
select ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'CodingFormat'
go
create view dbo.BDBillCodingRuleHeaderQuery as
select h.*, c.ConstText as CodingCreateTypeText, a.ConstText as BillNoAddTypeText
from dbo.BDBillCodingRuleHeader h left join dbo.ERP_ConstConfig c on c.FieldName = 'CodingCreateType' and c.ConstValue = h.CodingCreateType
	left join dbo.ERP_ConstConfig a on a.FieldName = 'BillNoAddType' and a.ConstValue = h.BillNoAddType
go
create view dbo.BDBillClassCodingItemSource as
select s.ItemSourceID, s.ItemSourceName, s.FieldNameType, c.BDBillClassID from dbo.BDCodingItemSource s cross join dbo.BDBillClass c
go
update dbo.ERP_SPType set SPName = 'BDBillCodingRuleHeaderQuery' where SPType = 38400
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 38403, 'BDCodingCreateTypeConst', 'ConstValue' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 38404, 'BDBillNoAddTypeConst', 'ConstValue' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39503, 'BDCodingFormatConst', 'ConstValue' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 39501, 'BDBillClassCodingItemSource', 'ItemSourceID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 38403, N'编码方式', 'ConstValue', 'ConstValue', 38403, 1, 1, 0, 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 38404, N'流水号递增方式', 'ConstValue', 'ConstValue', 38404, 1, 1, 0, 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 39503, N'格式', 'ConstValue', 'ConstValue', 39503, 1, 1, 0, 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 38403, 1, 'ConstText', 'ConstText', N'编码方式', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 38404, 1, 'ConstText', 'ConstText', N'流水号递增方式', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 39503, 1, 'ConstText', 'ConstText', N'格式', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
-- the orders' key, which BLLBDBillCodingRule.CreateBillCoding_New checks a number free in SMInvoiceHeader by
-- (DALBDBillCodingRule.VerifyBillCodingExists_New)
update dbo.BDBillClass set BillHeaderPKeyFieldName = 'InvoiceNo' where BDBillClassID = 11
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = case FieldName when 'CodingCreateType' then 38403 else 38404 end,
	PromptReturnField = 'ConstValue', TSIDColumnName = 'ConstValue', TSCodeColumnName = 'ConstText', TSTextColumnName = 'ConstText', TSListColumns = 'ConstText',
	TSInitTextColumn = FieldName + 'Text'
where BizObjID = 384 and FieldName in ( 'CodingCreateType', 'BillNoAddType' )
update dbo.ERP_BizResult set FieldCaption = N'项目', Width = 100, Visible = 1, Visibility = 1, EditorType = 13, PromptReturnField = 'ConstValue',
	TSInitIDColumn = 'ItemSourceID', TSInitTextColumn = 'ItemSourceName'
where BizObjID = 395 and FieldName = 'ItemSourceID'
update dbo.ERP_BizResult set Visible = 0, Visibility = 0 where BizObjID = 395 and FieldName = 'ItemSourceName'
update dbo.ERP_BizResult set EditorType = 13, HasPrompt = 1, PromptBizObjID = 39503, PromptReturnField = 'ConstValue', TSIDColumnName = 'ConstValue', TSTextColumnName = 'ConstText',
	TSInitIDColumn = 'CodingFormat', TSInitTextColumn = 'CodingFormatText'
where BizObjID = 395 and FieldName = 'CodingFormat'
go
-- IM's new stock count (38011, StockCheckHeader_add over 426, as 盘点清单's 新增 opens it) and material count
-- (38023, IMMeterialStockCheckHeaderAdd_b over 11133): their 仓库 chosen from the warehouses' list (object 304, code
-- class 4, as the purchase receipts' 仓库), which StockCheckHeaderAdd_Field's and IMMeterialStockCheckHeaderAdd_Field's
-- PromptBizObjCreated filter by WarehouseItemType (the count's type then set by StockCheckHeaderAdd_Field's
-- RefreshEditorState from the chosen warehouse's item type, by IMMeterialStockCheckHeaderAdd_Field's SetImType from its
-- name); 物料编码 (and 11133's 至物料编码) chosen from the items (object 20014, kept by their code, as 42404
-- compares them) that their PromptBizObjCreated filter by ItemType, 物料系列 from the codes (object 31012) of the series
-- class that their PromptBizObjCreated gives.
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 304, NCodeClassID = 4, PromptReturnField = 'NCodeItemID',
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 426, 11133 ) and FieldName = 'WarehouseNCodeID'
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 20014, PromptReturnField = 'ItemNCode',
	TSIDColumnName = 'ItemNCode', TSCodeColumnName = 'ItemNCode', TSTextColumnName = 'ItemNCodeName', TSListColumns = 'ItemNCode,ItemNCodeName'
where BizObjID in ( 426, 11133 ) and FieldName in ( 'ItemNCode', 'ItemNCodeTO' )
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 31012, NCodeClassID = 2061, PromptReturnField = 'NCodeItemID',
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName'
where BizObjID in ( 426, 11133 ) and FieldName = 'MeterialSeriesNCodeID'
go
-- The payment bill that 应付管理's 付款 opens (41001 over object 10202, RPPaymentInStock_Query's pay action)
-- Its 单据类型 (PaymentType, which its save requires) is chosen by its name from the types the RP code names, each with
-- the text PaymentDetail_Field compares (OnChangeFieldsStatus, RefreshPayment, CollapseGroup) and the value its
-- ResetFieldValues switches on: 1 付款单 and 2 预付款 (BLLRPPaymentHeader.Insert's 单据类型; 2 the advance, as 41010 saves
-- it and RPPaymentHeader_Result opens it), 9 付款退款 (048's DALRPPaymentDetail), 10 本位币补差; listed by object 10204
-- (select type 1020400), the chosen one's value kept.
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PaymentType', 1, N'付款单' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PaymentType', 2, N'预付款' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PaymentType', 9, N'付款退款' )
insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'PaymentType', 10, N'本位币补差' )
go
create view dbo.RPPaymentTypeConst as
select ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'PaymentType'
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1020400, 'RPPaymentTypeConst', 'ConstValue' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 10204, N'单据类型', 'ConstValue', 'ConstValue', 1020400, 1, 1, 0, 'ConstValue', 'ConstText', 'ConstText', 'ConstText' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10204, 1, 'ConstValue', 'ConstValue', N'类型值', 't_Status', 100, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10204, 2, 'ConstText', 'ConstText', N'单据类型', 't_nDesc', 100, 1, 1, 1, 1, 1, 1 )
update dbo.ERP_BizMaintenance set HasPrompt = 1, PromptBizObjID = 10204, PromptReturnField = 'ConstValue', TSIDColumnName = 'ConstValue',
	TSCodeColumnName = 'ConstText', TSTextColumnName = 'ConstText', TSListColumns = 'ConstText', TSInitTextColumn = 'PaymentTypeName'
where BizObjID = 10202 and FieldName = 'PaymentType'
-- its date (单据日期, today unless changed), which BLLRPPaymentHeader.Insert writes as BillDate
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 10202, 13, 'BillDate', N'单据日期', 't_DTSmall', '{today}', 0, 1, 1, 1, 1, 1, 0, 0, 0, 20, 5, 0, 2, 1 )
go
-- The payment's record (select type 1020200: the bill 41001 reopened, and the 付款单 list 41003) reads the bill's fields as
-- 048's DALRPPaymentHeader.Insert writes them, with its supplier's and its type's names; the list shows its date and as
-- its 付款金额 (TotalAmount) the amount paid, the bill's OriginalPaymentAmount (its lines' sum, as its field check keeps it).
create view dbo.RPPaymentBillQuery as
select h.PaymentNo, h.PaymentType, t.ConstText as PaymentTypeName, h.BillCoding, h.BillDate, h.SupplierNCodeID, s.NCodeName as SupplierNCodeName,
	h.OriginalPaymentAmount, h.OriginalPaymentAmount as TotalAmount, h.PaymentAmount, h.DiscountRate, h.DiscountAmount, h.OriginalDiscountAmount,
	h.CurrentAdvancePayment, h.CurrentShouldPayAmount, h.OriginalAmount4Discount, h.Description, h.ApproveStatus
from dbo.RPPaymentHeader h left join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
	left join dbo.RPPaymentTypeConst t on t.ConstValue = h.PaymentType
go
update dbo.ERP_SPType set SPName = 'RPPaymentBillQuery' where SPType = 1020200
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
values ( 10202, 6, 'BillDate', 'BillDate', N'单据日期', 't_DTSmall', 100, 1, 1, 1, 1, 1, 1 )
go
-- The data rights settings (page 241, PermissionDataSetting_b), its employees' and regions' tabs: the chosen
-- user's granted employees are business object 10288 (EmployeePermission.DisplayDepartmentCount, EmployeePermission_Query
-- filtered by UserID) over select type 1028800, the granted regions 10290 (RegionPermission.RefreshRegionPermission,
-- RegionRightQuery) over 1029000, one row a granted code, as 10218 (DepartmentPermission.Query, also on page 240) lists the
-- granted departments. Each grid ends in a new row whose code cell (the code's id, showing its name) chooses from the codes
-- of its class (object 31012): the adapters' CellPromptReturn (EmployeePermission_Result, SBPermOperation_RegionManage_Result,
-- DepartmentPermission_Result) grant the chosen code by 1028700 (1028900, 1021700) and their UserDeletingRow take a deleted
-- row's code back by 1028701 (1028901, 1021701).
create view dbo.SBPermissionEmployeeRightQuery as
select r.PermissionEmployeeRightID, r.PermissionEmployeeID, p.UserID, r.EmployeeNCodeID, c.NCode as EmployeeNCode, c.NCodeName as EmployeeNCodeName
from dbo.SBPermissionEmployeeRight r inner join dbo.SBPermissionEmployee p on p.PermissionEmployeeID = r.PermissionEmployeeID
	left join dbo.BDNCode c on c.NCodeItemID = r.EmployeeNCodeID
go
create view dbo.SBPermissionRegionRightQuery as
select r.PermissionRegionRightID, r.PermissionRegionID, p.UserID, r.RegionNCodeID, c.NCode as RegionNCode, c.NCodeName as RegionNCodeName
from dbo.SBPermissionRegionRight r inner join dbo.SBPermissionRegion p on p.PermissionRegionID = r.PermissionRegionID
	left join dbo.BDNCode c on c.NCodeItemID = r.RegionNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1028800, 'SBPermissionEmployeeRightQuery', 'PermissionEmployeeRightID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1029000, 'SBPermissionRegionRightQuery', 'PermissionRegionRightID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowDelete )
values ( 10288, N'职员权限', 'PermissionEmployeeRightID', 'PermissionEmployeeRightID', 1028800, 1, 1, 0, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, DataGridAllowDelete )
values ( 10290, N'区域权限', 'PermissionRegionRightID', 'PermissionRegionRightID', 1029000, 1, 1, 0, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, o.Kind + f.FieldName, o.Kind + f.FieldName, o.Caption + f.Caption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from ( select 10288 as BizObjID, 'Employee' as Kind, N'职员' as Caption union all select 10290, 'Region', N'区域' ) o cross join (
	select 1 as ShowSeq, 'NCodeID' as FieldName, N'' as Caption, 't_BigID' as DataType union all
	select 2, 'NCode', N'编码', 't_NumCode' union all
	select 3, 'NCodeName', N'名称', 't_nDesc' ) f
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1 where BizObjID in ( 10218, 10288, 10290 )
update dbo.ERP_BizResult set FieldCaption = replace(FieldCaption, 'ID', ''), Visible = 1, Visibility = 1, ReadOnly = 0, TextBoxReadOnly = 0,
	HasPrompt = 1, PromptBizObjID = 31012, EditorType = 13, NCodeClassID = case BizObjID when 10218 then 1 when 10288 then 9 else 1005 end,
	PromptReturnField = 'NCodeItemID', TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName',
	TSListColumns = 'NCode,NCodeName', TSValueMember = 1, TSGetFocusMember = 3, TSLostFocusMember = 3, TSInitIDColumn = FieldName,
	TSInitTextColumn = replace(FieldName, 'ID', 'Name')
where BizObjID in ( 10218, 10288, 10290 ) and FieldName in ( 'DepartmentNCodeID', 'EmployeeNCodeID', 'RegionNCodeID' )
update dbo.ERP_BizResult set Visible = 0, Visibility = 0 where BizObjID in ( 10218, 10288, 10290 ) and FieldName like '%NCodeName'
go

-- Result grids whose rows are selected by their row headers (AdapterResultGrid.Init: RowHeadersVisible when the
-- presentation's QueryOption, its object's, is positive): 数据权限设置's customers (10128, 10129: CustomerPermission's
-- lkAdd/lkDelete read SelectedRows), departments (10218), employees (10288) and regions (10290), whose rows are taken
-- back by the grid's delete, and 单据编码规则's segments (395, BDBillCodingRule_Result), a mistaken one removed so
update dbo.ERP_BizObj set QueryOption = 1 where BizObjID in ( 10128, 10129, 10218, 10288, 10290, 395 )
go

-- PM's fitting order (39005, object 10173) reopened to edit from the purchase orders' list
-- (PurchaseOrderHeader_Result) is saved there as the glass order (10171) is: its fields and lines checked, then PM's
-- 1016801 (BLLPurchaseOrderHeader.Update).
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10173, 2, 'EditSubmit', N'保存', 'VF&VCV&RF&SMO-1016801&EV', 1, 1, 0, 0, 1, 1 )
go

-- 单据编码规则's rule (page 31026, object 384) stays open to edit after its save, as when the page is opened
-- again with the rule: the saves' chains end in the edit status (SE, PresentationEdit.ChangePageStatusToEdit), where
-- the edit save (btnEditSave, 38401) is shown, not in the view status, where no save is, with the segments read back
-- as saved (RCV); the rule's number, which the add save (38400) returns, kept in a hidden field for the edit save.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 384, 8, 'BillCodingRuleHeaderNo', N'编码规则号', 't_BigID', 0, 0, 1, 0, 0, 0, 1, 1, 1, 20, 7, 0, 1, 1 )
update dbo.ERP_BizMTButton set ButtonCall = replace(ButtonCall, '&EV', '&RCV&SE') where BizObjID = 384
go

-- The regions' prompt (business object 10015, select type 1001500), which the 地区 boxes open (数据权限设置's
-- 客户 tab, CustomerPermission's txtRegion, and the customer filters): the regions (class 1005) as the 区域 grid's prompt
-- lists them, leaf and not forbidden, under the columns the boxes read (fTVItemID, NCode, fTVItemName) and those 067's
-- PermissionCustomerRight filters and sorts its regions of 1001500 by, and the customer page's (NCode_Field's fTVNCodeIsLeaf).
create view dbo.BDRegionPrompt as
select NCodeItemID, NCodeItemID as fTVItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID, NCode, NCodeName as fTVItemName,
	NCodeNameFull, NCodeForbidden, NCodeIsLeaf as fTVNCodeIsLeaf
from dbo.BDNCode where NCodeClassID = 1005 and NCodeIsLeaf <> 0 and NCodeForbidden = 0
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1001500, 'BDRegionPrompt', 'NCodeItemID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 10015, N'区域', 'NCodeItemID', 'NCodeItemID', 1001500, 1, 1, 0, 'fTVItemID', 'NCode', 'fTVItemName', 'NCode,fTVItemName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10015, 1, 'NCode', 'NCode', N'区域编码', 't_NumCode', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10015, 2, 'fTVItemName', 'fTVItemName', N'区域', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
go

-- The customer's page (31002 over object 10003) gives the customer its region (RegionNCodeID, which BD's
-- 1000306/1000307 save, BLLBDCustomer.Insert/Update), chosen in the regions' list (10015) and shown by the name that
-- its read (select type 31101, dbo.BDCustomerQuery) gives; 数据权限设置's 客户 tab finds the customers by it.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSInitTextColumn )
values ( 10003, 11, 'RegionNCodeID', N'区域', 't_BigID', 0, 1, 1, 1, 1, 1, 0, 0, 1, 20, 10, 0, 2, 1, 1, 10015, 0, 'fTVItemID', 'fTVItemID', 'NCode', 'fTVItemName', 'NCode,fTVItemName', 'RegionNCodeName' )
go

-- The payment bill's (41001 over object 10202) 供应商预付款, the supplier's advance left that
-- PaymentDetail_Field.OnChangeFieldsStatus shows whenever the bill's status changes, is read-only: a bill reopened from
-- 付款单 and left unchanged closes without asking to give up changed input (AdapterFieldBase's change flag)
update dbo.ERP_BizMaintenance set ReadOnly_Add = 1, ReadOnly_Edit = 1 where BizObjID = 10202 and FieldName = 'SupplierAdvancePayment'
go
-- The purchase orders' rights, as the users' rights dialog (UserPermission, 用户管理's 权限管理) grants them and
-- the checks read them (BLLSBPermission.PermissionVerify: SBOperation's name for the refusal, SBPermission's grant). The
-- menu 采购订单 (SBMenu 6000) is the dialog's menu row M6000.M under M6000, its operation the login's menu check; the
-- operations (OperationType 2) PurchaseOrderDetail_Bill and PurchaseOrderHeader_q check are in a group under M6000.A under
-- M6000, which the dialog lists under that menu (UserPermission4PermQ_Result), its operate grid shown for the .A group
-- whose code less its first and last four characters is the menu's number (UserPermission4Menu_Query).
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M6000', N'采购订单', 'T0' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M6000.M', N'采购订单', 'M6000' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M6000.A', N'采购订单操作', 'M6000' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M6000.A.1', N'采购订单', 'M6000.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'M6000.M', N'采购订单', 'M6000.M', 0 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_AddPurchaseBill', N'新增采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_EditPurchaseBill', N'修改采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_DeletePurchaseBill', N'删除采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_ApprovePurchaseBill', N'审核采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_UnApprovePurchaseBill', N'反审核采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_CompletePurchaseBill', N'完成采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_UnCompletePurchaseBill', N'反完成采购订单', 'M6000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7400_CancelPurchaseBill', N'作废采购订单', 'M6000.A.1', 2 )
go

-- 原材料 (30029, BDMaterialConfig, as 系统管理菜单's CMSystemSetting opens it): its lists of profiles (068's BDMaterialDetail_q
-- over 10130, series class 2061), glass (BDGlassDetail_q, 10131, 2068) and fittings (BDPartsDetail_q, 10132, 2067). A series
-- is made by its tree's add (BDAddNewNCode's 1000301: 043's DALBDNCode.Insert files a code only under a class that exists)
-- with the class's top node chosen, which the tree (072's BDNCodePage_tv.BuildTreeViewTop: the rows of select type 1006601
-- without a parent) needs to show anything: the class itself, as 编码分类's tree (BDNCodeClassTreeQuery) shows a class. A
-- material is typed into the list's empty row (DataGridAllowAdd), the fittings' with its unit group (object 10170), and
-- saved by the results themselves, a profile's and a glass's in the unit group 2, its unit 3 and second unit 4 (the
-- results' numbers, which the fittings' unit list leaves out; MM's BLLMMUOM checks them as an order line takes its
-- item), and with the attributes its list turns on (BDMaterialDetail_q: 1 and 4, BDGlassDetail_q: 1, 2, 3 and 6), which
-- an order line of it is to give (BLLMMItemBase.VerifyItemAttrib): the glass order's lines (10172) show them as the
-- profile order's (10169) do, and a receipt's line of it (select type 1023800) takes its second unit from the order's
-- line (select type 60101, bill relation 1, as it takes its rate). A row is chosen for the buttons by its row header
-- (QueryOption). BDMaterialConfig forwards 删除, 禁用 and 取消禁用 to the lists (PerformAction): 删除 checks and asks (the
-- queries' CustomAction) and deletes each chosen material by MM's 1001903 (BLLMMItemBase.Delete, which clears its
-- dbo.WPDisconnectItem, as 045's DALMMItemBase writes it); 禁用 forbids it by BD's 1001705 (BLLBDNCode.Forbid, whose
-- columns dbo.BDNCode is widened by); 取消禁用 opens the forbidden codes (31007 over 375, given the list's ItemType, which
-- select type 37500 now carries); each lists the series again. 移动's dialog (BDTransferMeterial) lists the series by
-- select type 30301 and moves by MM's 1001908.
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 2061, N'型材系列' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 2068, N'玻璃系列' )
insert dbo.BDNCodeClass ( NCodeClassID, NCodeClassName ) values ( 2067, N'配件系列' )
update dbo.ERP_BizObj set DataGridAllowAdd = 1, QueryOption = 1 where BizObjID in ( 10130, 10131, 10132 )
set identity_insert dbo.MMUOMGroup on
insert dbo.MMUOMGroup ( UOMGroupID, UOMGroup, UOMGroupBaseUOMID, ApproveStatus, IsSysConfig ) values ( 2, N'原材料', 3, 2, 1 )
set identity_insert dbo.MMUOMGroup off
set identity_insert dbo.MMUOM on
insert dbo.MMUOM ( UOMID, UOMGroupID, UOM, IsBaseUOM ) values ( 3, 2, N'根', 1 )
insert dbo.MMUOM ( UOMID, UOMGroupID, UOM, IsBaseUOM ) values ( 4, 2, N'公斤', 0 )
set identity_insert dbo.MMUOM off
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn )
values ( 10132, 5, 'UOMGroupID', 'UOMGroupID', N'计量单位', 't_ID', 100, 1, 1, 0, 0, 1, 1, 25, 1, 10170, 13, 'UOMGroupID', 'UOMGroupID', 'UOMGroup', 'UOMGroup', 'UOMGroup', 1, 3, 3, 'UOMGroupID' )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select b.BizObjID, f.Seq, f.Action, f.Caption, f.ButtonCall, 1, 1, 1, 1, 1, 1
from ( select 10130 as BizObjID union all select 10131 union all select 10132 ) b cross join (
	select 1 as Seq, 'btnDelete' as Action, N'删除' as Caption, 'C1&SA-1001903&LP' as ButtonCall union all
	select 2, 'btnForbid', N'禁用', 'SA-1001705&LP' union all
	select 3, 'btnUnForbid', N'取消禁用', 'C1&LP' ) f
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10172, ShowSeq + 10, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 10169 and FieldName like 'ItemAttrib_'
alter table dbo.BDNCode add NCodeForbidBy t_nUser null
alter table dbo.BDNCode add NCodeForbidTime datetime null
create table dbo.WPDisconnectItem (
	DisconnectItemID	t_BigID identity(1, 1) primary key,
	ItemNCodeID		t_BigID null,
	ChildAItemNCodeID	t_BigID null,
	ChildBItemNCodeID	t_BigID null,
	Connect1ItemNCodeID	t_BigID null,
	Connect2ItemNCodeID	t_BigID null,
	Connect3ItemNCodeID	t_BigID null,
	ChildA2ItemNCodeID	t_BigID null,
	ChildB2ItemNCodeID	t_BigID null,
	FaceAName		t_nDesc null,
	FaceBName		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	Description		t_nDesc null
)
go
create view dbo.BDNCodeForbiddenItemQuery as
select n.NCodeItemID, n.NCodeClassID, n.NCode, n.NCodeName, n.NCodeForbidden, n.Description, isnull(n.ParentNCodeItemID, n.NCodeClassID) as fTVParentItemID,
	i.ItemType
from dbo.BDNCode n left join dbo.MMItemBase i on i.NCodeItemID = n.NCodeItemID
go
create view dbo.BDNCodeSeriesClassTreeQuery as
select NCodeItemID, NCodeClassID, fTVItemID, fTVParentItemID, fTVItemText, fTVItemName, NCodeNameFull, Description, fTVNCodeClassID,
	fTVNCodeIsLeaf, NCodeForbidden, ShowSeq, ShowType, ClassIsUserDefine, NCodeLevel
from dbo.BDNCodeSeriesTreeQuery
union all
select -NCodeClassID, NCodeClassID, -NCodeClassID, 0, NCodeClassName, NCodeClassName, NCodeClassName, N'', NCodeClassID, 0, 0, 0, 0, 0, 0
from dbo.BDNCodeClass
go
create view dbo.BDNCodeSeriesQuery as
select NCodeItemID, NCodeClassID, NCode, NCodeName, NCodeIsLeaf, ParentNCodeItemID, isnull(ParentNCodeItemID, 0) as fTVParentItemID
from dbo.BDNCode
go
create view dbo.PMPurchaseOrderDetailToReceiveUOM as
select v.*, d.SndUOMID from dbo.PMPurchaseOrderDetailToReceive v inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = v.PurchaseOrderDetailID
go
create view dbo.IMStockBillDetailUOMQuery as
select q.*, d.SndUOMID from dbo.IMStockBillDetailQuery q inner join dbo.IMStockBillDetail d on d.StockBillDetailID = q.StockBillDetailID
go
update dbo.ERP_SPType set SPName = 'BDNCodeForbiddenItemQuery' where SPType = 37500
update dbo.ERP_SPType set SPName = 'PMPurchaseOrderDetailToReceiveUOM' where SPType = 60101
update dbo.ERP_SPType set SPName = 'IMStockBillDetailUOMQuery' where SPType = 1023800
update dbo.ERP_SPType set SPName = 'BDNCodeSeriesClassTreeQuery' where SPType = 1006601
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 30301, 'BDNCodeSeriesQuery', 'NCodeItemID' )
go

-- The stock count's page (38013 over 11040, StockCheckDetail_b) shows the count's lines (child object 11041,
-- select type 1104100: dbo.IMStockCheckDetail with the items' codes, StockCheckDetail_Result), their counted quantities
-- typed in the grid; its save submits the changed lines by 42502 (BLLStockCheckDetail.IMStockCheckDetail_Update) with
-- the header (42403), and its 审核 and 反审核 are StockCheckDetail_Bill's btnApprove (asks to save a changed count, then
-- 42405, BLLStockCheckHeader.Approve) and btnUnApprove (42406), shown as the count is edited and viewed. The approval
-- reads the header's bill states, which a count (made without a submit step) starts as submitted, its class (4, as the
-- approval passes it to BD's checks) and the numbers of the bills it generated.
alter table dbo.IMStockCheckHeader add BillVersionDone t_Bool not null default 1
alter table dbo.IMStockCheckHeader add IsCompleted t_Bool not null default 0
alter table dbo.IMStockCheckHeader add IsCanceled t_Bool not null default 0
alter table dbo.IMStockCheckHeader add SndUOMAdjustStockBillNo t_BigID null
alter table dbo.IMStockCheckHeader add ToPlusMinusStockBillNo t_BigID null
alter table dbo.IMStockCheckHeader add BDBillClassID t_ID not null default 4
-- the least difference of a line of locked rate that the approval's bill takes (BLLStockCheckHeader.GetStockBill)
insert dbo.SBConfig ( ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort ) values ( 'TSGenStockBillSndQty', N'盘点换算差异下限', N'0', 0 )
go
-- The counts' list (38012 over 424) opens a count by its row's double-click as StockCheckHeader_Result does (by the row's
-- kind and class), in place of the generic list's edit image column.
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 424
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 5, 'StockCheckType', 'StockCheckType', N'盘点类型', 't_Status', 60, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 424, 6, 'BDBillClassID', 'BDBillClassID', N'单据类型', 't_ID', 60, 0, 0, 1, 1, 1, 1, 25 )
go
create view dbo.IMStockCheckDetail4Count as
select d.*, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName
from dbo.IMStockCheckDetail d left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1104100, 'IMStockCheckDetail4Count', 'StockCheckDetailID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Update, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, DataGridAllowUpdate )
values ( 11041, N'库存盘点明细', 'StockCheckDetailID', 'StockCheckDetailID', 1104100, 42502, 'ItemNCodeID', 1, 1, 0, 1, 1 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11040, 11041 )
update dbo.ERP_BizObj set HasChildBizObj = 1 where BizObjID = 11040
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 11041, 1, 'StockCheckNo', 'StockCheckNo', N'盘点单号', 't_BigID', 0, 0, 1, 20, 1, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11041, ShowSeq, FieldName, FieldName, FieldCaption, DataType, 100, 1, 1, Fixed, Fixed, 1, 1, 25 from (
	select 1 as ShowSeq, 'ItemNCode' as FieldName, N'物料编码' as FieldCaption, 't_Code' as DataType, 1 as Fixed union all
	select 2, 'ItemNCodeName', N'物料名称', 't_nDesc', 1 union all
	select 3, 'ItemAttrib1', N'长度', 't_Qty', 1 union all
	select 4, 'ItemAttrib4', N'颜色', 't_nDesc', 1 union all
	select 5, 'StockBookQty', N'账面数量', 't_Qty', 1 union all
	select 6, 'StockCheckQty', N'盘点数量', 't_Qty', 0 union all
	select 7, 'SndStockBookQty', N'账面支数', 't_Qty', 1 union all
	select 8, 'SndStockCheckQty', N'盘点支数', 't_Qty', 0 ) f
update dbo.ERP_BizMTButton set ButtonCall = 'RF&SMI-42403&EV' where BizObjID = 11040 and MTButtonAction = 'EditSubmit'
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11040, 2, 'btnApprove', N'审核', 'RF&C1&EV', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11040, 3, 'btnUnApprove', N'反审核', 'RF&SP-42406&C1&EV', 1, 1, 0, 0, 1, 1, 1, 1 )
go
-- IM's new stock count (38011, StockCheckHeader_add over 426): a glass warehouse's 物料编码 lists the glass of object
-- 11090 (StockCheckHeaderAdd_Field.RefreshEditorState), the items of select type 1001600 as the profiles' list (20014)
-- gives them, a fittings warehouse's the fittings' list (10132, select type 10130), which carries the item code and name
-- under the names the field takes them by (ItemNCode, ItemNCodeName); its PromptBizObjCreated filters each by ItemType.
create view dbo.BDMaterialDetailItemQuery as
select q.*, q.NCode as ItemNCode, q.NCodeName as ItemNCodeName from dbo.BDMaterialDetailQuery q
go
update dbo.ERP_SPType set SPName = 'BDMaterialDetailItemQuery' where SPType = 10130
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 11090, N'玻璃', 'ItemNCodeID', 'ItemNCodeID', 1001600, 1, 1, 0, 'ItemNCodeID', 'ItemNCode', 'ItemNCodeName', 'ItemNCode,ItemNCodeName' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay )
select 11090, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay
from dbo.ERP_BizResult where BizObjID = 20014
go

-- The stock count's 审核 (BLLStockCheckHeader.GetStockBill, GenType 4) makes and approves a gains and losses bill of class
-- 223, its lines the counted less book quantities, which the stock bills' lists show beside the stock-ins and stock-outs
-- (StockBillHeader_Query); numbered as the other classes, its approval adds its lines to the balances as a stock-in's.
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 223, N'盈亏单', 1, 'YK', 'IMStockBillHeaderQuery' )
go

-- The profile and glass receipts of 入库清单 (38002 over 10143, 38003 over 10150) take a material made in 原材料:
-- their lines (10144, 10151) show the attributes of the purchase orders' lines (10169), a profile's 长度 and 颜色 with its
-- 支数 and rate (SndPureQty, SndUOMRate; the others out of view), a glass's sizes; the item chosen in the cell's list (its
-- kind only, the results' CellPromptBizObjCreated) gives the line its second unit and its metre weight (the prompt's
-- relation, type 0, from the list's items: object 20017, 20014's over select type 2001700, the items of 1001600 with
-- them), which BLLMMItemBase.VerifyItemAttrib and StockBillDetailMeterial_Result.ValidateMultiInput read. The six attributes' captions, types and scales that the check
-- names and rounds by: 1 to 3 whole numbers (type 2; scale 10, so that the BOM's GetItemAttribScale, which reads the types
-- and scales of 1 to 3, gives the scales it defaults to), 4 to 6 text (type 0).
create view dbo.MMItemBaseUOMQuery as
select q.*, i.SndUOMID, i.ItemSndUOMRate from dbo.MMItemBaseQuery q inner join dbo.MMItemBase i on i.NCodeItemID = q.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 2001700, 'MMItemBaseUOMQuery', 'ItemNCodeID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
select 20017, BizObjTitle, PKey, RecordLogKeyFieldName, 2001700, AutoQuery, IsSelectAllFields, QueryNeedPaging, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns
from dbo.ERP_BizObj where BizObjID = 20014
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 20017, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 20014
update dbo.ERP_BizResult set PromptBizObjID = 20017 where BizObjID in ( 10144, 10151 ) and FieldName = 'ItemNCode'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, r.ShowSeq, r.FieldName, r.MappingName, r.FieldCaption, r.DataType, r.Width,
	case when o.BizObjID = 10144 and r.FieldName in ( 'ItemAttrib2', 'ItemAttrib3', 'ItemAttrib5', 'ItemAttrib6' )
		or o.BizObjID = 10151 and r.FieldName in ( 'ItemAttrib4', 'ItemAttrib5' ) then 0 else 1 end,
	1, r.ReadOnly, r.TextBoxReadOnly, r.CanBeEmpty, r.PrintDisplay, r.Width_rpt
from dbo.ERP_BizResult r cross join ( select 10144 as BizObjID union all select 10151 ) o
where r.BizObjID = 10169 and r.FieldName like 'ItemAttrib_'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible * o.Visible, 1, 0, 0, 1, 1, 25
from (	select 11 as ShowSeq, 'SndPureQty' as FieldName, N'支数' as FieldCaption, 't_Qty' as DataType, 1 as Visible union all
	select 12, 'SndUOMRate', N'换算率', 't_Float', 1 union all
	select 13, 'ItemSndUOMRate', N'米重', 't_Float', 0 union all
	select 14, 'SndUOMID', N'辅助单位', 't_ID', 0 ) f
	cross join ( select 10144 as BizObjID, 1 as Visible union all select 10151, 0 ) o
insert dbo.ERP_PromptFieldRelation4Result ( BizObjID, FieldName, PromptActionType, PromptOrgField, PromptDstField )
select o.BizObjID, 'ItemNCode', 0, f.FieldName, f.FieldName
from ( select 'SndUOMID' as FieldName union all select 'ItemSndUOMRate' ) f cross join ( select 10144 as BizObjID union all select 10151 ) o
insert dbo.BDItemAttribConfigUser ( ItemAttribFieldName, ItemAttribCaption, ItemAttribDBType, ItemAttribNumScale )
select 'ItemAttrib1', N'长度', 2, 10 union all
select 'ItemAttrib2', N'宽度', 2, 10 union all
select 'ItemAttrib3', N'高度', 2, 10 union all
select 'ItemAttrib4', N'颜色', 0, null union all
select 'ItemAttrib5', N'属性五', 0, null union all
select 'ItemAttrib6', N'属性六', 0, null
go

-- The rights catalogue, as the users' rights dialog (UserPermission) grants it and the checks read it. Its root T0
-- (功能), from which the rights page's tree (218, Permission_Result.loadRootNodes), the rights control page's
-- (PermissionControl_Result) and the rights list's systems (220, DALSBPermissionOperation.GetPermissionList) start; under
-- it each main menu's group M<MenuID> and in it the group M<MenuID>.M with the menu's operation M<MenuID>.M (OperationType
-- 0), which the login's menu check asks for (BLLSBPermission.PermissionMainMenuVerify) and the dialog lists as the menu
-- (UserPermission4Menu_Query, its rights read by DALSBPermission.GetPermission); 采购订单's rows are above.
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'T0', N'功能', null )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode )
select 'M' + cast( m.MenuID as varchar( 10 ) ) + s.Suffix, m.MenuName,
	case s.Suffix when '' then 'T0' else 'M' + cast( m.MenuID as varchar( 10 ) ) end
from dbo.SBMenu m cross join ( select '' as Suffix union all select '.M' ) s
where not exists ( select 1 from dbo.SBOperationGroup g where g.OperationGroupCode = 'M' + cast( m.MenuID as varchar( 10 ) ) )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType )
select 'M' + cast( m.MenuID as varchar( 10 ) ) + '.M', m.MenuName, 'M' + cast( m.MenuID as varchar( 10 ) ) + '.M', 0
from dbo.SBMenu m
where not exists ( select 1 from dbo.SBOperation o where o.ButtonOperationCode = 'M' + cast( m.MenuID as varchar( 10 ) ) + '.M' )
go
-- The operations (OperationType 2) that the pages check by name, as 采购订单's A7400 rows: each in the group
-- M<MenuID>.A.1 under M<MenuID>.A under the menu whose page checks it, which the dialog lists under that menu
-- (UserPermission4PermQ_Result) and which BLLSBPermission.PermissionVerify names in its refusal. Their readers:
-- PerformVerifyPermission.GetButtonOperationCode (the pages' toolbars through PresentationQueryPerm, PresentationEditPerm
-- and AdapterButtonToolStripPerm: Q10000_OpenView the door orders' 查看; D10000_EnterAdd the 新增开启 of the door
-- order's item page, SMSalesOrderDetailChildItem_b, which nothing opens yet) and VerifyNCodePermissionDirect (a code class's
-- list: Q10003_Customer the customers', Q10011_Employer the employees', Q10147_Supplier the suppliers'); by name
-- (VerifyPermissionByOptCode, VerifyHasPermissionByOptCode, an ERPToolButtonPerm's AuthorityKey): 用户管理's User_Button and
-- User_Field (Q10036), 数据权限设置's CustomerPermission, EmployeePermission and RegionPermission (D10107), the door order's
-- SMInvoiceDetailDoor_Button (D10000_VersionDone, Q10219, Q10220: 销售订单主管审核's), its formula and parameter panels
-- (D10001, D10016), 订单变更's SMSalesOrderDetail*_b and ModifyApplyBill (D10099), 订单入库's SN forms (Q10006, Q10007),
-- the code pages of 编码分类 (BDNCodePage_Result: Q10011, Q10147; frmEditBorderItem: Q10245), 客户's (Q10003), 原材料's
-- BDMaterialDetail_q of 系统管理菜单 (A4100) and IM's stock pages that 入库清单 opens (IMStockBillManager_q,
-- StockBillHeader_Result, the stock bills, frmRightInStock and frmRightOutStock: A7300). The dialog takes a menu's number
-- from its M<MenuID>.A.1 and passes over the one-digit menu's M1.A.
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1.A', N'用户管理操作', 'M1' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1.A.1', N'用户管理', 'M1.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10036_btnPermissionManage', N'权限管理', 'M1.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10036_EditUser', N'保存用户', 'M1.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10036_EditGroup', N'保存用户组', 'M1.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10036_EditUserInfo', N'修改用户信息', 'M1.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10036_EditUserPW', N'修改用户密码', 'M1.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M241.A', N'数据权限设置操作', 'M241' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M241.A.1', N'数据权限设置', 'M241.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10107_btnSavePermissionData', N'保存数据权限', 'M241.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1000.A', N'门类销售订单操作', 'M1000' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1000.A.1', N'门类销售订单', 'M1000.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10000_OpenView', N'查看门类销售订单', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10000_DetailView', N'查看门类销售订单明细', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10000_EnterAdd', N'新增门类销售订单明细', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10000_VersionDone', N'财务审核门类销售订单', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10219_Approve', N'订单审核门类销售订单', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10219_UnApprove', N'订单反审门类销售订单', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnAddSubmit', N'保存门类销售订单明细', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnDelete', N'删除门类销售订单明细', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnCalculate', N'计算门类销售订单明细', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnMeterial', N'门类销售订单明细物料', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnSaveMeterial', N'保存门类销售订单明细物料', 'M1000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10001_btnEditParamMode', N'修改门类销售订单明细参数模式', 'M1000.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1003.A', N'订单入库操作', 'M1003' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1003.A.1', N'订单入库', 'M1003.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10007_InStock', N'订单入库', 'M1003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10006_SaveSN', N'保存订单入库数量', 'M1003.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1005.A', N'参数操作', 'M1005' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1005.A.1', N'参数', 'M1005.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10031_btnOpenAdd', N'新增参数', 'M1005.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1006.A', N'下单参数操作', 'M1006' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1006.A.1', N'下单参数', 'M1006.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10033_btnSave', N'保存下单参数', 'M1006.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10033_btnDelete', N'删除下单参数', 'M1006.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1007.A', N'收款单操作', 'M1007' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1007.A.1', N'收款单', 'M1007.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10010_OpenView', N'查看收款单', 'M1007.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1009.A', N'订单变更操作', 'M1009' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1009.A.1', N'订单变更', 'M1009.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_ModifyApply', N'申请订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_CancelApply', N'取消订单变更申请', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_BeginModify', N'开始订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_SaveModify', N'保存订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_CancelModify', N'取消订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_ProduceApprove', N'生产审批订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_StockApprove', N'仓库审批订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_FinanceApprove', N'财务审批订单变更', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_CloseBill', N'关闭订单', 'M1009.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10099_UnCloseBill', N'反关闭订单', 'M1009.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1011.A', N'销售订单主管审核操作', 'M1011' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1011.A.1', N'销售订单主管审核', 'M1011.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10220_Approve', N'主管审核销售订单', 'M1011.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10220_UnApprove', N'主管反审销售订单', 'M1011.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2001.A', N'客户操作', 'M2001' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2001.A.1', N'客户', 'M2001.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10003_Customer', N'客户', 'M2001.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10003_Region', N'客户区域', 'M2001.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10003_AddCustomer', N'新增客户', 'M2001.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10003_OpenEdit', N'修改客户', 'M2001.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10003_ExportExcel', N'导出客户', 'M2001.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2003.A', N'编码分类操作', 'M2003' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2003.A.1', N'编码分类', 'M2003.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10011_Employer', N'职员', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10011_btnAdd', N'新增职员', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10011_OpenEdit', N'修改职员', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10147_Supplier', N'供应商', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10147_btnAdd', N'新增供应商', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10147_OpenEdit', N'修改供应商', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10013_DoorBOMStruct', N'门类结构', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10016_ItemProperty', N'产品属性', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10016_btnAdd', N'新增产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10016_btnDelete', N'删除产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10016_Approve', N'审核产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10016_UnApprove', N'反审核产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10016_btnEditFormula', N'修改产品公式', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10016_btnEditParm', N'修改产品参数', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10016_btnCopyItem', N'复制产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10016_btnSave', N'保存产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'D10016_btnCalculate', N'计算产品', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10245_btnAdd', N'计算金额变量', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10245_Copy', N'复制金额变量', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10245_btnDelete', N'删除金额变量', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10245_Approve', N'审核金额变量', 'M2003.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'Q10245_UnApprove', N'反审金额变量', 'M2003.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M3001.A', N'系统管理菜单操作', 'M3001' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M3001.A.1', N'系统管理菜单', 'M3001.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A4100_QueryMeterialCost', N'查看原材料成本', 'M3001.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A4100_SetMeterialCost', N'设置原材料成本', 'M3001.A.1', 2 )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M4000.A', N'入库清单操作', 'M4000' )
insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M4000.A.1', N'入库清单', 'M4000.A' )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ViewInStockList', N'查看入库清单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ViewOutStockList', N'查看出库清单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_AddPurchaseInStock', N'新增采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_DeletePurchaseInStock', N'删除采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ApprovePurchaseInStock', N'审核采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnApprovePurchaseInStock', N'反审核采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CompletePurchaseInStock', N'完成采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnCompletePurchaseInStock', N'反完成采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CancelPurchaseInStock', N'作废采购入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_AddProduceStock', N'新增生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_DeleteProduceStock', N'删除生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ApproveProduceStock', N'审核生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnApproveProduceStock', N'反审核生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CompleteProduceStock', N'完成生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnCompleteProduceStock', N'反完成生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CancelProduceStock', N'作废生产入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_AddOtherInStock', N'新增其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_DeleteOtherInStock', N'删除其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ApproveOtherInStock', N'审核其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnApproveOtherInStock', N'反审核其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CompleteOtherInStock', N'完成其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnCompleteOtherInStock', N'反完成其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CancelOtherInStock', N'作废其他入库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_AddSaleOutStock', N'新增销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_DeleteSaleOutStock', N'删除销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ApproveSaleOutStock', N'审核销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnApproveSaleOutStock', N'反审核销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CompleteSaleOutStock', N'完成销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnCompleteSaleOutStock', N'反完成销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CancelSaleOutStock', N'作废销售出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_AddOtherOutStock', N'新增其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_DeleteOtherOutStock', N'删除其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ApproveOtherOutStock', N'审核其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnApproveOtherOutStock', N'反审核其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CompleteOtherOutStock', N'完成其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_UnCompleteOtherOutStock', N'反完成其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CancelOtherOutStock', N'作废其他出库单', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_CheckInOutStockAmountRecord', N'查看出入库记录金额', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_QueryCostPrice', N'查看成本价', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_StockBook', N'库存台账', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_BalStockValue', N'库存结存金额', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_InOutStockCollection', N'收发存汇总表', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_ItemInOutDailyReport', N'物品收发日报表', 'M4000.A.1', 2 )
insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'A7300_FiscalPeriodOperation', N'会计期间', 'M4000.A.1', 2 )
go

-- 原材料's profile settings pane (068's ItemCompanyQuery over object 10160, its grid's result BDItemSetting_Result): a
-- preset typed on a profile's line takes the profile's units from select type 30800 (Set_UOM: ConvertRateDirect,
-- ConvertRateFormula, ConvertRateType, IsLockRate from ItemIsLockRate, ItemSndUOMRate and SndUOMRate, UOM, UOMGroupID,
-- SndUOMID, UseItemAttrib1-6) and is saved on change by CalColor (MM's 1016000 inserts, 1016001 updates, BLLMMItemCompany),
-- which with CalChargeAmount reads ChargeAmount and writes TotalChargeAmount: 10160's rows carry those columns (the
-- conversion of the profile's second unit, MMUOM), and 30800 the item's units and attribute flags.
create view dbo.MMItemCompanySettingUnitQuery as
select q.*, i.ItemSndUOMRate, i.UOMGroupID, i.SndUOMID, i.UOM, i.ChargeAmount, cast(null as decimal(18, 6)) as TotalChargeAmount,
	u.ConvertRateDirect, u.ConvertRateFormula, u.ConvertRateType, i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3,
	i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6
from dbo.MMItemCompanySettingQuery q left join dbo.MMItemBase i on i.NCodeItemID = q.ItemNCodeID left join dbo.MMUOM u on u.UOMID = i.SndUOMID
go
create view dbo.BDNCodeItemUOMQuery as
select q.*, u.ConvertRateDirect, u.ConvertRateFormula, u.ConvertRateType, i.ItemIsLockRate, i.ItemSndUOMRate, i.UOM,
	i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3, i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6
from dbo.BDNCodeItemUnitQuery q left join dbo.MMItemBase i on i.NCodeItemID = q.NCodeItemID left join dbo.MMUOM u on u.UOMID = q.SndUOMID
go
update dbo.ERP_SPType set SPName = 'MMItemCompanySettingUnitQuery' where SPType = 10160
update dbo.ERP_SPType set SPName = 'BDNCodeItemUOMQuery' where SPType = 30800
go

-- The stock-outs: the stock-out bills' list (出库清单, 38004 over 20069, as 库存管理's button opens it) adds, besides
-- the production issue of profiles (btnAddOutMeterial: 38002 over 10148), those of glass (btnAddOutGlass: 38003 over
-- 10154, its lines 10155) and of fittings (btnAddOutFitting: 38005 over 10166, its lines 10167), StockBillHeader_Query's
-- custom actions; the three are of class 121 (生产领料, a stock-out), as the list's OnUICreateEdit opens them again. The
-- glass and fitting bills are the profile one's fields, their lines the receipts' (10151, 10165), whose item columns'
-- prompt their queries point at objects 20015 and 20016. Each bill's kind (StockBillType 1, 2, 3) is its hidden field's
-- default, by which a bill saved without a warehouse takes the first warehouse of that kind (044's GetDefaultWarehouse);
-- the warehouse is picked from the warehouses' list (304) as the receipts' is, each field two columns wide.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 4, 'btnAddOutGlass', N'新增玻璃出库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 5, 'btnAddOutFitting', N'新增配件出库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, BDBillClassID, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
select o.BizObjID, o.BizObjTitle, 'StockBillNo', 'StockBillNo', 1014320, 1014320, 121, 1, 0, 1, 0
from ( select 10154 as BizObjID, N'玻璃生产领料单' as BizObjTitle union all select 10166, N'配件生产领料单' ) o
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update, DataGridAllowAdd, DataGridAllowUpdate, DataGridAllowDelete )
select o.BizObjID, N'生产领料明细', 'StockBillDetailID', 'StockBillDetailID', 1023800, 'ItemNCodeID', 1, 1, 0, 1, 1014400, 1014401, 1, 1, 1
from ( select 10155 as BizObjID union all select 10167 ) o
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10154, 10155 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 10166, 10167 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select case BizObjID when 10151 then 10155 else 10167 end, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria where BizObjID in ( 10151, 10165 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitTextColumn )
select case BizObjID when 10151 then 10155 else 10167 end, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitTextColumn
from dbo.ERP_BizResult where BizObjID in ( 10151, 10165 )
-- and the item's name, whose prompt their queries point at the items' list as they do the code's
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, 4, 'ItemNCodeName', 'ItemNCodeName', N'物料名称', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25
from ( select 10155 as BizObjID union all select 10167 ) o
where not exists ( select 1 from dbo.ERP_BizResult r where r.BizObjID = o.BizObjID and r.FieldName = 'ItemNCodeName' )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select o.BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight
from dbo.ERP_BizMaintenance, ( select 10154 as BizObjID union all select 10166 ) o where dbo.ERP_BizMaintenance.BizObjID = 10237
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10154, 0, N'领料单' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 10166, 0, N'领料单' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
select o.BizObjID, b.Seq, b.Action, N'保存', b.ButtonCall, 1, 1, b.AddState, b.AddState, 1 - b.AddState, 1 - b.AddState
from ( select 10154 as BizObjID union all select 10166 ) o cross join (
	select 1 as Seq, 'AddSubmit' as Action, 'RF&SMI-1014300&EV' as ButtonCall, 1 as AddState union all
	select 2, 'EditSubmit', 'RF&SMI-1014301&EV', 0 ) b
update dbo.ERP_BizMaintenance set ColumnWidth = case FieldName when 'Description' then 4 else 2 end, EditorColumn = 2 * EditorColumn
where BizObjID in ( 10148, 10154, 10166 )
update dbo.ERP_BizMaintenance set Visible_Add = 0, Visible_Edit = 0, Visible_View = 0,
	DefaultValue = case BizObjID when 10148 then '1' when 10154 then '2' else '3' end
where BizObjID in ( 10148, 10154, 10166 ) and FieldName = 'StockBillType'
update dbo.ERP_BizMaintenance set FieldCaption = N'仓库', HasPrompt = 1, PromptBizObjID = 304, NCodeClassID = 4, PromptReturnField = 'NCodeItemID',
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName', TSInitTextColumn = 'WarehouseNCodeName'
where BizObjID in ( 10148, 10154, 10166 ) and FieldName = 'WarehouseNCodeID'
-- The profile issue's lines (10149) taken, changed and removed in the grid: the item chosen in its cell's list (the
-- profiles of object 20014, as StockBillDetailMeterial_Query points it), the chosen item's second unit (SndUOMID, which
-- the line's save checks against the item's, BLLMMItemBase.VerifyItemAttrib) copied into the line by the result's prompt
-- relation (select type 1001600 now with the items' second unit), its length, colour and pieces typed.
go
create view dbo.MMItemBaseUnitQuery as
select q.*, i.SndUOMID from dbo.MMItemBaseQuery q inner join dbo.MMItemBase i on i.NCodeItemID = q.ItemNCodeID
go
update dbo.ERP_SPType set SPName = 'MMItemBaseUnitQuery' where SPType = 1001600
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID = 10149
update dbo.ERP_BizResult set ReadOnly = 0, HasPrompt = 1, PromptBizObjID = 20014, EditorType = 13, PromptReturnField = 'ItemNCode',
	TSIDColumnName = 'ItemNCodeID', TSCodeColumnName = 'ItemNCode', TSTextColumnName = 'ItemNCodeName', TSListColumns = 'ItemNCode,ItemNCodeName',
	TSValueMember = 2, TSGetFocusMember = 2, TSLostFocusMember = 2, TSInitIDColumn = 'ItemNCodeID', TSInitTextColumn = 'ItemNCodeName'
where BizObjID = 10149 and FieldName = 'ItemNCode'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10149, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 0, 0, 1, 1, 25
from (	select 7 as ShowSeq, 'ItemAttrib1' as FieldName, N'长度' as FieldCaption, 't_Qty' as DataType, 1 as Visible union all
	select 8, 'ItemAttrib4', N'颜色', 't_nDesc', 1 union all
	select 9, 'SndUOMID', N'辅助单位', 't_ID', 0 ) f
-- the glass issue's lines (10155) so too: a glass's length and width typed (its other sizes the check leaves to it)
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 10155, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, f.Visible, f.Visible, 0, 0, 1, 1, 25
from (	select 7 as ShowSeq, 'ItemAttrib1' as FieldName, N'长度' as FieldCaption, 't_Qty' as DataType, 1 as Visible union all
	select 8, 'ItemAttrib2', N'宽度', 't_Qty', 1 union all
	select 9, 'SndUOMID', N'辅助单位', 't_ID', 0 ) f
where not exists ( select 1 from dbo.ERP_BizResult r where r.BizObjID = 10155 and r.FieldName = f.FieldName )
insert dbo.ERP_PromptFieldRelation4Result ( BizObjID, FieldName, PromptActionType, PromptOrgField, PromptDstField, DataType )
select BizObjID, 'ItemNCode', 0, 'SndUOMID', 'SndUOMID', 't_ID' from ( select 10149 as BizObjID union all select 10155 ) o
go

-- SM's lists that open the double-clicked row's bill by their results' own handlers: the door orders
-- (30001 and 30036 over 10000), the sales orders (30003, 10004), the orders to stock in (30006, 10007) and to collect
-- (30007, 10008), the receipts (30015 / 30064 / 30102, 10010), the orders to change (30023, 10099), the production
-- progress (30027, 10123) and the stock-outs (30038, 10222): no edit image column of the generic list. The reservation
-- orders' result (30004, 10005) answers a double-click on the require date only; its order opens by the generic list's
-- edit page, the door order bill (30002) over 10000 as the query's OnUICreateEdit names it.
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID in ( 10000, 10004, 10007, 10008, 10010, 10099, 10123, 10222 )
update dbo.ERP_BizObj set EditPageType = 30002 where BizObjID = 10005
-- The door order bill (30002) opens an order in its state (PresentationEdit.OnChangeBillStatus: _Approved,
-- _VersionDone, _Completed, _Canceled), whose fields' visibility and read-only columns the field adapter reads
-- (AdapterFieldBase.ResetPageStatus / Reset4Confirm): shown as in view, read-only.
alter table dbo.ERP_BizMaintenance add Visible_Approved t_ID not null default 0
alter table dbo.ERP_BizMaintenance add Visible_VersionDone t_ID not null default 0
alter table dbo.ERP_BizMaintenance add Visible_Completed t_ID not null default 0
alter table dbo.ERP_BizMaintenance add Visible_Canceled t_ID not null default 0
alter table dbo.ERP_BizMaintenance add ReadOnly_Approved t_ID not null default 1
alter table dbo.ERP_BizMaintenance add ReadOnly_VersionDone t_ID not null default 1
alter table dbo.ERP_BizMaintenance add ReadOnly_Completed t_ID not null default 1
alter table dbo.ERP_BizMaintenance add ReadOnly_Canceled t_ID not null default 1
go
update dbo.ERP_BizMaintenance set Visible_Approved = Visible_View, Visible_VersionDone = Visible_View, Visible_Completed = Visible_View, Visible_Canceled = Visible_View
go

-- Lists whose result opens the double-clicked row by its own handler (hooked in its constructor): the stock-in
-- and stock-out bills (20054, 20069: StockBillHeader_Result, the bill on its kind's page), the in/out collection (492:
-- ItemInOutCollectionNew_Result, the row's item's stock book), the stock book (420: StockDeskBook_Result, the row's bill)
-- and the payment manager's invoices (10206: RPInvoiceHeader_Result, nothing); no edit image column of the generic list,
-- whose open would give a second page or, where the object names no edit page, an error box.
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID in ( 20054, 20069, 492, 420, 10206 )
-- The stock book's lines (dbo.ST_v_StockTradeCollectionDetail) carry their bill's kind (StockBillType), by which the
-- row's bill opens. The stock book that the in/out collection's row opens (FromPage_HiddenCriteria) hides its 过滤
-- (StockDeskBook_Button): the button, the criteria dialog (OF).
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 420, 1, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 )
go

-- An advance receipt (30025 over object 10104) reopened from 收款单 names its customer: its record (select type
-- 10104, which the receipts' list and bills read too) is the receipt's header with its customer's name, the column its
-- customer field shows (TSInitTextColumn), as the payment bill's record names its supplier (RPPaymentBillQuery).
create view dbo.RPReceiveHeaderQuery as
select h.*, c.NCodeName as CustomerNCodeName from dbo.RPReceiveHeader h left join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
go
update dbo.ERP_SPType set SPName = 'RPReceiveHeaderQuery' where SPType = 10104
update dbo.ERP_BizMaintenance set TSInitTextColumn = 'CustomerNCodeName' where BizObjID = 10104 and FieldName = 'CustomerNCodeID'
go

-- The lists of 订单变更 (30023 over object 10099, select type 80300), 生产进度 (30027 over 10123) and 出库单 (30038
-- over 10222) show the columns their select types give, as the door orders' list (10000) shows them; the rows' keys their
-- results read (InvoiceNo, InvoiceDetailID, OutStockHeaderNo) are the lists' hidden columns. The order that 订单变更's result
-- opens on the door order bill (30002 over 10099, ModifyBillCenter_Result) has the bill buttons of 10000 that the bill's
-- button adapter reads (SMInvoiceDetailDoor_Button: 取消生产 unguarded) and 10000's fields, the order's header that its
-- 保存 (EditSubmit, SM's 1000001) saves as 10000's does.
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select f.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, f.Width, 1, 1, 1, 1, 1, 1, 0
from (	select 10099 as BizObjID, 1 as ShowSeq, 'InvoiceName' as FieldName, N'订单编号' as FieldCaption, 't_nDesc' as DataType, 100 as Width union all
	select 10099, 2, 'BillDate', N'订单日期', 't_DTSmall', 100 union all
	select 10099, 3, 'CustomerNCodeName', N'客户', 't_nDesc', 120 union all
	select 10099, 4, 'Description', N'说明', 't_nDesc', 200 union all
	select 10123, 1, 'InvoiceName', N'订单编号', 't_nDesc', 100 union all
	select 10123, 2, 'CustomerNCodeName', N'客户', 't_nDesc', 120 union all
	select 10123, 3, 'ItemNCodeName', N'产品', 't_nDesc', 120 union all
	select 10123, 4, 'CustomBrand', N'品牌', 't_nDesc', 100 union all
	select 10123, 5, 'InvoiceQty', N'数量', 't_Qty', 80 union all
	select 10222, 1, 'BillCoding', N'出库单号', 't_nDesc', 100 union all
	select 10222, 2, 'BillDate', N'出库日期', 't_DTSmall', 100 union all
	select 10222, 3, 'Description', N'备注', 't_nDesc', 200 ) f
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10099, 1, 'CancelAllowProduce', N'取消生产', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10099, 2, 'btnRENVATORConfirm', N'确认', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10099, 3, 'btnRENVATORUnConfirm', N'反确认', null, 1, 1, 0, 0, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 10099, 4, 'EditSubmit', N'保存', 'VF&RF&SMI-1000001&EV', 1, 1, 0, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, FieldName, FieldCaption, DataType, DefaultValue, FieldExpression, ExpRelateFields, FormatString, MaxValue, MinValue, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, ShowSeq, ControlType, EditorType, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible, Visibility, ReadOnly, ReadOnly_Add, ReadOnly_Edit, TextBoxReadOnly, CanBeEmpty, NeedClear, GroupSeq, IsRedBill, ShowEditorTo, MaxLength, HasPrompt, PromptBizObjID, NCodeClassID, PromptStepAllowNotExists, TextAlign, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitCodeColumn, Visible_Add, Visible_Edit, Visible_View, TSInitTextColumn, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled, ReadOnly_Approved, ReadOnly_VersionDone, ReadOnly_Completed, ReadOnly_Canceled )
select 10099, FieldName, FieldCaption, DataType, DefaultValue, FieldExpression, ExpRelateFields, FormatString, MaxValue, MinValue, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, ShowSeq, ControlType, EditorType, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible, Visibility, ReadOnly, ReadOnly_Add, ReadOnly_Edit, TextBoxReadOnly, CanBeEmpty, NeedClear, GroupSeq, IsRedBill, ShowEditorTo, MaxLength, HasPrompt, PromptBizObjID, NCodeClassID, PromptStepAllowNotExists, TextAlign, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitCodeColumn, Visible_Add, Visible_Edit, Visible_View, TSInitTextColumn, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled, ReadOnly_Approved, ReadOnly_VersionDone, ReadOnly_Completed, ReadOnly_Canceled
from dbo.ERP_BizMaintenance where BizObjID = 10000
go

-- A stock bill's page carries the bill's number (StockBillNo, its hidden field) in its record (AdapterFieldBase
-- reads a field without an editor into the record when its Visibility is set), so that a bill just added there, whose
-- number its save gives back (@StockBillNo) into the record, is taken back (1014304) by its number: a bill not approved
-- is refused by its status check (BLLBDBill.Bill_UnApproveVerify), with nothing changed.
update dbo.ERP_BizMaintenance set Visibility = 1 where FieldName = 'StockBillNo' and BizObjID in ( 10237, 10164, 10143, 10150 )
go

-- The stock-in and stock-out bills' lists (20054, 20069) delete (btnDelete: 1014302), cancel (btnCancel: 1014308),
-- complete (btnComplete: 1014306) and uncomplete (btnUnComplete: 1014307) the chosen bills as they approve them: VCV first
-- (StockBillHeader_Result checks the operation of each chosen bill's class, refused by its name), then the server action.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 6, 'btnDelete', N'删除', 'VCV&SA-1014302&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 7, 'btnCancel', N'作废', 'VCV&SA-1014308&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 8, 'btnComplete', N'完成', 'VCV&SA-1014306&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20054, 9, 'btnUnComplete', N'反完成', 'VCV&SA-1014307&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 6, 'btnDelete', N'删除', 'VCV&SA-1014302&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 7, 'btnCancel', N'作废', 'VCV&SA-1014308&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 8, 'btnComplete', N'完成', 'VCV&SA-1014306&RG', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 20069, 9, 'btnUnComplete', N'反完成', 'VCV&SA-1014307&RG', 1, 1, 1, 1, 1, 1 )
go

-- The glass and fitting counts (StockCheckType 2 and 3), which the counts' list (StockCheckHeader_Result) opens
-- on the count's page (38013) over objects 11042 and 11044: the profile count's (11040) header fields, 保存, 审核 and
-- 反审核; their lines (children 11043 and 11045, the count's lines of select type 1104100 saved by 42502 as 11041's) show
-- a glass line's sizes (长度, 宽度) and a fitting line its item only, as their stock bills' lines do (10151, 10165). A
-- count's line opens nothing by its double click: no edit image column of the generic list, in the three.
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj )
select o.BizObjID, o.BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, HasChildBizObj
from dbo.ERP_BizObj b cross join ( select 11042 as BizObjID, N'玻璃盘点' as BizObjTitle union all select 11044, N'配件盘点' ) o where b.BizObjID = 11040
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled )
select o.BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled
from dbo.ERP_BizMaintenance b cross join ( select 11042 as BizObjID union all select 11044 ) o where b.BizObjID = 11040
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11042, 0, N'玻璃盘点' )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11044, 0, N'配件盘点' )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select o.BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View
from dbo.ERP_BizMTButton b cross join ( select 11042 as BizObjID union all select 11044 ) o where b.BizObjID = 11040
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 11041
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Update, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, DataGridAllowUpdate, HideEditImageColumn )
select o.BizObjID, o.BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MISPType_Update, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, DataGridAllowUpdate, HideEditImageColumn
from dbo.ERP_BizObj b cross join ( select 11043 as BizObjID, N'玻璃盘点明细' as BizObjTitle union all select 11045, N'配件盘点明细' ) o where b.BizObjID = 11041
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11042, 11043 )
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID ) values ( 11044, 11045 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select o.BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from dbo.ERP_BizCriteria b cross join ( select 11043 as BizObjID union all select 11045 ) o where b.BizObjID = 11041
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select BizObjID, ShowSeq, FieldName, FieldName, FieldCaption, DataType, 100, 1, 1, Fixed, Fixed, 1, 1, 25 from (
	select 11043 as BizObjID, 1 as ShowSeq, 'ItemNCode' as FieldName, N'玻璃编码' as FieldCaption, 't_Code' as DataType, 1 as Fixed union all
	select 11043, 2, 'ItemNCodeName', N'玻璃名称', 't_nDesc', 1 union all
	select 11043, 3, 'ItemAttrib1', N'长度', 't_Qty', 1 union all
	select 11043, 4, 'ItemAttrib2', N'宽度', 't_Qty', 1 union all
	select 11043, 5, 'StockBookQty', N'账面数量', 't_Qty', 1 union all
	select 11043, 6, 'StockCheckQty', N'盘点数量', 't_Qty', 0 union all
	select 11045, 1, 'ItemNCode', N'配件编码', 't_Code', 1 union all
	select 11045, 2, 'ItemNCodeName', N'配件名称', 't_nDesc', 1 union all
	select 11045, 3, 'StockBookQty', N'账面数量', 't_Qty', 1 union all
	select 11045, 4, 'StockCheckQty', N'盘点数量', 't_Qty', 0 ) f
go

-- 库存管理's (38029 over 11139) toolbar offers the actions of its query's CustomAction besides its bills: the
-- stock book (38006 over 420), the ticked items' in and out records (38004 over the records of profiles, glass and
-- fittings: 10158, 11064, 11065 in; 10159, 11066, 11067 out) and purchase orders (39007 over 20055), the delete of
-- ticked lines of no stock (41001), the clear of the balances of no bill or count (1014314), the ticked profiles'
-- settings (1016003) and the count template, read from the templates of select type 1103400 (dbo.BDExportFile, BD's
-- export files: none here). The records list the stock bills' lines (select type 1014324: a line with its bill, its
-- item's type and its class's StockInOutMode) of the items the page hands on, and open a line's bill as 入库清单 does.
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 17, 'btnStockBookDesk', N'库存台账', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 18, 'btnInStockRecord', N'入库记录', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 19, 'btnOutStockRecord', N'出库记录', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 20, 'btnPurchaseRecord', N'采购记录', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 21, 'btnDelete', N'删除', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 22, 'btnClearZero', N'清零', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 23, 'btnMaterialInstall', N'物料设置', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 24, 'btnExportExcel', N'盘点模板', 'C1', 1, 1, 1, 1, 1, 1 )
go
create table dbo.BDExportFile (
	BDExportID		t_BigID identity(1, 1) primary key,
	BDExportData		t_nText null,
	Description		t_nDesc null
)
go
create view dbo.IMStockBillRecordQuery as
select h.StockBillNo, h.StockBillName, h.BillDate, h.BDBillClassID, h.StockBillType, h.ApproveStatus, c.StockInOutMode, w.NCodeName as WarehouseNCodeName,
	d.StockBillDetailID, d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, m.ItemType, d.PureQty
from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
	left join dbo.BDBillClass c on c.BDBillClassID = h.BDBillClassID left join dbo.BDNCode w on w.NCodeItemID = isnull(d.WarehouseNCodeID, h.WarehouseNCodeID)
	left join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1103400, 'BDExportFile', 'BDExportID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1014324, 'IMStockBillRecordQuery', 'StockBillNo' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging, EditPageType, HideEditImageColumn )
select o.BizObjID, o.BizObjTitle, 'StockBillNo', 'StockBillNo', 1014324, 1, 1, 0, 38005, 1
from (	select 10158 as BizObjID, N'型材入库记录' as BizObjTitle union all
	select 11064, N'玻璃入库记录' union all
	select 11065, N'配件入库记录' union all
	select 10159, N'型材出库记录' union all
	select 11066, N'玻璃出库记录' union all
	select 11067, N'配件出库记录' ) o
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, 1, 1, 1, 1, 25
from dbo.ERP_BizObj o cross join (
	select 1 as ShowSeq, 'StockBillName' as FieldName, N'单据编号' as FieldCaption, 't_nDesc' as DataType union all
	select 2, 'BillDate', N'单据日期', 't_DTSmall' union all
	select 3, 'WarehouseNCodeName', N'仓库', 't_nDesc' union all
	select 4, 'ItemNCode', N'物料编码', 't_NumCode' union all
	select 5, 'ItemNCodeName', N'物料名称', 't_nDesc' union all
	select 6, 'PureQty', N'数量', 't_Qty' ) f
where o.BizObjID in ( 10158, 11064, 11065, 10159, 11066, 11067 )
-- the records' filter button, which the page hides when opened from a list (FromViewDown, StockBillHeader_Button)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select BizObjID, 1, 'btnFilter', N'过滤', 'OF', 1, 1, 1, 1, 1, 1 from dbo.ERP_BizObj where BizObjID in ( 10158, 11064, 11065, 10159, 11066, 11067 )
go

-- A new stock count's 保存 (38011 over 426, its presentation 061's StockCheckPage) opens the saved count's page
-- (38013) over the object of its kind: after 42404 its C1 reads the count's number (the save's @StockCheckNo) from its
-- StockCheckNo editor, shown read-only as 11133's.
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 426, 8, 'StockCheckNo', N'盘点单号', 't_BigID', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 5, 0, 1, 1 )
update dbo.ERP_BizMTButton set ButtonCall = 'VF&RF&SP-42404&C1&EV' where BizObjID = 426 and MTButtonAction = 'AddSubmit'
go

-- 库存管理 (38029 over 11139) makes bills of its ticked lines (IMStockBillManagerNew_Query's custom actions)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 11, 'btnPurchaseBill', N'采购订单', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 12, 'btnPurchaseInStock', N'采购入库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 13, 'btnOtherInStock', N'其他入库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 14, 'btnProduceOutStock', N'生产领料', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 15, 'btnOtherOutStock', N'其他出库', 'C1', 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11139, 16, 'btnSaleOutStock', N'销售出库', 'C1', 1, 1, 1, 1, 1, 1 )
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 11139
-- Its bills' pages (38002, 38003, 38005 by the lines' warehouse kind) take the ticked lines (ImportItemInfo) into their
-- lines when their first query comes back empty, the lines' results filling the columns of the bill lines the import
-- reads (SM's material lists' import): select types 1023800 and 1110200 give them, and the glass purchase order's lines
-- (10172) a select type of their own. The other stock-ins (class 109, objects 10177, 10179, 10181) are the purchase
-- receipts' (10143, 10150, 10164), the other stock-outs (class 129, 10183, 10185, 10187) the production issues' (10148,
-- 10154, 10166) and the glass sale stock-out (11103) the profile one's (11101) with the glass issue's lines; each line
-- object the next number, its title the one the bill pages' rights checks name.
go
create view dbo.IMStockBillDetailImportUOMQuery as
select q.*, d.UOMID, d.CommonQty, d.CostPrice, d.TotalAmount, d.Description, d.InvoiceNo, d.InvoiceDetailID, d.BOMCustomerAutoID, d.IsLockRate,
	d.SMDetailCustomBrand, d.StockBillUOMID, d.ItemBatch, d.SalePriceType, null as InvoiceName, null as MaterialClassType,
	null as BOMDoorStructNCodeName, null as ItemDescription, null as CustomerNCodeName, null as CustomBrand
from dbo.IMStockBillDetailUOMQuery q inner join dbo.IMStockBillDetail d on d.StockBillDetailID = q.StockBillDetailID
go
create view dbo.IMStockBillDetailOutImportQuery as
select q.*, d.BOMCustomerAutoID, d.SMDetailCustomBrand, d.ItemBatch, d.SalePriceType, null as InvoiceName, null as MaterialClassType,
	null as BOMDoorStructNCodeName, null as ItemDescription, null as CustomerNCodeName, null as CustomBrand
from dbo.IMStockBillDetailOutQuery q inner join dbo.IMStockBillDetail d on d.StockBillDetailID = q.StockBillDetailID
go
create view dbo.PMPurchaseOrderDetailGlassImportQuery as
select q.*, d.SMDetailCustomBrand, d.BOMCustomerAutoID, cast(null as int) as MaterialClassType, cast(null as nvarchar(50)) as BOMDoorStructNCodeName,
	cast(null as nvarchar(255)) as ItemDescription, cast(null as nvarchar(50)) as CustomerNCodeName
from dbo.PMPurchaseOrderDetailInvoiceQuery q inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = q.PurchaseOrderDetailID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1016905, 'PMPurchaseOrderDetailGlassImportQuery', 'PurchaseOrderDetailID' )
update dbo.ERP_BizObj set QuerySelectType = 1016905 where BizObjID = 10172
update dbo.ERP_SPType set SPName = 'IMStockBillDetailImportUOMQuery' where SPType = 1023800
update dbo.ERP_SPType set SPName = 'IMStockBillDetailOutImportQuery' where SPType = 1110200
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 109, N'其他入库', 1, 'QR', 'IMStockBillHeaderQuery' )
insert dbo.BDBillClass ( BDBillClassID, BDBillClassName, StockInOutMode, BillCodingFont, BillHeaderTable ) values ( 129, N'其他出库', 2, 'QC', 'IMStockBillHeaderQuery' )
create table #IM82 ( ID int, Src int, Title nvarchar(50), BillClass int, Lines int )
insert #IM82 values ( 10177, 10143, N'型材其他入库单', 109, 0 )
insert #IM82 values ( 10179, 10150, N'玻璃其他入库单', 109, 0 )
insert #IM82 values ( 10181, 10164, N'配件其他入库单', 109, 0 )
insert #IM82 values ( 10183, 10148, N'型材其他出库单', 129, 0 )
insert #IM82 values ( 10185, 10154, N'玻璃其他出库单', 129, 0 )
insert #IM82 values ( 10187, 10166, N'配件其他出库单', 129, 0 )
insert #IM82 values ( 11103, 11101, N'玻璃出库单', 122, 0 )
insert #IM82 values ( 10178, 10144, N'型材其他入库明细', null, 1 )
insert #IM82 values ( 10180, 10151, N'玻璃其他入库明细', null, 1 )
insert #IM82 values ( 10182, 10165, N'配件及辅件其他入库明细', null, 1 )
insert #IM82 values ( 10184, 10149, N'其他出库明细', null, 1 )
insert #IM82 values ( 10186, 10155, N'其他出库明细', null, 1 )
insert #IM82 values ( 10188, 10167, N'其他出库明细', null, 1 )
insert #IM82 values ( 11104, 10155, N'玻璃出库明细', null, 1 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, MTSelectType, BDBillClassID, HasChildBizObj, AutoQuery, IsSelectAllFields, QueryNeedPaging )
select n.ID, n.Title, o.PKey, o.RecordLogKeyFieldName, o.QuerySelectType, o.MTSelectType, n.BillClass, o.HasChildBizObj, o.AutoQuery, o.IsSelectAllFields, o.QueryNeedPaging
from #IM82 n inner join dbo.ERP_BizObj o on o.BizObjID = n.Src where n.Lines = 0
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, DGInputValidateField, AutoQuery, IsSelectAllFields, QueryNeedPaging, IsChildBizObj, MISPType_Insert, MISPType_Update, DataGridAllowAdd, DataGridAllowUpdate, DataGridAllowDelete )
select n.ID, n.Title, o.PKey, o.RecordLogKeyFieldName, o.QuerySelectType, o.DGInputValidateField, o.AutoQuery, o.IsSelectAllFields, o.QueryNeedPaging, o.IsChildBizObj, o.MISPType_Insert, o.MISPType_Update, 1, 1, 1
from #IM82 n inner join dbo.ERP_BizObj o on o.BizObjID = n.Src where n.Lines = 1
insert dbo.ERP_BizObjRelation ( ParentBizObjID, BizObjID )
select h.ID, l.ID from #IM82 h inner join #IM82 l on l.ID = case h.ID when 11103 then 11104 else h.ID + 1 end where h.Lines = 0
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, FieldExpression, ExpRelateFields, FormatString, MaxValue, MinValue, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, ControlType, EditorType, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible, Visibility, ReadOnly, ReadOnly_Add, ReadOnly_Edit, TextBoxReadOnly, CanBeEmpty, NeedClear, GroupSeq, IsRedBill, ShowEditorTo, MaxLength, HasPrompt, PromptBizObjID, NCodeClassID, PromptStepAllowNotExists, TextAlign, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitCodeColumn, Visible_Add, Visible_Edit, Visible_View, TSInitTextColumn, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled, ReadOnly_Approved, ReadOnly_VersionDone, ReadOnly_Completed, ReadOnly_Canceled )
select n.ID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, FieldExpression, ExpRelateFields, FormatString, MaxValue, MinValue, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, ControlType, EditorType, EditorRow, EditorColumn, ColumnWidth, RowHeight, Visible, Visibility, ReadOnly, ReadOnly_Add, ReadOnly_Edit, TextBoxReadOnly, CanBeEmpty, NeedClear, GroupSeq, IsRedBill, ShowEditorTo, MaxLength, HasPrompt, PromptBizObjID, NCodeClassID, PromptStepAllowNotExists, TextAlign, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitCodeColumn, Visible_Add, Visible_Edit, Visible_View, TSInitTextColumn, Visible_Approved, Visible_VersionDone, Visible_Completed, Visible_Canceled, ReadOnly_Approved, ReadOnly_VersionDone, ReadOnly_Completed, ReadOnly_Canceled
from #IM82 n inner join dbo.ERP_BizMaintenance on BizObjID = n.Src
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) select n.ID, GroupSeq, GroupName from #IM82 n inner join dbo.ERP_BizMTGroup on BizObjID = n.Src
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select n.ID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View
from #IM82 n inner join dbo.ERP_BizMTButton on BizObjID = n.Src
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select n.ID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight
from #IM82 n inner join dbo.ERP_BizCriteria on BizObjID = n.Src where n.Lines = 1
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitTextColumn )
select n.ID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt,
	HasPrompt, PromptBizObjID, EditorType, PromptReturnField, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns, TSValueMember, TSGetFocusMember, TSLostFocusMember, TSInitIDColumn, TSInitTextColumn
from #IM82 n inner join dbo.ERP_BizResult on BizObjID = n.Src where n.Lines = 1
insert dbo.ERP_PromptFieldRelation4Result ( BizObjID, FieldName, PromptActionType, PromptOrgField, PromptDstField, DataType )
select n.ID, FieldName, PromptActionType, PromptOrgField, PromptDstField, DataType from #IM82 n inner join dbo.ERP_PromptFieldRelation4Result on BizObjID = n.Src
drop table #IM82
-- the sale stock-outs' warehouse picked from the warehouses' list (304) as the production issues' is
update dbo.ERP_BizMaintenance set FieldCaption = N'仓库', HasPrompt = 1, PromptBizObjID = 304, NCodeClassID = 4, PromptReturnField = 'NCodeItemID',
	TSIDColumnName = 'NCodeItemID', TSCodeColumnName = 'NCode', TSTextColumnName = 'NCodeName', TSListColumns = 'NCode,NCodeName', TSInitTextColumn = 'WarehouseNCodeName'
where BizObjID in ( 11101, 11103, 11105 ) and FieldName = 'WarehouseNCodeID'
go

-- 39007's list (20055) opens a row's order by its own result (PurchaseOrderList_Result), its edit column hidden
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 20055
go

-- A purchase receipt made from an order's lines (061's StockBillDetail_Result.SetDownLoadDataSourceData, bill
-- relation 1) takes each order line's price: select type 60101 gives the order line's BillPrice, which the relation's
-- line fields (select type 18000) carry as the receipt line's CostPrice; the receipts' line grids (10144, 10151, 10165)
-- show it as 单价 and its 金额 (TotalAmount, read-only), PureQty times CostPrice, worked out as the price arrives
-- (CalColumnExpressionAllRows("CostPrice")) or a line's quantity or price is typed; the save writes both (1014400/1014401)
-- and the header's HeaderTotalAmount is their sum (dbo.IMStockBillDetail_Total).
create view dbo.PMPurchaseOrderDetailToReceivePrice as
select v.*, d.BillPrice from dbo.PMPurchaseOrderDetailToReceiveUOM v inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderDetailID = v.PurchaseOrderDetailID
go
update dbo.ERP_SPType set SPName = 'PMPurchaseOrderDetailToReceivePrice' where SPType = 60101
insert dbo.BDBillRelationTrgDetail ( BillRelationID, SourceFieldName, TargetFieldName ) values ( 1, 'BillPrice', 'CostPrice' )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, FieldExpression, ExpRelateFields )
select o.BizObjID, f.ShowSeq, f.FieldName, f.FieldName, f.FieldCaption, f.DataType, 100, 1, 1, f.ReadOnly, f.ReadOnly, 1, 1, f.FieldExpression, f.ExpRelateFields
from (	select 10144 as BizObjID union all select 10151 union all select 10165 ) o,
	(	select 15 as ShowSeq, 'CostPrice' as FieldName, N'单价' as FieldCaption, 't_Price' as DataType, 0 as ReadOnly,
		null as FieldExpression, null as ExpRelateFields union all
	select 16, 'TotalAmount', N'金额', 't_Amount', 1, 'Cal,B*C:PureQty,CostPrice', 'PureQty,CostPrice' ) f
go

-- A purchase receipt's price confirmed on its page (38002/38003/38005 over 10143/10150/10164), which 应付管理's pay
-- needs (RPPaymentInStock_Query leaves a bill out whose IsApprovePrice is 0): 确认单价 (btnApprovePrice) first runs the
-- page's custom action (StockBillDetail_Bill: its lines' check then asks on a line of no price or amount), sends the
-- record to 1014309 (BLLStockBillHeader.ApprovePrice: refused on a bill not approved, completed or confirmed) and leaves
-- the page in view; 取消确认 (btnUnApprovePrice) takes it back by 1014310 (UnApprovePrice). Both as its 反审核 is offered.
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
select b.BizObjID, b.MTButtonSeq + f.Seq, f.Action, f.Text, f.ButtonCall, b.Visible, b.Visibility, b.Visible_Add, b.Enabled_Add, b.Visible_Edit, b.Enabled_Edit, b.Visible_View, b.Enabled_View
from dbo.ERP_BizMTButton b,
	(	select 1 as Seq, 'btnApprovePrice' as Action, N'确认单价' as Text, 'C1&VCV&RF&SP-1014309&EV' as ButtonCall union all
	select 2, 'btnUnApprovePrice', N'取消确认', 'RF&SP-1014310&EV' ) f
where b.BizObjID in ( 10143, 10150, 10164 ) and b.MTButtonAction = 'UnApprove'
go

-- 单据编码规则's classes (page 31026 over object 394) show a class's rule by the row's selection
-- (BDBillCodingRuleSetting_q.grdBillClass_SelectionChanged); 394 names no edit page: its edit column hidden
update dbo.ERP_BizObj set HideEditImageColumn = 1 where BizObjID = 394
go

-- The sale stock-outs (11101 profiles, 11103 glass, 11105 fittings, as 库存管理's 销售出库 opens them) as the
-- production issues and the purchase receipts: the bill's kind (StockBillType 1, 2, 3) a hidden field given by its default, by which 出库清单 and
-- 出库记录 open the bill again on its own page; the date and the warehouse needed, a save checking the fields (VF) first;
-- the fitting lines' item column 配件编码.
update dbo.ERP_BizMaintenance set Visible_Add = 0, Visible_Edit = 0, Visible_View = 0,
	DefaultValue = case BizObjID when 11101 then '1' when 11103 then '2' else '3' end
where BizObjID in ( 11101, 11103, 11105 ) and FieldName = 'StockBillType'
update dbo.ERP_BizMaintenance set CanBeEmpty = 0 where BizObjID in ( 11101, 11103, 11105 ) and FieldName in ( 'BillDate', 'WarehouseNCodeID' )
update dbo.ERP_BizMTButton set ButtonCall = 'VF&' + ButtonCall where BizObjID in ( 11101, 11103, 11105 ) and MTButtonAction = 'AddSubmit'
update dbo.ERP_BizResult set FieldCaption = N'配件编码' where BizObjID = 11106 and FieldName = 'ItemNCode'
go

-- The profile and fitting sale stock-outs' lines (11102, 11106) taken, changed and removed in the grid, as the
-- production issue's (10149) and the glass sale stock-out's (11104) are: 库存管理's 销售出库 gives each ticked line the
-- quantity 1, which the user types over on the bill
update dbo.ERP_BizObj set DataGridAllowAdd = 1, DataGridAllowUpdate = 1, DataGridAllowDelete = 1 where BizObjID in ( 11102, 11106 )
go

-- A receipt (30009 over object 10010, 30024 over 10102) reopened from 收款单 names its customer: its record
-- (select type 10104, dbo.RPReceiveHeaderQuery) gives the customer's name, the column its customer field shows
-- (TSInitTextColumn), as the advance receipt's (10104) does.
update dbo.ERP_BizMaintenance set TSInitTextColumn = 'CustomerNCodeName' where BizObjID in ( 10010, 10102 ) and FieldName = 'CustomerNCodeID'
go

-- The profile and fitting sale stock-outs' lines (11102, 11106) take a line added in the grid with its item:
-- the item chosen in its cell's list (object 20014; the results' own criteria keep the item's kind), as the production
-- issue's lines (10149, 10167) have it; and the profile lines' 支数 (SndPureQty) typed beside 出库数量, as 10149's is
update dbo.ERP_BizResult set ReadOnly = 0, HasPrompt = 1, PromptBizObjID = 20014, EditorType = 13, PromptReturnField = 'ItemNCode',
	TSIDColumnName = 'ItemNCodeID', TSCodeColumnName = 'ItemNCode', TSTextColumnName = 'ItemNCodeName', TSListColumns = 'ItemNCode,ItemNCodeName',
	TSValueMember = 2, TSGetFocusMember = 2, TSLostFocusMember = 2, TSInitIDColumn = 'ItemNCodeID', TSInitTextColumn = 'ItemNCodeName'
where BizObjID in ( 11102, 11106 ) and FieldName = 'ItemNCode'
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
select 11102, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt
from dbo.ERP_BizResult where BizObjID = 10149 and FieldName = 'SndPureQty'
go

-- The receipts' 合计 (AddUp: the amount summed from the lines) and 分摊 (Apportion: the amount spread over the
-- lines), which the receipt (30009 over object 10010) and the advance-gathering receipt (30024 over 10102) answer and their
-- save checks name, as the payment bill (10202) has them. 分摊 reads the receipt's 应收金额, 应退金额 and 本次应收金额
-- (OriginalShouldReceiveAmount, OriginalRefundAmount, OriginalCurrencyReceiveAmount: the editors its field adapter takes,
-- filled from the page's parameters of the same names as 收款 opens it, a receipt reopened from its record, select type
-- 10104, whose 本次应收金额 is its amount due less refunded). The receipt's 审核 (btnApprove) and 反审核 (UnApprove) send its
-- record (RF, its ReceiveNo) to SM's 1001005 and 1001002 (BLLSMReceiveAmount.Approve / UnApprove), then its custom action
-- shows or clears its 已审核 image, as the stock bills' (10237) are offered; a receipt read as approved takes the page's
-- _Approved state (SMInvoiceReceiveAmount_Bill.OnChangeBillStatus), which offers both. The columns that 050's
-- DALSMReceiveAmount writes as it submits, approves and takes back a receipt.
alter table dbo.RPReceiveHeader add VersionDoneBy t_nUser null
alter table dbo.RPReceiveHeader add VersionDoneTime datetime null
alter table dbo.RPReceiveHeader add ApproveBy t_nUser null
alter table dbo.RPReceiveHeader add ApproveTime datetime null
alter table dbo.RPReceiveHeader add FundBookID t_BigID null
alter table dbo.RPReceiveDetail add AdvancedPaymentAmount t_Amount null
go
create view dbo.RPReceiveBillQuery as
select h.*, isnull(h.OriginalShouldReceiveAmount, 0) - isnull(h.OriginalRefundAmount, 0) as OriginalCurrencyReceiveAmount from dbo.RPReceiveHeaderQuery h
go
update dbo.ERP_SPType set SPName = 'RPReceiveBillQuery' where SPType = 10104
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
select o.BizObjID, o.Seq + f.Seq, f.FieldName, f.Caption, 't_Amount', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, o.EditorRow + f.EditorRow, f.EditorColumn, 1, 1
from (	select 10010 as BizObjID, 9 as Seq, 4 as EditorRow union all select 10102, 11, 6 ) o,
	(	select 1 as Seq, 'OriginalShouldReceiveAmount' as FieldName, N'应收金额' as Caption, 0 as EditorRow, 1 as EditorColumn union all
	select 2, 'OriginalRefundAmount', N'应退金额', 1, 0 union all
	select 3, 'OriginalCurrencyReceiveAmount', N'本次应收金额', 1, 1 ) f
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
select o.BizObjID, f.Seq, f.Action, f.Text, 'C1', 1, 1, 1, 1, 1, 1
from (	select 10010 as BizObjID union all select 10102 ) o,
	(	select 3 as Seq, 'AddUp' as Action, N'合计' as Text union all select 4, 'Apportion', N'分摊' ) f
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_Approved, Enabled_Approved )
values ( 10010, 5, 'btnApprove', N'审核', 'RF&SP-1001005&C1&EV', 1, 1, 0, 0, 1, 1, 1, 1 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View, Visible_Approved, Enabled_Approved )
values ( 10010, 6, 'UnApprove', N'反审核', 'RF&SP-1001002&C1&SE', 1, 1, 0, 0, 1, 1, 1, 1, 1, 1 )
-- the lines' 折后金额 (their record's OriginalAmount4Discount: 实收金额 less 折扣金额), where the advance-gathering
-- receipt's 分摊 spreads the receipt's discount (SMInvoiceReceiveAdvance_Result.DistributeDiscountAmount)
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10012, 9, 'OriginalAmount4Discount', 'OriginalAmount4Discount', N'折后金额', 't_Amount', 60, 0, 0, 1, 1, 1, 1, 25 )
go

-- The bills' lines objects whose lines may be removed (IsChildBizObj, DataGridAllowDelete) show row headers
-- (QueryOption 1, as 395: AdapterResultGrid.Init), by which a line is selected for the grid's 删除 (HandleDeleteClick
-- removes the selected rows); a line removed from a saved bill is deleted with its save, as 11093's and 11096's are: the
-- purchase orders' lines by PM's 1016902 (BLLPurchaseOrderDetail.Delete; 10169's changed lines by 1016901, Update, as
-- 10172's and 10174's), the stock bills' lines by IM's 1014402 (BLLStockBillDetail.Delete)
update dbo.ERP_BizObj set QueryOption = 1 where BizObjID in ( 10144, 10149, 10151, 10155, 10165, 10167, 10169, 10172, 10174, 10175,
	10178, 10180, 10182, 10184, 10186, 10188, 11093, 11096, 11102, 11104, 11106 )
update dbo.ERP_BizObj set MISPType_Update = 1016901 where BizObjID = 10169
update dbo.ERP_BizObj set MISPType_Delete = 1016902 where BizObjID in ( 10169, 10172, 10174 )
update dbo.ERP_BizObj set MISPType_Delete = 1014402 where BizObjID in ( 10144, 10149, 10151, 10155, 10165, 10167, 10178, 10180, 10182,
	10184, 10186, 10188, 11102, 11104, 11106 )
go

-- The other receipts' list (41007 over object 11095) approves and takes back the ticked other receivable
-- (RP's 1109503 / 1109504: BLLRPOtherReceiveHeader.Approve / UnApprove), as the other payments' list (11097) does; the
-- customers' ledger (32002 over object 10048) shows each row's number (BillName: an order's, other receivable's or
-- receipt's BillCoding) as its 单号, not its internal key (BillNo)
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 3, 'btnApprove', N'审核', 'SA-1109503&C1&RG', 1, 1, 1, 1, 1, 1, 1 )
insert dbo.ERP_BizQueryHeaderButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Enabled, Visible_Edit, Enabled_Edit, Visible_View, Enabled_View )
values ( 11095, 4, 'btnUnApprove', N'反审核', 'SA-1109504&C1&RG', 1, 1, 1, 1, 1, 1, 1 )
update dbo.ERP_BizResult set FieldName = 'BillName', MappingName = 'BillName', DataType = 't_nDesc' where BizObjID = 10048 and FieldName = 'BillNo'
go

-- The customers' and the suppliers' ledgers (32002 over object 10048, 32006 over 11100) narrowed by their
-- filter (过滤) to a period and a customer or supplier, chosen through its prompt (SM's customers, object 10009, class 6;
-- PM's suppliers, object 10176, class 7): their criteria are BLLRPCurrent.AccountForCustomer's and AccountForSupplier's
-- parameters of those names. The ledgers' date basis (StatisticsDateBy) is the bill date (1), as the BLL checks and
-- widens the bill dates' range for it alone; no editor of it is shown, so the criteria adapters' basis handler, which
-- would switch the approval and production dates, is not wired
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select o.BizObjID, f.Seq, f.FieldName, f.Caption, 't_DTSmall', 1, 1, 1, 10, 2, 1
from (	select 10048 as BizObjID union all select 11100 ) o,
	(	select 1 as Seq, 'BillDate' as FieldName, N'起始日期' as Caption union all select 2, 'BillDateTo', N'截至日期' ) f
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 10048, 3, 'CustomerNCodeID', N'客户', 't_BigID', 1, 1, 1, 20, 2, 1, 1, 10009, 6, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight, HasPrompt, PromptBizObjID, NCodeClassID, TSIDColumnName, TSCodeColumnName, TSTextColumnName, TSListColumns )
values ( 11100, 3, 'SupplierNCodeID', N'供应商', 't_BigID', 1, 1, 1, 20, 2, 1, 1, 10176, 7, 'NCodeItemID', 'NCode', 'NCodeName', 'NCode,NCodeName' )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, DefaultValue, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
select BizObjID, 4, 'StatisticsDateBy', N'统计日期依据', 't_Status', '1', 0, 1, 1, 10, 2, 1
from (	select 10048 as BizObjID union all select 11100 ) o
go

-- 用户管理's 设置权限 cells (the TSButton columns of the users' and the groups' lists, page 210's result
-- UserManageNew_Result makes them buttons) are pressed: their cells take the click as the grid's cell button click
update dbo.ERP_BizResult set ReadOnly = 0 where BizObjID in ( 10036, 15 ) and FieldName = 'TSButton'
go

-- A group of 用户管理's groups' grid and of 用户组's list (object 15) opens in edit on the group's page (217,
-- UserGroupDefine), whose 确定 saves it by SB's 1005001 (BLLSBUserGroup.Update); 新增用户组's 确定 (object 12's AddSubmit)
-- saves the new group and closes the dialog, as the user's page's 保存&关闭 does
update dbo.ERP_BizObj set EditPageType = 217 where BizObjID = 15
update dbo.ERP_BizMTButton set ButtonCall = 'VF&RF&SP-1005000&CS' where BizObjID = 12 and MTButtonAction = 'AddSubmit'
go

-- The result columns' report widths as the client derives them from their screen widths (WinFunction: Width / 3.12);
-- a list laid out by its result configuration (AdapterResultGrid.ChangeGridByUserConfig) takes its columns' widths back
-- from them
update dbo.ERP_BizResult set Width_rpt = round(Width / 3.12, 2)
go
