-- The order export file (Access database aaonexp.aon), shipped as SQL text: the build runs it into
-- a SQLite file that the System.Data.OleDb stand-in opens. Empty, with the orders' two tables.
CREATE TABLE OrderHeader (
    JobID TEXT(50) PRIMARY KEY NOT NULL,
    OrderGUID GUID,
    JobName TEXT(255),
    JobNumber TEXT(50),
    CreatedOn DATETIME,
    HFA BIT NOT NULL DEFAULT 0,
    TotalListPrice CURRENCY
);
CREATE TABLE OrderDetail (
    ItemNo INTEGER PRIMARY KEY AUTOINCREMENT,
    JobID TEXT(50) NOT NULL,
    Model TEXT(255),
    Qty INTEGER,
    ListTotal CURRENCY,
    DraftUnit BIT NOT NULL DEFAULT 0
);
