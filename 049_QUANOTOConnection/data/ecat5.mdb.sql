-- The chiller and water-source heat pump database (Access ecat5.mdb), shipped as SQL text: the
-- build runs it into a SQLite file that the System.Data.OleDb stand-in opens.
CREATE TABLE WSHP_Performance (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Model TEXT(50) NOT NULL,
    CoolingCapacity DOUBLE,
    HeatingCapacity DOUBLE
);
INSERT INTO WSHP_Performance (Model, CoolingCapacity, HeatingCapacity) VALUES ('WH-036', 36000, 41000);
