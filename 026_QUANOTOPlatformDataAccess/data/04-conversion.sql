-- Feature string conversion rows (made up for this suite): rooftop (Rooftop2FS) options to the
-- FS45 string (output type Rooftop2Unit). MatchType Exact/Approximate/Unavailable writes Option to
-- the output and OptionMask to its mask; NotMapped marks the input option in the input mask.
INSERT INTO "FeatureStringConversion" ("Id", "FsTypeInput", "FsTypeOutput", "Gen", "ConditionString", "Category", "Option", "OptionMask", "MatchType", "Notes") VALUES
 (1, 'Rooftop2FS', 'Rooftop2Unit', 'RN', '', 'A1', 'A', 'A', 'Exact', 'R-454B'),
 (2, 'Rooftop2FS', 'Rooftop2Unit', 'RN', 'A2-A', 'A2', '2', '2', 'Exact', 'Air-cooled packaged DX'),
 (3, 'Rooftop2FS', 'Rooftop2Unit', 'RN', 'Has_ElectricHeat', 'B1', '4', '*', 'Approximate', 'Electric heat, nearest size'),
 (4, 'Rooftop2FS', 'Rooftop2Unit', 'RN', '', 'F3', '0', '0', 'Exact', 'HEAT OPTIONS'),
 (5, 'Rooftop2FS', 'Rooftop2Unit', 'RN', '', 'F3E', '', '!', 'NotMapped', 'Supply fan motor size is chosen on the FS45 unit');
