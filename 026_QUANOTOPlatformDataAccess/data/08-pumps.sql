-- Pump selection, made up for this suite (no catalogue data): the chiller
--   LFA-015-C-A-3-DAA0E-0000:0E-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B
-- (F2 = E: building and recirculating pumps) with its default building loop, 36 gpm (2.4 gpm a ton)
-- at the 40 ft head the default conditions give. One close-coupled end-suction pump at 3500 rpm
-- with 5.0, 5.5 and 6.0 in impellers: head H0 - 0.003 Q^2 (H0 38, 46, 55 ft, as D^2), brake
-- horsepower Q H / (3960 x efficiency), efficiency 45, 62, 64 and 55 % at 20, 40, 60 and 80 gpm.
-- F3A is the pump size, F3B its series, F3C the motor size and F3D the motor type (TEFC).
INSERT INTO "ModelDefaultInput" ("MixedAirCFM", "ReturnAirCFM", "OutsideAirCFM", "ChillerGPM", "SupplyStaticPressureExternal", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (0, 0, 0, 36, 0, 'LF', '', '015', '', 'ChillerFeatureString');

INSERT INTO "Pump" ("Id", "PumpName", "Description", "RPMTest", "RPMMax", "Weight") VALUES
 (1, 'EP-1.5x6', 'End-suction pump, 1.5 in discharge, 6 in frame', '3500', '3600', '70');
INSERT INTO "PumpData" ("PumpId", "Model", "GPM", "Head", "Diameter", "HP_NOL", "BHP", "RPM") VALUES
 (1, 'EP-1.5x6', 0, 38.0, 5.0, 0.75, 0.30, 3500), (1, 'EP-1.5x6', 20, 36.8, 5.0, 0.75, 0.413, 3500),
 (1, 'EP-1.5x6', 40, 33.2, 5.0, 0.75, 0.541, 3500), (1, 'EP-1.5x6', 60, 27.2, 5.0, 0.75, 0.644, 3500),
 (1, 'EP-1.5x6', 80, 18.8, 5.0, 0.75, 0.691, 3500),
 (1, 'EP-1.5x6', 0, 46.0, 5.5, 1.0, 0.38, 3500), (1, 'EP-1.5x6', 20, 44.8, 5.5, 1.0, 0.503, 3500),
 (1, 'EP-1.5x6', 40, 41.2, 5.5, 1.0, 0.671, 3500), (1, 'EP-1.5x6', 60, 35.2, 5.5, 1.0, 0.833, 3500),
 (1, 'EP-1.5x6', 80, 26.8, 5.5, 1.0, 0.984, 3500),
 (1, 'EP-1.5x6', 0, 55.0, 6.0, 1.5, 0.46, 3500), (1, 'EP-1.5x6', 20, 53.8, 6.0, 1.5, 0.604, 3500),
 (1, 'EP-1.5x6', 40, 50.2, 6.0, 1.5, 0.818, 3500), (1, 'EP-1.5x6', 60, 44.2, 6.0, 1.5, 1.046, 3500),
 (1, 'EP-1.5x6', 80, 35.8, 6.0, 1.5, 1.315, 3500);

INSERT INTO "PumpMotorGroup" ("Id", "Description", "MotorNameList") VALUES
 (1, 'Pump motors, 3600 rpm TEFC', 'PM-1HP;PM-1.5HP;PM-2HP');
INSERT INTO "PumpQuantity" ("PumpId", "PumpType", "PumpScope", "PumpMotorGroupID", "FsType", "ConditionString") VALUES
 (1, 'SinglePump', 'BuildingPump', 1, 'ChillerFeatureString', 'Has_BuildingPump'),
 (1, 'SinglePump', 'RecirculatingPump', 1, 'ChillerFeatureString', 'Has_RecirculatingPump');
INSERT INTO "PumpSizeFeatureMatrix" ("PumpId", "PumpScope", "PumpSeriesFeatureCode", "PumpSeriesFeatureValue", "PumpSizeFeatureCode", "PumpSizeFeatureValue", "FsType") VALUES
 (1, 'BuildingPump', 'F3B', 'A', 'F3A', 'B', 'ChillerFeatureString'),
 (1, 'RecirculatingPump', 'F3B', 'A', 'F3A', 'B', 'ChillerFeatureString');

INSERT INTO "Motor" ("Name", "HP", "kW", "Voltage_VAC", "Phase", "Frequency", "RPM", "RPMNominal60Hz", "AmpsFullLoad", "AmpsRunLoad", "AmpsLockedRotor", "Efficiency", "TransformerEfficiency", "RPMDesignMinimum", "RPMDesignMaximum", "Weight", "ICAP", "FrameSize", "MotorTypeId", "FEIEfficiencyC0", "FEIEfficiencyC1", "FEIEfficiencyC2", "FEIEfficiencyC3", "FEIEfficiencyC4", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 ('PM-1HP', '1', '0.75', '460', '3', '60', '3450', '3600', '1.6', NULL, NULL, '0.77', 1, NULL, NULL, '22', NULL, '56C', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 ('PM-1.5HP', '1.5', '1.12', '460', '3', '60', '3450', '3600', '2.1', NULL, NULL, '0.84', 1, NULL, NULL, '26', NULL, '56C', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 ('PM-2HP', '2', '1.49', '460', '3', '60', '3450', '3600', '2.8', NULL, NULL, '0.855', 1, NULL, NULL, '30', NULL, '145TC', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', '');
INSERT INTO "PumpMotorFeatureMatrix" ("MotorName", "PumpScope", "MotorSizeFeatureCode", "MotorSizeFeatureValue", "MotorTypeFeatureCode", "MotorTypeFeatureValue", "FsType", "ConditionString") VALUES
 ('PM-1HP', 'BuildingPump', 'F3C', 'A', 'F3D', 'B', 'ChillerFeatureString', ''),
 ('PM-1.5HP', 'BuildingPump', 'F3C', 'B', 'F3D', 'B', 'ChillerFeatureString', ''),
 ('PM-2HP', 'BuildingPump', 'F3C', 'C', 'F3D', 'B', 'ChillerFeatureString', ''),
 ('PM-1HP', 'RecirculatingPump', 'F3C', 'A', 'F3D', 'B', 'ChillerFeatureString', ''),
 ('PM-1.5HP', 'RecirculatingPump', 'F3C', 'B', 'F3D', 'B', 'ChillerFeatureString', ''),
 ('PM-2HP', 'RecirculatingPump', 'F3C', 'C', 'F3D', 'B', 'ChillerFeatureString', '');
