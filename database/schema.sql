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

create table dbo.IMLocation (
	NCodeItemID		t_BigID primary key,
	WarehouseItemID		t_BigID not null,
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
	TryCache		t_Bool not null default 0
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
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 1, N'用户管理', '210?_BizObjID=13', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 2, N'用户组', '211?_BizObjID=15', 0 )
insert dbo.SBMenu ( MenuID, MenuName, PageURL, ShowInDialog ) values ( 3, N'权限设置', '218', 0 )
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
	TSInitIDColumn		t_ID not null default 0,
	TSInitCodeColumn		t_ID not null default 0,
	TSInitTextColumn		t_ID not null default 0,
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
	FieldCaptionOriginal		t_nDesc null,
	IsGroupField		t_ID not null default 0,
	Width_rpt		t_Float null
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
-- the host answers code 18517 and CST_CriteriaProject_Get / CST_Result_Get from them).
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
	CSTCriteriaProjectID	t_ID not null,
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
	TextAlign		t_ID null
)
create table dbo.CST_Result (
	CSTCriteriaProjectID	t_ID not null,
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
	Width_rpt		t_Float null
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
	TSInitIDColumn		t_ID not null default 0,
	TSInitCodeColumn		t_ID not null default 0,
	Visible_Add		t_ID not null default 0,
	Visible_Edit		t_ID not null default 0,
	Visible_View		t_ID not null default 0,
	TSInitTextColumn		t_ID not null default 0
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
go

-- The business objects of the seeded menus: 13 the users (page 210, select type 1000: the users' view as its
-- callers read it, one row a user and group, the name as LoginNameCurr), 15 the user groups (page 211, 1501: its table).
create view dbo.SBUserQuery as
select u.UserID, u.LoginName as LoginNameCurr, u.Description, u.IsForbidLogin, u.EmployeeNCodeID, g.UserGroupID, g.UserGroup
from dbo.SBUser u left join dbo.SBUserRelation r on r.UserID = u.UserID left join dbo.SBUserGroup g on g.UserGroupID = r.UserGroupID
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1000, 'SBUserQuery', 'UserID' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 1501, 'SBUserGroup', 'UserGroupID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 13, N'用户', 'UserID', 'UserID', 1000, 1, 1, 0 )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 15, N'用户组', 'UserGroupID', 'UserGroupID', 1501, 1, 1, 0 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 1, 'UserID', 'UserID', N'用户ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 2, 'LoginNameCurr', 'LoginNameCurr', N'用户名', 't_nUser', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 3, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
-- The permission button column that page 210's result fills with "设置权限" (UserManageNew_Result).
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 13, 4, 'TSButton', 'TSButton', N'权限', 't_nDesc', 100, 1, 1, 1, 1, 1, 0, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 1, 'UserGroupID', 'UserGroupID', N'用户组ID', 't_ID', 100, 0, 0, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 2, 'UserGroup', 'UserGroup', N'用户组', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 15, 3, 'Description', 'Description', N'说明', 't_nDesc', 100, 1, 1, 1, 1, 1, 1, 25 )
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
values ( 15, 1, 'btnSaveAdd', N'保存', 'RF&SP-1005000&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 15, 2, 'btnSaveEdit', N'保存', 'RF&SP-1005001&EV', 1, 1, 0, 0, 1, 1 )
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
values ( 10038, 1, 'btnSaveAdd', N'保存', 'RF&SP-1003603', 1, 1, 1, 1, 0, 0 )
go

-- IM (061): the warehouse locations' page (38032, business object 305, as BD's stock coding page IMNCodePage opens it
-- for code class 5): select type 30503 reads the locations' view (a location is a code row of class 5 with its
-- dbo.IMLocation row naming the warehouse); the page's query leaves out forbidden codes (NCodeForbidden = 0) and, given
-- a WarehouseItemID parameter, keeps that warehouse's. The object's edit page (101?_BizObjID=305) saves a new location
-- by IM's 30500 (BLLIMLocation_Insert: the code row and the location row), an existing one by 30502 (its code row).
-- No locations are seeded: the database tests start from an empty BDNCode and add classes 4 and 5 themselves.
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
values ( 305, 1, 'btnSaveAdd', N'保存', 'RF&SP-30500&EV', 1, 1, 1, 1, 0, 0 )
insert dbo.ERP_BizMTButton ( BizObjID, MTButtonSeq, MTButtonAction, MTButtonText, ButtonCall, Visible, Visibility, Visible_Add, Enabled_Add, Visible_Edit, Enabled_Edit )
values ( 305, 2, 'btnSaveEdit', N'保存', 'RF&SP-30502&EV', 1, 1, 0, 0, 1, 1 )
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
	ChangeTime		datetime null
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
-- Three orders: lines of items 5 and 7 to be received, one of item 7 received in full (status 3), one of item 9.
insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0001', 1, '2026-12-01', 2, 1 )
insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0002', 2, '2026-12-02', 2, 1 )
insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0003', 3, '2026-12-03', 2, 1 )
insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) values ( 1, 5, 10, 1 )
insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) values ( 1, 9, 4, 1 )
insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) values ( 2, 7, 6, 2 )
insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) values ( 3, 7, 8, 3 )
go
-- SM 068, the sales orders to confirm back (page 30003, SMInvoiceHeader4Retrun_q, business object 10010): its query reads
-- select type 10010, the order headers, filtered by the page to orders whose version is done, not yet approved, closed
-- or completed (QueryFilterString.Filter4ReturnBill); one criterion and result column, the order number. The object
-- queries on opening (AutoQuery): a query from the criteria dialog first saves the user's default criteria project
-- (codes 18501/18500/18505), which nothing on the server serves. The page adds a result column for each door parameter
-- (DoorParmColumnHelper: select type 34900, MM's MMBOMDoorParm; none seeded), and its query (PresentationQueryPerm) reads
-- the user's department rights (SB's SBPermissionDepartment, made in IM's section, select type 1021700 in BD's; no
-- rows: no department limit). Its edit page (30002) is pending.
create table dbo.SMInvoiceHeader (
	InvoiceNo		t_Code primary key,
	BillDate		t_DTSmall null,
	CustomerNCodeID		t_BigID null,
	Description		t_nDesc null,
	BillVersionDone		t_Bool not null default 0,
	ApproveStatus		t_Status not null default 0,
	IsClosed		t_Bool not null default 0,
	IsCompleted		t_Bool not null default 0,
	IsCanceled		t_Bool not null default 0,
	CreatedBy		t_nUser null
)
create table dbo.MMBOMDoorParm (
	BOMDoorParmID		t_BigID identity(1, 1) primary key,
	BOMParmCode		t_Code null,
	BOMParmName		t_nDesc null,
	DoorParmDBType		t_Status not null default 0,
	FormatString		t_Desc null,
	Forbidden		t_Bool not null default 0,
	ColumnName		t_Desc null,
	ParmCodeContent		t_Code null
)
go
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 10010, 'SMInvoiceHeader', 'InvoiceNo' )
insert dbo.ERP_SPType ( SPType, SPName, PKey ) values ( 34900, 'MMBOMDoorParm', 'BOMDoorParmID' )
insert dbo.ERP_BizObj ( BizObjID, BizObjTitle, PKey, RecordLogKeyFieldName, QuerySelectType, AutoQuery, IsSelectAllFields, QueryNeedPaging )
values ( 10010, N'销售订单', 'InvoiceNo', 'InvoiceNo', 10010, 1, 1, 0 )
insert dbo.ERP_BizCriteria ( BizObjID, ShowSeq, FieldName, ToQueryFieldName, FieldCaption, DataType, Visible, Visibility, CanBeEmpty, MaxLength, ColumnWidth, RowHeight )
values ( 10010, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 1, 1, 1, 20, 2, 1 )
insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, MappingName, FieldCaption, DataType, Width, Visible, Visibility, ReadOnly, TextBoxReadOnly, CanBeEmpty, PrintDisplay, Width_rpt )
values ( 10010, 1, 'InvoiceNo', 'InvoiceNo', N'订单号', 't_Code', 100, 1, 1, 1, 1, 1, 1, 25 )
insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 'SO-0001', '2026-12-01', N'待回签', 1, 0 )
insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 'SO-0002', '2026-12-02', N'已审核', 1, 2 )
insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 'SO-0003', '2026-12-03', N'未定版', 0, 0 )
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
select b.NCodeItemID, b.NCode, b.NCodeName, b.Description, w.WorkProcedureType, w.WorkProcedureSN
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
-- IM (061): stock bills and stock counts, pages 38004, 38005 and 38013 (tests/Client/IMHostJobs2Tests.cs). The stock
-- bill list (38004, business object 11121 as the period close opens it for a period's bills without amounts) reads
-- select type 1014320, the bill headers (dbo.IMStockBillHeader, one row a bill); the page keeps the bills of the
-- period (BillDate) having a line (dbo.IMStockBillDetail, the columns of 044's DALStockBillDetail that the pages and
-- IM's warehouse check read) without an amount. No saves: 044's DALStockBillHeader, DALStockCheckHeader and
-- DALStockCheckDetail, which the stock bill and stock count BLLs write through, are in no file.
create table dbo.IMStockBillHeader (
	StockBillNo		t_BigID identity(1, 1) primary key,
	StockBillName		t_nDesc null,
	BDBillClassID		t_ID null,
	StockBillType		t_Status null,
	IsRedBill		t_Status not null default 0,
	WarehouseNCodeID	t_BigID null,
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
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
create table dbo.IMStockBillDetail (
	StockBillDetailID	t_BigID identity(1, 1) primary key,
	StockBillNo		t_BigID not null,
	WarehouseNCodeID	t_BigID null,
	LocationNCodeID		t_BigID null,
	ItemNCodeID		t_BigID null,
	PureQty			t_Qty null,
	CostPrice		t_Price null,
	TotalAmount		t_Amount null,
	Description		t_nDesc null,
	ChangedBy		t_nUser null,
	ChangeTime		datetime null
)
go
create view dbo.IMStockBillHeaderQuery as
select h.StockBillNo, h.StockBillName, h.BDBillClassID, h.StockBillType, h.IsRedBill, h.WarehouseNCodeID, w.NCodeName as WarehouseNCodeName,
	h.DepartmentNCodeID, h.SupplierNCodeID, h.CustomerNCodeID, h.Description, h.BillDate, h.TotalAmount, h.ApproveStatus
from dbo.IMStockBillHeader h left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID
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
go
-- A fitting stock bill's detail page (38005) over business object 10237 (a stock count's stock-in bill of fittings,
-- StockCheckDetail_Bill): its record read by the bill number from the same select type; its header fields. Its bill
-- class (103) is left out: an object of a bill class first reads the class's approval steps (BDBillMultiApproveConfig).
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
values ( 11040, 2, 'StockCheckName', N'盘点单编号', 't_nDesc', 0, 1, 1, 1, 1, 1, 1, 1, 1, 50, 1, 0, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 3, 'EndDate', N'截止日期', 't_DTSmall', 0, 1, 1, 1, 1, 1, 1, 1, 1, 20, 1, 1, 1, 1 )
insert dbo.ERP_BizMaintenance ( BizObjID, ShowSeq, FieldName, FieldCaption, DataType, ControlType, Visible, Visibility, Visible_Add, Visible_Edit, Visible_View, ReadOnly_Add, ReadOnly_Edit, CanBeEmpty, MaxLength, EditorRow, EditorColumn, ColumnWidth, RowHeight )
values ( 11040, 4, 'Description', N'说明', 't_nDesc', 0, 1, 1, 1, 1, 1, 0, 0, 1, 255, 2, 0, 2, 1 )
insert dbo.ERP_BizMTGroup ( BizObjID, GroupSeq, GroupName ) values ( 11040, 0, N'库存盘点' )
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
select r.UserID, r.UserGroupID, g.UserGroup, cast(g.IsAdminGroup as int) as IsAdminGroup
from dbo.SBUserRelation r inner join dbo.SBUserGroup g on g.UserGroupID = r.UserGroupID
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
	CustomerTypeNCodeID	t_BigID null,
	RegionNCodeID		t_BigID null,
	CustomerEmpNCodeID	t_BigID null,
	GatherCondNCodeID	t_BigID null,
	MakeBillEmpNCodeID	t_BigID null,
	MobilePhoneNo		t_nDesc null
)
create table dbo.BDEmployee (
	NCodeItemID		t_BigID primary key,
	NCodeName		t_nDesc null,
	DepartmentNCodeID	t_BigID null
)
create table dbo.EXCustomerExtend (
	CustomerNCodeID		t_BigID primary key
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
-- type 31101, dbo.BDCustomer), and its chart reads the user's chart settings (select type 1009802, dbo.BDMSChart, which the
-- chart settings dialog ChartSetting, opened by the page's SetMSChart button, saves by BD's 1009809 insert / 1009810 update). The criteria carry the two editors
-- the criteria adapter takes (summary basis, statistics date) and, hidden, the view's columns whose aggregate settings
-- (ERP_BizCriteria's Aggregate* columns) the adapter writes: grouped by customer, the amounts summed (with a 合计 column)
-- and the bill months (BillDateMonth) turned into columns. No rows are seeded: the tests add them.
-- The order lines also carry the kinds' planned and done out-stock quantities that SN's serial-number delete (051) updates.
create table dbo.SMInvoiceDetail (
	InvoiceDetailID		t_BigID identity(1, 1) primary key,
	InvoiceNo		t_Code not null,
	ItemNCodeID		t_BigID null,
	InvoiceQty		t_Qty null,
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
	BOMHeaderID		t_BigID null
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
go
-- AM (056): the customers' current account (page 32002, RPCurrentAccount4AM_q, business object 10048): SP code 1004800
-- (BLLRPCurrent.AccountForCustomer over 042's DALRPCurrent) lists each customer's opening balance, sales orders (SM's
-- order headers, their amounts summed from the order lines), receipts, totals and closing balance. The receipts stand in
-- dbo.RPReceiveHeader (ReceiveType 9: a receipt of no order; an advance: AdvancedPaymentAmount with no order), the
-- ledger's bill type names in dbo.ERP_ConstConfig (FieldName AccountBillType), as 049's DALERPConstConfig writes them:
-- that table is not made here, as WP's database tests (WPMachiningDeviceTests) make it themselves.
-- The suppliers' current account (page 32006, RPCurrentAccount4Supplier_q, business object 11100: SP code 1110000,
-- BLLRPCurrent.AccountForSupplier) lists each supplier's opening balance and advances, approved in-stock bills (IM's
-- dbo.IMStockBillHeader with a supplier), payments and advance payments (dbo.RPPaymentHeader, IsAdvance), totals and
-- closing balance.
create table dbo.RPReceiveHeader (
	ReceiveNo		t_BigID identity(1, 1) primary key,
	ReceiveType		t_Status not null default 1,
	BillDate		t_DTSmall null,
	ApproveStatus		t_Status not null default 0,
	CustomerNCodeID		t_BigID null,
	InvoiceNo		t_Code null,
	AccountNCodeID		t_BigID null,
	OriginalRealReceiveAmount	t_Amount null,
	OriginalDiscountAmount	t_Amount null,
	AdvancedPaymentAmount	t_Amount null,
	Description		t_nDesc null
)
create table dbo.RPPaymentHeader (
	PaymentNo		t_BigID identity(1, 1) primary key,
	IsAdvance		t_Bool not null default 0,
	BillDate		t_DTSmall null,
	ApproveStatus		t_Status not null default 0,
	ApproveTime		datetime null,
	SupplierNCodeID		t_BigID null,
	DepartmentNCodeID	t_BigID null,
	OriginalPaymentAmount	t_Amount null,
	CurrentAdvancePayment	t_Amount null,
	OriginalAmount4Discount	t_Amount null,
	Description		t_nDesc null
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
-- range by item (dbo.MMItemBase: not made here, as MM's and IM's database tests make it themselves), region, item property
-- or color; the colour, height and width columns of an order line's BOM parameter values (MMBOMHeaderParmColumnValue) are
-- the ones MMBOMDoorParm names by ParmCodeContent 1-3, else DoorParm_C_1-3. The criteria open on today's orders grouped by
-- item (check boxes, EditorType 5), with their quantities and amounts.
create table dbo.MMBOMHeaderParmColumnValue (
	BOMHeaderID		t_BigID primary key,
	DoorParm_C_1		t_Float null,
	DoorParm_C_2		t_Float null,
	DoorParm_C_3		t_nDesc null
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
