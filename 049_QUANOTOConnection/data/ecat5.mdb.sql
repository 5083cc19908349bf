-- The chiller and water-source heat pump database (Access ecat5.mdb), shipped as SQL text: the
-- build runs it into a SQLite file that the System.Data.OleDb stand-in opens.
CREATE TABLE WSHP_Performance (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Model TEXT(50) NOT NULL,
    CoolingCapacity DOUBLE,
    HeatingCapacity DOUBLE
);
INSERT INTO WSHP_Performance (Model, CoolingCapacity, HeatingCapacity) VALUES ('WH-036', 36000, 41000);
-- Input limits by model generation (UnitServices.GetInputRules: chiller performance validation and
-- the export's part-load minimum flow), and the named constants (UnitServices.GetChillerConstants).
CREATE TABLE Models_InputLimits (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Generation TEXT(50),
    Chiller_FlowRate_MIN DOUBLE,
    Chiller_FlowRate_MAX DOUBLE,
    Chiller_DesignOA_Min DOUBLE,
    Chiller_DesignOA_Max DOUBLE,
    Chiller_EWT_Max DOUBLE,
    Chiller_FlowRate_Min_PartLoad DOUBLE
);
INSERT INTO Models_InputLimits (Generation, Chiller_FlowRate_MIN, Chiller_FlowRate_MAX, Chiller_DesignOA_Min, Chiller_DesignOA_Max, Chiller_EWT_Max, Chiller_FlowRate_Min_PartLoad) VALUES ('LF', 18, 72, 0, 125, 70, 18);
CREATE TABLE Constants (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Keystring TEXT(50) NOT NULL,
    NumberValue DOUBLE
);
INSERT INTO Constants (Keystring, NumberValue) VALUES ('ChillerLWTBuffer', 8);
INSERT INTO Constants (Keystring, NumberValue) VALUES ('ChillerSSTBuffer', -4);
-- The certified listings (UnitServices.GetListingData, GetAhriDTO, GetListingModel): the listing a
-- feature string falls under, by feature-string type (FsTypeID, the type's enum value: 12 is a WH
-- water-source heat pump string) and condition in the feature string's condition syntax; the
-- listing's rated values; and the listing text. One WH unit size listed, one outside the listing's scope.
CREATE TABLE ListingDataCondition (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    FsTypeID INTEGER,
    ListingDataConditionID TEXT(50),
    CatID INTEGER,
    Category TEXT(50),
    [Option] TEXT(50),
    Condition1 TEXT(255)
);
INSERT INTO ListingDataCondition (FsTypeID, ListingDataConditionID, CatID, Category, [Option], Condition1) VALUES (12, 'WH-024', 0, '', '', 'SIZE-024');
INSERT INTO ListingDataCondition (FsTypeID, ListingDataConditionID, CatID, Category, [Option], Condition1) VALUES (12, 'WH-036', 0, '', '', 'SIZE-036');
CREATE TABLE ListingText (
    ListingTextID INTEGER PRIMARY KEY,
    ListingText TEXT(50),
    Text1 TEXT(255),
    Text2 TEXT(255)
);
INSERT INTO ListingText (ListingTextID, ListingText, Text1, Text2) VALUES (1, 'WSHP', 'Water-source heat pump listing', '');
CREATE TABLE ListingData (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ListingDataConditionID TEXT(50),
    ListingTextID INTEGER,
    StandardName_Listed TEXT(255),
    StandardName_OutsideScope TEXT(255),
    StandardName_NotListed TEXT(255),
    StandardName_50Hz TEXT(255),
    CoolingCap DOUBLE,
    CoolingEER DOUBLE,
    CoolingSEER DOUBLE,
    CoolingIEER DOUBLE,
    HeatingHSPF DOUBLE,
    HeatingHighTempCap DOUBLE,
    HeatingHighTempCOP DOUBLE,
    HeatingLowTempCap DOUBLE,
    HeatingLowTempCOP DOUBLE,
    ChillerIPLV DOUBLE,
    CoolingPartLoadCap DOUBLE,
    CoolingPartLoadEER DOUBLE,
    HeatingPartLoadCap DOUBLE,
    HeatingPartLoadCOP DOUBLE
);
INSERT INTO ListingData (ListingDataConditionID, ListingTextID, StandardName_Listed, StandardName_OutsideScope, StandardName_NotListed, StandardName_50Hz, CoolingCap, CoolingEER, CoolingSEER, CoolingIEER, HeatingHSPF, HeatingHighTempCap, HeatingHighTempCOP, HeatingLowTempCap, HeatingLowTempCOP, ChillerIPLV, CoolingPartLoadCap, CoolingPartLoadEER, HeatingPartLoadCap, HeatingPartLoadCOP) VALUES ('WH-024', 1, 'ISO 13256-1 Water Loop', '', '', '', 23800, 15.2, 0, 0, 0, 28400, 5.1, 0, 0, 0, 17900, 17.4, 20600, 5.6);
INSERT INTO ListingData (ListingDataConditionID, ListingTextID, StandardName_Listed, StandardName_OutsideScope, StandardName_NotListed, StandardName_50Hz, CoolingCap, CoolingEER, CoolingSEER, CoolingIEER, HeatingHSPF, HeatingHighTempCap, HeatingHighTempCOP, HeatingLowTempCap, HeatingLowTempCOP, ChillerIPLV, CoolingPartLoadCap, CoolingPartLoadEER, HeatingPartLoadCap, HeatingPartLoadCOP) VALUES ('WH-036', 1, '', 'ISO 13256-1 Water Loop conditions.', '', '', 35200, 14.6, 0, 0, 0, 42100, 4.9, 0, 0, 0, 0, 0, 0, 0);
