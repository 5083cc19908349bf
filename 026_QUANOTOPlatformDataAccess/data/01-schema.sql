-- QUANOTO.PerformanceData.sqlite: the tables of QUANOTO.Platform.Entity's [Table] classes as PerformanceDbContext
-- maps them (optional numbers other than keys are held as text). Rows follow in the next files.
CREATE TABLE "A2LSafetyRequirements" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_A2LSafetyRequirements" PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT NOT NULL,
    "SafetyFactor" REAL NOT NULL,
    "DefaultStartCharge_oz" INTEGER NOT NULL,
    "Increment_oz" INTEGER NOT NULL,
    "CeilingHeights_ft" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "AccessoryDrawing" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_AccessoryDrawing" PRIMARY KEY AUTOINCREMENT,
    "Type" INTEGER NOT NULL,
    "PartNumber" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "FileName" TEXT NOT NULL,
    "StorageLocation" TEXT NOT NULL
);


CREATE TABLE "AirflowStation" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_AirflowStation" PRIMARY KEY AUTOINCREMENT,
    "FeatureCode" TEXT NOT NULL,
    "FeatureValue" TEXT NOT NULL,
    "MinSelectionCFM" REAL NOT NULL,
    "MinCFM" REAL NOT NULL,
    "MaxCFM" REAL NOT NULL,
    "OpeningSize_ft2" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "CabinetTemperatureLoss" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CabinetTemperatureLoss" PRIMARY KEY AUTOINCREMENT,
    "HeatingMinimumDeltaT" REAL NOT NULL,
    "HeatingMaximumDeltaT" REAL NOT NULL,
    "HeatingPercentLoss" REAL NOT NULL,
    "UseUAMethod" INTEGER NOT NULL,
    "HeatingUAValueBeforeCoil" TEXT NOT NULL,
    "HeatingUAValueAfterCoil" TEXT NOT NULL,
    "CoolingUAValueBeforeCoil" TEXT NOT NULL,
    "CoolingUAValueAfterCoil" TEXT NOT NULL,
    "ConditionString2" TEXT NOT NULL,
    "FsType2" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Certificate" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Certificate" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "StorageLocation" TEXT NOT NULL,
    "FileName" TEXT NOT NULL,
    "Type" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Compressor" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Compressor" PRIMARY KEY AUTOINCREMENT,
    "CompressorTypeId" INTEGER NOT NULL,
    "Model" TEXT NOT NULL,
    "Vendor" TEXT NULL,
    "Product" TEXT NULL,
    "EnvelopeGroupName" TEXT NOT NULL,
    "ModulationValue" TEXT NULL,
    "IsContinuousModulation" INTEGER NOT NULL,
    "ModulationValueMinimum" TEXT NULL,
    "ModulationValueMaximum" TEXT NULL,
    "ModulationUnits" TEXT NULL,
    "Refrigerant" TEXT NOT NULL,
    "OilType" TEXT NULL,
    "SuperHeatRated" REAL NOT NULL,
    "SubCoolRated" REAL NOT NULL,
    "Motor" TEXT NULL,
    "Weight" TEXT NULL,
    "Displacement" TEXT NULL,
    "C0" REAL NOT NULL,
    "C1" REAL NOT NULL,
    "C2" REAL NOT NULL,
    "C3" REAL NOT NULL,
    "C4" REAL NOT NULL,
    "C5" REAL NOT NULL,
    "C6" REAL NOT NULL,
    "C7" REAL NOT NULL,
    "C8" REAL NOT NULL,
    "C9" REAL NOT NULL,
    "C10" TEXT NULL,
    "C11" TEXT NULL,
    "C12" TEXT NULL,
    "C13" TEXT NULL,
    "C14" TEXT NULL,
    "C15" TEXT NULL,
    "C16" TEXT NULL,
    "C17" TEXT NULL,
    "C18" TEXT NULL,
    "C19" TEXT NULL,
    "C20" TEXT NULL,
    "C21" TEXT NULL,
    "C22" TEXT NULL,
    "C23" TEXT NULL,
    "C24" TEXT NULL,
    "C25" TEXT NULL,
    "C26" TEXT NULL,
    "C27" TEXT NULL,
    "C28" TEXT NULL,
    "C29" TEXT NULL,
    "P0" REAL NOT NULL,
    "P1" REAL NOT NULL,
    "P2" REAL NOT NULL,
    "P3" REAL NOT NULL,
    "P4" REAL NOT NULL,
    "P5" REAL NOT NULL,
    "P6" REAL NOT NULL,
    "P7" REAL NOT NULL,
    "P8" REAL NOT NULL,
    "P9" REAL NOT NULL,
    "P10" TEXT NULL,
    "P11" TEXT NULL,
    "P12" TEXT NULL,
    "P13" TEXT NULL,
    "P14" TEXT NULL,
    "P15" TEXT NULL,
    "P16" TEXT NULL,
    "P17" TEXT NULL,
    "P18" TEXT NULL,
    "P19" TEXT NULL,
    "P20" TEXT NULL,
    "P21" TEXT NULL,
    "P22" TEXT NULL,
    "P23" TEXT NULL,
    "P24" TEXT NULL,
    "P25" TEXT NULL,
    "P26" TEXT NULL,
    "P27" TEXT NULL,
    "P28" TEXT NULL,
    "P29" TEXT NULL,
    "A0" TEXT NULL,
    "A1" TEXT NULL,
    "A2" TEXT NULL,
    "A3" TEXT NULL,
    "A4" TEXT NULL,
    "A5" TEXT NULL,
    "A6" TEXT NULL,
    "A7" TEXT NULL,
    "A8" TEXT NULL,
    "A9" TEXT NULL,
    "A10" TEXT NULL,
    "A11" TEXT NULL,
    "A12" TEXT NULL,
    "A13" TEXT NULL,
    "A14" TEXT NULL,
    "A15" TEXT NULL,
    "A16" TEXT NULL,
    "A17" TEXT NULL,
    "A18" TEXT NULL,
    "A19" TEXT NULL,
    "A20" TEXT NULL,
    "A21" TEXT NULL,
    "A22" TEXT NULL,
    "A23" TEXT NULL,
    "A24" TEXT NULL,
    "A25" TEXT NULL,
    "A26" TEXT NULL,
    "A27" TEXT NULL,
    "A28" TEXT NULL,
    "A29" TEXT NULL,
    "M0" TEXT NULL,
    "M1" TEXT NULL,
    "M2" TEXT NULL,
    "M3" TEXT NULL,
    "M4" TEXT NULL,
    "M5" TEXT NULL,
    "M6" TEXT NULL,
    "M7" TEXT NULL,
    "M8" TEXT NULL,
    "M9" TEXT NULL,
    "M10" TEXT NULL,
    "M11" TEXT NULL,
    "M12" TEXT NULL,
    "M13" TEXT NULL,
    "M14" TEXT NULL,
    "M15" TEXT NULL,
    "M16" TEXT NULL,
    "M17" TEXT NULL,
    "M18" TEXT NULL,
    "M19" TEXT NULL,
    "M20" TEXT NULL,
    "M21" TEXT NULL,
    "M22" TEXT NULL,
    "M23" TEXT NULL,
    "M24" TEXT NULL,
    "M25" TEXT NULL,
    "M26" TEXT NULL,
    "M27" TEXT NULL,
    "M28" TEXT NULL,
    "M29" TEXT NULL,
    "MassFlowCorrection" REAL NOT NULL,
    "PowerCorrection" REAL NOT NULL
);


CREATE TABLE "CompressorInjection" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorInjection" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "EnvelopeGroupName" TEXT NOT NULL,
    "Mode" TEXT NULL,
    "Superheat" REAL NOT NULL,
    "MassFlowSuctionCorrection" REAL NOT NULL,
    "MassFlowInjectionCorrection" REAL NOT NULL,
    "PowerCorrection" REAL NOT NULL,
    "Subcool" REAL NOT NULL,
    "P0_psia" REAL NOT NULL,
    "P1_psia" REAL NOT NULL,
    "P2_psia" REAL NOT NULL,
    "P3_psia" REAL NOT NULL,
    "P4_psia" REAL NOT NULL,
    "P5_psia" REAL NOT NULL,
    "P6_psia" TEXT NULL,
    "P7_psia" TEXT NULL,
    "P8_psia" TEXT NULL,
    "P9_psia" TEXT NULL,
    "Msuct0_lbmHR" REAL NOT NULL,
    "Msuct1_lbmHR" REAL NOT NULL,
    "Msuct2_lbmHR" REAL NOT NULL,
    "Msuct3_lbmHR" REAL NOT NULL,
    "Msuct4_lbmHR" REAL NOT NULL,
    "Msuct5_lbmHR" TEXT NULL,
    "Msuct6_lbmHR" TEXT NULL,
    "Msuct7_lbmHR" TEXT NULL,
    "Msuct8_lbmHR" TEXT NULL,
    "Msuct9_lbmHR" TEXT NULL,
    "Minj0_lbmHR" REAL NOT NULL,
    "Minj1_lbmHR" REAL NOT NULL,
    "Minj2_lbmHR" REAL NOT NULL,
    "Minj3_lbmHR" TEXT NULL,
    "Minj4_lbmHR" TEXT NULL,
    "Minj5_lbmHR" TEXT NULL,
    "Minj6_lbmHR" TEXT NULL,
    "Minj7_lbmHR" TEXT NULL,
    "Minj8_lbmHR" TEXT NULL,
    "Minj9_lbmHR" TEXT NULL,
    "Power0_W" REAL NOT NULL,
    "Power1_W" REAL NOT NULL,
    "Power2_W" REAL NOT NULL,
    "Power3_W" REAL NOT NULL,
    "Power4_W" REAL NOT NULL,
    "Power5_W" REAL NOT NULL,
    "Power6_W" TEXT NULL,
    "Power7_W" TEXT NULL,
    "Power8_W" TEXT NULL,
    "Power9_W" TEXT NULL,
    "Tdis0_F" REAL NOT NULL,
    "Tdis1_F" REAL NOT NULL,
    "Tdis2_F" REAL NOT NULL,
    "Tdis3_F" REAL NOT NULL,
    "Tdis4_F" REAL NOT NULL,
    "Tdis5_F" TEXT NULL,
    "Tdis6_F" TEXT NULL,
    "Tdis7_F" TEXT NULL,
    "Tdis8_F" TEXT NULL,
    "Tdis9_F" TEXT NULL,
    "Qindoor0_btuHR" REAL NOT NULL,
    "Qindoor1_btuHR" REAL NOT NULL,
    "Qindoor2_btuHR" REAL NOT NULL,
    "Qindoor3_btuHR" REAL NOT NULL,
    "Qindoor4_btuHR" REAL NOT NULL,
    "Qindoor5_btuHR" REAL NOT NULL,
    "Qindoor6_btuHR" REAL NOT NULL,
    "Qindoor7_btuHR" TEXT NULL,
    "Qindoor8_btuHR" TEXT NULL,
    "Qindoor9_btuHR" TEXT NULL,
    "Qoutdoor0_btuHR" REAL NOT NULL,
    "Qoutdoor1_btuHR" REAL NOT NULL,
    "Qoutdoor2_btuHR" REAL NOT NULL,
    "Qoutdoor3_btuHR" REAL NOT NULL,
    "Qoutdoor4_btuHR" REAL NOT NULL,
    "Qoutdoor5_btuHR" REAL NOT NULL,
    "Qoutdoor6_btuHR" TEXT NULL,
    "Qoutdoor7_btuHR" TEXT NULL,
    "Qoutdoor8_btuHR" TEXT NULL,
    "Qoutdoor9_btuHR" TEXT NULL
);


CREATE TABLE "CompressorInjectionCoefficients" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorInjectionCoefficients" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "MassFlow00_lbmHOUR" REAL NOT NULL,
    "MassFlow01_lbmHOUR" REAL NOT NULL,
    "MassFlow02_lbmHOUR" REAL NOT NULL,
    "MassFlow03_lbmHOUR" REAL NOT NULL,
    "MassFlow04_lbmHOUR" REAL NOT NULL,
    "MassFlow05_lbmHOUR" REAL NOT NULL,
    "MassFlow06_lbmHOUR" REAL NOT NULL,
    "MassFlow07_lbmHOUR" REAL NOT NULL,
    "MassFlow08_lbmHOUR" REAL NOT NULL,
    "MassFlow09_lbmHOUR" REAL NOT NULL,
    "MassFlow10_lbmHOUR" TEXT NULL,
    "MassFlow11_lbmHOUR" TEXT NULL,
    "MassFlow12_lbmHOUR" TEXT NULL,
    "MassFlow13_lbmHOUR" TEXT NULL,
    "MassFlow14_lbmHOUR" TEXT NULL,
    "MassFlow15_lbmHOUR" TEXT NULL,
    "MassFlow16_lbmHOUR" TEXT NULL,
    "MassFlow17_lbmHOUR" TEXT NULL,
    "MassFlow18_lbmHOUR" TEXT NULL,
    "MassFlow19_lbmHOUR" TEXT NULL,
    "Temp00_F" REAL NOT NULL,
    "Temp01_F" REAL NOT NULL,
    "Temp02_F" REAL NOT NULL,
    "Temp03_F" REAL NOT NULL,
    "Temp04_F" REAL NOT NULL,
    "Temp05_F" REAL NOT NULL,
    "Temp06_F" REAL NOT NULL,
    "Temp07_F" REAL NOT NULL,
    "Temp08_F" REAL NOT NULL,
    "Temp09_F" REAL NOT NULL,
    "Temp10_F" TEXT NULL,
    "Temp11_F" TEXT NULL,
    "Temp12_F" TEXT NULL,
    "Temp13_F" TEXT NULL,
    "Temp14_F" TEXT NULL,
    "Temp15_F" TEXT NULL,
    "Temp16_F" TEXT NULL,
    "Temp17_F" TEXT NULL,
    "Temp18_F" TEXT NULL,
    "Temp19_F" TEXT NULL
);


CREATE TABLE "CompressorInjectionModels" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorInjectionModels" PRIMARY KEY AUTOINCREMENT,
    "CombinedModel" TEXT NULL,
    "Cooling" TEXT NULL,
    "HeatingInjectionOff" TEXT NULL,
    "HeatingInjectionOn" TEXT NULL,
    "WetAndVaporInjectionModels" TEXT NULL
);


CREATE TABLE "CompressorSpeedMode" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorSpeedMode" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "OperatingMode" INTEGER NOT NULL,
    "TemperatureVaporOn_F" TEXT NULL,
    "TemperatureWetOn_F" TEXT NULL,
    "ModulationUnits" TEXT NOT NULL,
    "Points" TEXT NOT NULL
);


CREATE TABLE "CompressorStaging" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorStaging" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NULL,
    "StagingOrder" TEXT NULL
);


CREATE TABLE "CompressorTandem" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorTandem" PRIMARY KEY AUTOINCREMENT,
    "CombinedModels" TEXT NULL,
    "Compressor1Model" TEXT NULL,
    "Compressor2Model" TEXT NULL
);


CREATE TABLE "CompressorType" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorType" PRIMARY KEY AUTOINCREMENT,
    "CompressorType" TEXT NOT NULL,
    "Description" TEXT NULL
);


CREATE TABLE "CondensateDrainConnection" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CondensateDrainConnection" PRIMARY KEY AUTOINCREMENT,
    "Quantity" INTEGER NOT NULL,
    "NominalPipeSize_in" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "CondenserBankPressureDropType" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CondenserBankPressureDropType" PRIMARY KEY AUTOINCREMENT,
    "Code" TEXT NOT NULL,
    "B0" REAL NOT NULL,
    "B1" REAL NOT NULL,
    "B2" REAL NOT NULL,
    "B3" REAL NOT NULL,
    "CustomEquation" TEXT NOT NULL,
    "Description" TEXT NOT NULL
);


CREATE TABLE "ConnectionSizeRefrigerantPiping" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ConnectionSizeRefrigerantPiping" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "SystemNumber" INTEGER NOT NULL,
    "LiquidLine" REAL NOT NULL,
    "SuctionLine" REAL NOT NULL,
    "HGBLine" TEXT NULL,
    "ReheatLine" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Constant" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Constant" PRIMARY KEY AUTOINCREMENT,
    "Code" INTEGER NOT NULL,
    "Value" REAL NOT NULL,
    "Description" TEXT NOT NULL
);


CREATE TABLE "DamperPressureDrop" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_DamperPressureDrop" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "C0" REAL NOT NULL,
    "C1" REAL NOT NULL,
    "C2" REAL NOT NULL,
    "C3" REAL NOT NULL,
    "C4" REAL NOT NULL,
    "C5" REAL NOT NULL
);


CREATE TABLE "DrawingMaster" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_DrawingMaster" PRIMARY KEY AUTOINCREMENT,
    "MasterFileName" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "DrawingMethodMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_DrawingMethodMatrix" PRIMARY KEY AUTOINCREMENT,
    "Method" INTEGER NOT NULL,
    "Unit" INTEGER NOT NULL,
    "Curb" INTEGER NOT NULL,
    "Aux" INTEGER NOT NULL,
    "CornerWeight" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "DrawingViewMaster" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_DrawingViewMaster" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "DrawingNumber" TEXT NOT NULL,
    "DrawingRevision" TEXT NOT NULL,
    "FileName" TEXT NOT NULL,
    "TitleBlockDescription" TEXT NOT NULL,
    "StorageLocation" TEXT NOT NULL,
    "IsAlphaClass" INTEGER NOT NULL,
    "HasISOViews" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "DualPointPowerPoints" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_DualPointPowerPoints" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Compressor" INTEGER NOT NULL,
    "CondenserFanMotor" INTEGER NOT NULL,
    "CondenserPumpMotor" INTEGER NOT NULL,
    "SupplyFanMotor" INTEGER NOT NULL,
    "ExhaustFanMotor" INTEGER NOT NULL,
    "ReturnFanMotor" INTEGER NOT NULL,
    "CombustionFanMotor" INTEGER NOT NULL,
    "ElectricHeat" INTEGER NOT NULL,
    "ElectricHeatWithCompressors" INTEGER NOT NULL,
    "ElectricPreheat" INTEGER NOT NULL,
    "Control" INTEGER NOT NULL,
    "SumpHeater" INTEGER NOT NULL,
    "VestibuleHeater" INTEGER NOT NULL,
    "HeatWheelMotor" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ElectricalAccessory" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ElectricalAccessory" PRIMARY KEY AUTOINCREMENT,
    "Type" INTEGER NOT NULL,
    "Description" TEXT NOT NULL,
    "Motor" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "InputWatts" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ElectricalDisconnectMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ElectricalDisconnectMatrix" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "DisconnectSize" INTEGER NOT NULL,
    "ComponentType" INTEGER NOT NULL,
    "FeatureCodePrimary1" TEXT NOT NULL,
    "FeatureValuePrimary1" TEXT NOT NULL,
    "FeatureCodePrimary2" TEXT NOT NULL,
    "FeatureValuePrimary2" TEXT NOT NULL,
    "FeatureCodeSecondary1" TEXT NOT NULL,
    "FeatureValueSecondary1" TEXT NOT NULL,
    "FeatureCodeSecondary2" TEXT NOT NULL,
    "FeatureValueSecondary2" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "EnergyRecovery" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EnergyRecovery" PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT NOT NULL,
    "HasPurge" INTEGER NOT NULL,
    "PurgeAngle_deg" TEXT NULL,
    "Quantity" INTEGER NOT NULL,
    "RatedCFM" TEXT NULL,
    "MinCFM" REAL NOT NULL,
    "MaxCFM" REAL NOT NULL,
    "MaxBypassAirflow" REAL NOT NULL,
    "Motor" TEXT NOT NULL,
    "CalculationEngineType" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "EnergyRecoveryBypassOption" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EnergyRecoveryBypassOption" PRIMARY KEY AUTOINCREMENT,
    "FeatureCode" TEXT NOT NULL,
    "FeatureValueWithoutBypass" TEXT NOT NULL,
    "FeatureValueWithBypass" TEXT NOT NULL,
    "Notes" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Fan" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Fan" PRIMARY KEY AUTOINCREMENT,
    "FanName" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "Notes" TEXT NOT NULL,
    "RPMTest" REAL NOT NULL,
    "Diameter" REAL NOT NULL,
    "Width" REAL NOT NULL,
    "Pitch" TEXT NULL,
    "RPMMax" REAL NOT NULL,
    "SPBaseMax" REAL NOT NULL,
    "FanStyle" INTEGER NOT NULL,
    "BladeQuantity" INTEGER NOT NULL,
    "WR2" TEXT NULL,
    "Weight" TEXT NULL,
    "InletArea" TEXT NULL,
    "OutletArea" TEXT NULL,
    "IsFanMotorCombinationCurve" INTEGER NOT NULL,
    "PairedMotorName" TEXT NOT NULL,
    "AvailableFanBands" TEXT NOT NULL
);


CREATE TABLE "FanData" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanData" PRIMARY KEY AUTOINCREMENT,
    "FanId" INTEGER NOT NULL,
    "CFM" REAL NOT NULL,
    "StaticPressure" REAL NOT NULL,
    "BHP" REAL NOT NULL,
    "RPM" TEXT NULL,
    "SpeedSetting" TEXT NULL
);


CREATE TABLE "FanEnergyIndex" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanEnergyIndex" PRIMARY KEY AUTOINCREMENT,
    "CalculationStandard" INTEGER NOT NULL,
    "MotorEfficiency" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "FanMotorFeatureMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanMotorFeatureMatrix" PRIMARY KEY AUTOINCREMENT,
    "MotorName" TEXT NOT NULL,
    "FanType" INTEGER NOT NULL,
    "MotorSizeFeatureCode" TEXT NOT NULL,
    "MotorSizeFeatureValue" TEXT NOT NULL,
    "MotorTypeFeatureCode" TEXT NOT NULL,
    "MotorTypeFeatureValue" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "FanMotorGroup" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanMotorGroup" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "MotorNameList" TEXT NOT NULL
);


CREATE TABLE "FanSizeFeatureMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanSizeFeatureMatrix" PRIMARY KEY AUTOINCREMENT,
    "FanId" INTEGER NOT NULL,
    "FanType" INTEGER NOT NULL,
    "FeatureCode" TEXT NOT NULL,
    "FeatureValue" TEXT NOT NULL,
    "IsFullWidthFan" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "FanSound" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanSound" PRIMARY KEY AUTOINCREMENT,
    "FanName" TEXT NOT NULL,
    "DirectionCode" TEXT NOT NULL,
    "CFM" REAL NOT NULL,
    "StaticPressure" REAL NOT NULL,
    "RPM" REAL NOT NULL,
    "Diameter" REAL NOT NULL,
    "BladeQuantity" INTEGER NOT NULL,
    "LW1" REAL NOT NULL,
    "LW2" REAL NOT NULL,
    "LW3" REAL NOT NULL,
    "LW4" REAL NOT NULL,
    "LW5" REAL NOT NULL,
    "LW6" REAL NOT NULL,
    "LW7" REAL NOT NULL,
    "LW8" REAL NOT NULL
);


CREATE TABLE "FeatureStringConversion" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FeatureStringConversion" PRIMARY KEY AUTOINCREMENT,
    "FsTypeInput" TEXT NULL,
    "FsTypeOutput" TEXT NULL,
    "Gen" TEXT NULL,
    "ConditionString" TEXT NULL,
    "Category" TEXT NULL,
    "Option" TEXT NULL,
    "OptionMask" TEXT NULL,
    "MatchType" TEXT NULL,
    "Notes" TEXT NULL
);


CREATE TABLE "Heater" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Heater" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Type" INTEGER NOT NULL,
    "Input" REAL NOT NULL,
    "Output" REAL NOT NULL,
    "NumberOfStages" INTEGER NOT NULL,
    "StageCapacities" TEXT NULL,
    "MaxTurnDown" TEXT NULL,
    "OpeningArea" REAL NOT NULL,
    "MinVelocity" REAL NOT NULL,
    "MaxVelocity" REAL NOT NULL,
    "MinTempRise" REAL NOT NULL,
    "MaxTempRise" REAL NOT NULL,
    "MotorName" TEXT NULL,
    "MotorNameSecondary" TEXT NULL,
    "MotorQuantity" INTEGER NOT NULL,
    "MotorQuantitySecondary" TEXT NULL,
    "PD0" TEXT NULL,
    "PD1" TEXT NULL,
    "PD2" TEXT NULL
);


CREATE TABLE "HeaterAltitudeOptions" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeaterAltitudeOptions" PRIMARY KEY AUTOINCREMENT,
    "FeatureCode" TEXT NULL,
    "FeatureValueAtSeaLevel" TEXT NULL,
    "FeatureValueAtAltitude" TEXT NULL,
    "Notes" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "HeaterDirectFire" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeaterDirectFire" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Fuel" INTEGER NOT NULL,
    "MaxCapacityInput_MBH" REAL NOT NULL,
    "BurnerLength_ft" REAL NOT NULL,
    "PressureDropTarget_inwg" REAL NOT NULL,
    "MinTempRise_dF" REAL NOT NULL,
    "MaxTempRise_dF" REAL NOT NULL,
    "MaxProfileHeight_in" REAL NOT NULL
);


CREATE TABLE "HeaterDirectFireRecirculatingLimits" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeaterDirectFireRecirculatingLimits" PRIMARY KEY AUTOINCREMENT,
    "MaxTempRise" REAL NOT NULL,
    "C0" REAL NOT NULL,
    "C1" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "HeaterSelectionMaster" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeaterSelectionMaster" PRIMARY KEY AUTOINCREMENT,
    "FeatureCode1" TEXT NULL,
    "FeatureValue1" TEXT NULL,
    "FeatureCode2" TEXT NULL,
    "FeatureValue2" TEXT NULL,
    "FeatureCode3" TEXT NULL,
    "FeatureValue3" TEXT NULL,
    "FeatureCodeHeatStage" TEXT NULL,
    "FeatureValueHeatStage" TEXT NULL,
    "FeatureCodeAuxiliaryHeat1" TEXT NULL,
    "FeatureValueAuxiliaryHeat1" TEXT NULL,
    "FeatureCodeAuxiliaryHeat2" TEXT NULL,
    "FeatureValueAuxiliaryHeat2" TEXT NULL,
    "IsAuxiliaryHeaterOnly" INTEGER NOT NULL,
    "IsAvailable" INTEGER NOT NULL,
    "Model" TEXT NOT NULL,
    "HeaterApplicationTypeId" INTEGER NOT NULL,
    "Notes" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "HeatExchangerBrazedPlate" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerBrazedPlate" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "PlateLength" REAL NOT NULL,
    "PlateWidth" REAL NOT NULL,
    "PlatePitch" REAL NOT NULL,
    "PlateThickness" REAL NOT NULL,
    "NumberOfPlates" INTEGER NOT NULL,
    "HeatExchangerAreaPerPlate" REAL NOT NULL,
    "SurfaceEnhancementFactor" REAL NOT NULL,
    "ChevronAngle" REAL NOT NULL,
    "NumberOfCircuits" INTEGER NOT NULL,
    "WeightHeatExchanger" REAL NOT NULL,
    "WeightWater" REAL NOT NULL,
    "CorrectionFactorWaterPD" REAL NOT NULL
);


CREATE TABLE "HeatExchangerBrazedPlateE4CurveFit" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerBrazedPlateE4CurveFit" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Description" TEXT NULL,
    "C1" TEXT NULL,
    "C2" TEXT NULL,
    "C3" TEXT NULL,
    "UADesign" TEXT NULL,
    "DP1" TEXT NULL,
    "DP2" TEXT NULL,
    "DP3" TEXT NULL,
    "GPMDesign" TEXT NULL,
    "MinGPM" TEXT NULL,
    "MaxGPM" TEXT NULL,
    "NumberOfCircuits" TEXT NULL,
    "PressureDropGPMDesign" TEXT NULL,
    "PressureDrop0" TEXT NULL,
    "PressureDrop1" TEXT NULL,
    "PressureDrop2" TEXT NULL,
    "EvapGPMDesign" TEXT NULL,
    "EvapTDDesign" TEXT NULL,
    "EvapTsatDesign" TEXT NULL,
    "EvapEffDesign" TEXT NULL,
    "Evap0" TEXT NULL,
    "Evap1" TEXT NULL,
    "Evap2" TEXT NULL,
    "Evap3" TEXT NULL,
    "Evap4" TEXT NULL,
    "Evap5" TEXT NULL,
    "Evap6" TEXT NULL,
    "CondGPMDesign" TEXT NULL,
    "CondTDDesign" TEXT NULL,
    "CondTsatDesign" TEXT NULL,
    "CondEffDesign" TEXT NULL,
    "Cond0" TEXT NULL,
    "Cond1" TEXT NULL,
    "Cond2" TEXT NULL,
    "Cond3" TEXT NULL,
    "Cond4" TEXT NULL,
    "Cond5" TEXT NULL,
    "Cond6" TEXT NULL
);


CREATE TABLE "HeatExchangerChillerBarrel" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerChillerBarrel" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NULL,
    "BarrelInsideDiameter" TEXT NULL,
    "NumberOfBaffles" TEXT NULL,
    "BaffleCutPercent" TEXT NULL,
    "NumberOfCircuits" TEXT NULL,
    "NumberOfPasses" TEXT NULL,
    "NumberOfTubesCircuit1" TEXT NULL,
    "NumberOfTubesCircuit2" TEXT NULL,
    "NumberOfTubesCircuit3" TEXT NULL,
    "TubeLength" TEXT NULL,
    "TubeOD" TEXT NULL,
    "TubeDiameterRatio" TEXT NULL,
    "PitchRatio" TEXT NULL,
    "WeightHeatExchanger" TEXT NULL,
    "WeightWater" TEXT NULL,
    "CorrectionFactorWaterPD" REAL NOT NULL
);


CREATE TABLE "HeatExchangerCoaxial" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerCoaxial" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "MinGPM" TEXT NULL,
    "MaxGPM" TEXT NULL,
    "WeightHeatExchanger" TEXT NULL,
    "WeightWater" TEXT NULL,
    "C0" TEXT NULL,
    "C1" TEXT NULL,
    "C2" TEXT NULL,
    "E0" TEXT NULL,
    "E1" TEXT NULL,
    "E2" TEXT NULL,
    "PD0" TEXT NULL,
    "PD1" TEXT NULL,
    "PD2" TEXT NULL
);


CREATE TABLE "HeatExchangerFinTubeCoil" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerFinTubeCoil" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "HeatExchangerApplicationType" TEXT NOT NULL,
    "LongviewPartNumber" TEXT NOT NULL,
    "FinHeight" REAL NOT NULL,
    "FinLength" REAL NOT NULL,
    "FinThickness" TEXT NULL,
    "FinsPerInch" TEXT NULL,
    "FinTreatment" TEXT NOT NULL,
    "FinMaterial" TEXT NOT NULL,
    "TubeOD" TEXT NOT NULL,
    "Rifled" TEXT NOT NULL,
    "WallThk" TEXT NULL,
    "Circuit" TEXT NULL,
    "Circuit1" TEXT NULL,
    "Circuit2" TEXT NULL,
    "Circuit3" TEXT NULL,
    "Circuit4" TEXT NULL,
    "RowsDeep" TEXT NULL,
    "Split" TEXT NOT NULL,
    "Feed1" TEXT NULL,
    "Feed2" TEXT NULL,
    "Feed3" TEXT NULL,
    "Feed4" TEXT NULL,
    "Connection" TEXT NULL,
    "Header" TEXT NULL
);


CREATE TABLE "HeatExchangerFloodedBarrel" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerFloodedBarrel" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "BarrelInsideDiameter" TEXT NULL,
    "NumberOfPasses" TEXT NULL,
    "NumberOfTubes" TEXT NULL,
    "TubeLength" TEXT NULL,
    "TubeOD" TEXT NULL,
    "TubeDiameterRatio" TEXT NULL,
    "PitchRatio" TEXT NULL,
    "WeightHeatExchanger" TEXT NULL,
    "WeightWater" TEXT NULL
);


CREATE TABLE "HeatExchangerMicrochannel" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerMicrochannel" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "PartNumber" TEXT NOT NULL,
    "HeatExchangerApplicationType" TEXT NOT NULL,
    "ChannelWidth" REAL NOT NULL,
    "ChannelHeight" REAL NOT NULL,
    "ChannelsPerTube" INTEGER NOT NULL,
    "TubesPass1" INTEGER NOT NULL,
    "TubesPass2" INTEGER NOT NULL,
    "TubesPass3" INTEGER NOT NULL,
    "TubesPass4" INTEGER NOT NULL,
    "TubeWidth" REAL NOT NULL,
    "TubeLength" REAL NOT NULL,
    "TubeHeight" REAL NOT NULL,
    "FinsPerInch" REAL NOT NULL,
    "FinHeight" REAL NOT NULL,
    "FinThickness" REAL NOT NULL,
    "LouverAngle" REAL NOT NULL,
    "LouverPitch" REAL NOT NULL,
    "LouverHeight" REAL NOT NULL,
    "HeaderDiameter" TEXT NULL,
    "HeaderHeight" TEXT NULL
);


CREATE TABLE "HeatExchangerResistance" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerResistance" PRIMARY KEY AUTOINCREMENT,
    "CoolingIndoorHxcResistance" REAL NOT NULL,
    "CoolingOutdoorHxcResistance" REAL NOT NULL,
    "HeatingIndoorHxcResistance" REAL NOT NULL,
    "HeatingOutdoorHxcResistance" REAL NOT NULL,
    "UseHeatPumpDerate" INTEGER NOT NULL,
    "FsType2" TEXT NOT NULL,
    "ConditionString2" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "HeatExchangerResistanceCorrection" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatExchangerResistanceCorrection" PRIMARY KEY AUTOINCREMENT,
    "CoolingIndoorHxcResistanceCorrection" REAL NOT NULL,
    "CoolingOutdoorHxcResistanceCorrection" REAL NOT NULL,
    "HeatingIndoorHxcResistanceCorrection" REAL NOT NULL,
    "HeatingOutdoorHxcResistanceCorrection" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "HeatingCoilSelectionMaster" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_HeatingCoilSelectionMaster" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "HeaterApplicationTypeId" INTEGER NOT NULL,
    "Notes" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ListingDataText" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ListingDataText" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "DisplayText" TEXT NOT NULL,
    "ListingDataLogo" TEXT NOT NULL
);


CREATE TABLE "ModelChilledWater" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelChilledWater" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Notes" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ModelDefaultInput" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelDefaultInput" PRIMARY KEY AUTOINCREMENT,
    "MixedAirCFM" TEXT NULL,
    "OutsideAirCFM" TEXT NULL,
    "ReturnAirCFM" TEXT NULL,
    "ChilledWaterGPM" TEXT NULL,
    "WatersideEconomizerGPM" TEXT NULL,
    "HotWaterGPM" TEXT NULL,
    "WaterHXFluidGPM" TEXT NULL,
    "HotWaterPreHeatGPM" TEXT NULL,
    "ChillerGPM" TEXT NULL,
    "SupplyStaticPressureExternal" TEXT NULL,
    "ReturnStaticPressureExternal" TEXT NULL,
    "DirtyFilterStaticPressure" TEXT NULL,
    "SuctionTemperature" TEXT NULL,
    "VAVStaticPressure" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ModelDXAirHandler" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelDXAirHandler" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NULL,
    "SystemNumber" INTEGER NOT NULL,
    "IndoorHeatExchangerModel" TEXT NULL,
    "IndoorHeatExchanger1Circuit" TEXT NULL,
    "IndoorHeatExchanger1Code" TEXT NULL,
    "IndoorHeatExchanger2Circuit" TEXT NULL,
    "IndoorHeatExchanger2Code" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ModelInputLimit" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelInputLimit" PRIMARY KEY AUTOINCREMENT,
    "MixedAirCoolingCFMMin" TEXT NULL,
    "MixedAirCoolingCFMMax" TEXT NULL,
    "MixedAirHeatingCFMMin" TEXT NULL,
    "MixedAirHeatingCFMMax" TEXT NULL,
    "OutsideAirCoolingCFMMin" TEXT NULL,
    "OutsideAirCoolingCFMMax" TEXT NULL,
    "OutsideAirHeatingCFMMin" TEXT NULL,
    "OutsideAirHeatingCFMMax" TEXT NULL,
    "ReturnAirCoolingCFMMin" TEXT NULL,
    "ReturnAirCoolingCFMMax" TEXT NULL,
    "ReturnAirHeatingCFMMin" TEXT NULL,
    "ReturnAirHeatingCFMMax" TEXT NULL,
    "OutsideAirCoolingDryBulbMin" TEXT NULL,
    "OutsideAirCoolingDryBulbMax" TEXT NULL,
    "OutsideAirHeatingDryBulbMin" TEXT NULL,
    "OutsideAirHeatingDryBulbMax" TEXT NULL,
    "ReturnAirCoolingDryBulbMin" TEXT NULL,
    "ReturnAirCoolingDryBulbMax" TEXT NULL,
    "ReturnAirHeatingDryBulbMin" TEXT NULL,
    "ReturnAirHeatingDryBulbMax" TEXT NULL,
    "MixedAirCoolingDryBulbMin" TEXT NULL,
    "MixedAirCoolingDryBulbMax" TEXT NULL,
    "MixedAirHeatingDryBulbMin" TEXT NULL,
    "MixedAirHeatingDryBulbMax" TEXT NULL,
    "SupplyStaticPressureExternalMin" TEXT NULL,
    "SupplyStaticPressureExternalMax" TEXT NULL,
    "ReturnStaticPressureExternalMin" TEXT NULL,
    "ReturnStaticPressureExternalMax" TEXT NULL,
    "DirtyFilterStaticPressureMin" TEXT NULL,
    "DirtyFilterStaticPressureMax" TEXT NULL,
    "ChilledWaterGPMMin" TEXT NULL,
    "ChilledWaterGPMMax" TEXT NULL,
    "WatersideEconomizerGPMMin" TEXT NULL,
    "WatersideEconomizerGPMMax" TEXT NULL,
    "SuctionTemperatureMin" TEXT NULL,
    "SuctionTemperatureMax" TEXT NULL,
    "WaterHXGPMMin" TEXT NULL,
    "WaterHXGPMMax" TEXT NULL,
    "WaterHXCoolingEWTMin" TEXT NULL,
    "WaterHXCoolingEWTMax" TEXT NULL,
    "WaterHXHeatingEWTMin" TEXT NULL,
    "WaterHXHeatingEWTMax" TEXT NULL,
    "ChillerFlowRateMin" TEXT NULL,
    "ChillerFlowRateMax" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ModelReheat" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelReheat" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Model" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "SystemNumbers" TEXT NOT NULL,
    "MaxReheatCapacityFactor" REAL NOT NULL,
    "AirTunnelWidth_in" REAL NOT NULL,
    "AirTunnelHeight_in" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ModelWatersideEconomizer" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelWatersideEconomizer" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Notes" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Motor" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Motor" PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT NOT NULL,
    "HP" TEXT NULL,
    "kW" TEXT NULL,
    "Voltage_VAC" TEXT NULL,
    "Phase" TEXT NULL,
    "Frequency" TEXT NULL,
    "RPM" TEXT NULL,
    "RPMNominal60Hz" TEXT NULL,
    "AmpsFullLoad" TEXT NULL,
    "AmpsRunLoad" TEXT NULL,
    "AmpsLockedRotor" TEXT NULL,
    "Efficiency" TEXT NULL,
    "TransformerEfficiency" REAL NOT NULL,
    "RPMDesignMinimum" TEXT NULL,
    "RPMDesignMaximum" TEXT NULL,
    "Weight" TEXT NULL,
    "ICAP" TEXT NULL,
    "FrameSize" TEXT NULL,
    "MotorTypeId" INTEGER NOT NULL,
    "FEIEfficiencyC0" TEXT NULL,
    "FEIEfficiencyC1" TEXT NULL,
    "FEIEfficiencyC2" TEXT NULL,
    "FEIEfficiencyC3" TEXT NULL,
    "FEIEfficiencyC4" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "MotorType" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_MotorType" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NULL
);


CREATE TABLE "NameplateConstant" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NameplateConstant" PRIMARY KEY AUTOINCREMENT,
    "Category" TEXT NOT NULL,
    "Code" TEXT NOT NULL,
    "Value" TEXT NOT NULL,
    "DataType" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "NameplateGasHeat" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NameplateGasHeat" PRIMARY KEY AUTOINCREMENT,
    "MinimumPressureInlet_inwg" REAL NOT NULL,
    "MaximumPressureInlet_inwg" REAL NOT NULL,
    "ManifoldPressure_inwg" REAL NOT NULL,
    "HeatIn_MBH" REAL NOT NULL,
    "HeatOut_MBH" REAL NOT NULL,
    "GasType" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "NameplateHeaterLimit" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NameplateHeaterLimit" PRIMARY KEY AUTOINCREMENT,
    "Limit1Temperature_F" REAL NOT NULL,
    "Limit2Temperature_F" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "NameplateSCCR" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NameplateSCCR" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "SCCR_kA" INTEGER NOT NULL,
    "SCCR_Vmax" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "NameplateUVLamp" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NameplateUVLamp" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Voltage" INTEGER NOT NULL,
    "Wattage_W" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Opening" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Opening" PRIMARY KEY AUTOINCREMENT,
    "Width_in" REAL NOT NULL,
    "Height_in" REAL NOT NULL,
    "Description" TEXT NULL,
    "NormalPlaneAxis" TEXT NULL
);


CREATE TABLE "PerformanceFeature" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PerformanceFeature" PRIMARY KEY AUTOINCREMENT,
    "SkipPerformanceFeature" TEXT NULL,
    "Description" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "PipingComponent" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PipingComponent" PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT NOT NULL,
    "Type" TEXT NOT NULL,
    "DiameterNominal_in" REAL NOT NULL,
    "DiameterActual_in" REAL NOT NULL,
    "Weight" REAL NOT NULL,
    "WeightWater" REAL NOT NULL,
    "LE" TEXT NULL,
    "CV" TEXT NULL
);


CREATE TABLE "PipingPackage" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PipingPackage" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "LoopQuantity" TEXT NULL,
    "LoopType" INTEGER NOT NULL,
    "PumpQuantitySeries" TEXT NULL,
    "HasHeatExchangerSeries" INTEGER NULL,
    "HasHeatExchangerParallel" INTEGER NULL,
    "ParallelBranchQuantity" TEXT NULL,
    "PumpQuantityParallel" TEXT NULL,
    "Item1NameSeries" TEXT NOT NULL,
    "Item1QuantitySeries" TEXT NULL,
    "Item2NameSeries" TEXT NOT NULL,
    "Item2QuantitySeries" TEXT NULL,
    "Item3NameSeries" TEXT NOT NULL,
    "Item3QuantitySeries" TEXT NULL,
    "Item4NameSeries" TEXT NOT NULL,
    "Item4QuantitySeries" TEXT NULL,
    "Item5NameSeries" TEXT NOT NULL,
    "Item5QuantitySeries" TEXT NULL,
    "Item6NameSeries" TEXT NOT NULL,
    "Item6QuantitySeries" TEXT NULL,
    "Item7NameSeries" TEXT NOT NULL,
    "Item7QuantitySeries" TEXT NULL,
    "Item8NameSeries" TEXT NOT NULL,
    "Item8QuantitySeries" TEXT NULL,
    "Item9NameSeries" TEXT NOT NULL,
    "Item9QuantitySeries" TEXT NULL,
    "Item10NameSeries" TEXT NOT NULL,
    "Item10QuantitySeries" TEXT NULL,
    "Item11NameSeries" TEXT NOT NULL,
    "Item11QuantitySeries" TEXT NULL,
    "Item12NameSeries" TEXT NOT NULL,
    "Item12QuantitySeries" TEXT NULL,
    "Item1NameParallel" TEXT NOT NULL,
    "Item1QuantityParallel" TEXT NULL,
    "Item2NameParallel" TEXT NOT NULL,
    "Item2QuantityParallel" TEXT NULL,
    "Item3NameParallel" TEXT NOT NULL,
    "Item3QuantityParallel" TEXT NULL,
    "Item4NameParallel" TEXT NOT NULL,
    "Item4QuantityParallel" TEXT NULL,
    "Item5NameParallel" TEXT NOT NULL,
    "Item5QuantityParallel" TEXT NULL,
    "Item6NameParallel" TEXT NOT NULL,
    "Item6QuantityParallel" TEXT NULL,
    "Item7NameParallel" TEXT NOT NULL,
    "Item7QuantityParallel" TEXT NULL,
    "Item8NameParallel" TEXT NOT NULL,
    "Item8QuantityParallel" TEXT NULL,
    "Item9NameParallel" TEXT NOT NULL,
    "Item9QuantityParallel" TEXT NULL,
    "Item10NameParallel" TEXT NOT NULL,
    "Item10QuantityParallel" TEXT NULL,
    "Item11NameParallel" TEXT NOT NULL,
    "Item11QuantityParallel" TEXT NULL,
    "Item12NameParallel" TEXT NOT NULL,
    "Item12QuantityParallel" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "PressureDropComponent" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PressureDropComponent" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "ComponentType" TEXT NOT NULL,
    "B0_inwg" REAL NOT NULL,
    "B1_inwg" REAL NOT NULL,
    "B2_inwg" REAL NOT NULL,
    "B3_inwg" REAL NOT NULL,
    "MaxFaceVelocity_fpm" REAL NOT NULL
);


CREATE TABLE "Pump" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Pump" PRIMARY KEY AUTOINCREMENT,
    "PumpName" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "RPMTest" TEXT NULL,
    "RPMMax" TEXT NULL,
    "Weight" TEXT NULL
);


CREATE TABLE "PumpMotorFeatureMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PumpMotorFeatureMatrix" PRIMARY KEY AUTOINCREMENT,
    "MotorName" TEXT NOT NULL,
    "PumpScope" TEXT NOT NULL,
    "MotorSizeFeatureCode" TEXT NOT NULL,
    "MotorSizeFeatureValue" TEXT NOT NULL,
    "MotorTypeFeatureCode" TEXT NOT NULL,
    "MotorTypeFeatureValue" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL
);


CREATE TABLE "PumpMotorGroup" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PumpMotorGroup" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "MotorNameList" TEXT NOT NULL
);


CREATE TABLE "PumpQuantity" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PumpQuantity" PRIMARY KEY AUTOINCREMENT,
    "PumpId" INTEGER NOT NULL,
    "PumpType" TEXT NOT NULL,
    "PumpScope" TEXT NOT NULL,
    "PumpMotorGroupID" INTEGER NOT NULL,
    "FsType" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL
);


CREATE TABLE "PumpSizeFeatureMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PumpSizeFeatureMatrix" PRIMARY KEY AUTOINCREMENT,
    "PumpId" INTEGER NOT NULL,
    "PumpScope" TEXT NOT NULL,
    "PumpSeriesFeatureCode" TEXT NOT NULL,
    "PumpSeriesFeatureValue" TEXT NOT NULL,
    "PumpSizeFeatureCode" TEXT NOT NULL,
    "PumpSizeFeatureValue" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "RefrigerationChargeCircuits" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_RefrigerationChargeCircuits" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "ChargeC1_oz" TEXT NULL,
    "ChargeC2_oz" TEXT NULL,
    "ChargeC3_oz" TEXT NULL,
    "ChargeC4_oz" TEXT NULL,
    "ChargeC5_oz" TEXT NULL,
    "ChargeC6_oz" TEXT NULL,
    "ChargeC7_oz" TEXT NULL,
    "ChargeC8_oz" TEXT NULL,
    "AdjustmentFactor" REAL NOT NULL,
    "OilType" TEXT NOT NULL,
    "OilChargeC1_oz" TEXT NULL,
    "OilChargeC2_oz" TEXT NULL,
    "OilChargeC3_oz" TEXT NULL,
    "OilChargeC4_oz" TEXT NULL,
    "OilChargeC5_oz" TEXT NULL,
    "OilChargeC6_oz" TEXT NULL,
    "OilChargeC7_oz" TEXT NULL,
    "OilChargeC8_oz" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "SoundAttenuationComponent" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SoundAttenuationComponent" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "ComponentType" TEXT NOT NULL,
    "B0_inwg" REAL NOT NULL,
    "B1_inwg" REAL NOT NULL,
    "B2_inwg" REAL NOT NULL,
    "B3_inwg" REAL NOT NULL,
    "MaxFaceVelocity_fpm" REAL NOT NULL,
    "AttenuationLW1" REAL NOT NULL,
    "AttenuationLW2" REAL NOT NULL,
    "AttenuationLW3" REAL NOT NULL,
    "AttenuationLW4" REAL NOT NULL,
    "AttenuationLW5" REAL NOT NULL,
    "AttenuationLW6" REAL NOT NULL,
    "AttenuationLW7" REAL NOT NULL,
    "AttenuationLW8" REAL NOT NULL
);


CREATE TABLE "SplitPipingSchematic" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SplitPipingSchematic" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Filename" TEXT NOT NULL,
    "HeatPump" INTEGER NOT NULL,
    "MHGR" INTEGER NOT NULL,
    "HGB" INTEGER NOT NULL,
    "LAC" INTEGER NOT NULL,
    "SuctionDirection" TEXT NOT NULL
);


CREATE TABLE "SplitReheatValidationBypass" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SplitReheatValidationBypass" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Gen1" TEXT NOT NULL,
    "BoxSize1" TEXT NOT NULL,
    "FsType1" TEXT NOT NULL,
    "Gen2" TEXT NOT NULL,
    "Size2" TEXT NOT NULL,
    "FsType2" TEXT NOT NULL
);


CREATE TABLE "SystemBalanceMode" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SystemBalanceMode" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "OperatingMode" INTEGER NOT NULL,
    "InjectionState" TEXT NOT NULL,
    "CondenserSubcooling_dF" REAL NOT NULL,
    "SuctionSuperheat_dF" REAL NOT NULL
);


CREATE TABLE "UnitBlockLayerMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitBlockLayerMatrix" PRIMARY KEY AUTOINCREMENT,
    "LayerName" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitBlockLocation" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitBlockLocation" PRIMARY KEY AUTOINCREMENT,
    "BlockType" TEXT NOT NULL,
    "Location" INTEGER NOT NULL,
    "IsShippingSplit" INTEGER NOT NULL,
    "IsFinalFilter" INTEGER NOT NULL,
    "IsMainFilter" INTEGER NOT NULL,
    "IsSaPerfLiner" INTEGER NOT NULL,
    "IsRaPerfLiner" INTEGER NOT NULL,
    "IsPreheat" INTEGER NOT NULL,
    "IsAuxBlock" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitCatalogDrawing" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitCatalogDrawing" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "FileName" TEXT NOT NULL,
    "StorageLocation" TEXT NOT NULL,
    "DrawingType" INTEGER NOT NULL,
    "IsLandscape" INTEGER NOT NULL,
    "OldText" TEXT NOT NULL,
    "NewText" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitClearance" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitClearance" PRIMARY KEY AUTOINCREMENT,
    "Front_in" TEXT NOT NULL,
    "Back_in" TEXT NOT NULL,
    "Left_in" TEXT NOT NULL,
    "Right_in" TEXT NOT NULL,
    "Top_in" TEXT NOT NULL,
    "Bottom_in" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitDimension" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitDimension" PRIMARY KEY AUTOINCREMENT,
    "Height_in" REAL NOT NULL,
    "Length_in" REAL NOT NULL,
    "Width_in" REAL NOT NULL,
    "CgOffsetLength_in" REAL NOT NULL,
    "AirTunnelLength_in" REAL NOT NULL,
    "OAElectricPreheatLength_in" REAL NOT NULL,
    "OAElectricPreheatWidth_in" REAL NOT NULL,
    "CondenserSectionPosition_in" TEXT NULL,
    "CondenserSectionLength_in" TEXT NULL,
    "CondenserSectionWidth_in" TEXT NULL,
    "ExhaustFanSectionLength_in" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitDrawingCoil" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitDrawingCoil" PRIMARY KEY AUTOINCREMENT,
    "Type" TEXT NOT NULL,
    "Height_in" REAL NOT NULL,
    "Width_in" REAL NOT NULL,
    "Position" TEXT NOT NULL,
    "InletPosition1" TEXT NOT NULL,
    "OutletPosition1" TEXT NOT NULL,
    "InletPosition2" TEXT NOT NULL,
    "OutletPosition2" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "UnitDrawingCoilConnection" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitDrawingCoilConnection" PRIMARY KEY AUTOINCREMENT,
    "CoilType" TEXT NOT NULL,
    "InletDiameter_in" REAL NOT NULL,
    "OutletDiameter_in" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Validation" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Validation" PRIMARY KEY AUTOINCREMENT,
    "ValidationStage" INTEGER NOT NULL,
    "ComponentType" INTEGER NOT NULL,
    "Code" INTEGER NOT NULL,
    "Value" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "ValidationCompressorEnvelope" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ValidationCompressorEnvelope" PRIMARY KEY AUTOINCREMENT,
    "EnvelopeGroupName" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "Dataset" TEXT NOT NULL,
    "MinSpeed" REAL NOT NULL,
    "MaxSpeed" REAL NOT NULL
);


CREATE TABLE "Version" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Version" PRIMARY KEY AUTOINCREMENT,
    "MajorVersion" INTEGER NOT NULL,
    "MinorVersion" INTEGER NOT NULL,
    "UpdateDateTime" TEXT NOT NULL
);


CREATE TABLE "VFD" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_VFD" PRIMARY KEY AUTOINCREMENT,
    "MaxHorsePower" TEXT NULL,
    "Weight" TEXT NULL,
    "Description" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "Weight" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Weight" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Weight" TEXT NULL,
    "WeightLookup" INTEGER NULL,
    "CGX_in" TEXT NULL,
    "CGY_in" TEXT NULL,
    "CGZ_in" TEXT NULL,
    "BlockType" TEXT NOT NULL,
    "OperatingOnly" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL
);


CREATE TABLE "CompressorSpeed" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CompressorSpeed" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "CoolingId" INTEGER NOT NULL,
    "HeatingId" INTEGER NULL,
    CONSTRAINT "FK_CompressorSpeed_CompressorSpeedMode_CoolingId" FOREIGN KEY ("CoolingId") REFERENCES "CompressorSpeedMode" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CompressorSpeed_CompressorSpeedMode_HeatingId" FOREIGN KEY ("HeatingId") REFERENCES "CompressorSpeedMode" ("Id")
);


CREATE TABLE "CondenserBankPressureDrop" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CondenserBankPressureDrop" PRIMARY KEY AUTOINCREMENT,
    "CondenserBankPressureDropTypeId" INTEGER NOT NULL,
    "Area" TEXT NULL,
    "Description" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_CondenserBankPressureDrop_CondenserBankPressureDropType_CondenserBankPressureDropTypeId" FOREIGN KEY ("CondenserBankPressureDropTypeId") REFERENCES "CondenserBankPressureDropType" ("Id") ON DELETE CASCADE
);


CREATE TABLE "Damper" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Damper" PRIMARY KEY AUTOINCREMENT,
    "Width_in" REAL NOT NULL,
    "Height_in" REAL NOT NULL,
    "IsReliefDamper" INTEGER NOT NULL,
    "BladeWidth_in" TEXT NULL,
    "BladeLength_in" TEXT NULL,
    "BladeThickness_in" TEXT NULL,
    "DamperPressureDropId" INTEGER NOT NULL,
    CONSTRAINT "FK_Damper_DamperPressureDrop_DamperPressureDropId" FOREIGN KEY ("DamperPressureDropId") REFERENCES "DamperPressureDrop" ("Id") ON DELETE CASCADE
);


CREATE TABLE "CondenserBankFan" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CondenserBankFan" PRIMARY KEY AUTOINCREMENT,
    "Model" TEXT NULL,
    "Description" TEXT NULL,
    "OutdoorFanId" INTEGER NULL,
    "CalculateFanPerformance" INTEGER NOT NULL,
    "OutdoorFanMotorModel" TEXT NULL,
    "OutdoorFanQty" TEXT NULL,
    "OutdoorFanRPM" TEXT NULL,
    "OutdoorFanBankCFM" REAL NOT NULL,
    "OutdoorFanBankWatts" REAL NOT NULL,
    "OutdoorFanBankHeatingWatts" TEXT NULL,
    "OutdoorFanBankHeatingWatts_LowAmbient" TEXT NULL,
    "OutdoorFanBankHeatingTemperatureF_LowAmbient" TEXT NULL,
    "OutdoorFanFanEnergyIndex" TEXT NULL,
    "Pump1FanMotorModel" TEXT NULL,
    "Pump1Qty" TEXT NULL,
    "Pump1Watts" TEXT NULL,
    "Pump2FanMotorModel" TEXT NULL,
    "Pump2Qty" TEXT NULL,
    "Pump2Watts" TEXT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_CondenserBankFan_Fan_OutdoorFanId" FOREIGN KEY ("OutdoorFanId") REFERENCES "Fan" ("Id")
);


CREATE TABLE "FanQuantityCombinedFeature" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanQuantityCombinedFeature" PRIMARY KEY AUTOINCREMENT,
    "Notes" TEXT NOT NULL,
    "FanId" INTEGER NOT NULL,
    "MotorName" TEXT NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "FanType" INTEGER NOT NULL,
    "DriveType" INTEGER NOT NULL,
    "HasInletScreen" INTEGER NOT NULL,
    "IsFullWidthFan" INTEGER NOT NULL,
    "FeatureCode" TEXT NOT NULL,
    "FeatureValue" TEXT NOT NULL,
    "IsAvailable" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_FanQuantityCombinedFeature_Fan_FanId" FOREIGN KEY ("FanId") REFERENCES "Fan" ("Id") ON DELETE CASCADE
);


CREATE TABLE "FanQuantity" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_FanQuantity" PRIMARY KEY AUTOINCREMENT,
    "FanId" INTEGER NOT NULL,
    "FanMotorGroupId" INTEGER NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "FanType" INTEGER NOT NULL,
    "DriveType" INTEGER NOT NULL,
    "HasInletScreen" INTEGER NOT NULL,
    "IsAvailable" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_FanQuantity_FanMotorGroup_FanMotorGroupId" FOREIGN KEY ("FanMotorGroupId") REFERENCES "FanMotorGroup" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_FanQuantity_Fan_FanId" FOREIGN KEY ("FanId") REFERENCES "Fan" ("Id") ON DELETE CASCADE
);


CREATE TABLE "ListingData" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ListingData" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "ListingModel" TEXT NOT NULL,
    "ListingModel2" TEXT NOT NULL,
    "ListingDataTextId" INTEGER NOT NULL,
    "CoolingCapacity" TEXT NOT NULL,
    "CoolingCapacity2" TEXT NOT NULL,
    "CoolingEER" TEXT NOT NULL,
    "CoolingEER2" TEXT NOT NULL,
    "CoolingSEER" TEXT NOT NULL,
    "CoolingSEER2" TEXT NOT NULL,
    "CoolingIEER" TEXT NOT NULL,
    "HeatingHSPF" TEXT NOT NULL,
    "HeatingHSPF2" TEXT NOT NULL,
    "HeatingHighTempCapacity" TEXT NOT NULL,
    "HeatingHighTempCOP" TEXT NOT NULL,
    "HeatingHighTempCOP2" TEXT NOT NULL,
    "HeatingLowTempCapacity" TEXT NOT NULL,
    "HeatingLowTempCOP" TEXT NOT NULL,
    "ChillerIPLV" TEXT NOT NULL,
    "CoolingPartLoadCapacity" TEXT NOT NULL,
    "CoolingPartLoadEER" TEXT NOT NULL,
    "HeatingPartLoadCapacity" TEXT NOT NULL,
    "HeatingPartLoadCOP" TEXT NOT NULL,
    "DOASSupplyAirflow_SCFM" TEXT NOT NULL,
    "COPDOASConditionE" TEXT NOT NULL,
    "COPDOASConditionF" TEXT NOT NULL,
    "EATR" TEXT NOT NULL,
    "ISCOP2" TEXT NOT NULL,
    "ISMRE2" TEXT NOT NULL,
    "ISMRE2_70" TEXT NOT NULL,
    "MRC" TEXT NOT NULL,
    "MRE" TEXT NOT NULL,
    "DOASHeatingCapacity" TEXT NOT NULL,
    "ListedForUnitedStates" INTEGER NOT NULL,
    "ListedForCanada" INTEGER NOT NULL,
    "FsType2" TEXT NULL,
    "ConditionString2" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_ListingData_ListingDataText_ListingDataTextId" FOREIGN KEY ("ListingDataTextId") REFERENCES "ListingDataText" ("Id") ON DELETE CASCADE
);


CREATE TABLE "UnitBlockDetail" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitBlockDetail" PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "IsAirTunnel" INTEGER NOT NULL,
    "CanBeMirrored" INTEGER NOT NULL,
    "Length_in" TEXT NULL,
    "Height_in" TEXT NULL,
    "Width_in" TEXT NULL,
    "PlanShiftY_in" REAL NOT NULL,
    "ElevShiftY_in" REAL NOT NULL,
    "Dimension1" TEXT NOT NULL,
    "Dimension2" TEXT NOT NULL,
    "Text" TEXT NOT NULL,
    "TextLocation" TEXT NOT NULL,
    "InletFlangeLength_in" TEXT NULL,
    "OutletFlangeLength_in" TEXT NULL,
    "InletOpeningDim1" TEXT NOT NULL,
    "InletOpeningDim2" TEXT NOT NULL,
    "InletOpeningDim3" TEXT NOT NULL,
    "InletOpeningDim4" TEXT NOT NULL,
    "OutletOpeningDim1" TEXT NOT NULL,
    "OutletOpeningDim2" TEXT NOT NULL,
    "CgX_in" TEXT NULL,
    "CgY_in" TEXT NULL,
    "CgZ_in" TEXT NULL,
    "WeightBase" TEXT NULL,
    "WeightFudge" TEXT NULL,
    "WeightOperatingAdd" TEXT NULL,
    "Opening1DefinitionId" INTEGER NULL,
    "Opening1CenterPoint" TEXT NOT NULL,
    "Opening1Type" TEXT NOT NULL,
    "Opening2DefinitionId" INTEGER NULL,
    "Opening2CenterPoint" TEXT NOT NULL,
    "Opening2Type" TEXT NOT NULL,
    "FanType" TEXT NOT NULL,
    "ComponentType" TEXT NOT NULL,
    "PerfLinerArea" TEXT NULL,
    CONSTRAINT "FK_UnitBlockDetail_Opening_Opening1DefinitionId" FOREIGN KEY ("Opening1DefinitionId") REFERENCES "Opening" ("Id"),
    CONSTRAINT "FK_UnitBlockDetail_Opening_Opening2DefinitionId" FOREIGN KEY ("Opening2DefinitionId") REFERENCES "Opening" ("Id")
);


CREATE TABLE "AirMixer" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_AirMixer" PRIMARY KEY AUTOINCREMENT,
    "PressureDropComponentId" INTEGER NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Thickness_in" REAL NOT NULL,
    "Height_in" REAL NOT NULL,
    "Length_in" REAL NOT NULL,
    "Description" TEXT NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_AirMixer_PressureDropComponent_PressureDropComponentId" FOREIGN KEY ("PressureDropComponentId") REFERENCES "PressureDropComponent" ("Id") ON DELETE CASCADE
);


CREATE TABLE "PumpData" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PumpData" PRIMARY KEY AUTOINCREMENT,
    "PumpId" INTEGER NOT NULL,
    "Model" TEXT NOT NULL,
    "GPM" REAL NOT NULL,
    "Head" REAL NOT NULL,
    "Diameter" REAL NOT NULL,
    "HP_NOL" REAL NOT NULL,
    "BHP" REAL NOT NULL,
    "RPM" REAL NOT NULL,
    CONSTRAINT "FK_PumpData_Pump_PumpId" FOREIGN KEY ("PumpId") REFERENCES "Pump" ("Id") ON DELETE CASCADE
);


CREATE TABLE "Filter" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Filter" PRIMARY KEY AUTOINCREMENT,
    "SoundAttenuationComponentId" INTEGER NOT NULL,
    "Notes" TEXT NULL,
    "IsOutsideAirFilter" INTEGER NOT NULL,
    "IsOutsideAirHeatWheelFilter" INTEGER NOT NULL,
    "IsExhaustAirHeatWheelFilter" INTEGER NOT NULL,
    "IsCoilPreFilter" INTEGER NOT NULL,
    "IsCoilFilter" INTEGER NOT NULL,
    "IsFinalPreFilter" INTEGER NOT NULL,
    "IsFinalFilter" INTEGER NOT NULL,
    "Efficiency" TEXT NULL,
    "Rating" INTEGER NULL,
    "Type" INTEGER NOT NULL,
    "Thickness" REAL NOT NULL,
    "Filter1Quantity" INTEGER NOT NULL,
    "Filter1Height" REAL NOT NULL,
    "Filter1Length" REAL NOT NULL,
    "Filter2Quantity" INTEGER NOT NULL,
    "Filter2Height" REAL NOT NULL,
    "Filter2Length" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_Filter_SoundAttenuationComponent_SoundAttenuationComponentId" FOREIGN KEY ("SoundAttenuationComponentId") REFERENCES "SoundAttenuationComponent" ("Id") ON DELETE CASCADE
);


CREATE TABLE "SoundAttenuator" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SoundAttenuator" PRIMARY KEY AUTOINCREMENT,
    "SoundAttenuationComponentId" INTEGER NOT NULL,
    "Thickness_in" REAL NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Height_in" REAL NOT NULL,
    "Length_in" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_SoundAttenuator_SoundAttenuationComponent_SoundAttenuationComponentId" FOREIGN KEY ("SoundAttenuationComponentId") REFERENCES "SoundAttenuationComponent" ("Id") ON DELETE CASCADE
);


CREATE TABLE "SystemBalance" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_SystemBalance" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "CoolingId" INTEGER NOT NULL,
    "HeatingId" INTEGER NULL,
    "VaporInjectionId" INTEGER NULL,
    "WetInjectionId" INTEGER NULL,
    CONSTRAINT "FK_SystemBalance_SystemBalanceMode_CoolingId" FOREIGN KEY ("CoolingId") REFERENCES "SystemBalanceMode" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_SystemBalance_SystemBalanceMode_HeatingId" FOREIGN KEY ("HeatingId") REFERENCES "SystemBalanceMode" ("Id"),
    CONSTRAINT "FK_SystemBalance_SystemBalanceMode_VaporInjectionId" FOREIGN KEY ("VaporInjectionId") REFERENCES "SystemBalanceMode" ("Id"),
    CONSTRAINT "FK_SystemBalance_SystemBalanceMode_WetInjectionId" FOREIGN KEY ("WetInjectionId") REFERENCES "SystemBalanceMode" ("Id")
);


CREATE TABLE "OpeningDamperMatrix" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_OpeningDamperMatrix" PRIMARY KEY AUTOINCREMENT,
    "OpeningType" INTEGER NOT NULL,
    "OpeningId" INTEGER NOT NULL,
    "OpeningQuantity" INTEGER NOT NULL,
    "DamperId" INTEGER NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_OpeningDamperMatrix_Damper_DamperId" FOREIGN KEY ("DamperId") REFERENCES "Damper" ("Id"),
    CONSTRAINT "FK_OpeningDamperMatrix_Opening_OpeningId" FOREIGN KEY ("OpeningId") REFERENCES "Opening" ("Id") ON DELETE CASCADE
);


CREATE TABLE "UnitBlock" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_UnitBlock" PRIMARY KEY AUTOINCREMENT,
    "BlockType" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "UnitBlockDetailId" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_UnitBlock_UnitBlockDetail_UnitBlockDetailId" FOREIGN KEY ("UnitBlockDetailId") REFERENCES "UnitBlockDetail" ("Id") ON DELETE CASCADE
);


CREATE TABLE "ModelDX" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelDX" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "CompressorModel" TEXT NOT NULL,
    "ModulationValueCooling" TEXT NULL,
    "ModulationValueHeating" TEXT NULL,
    "SystemNumber" INTEGER NOT NULL,
    "SystemBalanceId" INTEGER NULL,
    "CompressorSpeedId" INTEGER NULL,
    "CompressorStagingId" INTEGER NULL,
    "IndoorHeatExchangerModel" TEXT NOT NULL,
    "IndoorHeatExchanger1Circuit" TEXT NOT NULL,
    "IndoorHeatExchanger1Code" TEXT NOT NULL,
    "IndoorHeatExchanger2Circuit" TEXT NOT NULL,
    "IndoorHeatExchanger2Code" TEXT NOT NULL,
    "OutdoorHeatExchangerModel" TEXT NOT NULL,
    "OutdoorHeatExchangerQuantity" INTEGER NOT NULL,
    "OutdoorHeatExchangerCircuit" TEXT NOT NULL,
    "OutdoorHeatExchangerCode" TEXT NOT NULL,
    "OutdoorDesuperheaterModel" TEXT NOT NULL,
    "OutdoorFanBankCode" TEXT NOT NULL,
    "OutdoorFanBankModel" TEXT NOT NULL,
    "InjectionBrazedPlateModel" TEXT NOT NULL,
    "ChillerFlowRateMinimumPartLoad" REAL NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_ModelDX_CompressorSpeed_CompressorSpeedId" FOREIGN KEY ("CompressorSpeedId") REFERENCES "CompressorSpeed" ("Id"),
    CONSTRAINT "FK_ModelDX_CompressorStaging_CompressorStagingId" FOREIGN KEY ("CompressorStagingId") REFERENCES "CompressorStaging" ("Id"),
    CONSTRAINT "FK_ModelDX_SystemBalance_SystemBalanceId" FOREIGN KEY ("SystemBalanceId") REFERENCES "SystemBalance" ("Id")
);


CREATE TABLE "ModelDXCondensingUnit" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ModelDXCondensingUnit" PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "CompressorModel" TEXT NOT NULL,
    "ModulationValueCooling" TEXT NULL,
    "ModulationValueHeating" TEXT NULL,
    "SystemNumber" INTEGER NOT NULL,
    "SystemBalanceID" INTEGER NULL,
    "CompressorSpeedID" INTEGER NULL,
    "CompressorStagingID" INTEGER NULL,
    "OutdoorHeatExchangerModel" TEXT NOT NULL,
    "OutdoorHeatExchangerQuantity" INTEGER NOT NULL,
    "OutdoorHeatExchangerCircuit" TEXT NOT NULL,
    "OutdoorHeatExchangerCode" TEXT NULL,
    "OutdoorDesuperheaterModel" TEXT NULL,
    "OutdoorFanBankCode" TEXT NULL,
    "OutdoorFanBankModel" TEXT NULL,
    "IsCompressorized" INTEGER NOT NULL,
    "Gen" TEXT NOT NULL,
    "BoxSize" TEXT NOT NULL,
    "Size" TEXT NOT NULL,
    "Voltage" TEXT NOT NULL,
    "ConditionString" TEXT NOT NULL,
    "FsType" TEXT NOT NULL,
    CONSTRAINT "FK_ModelDXCondensingUnit_CompressorSpeed_CompressorSpeedID" FOREIGN KEY ("CompressorSpeedID") REFERENCES "CompressorSpeed" ("Id"),
    CONSTRAINT "FK_ModelDXCondensingUnit_CompressorStaging_CompressorStagingID" FOREIGN KEY ("CompressorStagingID") REFERENCES "CompressorStaging" ("Id"),
    CONSTRAINT "FK_ModelDXCondensingUnit_SystemBalance_SystemBalanceID" FOREIGN KEY ("SystemBalanceID") REFERENCES "SystemBalance" ("Id")
);


CREATE INDEX "IX_AirMixer_PressureDropComponentId" ON "AirMixer" ("PressureDropComponentId");


CREATE INDEX "IX_CompressorSpeed_CoolingId" ON "CompressorSpeed" ("CoolingId");


CREATE INDEX "IX_CompressorSpeed_HeatingId" ON "CompressorSpeed" ("HeatingId");


CREATE INDEX "IX_CondenserBankFan_OutdoorFanId" ON "CondenserBankFan" ("OutdoorFanId");


CREATE INDEX "IX_CondenserBankPressureDrop_CondenserBankPressureDropTypeId" ON "CondenserBankPressureDrop" ("CondenserBankPressureDropTypeId");


CREATE INDEX "IX_Damper_DamperPressureDropId" ON "Damper" ("DamperPressureDropId");


CREATE INDEX "IX_FanQuantity_FanId" ON "FanQuantity" ("FanId");


CREATE INDEX "IX_FanQuantity_FanMotorGroupId" ON "FanQuantity" ("FanMotorGroupId");


CREATE INDEX "IX_FanQuantityCombinedFeature_FanId" ON "FanQuantityCombinedFeature" ("FanId");


CREATE INDEX "IX_Filter_SoundAttenuationComponentId" ON "Filter" ("SoundAttenuationComponentId");


CREATE INDEX "IX_ListingData_ListingDataTextId" ON "ListingData" ("ListingDataTextId");


CREATE INDEX "IX_ModelDX_CompressorSpeedId" ON "ModelDX" ("CompressorSpeedId");


CREATE INDEX "IX_ModelDX_CompressorStagingId" ON "ModelDX" ("CompressorStagingId");


CREATE INDEX "IX_ModelDX_SystemBalanceId" ON "ModelDX" ("SystemBalanceId");


CREATE INDEX "IX_ModelDXCondensingUnit_CompressorSpeedID" ON "ModelDXCondensingUnit" ("CompressorSpeedID");


CREATE INDEX "IX_ModelDXCondensingUnit_CompressorStagingID" ON "ModelDXCondensingUnit" ("CompressorStagingID");


CREATE INDEX "IX_ModelDXCondensingUnit_SystemBalanceID" ON "ModelDXCondensingUnit" ("SystemBalanceID");


CREATE INDEX "IX_OpeningDamperMatrix_DamperId" ON "OpeningDamperMatrix" ("DamperId");


CREATE INDEX "IX_OpeningDamperMatrix_OpeningId" ON "OpeningDamperMatrix" ("OpeningId");


CREATE INDEX "IX_PumpData_PumpId" ON "PumpData" ("PumpId");


CREATE INDEX "IX_SoundAttenuator_SoundAttenuationComponentId" ON "SoundAttenuator" ("SoundAttenuationComponentId");


CREATE INDEX "IX_SystemBalance_CoolingId" ON "SystemBalance" ("CoolingId");


CREATE INDEX "IX_SystemBalance_HeatingId" ON "SystemBalance" ("HeatingId");


CREATE INDEX "IX_SystemBalance_VaporInjectionId" ON "SystemBalance" ("VaporInjectionId");


CREATE INDEX "IX_SystemBalance_WetInjectionId" ON "SystemBalance" ("WetInjectionId");


CREATE INDEX "IX_UnitBlock_UnitBlockDetailId" ON "UnitBlock" ("UnitBlockDetailId");


CREATE INDEX "IX_UnitBlockDetail_Opening1DefinitionId" ON "UnitBlockDetail" ("Opening1DefinitionId");


CREATE INDEX "IX_UnitBlockDetail_Opening2DefinitionId" ON "UnitBlockDetail" ("Opening2DefinitionId");
