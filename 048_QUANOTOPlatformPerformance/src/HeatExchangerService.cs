/*
 * Static factories that pick a concrete heat exchanger model from coil data. The
 * refrigerant-to-air builders check fin-and-tube data before microchannel data, and a flag chooses
 * between the EDT and E-CAT fin-and-tube models. The outdoor builder can also pair a fin-and-tube
 * desuperheater with an E-CAT coil. The reheat builder accepts only microchannel data. The water
 * and steam builders all return the same fin-and-tube water model and may override its active
 * modes. Missing coil data raises DataNullException.
 */
using System;

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance
{
    class HeatExchangerService
    {
		/// <summary>
		/// totalCapacityMultiplier only reaches the E-CAT model; the EDT and microchannel models
		/// ignore it.
		/// </summary>
		internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAir_Indoor(HeatExchangerData data, string name, UnitOperationMode mode, double totalCapacityMultiplier = 1.0, bool useEdtHeatExchanger = false)
		{
			IHeatExchangerAirToRefrigerant heatExchanger;
			if (data.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					heatExchanger = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data.FinTube, mode, name);
				}
				else
				{
					// The null second argument is the desuperheater slot, which the outdoor
					// builder fills when one is supplied.
					heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, null, totalCapacityMultiplier);
				}
			}
			else if (data.HasMicrochannel)
			{
				heatExchanger = new MicrochannelDetailedModel(data.Microchannel, name);
			}
			else
			{
				throw new DataNullException("No data available to create air-to-refrigerant heat exchanger '" + data.ErrorModel + "'");
			}
			// The name is assigned after construction so every model kind ends up with the
			// caller's name, even those built without it.
			heatExchanger.Name = name;
			return heatExchanger;
		}

		internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAir_Outdoor(HeatExchangerData data, HeatExchangerData desuperheater, string name, UnitOperationMode mode, double totalCapacityMultiplier = 1.0, bool useEdtHeatExchanger = false)
		{
			IHeatExchangerAirToRefrigerant heatExchanger;
			// The combined coil needs fin-and-tube data on both the main coil and the
			// desuperheater; otherwise the desuperheater is ignored and the branches below apply.
			if (data.HasFinTube && desuperheater is not null && desuperheater.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					// Only the E-CAT model takes a desuperheater, so the EDT flag cannot be
					// honoured in this case.
					throw new NotSupportedException("Evaporative-cooled fin-and-tube coil is not supported for EDT coil.");
				}
				heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, desuperheater.FinTube, totalCapacityMultiplier);
            }
			else if(data.HasFinTube)
			{
				if (useEdtHeatExchanger)
				{
					heatExchanger = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data.FinTube, mode, name);
				}
				else
				{
					heatExchanger = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(data.FinTube, null, totalCapacityMultiplier);
				}
			}
			else if (data.HasMicrochannel)
			{
				heatExchanger = new MicrochannelDetailedModel(data.Microchannel, null);
			}
			else
			{
				throw new DataNullException("No data available to create air-to-refrigerant heat exchanger '" + data.ErrorModel + "'");
			}
			heatExchanger.Name = name;
			return heatExchanger;
		}
		/// <summary>
		/// Unlike HeatExchangerReheat.Create, this path rejects fin-and-tube data, and it also
		/// copies the model's MaxReheatCapacityFactor onto the coil.
		/// </summary>
		internal static HeatExchangerReheat CreateRefrigerantToAir_Reheat(ModelReheat model, string name)
		{
            HeatExchangerReheat heatExchanger;
			if (model.HeatExchangerData.HasMicrochannel)
			{
				heatExchanger = new HeatExchangerReheat(model.HeatExchangerData.Microchannel, name)
				{
					MaxReheatCapacityFactor = model.MaxReheatCapacityFactor,
				};
			}
			else
			{
				throw new NotImplementedException("Received unknown/invalid coil type for reheat exchanger.");
			}
			heatExchanger.Name = name;
			return heatExchanger;
		}

		internal static IHeatExchangerAirToWater CreateAirToWater_Cooling(FeatureString fs, HeatExchangerData data, UnitOperationMode? activeModes = default(UnitOperationMode?))
		{
			if (!data.HasFinTube)
			{
				throw new DataNullException(fs, "No data available to create air-to-water chilled water coil");
			}
			var heatExchanger = new FinAndTubeWaterHeatExchanger_Heatflow1(data.FinTube);
			// A null activeModes leaves the model's own default active modes in place.
			if (activeModes != null) heatExchanger.ActiveModesOfOperation = activeModes.Value;

			return heatExchanger;
		}

		internal static IHeatExchangerAirToWater CreateAirToWater_Heating(FeatureString fs, HeatExchangerData data, UnitOperationMode? activeModes = default(UnitOperationMode?))
		{ 
			if (!data.HasFinTube)
			{
				throw new DataNullException(fs, "No data available to create air-to-hot water heating coil");
			}
			var heatExchanger = new FinAndTubeWaterHeatExchanger_Heatflow1(data.FinTube);
			if (activeModes != null) heatExchanger.ActiveModesOfOperation = activeModes.Value;

			return heatExchanger;
		}

		
		/// <summary>
		/// Steam coils reuse the fin-and-tube water model and differ from the hot-water builder
		/// only in the error message.
		/// </summary>
		internal static IHeatExchangerAirToSteam CreateAirToSteam_Heating(FeatureString fs, HeatExchangerData data, UnitOperationMode? activeModes = default(UnitOperationMode?))
		{
			if (!data.HasFinTube)
			{
				throw new DataNullException(fs, "No data available to create air-to-steam heating coil");
			}
			var heatExchanger = new FinAndTubeWaterHeatExchanger_Heatflow1(data.FinTube);
			if (activeModes != null) heatExchanger.ActiveModesOfOperation = activeModes.Value;

			return heatExchanger;
		}
	}
}
