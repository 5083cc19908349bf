/*
 * Binds a unit view model to one order-detail record and writes the unit's state back into it.
 * SetData takes either an existing OrderDetail, loading quantity, tag, ship date and the
 * airflow-sync flag, or a JobScenario, for which it builds a new OrderDetail and appends it to the
 * scenario. Either path sets _orderDetail and _jobScenario, so SetData must run before
 * FillOrderDetail. FillOrderDetail copies configuration, pricing, dimensions and fan chart data
 * from Unit into that same record, then calls FillOrderDetailEcat5Data for air-stream, fluid, heat
 * and product-type fields, where later assignments overwrite earlier ones. OnValidationError
 * reports problems by sending a snackbar message through Messenger.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using ValbeTra.Interface;
using Newtonsoft.Json;
using PdfSharp.Pdf;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Public validation methods

        /// <summary>
        /// Sends one SnackbarUpdateMessage through Messenger. A null or empty message falls back to
        /// the generic validation text, and any other string replaces it as the snackbar content.
        /// </summary>
        public virtual void OnValidationError(string? message = null)
        {
            var snackbarContent = new SnackbarUpdate();

            var snackbarMessage = "There are validations errors.  Please correct them to proceed";
            if(!string.IsNullOrEmpty(message))
            {
                snackbarMessage = message;
            }
            snackbarContent.Content = snackbarMessage;

            Messenger.Send(new SnackbarUpdateMessage(snackbarContent));
        }
        #endregion Public validation methods

        /// <summary>
        /// Only an OrderDetail or a JobScenario is accepted, and any other object throws. Both
        /// accepted paths leave _orderDetail and _jobScenario set and end by snapshotting
        /// ProductDesc into _originalFS, which FillOrderDetail and other members then work on.
        /// </summary>
        public virtual void SetData(object data)
        {
            if (data is OrderDetail orderDetail)
            {
                _orderDetail = orderDetail;
                _jobScenario = _orderDetail.JobScenario;
                Qty = _orderDetail.OrdQty;
                Tag = _orderDetail.Tag;

                // Replace dash with underscore only when the qty is 1 and the tag is not null and doesn't contain ','
                if (Qty == 1 && Tag != null && !Tag.Contains(','))
                {
                    // Example: quantity 1 with tag "AHU-1" becomes "AHU_1". A tag "AHU-1,AHU-2",
                    // or any quantity other than 1, keeps its dashes.
                    Tag = Tag.Replace('-', '_');
                }

                // A stored ship date is kept. When it is null, the default is today plus six
                // months, truncated to midnight and converted with ToUnixDate.
                Unit.UnitShipDate = _orderDetail.Unit_ShipDate ?? DateTime.Now.AddMonths(6).Date.ToUnixDate();

                // Only fan-enabled subclasses read the sync flag. It is true only when at least
                // one UserOrdDtlConfig exists and the first one converts to true. The Count check
                // means an empty list gives false instead of an index error.
                if (this is FanEnabledUnitViewModel)
                {
                    IsHeatAirflowSynced = _orderDetail.UserOrdDtlConfig.Count != 0 && Convert.ToBoolean(_orderDetail.UserOrdDtlConfig[0].IsHeatAirflowSynced);
                }
                // The price refresh runs only on the existing-record path, after quantity and tag
                // have been loaded from the record.
                UpdateUnitListPrice();
            }
            else if (data is JobScenario jobScenario)
            {
                // New-unit path. IsNewUnit later decides in FillOrderDetail whether the job's rep
                // multiplier is applied. The ship date follows the header's ReqShipDate when any
                // header config has IsShipDatePerJob equal to 1, and that date must then have a
                // value because .Value is read. Otherwise it defaults to six months ahead.
                _jobScenario = jobScenario;
                IsModified = true;
                IsNewUnit = true;
                // Get ship date while adding new unit.
                if(_jobScenario.OrderHeader.UserOrdHdrConfig.Any(c => c.IsShipDatePerJob == 1))
                    Unit.UnitShipDate = _jobScenario.OrderHeader.ReqShipDate.Value;
                else
                    Unit.UnitShipDate = DateTime.Now.AddMonths(6).Date.ToUnixDate();

                // The new record starts at quantity 1 with the unit's current tag. It is added to
                // the scenario's OrderDetails right away, so the scenario holds the line before
                // FillOrderDetail fills it. New units start with heat airflow synced.
                _orderDetail = new OrderDetail(JobScenario.Id)
                {
                    JobScenario = _jobScenario,
                    OrdQty = 1,
                    Tag = Unit.Tag
                };
                _jobScenario.OrderDetails.Add(_orderDetail);
                IsHeatAirflowSynced = true;
            }
            else
            {
                // Reached for null or any type other than the two handled above, so nothing is
                // assigned.
                throw new Exception("Invalid parent object used to create unit");
            }

            // Taken after either branch, so for an existing record it reflects the stored
            // description before any edits made in this view model.
            _originalFS = FeatureString.CreateInstance(_orderDetail.ProductDesc);
        }

        /// <summary>
        /// Stores the object as given. Nothing here reads or checks it.
        /// </summary>
        public virtual void SetViewState(object viewState)
        {
            _viewState = viewState;
        }

        /// <summary>
        /// Writes the unit's current state into _orderDetail in place and does not save it. It
        /// relies on SetData having set _orderDetail and _jobScenario, and it finishes with
        /// FillOrderDetailEcat5Data, whose assignments can replace values set here.
        /// </summary>
        public virtual void FillOrderDetail()
        {
            var preHeatFeature = Unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
            var preheatOptionVal = Unit.FsValues.GetCategoryValue(preHeatFeature)?.Option;

            // The pattern matches only the string "0". That option turns off using preheat for
            // main heat sizing, while any other option or a missing category leaves the flag as it
            // was.
            if (preheatOptionVal is not null and "0")
            {
                Unit.OCHeating.UsePreheatForMainHeatSizing = false;
            }

            // Guarantees a first config entry, so the index-0 writes below always have a target.
            if (_orderDetail.UserOrdDtlConfig.Count == 0)
                _orderDetail.UserOrdDtlConfig.Add(new UserOrdDtlConfig(_orderDetail.OrderDetailGUID));
            var ecatVersion = EcatRepo.GetDbVersionInfo().PriceVersionNbr;
            // The price version is built from the second and third dot-separated parts, e.g.
            // "5.12.3" gives 12.3. PriceVersionNbr therefore needs at least three parts, and those
            // two must parse as a decimal, or this step throws.
            var ecatVersionParts = ecatVersion.Split('.');
            // Parsing out version instead of date per dev advisement. (EPVR)
            _orderDetail.UserOrdDtlConfig[0].PriceVersion = decimal.Parse(ecatVersionParts[1] + "." + ecatVersionParts[2]);
            _orderDetail.UserOrdDtlConfig[0].IsHeatAirflowSynced = IsHeatAirflowSynced.ToIntBool();
            _orderDetail.Altitude = (double)Unit.Altitude;
            // The whole operating-conditions object is stored as a Newtonsoft JSON string.
            _orderDetail.OperatingConditions = JsonConvert.SerializeObject(Unit.OperatingConditions);
            _orderDetail.ProductDesc = FeatureString.FullFeatureString;
            // Quantity comes from the _qty field. ListTotal below is ListPrice times _qty, e.g.
            // 10,000 × 3 = 30,000.
            _orderDetail.OrdQty = _qty;
            _orderDetail.Tag = Tag;
            _orderDetail.LastModifiedDate = DateTime.Now.ToUnixDate();

            _orderDetail.ListPrice = Unit.ListPrice;
            _orderDetail.ListTotal = Unit.ListPrice * _qty;
            // SpecialPrice is the sum of AddDeduct across special-info records, e.g. +500 and −200
            // give 300, and an empty list gives 0.
            _orderDetail.SpecialPrice = (decimal)(_orderDetail.SpecialInfoRecs.Sum(s => s.AddDeduct) ?? 0);
            _orderDetail.WarrantyPrice = _warrantyPrice;
            _orderDetail.SurchargePrice = _surchargePrice;
            _orderDetail.BaseLength = Unit.AirTunnelLengthIn;
            _orderDetail.TotalWeight = Unit.UnitWeight;
            // TotalLength and Unit_Length both take UnitLength.
            _orderDetail.TotalLength = Unit.UnitLength;
            _orderDetail.Unit_Height = Unit.UnitHeight;
            _orderDetail.Unit_Length = Unit.UnitLength;
            _orderDetail.Unit_Width = Unit.UnitWidth;
            _orderDetail.Unit_ShipDate = Unit.UnitShipDate;
            _orderDetail.PipingPrice = Unit.PipingPrice;
            // A new unit whose first header config has IsMultiplierPerJob equal to 1 takes the
            // header's RepMult. The header config is indexed only when IsNewUnit is true.
            // Otherwise a stored multiplier such as 0.85 is kept, and only 0 is replaced by 1.
            if (IsNewUnit && _jobScenario.OrderHeader.UserOrdHdrConfig[0].IsMultiplierPerJob == 1) // Enabled IsMultiplierPerJob is 1 enable in UserOrdHdrConfig
                _orderDetail.Multiplier = _jobScenario.OrderHeader.RepMult;
            else if (_orderDetail.Multiplier == 0)
                _orderDetail.Multiplier = 1;

            // Fan data is refreshed only when FansModel exists. If it is null, the three SPData
            // fields keep their previous values. For each fan role, a selected fan with a Fan has
            // its chart data stored on Unit and then serialized, and a missing one clears the
            // field to null.
            if (Unit.FansModel != null)
            {
                if (Unit.FansModel?.SelectedFan?.Fan is not null)
                {
                    Unit.SupplyFanSpData.FanChartData = Unit.FansModel.SelectedFan.GetFanOperatingGraphData();
                    _orderDetail.SupplyFanSPData = JsonConvert.SerializeObject(Unit.SupplyFanSpData);
                }
                else
                    _orderDetail.SupplyFanSPData = null;

                if (Unit.FansModel?.SelectedExhaustFan?.Fan is not null)
                {
                    // Exhaust and return fans get the full feature string before their chart data
                    // is computed. The supply fan branch does not set it here.
                    Unit.FansModel.SelectedExhaustFan.Fan.FullFS = Unit.FeatureString.FullFeatureString;
                    Unit.ExhaustFanSpData.FanChartData = Unit.FansModel.SelectedExhaustFan.GetFanOperatingGraphData();
                    _orderDetail.ExhaustFanSPData = JsonConvert.SerializeObject(Unit.ExhaustFanSpData);
                }
                else
                    _orderDetail.ExhaustFanSPData = null;

                if (Unit.FansModel?.SelectedReturnFan?.Fan is not null)
                {
                    Unit.FansModel.SelectedReturnFan.Fan.FullFS = Unit.FeatureString.FullFeatureString;
                    Unit.ReturnFanSpData.FanChartData = Unit.FansModel.SelectedReturnFan.GetFanOperatingGraphData();
                    _orderDetail.ReturnFanSPData = JsonConvert.SerializeObject(Unit.ReturnFanSpData);
                }
                else
                    _orderDetail.ReturnFanSPData = null;
            }

            // Runs last, so its writes to shared fields such as CoolGPM, HeatFLType and
            // SupplyFanData take precedence over anything set above.
            FillOrderDetailEcat5Data();
        }

        #region Private Methods

        /// <summary>
        /// Copies cooling and heating stream points and fluid data into the record. The order of
        /// blocks matters. Later blocks reassign fields set earlier: the water-cooled condenser
        /// block, the DX or chilled-water CoolTemp choice and the two product-type blocks at the
        /// end each overwrite earlier values.
        /// </summary>
        private void FillOrderDetailEcat5Data()
        {
            // Mixed-air CFM comes from the cooling side only. Heating contributes just its
            // mixed-air dry and wet bulb.
            _orderDetail.CFM = Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.MaDB = Unit.OCCooling.MixedAirStreamPoint.DryBulb;
            _orderDetail.MaWB = Unit.OCCooling.MixedAirStreamPoint.WetBulb;
            _orderDetail.HeatMaWB = Unit.OCHeating.MixedAirStreamPoint.WetBulb;
            _orderDetail.HeatMaDB = Unit.OCHeating.MixedAirStreamPoint.DryBulb;

            _orderDetail.OaCFM = Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.OADB = Unit.OCCooling.OutsideAirStreamPoint.DryBulb;
            _orderDetail.OaWb = Unit.OCCooling.OutsideAirStreamPoint.WetBulb;
            _orderDetail.HeatOaDB = Unit.OCHeating.OutsideAirStreamPoint.DryBulb;
            _orderDetail.HeatOaWB = Unit.OCHeating.OutsideAirStreamPoint.WetBulb;
            // Fields ending in 0 repeat the cooling values and fields ending in 1 hold the heating
            // values. The return-air group below follows the same pattern.
            _orderDetail.OADB0 = Unit.OCCooling.OutsideAirStreamPoint.DryBulb;
            _orderDetail.OAWB0 = Unit.OCCooling.OutsideAirStreamPoint.WetBulb;
            _orderDetail.OADB1 = Unit.OCHeating.OutsideAirStreamPoint.DryBulb;
            _orderDetail.OAWB1 = Unit.OCHeating.OutsideAirStreamPoint.WetBulb;

            _orderDetail.RaCFM = Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.RaDB = Unit.OCCooling.ReturnAirStreamPoint.DryBulb;
            _orderDetail.RaWB = Unit.OCCooling.ReturnAirStreamPoint.WetBulb;
            _orderDetail.HeatRaDB = Unit.OCHeating.ReturnAirStreamPoint.DryBulb;
            _orderDetail.HeatRaWB = Unit.OCHeating.ReturnAirStreamPoint.WetBulb;
            _orderDetail.RADB0 = Unit.OCCooling.ReturnAirStreamPoint.DryBulb;
            _orderDetail.RAWB0 = Unit.OCCooling.ReturnAirStreamPoint.WetBulb;
            _orderDetail.RADB1 = Unit.OCHeating.ReturnAirStreamPoint.DryBulb;
            _orderDetail.RAWB1 = Unit.OCHeating.ReturnAirStreamPoint.WetBulb;

            // ExCFM is set from the outside-air flow, not from a separate exhaust stream point.
            _orderDetail.ExCFM = Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.EvapBypass = Unit.OCCooling.MixedAirBypassFraction;
            _orderDetail.SupplySP = Unit.OCCooling.ESPSupply;
            _orderDetail.ReturnSP = Unit.OCCooling.ESPReturn;
            _orderDetail.DirtSP = Unit.OCCooling.DirtyFilterAllowance;
            _orderDetail.MinVAVSP = Unit.OCCooling.ESPMinVAVSystem;
            _orderDetail.ReturnBypass = Unit.OCCooling.ReturnAirBypassFraction;

            // A chilled-water coil takes precedence over a water-cooled condenser. With neither,
            // these four fields keep their earlier values. PropyleneGlycol_Water maps to "Glycol",
            // and every other fluid type maps to "Water".
            if (Unit.FeatureString.UnitOptions.Has_ChilledWaterCoil)
            {
                _orderDetail.FLLeavingTemp = Unit.OCCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.CoolGPM = Unit.OCCooling.ChilledWaterCoilFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.GlyPer = Unit.OCCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.FLType = Unit.OCCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }

            else if (Unit.HasWaterCooledCondenser)
            {
                _orderDetail.FLLeavingTemp = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.CoolGPM = Unit.OCCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.GlyPer = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.FLType = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }

            //Heat wheel

            if (Unit.HasHeatwheel)
            {
                // Takes the first component with Id 10 that is a HeatWheelModel. HWAlt is the
                // altitude text when positive, e.g. 3 gives "3", and 0 or less gives "1". If no
                // such component exists, HWAlt is left unchanged.
                var heatWheelModel = ComponentList.FirstOrDefault(c => c.Id == 10) as HeatWheelModel;
                if (heatWheelModel is not null)
                {
                    _orderDetail.HWAlt = heatWheelModel.Data.Alt > 0 ? heatWheelModel.Data.Alt.ToString() : "1";
                }
            }

            // Without hot-water preheat, the preheat fluid fields are reset to an empty type and 0
            // percent so stale values are not kept.
            if (Unit.FeatureString.UnitOptions.Has_HotWaterPreheat)
            {
                _orderDetail.PreHeatGlylPer = Unit.OCHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.PreHeatFLType = Unit.OCHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }
            else
            {
                _orderDetail.PreHeatFLType = "";
                _orderDetail.PreHeatGlylPer = 0;
            }

            // Either way the heat fields come from the hot-water coil stream point, with HeatPSIG
            // from the steam coil gauge pressure.
            if (Unit.FeatureString.UnitOptions.Has_SteamHeat)
            {
                _orderDetail.HeatTemp = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.HeatPSIG = Unit.OCHeating.SteamCoilPressureGauge_psi;
                _orderDetail.HeatGPM = Unit.OCHeating.HotWaterCoilFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.HeatGlylPer = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.HeatFLType = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }

            else
            {
                _orderDetail.HeatTemp = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.HeatPSIG = Unit.OCHeating.SteamCoilPressureGauge_psi;
                _orderDetail.HeatGPM = Unit.OCHeating.HotWaterCoilFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.HeatGlylPer = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.HeatFLType = Unit.OCHeating.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }

            // A water-cooled condenser sets the waterside fields from the heating condenser
            // stream. It rewrites the cooling fluid temperature and flow with condenser values,
            // and it replaces HeatGlylPer and HeatFLType, just set from the hot-water coil, with
            // the cooling condenser's fluid.
            if (Unit.FeatureString.UnitOptions.Has_WaterCooledCond)
            {
                _orderDetail.WSE_FLTemp = Unit.OCHeating.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.HeatGPM2 = Unit.OCHeating.WaterCondenserFluidStreamPoint.VolumetricFlowRate;

                _orderDetail.FLLeavingTemp = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.CoolGPM = Unit.OCCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate;

                _orderDetail.HeatGlylPer = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.HeatFLType = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
            }

            // Each fan data string falls back to "" when any link in the chain is null.
            // ReturnFanData_2 holds the exhaust fan's data, and the EPCL block later blanks the
            // supply and return strings.
            _orderDetail.SupplyFanData = Unit.SupplyFanSpData?.FanOutputData?.AllData ?? "";
            _orderDetail.ReturnFanData = Unit.ReturnFanSpData?.FanOutputData?.AllData ?? "";
            _orderDetail.ReturnFanData_2 = Unit.ExhaustFanSpData?.FanOutputData?.AllData ?? "";

            _orderDetail.OptExCFM = (double)Unit.OCCooling.ExhaustFanSizingOption;
            // RABPCFM and MXBPCFM both take the cooling mixed-air flow. SAESP takes the return-air
            // flow, and EXAESP takes the supply external static pressure.
            _orderDetail.RABPCFM = Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.MXBPCFM = Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.SAESP = Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.EXAESP = Unit.OCCooling.ESPSupply;
            // CompCap defaults to 1. Only the EPCL block replaces it, with the compressor
            // modulation fraction.
            _orderDetail.CompCap = 1;

            // Electric heat is checked before gas heat. HeatSizing changes only when the matching
            // component, Id 6 or Id 9, exists with non-null Data, and otherwise the stored value
            // stays.
            if (Unit.HasElectricHeat)
            {
                if (ComponentList.FirstOrDefault(c => c.Id == 6) is ElectricHeatModel heat && heat.Data is not null)
                    _orderDetail.HeatSizing = (double)heat.Data.HeatSizing;
            }
            else if (Unit.HasGasHeat)
            {
                if (ComponentList.FirstOrDefault(c => c.Id == 9) is GasHeatModel heat && heat.Data is not null)
                    _orderDetail.HeatSizing = (double)heat.Data.HeatSizing;
            }

            _orderDetail.PreHeatLVTemp = Unit.OCHeating.PreheatDesiredTemperature;

            // Set to 1 only when both the heat-pump and water-cooled-condenser options are
            // present. No branch here resets it to 0.
            if (Unit.FeatureString.UnitOptions.Has_HeatPump && Unit.FeatureString.UnitOptions.Has_WaterCooledCond)
                _orderDetail.OptElectricPreheat = 1;

            _orderDetail.PreHeatTemp = Unit.OCHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.Temperature;
            _orderDetail.PreHeatGPM = Unit.OCHeating.HotWaterPreheatCoilFluidStreamPoint.VolumetricFlowRate;
            _orderDetail.PreHeatPSIG = Unit.OCHeating.SteamPreheatCoilPressureGauge_psi;
            _orderDetail.HeatMinCFM4VAV = Unit.OCHeating.MixedAirStreamPoint.StandardVolumetricFlowRate;
            _orderDetail.HeatInLADB = Unit.OCHeating.HeatDesiredTemperature;
            _orderDetail.ReHeatTemp = Unit.OCCooling.ReheatDesiredTemperature;
            // Reset to 0 for every type. The two product-type blocks below then set it to 55.
            _orderDetail.HeatInitTemp = 0;
            // DX air handlers use the saturated suction evaporator temperature. All other units
            // use the chilled-water fluid temperature, which EPVRCW and EPCL may overwrite below.
            if (Unit.FeatureString.UnitOptions.Has_DXAirHandler)
            {
                _orderDetail.CoolTemp = Unit.OCCooling.SaturatedSuctionEvaporatorTemperature;
            }
            else
            {
                _orderDetail.CoolTemp = Unit.OCCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature;
            }

            #region Drawing Data
            // EPVRCW replaces cooling and heating fluid fields with the condenser stream points
            // and writes fixed values for the secondary heat loop and piping. Reduced-load
            // mixed-air values come from this view model's mixed-air properties. Its available
            // date is the ship date, and its UnitID is "80".
            if (Unit.FeatureString.FsType == FeatureStringType.EchoPower_EPVRCW)
            {
                _orderDetail.CoolTemp = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.CoolGPM = Unit.OCCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.FLType = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
                _orderDetail.GlyPer = Unit.OCCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.HeatTemp = Unit.OCHeating.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
                _orderDetail.HeatGPM = Unit.OCHeating.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
                _orderDetail.HeatFLType = Unit.OCHeating.WaterCondenserFluidStreamPoint.FluidPoint.FluidType == FluidType.PropyleneGlycol_Water ? "Glycol" : "Water";
                _orderDetail.HeatGlylPer = Unit.OCHeating.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
                _orderDetail.HeatGPM2 = 45;
                _orderDetail.HeatBuildPD = 40;
                _orderDetail.HeatInitTemp = 55;
                _orderDetail.HeatFinalTemp = 180;
                _orderDetail.HeatExternalVol = 50;
                _orderDetail.HeatPipingOpWeight = 0;
                _orderDetail.HeatPipingShipWeight = 0;
                _orderDetail.HeatPipingPrice = 0;
                _orderDetail.ReducedCFM = 0;
                _orderDetail.ReducedOACFM = 0;
                _orderDetail.ReducedMADB = MixedAirCoolingDryBulb;
                _orderDetail.ReducedMAWB = MixedAirCoolingWetBulb;
                _orderDetail.WSE_Operation = 0;
                _orderDetail.WSE_FLTemp = 0;
                _orderDetail.ReducedMADBHeat = MixedAirHeatingDryBulb;
                _orderDetail.ReducedMAWBHeat = MixedAirHeatingWetBulb;
                _orderDetail.SelectedFanSpeed = Unit.SelectedFanSpeed.ToString();
                _orderDetail.SelectedFanSpeedPartialLoad = Unit.SelectedFanSpeedPartialLoad.ToString();
                //Offline Order Reference Info
                _orderDetail.StockOrderID = "";
                _orderDetail.ModelID = ""; 

                _orderDetail.AvailableDate = Unit.UnitShipDate;
                //Drawing Info
                _orderDetail.UnitID = "80";
            }
            else if (Unit.FeatureString.FsType == FeatureStringType.EchoPower_EPCL)
            {
                // For EPCL, when the first component with Id 3 is a ClWaterTempModel, cooling and
                // heating fluid fields take the same fluid data. Here the fluid type is the enum's
                // ToString text instead of "Glycol" or "Water". Without that component, the
                // earlier values remain.
                if (ComponentList.FirstOrDefault(c => c.Id == 3) is ClWaterTempModel chWaterTemp)
                {
                    _orderDetail.CoolTemp = chWaterTemp.Data.FluidTemp;
                    _orderDetail.CoolGPM = chWaterTemp.Data.Gpm;
                    _orderDetail.FLType = chWaterTemp.Data.FluidType.ToString();
                    _orderDetail.GlyPer = chWaterTemp.Data.GlycolPct;
                    _orderDetail.HeatTemp = chWaterTemp.Data.FluidTemp;
                    _orderDetail.HeatGPM = chWaterTemp.Data.Gpm;
                    _orderDetail.HeatFLType = chWaterTemp.Data.FluidType.ToString();
                    _orderDetail.HeatGlylPer = chWaterTemp.Data.GlycolPct;
                    _orderDetail.CoolGPM2 = chWaterTemp.Data.BuildingGpm;
                    _orderDetail.BuildPD = chWaterTemp.Data.BuildingPd;
                }

                // The same fixed secondary-loop values as EPVRCW, with UnitID "79" and zero piping
                // weights.
                _orderDetail.HeatGPM2 = 45;
                _orderDetail.HeatBuildPD = 40;
                _orderDetail.HeatInitTemp = 55;
                _orderDetail.HeatFinalTemp = 180;
                _orderDetail.HeatExternalVol = 50;
                _orderDetail.HeatPipingOpWeight = 0;
                _orderDetail.HeatPipingShipWeight = 0;
                _orderDetail.HeatPipingPrice = 0;
                _orderDetail.ReducedCFM = 0;
                _orderDetail.ReducedOACFM = 0;
                _orderDetail.ReducedMADB = MixedAirCoolingDryBulb;
                _orderDetail.ReducedMAWB = MixedAirCoolingWetBulb;
                _orderDetail.WSE_Operation = 0;
                _orderDetail.WSE_FLTemp = 0;
                _orderDetail.ReducedMADBHeat = MixedAirHeatingDryBulb;
                _orderDetail.ReducedMAWBHeat = MixedAirHeatingWetBulb;
                _orderDetail.SelectedFanSpeed = Unit.SelectedFanSpeed.ToString();
                _orderDetail.SelectedFanSpeedPartialLoad = Unit.SelectedFanSpeedPartialLoad.ToString();
                //Offline Order Reference Info
                _orderDetail.StockOrderID = "";
                _orderDetail.ModelID = "";

                _orderDetail.AvailableDate = 0; //Default to 0 for EPCL orders.
                //Drawing Info
                _orderDetail.UnitID = "79";
                // Blanks the supply and return fan data strings set earlier in this method.
                // ReturnFanData_2 keeps the exhaust fan data.
                _orderDetail.SupplyFanData = "";
                _orderDetail.ReturnFanData = "";

                // Loop temperatures and external volume come from the first component with Id 2
                // when it is a ClCompressorTankModel. Otherwise these fields keep their previous
                // values.
                if (ComponentList.FirstOrDefault(c => c.Id == 2) is ClCompressorTankModel clCompTank)
                {
                    _orderDetail.InitTemp = clCompTank.Data.MinLoopTemp;
                    _orderDetail.FinalTemp = clCompTank.Data.MaxLoopTemp;
                    _orderDetail.ExternalVol = clCompTank.Data.ExternalGal;
                }

                _orderDetail.PipingOpWeight = 0;
                _orderDetail.PipingShipWeight = 0;

                // Replaces the default CompCap of 1 with the cooling compressor modulation
                // fraction.
                _orderDetail.CompCap = Unit.OCCooling.CompressorModulationFraction;
            }
            #endregion Drawing Data

        }

        #endregion Private Methods
    }
}
