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

-- The messages that the DAL raises by number: 80000 carries a message code, 80001 a code and a text.
exec sp_addmessage 80000, 11, N'%d'
exec sp_addmessage 80001, 11, N'%d: %s'
exec sp_addmessage 80002, 11, N'%d'
exec sp_addmessage 80003, 11, N'%d'
go

create table dbo.MMUOMGroup (
	UOMGroupID		t_ID identity(1, 1) primary key,
	UOMGroup		t_nDesc not null,
	UOMGroupBaseUOMID	t_ID null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null,
	ApproveStatus		t_Status null,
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
	NCodeClassName		t_nDesc null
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

-- The server host's own tables: users, groups and sessions (the login), record locks, and the
-- select types and business objects that name the views its queries read.
create table dbo.SBUserGroup (
	UserGroupID		t_ID identity(1, 1) primary key,
	UserGroup		t_nDesc not null,
	IsAdminGroup		t_Bool not null default 0,
	Description		t_nDesc null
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
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)

create table dbo.SBUserRelation (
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
	PKey			t_Desc null,
	QuerySelectType		t_ID null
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
	OperationNotCheck	t_Bool null
)

create table dbo.SBPermission (
	PermissionID		t_ID identity(1, 1) primary key,
	UserGroupID		t_ID null,
	UserID			t_ID null,
	OperationCode		t_Desc not null,
	PermissionType		t_Status not null
)
go

-- The first administrator: admin, empty password (stored as the client hashes it: MD5, upper-case hex).
insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'系统管理员', 1 )
insert dbo.SBUser ( LoginName, UserPassword, IsForbidLogin, Description, ChangedBy, ChangeTime )
values ( N'admin', 'D41D8CD98F00B204E9800998ECF8427E', 0, N'系统管理员', N'admin', getdate() )
insert dbo.SBUserRelation ( UserID, UserGroupID ) values ( 1, 1 )
-- The administrator's main menus: pages of the SB module (067's PageFactory: 210 users, 211 user groups,
-- 218 rights, 232 the password change in a dialog).
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1, N'用户管理', '210', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2, N'用户组', '211', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3, N'权限设置', '218', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 4, N'修改密码', '232', 1 )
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
	WorkProcedureNCodeID	t_BigID null
)
create table dbo.PTProductionProcess (
	ProductionProcessID	t_BigID identity(1, 1) primary key,
	WorkProcedureNCodeID	t_BigID null
)
go
create table dbo.BDAccessory (
	AccessoryID		t_BigID identity(1, 1) primary key,
	AccessoryBillID		t_BigID null,
	AccessoryBillType	t_Status null,
	AccessoryFileName	t_nDesc null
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
