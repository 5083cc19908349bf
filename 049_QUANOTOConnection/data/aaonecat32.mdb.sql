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
-- The schedule fields (ScheduleGen, 038): for each unit family (RL, RN, HB columns) where a field's
-- value sits in a unit's rating output: 0.1 type, 0.2 size, 0.25 base model, 0.75 default, or the
-- output's position.
CREATE TABLE ScheduleGEN (
    [Index] INTEGER PRIMARY KEY,
    FieldFullName TEXT(255),
    FieldShortName TEXT(50),
    RL TEXT(10),
    RN TEXT(10),
    HB TEXT(10)
);
INSERT INTO ScheduleGEN ([Index], FieldFullName, FieldShortName, RL, RN, HB) VALUES (1, 'Unit Type', 'Type', '0.1', '0.1', '0.1');
INSERT INTO ScheduleGEN ([Index], FieldFullName, FieldShortName, RL, RN, HB) VALUES (2, 'Unit Size', 'Size', '0.2', '0.2', '0.2');
INSERT INTO ScheduleGEN ([Index], FieldFullName, FieldShortName, RL, RN, HB) VALUES (3, 'Base Model', 'Model', '0.25', '0.25', '0.25');
INSERT INTO ScheduleGEN ([Index], FieldFullName, FieldShortName, RL, RN, HB) VALUES (4, 'Supply Air', 'CFM', '2', '2', '3');
