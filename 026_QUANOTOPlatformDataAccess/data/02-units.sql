-- Rows for two units of different families, made up for this suite (no catalogue data):
--   packaged rooftop unit, R-454B, air-cooled, electric heat, one supply fan:
--     RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B
--   split system: DX air handler (A2 = P) with its air-cooled condensing unit:
--     RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B
--     CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B
-- Match columns: FsType is the feature string type's name; a blank Gen, BoxSize, Size or Voltage
-- matches every unit, a filled one lists the values it matches; ConditionString is a feature
-- string condition ("A2-A", "Has_ElectricHeat").

INSERT INTO "Version" ("Id", "MajorVersion", "MinorVersion", "UpdateDateTime") VALUES (1, 1, 0, '2025-01-01 00:00:00');

-- Constants (ConstantName codes)
INSERT INTO "Constant" ("Id", "Code", "Value", "Description") VALUES
 (1, 63, 480, 'MaxRefCharge: largest refrigerant charge per circuit, oz');

-- Fans: a plenum supply fan (rooftop and air handler) and a condenser propeller fan.
INSERT INTO "Fan" ("Id", "FanName", "Description", "Notes", "RPMTest", "Diameter", "Width", "Pitch", "RPMMax", "SPBaseMax", "FanStyle", "BladeQuantity", "WR2", "Weight", "InletArea", "OutletArea", "IsFanMotorCombinationCurve", "PairedMotorName", "AvailableFanBands") VALUES
 (1, 'PF-18', '18 in plenum fan', '', 1800, 18.25, 7.5, NULL, 3000, 4.0, 0, 9, '1.6', '65', '1.8', '3.1', 0, '', ''),
 (2, 'PROP-24', '24 in propeller fan', '', 1100, 24, 6, '28', 1140, 0.5, 0, 4, '0.9', '22', '3.1', '3.1', 0, '', '');

INSERT INTO "FanData" ("Id", "FanId", "CFM", "StaticPressure", "BHP", "RPM", "SpeedSetting") VALUES
 (1, 1, 2000, 3.2, 1.9, '1800', NULL),
 (2, 1, 4000, 2.9, 3.1, '1800', NULL),
 (3, 1, 6000, 2.2, 4.0, '1800', NULL),
 (4, 1, 8000, 1.0, 4.4, '1800', NULL),
 (5, 2, 3000, 0.4, 0.45, '1100', NULL),
 (6, 2, 4500, 0.2, 0.50, '1100', NULL),
 (7, 2, 6000, 0.0, 0.52, '1100', NULL);

INSERT INTO "FanSound" ("Id", "FanName", "DirectionCode", "CFM", "StaticPressure", "RPM", "Diameter", "BladeQuantity", "LW1", "LW2", "LW3", "LW4", "LW5", "LW6", "LW7", "LW8") VALUES
 (1, 'PF-18', 'O', 6000, 2.2, 1800, 18.25, 9, 88, 86, 85, 83, 80, 77, 73, 68),
 (2, 'PF-18', 'I', 4000, 2.9, 1800, 18.25, 9, 84, 83, 82, 80, 77, 74, 70, 65),
 (3, 'PF-18', 'I', 6000, 2.2, 1800, 18.25, 9, 86, 85, 84, 82, 79, 76, 72, 67),
 (4, 'PROP-24', 'O', 4500, 0.2, 1100, 24, 4, 82, 80, 78, 75, 72, 69, 65, 60);

INSERT INTO "FanMotorGroup" ("Id", "Description", "MotorNameList") VALUES
 (1, 'Supply fan motors, 460 V', 'SFM-3HP;SFM-5HP');

INSERT INTO "FanQuantity" ("Id", "FanId", "FanMotorGroupId", "Quantity", "FanType", "DriveType", "HasInletScreen", "IsAvailable", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 1, 1, 1, 1, 0, 0, 1, 'RN', 'C', '', '', '', 'Rooftop2FS');

INSERT INTO "FanSizeFeatureMatrix" ("Id", "FanId", "FanType", "FeatureCode", "FeatureValue", "IsFullWidthFan", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 1, 'F3C', '0', 1, 'RN', 'C', '', '', 'Rooftop2FS');

INSERT INTO "FanMotorFeatureMatrix" ("Id", "MotorName", "FanType", "MotorSizeFeatureCode", "MotorSizeFeatureValue", "MotorTypeFeatureCode", "MotorTypeFeatureValue", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'SFM-3HP', 1, 'F3E', 'C', 'F3D', '0', 'RN', '', '', '', 'Rooftop2FS'),
 (2, 'SFM-5HP', 1, 'F3E', 'D', 'F3D', '0', 'RN', '', '', '', 'Rooftop2FS');

INSERT INTO "FanEnergyIndex" ("Id", "CalculationStandard", "MotorEfficiency", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 1, 'RN', '', '', '', 'Rooftop2FS');

-- Motors (fan, condenser fan and compressor motors), 460 V three-phase (voltage code 3).
INSERT INTO "MotorType" ("Id", "Description") VALUES (1, 'ODP'), (2, 'TEFC'), (3, 'Hermetic');
INSERT INTO "Motor" ("Id", "Name", "HP", "kW", "Voltage_VAC", "Phase", "Frequency", "RPM", "RPMNominal60Hz", "AmpsFullLoad", "AmpsRunLoad", "AmpsLockedRotor", "Efficiency", "TransformerEfficiency", "RPMDesignMinimum", "RPMDesignMaximum", "Weight", "ICAP", "FrameSize", "MotorTypeId", "FEIEfficiencyC0", "FEIEfficiencyC1", "FEIEfficiencyC2", "FEIEfficiencyC3", "FEIEfficiencyC4", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'SFM-3HP', '3', '2.24', '460', '3', '60', '1755', '1800', '4.2', NULL, NULL, '89.5', 1, '600', '1800', '45', NULL, '182T', 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (2, 'SFM-5HP', '5', '3.73', '460', '3', '60', '1750', '1800', '7.6', NULL, NULL, '89.5', 1, '600', '1800', '60', NULL, '184T', 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (3, 'CFM-1HP', '1', '0.75', '460', '3', '60', '1075', '1100', '1.8', NULL, NULL, '82.5', 1, NULL, NULL, '18', NULL, '48', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (4, 'CMP-ZX15', NULL, '11.2', '460', '3', '60', '3500', '3600', NULL, '19.2', '123', NULL, 1, NULL, NULL, NULL, NULL, NULL, 3, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', '');

-- Coils: evaporator (rooftop and air handler), rooftop condenser, condensing-unit condenser.
INSERT INTO "HeatExchangerFinTubeCoil" ("Id", "Model", "HeatExchangerApplicationType", "LongviewPartNumber", "FinHeight", "FinLength", "FinThickness", "FinsPerInch", "FinTreatment", "FinMaterial", "TubeOD", "Rifled", "WallThk", "Circuit", "Circuit1", "Circuit2", "Circuit3", "Circuit4", "RowsDeep", "Split", "Feed1", "Feed2", "Feed3", "Feed4", "Connection", "Header") VALUES
 (1, 'EVAP-016', 'DX', 'EV16', 40, 80, '0.0045', '12', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '1', NULL, NULL, NULL, '4', 'Face', '20', NULL, NULL, NULL, NULL, NULL),
 (2, 'COND-016', 'Condenser', 'CD16', 44, 96, '0.0045', '14', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '1', NULL, NULL, NULL, '3', 'None', '16', NULL, NULL, NULL, NULL, NULL),
 (3, 'COND-CF002', 'Condenser', 'CD02', 48, 100, '0.0045', '14', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '1', NULL, NULL, NULL, '3', 'None', '18', NULL, NULL, NULL, NULL, NULL);

-- Compressor: a ten-term scroll (capacity C0-C9 in Btu/h, power P0-P9 in W, AHRI 540 form).
INSERT INTO "CompressorType" ("Id", "CompressorType", "Description") VALUES (1, 'TenTermCompressor', 'Ten-term compressor');
INSERT INTO "Compressor" ("Id", "CompressorTypeId", "Model", "Vendor", "Product", "EnvelopeGroupName", "ModulationValue", "IsContinuousModulation", "Refrigerant", "OilType", "SuperHeatRated", "SubCoolRated", "Motor", "Weight", "Displacement", "C0", "C1", "C2", "C3", "C4", "C5", "C6", "C7", "C8", "C9", "P0", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "MassFlowCorrection", "PowerCorrection") VALUES
 (1, 1, 'ZX15', 'Sample', 'Scroll', 'ENV-R454B', NULL, 0, 'R454B', 'POE', 20, 15, 'CMP-ZX15', '95', '9.2',
  60000, 1900, -420, 25, -9.5, 2.1, -0.15, 0.012, -0.021, 0.0045,
  1500, -12, 95, -0.1, 0.12, -0.55, 0.0002, -0.0009, 0.0021, -0.00012, 1, 1);
INSERT INTO "ValidationCompressorEnvelope" ("Id", "EnvelopeGroupName", "Description", "Dataset", "MinSpeed", "MaxSpeed") VALUES
 (1, 'ENV-R454B', 'R-454B scroll envelope (suction, discharge dew point F)', '[{"X":-10,"Y":80},{"X":55,"Y":80},{"X":55,"Y":150},{"X":20,"Y":150},{"X":-10,"Y":120}]', 0, 0);

-- DX systems: the rooftop unit in one table, the split pair in the air-handler and condensing-unit tables.
INSERT INTO "ModelDX" ("Id", "Description", "CompressorModel", "SystemNumber", "IndoorHeatExchangerModel", "IndoorHeatExchanger1Circuit", "IndoorHeatExchanger1Code", "IndoorHeatExchanger2Circuit", "IndoorHeatExchanger2Code", "OutdoorHeatExchangerModel", "OutdoorHeatExchangerQuantity", "OutdoorHeatExchangerCircuit", "OutdoorHeatExchangerCode", "OutdoorDesuperheaterModel", "OutdoorFanBankCode", "OutdoorFanBankModel", "InjectionBrazedPlateModel", "ChillerFlowRateMinimumPartLoad", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'RN-016 system 1', 'ZX15', 1, 'EVAP-016', 'A', 'E1', '', '', 'COND-016', 1, 'A', 'C1', '', 'CB1', 'CBF-016', '', 0, 'RN', 'C', '016', '', 'A2-A', 'Rooftop2FS');
INSERT INTO "ModelDXAirHandler" ("Id", "Description", "SystemNumber", "IndoorHeatExchangerModel", "IndoorHeatExchanger1Circuit", "IndoorHeatExchanger1Code", "IndoorHeatExchanger2Circuit", "IndoorHeatExchanger2Code", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'RN-016 DX air handler system 1', 1, 'EVAP-016', 'A', 'E1', '', '', 'RN', 'C', '016', 'A2-P', 'Rooftop2FS');
INSERT INTO "ModelDXCondensingUnit" ("Id", "Description", "CompressorModel", "SystemNumber", "OutdoorHeatExchangerModel", "OutdoorHeatExchangerQuantity", "OutdoorHeatExchangerCircuit", "OutdoorHeatExchangerCode", "OutdoorDesuperheaterModel", "OutdoorFanBankCode", "OutdoorFanBankModel", "IsCompressorized", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'CF-002 system 1', 'ZX15', 1, 'COND-CF002', 1, 'A', 'C1', '', 'CB1', 'CBF-CF002', 1, 'CF', '', '002', '', '', 'CondensingUnitFS');

INSERT INTO "CondenserBankFan" ("Id", "Model", "Description", "OutdoorFanId", "CalculateFanPerformance", "OutdoorFanMotorModel", "OutdoorFanQty", "OutdoorFanRPM", "OutdoorFanBankCFM", "OutdoorFanBankWatts", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'CBF-016', 'Two 24 in condenser fans', 2, 1, 'CFM-1HP', '2', '1100', 9000, 1100, 'RN', '', '', '', '', 'Rooftop2FS'),
 (2, 'CBF-CF002', 'Two 24 in condenser fans', 2, 1, 'CFM-1HP', '2', '1100', 9000, 1100, 'CF', '', '', '', '', 'CondensingUnitFS');
INSERT INTO "CondenserBankPressureDropType" ("Id", "Code", "B0", "B1", "B2", "B3", "CustomEquation", "Description") VALUES
 (1, 'COIL', 0, 0, 2.5e-9, 0, '', 'Condenser coil, dP = B2 * CFM^2');
INSERT INTO "CondenserBankPressureDrop" ("Id", "CondenserBankPressureDropTypeId", "Area", "Description", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, '29.3', 'Rooftop condenser coil', 'RN', '', '', '', 'Rooftop2FS'),
 (2, 1, '33.3', 'Condensing unit coil', 'CF', '', '', '', 'CondensingUnitFS');

-- Refrigerant charge per circuit (oz) and the A2L safety table (R-454B).
INSERT INTO "RefrigerationChargeCircuits" ("Id", "Description", "ChargeC1_oz", "AdjustmentFactor", "OilType", "OilChargeC1_oz", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'RN-016 packaged', '184', 1, 'POE', '42', 'RN', 'C', '016', '', 'A2-A', 'Rooftop2FS'),
 (2, 'RN-016 air handler coil', '30', 1, 'POE', NULL, 'RN', 'C', '016', '', 'A2-P', 'Rooftop2FS'),
 (3, 'CF-002 with 25 ft line set', '210', 1.1, 'POE', '42', 'CF', '', '002', '', '', 'CondensingUnitFS');
INSERT INTO "A2LSafetyRequirements" ("Id", "Title", "SafetyFactor", "DefaultStartCharge_oz", "Increment_oz", "CeilingHeights_ft", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'R-454B rooftop', 1, 100, 20, '7.2;8;9;10;12;14', 'RN', '', '', 'Has_R454B', 'Rooftop2FS'),
 (2, 'R-454B condensing unit', 1, 100, 20, '7.2;8;9;10;12;14', 'CF', '', '', 'Has_R454B', 'CondensingUnitFS');

-- Electric heat (main heat, B1 = A) for the rooftop unit.
INSERT INTO "HeaterSelectionMaster" ("Id", "FeatureCode1", "FeatureValue1", "IsAuxiliaryHeaterOnly", "IsAvailable", "Model", "HeaterApplicationTypeId", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'B1', 'A', 0, 1, 'EH-20', 1, 'RN', 'C', '', '3', 'Has_ElectricHeat', 'Rooftop2FS');
INSERT INTO "Heater" ("Id", "Model", "Type", "Input", "Output", "NumberOfStages", "StageCapacities", "OpeningArea", "MinVelocity", "MaxVelocity", "MinTempRise", "MaxTempRise", "MotorName", "MotorQuantity") VALUES
 (1, 'EH-20', 0, 68.2, 68.2, 2, '[34.1,68.2]', 4.0, 300, 1100, 5, 60, 'EH-20-460', 1);

-- Filters: 2 in pleated coil filters (six 20 x 25 in).
INSERT INTO "SoundAttenuationComponent" ("Id", "Description", "ComponentType", "B0_inwg", "B1_inwg", "B2_inwg", "B3_inwg", "MaxFaceVelocity_fpm", "AttenuationLW1", "AttenuationLW2", "AttenuationLW3", "AttenuationLW4", "AttenuationLW5", "AttenuationLW6", "AttenuationLW7", "AttenuationLW8") VALUES
 (1, '2 in pleated filter, MERV 8', 'Filter', 0.05, 0.00015, 3.5e-7, 0, 500, 0, 0, 1, 1, 1, 2, 2, 2);
INSERT INTO "Filter" ("Id", "SoundAttenuationComponentId", "Notes", "IsOutsideAirFilter", "IsOutsideAirHeatWheelFilter", "IsExhaustAirHeatWheelFilter", "IsCoilPreFilter", "IsCoilFilter", "IsFinalPreFilter", "IsFinalFilter", "Efficiency", "Rating", "Type", "Thickness", "Filter1Quantity", "Filter1Height", "Filter1Length", "Filter2Quantity", "Filter2Height", "Filter2Length", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, NULL, 0, 0, 0, 0, 1, 0, 0, '30', 0, 1, 2, 6, 20, 25, 0, 0, 0, 'RN', 'C', '', '', 'Rooftop2FS');

-- Validations (ValidationStage 0 Pre / 2 Selection; ValidationComponent; ValidationCode).
INSERT INTO "Validation" ("Id", "ValidationStage", "ComponentType", "Code", "Value", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 0, 2, 1, 550, 'RN', 'C', '', '', 'Rooftop2FS'),
 (2, 0, 4, 2, 115, 'RN', '', '', '', 'Rooftop2FS'),
 (3, 2, 10, 37, 60, 'RN', '', '', '', 'Rooftop2FS'),
 (4, 0, 4, 2, 115, 'CF', '', '', '', 'CondensingUnitFS');
