/*
 * COM-visible interface for an air-to-air heat exchanger, extending IHeatExchanger. Callers set
 * the entering and leaving points of two air streams, per-side pressure drops, single-wheel
 * airflow limits for each side, effectiveness values, EATR, OACF, purge angle, rated and net
 * supply airflow, and the recovery type. Defrost capacities and defrost leaving states are exposed
 * read-only. CalculateRequiredOutsideAir takes an operating mode and a station 2 target flow.
 */
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Performance;
/// <summary>
/// The Guid fixes the interface identity seen by COM clients, so changing it makes this a different
/// interface to them.
/// </summary>
[Guid("7544D4B3-7F6D-4645-9AE9-D061F09C9FAA")]
internal interface IHeatExchangerAirToAir : IHeatExchanger
{
	/// <summary>
	/// Each DispId is the fixed dispatch number that late-bound COM callers use, so renumbering a
	/// member breaks those callers.
	/// </summary>
	[DispId(20)]
	string SoftwareVersion { get; }

	[DispId(1001)]
	int Quantity { get; set; }

	[DispId(1002)]
	AirStreamPoint AirStream1Entering { get; set; }

	[DispId(1003)]
	AirStreamPoint AirStream1Leaving { get; set; }

	[DispId(1004)]
	double PressureDropAirSide1_inwg { get; set; }

	[DispId(1005)]
	AirStreamPoint AirStream2Entering { get; set; }

	[DispId(1006)]
	AirStreamPoint AirStream2Leaving { get; set; }

	[DispId(1007)]
	double PressureDropAirSide2_inwg { get; set; }

	[DispId(1008)]
	double AirflowMinSingleWheelSide1_scfm { get; set; }

	[DispId(1009)]
	double AirflowMaxSingleWheelSide1_scfm { get; set; }

	[DispId(1010)]
	double AirflowMinSingleWheelSide2_scfm { get; set; }

	[DispId(1011)]
	double AirflowMaxSingleWheelSide2_scfm { get; set; }

	[DispId(1012)]
	double EffectivenessTotal { get; set; }

	[DispId(1013)]
	double EffectivenessSensible { get; set; }

	[DispId(1014)]
	double EffectivenessLatent { get; set; }

	[DispId(1015)]
	double EATR { get; set; }

	[DispId(1016)]
	double OACF { get; set; }

	[DispId(1017)]
	double PurgeAngle_deg { get; set; }

	[DispId(1018)]
	double AirflowRated_scfm { get; set; }

	[DispId(1019)]
	double AirflowNetSupply_scfm { get; set; }

	[DispId(1020)]
	EnergyRecoveryType Type { get; set; }

	/// <summary>
	/// The defrost results are get-only, and their 7000–7004 IDs keep them apart from the settable
	/// 1001–1020 inputs.
	/// </summary>
	[DispId(7000)]
	double CapacityTotalDefrost_btuHOUR { get; }

	[DispId(7001)]
	double CapacitySensibleDefrost_btuHOUR { get; }

	[DispId(7002)]
	double CapacityLatentDefrost_btuHOUR { get; }

	[DispId(7003)]
	AirStreamPoint AirStream1LeavingDefrost { get; }

	[DispId(7004)]
	AirStreamPoint AirStream2LeavingDefrost { get; }

	/// <summary>
	/// The dispatch ID comes from a shared KnownProperties constant, and the nullable type lets "no
	/// target set" be represented.
	/// </summary>
	[DispId(KnownProperties.DispIDAirflowStation2Target_scfm)]
	double? AirflowStation2Target_scfm { get; set; }

	/// <summary>
	///  Function that calculates required fresh air and EATR leakage, given a desired exhaust air flow
	/// </summary>
	double CalculateRequiredOutsideAir(UnitOperationMode operatingMode, double station2TargetFlow);
}
