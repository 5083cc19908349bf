-- The fan database (Access newfans.mdb), shipped as SQL text: the build runs it into a SQLite file
-- that the System.Data.OleDb stand-in opens. Column types are Access type names.
CREATE TABLE NewFans (
    FanID TEXT(50) NOT NULL,
    Generation TEXT(10) NOT NULL,
    HW BIT NOT NULL DEFAULT 0,
    Return_2 BIT NOT NULL DEFAULT 0,
    PRIMARY KEY (FanID, Generation)
);
INSERT INTO NewFans (FanID, Generation, HW, Return_2) VALUES ('18PF', 'C', 1, 0);
INSERT INTO NewFans (FanID, Generation, HW, Return_2) VALUES ('22PF', 'C', 0, 1);
CREATE TABLE Constants (
    [Constant] TEXT(50) PRIMARY KEY NOT NULL,
    [Value] DOUBLE
);
INSERT INTO Constants ([Constant], [Value]) VALUES ('AirDensity', 0.075);
