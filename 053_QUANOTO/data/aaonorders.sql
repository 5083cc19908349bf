-- The orders database in its base form: the tables as they stood before the schema updates that
-- SqlOrderRepository.GetUpdateProcesses applies (JobScenario, nameplates, options, lead times,
-- input sources, documents, job sharing and unit price details are made by those updates, and
-- OrderDetail, OrderDetailAdder, OrderHeader, OrderStatus, RepOrderInfo, SpecialInfo and
-- UnitPerformanceValues get their later columns from them), with the lookup rows the
-- repository reads. The program opens it, sees RequiresDBUpdate and runs the updates.

create table "OrderHeader"
(
    "Id" INTEGER NOT NULL,
    "OrderGUID" TEXT,
    "JobName" TEXT,
    "JobNumber" TEXT,
    "JobDescription" TEXT,
    "SpecialNotes" TEXT,
    "CustomerContact" TEXT,
    "QUANOTOContact" TEXT,
    "CustomerPO" TEXT,
    "ShopOrderNo" TEXT,
    "Rep1" TEXT,
    "Rep2" TEXT,
    "ReqShipDate" INTEGER,
    "HFA" INTEGER,
    "RTP" INTEGER,
    "ShipVia" TEXT,
    "Allowed" INTEGER,
    "PPDAdd" INTEGER,
    "Collect" INTEGER,
    "NotifyName" TEXT,
    "NotifyHours" INTEGER,
    "NotifyPhone" TEXT,
    "BTU" REAL,
    "CustomerID" TEXT,
    "CustomerName" TEXT,
    "CustomerAddress1" TEXT,
    "CustomerAddress2" TEXT,
    "CustomerCity" TEXT,
    "CustomerState" TEXT,
    "CustomerCountry" TEXT,
    "CustomerZip" TEXT,
    "CustomerContactName" TEXT,
    "CustomerEmail" TEXT,
    "CustomerTel" TEXT,
    "CustomerFax" TEXT,
    "ShipName" TEXT,
    "ShipAddress1" TEXT,
    "ShipAddress2" TEXT,
    "ShipCity" TEXT,
    "ShipState" TEXT,
    "ShipCountry" TEXT,
    "ShipZip" TEXT,
    "RepMult" REAL,
    "MarkUp" NUMERIC,
    "ShipZone" TEXT,
    "SiteAltitude" INTEGER,
    "ActivityDate" INTEGER,
    "RepContact" TEXT,
    "OrderedBy" TEXT,
    "PriceVer" REAL,
    "TotalListPrice" NUMERIC,
    "ShippingCharge" TEXT,
    "SalesTax" NUMERIC,
    "TaxID" TEXT,
    "NetItem1_Desc" TEXT,
    "NetItem1_Price" NUMERIC,
    "NetItem2_Desc" TEXT,
    "NetItem2_Price" NUMERIC,
    "NetItem3_Desc" TEXT,
    "NetItem3_Price" NUMERIC,
    "NetItem4_Desc" TEXT,
    "NetItem4_Price" NUMERIC,
    "RepCommission" NUMERIC,
    "RepTotalOrderPrice" NUMERIC,
    "Rep3" TEXT,
    "Rep4" TEXT,
    "Rep1ComPer" REAL,
    "Rep2ComPer" REAL,
    "Rep3ComPer" REAL,
    "Rep4ComPer" REAL,
    "VersionCheck" TEXT,
    "OrigSerial" TEXT,
    "EngName" TEXT,
    "EngAddress1" TEXT,
    "EngAddress2" TEXT,
    "EngCity" TEXT,
    "EngState" TEXT,
    "EngCountry" TEXT,
    "EngZip" TEXT,
    "ThirdParty" INTEGER,
    "MarketingCode" TEXT,
    "StockOrderID" TEXT,
    "ReserveStatus" TEXT,
    "DirectSell" INTEGER,
    "Buy_Resell" INTEGER,
    "NewConstruction" INTEGER,
    "Renovation" INTEGER,
    "IsDeleted" INTEGER DEFAULT 0,
    "LastUploadedDate" INTEGER,
    "LastModifiedDate" INTEGER,
    "Owner" TEXT,
    "OrderPermissionID" INTEGER,
    "IsDirty" INTEGER,
    "IsCratingOff" INTEGER,
    "NationalID" INTEGER,
    "TulsaFreightCharges" REAL,
    "LongviewFreightCharges" REAL,
    "WHWVFreightCharges" REAL,
    "IsPrePay" INTEGER,
    PRIMARY KEY("Id")
);

create table "OrderDetail"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "OrderDetailGUID" TEXT,
    "OrderGUID" TEXT,
    "OrdQty" INTEGER,
    "ProductDesc" TEXT,
    "Tag" TEXT,
    "ListPrice" NUMERIC,
    "SpecialPrice" NUMERIC,
    "SpecialInfo" TEXT,
    "CFM" REAL,
    "MaDB" REAL,
    "MaWB" REAL,
    "HeatMaDB" REAL,
    "HeatMaWB" REAL,
    "OaCFM" REAL,
    "OADB" REAL,
    "OaWb" REAL,
    "HeatOaDB" REAL,
    "HeatOaWB" REAL,
    "RaCFM" REAL,
    "RaDB" REAL,
    "RaWB" REAL,
    "HeatRaDB" REAL,
    "HeatRaWB" REAL,
    "EvapBypass" REAL,
    "SupplySP" REAL,
    "ReturnSP" REAL,
    "DirtSP" REAL,
    "FLType" TEXT,
    "CoolGPM" REAL,
    "GlyPer" REAL,
    "CoolTemp" REAL,
    "PreHeatFLType" TEXT,
    "PreHeatGlylPer" REAL,
    "PreHeatTemp" REAL,
    "PreHeatGPM" REAL,
    "PreHeatPSIG" REAL,
    "HeatMinCFM4VAV" REAL,
    "HeatInLADB" REAL,
    "HeatFLType" TEXT,
    "HeatGlylPer" REAL,
    "HeatTemp" REAL,
    "HeatGPM" REAL,
    "HeatPSIG" REAL,
    "OACFMBypass" REAL,
    "HeatOaCFMBypass" REAL,
    "ExCFM" REAL,
    "ExhByCFM" REAL,
    "HeatExCFM" REAL,
    "HeatExhByCFM" REAL,
    "HWType" REAL,
    "UnitID" TEXT,
    "ConditionsChanged" INTEGER,
    "TotalWeight" REAL,
    "RFCurbSpecial1" TEXT,
    "RFCurbSpecial2" TEXT,
    "RLOutputData" TEXT,
    "BaseLength" REAL,
    "TotalLength" REAL,
    "CoolLWT" REAL,
    "SupplyFanData" TEXT,
    "ReturnFanData" TEXT,
    "HWAlt" TEXT,
    "Split1Length" REAL,
    "Split2Length" REAL,
    "ReturnBypass" REAL,
    "ReHeatTemp" REAL,
    "PartNo" TEXT,
    "OptExCFM" REAL,
    "CoolGPM2" REAL,
    "BuildPD" REAL,
    "InitTemp" REAL,
    "FinalTemp" REAL,
    "ExternalVol" REAL,
    "PipingOpWeight" REAL,
    "PipingShipWeight" REAL,
    "PipingPrice" NUMERIC,
    "Multiplier" REAL,
    "Unit_ShipDate" INTEGER,
    "Unit_Type" TEXT,
    "Unit_Size" TEXT,
    "AirFlow" TEXT,
    "Voltage" TEXT,
    "Assembly" TEXT,
    "Wiring" TEXT,
    "Painting" TEXT,
    "Unit_Length" REAL,
    "Unit_Height" REAL,
    "Unit_Width" REAL,
    "Rail" TEXT,
    "Altitude" REAL,
    "UnitSPA" TEXT,
    "Wheel_Model" TEXT,
    "TotalModule" REAL,
    "ListpriceM1" NUMERIC,
    "ListpriceM2" NUMERIC,
    "ListpriceM3" NUMERIC,
    "ListpriceM4" NUMERIC,
    "ListpriceM5" NUMERIC,
    "ListpriceM6" NUMERIC,
    "ListpriceM7" NUMERIC,
    "ListpriceM8" NUMERIC,
    "ListpriceM9" NUMERIC,
    "ListTotal" NUMERIC,
    "TDirtDP" REAL,
    "TFilterDp" REAL,
    "TCoolDp" REAL,
    "THeatDp" REAL,
    "TReheatDp" REAL,
    "TWheelDp" REAL,
    "TotalDp1" REAL,
    "TotalDp2" REAL,
    "PreheatFlag" REAL,
    "OADB0" REAL,
    "OAWB0" REAL,
    "OADB1" REAL,
    "OAWB1" REAL,
    "RADB0" REAL,
    "RAWB0" REAL,
    "RADB1" REAL,
    "RAWB1" REAL,
    "SACFM" REAL,
    "RABPCFM" REAL,
    "MXBPCFM" REAL,
    "DesireDB0" REAL,
    "RelHM" REAL,
    "Starty" REAL,
    "EntWb1" REAL,
    "LvgWb1" REAL,
    "LvgWbPH1" REAL,
    "SAESP" REAL,
    "EAESP" REAL,
    "LVGDB0" REAL,
    "LVGWB0" REAL,
    "MotorBtu" REAL,
    "ReturnFanData_2" TEXT,
    "PR2_Code" TEXT,
    "HeatGPM2" REAL,
    "HeatBuildPD" REAL,
    "HeatInitTemp" REAL,
    "HeatFinalTemp" REAL,
    "HeatExternalVol" REAL,
    "HeatPipingOpWeight" REAL,
    "HeatPipingShipWeight" REAL,
    "HeatPipingPrice" NUMERIC,
    "ReducedCFM" REAL,
    "ReducedOACFM" REAL,
    "ReducedMADB" REAL,
    "ReducedMAWB" REAL,
    "V208" REAL,
    "OutsideSP" REAL,
    "ExhaustSP" REAL,
    "DraftUnit" INTEGER,
    "CompCap" REAL,
    "SplitSysID" TEXT,
    "HeatSizing" REAL,
    "DischargeLoss" REAL,
    "SuctionLoss" REAL,
    "LiquidLoss" REAL,
    "LineSizeData" TEXT,
    "FLLeavingTemp" REAL,
    "WSE_Operation" REAL,
    "WSE_FLTemp" REAL,
    "DesireGasDB0" REAL,
    "MinVAVSP" REAL,
    "PreHeatLVTemp" REAL,
    "OptElectricPreheat" REAL,
    "SST" REAL,
    "TotalExhaustDP" REAL,
    "RADamperDP" REAL,
    "EXAESP" REAL,
    "EXADamperDP" REAL,
    "OAESP" REAL,
    "OADamperDP" REAL,
    "SupplyFanSPData" TEXT,
    "ReturnFanSPData" TEXT,
    "ExhaustFanSPData" TEXT,
    "StockOrderID" TEXT,
    "ModelID" TEXT,
    "AvailableDate" INTEGER,
    "ReducedMADBHeat" REAL,
    "ReducedMAWBHeat" REAL,
    "SelectedFanSpeed" TEXT,
    "SelectedFanSpeedPartialLoad" TEXT,
    "LastUploadedDate" INTEGER,
    "LastModifiedDate" INTEGER,
    "IsDeleted" INTEGER DEFAULT 0,
    "IsRecycled" INTEGER DEFAULT 0,
    "ParentGUID" TEXT,
    "PriorityIndex" INTEGER,
    "OperatingConditions" TEXT,
    FOREIGN KEY("JobID") REFERENCES "OrderHeader"("Id") ON DELETE CASCADE,
    PRIMARY KEY("Id")
);

create table "OrderDetailAdder"
(
    "UnitDetailId" INTEGER,
    "AdderDetailId" INTEGER,
    "OrderHeaderId" INTEGER,
    "AdderId" INTEGER
);

create table "OrderDetailTag"
(
    "Id" INTEGER NOT NULL,
    "OrderDetailTagGUID" TEXT,
    "OrderGUID" TEXT,
    "ItemNo" INTEGER,
    "OrderDetailGUID" TEXT,
    "Tag" TEXT,
    "IsDeleted" INTEGER DEFAULT 0,
    PRIMARY KEY("Id")
);

create table "SpecialInfo"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "SpecialInfoGUID" TEXT,
    "OrderGUID" TEXT,
    "OrderDetailGUID" TEXT,
    "UnitID" INTEGER,
    "Desc" TEXT,
    "AddDeduct" REAL,
    "SBA" TEXT,
    "ModuleID" TEXT,
    "ModuleTP" TEXT,
    "Saved" TEXT,
    "TitleType" TEXT,
    "Model" TEXT,
    "Status" TEXT,
    "Site" TEXT,
    "Disclaimer" TEXT,
    "UnitType" TEXT,
    "ControlString" TEXT,
    "CreatedOn" INTEGER,
    "ExpiresOn" INTEGER,
    "CreatedBy" TEXT,
    "WebEcatCode" TEXT,
    "Features" TEXT,
    "Keywords" TEXT,
    "KeywordCodes" TEXT,
    "Notes" TEXT,
    "SoiText" TEXT,
    "SpaType" TEXT,
    "LastUploadedDate" INTEGER,
    "LastModifiedDate" INTEGER,
    "IsDeleted" INTEGER DEFAULT 0,
    PRIMARY KEY("Id")
);

create table "OrderStatus"
(
    "Id" INTEGER NOT NULL,
    "OrderStatusGUID" TEXT,
    "OrderGUID" TEXT,
    "StatusID" INTEGER,
    "IsLocked" INTEGER,
    "JobID" INTEGER,
    "BidDate" INTEGER,
    "OrderDate" INTEGER,
    "DeliveryDate" INTEGER,
    "SnoozeDate" INTEGER,
    "SnoozeCount" INTEGER,
    "SpecTypeID" INTEGER,
    "LastUploadedDate" INTEGER,
    "LastModifiedDate" INTEGER,
    "ArchiveReasonID" INTEGER,
    "IsDeleted" INTEGER DEFAULT 0,
    "Description" TEXT,
    PRIMARY KEY("Id")
);

create table "RepOrderInfo"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "ContactName" TEXT,
    "ContactEmail" TEXT,
    "CompanyName" TEXT,
    "RepNumber" TEXT,
    "RepComPer" REAL,
    "AccountID" INTEGER,
    "RepOrderInfoTypeId" INTEGER,
    PRIMARY KEY("Id")
);

create table "RepOrderInfoType"
(
    "Id" INTEGER NOT NULL,
    "Description" TEXT,
    PRIMARY KEY("Id")
);

create table "UnitPerformanceValues"
(
    "Id" INTEGER NOT NULL,
    "OrderDetailID" INTEGER,
    "PerformanceValues" TEXT,
    "UnitPerformanceValuesGUID" TEXT,
    "OrderDetailGUID" TEXT,
    PRIMARY KEY("Id")
);

create table "CreditInfo"
(
    "Id" INTEGER NOT NULL,
    "CreditInfoGUID" TEXT,
    "JobID" INTEGER,
    "OrderGUID" TEXT,
    "EstimatedCompletionDate" INTEGER,
    "SameasShipTo" INTEGER,
    "JobLocationAddress" TEXT,
    "JobLocationCity" TEXT,
    "JobLocationState" TEXT,
    "JobLocationZip" TEXT,
    "JobLocationCountry" TEXT,
    "OwnerName" TEXT,
    "OwnerAddress" TEXT,
    "OwnerCity" TEXT,
    "OwnerState" TEXT,
    "OwnerCountry" TEXT,
    "OwnerZip" TEXT,
    "OwnerFax" TEXT,
    "OwnerEmail" TEXT,
    "OwnerPhone" TEXT,
    "ContractorName" TEXT,
    "ContractorAddress" TEXT,
    "ContractorCity" TEXT,
    "ContractorState" TEXT,
    "ContractorCountry" TEXT,
    "ContractorZip" TEXT,
    "ContractorContactName" TEXT,
    "ContractorEmail" TEXT,
    "ContractorPhone" TEXT,
    "ContractorFax" TEXT,
    "PrimeContractorName" TEXT,
    "PrimeContractorAddress" TEXT,
    "PrimeContractorCity" TEXT,
    "PrimeContractorState" TEXT,
    "PrimeContractorCountry" TEXT,
    "PrimeContractorZip" TEXT,
    "PrimeContractorContactName" TEXT,
    "PrimeContractorEmail" TEXT,
    "PrimeContractorPhone" TEXT,
    "PrimeContractorFax" TEXT,
    "SubContractorName" TEXT,
    "SubContractorAddress" TEXT,
    "SubContractorCity" TEXT,
    "SubContractorState" TEXT,
    "SubContractorCountry" TEXT,
    "SubContractorZip" TEXT,
    "SubContractorContactName" TEXT,
    "SubContractorEmail" TEXT,
    "SubContractorPhone" TEXT,
    "SubContractorFax" TEXT,
    "SuretyName" TEXT,
    "SuretyAddress" TEXT,
    "SuretyCity" TEXT,
    "SuretyState" TEXT,
    "SuretyCountry" TEXT,
    "SuretyZip" TEXT,
    "SuretyFax" TEXT,
    "SuretyPhone" TEXT,
    "SuretyEmail" TEXT,
    "ShippingState" TEXT,
    "TaxStatusID" INTEGER,
    "LastUploadedDate" INTEGER,
    "LastModifiedDate" INTEGER,
    "IsDeleted" INTEGER DEFAULT 0,
    "CustJobRelId" INTEGER,
    "JobTypeId" INTEGER,
    PRIMARY KEY("Id")
);

create table "UserOrdHdrConfig"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "OrderGUID" TEXT,
    "UserOrdHdrConfigGUID" TEXT,
    "IsShipDatePerJob" INTEGER,
    "IsMultiplierPerJob" INTEGER,
    "LastUpdateId" TEXT,
    PRIMARY KEY("Id")
);

create table "UserOrdDtlConfig"
(
    "Id" INTEGER NOT NULL,
    "ItemNo" INTEGER,
    "OrderDetailGUID" TEXT,
    "UserOrdDtlConfigGUID" TEXT,
    "IsHeatAirflowSynced" INTEGER,
    "PriceVersion" NUMERIC,
    PRIMARY KEY("Id")
);

create table "OrderChangeHistory"
(
    "Id" INTEGER NOT NULL,
    "UserId" TEXT,
    "OrderId" INTEGER,
    "EntityId" INTEGER,
    "EntityName" TEXT,
    "ChangeTypeId" INTEGER,
    "ChangeDate" DATETIME,
    PRIMARY KEY("Id")
);

create table "OrderDetailError"
(
    "Id" INTEGER NOT NULL,
    "ItemNo" INTEGER,
    "ErrorCode" INTEGER,
    "ErrorMessage" TEXT,
    PRIMARY KEY("Id")
);

create table "SplitUnitDetail"
(
    "AHUId" INTEGER,
    "CUId" INTEGER,
    "SplitSysId" INTEGER,
    "SplitUnitTypeId" INTEGER
);

create table "ForecastableOH"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "IsForecastable" INTEGER,
    "ForecasterName" TEXT,
    "ForecasterEmail" TEXT,
    PRIMARY KEY("Id")
);

create table "ForecastableOD"
(
    "Id" INTEGER NOT NULL,
    "OrderDetailId" INTEGER,
    "IsForecastable" INTEGER,
    PRIMARY KEY("Id")
);

create table "OrderProbabilityPercentage"
(
    "Id" INTEGER NOT NULL,
    "JobID" INTEGER,
    "Percentage" INTEGER,
    PRIMARY KEY("Id")
);

create table "ProbabilityPercentage"
(
    "Id" INTEGER NOT NULL,
    "SpecTypeID" INTEGER,
    "StatusID" INTEGER,
    "Probability" INTEGER,
    PRIMARY KEY("Id")
);

create table "JobNbrSeq"
(
    "Id" INTEGER NOT NULL,
    "NextNbr" INTEGER,
    PRIMARY KEY("Id")
);

create table "JobType"
(
    "Id" INTEGER NOT NULL,
    "TypeOfJob" TEXT,
    PRIMARY KEY("Id")
);

create table "MarketingCode"
(
    "Id" INTEGER NOT NULL,
    "Code" TEXT,
    PRIMARY KEY("Id")
);

create table "Status"
(
    "Id" INTEGER NOT NULL,
    "StatusName" TEXT,
    "IsActiveStatus" INTEGER,
    PRIMARY KEY("Id")
);

create table "SpecType"
(
    "Id" INTEGER NOT NULL,
    "SpecName" TEXT,
    PRIMARY KEY("Id")
);

create table "ArchiveReason"
(
    "Id" INTEGER NOT NULL,
    "Description" TEXT,
    "IsDescriptionRequired" INTEGER,
    PRIMARY KEY("Id")
);

create table "CustomerJobRelation"
(
    "Id" INTEGER NOT NULL,
    "Relationship" TEXT,
    PRIMARY KEY("Id")
);

create table "Version"
(
    "Id" INTEGER NOT NULL,
    "Date" INTEGER,
    "VersionNo" REAL,
    "CurrentUpdateId" INTEGER,
    PRIMARY KEY("Id")
);

create table "OrderGridSetting"
(
    "Id" INTEGER NOT NULL,
    "ColumnName" TEXT,
    "IsSelected" INTEGER,
    "IsDefault" INTEGER,
    PRIMARY KEY("Id")
);

-- Column positions as SqlNationalAccountRepository reads them (Id, AccountName, -, IsActive, -,
-- RepName, RepEmail).
create table "NationalAccount"
(
    "Id" INTEGER NOT NULL,
    "AccountName" TEXT,
    "NationalAccountId" INTEGER,
    "IsActive" INTEGER,
    "RepNumber" TEXT,
    "RepName" TEXT,
    "RepEmail" TEXT,
    "CreatedDate" DATETIME,
    PRIMARY KEY("Id")
);

create index idx_OrderDetail_JobID on OrderDetail(JobID);
create index idxOrderDetailTag_ItemNo on OrderDetailTag(ItemNo);
create index idxOrderDetailError_ItemNo on OrderDetailError(ItemNo);

insert into Version (Id, Date, VersionNo, CurrentUpdateId) values (1, 0, 3.52, 0);
insert into JobNbrSeq (Id, NextNbr) values (1, 1);
insert into Status (Id, StatusName, IsActiveStatus) values
    (1, 'New Work', 1), (2, 'Final Selection', 1), (3, 'Quote', 1), (4, 'Submittal', 1), (5, 'Order', 1), (6, 'Archive', 0);
insert into SpecType (Id, SpecName) values (1, 'Base Spec'), (2, 'Alternate'), (3, 'Design Build'), (4, 'Not Specified');
insert into JobType (Id, TypeOfJob) values (1, 'Commercial'), (2, 'Government'), (3, 'Residential');
insert into MarketingCode (Id, Code) values (1, 'NONE');
insert into CustomerJobRelation (Id, Relationship) values (1, 'Owner'), (2, 'Contractor');
insert into ArchiveReason (Id, Description, IsDescriptionRequired) values (1, 'Lost', 0), (2, 'Other', 1);
insert into RepOrderInfoType (Id, Description) values (1, 'Rep1'), (2, 'Rep2'), (3, 'Rep3'), (4, 'Rep4'), (5, 'Forecaster');
insert into ProbabilityPercentage (Id, SpecTypeID, StatusID, Probability) values (1, 1, 1, 10), (2, 1, 5, 100),
    (3, 4, 1, 10), (4, 4, 2, 25), (5, 4, 3, 50), (6, 4, 4, 75), (7, 4, 5, 100), (8, 4, 6, 0);
