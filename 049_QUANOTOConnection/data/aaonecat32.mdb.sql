-- The classic eCat catalogue (Access aaonecat32.mdb), shipped as SQL text: the build runs it into a
-- SQLite file that the System.Data.OleDb stand-in opens. Column types are Access type names.
CREATE TABLE ControlCurbAccessories (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PartNo TEXT(50) NOT NULL,
    Description TEXT(255),
    Price CURRENCY
);
INSERT INTO ControlCurbAccessories (PartNo, Description, Price) VALUES ('CC-100', 'Roof curb, 14 in', 410.00);
INSERT INTO ControlCurbAccessories (PartNo, Description, Price) VALUES ('CC-200', 'Seismic rail', 865.50);
