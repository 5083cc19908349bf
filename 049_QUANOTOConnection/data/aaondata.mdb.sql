-- The orders (job) database (Access aaondata.mdb), shipped as SQL text: the build runs it into a
-- SQLite file that the System.Data.OleDb stand-in opens. One order with one unit.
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
CREATE INDEX idx_JobID ON OrderDetail (JobID);
INSERT INTO OrderHeader (JobID, OrderGUID, JobName, JobNumber, CreatedOn, HFA, TotalListPrice)
    VALUES ('J-1001', '0f8fad5b-d9cb-469f-a165-70867728950e', 'Sample school', '1001', '2024-03-01 09:30:00', 0, 12500.00);
INSERT INTO OrderDetail (JobID, Model, Qty, ListTotal, DraftUnit) VALUES ('J-1001', 'RN-006', 1, 12500.00, 0);
