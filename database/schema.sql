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
