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

-- The feature master of the older catalogue (038's FeatureMasterDal and FeatureOptionDal): per
-- generation, each category (CatID, in layout order by AttribNum) with its options, their
-- conditions in the feature string's condition syntax and a fixed price per unit size column.
-- One RN unit (45-character string RN-015-3-0-BA02-000:...): packaged DX, water-source heat pump or
-- water-cooled condenser, economizer with exhaust fan; and one WH water-source heat pump unit (voltage 1 or 2,
-- efficiency level 1 or 2).
CREATE TABLE FeatureMaster (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Gen TEXT(3) NOT NULL,
    AttribNum INTEGER,
    CatID TEXT(20),
    Category TEXT(100),
    AttribOption TEXT(5),
    Description TEXT(255),
    Condition1 TEXT(255),
    Condition2 TEXT(255),
    Condition3 TEXT(255),
    [015] CURRENCY,
    [024] CURRENCY
);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 10, 'GEN', 'Generation', 'RN', 'Generation RN', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 20, 'SIZE', 'Unit Size', '015', '15 ton', 38500.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 30, 'VOLTAGE', 'Voltage', '3', '460V/3Ph/60Hz', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 40, 'INTERPROTECTION', 'Interrupt Protection', '0', 'INTERPROTECTION 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 50, 'A1', 'Compressor Type', 'B', 'A1 B', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 60, 'A2', 'Unit Configuration', 'A', 'Packaged DX', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 61, 'A2', 'Unit Configuration', '7', 'Water-source heat pump', 4200.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 62, 'A2', 'Unit Configuration', 'J', 'Water-cooled condenser', 3600.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 70, 'A3', 'A3', '0', 'A3 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 80, 'A4', 'A4', '2', 'A4 2', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 90, 'B1', 'Heat Type', '0', 'B1 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 100, 'B2', 'B2', '0', 'B2 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 110, 'B3', 'B3', '0', 'B3 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 120, 'F1A', 'F1A', '0', 'F1A 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 121, 'F1A', 'F1A', 'B', 'Economizer with exhaust fan', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 130, 'F1B', 'F1B', '0', 'F1B 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 140, 'F1C', 'F1C', '0', 'F1C 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 150, 'F1D', 'F1D', '0', 'F1D 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 160, 'F2', 'F2', '0', 'F2 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 170, 'F3', 'F3', '0', 'F3 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 180, 'F4', 'F4', '0', 'F4 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 190, 'F5A', 'F5A', 'D', 'F5A D', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 200, 'F5B', 'F5B', 'S', 'F5B S', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 210, 'F5C', 'F5C', 'G', 'F5C G', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 220, 'F6A', 'F6A', '0', 'F6A 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 230, 'F6B', 'F6B', '0', 'F6B 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 240, 'F6C', 'F6C', '0', 'F6C 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 250, 'F7', 'F7', '0', 'F7 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 260, 'F8', 'F8', '0', 'F8 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 270, 'F9', 'F9', '0', 'F9 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 280, 'F10', 'F10', '0', 'F10 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 290, 'F11', 'F11', '0', 'F11 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 300, 'F12', 'F12', '0', 'F12 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 310, 'F13', 'F13', '0', 'F13 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 320, 'F14A', 'F14A', '0', 'F14A 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 330, 'F14B', 'F14B', '0', 'F14B 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 340, 'F15', 'F15', '0', 'F15 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 350, 'F16', 'F16', '0', 'F16 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 360, 'F17', 'F17', '0', 'F17 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 370, 'F18', 'F18', '0', 'F18 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 380, 'F19', 'F19', '0', 'F19 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 390, 'F20', 'F20', '0', 'F20 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 400, 'F21', 'F21', '0', 'F21 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 410, 'F22', 'F22', '0', 'F22 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 420, 'F23', 'Special Pricing', 'B', 'Standard', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [015]) VALUES ('RN', 421, 'F23', 'Special Pricing', 'X', 'Special pricing authorization', 0.00);
-- One WH water-source heat pump (33-character string WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000).
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 10, 'GEN', 'Generation', 'WH', 'Generation WH', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 20, 'MJREV', 'Major Revision', 'A', 'MJREV A', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 30, 'SIZE', 'Unit Size', '024', '2 ton', 3150.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 40, 'SERIES', 'Series', 'C', 'SERIES C', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 50, 'MNREV', 'Minor Revision', '0', 'MNREV 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 60, 'VOLTAGE', 'Voltage', '1', 'VOLTAGE 1', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 61, 'VOLTAGE', 'Voltage', '2', 'VOLTAGE 2', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 70, 'EFFLEVEL', 'Efficiency Level', '1', 'EFFLEVEL 1', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 71, 'EFFLEVEL', 'Efficiency Level', '2', 'EFFLEVEL 2', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 80, 'A1', 'A1', '0', 'A1 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 90, 'A2', 'A2', '0', 'A2 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 100, 'A3', 'A3', '0', 'A3 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 110, 'B1', 'B1', '0', 'B1 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 120, 'B2', 'B2', '0', 'B2 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 130, 'F1', 'F1', '0', 'F1 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 140, 'F2', 'F2', '0', 'F2 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 150, 'F3A', 'F3A', '0', 'F3A 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 160, 'F3B', 'F3B', 'A', 'F3B A', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 170, 'F4', 'F4', '0', 'F4 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 180, 'F5', 'F5', '0', 'F5 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 190, 'F6A', 'F6A', '0', 'F6A 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 200, 'F6B', 'F6B', '0', 'F6B 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 210, 'F7', 'F7', 'B', 'F7 B', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 220, 'F8', 'F8', '0', 'F8 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 230, 'F9', 'F9', '0', 'F9 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 240, 'F10', 'F10', '0', 'F10 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 250, 'F11', 'F11', '0', 'F11 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 260, 'F12', 'F12', '0', 'F12 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 270, 'F13', 'F13', '0', 'F13 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 280, 'F14', 'F14', '0', 'F14 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 290, 'F15', 'F15', '0', 'F15 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 300, 'F16', 'Special Pricing', '0', 'F16 0', 0.00);
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description, [024]) VALUES ('WH', 301, 'F16', 'Special Pricing', 'X', 'Special pricing authorization', 0.00);
-- One LF chiller (72-character string LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B):
-- each category at the string's option, A1 also at B; its prices are in the chiller price list (DisplayMaster_UnifiedChiller).
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 10, 'GEN', 'Generation', 'LF', 'Generation LF');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 20, 'MJREV', 'Major Revision', 'A', 'MJREV A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 30, 'SIZE', 'Unit Size', '015', '15 ton');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 40, 'SERIES', 'Series', 'C', 'SERIES C');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 50, 'MNREV', 'Minor Revision', 'A', 'MNREV A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 60, 'VOLTAGE', 'Voltage', '3', '460V/3Ph/60Hz');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 70, 'A1', 'A1', 'D', 'A1 D');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 71, 'A1', 'A1', 'B', 'A1 B');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 80, 'A2', 'A2', 'A', 'A2 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 90, 'A3', 'A3', 'A', 'A3 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 100, 'A4', 'A4', '0', 'A4 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 110, 'A5', 'A5', 'E', 'A5 E');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 120, 'B1', 'B1', '0', 'B1 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 130, 'B2', 'B2', '0', 'B2 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 140, 'B3', 'B3', '0', 'B3 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 150, 'B4', 'B4', '0', 'B4 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 160, 'F1', 'F1', '0', 'F1 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 170, 'F2', 'F2', 'J', 'F2 J');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 180, 'F3A', 'F3A', '0', 'F3A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 190, 'F3B', 'F3B', '0', 'F3B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 200, 'F3C', 'F3C', '0', 'F3C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 210, 'F3D', 'F3D', '0', 'F3D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 220, 'F4A', 'F4A', '0', 'F4A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 230, 'F4B', 'F4B', '0', 'F4B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 240, 'F4C', 'F4C', '0', 'F4C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 250, 'F4D', 'F4D', '0', 'F4D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 260, 'F5A', 'F5A', '0', 'F5A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 270, 'F5B', 'F5B', '0', 'F5B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 280, 'F5C', 'F5C', '0', 'F5C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 290, 'F5D', 'F5D', '0', 'F5D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 300, 'F6', 'F6', '0', 'F6 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 310, 'F7', 'F7', 'B', 'F7 B');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 320, 'F8A', 'F8A', '0', 'F8A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 330, 'F8B', 'F8B', '0', 'F8B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 340, 'F8C', 'F8C', '0', 'F8C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 350, 'F9', 'F9', '0', 'F9 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 360, 'F10A', 'F10A', '0', 'F10A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 370, 'F10B', 'F10B', 'A', 'F10B A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 380, 'F10C', 'F10C', '0', 'F10C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 390, 'F10D', 'F10D', '0', 'F10D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 400, 'F11', 'F11', '0', 'F11 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 410, 'F12', 'F12', '0', 'F12 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 420, 'F13', 'F13', '0', 'F13 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 430, 'F14', 'F14', '0', 'F14 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 440, 'F15', 'F15', '0', 'F15 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 450, 'F16', 'F16', '0', 'F16 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 460, 'F17', 'F17', 'C', 'F17 C');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 470, 'F18', 'F18', '0', 'F18 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 480, 'F19', 'F19', '0', 'F19 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 490, 'F20', 'F20', '0', 'F20 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 500, 'F21', 'F21', '0', 'F21 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 510, 'F22', 'F22', '0', 'F22 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 520, 'F23', 'F23', '0', 'F23 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 530, 'F24', 'F24', '0', 'F24 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 540, 'F25', 'F25', '0', 'F25 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 550, 'F26', 'F26', '0', 'F26 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 560, 'F27', 'F27', '0', 'F27 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 570, 'F28', 'F28', '0', 'F28 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 580, 'F29', 'F29', '0', 'F29 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 590, 'F30', 'F30', '0', 'F30 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 600, 'F31', 'F31', '0', 'F31 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 610, 'F32A', 'F32A', '0', 'F32A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 620, 'F32B', 'F32B', '0', 'F32B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 630, 'F32C', 'F32C', '0', 'F32C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 640, 'F32D', 'F32D', '0', 'F32D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 650, 'F32E', 'F32E', '0', 'F32E 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 660, 'F33A', 'F33A', '0', 'F33A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 670, 'F33B', 'F33B', '0', 'F33B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 680, 'F34', 'F34', '0', 'F34 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('LF', 690, 'F35', 'F35', 'B', 'F35 B');
-- One RZ Rooftop2 unit (83-character string RZA-016-C-0-3-BAA05-00000:01-0000D-E00-...-000000B): its
-- categories, each at the string's option, A2 also at E (water-cooled condenser).
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 10, 'GEN', 'Generation', 'RZ', 'Generation RZ');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 20, 'MJREV', 'MJREV', 'A', 'MJREV A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 30, 'SIZE', 'Unit Size', '016', '16 ton');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 40, 'SERIES', 'SERIES', 'C', 'SERIES C');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 50, 'MNREV', 'MNREV', '0', 'MNREV 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 60, 'VOLTAGE', 'VOLTAGE', '3', 'VOLTAGE 3');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 70, 'A1', 'A1', 'B', 'A1 B');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 80, 'A2', 'A2', 'A', 'A2 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 81, 'A2', 'A2', 'E', 'A2 E');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 90, 'A3', 'A3', 'A', 'A3 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 100, 'A4', 'A4', '0', 'A4 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 110, 'A5', 'A5', '5', 'A5 5');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 120, 'B1', 'B1', '0', 'B1 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 130, 'B2', 'B2', '0', 'B2 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 140, 'B3', 'B3', '0', 'B3 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 150, 'B4', 'B4', '0', 'B4 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 160, 'B5', 'B5', '0', 'B5 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 170, 'F1', 'F1', '0', 'F1 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 180, 'F2', 'F2', '1', 'F2 1');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 190, 'F3A', 'F3A', '0', 'F3A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 200, 'F3B', 'F3B', '0', 'F3B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 210, 'F3C', 'F3C', '0', 'F3C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 220, 'F3D', 'F3D', '0', 'F3D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 230, 'F3E', 'F3E', 'D', 'F3E D');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 240, 'F4A', 'F4A', 'E', 'F4A E');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 250, 'F4B', 'F4B', '0', 'F4B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 260, 'F4C', 'F4C', '0', 'F4C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 270, 'F5A', 'F5A', '0', 'F5A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 280, 'F5B', 'F5B', '0', 'F5B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 290, 'F5C', 'F5C', '0', 'F5C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 300, 'F5D', 'F5D', '0', 'F5D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 310, 'F5E', 'F5E', '0', 'F5E 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 320, 'F6A', 'F6A', '0', 'F6A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 330, 'F6B', 'F6B', '0', 'F6B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 340, 'F6C', 'F6C', '0', 'F6C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 350, 'F6D', 'F6D', '0', 'F6D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 360, 'F6E', 'F6E', '0', 'F6E 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 370, 'F7', 'F7', 'D', 'F7 D');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 380, 'F8', 'F8', 'A', 'F8 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 390, 'F9A', 'F9A', '0', 'F9A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 400, 'F9B', 'F9B', '0', 'F9B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 410, 'F9C', 'F9C', '0', 'F9C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 420, 'F9D', 'F9D', '0', 'F9D 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 430, 'F10A', 'F10A', '0', 'F10A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 440, 'F10B', 'F10B', '0', 'F10B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 450, 'F11A', 'F11A', '0', 'F11A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 460, 'F11B', 'F11B', '0', 'F11B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 470, 'F12', 'F12', '0', 'F12 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 480, 'F13A', 'F13A', '0', 'F13A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 490, 'F13B', 'F13B', '0', 'F13B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 500, 'F13C', 'F13C', '0', 'F13C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 510, 'F14', 'F14', '0', 'F14 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 520, 'F15', 'F15', '0', 'F15 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 530, 'F16A', 'F16A', 'D', 'F16A D');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 540, 'F16B', 'F16B', 'A', 'F16B A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 550, 'F16C', 'F16C', '0', 'F16C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 560, 'F16D', 'F16D', 'B', 'F16D B');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 570, 'F17A', 'F17A', '0', 'F17A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 580, 'F17B', 'F17B', '0', 'F17B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 590, 'F18A', 'F18A', '0', 'F18A 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 600, 'F18B', 'F18B', '0', 'F18B 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 610, 'F18C', 'F18C', '0', 'F18C 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 620, 'F19', 'F19', 'A', 'F19 A');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 630, 'F20', 'F20', '0', 'F20 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 640, 'F21', 'F21', '0', 'F21 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 650, 'F22', 'F22', '0', 'F22 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 660, 'F23', 'F23', '0', 'F23 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 670, 'F24', 'F24', '0', 'F24 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 680, 'F25', 'F25', 'C', 'F25 C');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 690, 'F26', 'F26', '0', 'F26 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 700, 'F27', 'F27', '0', 'F27 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 710, 'F28', 'F28', '0', 'F28 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 720, 'F29', 'F29', '0', 'F29 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 730, 'F30', 'F30', '0', 'F30 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 740, 'F31', 'F31', '0', 'F31 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 750, 'F32', 'F32', '0', 'F32 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 760, 'F33', 'F33', '0', 'F33 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 770, 'F34', 'F34', '0', 'F34 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 780, 'F35', 'F35', '0', 'F35 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 790, 'F36', 'F36', '0', 'F36 0');
INSERT INTO FeatureMaster (Gen, AttribNum, CatID, Category, AttribOption, Description) VALUES ('RZ', 800, 'F37', 'F37', 'B', 'F37 B');

-- The short-circuit current ratings (UnitServices.Get_WSHP_KAIC) by generation and F5 option.
CREATE TABLE KAICMatrix (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Gen] TEXT(3),
    [Condition] TEXT(255),
    Description TEXT(255)
);
INSERT INTO KAICMatrix ([Gen], [Condition], Description) VALUES ('WH', 'F5-0', '5 KAIC');
INSERT INTO KAICMatrix ([Gen], [Condition], Description) VALUES ('WH', 'F5-A', '65 KAIC');

-- The water-source heat pump price list (038's GetWshpPricing and CheckWshpFeatureString): each
-- selectable option (CatID, SelectionCode; VOLT stands for the Voltage category) with its price
-- per unit size column, and in FeatureMaster_WSHP the options that are built from a combination
-- of lower-case selection codes. The WH unit above: size 024, voltage 1, efficiency level 1 (= a + b);
-- level 2 is a + c.
CREATE TABLE DisplayMaster_WSHP (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CatID TEXT(20) NOT NULL,
    SelectionCode TEXT(5) NOT NULL,
    Description TEXT(255),
    OnOff BIT NOT NULL DEFAULT 0,
    Condition1 TEXT(255),
    [024] CURRENCY
);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('SIZE', '024', '2 ton', 1, 3150.00);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('VOLT', '1', '208-230V/1Ph/60Hz', 1, 120.00);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('VOLT', '2', '460V/3Ph/60Hz', 1, 185.00);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('EFFLEVEL', 'a', 'High-efficiency compressor', 1, 240.00);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('EFFLEVEL', 'b', 'ECM blower motor', 1, 95.00);
INSERT INTO DisplayMaster_WSHP (CatID, SelectionCode, Description, OnOff, [024]) VALUES ('EFFLEVEL', 'c', 'Variable-speed pump', 1, 60.00);
CREATE TABLE FeatureMaster_WSHP (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CatID TEXT(20) NOT NULL,
    AttribOption TEXT(5) NOT NULL,
    Combination TEXT(20),
    Description TEXT(255)
);
INSERT INTO FeatureMaster_WSHP (CatID, AttribOption, Combination, Description) VALUES ('EFFLEVEL', '1', 'ab', 'Efficiency level 1');
INSERT INTO FeatureMaster_WSHP (CatID, AttribOption, Combination, Description) VALUES ('EFFLEVEL', '2', 'ac', 'Efficiency level 2');

-- The chiller price list (038's CheckchillerFeaturestring and UnitRating.GetChillerPricing): each
-- option (CatID, SelectionCode) of the generations in Gen, switched on by OnOff, with its price in
-- the model's column (generation + size + series). One model, LF015C, the chiller
-- LFA-015-C-A-3-DAA0E-0000:0J-...: size 015, A1 D and F2 J are its options; A1 B is not.
CREATE TABLE DisplayMaster_UnifiedChiller (
    [Index] INTEGER PRIMARY KEY AUTOINCREMENT,
    Gen TEXT(20),
    CatID TEXT(20) NOT NULL,
    Category TEXT(100),
    SelectionCode TEXT(5) NOT NULL,
    Description TEXT(255),
    OnOff BIT NOT NULL DEFAULT 0,
    [LF015C] CURRENCY
);
INSERT INTO DisplayMaster_UnifiedChiller (Gen, CatID, Category, SelectionCode, Description, OnOff, [LF015C]) VALUES ('LF', 'SIZE', 'Unit Size', '015', '15 ton', 1, 61200.00);
INSERT INTO DisplayMaster_UnifiedChiller (Gen, CatID, Category, SelectionCode, Description, OnOff, [LF015C]) VALUES ('LF', 'A1', 'A1', 'B', 'A1 B', 1, 2900.00);
INSERT INTO DisplayMaster_UnifiedChiller (Gen, CatID, Category, SelectionCode, Description, OnOff, [LF015C]) VALUES ('LF', 'A1', 'A1', 'D', 'A1 D', 1, 4350.00);
INSERT INTO DisplayMaster_UnifiedChiller (Gen, CatID, Category, SelectionCode, Description, OnOff, [LF015C]) VALUES ('LF', 'F2', 'F2', 'J', 'F2 J', 1, 1875.00);
