-- Layout tables of ReportViewer. A report's id (RepXMastId, RepxMastID) is its class's full name.

CREATE TABLE RepXMast (
    RepXMastId nvarchar(256) NOT NULL PRIMARY KEY,
    R int, T int, SlNo int, LocID nvarchar(20), EDt datetime, PhID nvarchar(20), TNo nvarchar(50),
    CurLayoutId nvarchar(50) NULL,
    LangCode nvarchar(10), Name nvarchar(256), Type nvarchar(20), ParentId nvarchar(256) NULL, CustID nvarchar(20)
);

CREATE TABLE RepXLayout (
    RepXLayoutId nvarchar(50) NOT NULL PRIMARY KEY,
    R int, T int, SlNo int, LocID nvarchar(20), EDt datetime, PhID nvarchar(20), TNo nvarchar(50),
    RepxMastID nvarchar(256) NOT NULL REFERENCES RepXMast (RepXMastId),
    LayoutName nvarchar(256) NOT NULL,
    LayoutObj varbinary(max),
    CustID nvarchar(20),
    EntityCode nvarchar(50) NULL
);

CREATE TABLE RepXSubLayout (
    RepXSubLayoutId nvarchar(50) NOT NULL PRIMARY KEY,
    R int, T int, SlNo int, LocID nvarchar(20), EDt datetime, PhID nvarchar(20), TNo nvarchar(50),
    RepXSubClassName nvarchar(256) NOT NULL,
    LayoutName nvarchar(256) NOT NULL,
    LayoutObj varbinary(max),
    RepxLayoutId nvarchar(50) NOT NULL REFERENCES RepXLayout (RepXLayoutId),
    CustID nvarchar(20)
);

CREATE TABLE RepXEntity (
    RepXEntityId nvarchar(50) NOT NULL PRIMARY KEY,
    RepXMastId nvarchar(256) NOT NULL,
    EntityCode nvarchar(50) NOT NULL,
    DefLayoutID nvarchar(50) NULL,
    LocId nvarchar(20), PhId nvarchar(20), EDt datetime, MID nvarchar(10)
);
