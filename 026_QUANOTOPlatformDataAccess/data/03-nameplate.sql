-- Nameplate rows for the packaged rooftop unit of 02-units.sql (made up for this suite): the power
-- point of each component, the electrical accessories, the nameplate constants, SCCR and clearances.
-- The electric heater and the control transformer are rated as "motors" (amps at 460 V, code 3).

INSERT INTO "Motor" ("Id", "Name", "HP", "kW", "Voltage_VAC", "Phase", "Frequency", "RPM", "RPMNominal60Hz", "AmpsFullLoad", "AmpsRunLoad", "AmpsLockedRotor", "Efficiency", "TransformerEfficiency", "RPMDesignMinimum", "RPMDesignMaximum", "Weight", "ICAP", "FrameSize", "MotorTypeId", "FEIEfficiencyC0", "FEIEfficiencyC1", "FEIEfficiencyC2", "FEIEfficiencyC3", "FEIEfficiencyC4", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (5, 'EH-20-460', NULL, '68.2', '460', '3', '60', NULL, NULL, '85.6', NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', ''),
 (6, 'CTL-XFMR', NULL, NULL, '460', '1', '60', NULL, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', '');

-- Power point of each component type: 1 (main) or 2 (second point, here the electric heat).
INSERT INTO "DualPointPowerPoints" ("Id", "Description", "Compressor", "CondenserFanMotor", "CondenserPumpMotor", "SupplyFanMotor", "ExhaustFanMotor", "ReturnFanMotor", "CombustionFanMotor", "ElectricHeat", "ElectricHeatWithCompressors", "ElectricPreheat", "Control", "SumpHeater", "VestibuleHeater", "HeatWheelMotor", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'RN single point', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 'RN', '', '', 'A2-AJ', 'Rooftop2FS');

-- ElectricalAccessoryType: 0 ControlCircuit, 1 SumpHeater, 2 VestibuleHeater, 3 ControlPanel.
INSERT INTO "ElectricalAccessory" ("Id", "Type", "Description", "Motor", "Quantity", "InputWatts", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 3, 'Control transformer, 230 W', 'CTL-XFMR', 1, '230', 'RN', '', '', '', 'Rooftop2FS');

INSERT INTO "NameplateConstant" ("Id", "Category", "Code", "Value", "DataType", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'Refrigerant', 'Name', 'R-454B', 'string', 'RN', '', '', '', 'Rooftop2FS'),
 (2, 'Refrigerant', 'MaximumPressureLowSide_psig', '450', 'double', 'RN', '', '', '', 'Rooftop2FS'),
 (3, 'Refrigerant', 'MaximumPressureHighSide_psig', '650', 'double', 'RN', '', '', '', 'Rooftop2FS'),
 (4, 'Unit', 'MaximumExternalStaticPressureTested_inwg', '4', 'double', 'RN', '', '', '', 'Rooftop2FS');

INSERT INTO "NameplateSCCR" ("Id", "Description", "SCCR_kA", "SCCR_Vmax", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, '5 kA standard', 5, 600, 'RN', '', '', '', 'Rooftop2FS');

INSERT INTO "UnitClearance" ("Id", "Front_in", "Back_in", "Left_in", "Right_in", "Top_in", "Bottom_in", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, '48', '36', '36', '60', 'Unobstructed', '0', 'RN', 'C', '', '', 'Rooftop2FS');

-- Default inputs the nameplate and the default operating conditions start from (design airflow,
-- 400 cfm a ton, all return air, and external static pressure), for the rooftop unit and the split air handler;
-- the air handler's saturated suction temperature (45 F, a DX coil's design point) that its cooling condition states;
-- the rooftop units' chilled-water (2.4 gpm a ton) and hot-water coil flows, for the RN unit and the RZ unit of 16 tons;
-- the RZ unit's water-cooled condenser flow (A2 E: 3 gpm a ton, entering at 85 F).
INSERT INTO "ModelDefaultInput" ("Id", "MixedAirCFM", "ReturnAirCFM", "OutsideAirCFM", "ChilledWaterGPM", "HotWaterGPM", "WaterHXFluidGPM", "SupplyStaticPressureExternal", "SuctionTemperature", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 6000, 6000, 0, 38.4, 20, NULL, 1.0, NULL, 'RN', 'C', '016', 'A2-AJ', 'Rooftop2FS'),
 (2, 6000, 6000, 0, NULL, NULL, NULL, 1.0, 45, 'RN', 'C', '016', 'A2-P', 'Rooftop2FS'),
 (3, 6000, 6000, 0, 38.4, 20, 48, 1.0, NULL, 'RZ', 'C', '016', '', 'Rooftop2FS');

-- Electrical disconnect sized from the nameplate MOP (smallest size at or above it), written back as
-- F13A: 0 no factory disconnect (terminal block), A disconnect switch, B circuit breaker (up to
-- 100 A; a larger MOP falls back to the terminal block).
-- ComponentType 0 CircuitBreaker, 2 PowerSwitch (disconnect switch), 3 ConventionalDisconnect.
INSERT INTO "ElectricalDisconnectMatrix" ("Id", "Description", "DisconnectSize", "ComponentType", "FeatureCodePrimary1", "FeatureValuePrimary1", "FeatureCodePrimary2", "FeatureValuePrimary2", "FeatureCodeSecondary1", "FeatureValueSecondary1", "FeatureCodeSecondary2", "FeatureValueSecondary2", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'Power terminal block, 200 A', 200, 3, 'F13A', '0', '', '', 'F13A', '0', '', '', 'RN', '', '', '', '', 'Rooftop2FS'),
 (2, 'Non-fused disconnect switch, 150 A', 150, 2, 'F13A', 'A', '', '', 'F13A', 'A', '', '', 'RN', '', '', '', '', 'Rooftop2FS'),
 (3, 'Circuit breaker, 100 A', 100, 0, 'F13A', 'B', '', '', 'F13A', 'B', '', '', 'RN', '', '', '', '', 'Rooftop2FS');

-- The split pair of 02-units.sql: the air handler (A2 = P) and the CF-002
-- condensing unit are each one power point; the condensing unit's refrigerant, SCCR and its
-- disconnect, F6A: 0 terminal block, A disconnect switch (up to 60 A).
INSERT INTO "DualPointPowerPoints" ("Description", "Compressor", "CondenserFanMotor", "CondenserPumpMotor", "SupplyFanMotor", "ExhaustFanMotor", "ReturnFanMotor", "CombustionFanMotor", "ElectricHeat", "ElectricHeatWithCompressors", "ElectricPreheat", "Control", "SumpHeater", "VestibuleHeater", "HeatWheelMotor", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 ('RN air handler single point', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 'RN', '', '', 'A2-P', 'Rooftop2FS'),
 ('CF single point', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 'CF', '', '', '', 'CondensingUnitFS');
INSERT INTO "NameplateConstant" ("Category", "Code", "Value", "DataType", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 ('Refrigerant', 'Name', 'R-454B', 'string', 'CF', '', '', '', 'CondensingUnitFS'),
 ('Refrigerant', 'MaximumPressureLowSide_psig', '450', 'double', 'CF', '', '', '', 'CondensingUnitFS'),
 ('Refrigerant', 'MaximumPressureHighSide_psig', '650', 'double', 'CF', '', '', '', 'CondensingUnitFS');
INSERT INTO "NameplateSCCR" ("Description", "SCCR_kA", "SCCR_Vmax", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 ('5 kA standard', 5, 600, 'CF', '', '', '', 'CondensingUnitFS');
INSERT INTO "ElectricalDisconnectMatrix" ("Description", "DisconnectSize", "ComponentType", "FeatureCodePrimary1", "FeatureValuePrimary1", "FeatureCodePrimary2", "FeatureValuePrimary2", "FeatureCodeSecondary1", "FeatureValueSecondary1", "FeatureCodeSecondary2", "FeatureValueSecondary2", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 ('Power terminal block, 100 A', 100, 3, 'F6A', '0', '', '', 'F6A', '0', '', '', 'CF', '', '', '', '', 'CondensingUnitFS'),
 ('Non-fused disconnect switch, 60 A', 60, 2, 'F6A', 'A', '', '', 'F6A', 'A', '', '', 'CF', '', '', '', '', 'CondensingUnitFS');
