-- The catalogue database (aaonecat.db) as SQL text. The part below is issue 18's (units, controls,
-- performance); issue 17's catalogue tables and rows go above it.
-- eCat data access (issue 17): the catalogue lookups for one packaged rooftop unit (RooftopFS, RN)
-- and one split system (air handler FS16 F1 with condensing unit CondensingUnitFS CF):
-- categories and their price modifiers, fan and pump prices, accessories, national-account
-- options and the split pairings.
CREATE TABLE IF NOT EXISTS FsCategoryMapType (Id INTEGER PRIMARY KEY, Description TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS FsCategoryMap (Id INTEGER PRIMARY KEY, Gen TEXT NOT NULL, FSType TEXT NOT NULL, CategoryCode TEXT NOT NULL, MapTypeId INTEGER NOT NULL REFERENCES FsCategoryMapType(Id));
CREATE TABLE IF NOT EXISTS PriceModifierType (Id INTEGER PRIMARY KEY, Description TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS PricingModifier (Id INTEGER PRIMARY KEY, PriceModifierTypeId INTEGER NOT NULL REFERENCES PriceModifierType(Id), Multiplier NUMERIC NOT NULL, ConditionString TEXT);
CREATE TABLE IF NOT EXISTS FsCatOptPriceMod (Id INTEGER PRIMARY KEY, FsCategoryMapId INTEGER NOT NULL REFERENCES FsCategoryMap(Id), FeatureOption TEXT NOT NULL, PricingModifierId INTEGER NOT NULL REFERENCES PricingModifier(Id), ConditionString TEXT);
CREATE TABLE IF NOT EXISTS Pricing_Fan (Id INTEGER PRIMARY KEY, FsType TEXT NOT NULL, Gen TEXT NOT NULL, FanType TEXT NOT NULL, Condition TEXT NOT NULL, Price NUMERIC NOT NULL);
CREATE TABLE IF NOT EXISTS Pricing_Pump (Id INTEGER PRIMARY KEY, FsType TEXT NOT NULL, Gen TEXT NOT NULL, PumpScope TEXT NOT NULL, Description TEXT NOT NULL, Price NUMERIC NOT NULL, Condition TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS Accessory (AccessoryID INTEGER PRIMARY KEY, Category TEXT NOT NULL, Unit TEXT, PartNumber TEXT NOT NULL, ModelNumber TEXT, Description TEXT, Price NUMERIC NOT NULL DEFAULT 0, UnitCatalogDrawingID INTEGER);
CREATE TABLE IF NOT EXISTS AccessoryCondition (AccessoryConditionID INTEGER PRIMARY KEY, Gen TEXT, FsType TEXT, ConditionString TEXT, AccessoryID INTEGER NOT NULL REFERENCES Accessory(AccessoryID));
CREATE TABLE IF NOT EXISTS NationalAccountOption (Id INTEGER PRIMARY KEY, AccountId INTEGER NOT NULL, FsType TEXT NOT NULL, Gen TEXT NOT NULL, Category TEXT NOT NULL, Option TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS UnitCategoryType (Id INTEGER PRIMARY KEY, Description TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS SplitUnitOptionStatus (Id INTEGER PRIMARY KEY, Gen TEXT NOT NULL, FSType TEXT NOT NULL, "Size" TEXT NOT NULL, UnitTypeId INTEGER NOT NULL REFERENCES UnitCategoryType(Id));
CREATE TABLE IF NOT EXISTS SplitUnitPairing (Id INTEGER PRIMARY KEY, AirHandlerId INTEGER NOT NULL REFERENCES SplitUnitOptionStatus(Id), CondenserId INTEGER NOT NULL REFERENCES SplitUnitOptionStatus(Id));
CREATE TABLE IF NOT EXISTS SplitUnitPairingType (Id INTEGER PRIMARY KEY, SplitUnitPairingId INTEGER NOT NULL REFERENCES SplitUnitPairing(Id), SplitUnitTypeId INTEGER NOT NULL, IsInternal INTEGER NOT NULL DEFAULT 0);
INSERT INTO FsCategoryMapType (Id, Description) VALUES (1, 'Feature'), (2, 'Paint'), (3, 'Warranty');
INSERT INTO FsCategoryMap (Id, Gen, FSType, CategoryCode, MapTypeId) VALUES
  (1, 'RN', 'RooftopFS', 'A1', 1), (2, 'RN', 'RooftopFS', 'B1', 1), (3, 'RN', 'RooftopFS', 'PAINT', 2),
  (4, 'F1', 'FS16', 'A1', 1), (5, 'CF', 'CondensingUnitFS', 'A1', 1);
INSERT INTO PriceModifierType (Id, Description) VALUES (1, 'Pricing'), (2, 'Pricing per foot'), (3, 'Ductwork'), (4, 'Supply toe kick'), (5, 'Special');
INSERT INTO PricingModifier (Id, PriceModifierTypeId, Multiplier, ConditionString) VALUES (1, 1, 1.10, NULL), (2, 2, 12.5, 'A1-C'), (3, 1, 1.05, NULL);
INSERT INTO FsCatOptPriceMod (Id, FsCategoryMapId, FeatureOption, PricingModifierId, ConditionString) VALUES
  (1, 2, 'B', 1, NULL), (2, 2, 'C', 2, 'A1-C'), (3, 3, 'D', 3, NULL);
INSERT INTO Pricing_Fan (Id, FsType, Gen, FanType, Condition, Price) VALUES
  (1, 'RooftopFS', 'RN', 'Supply', 'B1-B', 850), (2, 'RooftopFS', 'RN', 'Supply', 'B1-C', 1240), (3, 'RooftopFS', 'RN', 'Exhaust', 'B1-B', 610);
INSERT INTO Pricing_Pump (Id, FsType, Gen, PumpScope, Description, Price, Condition) VALUES
  (1, 'RooftopFS', 'RN', 'Condenser', 'Inline pump 1 HP', 1450, 'F4A-A'), (2, 'RooftopFS', 'RN', 'Condenser', 'Inline pump 2 HP', 1980, 'F4A-B');
INSERT INTO Accessory (AccessoryID, Category, Unit, PartNumber, ModelNumber, Description, Price, UnitCatalogDrawingID) VALUES
  (1, 'Curbs', 'RN', 'RN-CURB-14', 'CURB14', 'Roof curb 14 in', 975, 40), (2, 'Sensors', 'RN', 'CO2-WALL', 'CO2W', 'Wall CO2 sensor', 310, 0);
INSERT INTO AccessoryCondition (AccessoryConditionID, Gen, FsType, ConditionString, AccessoryID) VALUES (1, 'RN', 'RooftopFS', 'A1-C', 1);
INSERT INTO NationalAccountOption (Id, AccountId, FsType, Gen, Category, Option) VALUES (1, 70, 'RooftopFS', 'RN', 'B1', 'C'), (2, 70, 'RooftopFS', 'RN', 'PAINT', 'D');
INSERT INTO UnitCategoryType (Id, Description) VALUES (1, 'Air Handling'), (2, 'Condensing');
INSERT INTO SplitUnitOptionStatus (Id, Gen, FSType, "Size", UnitTypeId) VALUES (1, 'F1', 'FS16', '015', 1), (2, 'CF', 'CondensingUnitFS', '002', 2), (3, 'CF', 'CondensingUnitFS', '003', 2);
INSERT INTO SplitUnitPairing (Id, AirHandlerId, CondenserId) VALUES (1, 1, 2), (2, 1, 3);
INSERT INTO SplitUnitPairingType (Id, SplitUnitPairingId, SplitUnitTypeId, IsInternal) VALUES (1, 1, 1, 0), (2, 2, 1, 1), (3, 1, 2, 0);
-- eCat units, controls and performance (issue 18): one rooftop's controls (VCCX, terminal block,
-- Stratus), its listing, unit defaults, heat wheel, warranty and motors.
CREATE TABLE IF NOT EXISTS QUANOTOControlsBoards (Id INTEGER PRIMARY KEY, FSType TEXT, Gen TEXT, QUANOTOControlsSeriesID INTEGER, Name TEXT, Code TEXT, ConditionString TEXT, Number TEXT, Description TEXT, AnalogInputCount INTEGER, AnalogOutputCount INTEGER, BinaryInputCount INTEGER, BinaryOutputCount INTEGER, DigitalInputCOunt INTEGER, RelayPriority INTEGER, BacnetRelayStartingPoint TEXT, Price NUMERIC);
CREATE TABLE IF NOT EXISTS QUANOTOControlsConfigurations (Id INTEGER PRIMARY KEY, FSType TEXT, Gen TEXT, QUANOTOControlsSeriesID INTEGER, Condition0 TEXT, Condition1 TEXT, Channels TEXT, Byte TEXT, Parts TEXT);
CREATE TABLE IF NOT EXISTS QUANOTOControlsParts (Id INTEGER PRIMARY KEY, QUANOTOControlsSeriesID INTEGER, Channel TEXT, Number TEXT, Description TEXT, DetailedDescription TEXT, Location TEXT, HarnessWireColor TEXT, BacnetPoint TEXT, Price NUMERIC, Condition0 TEXT);
CREATE TABLE IF NOT EXISTS VccxSpas (Id INTEGER PRIMARY KEY, Gen TEXT NOT NULL, FSType TEXT NOT NULL, SPA TEXT NOT NULL, Title TEXT NOT NULL, Condition1 TEXT, Condition2 TEXT, Condition3 TEXT, Condition4 TEXT, Condition5 TEXT, ExcludedSPAs TEXT, Desc_Brief TEXT, Desc_Detailed TEXT, Desc_Features TEXT, Desc_Parts TEXT, SPAListPrice NUMERIC NOT NULL DEFAULT 0, Parts TEXT, Channels TEXT, F18 TEXT, F19 TEXT, F20 TEXT, F21 TEXT, F22 TEXT);
CREATE TABLE IF NOT EXISTS TerminalBlockConfigurations (TerminalBlockConfigurationsID INTEGER PRIMARY KEY, FSType TEXT, ConditionString TEXT, Heading TEXT, Terminal TEXT, Description TEXT, Price NUMERIC, Notes TEXT);
INSERT INTO QUANOTOControlsBoards (Id, FSType, Gen, QUANOTOControlsSeriesID, Name, Code, ConditionString, Number, Description, AnalogInputCount, AnalogOutputCount, BinaryInputCount, BinaryOutputCount, DigitalInputCOunt, RelayPriority, BacnetRelayStartingPoint, Price) VALUES
  (101, 'RooftopFS', 'RN', 1, 'VCCX Main', 'C', '', 'VCCX-750C', 'VCCX main controller', 2, 1, 1, 2, 0, 1, 'BI:47', 500),
  (102, 'RooftopFS', 'RN', 1, 'VCCX Expansion', 'E', '', 'VCCX-2400C', 'VCCX expansion module', 2, 0, 0, 2, 0, 2, 'BI:55', 200),
  (103, 'RooftopFS', 'RN', 1, 'VCCX Relay', 'R', '', 'VCCX-3600C', 'VCCX relay module', 0, 0, 0, 4, 0, 3, 'BI:60', 150),
  (104, 'Rooftop2FS', 'RN', 5, 'Stratus Main', 'S', 'F16B-N', 'STR-MAIN', 'Stratus main controller', 2, 0, 0, 1, 0, 1, 'BI:47', 650);
INSERT INTO QUANOTOControlsConfigurations (Id, FSType, Gen, QUANOTOControlsSeriesID, Condition0, Condition1, Channels, Byte, Parts) VALUES
  (201, 'RooftopFS', 'RN', 1, 'F16B-K', '', 'C\AI1;C\AI2;C\AO1;C\BO1;C\R1;E\AI1', '0x01', ''),
  (202, 'RooftopFS', 'RN', 1, 'F16B-K', 'F4A-A', 'E\BO1', '0x02', ''),
  (203, 'Rooftop2FS', 'RN', 5, 'F16B-N', '', 'S\AI1;S\BO1', '0x05', '');
INSERT INTO QUANOTOControlsParts (Id, QUANOTOControlsSeriesID, Channel, Number, Description, DetailedDescription, Location, HarnessWireColor, BacnetPoint, Price, Condition0) VALUES
  (301, 1, 'C\AI1', 'SAT-1', 'Supply air sensor', 'Supply air temperature', 'AI1', 'Red', 'AI:1', 25, ''),
  (302, 1, 'C\AI2', 'RAT-1', 'Return air sensor', 'Return air temperature', 'AI2', 'Blue', 'AI:2', 25, ''),
  (303, 1, 'C\AO1', 'VFD-SIG', 'Supply fan VFD signal', 'Supply fan speed', 'AO1', 'White', 'AO:1', 10, ''),
  (304, 1, 'C\BO1', 'FAN-RLY', 'Supply fan relay', 'Supply fan enable', 'BO1', 'Black', 'BO:1', 15, ''),
  (305, 1, 'C\R1', 'HEAT-RLY', 'Heat relay', 'First stage heat', 'Configured Relay 1', 'Brown', '', 12, ''),
  (306, 1, 'E\AI1', 'OAT-1', 'Outside air sensor', 'Outside air temperature', 'AI1', 'Green', 'AI:3', 30, ''),
  (307, 1, 'E\BO1', 'EXH-RLY', 'Exhaust fan relay', 'Exhaust fan enable', 'BO1', 'Grey', 'BO:2', 18, ''),
  (308, 1, 'E\AI2', 'CO2-1', 'CO2 sensor', 'Space carbon dioxide', 'AI2', 'Orange', 'AI:4', 40, ''),
  (309, 5, 'S\AI1', 'STR-SAT', 'Stratus supply air sensor', 'Supply air temperature', 'AI1', 'Red', 'AI:1', 35, 'F16B-N'),
  (310, 5, 'S\BO1', 'STR-FAN', 'Stratus fan relay', 'Supply fan enable', 'BO1', 'Black', 'BO:1', 20, 'F16B-N');
INSERT INTO VccxSpas (Id, Gen, FSType, SPA, Title, Condition1, ExcludedSPAs, Desc_Brief, SPAListPrice, Parts, Channels) VALUES
  (401, 'RN', 'RooftopFS', 'SPA-101', 'CO2 sensing', 'F16B-K', '', 'Demand ventilation by space CO2', 100, 'CO2-1;', 'E\AI2'),
  (402, 'RN', 'RooftopFS', 'SPA-102', 'Stratus only', 'F16B-N', '', 'Not for VCCX units', 75, '', '');
INSERT INTO TerminalBlockConfigurations (TerminalBlockConfigurationsID, FSType, ConditionString, Heading, Terminal, Description, Price, Notes) VALUES
  (501, 'RooftopFS', 'GEN-RN', 'Power', 'TB1-1', 'Unit enable', 20, 'R to G'),
  (502, 'RooftopFS', 'GEN-RN AND F16B-0', 'Cooling', 'TB1-2', 'Cooling stage 1', 15, 'Y1'),
  (503, 'RooftopFS', 'GEN-RN AND F16B-K', 'Cooling', 'TB1-3', 'VCCX only', 99, 'none');
CREATE TABLE IF NOT EXISTS ListingData (Id INTEGER PRIMARY KEY, FSType TEXT, Gen TEXT, ConditionString TEXT, ListingModel TEXT, CoolingCap REAL, CoolingEER REAL, CoolingSEER REAL, CoolingIEER REAL, HeatingHSPF REAL, HeatingHighTempCap REAL, HeatingHighTempCOP REAL, HeatingLowTempCap REAL, HeatingLowTempCOP REAL, StandardName_Listed TEXT, StandardName_OutsideScope TEXT, StandardName_NotListed TEXT, StandardName_50Hz TEXT);
INSERT INTO ListingData (Id, FSType, Gen, ConditionString, ListingModel, CoolingCap, CoolingEER, CoolingSEER, CoolingIEER, HeatingHSPF, HeatingHighTempCap, HeatingHighTempCOP, HeatingLowTempCap, HeatingLowTempCOP, StandardName_Listed, StandardName_OutsideScope, StandardName_NotListed, StandardName_50Hz) VALUES
  (1, 'RooftopFS', 'RN', 'VOLTAGE-4', 'RN-016-4', 190000, 11.0, 0, 12.8, 0, 0, 0, 0, 0, '', '', '', 'ISO 5151'),
  (2, 'RooftopFS', 'RN', 'SIZE-016 AND VOLTAGE-3', 'RN-016-3', 192000, 11.2, 0, 13.1, 0, 0, 0, 0, 0, '', 'AHRI Standard 340/360', '', '');
CREATE TABLE IF NOT EXISTS UR_UnitDefaults ([Index] INTEGER PRIMARY KEY, Model TEXT, Condition0 TEXT, Condition1 TEXT, Condition2 TEXT, Condition3 TEXT, Condition4 TEXT, Condition5 TEXT, Condition6 TEXT, Description TEXT, CabinetSize TEXT, CabinetFlow TEXT, CabWidth REAL, CabHeight REAL, MiscWatts REAL, CondDefaultCFM REAL, CondWatts REAL, NumCondMotors INTEGER, CondHP REAL, ReturnSP REAL, StdESP REAL, MaxESP REAL, MaxTSP REAL, EvapDefaultCFM REAL, EvapMaxCFM REAL, EvapMinCFM REAL, EvapFaceArea REAL, EvapRows INTEGER, MinSuctionTemp REAL, MaxSuctionTemp REAL, MinflFPS REAL, MaxflFPS REAL, MaxAmps REAL);
INSERT INTO UR_UnitDefaults ([Index], Model, Condition0, Condition1, Description, CabinetSize, CabinetFlow, CabWidth, CabHeight, MiscWatts, CondDefaultCFM, CondWatts, NumCondMotors, CondHP, ReturnSP, StdESP, MaxESP, MaxTSP, EvapDefaultCFM, EvapMaxCFM, EvapMinCFM, EvapFaceArea, EvapRows, MinSuctionTemp, MaxSuctionTemp, MinflFPS, MaxflFPS, MaxAmps) VALUES
  (1, 'RN-015', 'GEN-RN', 'SIZE-015', 'RN 15 ton', 'C', 'Horizontal', 78, 52, 150, 12000, 1800, 2, 1, 0.5, 1.0, 3.0, 6.0, 5400, 6750, 4050, 25.0, 4, 35, 55, 1, 8, 60),
  (2, 'RN-016', 'GEN-RN', 'SIZE-016', 'RN 16 ton', 'C', 'Horizontal', 78, 52, 150, 12800, 1900, 2, 1, 0.5, 1.0, 3.0, 6.0, 6400, 8000, 4800, 26.7, 4, 35, 55, 1, 8, 64);
CREATE TABLE IF NOT EXISTS UR_HeatwheelModel (Id INTEGER PRIMARY KEY, GEN TEXT, Cabinet TEXT, Vendor TEXT, F4B TEXT, F4C TEXT, Alternate TEXT, Purge TEXT, Sensible TEXT, ExhaustFilter TEXT, Model TEXT, Quantity INTEGER, MaxCFM REAL, Size INTEGER, PurgeAngleDeg REAL, RatedCFM REAL);
INSERT INTO UR_HeatwheelModel (Id, GEN, Cabinet, Vendor, F4B, F4C, Alternate, Purge, Sensible, ExhaustFilter, Model, Quantity, MaxCFM, Size, PurgeAngleDeg, RatedCFM) VALUES
  (1, 'RN', 'C', 'QUANOTO', 'CD', '0', 'A', '0', '1', '0', 'HW-46A', 1, 6000, 46, 0, 5200),
  (2, 'RN', 'C', 'QUANOTO', 'CD', 'B', 'B', '0', '1', '0', 'HW-52B', 1, 7500, 52, 0, 6400),
  (3, 'RN', 'C', 'QUANOTO', 'CD', 'C', 'B', '1', '1', '0', 'HW-52P', 1, 7500, 52, 2.5, 6400),
  (4, 'RN', 'C', 'AirXChange', 'CD', '0', 'B', '0', '1', '0', 'AXC-52', 1, 7000, 52, 0, 6000);
CREATE TABLE IF NOT EXISTS UR_HeatWheel (Id INTEGER PRIMARY KEY, HWID TEXT, VoltageCode TEXT, Voltage REAL, HP REAL, FLA REAL, RPM REAL, CFM REAL, EFFs REAL, EFFl REAL, EFFTclg REAL, EFFThtg REAL, APD REAL);
INSERT INTO UR_HeatWheel (Id, HWID, VoltageCode, Voltage, HP, FLA, RPM, CFM, EFFs, EFFl, EFFTclg, EFFThtg, APD) VALUES
  (1, 'HW-52B', '3;4', 460, 0.25, 0.6, 1725, 4000, 0.82, 0.78, 0.80, 0.81, 0.55),
  (2, 'HW-52B', '5', 575, 0.25, 0.5, 1725, 6000, 0.76, 0.71, 0.74, 0.75, 0.80),
  (3, 'HW-46A', '3;4', 460, 0.17, 0.4, 1725, 4000, 0.80, 0.75, 0.78, 0.79, 0.60);
CREATE TABLE IF NOT EXISTS UR_MaxBypass (Id INTEGER PRIMARY KEY, HWID TEXT, MaxBypass REAL);
INSERT INTO UR_MaxBypass (Id, HWID, MaxBypass) VALUES (1, 'HW-52B', 1500), (2, 'ALL', 800);
CREATE TABLE IF NOT EXISTS UR_WarrantyPricing (Id INTEGER PRIMARY KEY, UR_F35 TEXT, PercentIncrease REAL);
INSERT INTO UR_WarrantyPricing (Id, UR_F35, PercentIncrease) VALUES (1, 'A', 2.5), (2, 'B', 4.75);
CREATE TABLE IF NOT EXISTS Motors_Definitions (Id INTEGER PRIMARY KEY, MotorID TEXT, VoltageCode TEXT, Efficiency REAL, Amps_FullLoad REAL, Amps_LockedRotor REAL, Amps_RunLoad REAL, Frequency REAL, HP REAL, kW REAL, Phase INTEGER, RPM INTEGER, Voltage INTEGER, MinimumRPM_Design INTEGER, MaximumRPM_Design INTEGER, Weight REAL, ICAP REAL, FrameSize TEXT);
INSERT INTO Motors_Definitions (Id, MotorID, VoltageCode, Efficiency, Amps_FullLoad, Amps_LockedRotor, Amps_RunLoad, Frequency, HP, kW, Phase, RPM, Voltage, MinimumRPM_Design, MaximumRPM_Design, Weight, ICAP, FrameSize) VALUES
  (1, 'M-10-1800', '3;4', 91.7, 13.0, 81.0, 12.0, 60, 10, 7.46, 3, 1800, 460, 300, 2000, 180, 0.5, '215T'),
  (2, 'M-10-1800', '5', 91.7, 10.4, 65.0, 9.6, 60, 10, 7.46, 3, 1800, 575, 300, 2000, 180, 0.5, '215T'),
  (3, 'M-10-1800', '3', 90.2, 13.2, 82.0, 12.1, 60, 10, 7.46, 3, 1800, 460, 300, 2000, 182, 0.5, '215T');
