-- Drawing rows for the shipped units (made up for this suite). The drawing files themselves are in
-- 015_QUANOTOPlatformDrawing/data/<StorageLocation>/, built into QUANOTO.DrawingFiles.<StorageLocation>.db.
-- DrawingMethod 1 = Static; DrawingTypes 1 = Unit, 16 = CornerWeights; CertificateType 0 = WindRating,
-- 1 = LiveLoadRating; AccessoryDrawing.Type 0 = Curb.

INSERT INTO "DrawingMethodMatrix" ("Id", "Method", "Unit", "Curb", "Aux", "CornerWeight", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 1, 0, 0, 1, 'RN', 'C', '016', '', 'Rooftop2FS');

INSERT INTO "UnitCatalogDrawing" ("Id", "Description", "FileName", "StorageLocation", "DrawingType", "IsLandscape", "OldText", "NewText", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'RN-016 rooftop unit: plan, elevation, dimensions, notes', 'RN-C-016-A2A-unit.dxf', 'Catalog', 1, 1, '', '', 'RN', 'C', '016', 'A2-AJ', 'Rooftop2FS'),
 (2, 'RN-016 DX air handler: plan, elevation, dimensions, notes', 'RN-C-016-A2P-unit.dxf', 'Catalog', 1, 1, '', '', 'RN', 'C', '016', 'A2-P', 'Rooftop2FS'),
 (3, 'RN-016 corner weights', 'RN-C-016-weights.dxf', 'Catalog', 16, 1, '', '', 'RN', 'C', '016', '', 'Rooftop2FS');

INSERT INTO "AccessoryDrawing" ("Id", "Type", "PartNumber", "Description", "FileName", "StorageLocation") VALUES
 (1, 0, 'RC-016', 'Roof curb for RN-016', 'RC-016-curb.dxf', 'Accessory');

INSERT INTO "Certificate" ("Id", "Description", "StorageLocation", "FileName", "Type", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'RN-016 wind load rating', 'Certificates', 'RN-C-016-wind.pdf', 0, 'RN', 'C', '016', '', 'Rooftop2FS'),
 (2, 'RN-016 live load rating', 'Certificates', 'RN-C-016-liveload.pdf', 1, 'RN', 'C', '016', '', 'Rooftop2FS');

INSERT INTO "UnitDimension" ("Id", "Height_in", "Length_in", "Width_in", "CgOffsetLength_in", "AirTunnelLength_in", "OAElectricPreheatLength_in", "OAElectricPreheatWidth_in", "CondenserSectionPosition_in", "CondenserSectionLength_in", "CondenserSectionWidth_in", "ExhaustFanSectionLength_in", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 56, 180, 84, 0, 150, 0, 0, NULL, NULL, NULL, NULL, 'RN', 'C', '016', 'A2-AJ', 'Rooftop2FS'),
 (2, 56, 120, 84, 0, 120, 0, 0, NULL, NULL, NULL, NULL, 'RN', 'C', '016', 'A2-P', 'Rooftop2FS');

-- Weights: cabinet and coil with their centres of gravity, and the compressor looked up from its
-- record (WeightLookup 3 = Compressor).
INSERT INTO "Weight" ("Id", "Description", "Weight", "WeightLookup", "CGX_in", "CGY_in", "CGZ_in", "BlockType", "OperatingOnly", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'Cabinet', '1200', NULL, '90', '42', '28', '', 0, 'RN', 'C', '016', 'A2-AJ', 'Rooftop2FS'),
 (2, 'Evaporator coil', '300', NULL, '40', '42', '28', '', 0, 'RN', 'C', '016', '', 'Rooftop2FS'),
 (3, 'Condensate', '20', NULL, '40', '42', '4', '', 1, 'RN', 'C', '016', '', 'Rooftop2FS'),
 (4, 'Cabinet', '700', NULL, '60', '42', '28', '', 0, 'RN', 'C', '016', 'A2-P', 'Rooftop2FS');

-- Split system: the condensing unit of the shipped pair (its sheet is in Catalog/), and the piping
-- schematics (SplitPiping/) chosen by heat pump, reheat, hot gas bypass, low ambient and suction flow.
INSERT INTO "DrawingMethodMatrix" ("Id", "Method", "Unit", "Curb", "Aux", "CornerWeight", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (2, 1, 1, 0, 0, 0, 'CF', '', '002', '', 'CondensingUnitFS');

INSERT INTO "UnitCatalogDrawing" ("Id", "Description", "FileName", "StorageLocation", "DrawingType", "IsLandscape", "OldText", "NewText", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (4, 'CF-002 condensing unit: plan, elevation, dimensions, notes', 'CF-A-002-unit.dxf', 'Catalog', 1, 1, '', '', 'CF', '', '002', '', 'CondensingUnitFS');

-- The condensing unit is weighed by its unit block (UnitBlocksService.RequiresUnitBlocks: CF).
INSERT INTO "UnitBlockDetail" ("Id", "Name", "Description", "IsAirTunnel", "CanBeMirrored", "Length_in", "Height_in", "Width_in", "PlanShiftY_in", "ElevShiftY_in", "Dimension1", "Dimension2", "Text", "TextLocation", "InletFlangeLength_in", "OutletFlangeLength_in", "InletOpeningDim1", "InletOpeningDim2", "InletOpeningDim3", "InletOpeningDim4", "OutletOpeningDim1", "OutletOpeningDim2", "CgX_in", "CgY_in", "CgZ_in", "WeightBase", "WeightFudge", "WeightOperatingAdd", "Opening1DefinitionId", "Opening1CenterPoint", "Opening1Type", "Opening2DefinitionId", "Opening2CenterPoint", "Opening2Type", "FanType", "ComponentType", "PerfLinerArea") VALUES
 (1, 'CF-002', 'CF-002 condensing unit cabinet', 0, 0, '60', '40', '36', 0, 0, '', '', '', '', NULL, NULL, '', '', '', '', '', '', '30', '18', '20', '450', NULL, NULL, NULL, '', '', NULL, '', '', '', '', NULL);

INSERT INTO "UnitBlock" ("Id", "BlockType", "Description", "UnitBlockDetailId", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'CU', 'Condensing unit', 1, 'CF', '', '002', '', 'CondensingUnitFS');

INSERT INTO "UnitBlockLocation" ("Id", "BlockType", "Location", "IsShippingSplit", "IsFinalFilter", "IsMainFilter", "IsSaPerfLiner", "IsRaPerfLiner", "IsPreheat", "IsAuxBlock", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 'CU', 1, 0, 0, 0, 0, 0, 0, 0, 'CF', '', '002', '', 'CondensingUnitFS');

INSERT INTO "SplitPipingSchematic" ("Id", "Description", "Filename", "HeatPump", "MHGR", "HGB", "LAC", "SuctionDirection") VALUES
 (1, 'Cooling only, suction line flows down', 'split-piping-suction-down.dxf', 0, 0, 0, 0, 'Down'),
 (2, 'Cooling only, suction line flows up', 'split-piping-suction-up.dxf', 0, 0, 0, 0, 'Up');

-- Water-source heat pumps: static sheets; WH-024's unit sheet (Catalog/) from its cabinet in
-- 07-unitservices.sql (21 x 44 x 21 in).
INSERT INTO "DrawingMethodMatrix" ("Method", "Unit", "Curb", "Aux", "CornerWeight", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 (1, 1, 0, 0, 0, 'WH', '', '', '', 'WSHPFeatureString');

INSERT INTO "UnitCatalogDrawing" ("Description", "FileName", "StorageLocation", "DrawingType", "IsLandscape", "OldText", "NewText", "Gen", "BoxSize", "Size", "ConditionString", "FsType") VALUES
 ('WH-024 water-source heat pump: plan, elevation, dimensions, notes', 'WH-A-024-unit.dxf', 'Catalog', 1, 1, '', '', 'WH', '', '024', '', 'WSHPFeatureString');
