-- The fan database (Access newfans.mdb), shipped as SQL text: the build runs it into a SQLite file
-- that the System.Data.OleDb stand-in opens. Column types are Access type names.
-- NewFans: the fans of each generation, with the duty flags the selection filters on (Supply,
-- Return, Exhaust, HW, Return_2), the wheel (FanType P plenum or A axial, Width and Diameter in
-- inches) and the limits of its base curve in NewFansData at the test speed RPMTest.
CREATE TABLE NewFans (
    FanID TEXT(50) NOT NULL,
    Generation TEXT(10) NOT NULL,
    HW BIT NOT NULL DEFAULT 0,
    Return_2 BIT NOT NULL DEFAULT 0,
    Supply BIT NOT NULL DEFAULT 0,
    [Return] BIT NOT NULL DEFAULT 0,
    Exhaust BIT NOT NULL DEFAULT 0,
    FanType TEXT(1),
    FanCode TEXT(10),
    Width DOUBLE,
    Diameter DOUBLE,
    BHPBaseMax DOUBLE,
    SPBaseMax DOUBLE,
    CFMBaseMax LONG,
    RPMMax LONG,
    RPMTest LONG,
    E5MotorName TEXT(50),
    PRIMARY KEY (FanID, Generation)
);
INSERT INTO NewFans (FanID, Generation, HW, Return_2) VALUES ('18PF', 'C', 1, 0);
INSERT INTO NewFans (FanID, Generation, HW, Return_2) VALUES ('22PF', 'C', 0, 1);
CREATE TABLE Constants (
    [Constant] TEXT(50) PRIMARY KEY NOT NULL,
    [Value] DOUBLE
);
INSERT INTO Constants ([Constant], [Value]) VALUES ('AirDensity', 0.075);

-- Two RN supply fans: the feature string's F2 code picks one through FanModel (B: RN150, C: RN182).
INSERT INTO NewFans (FanID, Generation, Supply, FanType, FanCode, Width, Diameter, BHPBaseMax, SPBaseMax, CFMBaseMax, RPMMax, RPMTest, E5MotorName)
    VALUES ('RN150', 'RN', 1, 'P', 'B', 12, 18.25, 1.85, 2.4, 6500, 2000, 1000, 'RN150-ECM');
INSERT INTO NewFans (FanID, Generation, Supply, FanType, FanCode, Width, Diameter, BHPBaseMax, SPBaseMax, CFMBaseMax, RPMMax, RPMTest, E5MotorName)
    VALUES ('RN182', 'RN', 1, 'P', 'C', 14, 22, 3.1, 2.6, 9000, 1800, 1000, 'RN182-ECM');
-- FanModel: the catalogue codes of each fan (FanCode for 45-character strings, UR_FanCode for the
-- rooftop strings), its inlet and outlet areas (sq ft) and wheel inertia.
CREATE TABLE FanModel (
    FanID TEXT(50) NOT NULL,
    Generation TEXT(10) NOT NULL,
    FanCode TEXT(10),
    UR_FanCode TEXT(10),
    InletArea DOUBLE,
    OutArea DOUBLE,
    WR2C1 DOUBLE,
    Description TEXT(100),
    PRIMARY KEY (FanID, Generation)
);
INSERT INTO FanModel VALUES ('RN150', 'RN', 'B', 'B', 1.2, 1.5, 4.0, '18.25 in. plenum fan');
INSERT INTO FanModel VALUES ('RN182', 'RN', 'C', 'C', 1.8, 2.2, 7.5, '22 in. plenum fan');
-- FanQty: how many of each fan (a column per FanID) a cabinet or unit size takes, per fan type
-- (0 supply, 1 return, 2 exhaust, 3 heat-wheel exhaust).
CREATE TABLE FanQty (
    Generation TEXT(10) NOT NULL,
    Cabinet TEXT(10) NOT NULL,
    [Type] INTEGER NOT NULL,
    [RN150] INTEGER,
    [RN182] INTEGER
);
INSERT INTO FanQty VALUES ('RN', '015', 0, 1, 1);
-- NewFansData: each fan's base curve at its test speed, ten points by rising CFM (SP in in. w.c.).
CREATE TABLE NewFansData (
    FanID TEXT(50) NOT NULL,
    Generation TEXT(10) NOT NULL,
    CFM LONG NOT NULL,
    SP DOUBLE,
    BHP DOUBLE,
    RPM LONG
);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 2000, 2.4, 1.1, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 2500, 2.3, 1.25, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 3000, 2.15, 1.4, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 3500, 1.95, 1.55, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 4000, 1.7, 1.7, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 4500, 1.4, 1.8, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 5000, 1.05, 1.85, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 5500, 0.7, 1.85, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 6000, 0.4, 1.8, 1000);
INSERT INTO NewFansData VALUES ('RN150', 'RN', 6500, 0.2, 1.7, 1000);
