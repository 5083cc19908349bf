-- Rows the eCat unit services (041) read when they create the split system's condensing unit on
-- its own (CF-002 of 02-units.sql): its dimensions, from its cabinet block in 05-drawings.sql, and
-- the default inputs its operating conditions start from (the paired air handler's airflow, and no
-- return air, as a condensing unit has none; 45 F saturated suction, a DX coil's design point, for
-- the unit run alone); and the
-- dimensions of the catalogue's rooftop (RooftopFS RN-016, packaged), from its unit drawing in
-- 015_QUANOTOPlatformDrawing/data/Catalog/RN-C-016-A2A-unit.dxf, and of the water-source heat pumps
-- WH-024, 036 and 048 and of the chiller LF-015 (made-up cabinets), that the eCat reports read;
-- and WH-024's default inputs (2 tons: 400 cfm a ton, all return air, 0.5 in. w.g. external static
-- pressure, 3 gpm a ton of loop water).
INSERT INTO "UnitDimension" ("Height_in", "Length_in", "Width_in", "CgOffsetLength_in", "AirTunnelLength_in", "OAElectricPreheatLength_in", "OAElectricPreheatWidth_in", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (40, 60, 36, 0, 0, 0, 0, 'CF', '', '002', '', 'CondensingUnitFS'),
 (56, 180, 84, 0, 0, 0, 0, 'RN', 'C', '016', 'A2-A', 'RooftopFS'),
 (21, 44, 21, 0, 0, 0, 0, 'WH', '', '024', '', 'WSHPFeatureString'),
 (21, 52, 23, 0, 0, 0, 0, 'WH', '', '036', '', 'WSHPFeatureString'),
 (23, 60, 25, 0, 0, 0, 0, 'WH', '', '048', '', 'WSHPFeatureString');
INSERT INTO "UnitDimension" ("Height_in", "Length_in", "Width_in", "CgOffsetLength_in", "AirTunnelLength_in", "OAElectricPreheatLength_in", "OAElectricPreheatWidth_in", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (62, 110, 50, 0, 0, 0, 0, 'LF', '', '015', '', 'ChillerFeatureString');

INSERT INTO "ModelDefaultInput" ("MixedAirCFM", "ReturnAirCFM", "OutsideAirCFM", "SupplyStaticPressureExternal", "SuctionTemperature", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (6000, 0, 0, 0, 45, 'CF', '', '002', '', 'CondensingUnitFS');
INSERT INTO "ModelDefaultInput" ("MixedAirCFM", "ReturnAirCFM", "OutsideAirCFM", "WaterHXFluidGPM", "SupplyStaticPressureExternal", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (800, 800, 0, 6, 0.5, 'WH', '', '024', '', 'WSHPFeatureString');
