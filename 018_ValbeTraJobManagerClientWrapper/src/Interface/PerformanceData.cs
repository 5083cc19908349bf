// Performance data of a unit as the job-manager client hands it on, written from its
// implementations in this project and its callers (QUANOTO.Ecat.CoreLib).
using System.Collections.Generic;

namespace ValbeTra.Interface
{
	// The enum values are those of the performance payload's enums (Performancedata), so a value
	// read from the payload converts by number.
	public enum EUnitSystem { EUS_Si = 0, EUS_Imperial = 1, EUS_Metric = 2, EUS_Usa = 3 }

	/// <summary>
	/// Every enum here has a member at 0, which is also what default(...) gives, so an unset
	/// EUnitLocation reads as EUL_Internal.
	/// </summary>
	public enum EUnitLocation { EUL_Internal = 0, EUL_External = 1 }

	public enum EDensityType { EDT_Standard = 0, EDT_Input = 1, EDT_Entering = 2 }

	/// <summary>
	/// An unset EMotorPole reads as EMP_TwoPole, not EMP_InvalidSelection, since 0 is the two-pole
	/// member.
	/// </summary>
	public enum EMotorPole
	{
		EMP_TwoPole = 0, EMP_FourPole = 1, EMP_SixPole = 2, EMP_EightPole = 3, EMP_TwoFourPole = 4,
		EMP_FourSixPole = 5, EMP_FourEightPole = 6, EMP_SixEightPole = 7, EMP_AutoSinglePole = 8,
		EMP_AutoMultiPole = 9, EMP_InvalidSelection = 10, EMP_NoAutomaticSelection = 11
	}

	public enum EFanType
	{
		EFT_Housed = 0, EFT_PlenumH = 1, EFT_PlenumHMultiple = 2, EFT_PlenumHDirect = 3, EFT_Propeller = 4,
		EFT_PropellerDirect = 5
	}

	/// <summary>
	/// The values are sparse (29, 53, 55); casting a payload number that has no member still
	/// succeeds, and the value then prints as that number.
	/// </summary>
	public enum EFanSupplier { EFS_NA = 0, EFS_Greenheck = 29, EFS_GreenheckWeb = 53, EFS_PrivanixWeb = 55 }

	/// <summary>
	/// Also sparse; 0 is EFLT_NA, so an unset filter type reads as not applicable.
	/// </summary>
	public enum EFilterType { EFLT_NA = 0, EFLT_Panel = 2, EFLT_Bag = 5, EFLT_Hepa = 10, EFLT_Carbon = 13, EFLT_Cartridge = 30 }

	/// <summary>
	/// The doubles throughout carry no unit of their own; UnitSystem is the only unit information
	/// in the tree.
	/// </summary>
	public interface IPerformanceData
	{
		EUnitSystem UnitSystem { get; set; }
		IAHU Ahu { get; set; }
	}

	public interface IAHU
	{
		double Weight { get; set; }
		EUnitLocation UnitLocation { get; set; }
		/// <summary>The sections in the order they stand in the unit.</summary>
		IList<IComponentSection> ComponentSections { get; set; }
	}

	/// <summary>
	/// Eight octave bands, each double the one before, from 63 Hz to 8000 Hz, plus the single LWA
	/// value.
	/// </summary>
	public interface ISoundSpectrum
	{
		double Hz63 { get; set; }
		double Hz125 { get; set; }
		double Hz250 { get; set; }
		double Hz500 { get; set; }
		double Hz1000 { get; set; }
		double Hz2000 { get; set; }
		double Hz4000 { get; set; }
		double Hz8000 { get; set; }
		double LWA { get; set; }
	}

	/// <summary>
	/// Every section type below extends this, so volumes, pressure drops, weight, sound and
	/// description exist on all of them.
	/// </summary>
	public interface IComponentSection
	{
		double SupplyAirVolume { get; set; }
		double ExhaustAirVolume { get; set; }
		double SupplyPressureDrop { get; set; }
		double ExhaustPressureDrop { get; set; }
		double Weight { get; set; }
		ISoundSpectrum SoundSpectrum { get; set; }
		string Description { get; set; }
	}

	public interface IAirInput
	{
		double DryBulbTemperature { get; set; }
		double WetBulbTemperature { get; set; }
		double RelativeHumidity { get; set; }
	}

	/// <summary>
	/// Shared by heaters and coolers; IHeater adds nothing and ICooler adds only a dry coil
	/// pressure drop, so the two are told apart by type.
	/// </summary>
	public interface IHeaterCooler
	{
		IAirInput AirOn { get; set; }
		IAirInput AirOff { get; set; }
		double Duty { get; set; }
		EDensityType DensityType { get; set; }
		double AirDensity { get; set; }
		double AirSpecificHeat { get; set; }
		double AirVolume { get; set; }
	}

	public interface IHeater : IHeaterCooler { }

	public interface ICooler : IHeaterCooler
	{
		double DryCoilPressureDrop { get; set; }
	}

	/// <summary>
	/// The water side of the cold water, hot water and hot water IFB coils.
	/// </summary>
	public interface IFluidInfo
	{
		double WaterFlow { get; set; }
		double WaterOnTemperature { get; set; }
		double WaterOffTemperature { get; set; }
		double MaximumWaterPressureDrop { get; set; }
		double WaterVelocity { get; set; }
		double WaterPressureDrop { get; set; }
		double Efficiency { get; set; }
	}

	public interface ISteamInfo
	{
		double SteamPressure { get; set; }
		double SteamQuantity { get; set; }
		double SteamTemperature { get; set; }
	}

	/// <summary>
	/// ICondensingInfo below has the same members minus the evaporating and liquid temperatures,
	/// but the two are unrelated types, so neither can stand in for the other.
	/// </summary>
	public interface IDXInfo
	{
		double CondensingTemperature { get; set; }
		double EvaporatingTemperature { get; set; }
		double LiquidTemperature { get; set; }
		double MaximumRefrigerantPressureDrop { get; set; }
		double RefrigerantPressureDrop { get; set; }
		double RefrigerantTemperatureDrop { get; set; }
		double SubcoolingTemperature { get; set; }
		double SuperheatTemperature { get; set; }
	}

	public interface ICondensingInfo
	{
		double CondensingTemperature { get; set; }
		double MaximumRefrigerantPressureDrop { get; set; }
		double RefrigerantPressureDrop { get; set; }
		double RefrigerantTemperatureDrop { get; set; }
		double SubcoolingTemperature { get; set; }
		double SuperheatTemperature { get; set; }
	}

	/// <summary>
	/// Efficiency is text here, unlike the double Efficiency of IFluidInfo.
	/// </summary>
	public interface IFilterInfo
	{
		EFilterType Type { get; set; }
		string TypeDescription { get; set; }
		string Manufacturer { get; set; }
		string Efficiency { get; set; }
		string Subtype { get; set; }
		double Depth { get; set; }
	}

	/// <summary>
	/// Empty interfaces like this add no members; the section kind is known only from the type, for
	/// example by testing "is IAccessSection".
	/// </summary>
	public interface IAccessSection : IComponentSection { }

	/// <summary>
	/// With the inherited SoundSpectrum, a fan section carries three spectra. FanType, FanSupplier
	/// and MotorPole each come with a separate description string, so the text is there even for a
	/// number the enum has no member for.
	/// </summary>
	public interface IFanSection : IComponentSection
	{
		EFanType FanType { get; set; }
		string FanTypeDescription { get; set; }
		EFanSupplier FanSupplier { get; set; }
		double FanEfficiency { get; set; }
		double FanAbsorbedPower { get; set; }
		double FanSpeed { get; set; }
		double FanMaximumSpeed { get; set; }
		double FanSystemEffect { get; set; }
		double FanTotalStaticPressure { get; set; }
		double FanDynamicPressure { get; set; }
		double FanTotalPressure { get; set; }
		ISoundSpectrum FanSingleInletSoundSpectrum { get; set; }
		ISoundSpectrum FanSingleOutletSoundSpectrum { get; set; }
		EMotorPole MotorPole { get; set; }
		double MotorSpeed { get; set; }
		double MotorPower { get; set; }
		double MotorAmps { get; set; }
		double MotorEfficiency { get; set; }
		int PercentageWheelWidth { get; set; }
		string MotorSupplier { get; set; }
		string MotorFrame { get; set; }
		string MotorPoleDescription { get; set; }
		string FanSupplierDescription { get; set; }
	}

	/// <summary>
	/// The coil sections below pair a heater or a cooler with the info for their medium.
	/// </summary>
	public interface ICoilSection : IComponentSection
	{
		double FaceVelocity { get; set; }
	}

	public interface IColdWaterCoilSection : ICoilSection
	{
		ICooler Cooler { get; set; }
		IFluidInfo FluidInfo { get; set; }
	}

	public interface IHotWaterCoilSection : ICoilSection
	{
		IHeater Heater { get; set; }
		IFluidInfo FluidInfo { get; set; }
	}

	public interface ISteamCoilSection : ICoilSection
	{
		IHeater Heater { get; set; }
		ISteamInfo SteamInfo { get; set; }
	}

	public interface IDXCoilSection : ICoilSection
	{
		ICooler Cooler { get; set; }
		IDXInfo DxInfo { get; set; }
	}

	/// <summary>
	/// The condensing coil pairs an IHeater, not an ICooler, with its refrigerant info.
	/// </summary>
	public interface ICondensingCoilSection : ICoilSection
	{
		IHeater Heater { get; set; }
		ICondensingInfo CondensingInfo { get; set; }
	}

	/// <summary>
	/// Has the same members as IHotWaterCoilSection but is not derived from it, so a test for
	/// IHotWaterCoilSection does not match it; the steam IFB coil stands beside ISteamCoilSection
	/// in the same way.
	/// </summary>
	public interface IHotWaterIFBCoilSection : ICoilSection
	{
		IHeater Heater { get; set; }
		IFluidInfo FluidInfo { get; set; }
	}

	public interface ISteamIFBCoilSection : ICoilSection
	{
		IHeater Heater { get; set; }
		ISteamInfo SteamInfo { get; set; }
	}

	/// <summary>
	/// A component section, not a coil section, so it has no FaceVelocity of its own; its two coils
	/// carry theirs.
	/// </summary>
	public interface IRunaroundCoilSection : IComponentSection
	{
		IColdWaterCoilSection ColdWaterCoilSection { get; set; }
		IHotWaterCoilSection HotWaterCoilSection { get; set; }
	}

	/// <summary>
	/// Holds a DX, a cold water and a hot water coil together, with two flags.
	/// </summary>
	public interface IComboCoilSection : IComponentSection
	{
		IDXCoilSection DxCoilSection { get; set; }
		IColdWaterCoilSection ColdWaterCoilSection { get; set; }
		IHotWaterCoilSection HotWaterCoilSection { get; set; }
		bool UseChilled { get; set; }
		bool UsePreheat { get; set; }
	}

	public interface IDamperSection : IComponentSection { }

	public interface ISingleMixingSection : IComponentSection { }

	/// <summary>
	/// Combines a mixing chamber and a damper return chamber, each a section of its own.
	/// </summary>
	public interface IDoubleMixingSection : IComponentSection
	{
		ISingleMixingSection MixingChamber { get; set; }
		IDamperSection ReturnChamber { get; set; }
		bool ZShaped { get; set; }
	}

	/// <summary>
	/// FrameMaterial is a bare number, paired with its description string.
	/// </summary>
	public interface IBaseFilterSection : IComponentSection
	{
		double AvailableWidth { get; set; }
		double AvailableHeight { get; set; }
		string ArrangementDescription { get; set; }
		string WithdrawalDescription { get; set; }
		int NumberOfFilterSets { get; set; }
		int FrameMaterial { get; set; }
		string FrameMaterialDescription { get; set; }
	}

	public interface IFilterSection : IBaseFilterSection
	{
		IFilterInfo FilterInfo { get; set; }
	}

	/// <summary>
	/// Two filter stages, where IFilterSection has a single FilterInfo.
	/// </summary>
	public interface IPBFilterSection : IBaseFilterSection
	{
		IFilterInfo PreFilterInfo { get; set; }
		IFilterInfo FinalFilterInfo { get; set; }
	}

	public interface IElectricHeaterSection : IComponentSection { }

	public interface IGasHeaterSection : IComponentSection { }

	public interface IHumidifierSection : IComponentSection { }

	public interface IAttenuatorSection : IComponentSection { }

	public interface IBlenderSection : IComponentSection { }

	public interface IManualSection : IComponentSection { }

	public interface IHeatWheelSection : IComponentSection { }

	public interface IRecuperatorSection : IComponentSection { }

	public interface IHeatpipeSection : IComponentSection { }

	public interface IHorseshoeHeatpipeSection : IComponentSection { }

	public interface IEvaporativeCoolerSection : IComponentSection { }

	public interface IExtendedBaseFrameSection : IComponentSection { }

	public interface IHybridSection : IComponentSection { }
}
