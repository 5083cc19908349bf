-- Rows for two units of different families, made up for this suite (no catalogue data):
--   packaged rooftop unit, R-454B, air-cooled, electric heat, one supply fan:
--     RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B
--     and its air-source heat pump (A2 = J), on the same system, charge, defaults, power points, dimensions and weights
--   split system: DX air handler (A2 = P) with its air-cooled condensing unit:
--     RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B
--     CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B
-- Match columns: FsType is the feature string type's name; a blank Gen, BoxSize, Size or Voltage
-- matches every unit, a filled one lists the values it matches; ConditionString is a feature
-- string condition ("A2-A", "Has_ElectricHeat").

INSERT INTO "Version" ("Id", "MajorVersion", "MinorVersion", "UpdateDateTime") VALUES (1, 1, 0, '2025-01-01 00:00:00');

-- Constants (ConstantName codes, by position in the enum); rating points are the AHRI/ISO standard ones.
INSERT INTO "Constant" ("Id", "Code", "Value", "Description") VALUES
 (1, 0, 2, 'ChillerLWTMinBuffer: margin of the chiller leaving water above its freezing point, F'),
 (2, 1, 2, 'ChillerSSTMinBuffer: margin of the chiller saturated suction above freezing, F'),
 (3, 2, 5, 'WaterHXHeatingEWTMinBuffer: condenser loop entering water above its freezing point in heating, F'),
 (4, 3, 10, 'ChilledWaterEWTMinBuffer: chilled water entering above its freezing point, F'),
 (5, 4, 60, 'ChilledWaterEWTMax: chilled water entering temperature maximum, F'),
 (6, 5, 45, 'ChilledWaterEWT: chilled water entering temperature (AHRI 410 rating), F'),
 (7, 6, 10, 'WatersideEconomizerEWTMinBuffer: economizer water entering above its freezing point, F'),
 (8, 7, 75, 'WatersideEconomizerEWTMax: economizer water entering temperature maximum, F'),
 (9, 8, 55, 'WatersideEconomizerEWT: economizer water entering temperature, F'),
 (10, 9, 40, 'HotWaterEWTMinBuffer: hot water entering above its freezing point, F'),
 (11, 10, 5, 'HotWaterLWTMinBuffer: hot water leaving above the entering air, F'),
 (12, 11, 250, 'HotWaterEWTMax: hot water entering temperature maximum, F'),
 (13, 12, 2, 'SteamHeatPSIMin: steam coil pressure minimum, psig'),
 (14, 13, 15, 'SteamHeatPSIMax: steam coil pressure maximum (low-pressure steam), psig'),
 (15, 14, 10, 'GlycolPercentMin: glycol percent minimum of a glycol loop, %'),
 (16, 15, 60, 'GlycolPercentMax: glycol percent maximum, %'),
 (17, 16, 50, 'ReturnAirBypassPercentMax: return air bypass maximum, %'),
 (18, 17, 180, 'HotWaterEWT: hot water entering temperature (AHRI 410 heating), F'),
 (19, 18, 180, 'HotWaterPreHeatEWT: hot water preheat entering temperature, F'),
 (20, 19, 95, 'HeatDesiredLAT: desired heating leaving air temperature, F'),
 (21, 20, 55, 'PreHeatDesiredLAT: desired preheat leaving air temperature, F'),
 (22, 21, 70, 'ReheatDesiredLAT: desired reheat leaving air temperature, F'),
 (23, 22, 2, 'SplitSystemSuctionLineLoss: split-system suction line loss, F'),
 (24, 23, 80, 'MixedAirCoolingDB: mixed air, cooling (AHRI 340/360 indoor 80 F DB), F'),
 (25, 24, 67, 'MixedAirCoolingWB: mixed air, cooling (AHRI 340/360 indoor 67 F WB), F'),
 (26, 25, 80, 'ReturnAirCoolingDB: return air, cooling, F'),
 (27, 26, 67, 'ReturnAirCoolingWB: return air, cooling, F'),
 (28, 27, 95, 'OutsideAirCoolingDB: outside air, cooling (AHRI 340/360 outdoor 95 F DB), F'),
 (29, 28, 75, 'OutsideAirCoolingWB: outside air, cooling (AHRI 340/360 outdoor 75 F WB), F'),
 (30, 29, 70, 'MixedAirHeatingDB: mixed air, heating (AHRI 340/360 indoor 70 F DB), F'),
 (31, 30, 60, 'MixedAirHeatingWB: mixed air, heating (AHRI 340/360 indoor 60 F WB), F'),
 (32, 31, 70, 'ReturnAirHeatingDB: return air, heating, F'),
 (33, 32, 60, 'ReturnAirHeatingWB: return air, heating, F'),
 (34, 33, 47, 'OutsideAirHeatingDB: outside air, heating (AHRI 340/360 high-temperature heating 47 F DB), F'),
 (35, 34, 43, 'OutsideAirHeatingWB: outside air, heating (AHRI 340/360 43 F WB), F'),
 (36, 35, 5, 'SteamCoilPressureGuage: steam coil pressure, psig'),
 (37, 36, 5, 'SteamPreHeatCoilPressureGuage: steam preheat coil pressure, psig'),
 (38, 37, 85, 'WaterHXFluidCoolingEWT: water-cooled condenser entering water, cooling (AHRI 340/360 85 F), F'),
 (39, 38, 68, 'WaterHXFluidHeatingEWT: water loop entering water, heating (ISO 13256-1 water loop 68 F), F'),
 (40, 39, 20, 'ReturnAirBypassPercent: return air bypass default, %'),
 (41, 40, 20, 'MixedAirBypassPercent: mixed air bypass default, %'),
 (42, 41, 5, 'ChillerEWTMinBuffer: chiller entering water above its freezing point, F'),
 (43, 42, 70, 'ChillerEWTMax: chiller entering water temperature maximum, F'),
 (44, 43, 80, 'DesignAirCoolingDB: design air, cooling, F'),
 (45, 44, 67, 'DesignAirCoolingWB: design air, cooling, F'),
 (46, 45, 70, 'DesignAirHeatingDB: design air, heating, F'),
 (47, 46, 60, 'DesignAirHeatingWB: design air, heating, F'),
 (48, 47, 5, 'WaterHXHeatingEATMinBuffer: water source heat pump entering air above the loop freezing point, F'),
 (49, 48, 70, 'ElectricPreheatLATMax: electric preheat leaving air temperature maximum, F'),
 (50, 49, 50, 'ElectricPreheatEATMax: electric preheat entering air temperature maximum, F'),
 (51, 50, 480, 'ShippingSplitLength: longest unit shipped in one piece, in'),
 (52, 51, 240, 'RefrigerationSplitLength: longest first section of a split unit, in'),
 (53, 52, 10000, 'MaxWeightForSplit: heaviest unit shipped in one piece, lb'),
 (54, 53, 0, 'LineLossTemperatureMin: suction line loss minimum, F'),
 (55, 54, 5, 'LineLossTemperatureMax: suction line loss maximum, F'),
 (56, 55, 400, 'WaterCooledOperatingPressureGaugeMax: water-cooled condenser operating pressure maximum, psig'),
 (57, 56, 300, 'ChilledWaterCoilOperatingPressureGaugeMax: chilled water coil operating pressure maximum, psig'),
 (58, 57, 300, 'WatersideEconomizerCoilOperatingPressureGaugeMax: economizer coil operating pressure maximum, psig'),
 (59, 58, 200, 'R454BHeaterAirVelocityMin: least air velocity through a heater with an A2L refrigerant, fpm'),
 (60, 59, 150, 'SplitPipingLineLengthMax_ft: split-system line length maximum, ft'),
 (61, 60, 100, 'SplitPipingLineLengthHeatPumpMax_ft: split heat pump line length maximum, ft'),
 (62, 61, 50, 'SplitPipingVerticalLiftMax_ft: split-system vertical lift maximum, ft'),
 (63, 62, 480, 'RefrigerantChargePerCircuitMax_oz: refrigerant charge per circuit maximum, oz'),
 (64, 63, 480, 'MaxRefCharge: largest refrigerant charge per circuit, oz'),
 (65, 64, 40, 'C080_MIN_CCWT_F: chilled water coil entering water minimum, F'),
 (66, 65, 35, 'C090_MIN_ECON_WT_F: economizer entering water minimum, F'),
 (67, 66, 100, 'C160_MIN_HOT_WATER_F: hot water entering minimum, F'),
 (68, 67, 100, 'C170_MIN_PRE_WATER_F: preheat hot water entering minimum, F'),
 (69, 68, 55, 'C250_MIN_COND_WT_F: condenser entering water minimum, F'),
 (70, 69, 50, 'C260_MIN_METERING_WT_F: metering water entering minimum, F'),
 (71, 70, 2, 'PreheatEAT_ControlVoltsLow_Option94: preheat control signal at the low entering air temperature, V'),
 (72, 71, 10, 'PreheatEAT_ControlVoltsHigh_Option94: preheat control signal at the high entering air temperature, V'),
 (73, 72, 0, 'SafetyDisconnect_MinHeatingKw: least heating kW that needs a safety disconnect, kW'),
 (74, 73, 100, 'SafetyDisconnect_MaxHeatingKw: most heating kW on one safety disconnect, kW');

-- Fans: a plenum supply fan (rooftop and air handler) and a condenser propeller fan.
-- Each curve (FanData) runs to free delivery at 0 in.: the engine takes its highest-airflow point as that.
INSERT INTO "Fan" ("Id", "FanName", "Description", "Notes", "RPMTest", "Diameter", "Width", "Pitch", "RPMMax", "SPBaseMax", "FanStyle", "BladeQuantity", "WR2", "Weight", "InletArea", "OutletArea", "IsFanMotorCombinationCurve", "PairedMotorName", "AvailableFanBands") VALUES
 (1, 'PF-18', '18 in plenum fan', '', 1800, 18.25, 7.5, NULL, 3000, 4.0, 0, 9, '1.6', '65', '1.8', '3.1', 0, '', ''),
 (2, 'PROP-24', '24 in propeller fan', '', 1100, 24, 6, '28', 1140, 0.5, 0, 4, '0.9', '22', '3.1', '3.1', 0, '', '');

INSERT INTO "FanData" ("Id", "FanId", "CFM", "StaticPressure", "BHP", "RPM", "SpeedSetting") VALUES
 (1, 1, 2000, 3.2, 1.9, '1800', NULL),
 (2, 1, 4000, 2.9, 3.1, '1800', NULL),
 (3, 1, 6000, 2.2, 4.0, '1800', NULL),
 (4, 1, 8000, 1.0, 4.4, '1800', NULL),
 (8, 1, 9500, 0.0, 4.5, '1800', NULL),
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
 (1, 1, 1, 1, 1, 1, 0, 1, 'RN', 'C', '', '', '', 'Rooftop2FS');

INSERT INTO "FanSizeFeatureMatrix" ("Id", "FanId", "FanType", "FeatureCode", "FeatureValue", "IsFullWidthFan", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 1, 'F3C', '0', 1, 'RN', 'C', '', '', 'Rooftop2FS');

INSERT INTO "FanMotorFeatureMatrix" ("Id", "MotorName", "FanType", "MotorSizeFeatureCode", "MotorSizeFeatureValue", "MotorTypeFeatureCode", "MotorTypeFeatureValue", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'SFM-3HP', 1, 'F3E', 'C', 'F3D', '0', 'RN', '', '', '', 'Rooftop2FS'),
 (2, 'SFM-5HP', 1, 'F3E', 'D', 'F3D', '0', 'RN', '', '', '', 'Rooftop2FS');

INSERT INTO "FanEnergyIndex" ("Id", "CalculationStandard", "MotorEfficiency", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 2, 'RN', '', '', '', 'Rooftop2FS');

-- Motors (fan, condenser fan and compressor motors), 460 V three-phase (voltage code 3).
INSERT INTO "MotorType" ("Id", "Description") VALUES (1, 'ODP'), (2, 'TEFC'), (3, 'Hermetic');
INSERT INTO "Motor" ("Id", "Name", "HP", "kW", "Voltage_VAC", "Phase", "Frequency", "RPM", "RPMNominal60Hz", "AmpsFullLoad", "AmpsRunLoad", "AmpsLockedRotor", "Efficiency", "TransformerEfficiency", "RPMDesignMinimum", "RPMDesignMaximum", "Weight", "ICAP", "FrameSize", "MotorTypeId", "FEIEfficiencyC0", "FEIEfficiencyC1", "FEIEfficiencyC2", "FEIEfficiencyC3", "FEIEfficiencyC4", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'SFM-3HP', '3', '2.24', '460', '3', '60', '1755', '1800', '4.2', NULL, NULL, '0.895', 1, '600', '1800', '45', NULL, '182T', 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (2, 'SFM-5HP', '5', '3.73', '460', '3', '60', '1750', '1800', '7.6', NULL, NULL, '0.895', 1, '600', '1800', '60', NULL, '184T', 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (3, 'CFM-1HP', '1', '0.75', '460', '3', '60', '1075', '1100', '1.8', NULL, NULL, '0.825', 1, NULL, NULL, '18', NULL, '48', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (4, 'CMP-ZX15', NULL, '11.2', '460', '3', '60', '3500', '3600', NULL, '19.2', '123', NULL, 1, NULL, NULL, NULL, NULL, NULL, 3, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', '');

-- Coils: evaporator (rooftop and air handler), rooftop condenser, condensing-unit condenser; one
-- circuit of one tube a fin-height inch (Circuit1 = tubes high, Feed1 = feeds).
INSERT INTO "HeatExchangerFinTubeCoil" ("Id", "Model", "HeatExchangerApplicationType", "LongviewPartNumber", "FinHeight", "FinLength", "FinThickness", "FinsPerInch", "FinTreatment", "FinMaterial", "TubeOD", "Rifled", "WallThk", "Circuit", "Circuit1", "Circuit2", "Circuit3", "Circuit4", "RowsDeep", "Split", "Feed1", "Feed2", "Feed3", "Feed4", "Connection", "Header") VALUES
 (1, 'EVAP-016', 'DX', 'EV16', 40, 80, '0.0045', '12', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '40', NULL, NULL, NULL, '4', 'Face', '20', NULL, NULL, NULL, NULL, NULL),
 (2, 'COND-016', 'Condenser', 'CD16', 44, 96, '0.0045', '14', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '44', NULL, NULL, NULL, '3', 'None', '16', NULL, NULL, NULL, NULL, NULL),
 (3, 'COND-CF002', 'Condenser', 'CD02', 48, 100, '0.0045', '14', 'None', 'Aluminum', '3', 'Y', '0.012', '1', '48', NULL, NULL, NULL, '3', 'None', '18', NULL, NULL, NULL, NULL, NULL);

-- Compressor: a ten-term scroll (AHRI 540 form in SST and SDT, F: capacity C0-C9 in Btu/h, power
-- P0-P9 in W, mass flow M0-M9 in lb/h at a refrigerating effect of 75 Btu/lb, current A0-A9 in A
-- at 460 V three-phase and 0.85 power factor). Power is 7881 W at the AHRI 540 rating point (45 F
-- SST, 130 F SDT), rising with the discharge and falling a little with the suction temperature.
INSERT INTO "CompressorType" ("Id", "CompressorType", "Description") VALUES (1, 'TenTermCompressor', 'Ten-term compressor');
INSERT INTO "Compressor" ("Id", "CompressorTypeId", "Model", "Vendor", "Product", "EnvelopeGroupName", "ModulationValue", "IsContinuousModulation", "Refrigerant", "OilType", "SuperHeatRated", "SubCoolRated", "Motor", "Weight", "Displacement", "C0", "C1", "C2", "C3", "C4", "C5", "C6", "C7", "C8", "C9", "P0", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "M0", "M1", "M2", "M3", "M4", "M5", "M6", "M7", "M8", "M9", "A0", "A1", "A2", "A3", "A4", "A5", "A6", "A7", "A8", "A9", "MassFlowCorrection", "PowerCorrection") VALUES
 (1, 1, 'ZX15', 'Sample', 'Scroll', 'ENV-R454B', NULL, 0, 'R454B', 'POE', 20, 15, 'CMP-ZX15', '95', '9.2',
  84000, 2660, -588, 35, -13.3, 2.94, -0.21, 0.0168, -0.0294, 0.0063,
  7256, -15, -55, 0, 0, 0.5, 0, 0, 0, 0,
  1120, 35.4667, -7.84, 0.466667, -0.177333, 0.0392, -0.0028, 0.000224, -0.000392, 8.4e-05,
  10.717872, -0.022157, -0.081241, 0, 0, 0.000739, 0, 0, 0, 0, 1, 1);
INSERT INTO "ValidationCompressorEnvelope" ("Id", "EnvelopeGroupName", "Description", "Dataset", "MinSpeed", "MaxSpeed") VALUES
 (1, 'ENV-R454B', 'R-454B scroll envelope (suction, discharge dew point F), fixed speed (modulation 0 to 1)', '[{"X":-10,"Y":80},{"X":60,"Y":80},{"X":60,"Y":150},{"X":20,"Y":150},{"X":-10,"Y":120}]', 0, 1);

-- DX systems: the rooftop unit in one table, the split pair in the air-handler and condensing-unit tables.
INSERT INTO "ModelDX" ("Id", "Description", "CompressorModel", "SystemNumber", "IndoorHeatExchangerModel", "IndoorHeatExchanger1Circuit", "IndoorHeatExchanger1Code", "IndoorHeatExchanger2Circuit", "IndoorHeatExchanger2Code", "OutdoorHeatExchangerModel", "OutdoorHeatExchangerQuantity", "OutdoorHeatExchangerCircuit", "OutdoorHeatExchangerCode", "OutdoorDesuperheaterModel", "OutdoorFanBankCode", "OutdoorFanBankModel", "InjectionBrazedPlateModel", "ChillerFlowRateMinimumPartLoad", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'RN-016 system 1', 'ZX15', 1, 'EVAP-016', 'A', 'E1', '', '', 'COND-016', 1, 'A', 'C1', '', 'CB1', 'CBF-016', '', 0, 'RN', 'C', '016', '', 'A2-AJ', 'Rooftop2FS');
INSERT INTO "ModelDXAirHandler" ("Id", "Description", "SystemNumber", "IndoorHeatExchangerModel", "IndoorHeatExchanger1Circuit", "IndoorHeatExchanger1Code", "IndoorHeatExchanger2Circuit", "IndoorHeatExchanger2Code", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'RN-016 DX air handler system 1', 1, 'EVAP-016', 'A', 'E1', '', '', 'RN', 'C', '016', 'A2-P', 'Rooftop2FS');
INSERT INTO "ModelDXCondensingUnit" ("Id", "Description", "CompressorModel", "SystemNumber", "OutdoorHeatExchangerModel", "OutdoorHeatExchangerQuantity", "OutdoorHeatExchangerCircuit", "OutdoorHeatExchangerCode", "OutdoorDesuperheaterModel", "OutdoorFanBankCode", "OutdoorFanBankModel", "IsCompressorized", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'CF-002 system 1', 'ZX15', 1, 'COND-CF002', 1, 'A', 'C1', '', 'CB1', 'CBF-CF002', 1, 'CF', '', '002', '', '', 'CondensingUnitFS');

-- The banks run at their rated airflow and power (CalculateFanPerformance 0); the fan curve stays for sound.
INSERT INTO "CondenserBankFan" ("Id", "Model", "Description", "OutdoorFanId", "CalculateFanPerformance", "OutdoorFanMotorModel", "OutdoorFanQty", "OutdoorFanRPM", "OutdoorFanBankCFM", "OutdoorFanBankWatts", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'CBF-016', 'Two 24 in condenser fans', 2, 0, 'CFM-1HP', '2', '1100', 9000, 1100, 'RN', '', '', '', '', 'Rooftop2FS'),
 (2, 'CBF-CF002', 'Two 24 in condenser fans', 2, 0, 'CFM-1HP', '2', '1100', 9000, 1100, 'CF', '', '', '', '', 'CondensingUnitFS');
INSERT INTO "CondenserBankPressureDropType" ("Id", "Code", "B0", "B1", "B2", "B3", "CustomEquation", "Description") VALUES
 (1, 'COIL', 0, 0, 2.5e-9, 0, '', 'Condenser coil, dP = B2 * CFM^2');
INSERT INTO "CondenserBankPressureDrop" ("Id", "CondenserBankPressureDropTypeId", "Area", "Description", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, '29.3', 'Rooftop condenser coil', 'RN', '', '', '', 'Rooftop2FS'),
 (2, 1, '33.3', 'Condensing unit coil', 'CF', '', '', '', 'CondensingUnitFS');

-- Refrigerant charge per circuit (oz) and the A2L safety table (R-454B).
INSERT INTO "RefrigerationChargeCircuits" ("Id", "Description", "ChargeC1_oz", "AdjustmentFactor", "OilType", "OilChargeC1_oz", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'RN-016 packaged', '184', 1, 'POE', '42', 'RN', 'C', '016', '', 'A2-AJ', 'Rooftop2FS'),
 (2, 'RN-016 air handler coil', '30', 1, 'POE', NULL, 'RN', 'C', '016', '', 'A2-P', 'Rooftop2FS'),
 (3, 'CF-002 with 25 ft line set', '210', 1.1, 'POE', '42', 'CF', '', '002', '', '', 'CondensingUnitFS');
INSERT INTO "A2LSafetyRequirements" ("Id", "Title", "SafetyFactor", "DefaultStartCharge_oz", "Increment_oz", "CeilingHeights_ft", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'R-454B rooftop', 1, 100, 20, '6;7.2;10;12', 'RN', '', '', 'Has_R454B', 'Rooftop2FS'),
 (2, 'R-454B condensing unit', 1, 100, 20, '6;7.2;10;12', 'CF', '', '', 'Has_R454B', 'CondensingUnitFS');

-- Electric heat (main heat, B1 = A) for the rooftop unit.
INSERT INTO "HeaterSelectionMaster" ("Id", "FeatureCode1", "FeatureValue1", "IsAuxiliaryHeaterOnly", "IsAvailable", "Model", "HeaterApplicationTypeId", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'B1', 'A', 0, 1, 'EH-20', 1, 'RN', 'C', '', '3', 'Has_ElectricHeat', 'Rooftop2FS');
INSERT INTO "Heater" ("Id", "Model", "Type", "Input", "Output", "NumberOfStages", "StageCapacities", "OpeningArea", "MinVelocity", "MaxVelocity", "MinTempRise", "MaxTempRise", "MotorName", "MotorQuantity") VALUES
 (1, 'EH-20', 0, 68.2, 68.2, 2, '34.1;68.2', 4.0, 300, 1100, 5, 60, 'EH-20-460', 1);

-- Filters: 2 in pleated coil filters (six 20 x 25 in).
INSERT INTO "SoundAttenuationComponent" ("Id", "Description", "ComponentType", "B0_inwg", "B1_inwg", "B2_inwg", "B3_inwg", "MaxFaceVelocity_fpm", "AttenuationLW1", "AttenuationLW2", "AttenuationLW3", "AttenuationLW4", "AttenuationLW5", "AttenuationLW6", "AttenuationLW7", "AttenuationLW8") VALUES
 (1, '2 in pleated filter, MERV 8', 'Filter', 0.05, 0.00015, 3.5e-7, 0, 500, 0, 0, 1, 1, 1, 2, 2, 2);
INSERT INTO "Filter" ("Id", "SoundAttenuationComponentId", "Notes", "IsOutsideAirFilter", "IsOutsideAirHeatWheelFilter", "IsExhaustAirHeatWheelFilter", "IsCoilPreFilter", "IsCoilFilter", "IsFinalPreFilter", "IsFinalFilter", "Efficiency", "Rating", "Type", "Thickness", "Filter1Quantity", "Filter1Height", "Filter1Length", "Filter2Quantity", "Filter2Height", "Filter2Length", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, NULL, 0, 0, 0, 0, 1, 0, 0, '30', 0, 1, 2, 6, 20, 25, 0, 0, 0, 'RN', 'C', '', '', 'Rooftop2FS');

-- Validations (ValidationStage 0 Pre / 1 Post / 2 Selection; ValidationComponent; ValidationCode).
-- Post, refrigerant-to-air coils (component 2): face velocity 200 fpm least (code 0), 550 fpm most
-- for a wet evaporator (code 1; condensing-unit coils 800). Pre, unit (component 4): RN-016 moves
-- 4500 to 7500 scfm (codes 23 and 24).
INSERT INTO "Validation" ("Id", "ValidationStage", "ComponentType", "Code", "Value", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 0, 2, 1, 550, 'RN', 'C', '', '', 'Rooftop2FS'),
 (2, 0, 4, 2, 115, 'RN', '', '', '', 'Rooftop2FS'),
 (3, 2, 10, 37, 60, 'RN', '', '', '', 'Rooftop2FS'),
 (4, 0, 4, 2, 115, 'CF', '', '', '', 'CondensingUnitFS'),
 (5, 1, 2, 0, 200, 'RN', '', '', '', 'Rooftop2FS'),
 (6, 1, 2, 1, 550, 'RN', '', '', '', 'Rooftop2FS'),
 (7, 1, 2, 0, 200, 'CF', '', '', '', 'CondensingUnitFS'),
 (8, 1, 2, 1, 800, 'CF', '', '', '', 'CondensingUnitFS'),
 (9, 0, 4, 23, 4500, 'RN', 'C', '016', '', 'Rooftop2FS'),
 (10, 0, 4, 24, 7500, 'RN', 'C', '016', '', 'Rooftop2FS');

-- Air openings of the RN-016 cabinet (rooftop and air handler): return air in the floor, supply air
-- out of the floor, outside air through the hood, and the air tunnel (the cabinet cross-section
-- the air crosses, at the coil), and the economizer's outside and return air dampers.
-- OpeningType 0 SupplyAir, 1 OutsideAir, 2 ReturnAir, 5 EconOA, 6 EconRA, 7 AirTunnel; the cabinet
-- sound reads 8 Inlet1 (the return inlet) and 9 Outlet1 (the box section at the fan).
-- Damper pressure drop: C0 + C1 V + C2 V^2 + C3 (V / C4)^C5, V in fpm through the free area.
INSERT INTO "DamperPressureDrop" ("Id", "Description", "C0", "C1", "C2", "C3", "C4", "C5") VALUES
 (1, 'Opposed-blade damper, open: 0.1 in. w.g. at 1000 fpm', 0, 0, 1e-7, 0, 1, 2);
INSERT INTO "Damper" ("Id", "Width_in", "Height_in", "IsReliefDamper", "BladeWidth_in", "BladeLength_in", "BladeThickness_in", "DamperPressureDropId") VALUES
 (1, 40, 20, 0, '5', '40', '0.5', 1),
 (2, 40, 24, 0, '6', '40', '0.5', 1);
INSERT INTO "Opening" ("Id", "Width_in", "Height_in", "Description", "NormalPlaneAxis") VALUES
 (1, 40, 24, 'RN-C return air opening', 'Z'),
 (2, 40, 24, 'RN-C supply air opening', 'Z'),
 (3, 80, 48, 'RN-C air tunnel', 'X'),
 (4, 40, 20, 'RN-C outside air hood opening', 'X');
INSERT INTO "OpeningDamperMatrix" ("Id", "OpeningType", "OpeningId", "OpeningQuantity", "DamperId", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 2, 1, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS'),
 (2, 0, 2, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS'),
 (3, 7, 3, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS'),
 (4, 1, 4, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS'),
 (5, 5, 4, 1, 1, 'RN', 'C', '', '', 'Rooftop2FS'),
 (6, 6, 1, 1, 2, 'RN', 'C', '', '', 'Rooftop2FS'),
 (7, 8, 1, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS'),
 (8, 9, 3, 1, NULL, 'RN', 'C', '', '', 'Rooftop2FS');

-- Input limits of RN-016 (15 tons; 300 to 500 cfm a ton), rooftop and air handler alike, and of CF-002
-- run alone: its paired RN-016's air (06-selection.sql), the same outdoor air at its air-cooled condenser.
INSERT INTO "ModelInputLimit" ("Id", "MixedAirCoolingCFMMin", "MixedAirCoolingCFMMax", "MixedAirHeatingCFMMin", "MixedAirHeatingCFMMax", "OutsideAirCoolingCFMMin", "OutsideAirCoolingCFMMax", "OutsideAirHeatingCFMMin", "OutsideAirHeatingCFMMax", "ReturnAirCoolingCFMMin", "ReturnAirCoolingCFMMax", "ReturnAirHeatingCFMMin", "ReturnAirHeatingCFMMax", "OutsideAirCoolingDryBulbMin", "OutsideAirCoolingDryBulbMax", "OutsideAirHeatingDryBulbMin", "OutsideAirHeatingDryBulbMax", "ReturnAirCoolingDryBulbMin", "ReturnAirCoolingDryBulbMax", "ReturnAirHeatingDryBulbMin", "ReturnAirHeatingDryBulbMax", "MixedAirCoolingDryBulbMin", "MixedAirCoolingDryBulbMax", "MixedAirHeatingDryBulbMin", "MixedAirHeatingDryBulbMax", "SupplyStaticPressureExternalMin", "SupplyStaticPressureExternalMax", "ReturnStaticPressureExternalMin", "ReturnStaticPressureExternalMax", "DirtyFilterStaticPressureMin", "DirtyFilterStaticPressureMax", "SuctionTemperatureMin", "SuctionTemperatureMax", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, '4500', '7500', '4500', '7500', '0', '6000', '0', '6000', '0', '7500', '0', '7500', '55', '125', '-20', '65', '65', '90', '50', '80', '65', '95', '40', '80', '0', '2.5', '0', '1', '0', '1', '35', '55', 'RN', 'C', '016', '', 'Rooftop2FS'),
 (2, '4500', '7500', '4500', '7500', '0', '6000', '0', '6000', '0', '7500', '0', '7500', '55', '125', '-20', '65', '65', '90', '50', '80', '65', '95', '40', '80', '0', '2.5', '0', '1', '0', '1', '35', '55', 'CF', '', '002', '', 'CondensingUnitFS');
