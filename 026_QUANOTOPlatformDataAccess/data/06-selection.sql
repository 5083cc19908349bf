-- Rows the selection jobs read (fans, pumps, piping, staging, energy recovery), made up for this
-- suite (no catalogue data); the units they match are described in 02-units.sql.

-- Energy recovery on the rooftop unit: a 46 in total-energy wheel (F4B = A, Has_HeatWheel, rated by
-- the AirXDLL engine, 0) or a fixed plate (F4B = E, Has_FixedPlateEnergyRecovery, the LorlaFen
-- plate engine, 1, model PL-24 of 034's data/Plates.xml).
INSERT INTO "EnergyRecovery" ("Id", "Name", "HasPurge", "PurgeAngle_deg", "Quantity", "RatedCFM", "MinCFM", "MaxCFM", "MaxBypassAirflow", "Motor", "CalculationEngineType", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'ERW-46', 1, '3', 1, '3000', 1000, 4000, 0, 'WM-025', 0, 'RN', 'C', '', 'Has_HeatWheel', 'Rooftop2FS'),
 (2, 'PL-24', 0, NULL, 1, '2000', 500, 3000, 0, '', 1, 'RN', 'C', '', 'Has_FixedPlateEnergyRecovery', 'Rooftop2FS');
