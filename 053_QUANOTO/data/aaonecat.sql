-- The catalogue database (aaonecat.db) as SQL text. The units, controls and
-- performance part is below the catalogue tables and rows.
-- eCat data access: the catalogue lookups for one packaged rooftop unit (RooftopFS, RN)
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
-- eCat units, controls and performance: one rooftop's controls (VCCX, terminal block,
-- Stratus), its listing, unit defaults, heat wheel, warranty and motors; the WH heat pump's
-- terminal block.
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
INSERT INTO VccxSpas (Id, Gen, FSType, SPA, Title, Condition1, ExcludedSPAs, Desc_Brief, SPAListPrice, Parts, Channels) VALUES
  (403, 'RN', 'Rooftop2FS', 'SPA-102', 'Stratus only', 'F16B-N', '', 'Stratus supply air reset', 75, '', '');
INSERT INTO TerminalBlockConfigurations (TerminalBlockConfigurationsID, FSType, ConditionString, Heading, Terminal, Description, Price, Notes) VALUES
  (501, 'RooftopFS', 'GEN-RN', 'Power', 'TB1-1', 'Unit enable', 20, 'R to G'),
  (502, 'RooftopFS', 'GEN-RN AND F16B-0', 'Cooling', 'TB1-2', 'Cooling stage 1', 15, 'Y1'),
  (503, 'RooftopFS', 'GEN-RN AND F16B-K', 'Cooling', 'TB1-3', 'VCCX only', 99, 'none'),
  (504, 'WSHPFeatureString', 'GEN-WH', 'Power', 'TB1-1', 'Unit enable', 40, 'R to C'),
  (505, 'WSHPFeatureString', 'GEN-WH AND F6A-0', 'Thermostat', 'TB1-2', 'Heat pump thermostat', 25, 'Y1 O G');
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
-- Unit services: the packaged rooftop, the DX air handler and its condensing unit that
-- the performance database ships (Rooftop2FS RN-016, CondensingUnitFS CF-002): their feature
-- masters (one category per feature string position), defaults, supported sizes, price adders,
-- fan, motor and VFD prices and the split pairing (a DOAS split, type 2).
CREATE TABLE IF NOT EXISTS Version (Id INTEGER PRIMARY KEY, VersionNbr NUMERIC, UpdateDate TEXT, PriceVersionNbr TEXT, PriceVersionDate TEXT);
INSERT INTO Version (Id, VersionNbr, UpdateDate, PriceVersionNbr, PriceVersionDate) VALUES (1, 6.2550, '2025-01-01', '6.372.1', '2025-01-01');
CREATE TABLE IF NOT EXISTS RNFeatureMaster (AttribNum INTEGER, AttribOption TEXT, Description TEXT, CatID TEXT, Category TEXT, IsAvailable INTEGER, Condition1 TEXT, Condition2 TEXT, Condition3 TEXT, Condition4 TEXT, Condition5 TEXT, Condition6 TEXT, Condition7 TEXT, Condition8 TEXT, Condition9 TEXT, Internal INTEGER DEFAULT 0, Rep INTEGER DEFAULT 1, Eng INTEGER DEFAULT 1, [001] NUMERIC, [002] NUMERIC, [003] NUMERIC, [004] NUMERIC, [005] NUMERIC, [006] NUMERIC, [007] NUMERIC, [008] NUMERIC, [009] NUMERIC, [010] NUMERIC, [011] NUMERIC, [013] NUMERIC, [014] NUMERIC, [015] NUMERIC, [016] NUMERIC, [017] NUMERIC, [018] NUMERIC, [020] NUMERIC, [025] NUMERIC, [026] NUMERIC, [030] NUMERIC, [031] NUMERIC, [040] NUMERIC, [050] NUMERIC, [060] NUMERIC, [070] NUMERIC, [055] NUMERIC, [065] NUMERIC, [075] NUMERIC, [090] NUMERIC, [105] NUMERIC, [120] NUMERIC, [130] NUMERIC, [140] NUMERIC, Setup_Charge NUMERIC DEFAULT 0, IsSelectableForSplit INTEGER DEFAULT 1);
CREATE TABLE IF NOT EXISTS RQFeatureMaster (AttribNum INTEGER, AttribOption TEXT, Description TEXT, CatID TEXT, Category TEXT, IsAvailable INTEGER, Condition1 TEXT, Condition2 TEXT, Condition3 TEXT, Condition4 TEXT, Condition5 TEXT, Condition6 TEXT, Condition7 TEXT, Condition8 TEXT, Condition9 TEXT, Internal INTEGER DEFAULT 0, Rep INTEGER DEFAULT 1, Eng INTEGER DEFAULT 1, [001] NUMERIC, [002] NUMERIC, [003] NUMERIC, [004] NUMERIC, [005] NUMERIC, [006] NUMERIC, Setup_Charge NUMERIC DEFAULT 0, IsSelectableForSplit INTEGER DEFAULT 1);
CREATE TABLE IF NOT EXISTS DisplayMaster_UnifiedCU ([Index] INTEGER PRIMARY KEY, CatID TEXT, SelectionCode TEXT, Description TEXT, Category TEXT, IsAvailable INTEGER, Condition1 TEXT, [002] NUMERIC, [003] NUMERIC, Setup_Charge NUMERIC DEFAULT 0);
CREATE TABLE IF NOT EXISTS FeatureMasterFallbackOptions (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, CatId TEXT, Option TEXT, ConditionString TEXT, Fallback TEXT);
CREATE TABLE IF NOT EXISTS FeatureMasterWaterfallOptions (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, CatId TEXT, Option TEXT, ConditionString TEXT, Waterfall TEXT);
CREATE TABLE IF NOT EXISTS FeaturesRequirePerformance (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, RequireFanSelection TEXT, RequirePerformanceTab TEXT, RequireHeatStaging TEXT);
CREATE TABLE IF NOT EXISTS FeatureSelectorPrevention (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, FeatureCode TEXT, Notes TEXT);
CREATE TABLE IF NOT EXISTS FeaturesAffectingUnitLength (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, Features TEXT);
CREATE TABLE IF NOT EXISTS UnitFSDefault (Id INTEGER PRIMARY KEY, Gen TEXT, FSType TEXT, Title TEXT, FS TEXT, DetailedDesc TEXT, IsNewUnitDefault INTEGER DEFAULT 0, IsAvailableForSplits INTEGER DEFAULT 0);
CREATE TABLE IF NOT EXISTS SplitFSDefault (Id INTEGER PRIMARY KEY, Gen TEXT, FSType TEXT, SplitUnitTypeId INTEGER, IsNewUnitDefault INTEGER DEFAULT 0, FS TEXT);
CREATE TABLE IF NOT EXISTS SupportedUnits (Id INTEGER PRIMARY KEY, Gen TEXT, FSType TEXT, "Size" TEXT);
CREATE TABLE IF NOT EXISTS Pricing_FanMotorSize (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, FanType TEXT, FanMotorSizeCode TEXT, HorsePower NUMERIC);
CREATE TABLE IF NOT EXISTS Pricing_FanMotor (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, FanType TEXT, Condition TEXT, PriceType TEXT, PriceForSize_D NUMERIC, PriceForSize_E NUMERIC);
CREATE TABLE IF NOT EXISTS Pricing_VFD (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, Condition TEXT, MaxHorsePower NUMERIC, Price NUMERIC, AdditionalQtyPrice NUMERIC);
INSERT INTO RNFeatureMaster (AttribNum, AttribOption, Description, CatID, Category, IsAvailable, [016], Setup_Charge, IsSelectableForSplit) VALUES
  (10, 'RN', 'Generation RN', 'GEN', 'Generation', 1, 0, 0, 1),
  (20, 'A', 'Major Revision A', 'MJREV', 'Major Revision', 1, 0, 0, 1),
  (30, '016', 'Base unit', 'SIZE', 'Unit Size', 1, 42000, 0, 1),
  (40, 'C', 'Series C', 'SERIES', 'Series', 1, 0, 0, 1),
  (50, '0', 'Minor Revision 0', 'MNREV', 'Minor Revision', 1, 0, 0, 1),
  (60, '3', 'Voltage 3', 'VOLTAGE', 'Voltage', 1, 0, 0, 1),
  (70, '0', 'No compressor', 'A1', 'Compressor Type', 1, 0, 0, 1),
  (71, 'F', 'Two-step compressors, R-454B', 'A1', 'Compressor Type', 1, 1850, 0, 1),
  (72, 'E', 'Variable capacity compressors, R-410A', 'A1', 'Compressor Type', 1, 1850, 0, 1),
  (80, 'A', 'Packaged DX', 'A2', 'Unit Configuration', 1, 0, 0, 0),
  (81, 'P', 'DX air handler, split', 'A2', 'Unit Configuration', 1, 0, 0, 1),
  (90, 'A', 'A3 A', 'A3', 'A3', 1, 0, 0, 1),
  (100, '0', 'A4 0', 'A4', 'A4', 1, 0, 0, 1),
  (110, '5', 'A5 5', 'A5', 'A5', 1, 0, 0, 1),
  (120, '0', 'No heat', 'B1', 'Heating Type', 1, 0, 0, 1),
  (121, 'A', 'Electric heat', 'B1', 'Heating Type', 1, 1420, 250, 1),
  (130, '0', 'B2 0', 'B2', 'B2', 1, 0, 0, 1),
  (140, '0', 'B3 0', 'B3', 'B3', 1, 0, 0, 1),
  (150, '0', 'B4 0', 'B4', 'B4', 1, 0, 0, 1),
  (160, '0', 'B5 0', 'B5', 'B5', 1, 0, 0, 1),
  (170, '0', 'F1 0', 'F1', 'F1', 1, 0, 0, 1),
  (180, '1', 'F2 1', 'F2', 'F2', 1, 0, 0, 1),
  (190, '0', 'Supply Fan Quantity 0', 'F3A', 'Supply Fan Quantity', 1, 0, 0, 1),
  (191, 'A', 'Two supply fans', 'F3A', 'Supply Fan Quantity', 1, 0, 0, 1),
  (200, '0', 'Supply Fan VFDs 0', 'F3B', 'Supply Fan VFDs', 1, 0, 0, 1),
  (201, 'A', 'One VFD per fan', 'F3B', 'Supply Fan VFDs', 1, 0, 0, 1),
  (210, '0', 'F3C 0', 'F3C', 'F3C', 1, 0, 0, 1),
  (220, '0', 'F3D 0', 'F3D', 'F3D', 1, 0, 0, 1),
  (230, 'D', 'Supply Fan Motor D', 'F3E', 'Supply Fan Motor', 1, 0, 0, 1),
  (240, 'E', 'F4A E', 'F4A', 'F4A', 1, 0, 0, 1),
  (250, '0', 'F4B 0', 'F4B', 'F4B', 1, 0, 0, 1),
  (260, '0', 'F4C 0', 'F4C', 'F4C', 1, 0, 0, 1),
  (270, '0', 'F5A 0', 'F5A', 'F5A', 1, 0, 0, 1),
  (280, '0', 'F5B 0', 'F5B', 'F5B', 1, 0, 0, 1),
  (290, '0', 'F5C 0', 'F5C', 'F5C', 1, 0, 0, 1),
  (300, '0', 'F5D 0', 'F5D', 'F5D', 1, 0, 0, 1),
  (310, '0', 'F5E 0', 'F5E', 'F5E', 1, 0, 0, 1),
  (320, '0', 'F6A 0', 'F6A', 'F6A', 1, 0, 0, 1),
  (330, '0', 'F6B 0', 'F6B', 'F6B', 1, 0, 0, 1),
  (340, '0', 'F6C 0', 'F6C', 'F6C', 1, 0, 0, 1),
  (350, '0', 'F6D 0', 'F6D', 'F6D', 1, 0, 0, 1),
  (360, '0', 'F6E 0', 'F6E', 'F6E', 1, 0, 0, 1),
  (370, 'D', 'F7 D', 'F7', 'F7', 1, 0, 0, 1),
  (380, 'A', 'F8 A', 'F8', 'F8', 1, 0, 0, 1),
  (390, '0', 'F9A 0', 'F9A', 'F9A', 1, 0, 0, 1),
  (400, '0', 'F9B 0', 'F9B', 'F9B', 1, 0, 0, 1),
  (410, '0', 'F9C 0', 'F9C', 'F9C', 1, 0, 0, 1),
  (420, '0', 'F9D 0', 'F9D', 'F9D', 1, 0, 0, 1),
  (430, '0', 'F10A 0', 'F10A', 'F10A', 1, 0, 0, 1),
  (440, '0', 'F10B 0', 'F10B', 'F10B', 1, 0, 0, 1),
  (450, '0', 'F11A 0', 'F11A', 'F11A', 1, 0, 0, 1),
  (460, '0', 'F11B 0', 'F11B', 'F11B', 1, 0, 0, 1),
  (470, '0', 'F12 0', 'F12', 'F12', 1, 0, 0, 1),
  (480, '0', 'F13A 0', 'F13A', 'F13A', 1, 0, 0, 1),
  (490, '0', 'F13B 0', 'F13B', 'F13B', 1, 0, 0, 1),
  (500, '0', 'F13C 0', 'F13C', 'F13C', 1, 0, 0, 1),
  (510, '0', 'F14 0', 'F14', 'F14', 1, 0, 0, 1),
  (520, '0', 'F15 0', 'F15', 'F15', 1, 0, 0, 1),
  (530, 'D', 'F16A D', 'F16A', 'F16A', 1, 0, 0, 1),
  (540, 'A', 'Unit Controls A', 'F16B', 'Unit Controls', 1, 0, 0, 1),
  (541, 'K', 'VCCX controls', 'F16B', 'Unit Controls', 1, 0, 0, 1),
  (542, 'N', 'Stratus controls', 'F16B', 'Unit Controls', 1, 0, 0, 1),
  (550, '0', 'F16C 0', 'F16C', 'F16C', 1, 0, 0, 1),
  (560, 'B', 'F16D B', 'F16D', 'F16D', 1, 0, 0, 1),
  (570, '0', 'F17A 0', 'F17A', 'F17A', 1, 0, 0, 1),
  (580, '0', 'F17B 0', 'F17B', 'F17B', 1, 0, 0, 1),
  (590, '0', 'F18A 0', 'F18A', 'F18A', 1, 0, 0, 1),
  (600, '0', 'F18B 0', 'F18B', 'F18B', 1, 0, 0, 1),
  (610, '0', 'F18C 0', 'F18C', 'F18C', 1, 0, 0, 1),
  (620, 'A', 'F19 A', 'F19', 'F19', 1, 0, 0, 1),
  (630, '0', 'F20 0', 'F20', 'F20', 1, 0, 0, 1),
  (640, '0', 'F21 0', 'F21', 'F21', 1, 0, 0, 1),
  (650, '0', 'F22 0', 'F22', 'F22', 1, 0, 0, 1),
  (660, '0', 'F23 0', 'F23', 'F23', 1, 0, 0, 1),
  (670, '0', 'F24 0', 'F24', 'F24', 1, 0, 0, 1),
  (680, 'C', 'F25 C', 'F25', 'F25', 1, 0, 0, 1),
  (690, '0', 'F26 0', 'F26', 'F26', 1, 0, 0, 1),
  (700, '0', 'F27 0', 'F27', 'F27', 1, 0, 0, 1),
  (710, '0', 'F28 0', 'F28', 'F28', 1, 0, 0, 1),
  (720, '0', 'F29 0', 'F29', 'F29', 1, 0, 0, 1),
  (730, '0', 'F30 0', 'F30', 'F30', 1, 0, 0, 1),
  (740, '0', 'F31 0', 'F31', 'F31', 1, 0, 0, 1),
  (750, '0', 'F32 0', 'F32', 'F32', 1, 0, 0, 1),
  (760, '0', 'F33 0', 'F33', 'F33', 1, 0, 0, 1),
  (770, '0', 'F34 0', 'F34', 'F34', 1, 0, 0, 1),
  (780, '0', 'Warranty 0', 'F35', 'Warranty', 1, 0, 0, 1),
  (781, 'B', 'Extended warranty', 'F35', 'Warranty', 1, 0, 0, 1),
  (790, '0', 'Specials & Paint 0', 'F36', 'Specials & Paint', 1, 0, 0, 1),
  (791, 'B', 'Coil coating', 'F36', 'Specials & Paint', 1, 40, 0, 1),
  (792, 'C', 'Ductwork', 'F36', 'Specials & Paint', 1, 0, 0, 1),
  (800, 'B', 'F37 B', 'F37', 'F37', 1, 0, 0, 1);
-- The WH water-source heat pump's feature master (041's FeatureMasterRepository reads it through
-- the display/feature join for DisplayMaster_WSHP): one option a category of the 33-character
-- string WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000 (and voltage 2, efficiency level 2,
-- special pricing X), the price per unit size column; no groups ship.
CREATE TABLE IF NOT EXISTS CategoryGroup (GroupId INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE IF NOT EXISTS DisplayMaster_SubGroup (SubGroupId INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE IF NOT EXISTS DisplayMaster_OptionGroup (OptionGroupId INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE IF NOT EXISTS FeatureMaster_WSHP (AttribNum INTEGER, CatID TEXT, AttribOption TEXT, Combination TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS DisplayMaster_WSHP ([Index] INTEGER PRIMARY KEY, CatID TEXT, SelectionCode TEXT, Description TEXT, Category TEXT, IsAvailable INTEGER, GroupId INTEGER, SubGroupId INTEGER, OptionGroupId INTEGER, Condition1 TEXT, [024] NUMERIC, Setup_Charge NUMERIC DEFAULT 0);
INSERT INTO FeatureMaster_WSHP (AttribNum, CatID, AttribOption, Description) VALUES
  (10, 'GEN', 'WH', 'Generation WH'),
  (20, 'MJREV', 'A', 'Major Revision A'),
  (30, 'SIZE', '024', '2 ton'),
  (40, 'SERIES', 'C', 'Series C'),
  (50, 'MNREV', '0', 'Minor Revision 0'),
  (60, 'VOLTAGE', '1', '208-230V/1Ph/60Hz'),
  (61, 'VOLTAGE', '2', '460V/3Ph/60Hz'),
  (70, 'EFFLEVEL', '1', 'Efficiency level 1'),
  (71, 'EFFLEVEL', '2', 'Efficiency level 2'),
  (80, 'A1', '0', 'A1 0'),
  (90, 'A2', '0', 'A2 0'),
  (100, 'A3', '0', 'A3 0'),
  (110, 'B1', '0', 'B1 0'),
  (120, 'B2', '0', 'B2 0'),
  (130, 'F1', '0', 'F1 0'),
  (140, 'F2', '0', 'F2 0'),
  (150, 'F3A', '0', 'F3A 0'),
  (160, 'F3B', 'A', 'F3B A'),
  (170, 'F4', '0', 'F4 0'),
  (180, 'F5', '0', 'F5 0'),
  (190, 'F6A', '0', 'F6A 0'),
  (200, 'F6B', '0', 'F6B 0'),
  (210, 'F7', 'B', 'F7 B'),
  (220, 'F8', '0', 'F8 0'),
  (230, 'F9', '0', 'F9 0'),
  (240, 'F10', '0', 'F10 0'),
  (250, 'F11', '0', 'F11 0'),
  (260, 'F12', '0', 'F12 0'),
  (270, 'F13', '0', 'F13 0'),
  (280, 'F14', '0', 'F14 0'),
  (290, 'F15', '0', 'F15 0'),
  (300, 'F16', '0', 'F16 0'),
  (301, 'F16', 'X', 'Special pricing authorization');
INSERT INTO DisplayMaster_WSHP ([Index], CatID, SelectionCode, Description, Category, IsAvailable, [024]) VALUES
  (1, 'GEN', 'WH', 'Generation WH', 'Generation', 1, 0),
  (2, 'MJREV', 'A', 'Major Revision A', 'Major Revision', 1, 0),
  (3, 'SIZE', '024', '2 ton', 'Unit Size', 1, 3150),
  (4, 'SERIES', 'C', 'Series C', 'Series', 1, 0),
  (5, 'MNREV', '0', 'Minor Revision 0', 'Minor Revision', 1, 0),
  (6, 'VOLTAGE', '1', '208-230V/1Ph/60Hz', 'Voltage', 1, 120),
  (7, 'VOLTAGE', '2', '460V/3Ph/60Hz', 'Voltage', 1, 185),
  (8, 'EFFLEVEL', '1', 'Efficiency level 1', 'Efficiency Level', 1, 0),
  (9, 'A1', '0', 'A1 0', 'A1', 1, 0),
  (10, 'A2', '0', 'A2 0', 'A2', 1, 0),
  (11, 'A3', '0', 'A3 0', 'A3', 1, 0),
  (12, 'B1', '0', 'B1 0', 'B1', 1, 0),
  (13, 'B2', '0', 'B2 0', 'B2', 1, 0),
  (14, 'F1', '0', 'F1 0', 'F1', 1, 0),
  (15, 'F2', '0', 'F2 0', 'F2', 1, 0),
  (16, 'F3A', '0', 'F3A 0', 'F3A', 1, 0),
  (17, 'F3B', 'A', 'F3B A', 'F3B', 1, 0),
  (18, 'F4', '0', 'F4 0', 'F4', 1, 0),
  (19, 'F5', '0', 'F5 0', 'F5', 1, 0),
  (20, 'F6A', '0', 'F6A 0', 'F6A', 1, 0),
  (21, 'F6B', '0', 'F6B 0', 'F6B', 1, 0),
  (22, 'F7', 'B', 'F7 B', 'F7', 1, 0),
  (23, 'F8', '0', 'F8 0', 'F8', 1, 0),
  (24, 'F9', '0', 'F9 0', 'F9', 1, 0),
  (25, 'F10', '0', 'F10 0', 'F10', 1, 0),
  (26, 'F11', '0', 'F11 0', 'F11', 1, 0),
  (27, 'F12', '0', 'F12 0', 'F12', 1, 0),
  (28, 'F13', '0', 'F13 0', 'F13', 1, 0),
  (29, 'F14', '0', 'F14 0', 'F14', 1, 0),
  (30, 'F15', '0', 'F15 0', 'F15', 1, 0),
  (31, 'F16', '0', 'F16 0', 'Special Pricing', 1, 0),
  (32, 'F16', 'X', 'Special pricing authorization', 'Special Pricing', 1, 0),
  (33, 'EFFLEVEL', '2', 'Efficiency level 2', 'Efficiency Level', 1, 0);
-- Both rooftop layouts (RooftopFS, 80 characters; Rooftop2FS, 83) are RN units: the Rooftop2FS
-- unit's VCCX controls, terminal block, SPA and AHRI listing rows, as the RooftopFS unit's above
-- (its VCCX options are F16B A-D where the RooftopFS layout has K).
INSERT INTO QUANOTOControlsBoards (Id, FSType, Gen, QUANOTOControlsSeriesID, Name, Code, ConditionString, Number, Description, AnalogInputCount, AnalogOutputCount, BinaryInputCount, BinaryOutputCount, DigitalInputCOunt, RelayPriority, BacnetRelayStartingPoint, Price) VALUES
  (111, 'Rooftop2FS', 'RN', 1, 'VCCX Main', 'C', '', 'VCCX-750C', 'VCCX main controller', 2, 1, 1, 2, 0, 1, 'BI:47', 500),
  (112, 'Rooftop2FS', 'RN', 1, 'VCCX Expansion', 'E', '', 'VCCX-2400C', 'VCCX expansion module', 2, 0, 0, 2, 0, 2, 'BI:55', 200),
  (113, 'Rooftop2FS', 'RN', 1, 'VCCX Relay', 'R', '', 'VCCX-3600C', 'VCCX relay module', 0, 0, 0, 4, 0, 3, 'BI:60', 150);
INSERT INTO QUANOTOControlsConfigurations (Id, FSType, Gen, QUANOTOControlsSeriesID, Condition0, Condition1, Channels, Byte, Parts) VALUES
  (211, 'Rooftop2FS', 'RN', 1, 'F16B-ABCD', '', 'C\AI1;C\AI2;C\AO1;C\BO1;C\R1;E\AI1', '0x01', ''),
  (212, 'Rooftop2FS', 'RN', 1, 'F16B-ABCD', 'F4A-A', 'E\BO1', '0x02', '');
INSERT INTO VccxSpas (Id, Gen, FSType, SPA, Title, Condition1, ExcludedSPAs, Desc_Brief, SPAListPrice, Parts, Channels) VALUES
  (411, 'RN', 'Rooftop2FS', 'SPA-101', 'CO2 sensing', 'F16B-ABCD', '', 'Demand ventilation by space CO2', 100, 'CO2-1;', 'E\AI2');
INSERT INTO TerminalBlockConfigurations (TerminalBlockConfigurationsID, FSType, ConditionString, Heading, Terminal, Description, Price, Notes) VALUES
  (511, 'Rooftop2FS', 'GEN-RN', 'Power', 'TB1-1', 'Unit enable', 20, 'R to G'),
  (512, 'Rooftop2FS', 'GEN-RN AND F16B-0', 'Cooling', 'TB1-2', 'Cooling stage 1', 15, 'Y1'),
  (513, 'Rooftop2FS', 'GEN-RN AND F16B-ABCD', 'Cooling', 'TB1-3', 'VCCX only', 99, 'none');
INSERT INTO ListingData (Id, FSType, Gen, ConditionString, ListingModel, CoolingCap, CoolingEER, CoolingSEER, CoolingIEER, HeatingHSPF, HeatingHighTempCap, HeatingHighTempCOP, HeatingLowTempCap, HeatingLowTempCOP, StandardName_Listed, StandardName_OutsideScope, StandardName_NotListed, StandardName_50Hz) VALUES
  (11, 'Rooftop2FS', 'RN', 'VOLTAGE-4', 'RN-016-4', 190000, 11.0, 0, 12.8, 0, 0, 0, 0, 0, '', '', '', 'ISO 5151'),
  (12, 'Rooftop2FS', 'RN', 'SIZE-016 AND VOLTAGE-3', 'RN-016-3', 192000, 11.2, 0, 13.1, 0, 0, 0, 0, 0, '', 'AHRI Standard 340/360', '', '');
INSERT INTO DisplayMaster_UnifiedCU ([Index], CatID, SelectionCode, Description, Category, IsAvailable, [002], Setup_Charge) VALUES
  (1, 'GEN', 'CF', 'Generation CF', 'Generation', 1, 0, 0),
  (2, 'MJREV', 'A', 'Major Revision A', 'Major Revision', 1, 0, 0),
  (3, 'SIZE', '002', 'Base unit', 'Unit Size', 1, 18500, 0),
  (4, 'SERIES', 'A', 'Series A', 'Series', 1, 0, 0),
  (5, 'MNREV', 'A', 'Minor Revision A', 'Minor Revision', 1, 0, 0),
  (6, 'VOLTAGE', '3', 'Voltage 3', 'Voltage', 1, 0, 0),
  (7, 'A1', 'H', 'Heating Type H', 'Heating Type', 1, 0, 0),
  (8, 'A2', 'A', 'Unit Configuration A', 'Unit Configuration', 1, 0, 0),
  (9, 'A3', '0', 'A3 0', 'A3', 1, 0, 0),
  (10, 'A4', '0', 'A4 0', 'A4', 1, 0, 0),
  (11, 'A5', 'G', 'A5 G', 'A5', 1, 0, 0),
  (12, 'F1', 'A', 'F1 A', 'F1', 1, 0, 0),
  (13, 'F2A', 'A', 'F2A A', 'F2A', 1, 0, 0),
  (14, 'F2B', '0', 'F2B 0', 'F2B', 1, 0, 0),
  (15, 'F3A', '0', 'Supply Fan Quantity 0', 'Supply Fan Quantity', 1, 0, 0),
  (16, 'F3B', '0', 'Supply Fan VFDs 0', 'Supply Fan VFDs', 1, 0, 0),
  (17, 'F4', '0', 'F4 0', 'F4', 1, 0, 0),
  (18, 'F5', '0', 'F5 0', 'F5', 1, 0, 0),
  (19, 'F6A', '0', 'F6A 0', 'F6A', 1, 0, 0),
  (20, 'F6B', '0', 'F6B 0', 'F6B', 1, 0, 0),
  (21, 'F6C', '0', 'F6C 0', 'F6C', 1, 0, 0),
  (22, 'F7', '0', 'F7 0', 'F7', 1, 0, 0),
  (23, 'F8A', 'A', 'F8A A', 'F8A', 1, 0, 0),
  (24, 'F8B', '0', 'F8B 0', 'F8B', 1, 0, 0),
  (25, 'F8C', '0', 'F8C 0', 'F8C', 1, 0, 0),
  (26, 'F8D', '0', 'F8D 0', 'F8D', 1, 0, 0),
  (27, 'F9', '0', 'F9 0', 'F9', 1, 0, 0),
  (28, 'F10', '0', 'F10 0', 'F10', 1, 0, 0),
  (29, 'F11', 'E', 'F11 E', 'F11', 1, 0, 0),
  (30, 'F12', '0', 'F12 0', 'F12', 1, 0, 0),
  (31, 'F13', '0', 'F13 0', 'F13', 1, 0, 0),
  (32, 'F14', '0', 'F14 0', 'F14', 1, 0, 0),
  (33, 'F15', '0', 'F15 0', 'F15', 1, 0, 0),
  (34, 'F16', '0', 'F16 0', 'F16', 1, 0, 0),
  (35, 'F17', 'A', 'F17 A', 'F17', 1, 0, 0),
  (36, 'F18', '0', 'F18 0', 'F18', 1, 0, 0),
  (37, 'F19', '0', 'F19 0', 'F19', 1, 0, 0),
  (38, 'F20', '0', 'F20 0', 'F20', 1, 0, 0),
  (39, 'F21', '0', 'F21 0', 'F21', 1, 0, 0),
  (40, 'F22', 'B', 'F22 B', 'F22', 1, 0, 0);
-- The LF chiller (ChillerFeatureString LF-015, series C) of 049's older catalogue: its display
-- master, one category a feature string position with the options of aaonecat32.mdb's LF rows, the
-- pump options (F2 E, F3A-F3D) that the pump selection on 026's 08-pumps.sql writes, and the price per model column
-- (LF + size + series); and the pump matrix PumpEnabledViewModel reads its F3A components from.
CREATE TABLE IF NOT EXISTS DisplayMaster_UnifiedChiller ([Index] INTEGER PRIMARY KEY, CatID TEXT, SelectionCode TEXT, Description TEXT, Category TEXT, IsAvailable INTEGER, Condition1 TEXT, [LF015C] NUMERIC, Setup_Charge NUMERIC DEFAULT 0);
INSERT INTO DisplayMaster_UnifiedChiller ([Index], CatID, SelectionCode, Description, Category, IsAvailable, [LF015C], Setup_Charge) VALUES
  (1, 'GEN', 'LF', 'Generation LF', 'Generation', 1, 0, 0),
  (2, 'MJREV', 'A', 'MJREV A', 'Major Revision', 1, 0, 0),
  (3, 'SIZE', '015', '15 ton', 'Unit Size', 1, 61200, 0),
  (4, 'SERIES', 'C', 'SERIES C', 'Series', 1, 0, 0),
  (5, 'MNREV', 'A', 'MNREV A', 'Minor Revision', 1, 0, 0),
  (6, 'VOLTAGE', '3', '460V/3Ph/60Hz', 'Voltage', 1, 0, 0),
  (7, 'A1', 'B', 'A1 B', 'A1', 1, 2900, 0),
  (8, 'A1', 'D', 'A1 D', 'A1', 1, 4350, 0),
  (9, 'A2', 'A', 'A2 A', 'A2', 1, 0, 0),
  (10, 'A3', 'A', 'A3 A', 'A3', 1, 0, 0),
  (11, 'A4', '0', 'A4 0', 'A4', 1, 0, 0),
  (12, 'A5', 'E', 'A5 E', 'A5', 1, 0, 0),
  (13, 'B1', '0', 'B1 0', 'B1', 1, 0, 0),
  (14, 'B2', '0', 'B2 0', 'B2', 1, 0, 0),
  (15, 'B3', '0', 'B3 0', 'B3', 1, 0, 0),
  (16, 'B4', '0', 'B4 0', 'B4', 1, 0, 0),
  (17, 'F1', '0', 'F1 0', 'F1', 1, 0, 0),
  (18, 'F2', 'E', 'Building and recirculating pumps', 'F2', 1, 0, 0),
  (19, 'F2', 'J', 'F2 J', 'F2', 1, 1875, 0),
  (20, 'F3A', '0', 'F3A 0', 'F3A', 1, 0, 0),
  (21, 'F3A', 'B', 'Single pump', 'F3A', 1, 0, 0),
  (22, 'F3B', '0', 'F3B 0', 'F3B', 1, 0, 0),
  (23, 'F3B', 'A', 'F3B A', 'F3B', 1, 0, 0),
  (24, 'F3C', '0', 'F3C 0', 'F3C', 1, 0, 0),
  (25, 'F3C', 'A', 'F3C A', 'F3C', 1, 0, 0),
  (26, 'F3C', 'B', 'F3C B', 'F3C', 1, 0, 0),
  (27, 'F3C', 'C', 'F3C C', 'F3C', 1, 0, 0),
  (28, 'F3D', '0', 'F3D 0', 'F3D', 1, 0, 0),
  (29, 'F3D', 'B', 'F3D B', 'F3D', 1, 0, 0),
  (30, 'F4A', '0', 'F4A 0', 'F4A', 1, 0, 0),
  (31, 'F4B', '0', 'F4B 0', 'F4B', 1, 0, 0),
  (32, 'F4C', '0', 'F4C 0', 'F4C', 1, 0, 0),
  (33, 'F4D', '0', 'F4D 0', 'F4D', 1, 0, 0),
  (34, 'F5A', '0', 'F5A 0', 'F5A', 1, 0, 0),
  (35, 'F5B', '0', 'F5B 0', 'F5B', 1, 0, 0),
  (36, 'F5C', '0', 'F5C 0', 'F5C', 1, 0, 0),
  (37, 'F5D', '0', 'F5D 0', 'F5D', 1, 0, 0),
  (38, 'F6', '0', 'F6 0', 'F6', 1, 0, 0),
  (39, 'F7', 'B', 'F7 B', 'F7', 1, 0, 0),
  (40, 'F8A', '0', 'F8A 0', 'F8A', 1, 0, 0),
  (41, 'F8B', '0', 'F8B 0', 'F8B', 1, 0, 0),
  (42, 'F8C', '0', 'F8C 0', 'F8C', 1, 0, 0),
  (43, 'F9', '0', 'F9 0', 'F9', 1, 0, 0),
  (44, 'F10A', '0', 'F10A 0', 'F10A', 1, 0, 0),
  (45, 'F10B', 'A', 'F10B A', 'F10B', 1, 0, 0),
  (46, 'F10C', '0', 'F10C 0', 'F10C', 1, 0, 0),
  (47, 'F10D', '0', 'F10D 0', 'F10D', 1, 0, 0),
  (48, 'F11', '0', 'F11 0', 'F11', 1, 0, 0),
  (49, 'F12', '0', 'F12 0', 'F12', 1, 0, 0),
  (50, 'F13', '0', 'F13 0', 'F13', 1, 0, 0),
  (51, 'F14', '0', 'F14 0', 'F14', 1, 0, 0),
  (52, 'F15', '0', 'F15 0', 'F15', 1, 0, 0),
  (53, 'F16', '0', 'F16 0', 'F16', 1, 0, 0),
  (54, 'F17', 'C', 'F17 C', 'F17', 1, 0, 0),
  (55, 'F18', '0', 'F18 0', 'F18', 1, 0, 0),
  (56, 'F19', '0', 'F19 0', 'F19', 1, 0, 0),
  (57, 'F20', '0', 'F20 0', 'F20', 1, 0, 0),
  (58, 'F21', '0', 'F21 0', 'F21', 1, 0, 0),
  (59, 'F22', '0', 'F22 0', 'F22', 1, 0, 0),
  (60, 'F23', '0', 'F23 0', 'F23', 1, 0, 0),
  (61, 'F24', '0', 'F24 0', 'F24', 1, 0, 0),
  (62, 'F25', '0', 'F25 0', 'F25', 1, 0, 0),
  (63, 'F26', '0', 'F26 0', 'F26', 1, 0, 0),
  (64, 'F27', '0', 'F27 0', 'F27', 1, 0, 0),
  (65, 'F28', '0', 'F28 0', 'F28', 1, 0, 0),
  (66, 'F29', '0', 'F29 0', 'F29', 1, 0, 0),
  (67, 'F30', '0', 'F30 0', 'F30', 1, 0, 0),
  (68, 'F31', '0', 'F31 0', 'F31', 1, 0, 0),
  (69, 'F32A', '0', 'F32A 0', 'F32A', 1, 0, 0),
  (70, 'F32B', '0', 'F32B 0', 'F32B', 1, 0, 0),
  (71, 'F32C', '0', 'F32C 0', 'F32C', 1, 0, 0),
  (72, 'F32D', '0', 'F32D 0', 'F32D', 1, 0, 0),
  (73, 'F32E', '0', 'F32E 0', 'F32E', 1, 0, 0),
  (74, 'F33A', '0', 'F33A 0', 'F33A', 1, 0, 0),
  (75, 'F33B', '0', 'F33B 0', 'F33B', 1, 0, 0),
  (76, 'F34', '0', 'F34 0', 'F34', 1, 0, 0),
  (77, 'F35', 'B', 'F35 B', 'F35', 1, 0, 0);
CREATE TABLE IF NOT EXISTS UnitFeatureMatrix (Id INTEGER PRIMARY KEY, FsType TEXT, Gen TEXT, Category TEXT, FeatureCode TEXT, FeatureValue TEXT, Components TEXT, ConditionString TEXT);
INSERT INTO UnitFeatureMatrix (Id, FsType, Gen, Category, FeatureCode, FeatureValue, Components, ConditionString) VALUES
  (1, 'ChillerFeatureString', 'LF', 'Pump', 'F3A', 'B', 'PumpConfiguration=SinglePump, PumpQuantity=1, VFDQuantity=1, VFDType=Standard, MotorEfficiency=High', NULL);
INSERT INTO FeaturesRequirePerformance (Id, FsType, Gen, RequireFanSelection, RequirePerformanceTab, RequireHeatStaging) VALUES (1, 'Rooftop2FS', 'RN', 'F3A;F3B;F3E', 'A1;A2', 'A1');
INSERT INTO FeatureSelectorPrevention (Id, FsType, Gen, FeatureCode, Notes) VALUES (1, 'Rooftop2FS', 'RN', 'F35', 'Chosen in the warranty dialog');
INSERT INTO FeaturesAffectingUnitLength (Id, FsType, Gen, Features) VALUES (1, 'Rooftop2FS', 'RN', 'A2;B1');
INSERT INTO FsCategoryMapType (Id, Description) VALUES (4, 'Shipping/Air Curtain Weight');
INSERT INTO FsCategoryMap (Id, Gen, FSType, CategoryCode, MapTypeId) VALUES (11, 'RN', 'Rooftop2FS', 'F36', 2), (12, 'RN', 'Rooftop2FS', 'F35', 3), (13, 'RN', 'Rooftop2FS', 'F36', 4);
INSERT INTO PricingModifier (Id, PriceModifierTypeId, Multiplier, ConditionString) VALUES (11, 2, 0, NULL), (12, 5, 250, 'A2-A'), (13, 3, 12.5, NULL);
INSERT INTO FsCatOptPriceMod (Id, FsCategoryMapId, FeatureOption, PricingModifierId, ConditionString) VALUES (11, 11, 'B', 11, NULL), (12, 11, 'B', 12, NULL), (13, 11, 'C', 13, NULL);
INSERT INTO UnitFSDefault (Id, Gen, FSType, Title, FS, DetailedDesc, IsNewUnitDefault, IsAvailableForSplits) VALUES
  (1, 'RN', 'RNE', 'Default', 'RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B', 'Packaged rooftop, electric heat', 1, 0),
  (2, 'RN', 'RNE', 'Air handler', 'RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B', 'DX air handler for a split system', 0, 1);
INSERT INTO SplitFSDefault (Id, Gen, FSType, SplitUnitTypeId, IsNewUnitDefault, FS) VALUES
  (1, 'RN', 'Rooftop2FS', 2, 1, 'RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B'), (2, 'CF', 'CondensingUnitFS', 2, 1, 'CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B');
INSERT INTO SplitUnitOptionStatus (Id, Gen, FSType, "Size", UnitTypeId) VALUES (4, 'RN', 'Rooftop2FS', '016', 1);
INSERT INTO SplitUnitPairing (Id, AirHandlerId, CondenserId) VALUES (3, 4, 2);
INSERT INTO SplitUnitPairingType (Id, SplitUnitPairingId, SplitUnitTypeId, IsInternal) VALUES (4, 3, 2, 0);
INSERT INTO SupportedUnits (Id, Gen, FSType, "Size") VALUES (1, 'RN', 'Rooftop2FS', '015;016'), (2, 'CF', 'CondensingUnitFS', 'ALL');
INSERT INTO Pricing_Fan (Id, FsType, Gen, FanType, Condition, Price) VALUES (11, 'Rooftop2FS', 'RN', 'Supply', 'F3A-A', 1240), (12, 'Rooftop2FS', 'RN', 'Supply', 'F3A-0', 980);
INSERT INTO Pricing_FanMotorSize (Id, FsType, Gen, FanType, FanMotorSizeCode, HorsePower) VALUES (1, 'Rooftop2FS', 'RN', 'Supply', 'D', 7.5), (2, 'Rooftop2FS', 'RN', 'Supply', 'E', 10);
INSERT INTO Pricing_FanMotor (Id, FsType, Gen, FanType, Condition, PriceType, PriceForSize_D, PriceForSize_E) VALUES
  (1, 'Rooftop2FS', 'RN', 'Supply', 'VOLTAGE-3', 'BASE', 620, 780), (2, 'Rooftop2FS', 'RN', 'Supply', 'VOLTAGE-4', 'BASE', 660, 820),
  (3, 'Rooftop2FS', 'RN', 'Supply', 'F3B-A', 'VFD ready', 85, 95);
INSERT INTO Pricing_VFD (Id, FsType, Gen, Condition, MaxHorsePower, Price, AdditionalQtyPrice) VALUES
  (1, 'Rooftop2FS', 'RN', 'F3B-A', 5, 650, 100), (2, 'Rooftop2FS', 'RN', 'F3B-A', 10, 900, 150), (3, 'Rooftop2FS', 'RN', 'F3B-B', 15, 1200, 200);
-- The rooftop's extended warranty (F35 B) adds 5 % to the warranted unit price.
INSERT INTO PricingModifier (Id, PriceModifierTypeId, Multiplier, ConditionString) VALUES (14, 1, 0.05, NULL);
INSERT INTO FsCatOptPriceMod (Id, FsCategoryMapId, FeatureOption, PricingModifierId, ConditionString) VALUES (14, 12, 'B', 14, NULL);
-- Spec document text of the rooftop (RN): one row a paragraph in document order; Format is the
-- paragraph layout (1 title, 2 heading, 5/6 list levels), C1-C4 the conditions a unit must meet.
CREATE TABLE IF NOT EXISTS RNSpec (ID INTEGER PRIMARY KEY, Logic INTEGER NOT NULL DEFAULT 1, Format INTEGER NOT NULL, C1 TEXT, C2 TEXT, C3 TEXT, C4 TEXT, URFS_C1 TEXT, URFS_C2 TEXT, URFS_C3 TEXT, URFS_C4 TEXT, Text TEXT);
INSERT INTO RNSpec (ID, Logic, Format, C1, Text) VALUES
  (1, 1, 1, NULL, 'SECTION 23 74 13 - PACKAGED OUTDOOR CENTRAL-STATION AIR-HANDLING UNITS'),
  (2, 1, 2, NULL, 'PART 1 - GENERAL'),
  (3, 1, 5, NULL, 'Summary'),
  (4, 1, 6, NULL, 'Section includes packaged rooftop units with cooling and heating.'),
  (5, 1, 5, NULL, 'Electrical'),
  (6, 1, 6, 'VOLTAGE-3', 'Units shall be wired for voltage 3.'),
  (7, 1, 6, 'VOLTAGE-4', 'Units shall be wired for voltage 4.');
-- Line-item adders (order import): the catalogue's per-unit and per-job price adders,
-- matched to a unit by FsType and Gen; none ship.
CREATE TABLE IF NOT EXISTS UnitLineItemAdder (Id INTEGER PRIMARY KEY, AdderTypeId INTEGER, FsType TEXT, Gen TEXT, ConditionString TEXT, PartNbr TEXT, MfgPartNbr TEXT, Description TEXT, IsPerUnit INTEGER, IsUnique INTEGER, ListPrice NUMERIC);
-- Countries and states (order info): the picklists of the order's addresses.
CREATE TABLE IF NOT EXISTS Country (Id INTEGER PRIMARY KEY, ShortName TEXT, LongName TEXT);
INSERT INTO Country (Id, ShortName, LongName) VALUES (1, 'US', 'United States'), (2, 'CA', 'Canada');
CREATE TABLE IF NOT EXISTS State (Id INTEGER PRIMARY KEY, ShortName TEXT, Name TEXT, CountryId INTEGER);
INSERT INTO State (Id, ShortName, Name, CountryId) VALUES (1, 'OK', 'Oklahoma', 1), (2, 'TX', 'Texas', 1), (3, 'ON', 'Ontario', 2);
-- The schedule generator's columns: a unit's value is read from its performance values
-- (ReportDictionaryKey) or from the unit itself; a column may have one row per condition.
CREATE TABLE IF NOT EXISTS ScheduleGen ("Index" INTEGER PRIMARY KEY, FieldFullName TEXT NOT NULL, FieldShortName TEXT, ReportDictionaryKey TEXT, ConditionString TEXT);
INSERT INTO ScheduleGen ("Index", FieldFullName, FieldShortName, ReportDictionaryKey, ConditionString) VALUES
  (1, 'Unit Tag', 'Tag', NULL, NULL),
  (2, 'Unit Quantity', 'Qty', NULL, NULL),
  (3, 'Model String', 'Model', NULL, NULL),
  (4, 'Nominal Size', 'Size', NULL, NULL),
  (5, 'Site Altitude', 'Altitude', 'ReportDictionaryJobInformation.Altitude', NULL),
  (6, 'Refrigerant', 'Refrig', 'ReportDictionaryJobInformation.RefrigerantName', 'VOLTAGE-3'),
  (7, 'Refrigerant', 'Refrig', NULL, 'VOLTAGE-4');
