/*
 * Keeps a split system's air handler and condenser in step as the user changes refrigerant, heat
 * and line sizing options. SetData loads or creates the pair and restores saved piping inputs
 * before line sizing is recalculated. The heat pump, hot gas bypass and modulating gas reheat
 * setters switch feature categories on both units through category code maps chosen from the
 * current combination of those three options. When one option is turned off, its setter re-applies
 * the remaining ones so their maps match the new combination. Each setter then marks the units
 * modified and flags fan and performance recalculation, and on failure logs, shows an error and
 * sends telemetry.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using CommunityToolkit.Mvvm.Input;
using ValbeTra.JobManagerClientWrapper;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Serilog;
using Serilog.Extensions.Logging;
using QUANOTO.Models.UnitData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units {
	public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel {
		#region Methods

		public void SetData(object data) {
			LineSizingData ScLsData = null;

			// A scenario is taken only while none is set, and a unit only while none is loaded. A
			// second scenario, a second unit or any other non-null object falls through to the
			// exception; null changes nothing.
			if (data is JobScenario jbSc && SplitUnit.JobScenario == null) {
				SplitUnit.JobScenario = jbSc;
			} else if (data is SplitUnit splUnit && SplitUnit == null) {
				SplitUnit = splUnit;
			} else if (data != null) {
				throw new Exception("Invalid object data");
			}

			// A zero system id marks a new unit: it gets the next id, both child models are built
			// from the scenario, and their order details become the unit's. Otherwise both are
			// rebuilt from the saved details.
			if (SplitUnit.SplitUnitDetail.SplitSysId == 0) {
				SplitUnit.SplitUnitDetail.SplitSysId = OrderRepo.GetNextSplitId();
				AirHandler.SetData(SplitUnit.JobScenario);
				SplitUnit.AirHandler = AirHandler.OrderDetail;
				Condenser.SetData(SplitUnit.JobScenario);
				SplitUnit.Condenser = Condenser.OrderDetail;
				IsModified = true;
				IsNewUnit = true;
				Quantity = 1;
				SetDefaultLineSizingInputs();
			} else {
				AirHandler.SetData(SplitUnit.AirHandler);
				Condenser.SetData(SplitUnit.Condenser);
				Quantity = SplitUnit.AirHandler.OrdQty.ToInt32();

				// Saved line sizing is stored as JSON on the air handler's order detail. The
				// piping inputs are copied into _pipingInput first, then into the bound
				// properties, so both agree.
				if (!String.IsNullOrEmpty(AirHandler.OrderDetail.LineSizeData)) {
					ScLsData = JsonConvert.DeserializeObject<LineSizingData>(AirHandler.OrderDetail.LineSizeData);
					_pipingInput.LineElbowQty = ScLsData.PipingInput.LineElbowQty;
					_pipingInput.LineLength_ft = ScLsData.PipingInput.LineLength_ft;
					_pipingInput.VerticalRise_ft = ScLsData.PipingInput.VerticalRise_ft;
					_pipingInput.IsSuctionFlowUp = ScLsData.PipingInput.IsSuctionFlowUp;

					LineElbowQty = _pipingInput.LineElbowQty;
					LineLength = _pipingInput.LineLength_ft;
					VerticalRise = _pipingInput.VerticalRise_ft;
					SuctionLoss = ScLsData.LineLossTemp;
					LineFlow = _pipingInput.IsSuctionFlowUp ? LineFlowDir.Up.ToString() : LineFlowDir.Down.ToString();
				}
			}

			// ScLsData stays null for new units and for saved units without JSON, so only the
			// recalculation runs and no saved line selection is restored.
			SetLineSizingData(ScLsData);
			// Read after both branches, so it holds the condenser detail id whether the unit was
			// new or loaded.
			_condDtlId = Condenser.OrderDetail.OrderDetailGUID;
		}

		/// <summary>
		/// Defaults for a new unit: 1.5 suction loss, downward flow, 30 ft of line, 4 elbows and 10
		/// ft of vertical rise. The flag is cleared before these assignments.
		/// </summary>
		public void SetDefaultLineSizingInputs() {
			UpdateLineSizingInputs = false;
			SuctionLoss = 1.5;
			LineFlow = LineFlowDir.Down.ToString();
			LineLength = 30;
			LineElbowQty = 4;
			VerticalRise = 10;
			// Keeps the piping input's flow direction in line with the Down value given to
			// LineFlow above.
			_pipingInput.IsSuctionFlowUp = false;
		}

		private void SetElectricHeat() {
			// Components are reloaded only when the unit does not yet report electric heat; the
			// component is displayed either way.
			if (!AirHandler.Unit.HasElectricHeat) {
				AirHandler.GetComponentsForUnit();
				IsModified = true;
				AirHandler.IsModified = true;
			}

			AirHandler.DisplayComponent(6, false);
		}

		private void SetEnergyRecovery() {
			try {
				var catCodeMap = GetAHCatCodeMap(CatCodes.EnergyRecov);

				// When turning on, only categories still at their off value are changed, so a
				// category already set to some other option is left alone. When turning off, any
				// value other than off is reset. Each changed category also sets its dependent
				// MapVals.
				if (HasEnergyRec) {
					foreach (var map in catCodeMap) {
						if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option == map.OffVal) {
							AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
							map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
						}
					}
				} else {
					foreach (var map in catCodeMap) {
						if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
							AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
							map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
						}
					}
				}

				// Runs after either branch so the controls matrix and recalculation flags reflect
				// the new energy recovery state.
				UpdateUnitControlsMatrix();
				IsModified = true;
				AirHandler.IsModified = true;
				RunFanPerf = true;
				RunPerfCalc = true;
			} catch (Exception e) {
				Log.Error(e, "[SplitUnitViewModel]");
				var res = new Result(true, "E6 Split System Error", "There was an error setting energy recovery.") { Error = e, Data = AirHandler.Unit.OperatingConditions };
				res.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
				res.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
				ShowErrorMessage(res);
				SendTelemetryData(e, "SetEnergyRecovery");
			}
		}

		/// <summary>
		/// Fills airflow and static pressure from the first fan of the selected type in the engine
		/// result, with airflows rounded to 2 decimals.
		/// </summary>
		public void SetEnteringConditions() {
			bool ucConditions = true;
			var errRes = new Result();

			if (AirHandler.EngineResult != null) {
				switch (SelectedFanType) {
					case QUANOTO.Ecat.Domain.Enums.FanType.Supply:
						// Only the supply case marks an error when its fan list is null or empty.
						// The error suppresses the fallback below, so the values keep whatever
						// they held before.
						if (AirHandler.EngineResult.FansSupplyAir != null && AirHandler.EngineResult.FansSupplyAir.Count > 0) {
							StdCFM = Math.Round(AirHandler.EngineResult.FansSupplyAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
							ActCFM = Math.Round(AirHandler.EngineResult.FansSupplyAir[0].Fan.OperatingPointActual.Airflow, 2);
							TotalStaticPressure = AirHandler.EngineResult.FansSupplyAir[0].Fan.OperatingPointActual.StaticPressure;
							ucConditions = false;
						} else {
							errRes.IsError = true;
						}

						break;
					case QUANOTO.Ecat.Domain.Enums.FanType.Exhaust:
						// An empty exhaust or return list leaves ucConditions true, so the
						// fallback below supplies the values.
						if (AirHandler.EngineResult.FansExhaustAir.Count > 0) {
							StdCFM = Math.Round(AirHandler.EngineResult.FansExhaustAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
							ActCFM = Math.Round(AirHandler.EngineResult.FansExhaustAir[0].Fan.OperatingPointActual.Airflow, 2);
							TotalStaticPressure = AirHandler.EngineResult.FansExhaustAir[0].Fan.OperatingPointActual.StaticPressure;
							ucConditions = false;
						}

						break;
					case QUANOTO.Ecat.Domain.Enums.FanType.Return:
						if (AirHandler.EngineResult.FansReturnAir.Count > 0) {
							StdCFM = Math.Round(AirHandler.EngineResult.FansReturnAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
							ActCFM = Math.Round(AirHandler.EngineResult.FansReturnAir[0].Fan.OperatingPointActual.Airflow, 2);
							TotalStaticPressure = AirHandler.EngineResult.FansReturnAir[0].Fan.OperatingPointActual.StaticPressure;
							ucConditions = false;
						}

						break;
				}
			}

			// The fallback also runs when there is no engine result at all. Example: EngineResult
			// null with Supply selected, so flows come from the mixed air stream point and
			// pressure from the selected supply fan model.
			if (!errRes.IsError && ucConditions) {
				StdCFM = AirHandler.Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
				ActCFM = AirHandler.Unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate;

				switch (SelectedFanType) {
					case QUANOTO.Ecat.Domain.Enums.FanType.Supply:
						TotalStaticPressure = AirHandler.FansModel.SupplyModel.SelectedFan.Fan.Sp;
						break;
					case QUANOTO.Ecat.Domain.Enums.FanType.Exhaust:
						TotalStaticPressure = AirHandler.FansModel.ExhaustModel.SelectedFan.Fan.Sp;
						break;
					case QUANOTO.Ecat.Domain.Enums.FanType.Return:
						TotalStaticPressure = AirHandler.FansModel.ReturnModel.SelectedFan.Fan.Sp;
						break;
				}
			}
		}

		private void SetGasHeat() {
			// Same pattern as electric heat: reload components only when gas heat is not yet
			// present.
			if (!AirHandler.Unit.HasGasHeat) {
				AirHandler.GetComponentsForUnit();
				IsModified = true;
				AirHandler.IsModified = true;
			}

			AirHandler.DisplayComponent(9, false);
		}

		/// <summary>
		/// Sets whether hot gas bypass is allowed or forced from condenser settings. Null arguments
		/// mean: read the condenser's A5 feature, then look up its settings.
		/// </summary>
		private void SetHasHotGasBypass(FeatureOption option, List<SplitHGBSetting> settings = null) {
			if (Condenser != null) {
				if (option == null) {
					option = new FeatureOption { Category = "A5" };
					option.Option = Condenser.Unit.FeatureString.FeatureByName(option.Category);
				}

				if (settings == null) {
					var result = EcatRepo.GetSplitHotGasBypassSettings(option.Category, option.Option);

					// A failed lookup comes back as an Exception in Result and is rethrown to the
					// caller.
					if (result.Result is Exception e)
						throw e;

					settings = result.Result as List<SplitHGBSetting>;
				}

				if (settings.Count > 0) {
					// Only the first setting whose condition the condenser's feature string meets
					// is applied; the loop breaks after it.
					foreach (var setting in settings) {
						if (Condenser.Unit.FeatureString.MeetsCondition(setting.ConditionString)) {
							// With reheat on and a setting that forces bypass, bypass is turned on
							// and its toggle is locked. The backing fields are written, not the
							// HasHotGasBypass or HasModGasReheat properties, so any logic in those
							// setters does not run here.
							if (HasModGasReheat && setting.ForceHGBForReheat) {
								_hasHotGasBypass = true;
								AllowHotGasBypass = false;
							} else {
								AllowHotGasBypass = setting.AllowHGB;
							}

							// Bypass is cleared only when the setting neither allows nor forces
							// it. A forcing setting with reheat off leaves the current bypass
							// value untouched.
							if (!setting.AllowHGB && !setting.ForceHGBForReheat)
								_hasHotGasBypass = false;

							if (setting.ForceReheat) {
								_hasModGasReheat = true;
								AllowModGasReheat = false;
							}

							break;
						}
					}
				} else {
					// With no settings, reheat on forces bypass on; otherwise bypass is cleared
					// and left open for the user to choose.
					if (HasModGasReheat) {
						_hasHotGasBypass = true;
					} else {
						_hasHotGasBypass = false;
						AllowHotGasBypass = true;
					}
				}

				UpdateControlsList();
			}
		}

		private void SetHeatComponent() {
			// Acts only when the air handler's active feature category is the auxiliary heat code.
			// Components are reloaded first so the Has*Heat checks see the current option.
			if (AirHandler?.FsOption?.Category == GetAHCatCode(CatCodes.AuxHeat)) {
				AirHandler.GetComponentsForUnit();

				// Checked in a fixed order, so hot water wins over gas, gas over steam and steam
				// over electric; with no heat type the selection is cleared.
				if (AirHandler.Unit.HasHotWaterHeat) {
					SetHotWaterHeat();
				} else if (AirHandler.Unit.HasGasHeat) {
					SetGasHeat();
				} else if (AirHandler.Unit.HasSteamHeat) {
					SetSteamHeat();
				} else if (AirHandler.Unit.HasElectricHeat) {
					SetElectricHeat();
				} else {
					AirHandler.SelectedComponent = null;
				}
			} else {
				if (AirHandler != null)
					AirHandler.SelectedComponent = null;
			}
		}

		private void SetHeatPump() {
			var heatPumpCatCode = CatCodes.HeatPump;

			// Picks the heat pump map from the other two options: both give HeatPump_HGP_MHGR,
			// reheat alone HeatPump_MHGR, bypass alone HeatPump_HGP, and neither plain HeatPump.
			if (HasHotGasBypass && HasModGasReheat) {
				heatPumpCatCode = CatCodes.HeatPump_HGP_MHGR;
			} else if (HasModGasReheat) {
				heatPumpCatCode = CatCodes.HeatPump_MHGR;
			} else if (HasHotGasBypass) {
				heatPumpCatCode = CatCodes.HeatPump_HGP;
			}

			var pumpCatCodeMap = GetAHCatCodeMap(heatPumpCatCode);
			var condCatCodeMap = GetCondCatCodeMap(heatPumpCatCode);

			try {
				IsBusy = true;

				// Either map may be null and is then skipped. Categories that differ from the
				// target value are set, along with their MapVals.
				if (HasHeatPump) {
					if (pumpCatCodeMap != null) {
						foreach (var map in pumpCatCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
							}
						}
					}

					if (condCatCodeMap != null) {
						foreach (var map in condCatCodeMap) {
							if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
								Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
								map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
							}
						}
					}
				} else {
					if (pumpCatCodeMap != null) {
						foreach (var map in pumpCatCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
							}
						}
					}

					if (condCatCodeMap != null) {
						foreach (var map in condCatCodeMap) {
							if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
								Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
								map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
							}
						}
					}

					// After the heat pump categories are cleared, reheat and bypass are re-applied
					// so they take their heat-pump-free maps. Each is called only while its own
					// option is on, so it takes its on branch, which does not call back here.
					if (HasModGasReheat)
						SetModGasReheat();

					if (HasHotGasBypass)
						SetHotGasBypass();
				}

				// Controls are refreshed and line sizing is recalculated with no saved selections,
				// since the refrigerant options changed.
				UpdateControlsList();
				UpdateUnitControlsMatrix();
				SetLineSizingData();
				IsModified = true;
				Condenser.IsModified = true;
				AirHandler.IsModified = true;
				RunFanPerf = true;
				RunPerfCalc = true;
			} catch (Exception e) {
				Log.Error(e, "[SplitUnitViewModel]");
				var res = new Result(true, "E6 Split System Error", "There was an error setting heat pump.") { Error = e, Data = AirHandler.Unit.OperatingConditions };
				res.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
				res.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
				ShowErrorMessage(res);
				SendTelemetryData(e, "SetHeatPump");
			} finally {
				// IsBusy is reset in finally so an error cannot leave the view busy.
				IsBusy = false;
			}
		}

		private void SetHotGasBypass() {
			// With bypass off every branch fails and HotGasBypass is used. Example: heat pump on,
			// bypass on, reheat off gives HeatPump_HGP.
			var hgbCatCode = HasHeatPump && HasHotGasBypass && HasModGasReheat
				? CatCodes.HeatPump_HGP_MHGR
				: HasHeatPump && HasHotGasBypass ? CatCodes.HeatPump_HGP : HasHotGasBypass && HasModGasReheat ? CatCodes.HGB_MHGR : CatCodes.HotGasBypass;

			// Does nothing while reheat is on and bypass is locked by SetHasHotGasBypass. That is
			// the same test as !HasModGasReheat || AllowHotGasBypass.
			if (!HasModGasReheat || (HasModGasReheat && AllowHotGasBypass)) {
				var pumpCatCodeMap = GetAHCatCodeMap(hgbCatCode);
				var condCatCodeMap = GetCondCatCodeMap(hgbCatCode);

				try {
					if (HasHotGasBypass) {
						foreach (var map in pumpCatCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
							}
						}

						if (condCatCodeMap != null) {
							foreach (var map in condCatCodeMap) {
								if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
									Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
									map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
								}
							}
						}
					} else {
						foreach (var map in pumpCatCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
							}
						}

						if (condCatCodeMap != null) {
							foreach (var map in condCatCodeMap) {
								if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
									Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
									map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
								}
							}
						}

						// After bypass is cleared, heat pump and reheat are re-applied with maps
						// that no longer include bypass.
						if (HasHeatPump)
							SetHeatPump();

						if (HasModGasReheat)
							SetModGasReheat();
					}

					IsModified = true;
					AirHandler.IsModified = true;
					Condenser.IsModified = true;
					RunFanPerf = true;
					RunPerfCalc = true;
				} catch (Exception e) {
					Log.Error(e, "[SplitUnitViewModel]");
					var res = new Result(true, "E6 Split System Error", "There was an error setting hot gas bypass.") { Error = e, Data = AirHandler.Unit.OperatingConditions };
					res.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
					res.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
					ShowErrorMessage(res);
					SendTelemetryData(e, "SetHotGasBypass");
				}
			}
		}

		/// <summary>
		/// Same pattern as electric and gas heat, for hot water heat.
		/// </summary>
		private void SetHotWaterHeat() {
			if (!AirHandler.Unit.HasHotWaterHeat) {
				AirHandler.GetComponentsForUnit();
				IsModified = true;
				AirHandler.IsModified = true;
			}

			AirHandler.DisplayComponent(11, false);
		}

		/// <summary>
		/// Recalculates the available line sizes, then restores each saved selection by matching
		/// outside diameter. A saved size with no match in the new list sets that selection to
		/// null.
		/// </summary>
		private void SetLineSizingData(LineSizingData lsData = null) {
			CalcLineSizing();

			if (lsData?.SelectedSuctionLine != null) {
				SelectedSuctionLine = SucLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedSuctionLine.PipeOutsideDiameter);
			}

			if (lsData?.SelectedLiquidLine != null) {
				SelectedLiquidLine = LiqLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedLiquidLine.PipeOutsideDiameter);
			}

			if (lsData?.SelectedHgbLine != null) {
				SelectedHgbLine = HgbLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedHgbLine.PipeOutsideDiameter);
			}

			if (lsData?.SelectedRehLine != null) {
				SelectedRehLine = RehLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedRehLine.PipeOutsideDiameter);
			}

			if (lsData?.SelectedHeatDischargeLine != null) {
				SelectedHeatDischargeLine = HeatDischargeLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedHeatDischargeLine.PipeOutsideDiameter);
			}

			if (lsData?.SelectedHeatLiquidLine != null) {
				SelectedHeatLiquidLine = HeatLiquidLineData.FirstOrDefault(s => s.PipeOutsideDiameter == lsData.SelectedHeatLiquidLine.PipeOutsideDiameter);
			}
		}

		/// <summary>
		/// Applies or clears modulating hot gas reheat on both units. The category code depends on
		/// all three refrigerant options, so one of four maps is used. For example, with heat pump
		/// off and bypass on it is HGB_MHGR, and with only reheat it is ModGasReheat.
		/// </summary>
		private void SetModGasReheat() {
			// Every branch needs reheat on, so turning reheat off always uses the ModGasReheat
			// map.
			var modGasRhCatCode = HasHeatPump && HasHotGasBypass && HasModGasReheat
				? CatCodes.HeatPump_HGP_MHGR
				: HasHeatPump && HasModGasReheat ? CatCodes.HeatPump_MHGR : HasHotGasBypass && HasModGasReheat ? CatCodes.HGB_MHGR : CatCodes.ModGasReheat;

			var catCodeMap = GetAHCatCodeMap(modGasRhCatCode);
			var condCatCodeMap = GetCondCatCodeMap(modGasRhCatCode);

			try {
				if (HasModGasReheat) {
					if (catCodeMap != null) {
						foreach (var map in catCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
							}
						}
					}

					if (condCatCodeMap != null) {
						foreach (var map in condCatCodeMap) {
							if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OnVal) {
								Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OnVal);
								map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OnVal));
							}
						}
					}
				} else {
					if (catCodeMap != null) {
						foreach (var map in catCodeMap) {
							if (AirHandler.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
								AirHandler.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
								map.MapVals.ForEach(rec => AirHandler.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
							}
						}
					}

					if (condCatCodeMap != null) {
						foreach (var map in condCatCodeMap) {
							if (Condenser.Unit.FsValues.GetCategoryValue(map.CatCode).Option != map.OffVal) {
								Condenser.Unit.FsValues.SetCategoryValue(map.CatCode, map.OffVal);
								map.MapVals.ForEach(rec => Condenser.Unit.FsValues.SetCategoryValue(rec.CatCode, rec.OffVal));
							}
						}
					}

					// After reheat is cleared, heat pump and bypass are re-applied so their
					// categories take the maps without reheat.
					if (HasHeatPump)
						SetHeatPump();

					if (HasHotGasBypass)
						SetHotGasBypass();
				}

				// Bypass rules depend on reheat, so they are re-read from the condenser's A5
				// settings after every change here, which may force or clear bypass.
				SetHasHotGasBypass(null);
				IsModified = true;
				AirHandler.IsModified = true;
				Condenser.IsModified = true;
				RunFanPerf = true;
				RunPerfCalc = true;
			} catch (Exception e) {
				Log.Error(e, "[SplitUnitViewModel]");
				var res = new Result(true, "E6 Split System Error", "There was an error setting mod gas reheat.") { Error = e, Data = AirHandler.Unit.OperatingConditions };
				res.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
				res.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
				ShowErrorMessage(res);
				SendTelemetryData(e, "SetModGasReheat");
			}
		}

		#endregion
	}
}
