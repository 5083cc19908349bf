/*
 * Builds heat-exchanger model objects from coil data records or database lookups, and supplies
 * small coil helpers. Each factory method checks which kind of data is present (fin-and-tube,
 * microchannel, brazed plate, coaxial, barrel and so on), builds the matching model, and throws
 * when none applies. The overloads that take a name set Name after construction. The by-model
 * overloads fetch records through a PerformanceDAO, trying tables in a fixed order. The other
 * helpers map a coil pattern code to tube spacing, turn fin height into a tube count, estimate
 * condensate from capacity and return a fixed value per coil material.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using static QUANOTO.Platform.Domain.Constants;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
	class EffectivenessOutputs
	{
		internal double effectiveness;
		internal double Cmin;
		internal double Cr;
	}

	internal static class HeatExchangerManager
	{
		/// <summary>
		/// Both messages are passed to CheckDataIsSingle in CreateReheatHeatExchanger, one for an
		/// empty record list and one for a list with too many records.
		/// </summary>
		internal const string DataNullReheatCoilMessage = @"No coil data available to create reheat coil.";
		internal const string DataExcessReheatCoilMessage = @"Too many coil records available for creating a reheat coil.";

		/// <summary>
		/// Fin-and-tube data takes priority over microchannel data. useEdt switches fin-and-tube
		/// coils to the mode-specific Edt factory, and totalCapacityMultiplier only reaches the
		/// ECatCoil model. Name is assigned after construction, so every branch returns a named
		/// exchanger.
		/// </summary>
		internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger_Indoor(HeatExchangerData data, string name, OperatingCondition oc, double totalCapacityMultiplier = 1.0, bool useEdtHeatExchanger = false)
		{
			IHeatExchangerAirToRefrigerant heatExchanger;
			if (data.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					heatExchanger = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data.FinTube, oc.OperatingMode, name);
				}
				else
				{
					heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, null, totalCapacityMultiplier);
				}
			}
			else if (data.HasMicrochannel)
			{
				heatExchanger = new MicrochannelDetailedModel(data.Microchannel, name);
			}
			else
			{
				throw new DataNullException(@"No data available to create air-to-refrigerant heat exchanger '" + data.ErrorModel + @"'");
			}

			heatExchanger.Name = name;

			return heatExchanger;
		}

		/// <summary>
		/// Unlike the indoor variant, a fin-and-tube desuperheater is folded into one combined
		/// ECatCoil model with the main coil. That combination throws when the Edt model is
		/// requested, instead of falling back to a plain coil.
		/// </summary>
		internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger_Outdoor(HeatExchangerData data, HeatExchangerData desuperheater, string name, OperatingCondition oc, double totalCapacityMultiplier = 1.0, bool useEdtHeatExchanger = false)
		{
			IHeatExchangerAirToRefrigerant heatExchanger;
			// The desuperheater is used only when both it and the main data are fin-and-tube.
			// Otherwise the main coil alone is modelled by the branches below.
			if (data.HasFinTube && desuperheater != null && desuperheater.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					throw new NotSupportedException(@"Evaporative-cooled fin-and-tube coil is not supported for EDT coil.");
				}
				heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, desuperheater.FinTube, totalCapacityMultiplier);
			}
			else if (data.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					heatExchanger = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data.FinTube, oc.OperatingMode, name);
				}
				else
				{
					heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, null, totalCapacityMultiplier);
				}
			}
			else if (data.HasMicrochannel)
			{
				// The microchannel model gets a null name here, but Name is still set below.
				heatExchanger = new MicrochannelDetailedModel(data.Microchannel, null);
			}
			else
			{
				throw new DataNullException(@"No data available to create air-to-refrigerant heat exchanger '" + data.ErrorModel + @"'");
			}

			heatExchanger.Name = name;

			return heatExchanger;
		}

		internal static HeatExchangerReheat CreateReheatHeatExchanger(FeatureString fs, PerformanceDAO dao, ModelReheat model)
		{
			// The definitions are checked with the two message constants before First is called,
			// and CalculateInternalVolume runs on the chosen record before the reheat model is
			// built.
			List<HeatExchangerMicrochannelDefinition> definitions = dao.GetHeatExchangerMicrochannel(model.Model);
			ExceptionService.CheckDataIsSingle(definitions, DataNullReheatCoilMessage, DataExcessReheatCoilMessage, fs, PlatformExceptionCode.SystemReheatSelectionInvalidData);
			HeatExchangerMicrochannelDefinition data = definitions.First();
			data.CalculateInternalVolume();

			return new HeatExchangerReheat(data, model.Model)
			{
				MaxReheatCapacityFactor = model.MaxReheatCapacityFactor
			};
		}

		/// <summary>
		/// Tables are tried in a fixed order: brazed plate, coaxial, brazed-plate E4 curve fit,
		/// flooded barrel, chiller barrel. The first match wins, so a model listed in several
		/// tables always resolves to the earliest one. SingleOrDefault throws if a table returns
		/// more than one record, while the list lookups simply take the first record.
		/// </summary>
		internal static IHeatExchangerWaterToRefrigerant CreateRefrigerantToWaterHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
		{
			HeatExchangerBrazedPlateDefinition brazedPlate = dao.GetHeatExchangerBrazedPlate(model).SingleOrDefault();
			if (brazedPlate != null)
			{
				return new BrazedPlateDetailedModel(brazedPlate);
			}

			List<HeatExchangerCoaxial> coaxial = dao.GetHeatExchangerCoaxialByModel(model);
			if (coaxial.Count > 0)
			{
				return new CoaxialHeatExchangerCurveFit(coaxial.First());
			}

			List<HeatExchangerBrazedPlateE4CurveFit> brazedPlateE4CurveFit = dao.GetHeatExchangerBrazedPlateE4CurveFitByModel(model);
			if (brazedPlateE4CurveFit.Count > 0)
			{
				return new BrazedPlateE4CurveFit(brazedPlateE4CurveFit.First());
			}

			HeatExchangerFloodedBarrel floodedBarrel = dao.GetHeatExchangerFloodedBarrel(model).SingleOrDefault();
			if (floodedBarrel != null)
			{
				return new FloodedBarrelDetailedModel(floodedBarrel);
			}

			HeatExchangerChillerBarrel chillerBarrel = dao.GetHeatExchangerChillerBarrel(model).SingleOrDefault();
			if (chillerBarrel != null)
			{
				return new ChillerBarrelDetailedModel(chillerBarrel);
			}

			throw new PlatformException(fs, @"Could not find the definition of " + model + @" (R2W) in a heat exchanger table.");
		}

		internal static IHeatExchangerAirToWater CreateAirToWaterHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
		{
			// Both the air-to-water and the air-to-steam paths produce the same fin-and-tube water
			// model. They differ only in which DAO lookup supplies the data.
			HeatExchangerData data = dao.GetHeatExchangerData_Water(fs, model);
			if (!data.HasFinTube)
			{
				throw new DataNullException(fs, @"No data available to create air-to-water heat exchanger");
			}

			return new FinAndTubeWaterHeatExchanger_Heatflow1(data.FinTube);
		}

		internal static IHeatExchangerAirToSteam CreateAirToSteamHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
		{
			HeatExchangerData data = dao.GetHeatExchangerData_Steam(fs, model);
			if (!data.HasFinTube)
			{
				throw new DataNullException(fs, @"No data available to create air-to-steam heat exchanger");
			}

			return new FinAndTubeWaterHeatExchanger_Heatflow1(data.FinTube);
		}

		/// <summary>
		/// Uses the same priority order as the by-model overload, but reads it from flags already
		/// set on HeatExchangerData, so no database access happens here.
		/// </summary>
		internal static IHeatExchangerWaterToRefrigerant CreateRefrigerantToWaterHeatExchanger(string name, HeatExchangerData data)
		{
			IHeatExchangerWaterToRefrigerant heatExchanger;
			if (data.HasBrazedPlate)
			{
				heatExchanger = new BrazedPlateDetailedModel(data.BrazedPlate);
			}
			else if (data.HasCoaxial)
			{
				heatExchanger = new CoaxialHeatExchangerCurveFit(data.Coaxial);
			}
			else if (data.HasBrazedPlateE4CurveFit)
			{
				heatExchanger = new BrazedPlateE4CurveFit(data.BrazedPlateE4CurveFit);
			}
			else if (data.HasFloodedBarrel)
			{
				heatExchanger = new FloodedBarrelDetailedModel(data.FloodedBarrel);
			}
			else if (data.HasChillerBarrel)
			{
				heatExchanger = new ChillerBarrelDetailedModel(data.ChillerBarrel);
			}
			else
			{
				throw new DataNullException(@"Could not find data to create water-to-refrigerant heat exchanger");
			}
			heatExchanger.Name = name;

			return heatExchanger;
		}

		internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger(string name, UnitOperationMode mode, HeatExchangerData data, HeatExchangerData desuperheater = null, bool useEdt = false)
		{
			IHeatExchangerAirToRefrigerant heatExchanger;
			// This branch is taken whenever the desuperheater has a non-blank Model, whatever
			// data.HasFinTube or useEdt say. A null desuperheater falls through to the branches
			// below.
			if (!string.IsNullOrWhiteSpace(desuperheater?.Model))
			{
				heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, desuperheater.FinTube, 1.0);
			}
			else if (data.HasFinTube)
			{
				if (useEdt)
				{
					heatExchanger = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data.FinTube, mode, name);
				}
				else
				{
					// The capacity multiplier is fixed at 1.0 in this overload.
					heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, null, 1.0);
				}
			}
			else if (data.HasMicrochannel)
			{
				heatExchanger = new MicrochannelDetailedModel(data.Microchannel, null);
			}
			else
			{
				throw new DataNullException(@"No data available to create air-to-refrigerant heat exchanger '" + data.ErrorModel + @"'");
			}
			heatExchanger.Name = name;

			return heatExchanger;
		}

		/// <summary>
		/// Looks up the face pitch for the pattern and divides fin height by it. For example, code
		/// "P" (pitch 1.25) with a 30 in fin height gives 24 tubes. The other values from the
		/// lookup are discarded.
		/// </summary>
		internal static int FinHeightToTubesHigh(string coilPatternCode, double finHeight_in)
		{
			double unused1, unused2;
			FinAndTubeCoilFinPatternFactor unused3;
			double facePitch_in_temp;
			GetCoilTubeSpacingValues(coilPatternCode, out unused1, out unused2, out unused3, out facePitch_in_temp);

			return CalculateTubesHigh(finHeight_in, facePitch_in_temp);
		}

		internal static int CalculateTubesHigh(double finHeight_in, double facePitch_in)
		{
			// Math.Round uses banker's rounding, so 22.5 becomes 22 and 23.5 becomes 24. A ratio
			// of 19.2 becomes 19.
			return (int)Math.Round(finHeight_in / facePitch_in);
		}

		internal static void GetCoilTubeSpacingValues(string coilPatternCode, out double tubeOD_in, out double rowPitch_in, out FinAndTubeCoilFinPatternFactor coilPatternFactor, out double facePitch_in)
		{
			// All outputs start as NaN or Undefined, so a case that does not set a value leaves it
			// that way. Pattern "1" sets no face pitch.
			tubeOD_in = double.NaN;
			rowPitch_in = double.NaN;
			coilPatternFactor = FinAndTubeCoilFinPatternFactor.Undefined;
			facePitch_in = double.NaN;

			switch (coilPatternCode)
			{
				case @"6":
				{
					tubeOD_in = 0.331;
					rowPitch_in = 0.625;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Copper;
					facePitch_in = 1.00;
					break;
				}
				case @"3":
				{
					tubeOD_in = 0.375;
					rowPitch_in = 0.866;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Copper;
					facePitch_in = 1.00;
					break;
				}
				case @"P":
				{
					tubeOD_in = 0.520;
					rowPitch_in = 1.0825;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Undefined;
					facePitch_in = 1.25;
					break;
				}
				case @"5":
				{
					tubeOD_in = 0.645;
					rowPitch_in = 1.299;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Steel;
					facePitch_in = 1.50;
					break;
				}
				case @"1":
				{
					tubeOD_in = 1.000;
					rowPitch_in = 1.5;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Stainless;
					break;
				}
				case @"7":
				{
					tubeOD_in = 0.275590551181102362204724409448819;
					rowPitch_in = 0.472;
					coilPatternFactor = FinAndTubeCoilFinPatternFactor.Copper;
					facePitch_in = 0.827;
					break;
				}
				// Any code not listed, including null, throws rather than returning the NaN
				// defaults.
				default:
				{
					throw new NotImplementedException(@"Tube size not found in GetCoilTubeSpacingValues");
				}
			}
		}

		internal static double Condensate(double temperature_F, double capacity_btuHOUR)
		{
			// The two air points share the same dry-bulb temperature and differ only in the second
			// input, 1.0 versus 0. The second point is also updated again with the same inputs
			// before its enthalpy is read.
			FluidPoint airAfter = new FluidPoint(FluidType.Air, FluidPointInputOption.DryBulbAndPressure, temperature_F, 1.0);
			FluidPoint airAfterSaturated = new FluidPoint(FluidType.Air, FluidPointInputOption.DryBulbAndPressure, temperature_F, 0);
			airAfterSaturated.UpdateConditions(FluidPointInputOption.DryBulbAndPressure, temperature_F, 0);
			double delta = airAfter.Enthalpy - airAfterSaturated.Enthalpy;
			// The capacity is divided by the enthalpy difference. For example, 12000 with a
			// difference of 6 gives 2000. A zero difference produces infinity or NaN through
			// double division rather than an exception.
			return capacity_btuHOUR / delta;
		}

		/// <summary>
		/// Returns one fixed constant per material. Copper and CopperCu, and Aluminum and
		/// AluminumAl, are separate members with different values. Any other member throws.
		/// </summary>
		internal static double GetThermalConductivity_wMK(CoilMaterial material)
		{
			double k;
			switch (material)
			{
				case CoilMaterial.Copper:
				{
					k = 391.1;
					break;
				}
				case CoilMaterial.Aluminum:
				{
					k = 222.1;
					break;
				}
				case CoilMaterial.CopperCu:
				{
					k = 380.0;
					break;
				}
				case CoilMaterial.AluminumAl:
				{
					k = 237.0;
					break;
				}
				default:
				{
					throw new NotImplementedException($"Received unknown/invalid {nameof(CoilMaterial)} ({material}).");
				}
			}
			return k;
		}
	}
}
