-- Rows the selection jobs read (fans, pumps, piping, staging, energy recovery), made up for this
-- suite (no catalogue data); the units they match are described in 02-units.sql.

-- Energy recovery on the rooftop unit: a 46 in total-energy wheel (F4B = A, Has_HeatWheel, rated by
-- the AirXDLL engine, 0) or a fixed plate (F4B = E, Has_FixedPlateEnergyRecovery, the LorlaFen
-- plate engine, 1, model PL-24 of 034's data/Plates.xml).
INSERT INTO "EnergyRecovery" ("Id", "Name", "HasPurge", "PurgeAngle_deg", "Quantity", "RatedCFM", "MinCFM", "MaxCFM", "MaxBypassAirflow", "Motor", "CalculationEngineType", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'ERW-46', 1, '3', 1, '3000', 1000, 4000, 0, 'WM-025', 0, 'RN', 'C', '', 'Has_HeatWheel', 'Rooftop2FS'),
 (2, 'PL-24', 0, NULL, 1, '2000', 500, 3000, 0, '', 1, 'RN', 'C', '', 'Has_FixedPlateEnergyRecovery', 'Rooftop2FS');
-- The wheel's drive motor (1/4 hp, 460 V three-phase), which the nameplate lists.
INSERT INTO "Motor" ("Name", "HP", "kW", "Voltage_VAC", "Phase", "Frequency", "RPM", "RPMNominal60Hz", "AmpsFullLoad", "AmpsRunLoad", "AmpsLockedRotor", "Efficiency", "TransformerEfficiency", "RPMDesignMinimum", "RPMDesignMaximum", "Weight", "ICAP", "FrameSize", "MotorTypeId", "FEIEfficiencyC0", "FEIEfficiencyC1", "FEIEfficiencyC2", "FEIEfficiencyC3", "FEIEfficiencyC4", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 ('WM-025', '0.25', '0.19', '460', '3', '60', '1725', '1800', '0.5', NULL, NULL, '0.68', 1, NULL, NULL, '12', NULL, '48', 2, NULL, NULL, NULL, NULL, NULL, '', '', '', '3', '', '');

-- AHRI listing: the rated figures the rating output reports, read by unit (packaged:
-- no second type) or by condensing unit with its air handler as the second type. The capacity (MBH) and EER
-- are the engine's own result at the AHRI 340/360 point (80/67 F indoor, 95 F outdoor) on the default
-- 6000 scfm with the first offered supply fan saved (net capacity over power); the IEER, which the engine does
-- not compute, is a made-up listed figure.
INSERT INTO "ListingDataText" ("Id", "Description", "DisplayText", "ListingDataLogo") VALUES
 (1, 'AHRI 340/360', 'Rated in accordance with AHRI Standard 340/360', '');
INSERT INTO "ListingData" ("Id", "Description", "ListingModel", "ListingModel2", "ListingDataTextId", "CoolingCapacity", "CoolingCapacity2", "CoolingEER", "CoolingEER2", "CoolingSEER", "CoolingSEER2", "CoolingIEER", "HeatingHSPF", "HeatingHSPF2", "HeatingHighTempCapacity", "HeatingHighTempCOP", "HeatingHighTempCOP2", "HeatingLowTempCapacity", "HeatingLowTempCOP", "ChillerIPLV", "CoolingPartLoadCapacity", "CoolingPartLoadEER", "HeatingPartLoadCapacity", "HeatingPartLoadCOP", "DOASSupplyAirflow_SCFM", "COPDOASConditionE", "COPDOASConditionF", "EATR", "ISCOP2", "ISMRE2", "ISMRE2_70", "MRC", "MRE", "DOASHeatingCapacity", "ListedForUnitedStates", "ListedForCanada", "FsType2", "ConditionString2", "Gen", "BoxSize", "Size", "Voltage", "ConditionString", "FsType") VALUES
 (1, 'RN-016 rooftop', 'RN-016-3', '', 1, '163', '', '15.1', '', '', '', '19.0', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 1, 1, NULL, '', 'RN', 'C', '016', '3', 'A2-AJ', 'Rooftop2FS'),
 (2, 'CF-002 with the RN-016 air handler', 'CF-002', 'RN-016', 1, '164', '', '15.2', '', '', '', '19.0', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 1, 0, 'Rooftop2FS', 'A2-P', 'CF', '', '002', '', '', 'CondensingUnitFS');
