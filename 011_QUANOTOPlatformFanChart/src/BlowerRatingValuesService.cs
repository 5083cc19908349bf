/*
 * Builds a new PerformanceValues that holds the blower rating entries for one fan, either by
 * copying type-specific entries from existing performance values or by deriving them from parsed
 * SpFanData plus a few air handler values. The public static GetBlowerRatingValues overloads are
 * the entry points. They check their arguments and record the caller's OutputUnitSystem and
 * IncludeUnitLabels. They then construct a service, which forces the source values to English, run
 * one copy path, and write the two recorded settings back. The FanType chosen at construction
 * selects the mapping table or the air handler keys. Supply, Return and Exhaust are the only
 * handled types; any other type throws NotImplementedException.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Extension;
using System.Collections.Frozen;

namespace QUANOTO.Platform.FanChart
{
	/// <summary>
	/// Service class for copying the correct AHU option values from Air Handler Option Data.
	/// </summary>
	public class BlowerRatingValuesService
	{
		/// <summary>
		/// Short aliases so each Add and Get call below can name the unit system without the full
		/// enum path.
		/// </summary>
		private const PerformanceValuesOutputUnitSystem English = PerformanceValuesOutputUnitSystem.English;
		private const PerformanceValuesOutputUnitSystem Metric = PerformanceValuesOutputUnitSystem.Metric;

		/// <summary>
		/// Source values for every copy path. The constructors switch its OutputUnitSystem to
		/// English, so unit-less reads such as GetValue and GetValueWithoutLabel resolve in
		/// English.
		/// </summary>
		private readonly PerformanceValues Values;
		/// <summary>
		/// Parsed fan selector output. Only the three-argument constructor assigns it, so only
		/// CreateValuesFromSpFanData reads it.
		/// </summary>
		private readonly SpFanData Data;
		/// <summary>
		/// Decides which mapping table is used or which air handler keys are read. It also becomes
		/// the Title text on the SpFanData path.
		/// </summary>
		private readonly FanType Type;

		/// <summary>
		/// Maps each generic blower rating key, which is the key written to the result, to the
		/// supply-specific key read from the source. Unlike the return and exhaust tables, it has
		/// no InternalStaticPressure or WrSquaredTotal entry, so those two keys are never produced
		/// for a supply fan. The 64 is only an initial capacity before freezing.
		/// </summary>
		private readonly FrozenDictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingSupply> MappingsSupply = new Dictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingSupply>(64)
		{
			// Blower Values Supply.
			{ ReportDictionaryBlowerRating.BlowerLabel, ReportDictionaryBlowerRatingSupply.BlowerLabel },
			{ ReportDictionaryBlowerRating.FanQty, ReportDictionaryBlowerRatingSupply.FanQty },
			{ ReportDictionaryBlowerRating.MfrrCfm, ReportDictionaryBlowerRatingSupply.MfrrCfm },
			{ ReportDictionaryBlowerRating.ExternalStaticPressure, ReportDictionaryBlowerRatingSupply.ExternalStaticPressure },
			{ ReportDictionaryBlowerRating.BlockedDuctStaticPressure, ReportDictionaryBlowerRatingSupply.BlockedDuctStaticPressure },
			{ ReportDictionaryBlowerRating.Total_CFM, ReportDictionaryBlowerRatingSupply.Total_CFM },
			{ ReportDictionaryBlowerRating.Total_SP, ReportDictionaryBlowerRatingSupply.Total_SP },
			{ ReportDictionaryBlowerRating.ReliefDSP, ReportDictionaryBlowerRatingSupply.ReliefDSP },
			{ ReportDictionaryBlowerRating.CMpq, ReportDictionaryBlowerRatingSupply.CMpq },
			{ ReportDictionaryBlowerRating.Fan_BHP, ReportDictionaryBlowerRatingSupply.Fan_BHP },
			{ ReportDictionaryBlowerRating.Fan_RPM, ReportDictionaryBlowerRatingSupply.Fan_RPM },
			{ ReportDictionaryBlowerRating.Fan_Eff, ReportDictionaryBlowerRatingSupply.Fan_Eff },
			{ ReportDictionaryBlowerRating.CF, ReportDictionaryBlowerRatingSupply.CF },
			{ ReportDictionaryBlowerRating.CCfm, ReportDictionaryBlowerRatingSupply.CCfm },
			{ ReportDictionaryBlowerRating.FanType, ReportDictionaryBlowerRatingSupply.FanType },
			{ ReportDictionaryBlowerRating.FanWheelBandSize, ReportDictionaryBlowerRatingSupply.FanWheelBandSize },
			{ ReportDictionaryBlowerRating.FanWheelBandWide, ReportDictionaryBlowerRatingSupply.FanWheelBandWide },
			{ ReportDictionaryBlowerRating.FanWheelBandRatio, ReportDictionaryBlowerRatingSupply.FanWheelBandRatio },
			{ ReportDictionaryBlowerRating.FanDia, ReportDictionaryBlowerRatingSupply.FanDia },
			{ ReportDictionaryBlowerRating.FanMaxRpm, ReportDictionaryBlowerRatingSupply.FanMaxRpm },
			{ ReportDictionaryBlowerRating.WrSquaredC1, ReportDictionaryBlowerRatingSupply.WrSquaredC1 },
			{ ReportDictionaryBlowerRating.WrSquaredC2, ReportDictionaryBlowerRatingSupply.WrSquaredC2 },
			{ ReportDictionaryBlowerRating.MBPS, ReportDictionaryBlowerRatingSupply.MBPS },
			{ ReportDictionaryBlowerRating.MCAS, ReportDictionaryBlowerRatingSupply.MCAS },
			{ ReportDictionaryBlowerRating.MFRM, ReportDictionaryBlowerRatingSupply.MFRM },
			{ ReportDictionaryBlowerRating.MEFF, ReportDictionaryBlowerRatingSupply.MEFF },
			{ ReportDictionaryBlowerRating.MBHP, ReportDictionaryBlowerRatingSupply.MBHP },
			{ ReportDictionaryBlowerRating.MRPM, ReportDictionaryBlowerRatingSupply.MRPM },
			{ ReportDictionaryBlowerRating.MVOL, ReportDictionaryBlowerRatingSupply.MVOL },
			{ ReportDictionaryBlowerRating.MAMP, ReportDictionaryBlowerRatingSupply.MAMP },
			{ ReportDictionaryBlowerRating.MVOL2, ReportDictionaryBlowerRatingSupply.MVOL2 },
			{ ReportDictionaryBlowerRating.LWC_1, ReportDictionaryBlowerRatingSupply.LWC_1 },
			{ ReportDictionaryBlowerRating.LWC_OUT, ReportDictionaryBlowerRatingSupply.LWC_OUT },
			{ ReportDictionaryBlowerRating.LWO_1, ReportDictionaryBlowerRatingSupply.LWO_1 },
			{ ReportDictionaryBlowerRating.LWO_OUT, ReportDictionaryBlowerRatingSupply.LWO_OUT },
			{ ReportDictionaryBlowerRating.MotorDescription, ReportDictionaryBlowerRatingSupply.MotorDescription },
			{ ReportDictionaryBlowerRating.StallPointX, ReportDictionaryBlowerRatingSupply.StallPointX },
			{ ReportDictionaryBlowerRating.StallPointY, ReportDictionaryBlowerRatingSupply.StallPointY },
			{ ReportDictionaryBlowerRating.RatPT, ReportDictionaryBlowerRatingSupply.RatPT },
			{ ReportDictionaryBlowerRating.RatSP, ReportDictionaryBlowerRatingSupply.RatSP },
			{ ReportDictionaryBlowerRating.StallPoints_CFM, ReportDictionaryBlowerRatingSupply.StallPoints_CFM },
			{ ReportDictionaryBlowerRating.StallPoints_SP, ReportDictionaryBlowerRatingSupply.StallPoints_SP },
			{ ReportDictionaryBlowerRating.SystemCurve_CFM, ReportDictionaryBlowerRatingSupply.SystemCurve_CFM },
			{ ReportDictionaryBlowerRating.SystemCurve_SP, ReportDictionaryBlowerRatingSupply.SystemCurve_SP },
			{ ReportDictionaryBlowerRating.AllPoints_CFM, ReportDictionaryBlowerRatingSupply.AllPoints_CFM },
			{ ReportDictionaryBlowerRating.AllPoints_SP, ReportDictionaryBlowerRatingSupply.AllPoints_SP },
			{ ReportDictionaryBlowerRating.AllPoints_BHP, ReportDictionaryBlowerRatingSupply.AllPoints_BHP },
			{ ReportDictionaryBlowerRating.AllPoints_EFF, ReportDictionaryBlowerRatingSupply.AllPoints_EFF },
			{ ReportDictionaryBlowerRating.MotorBhp, ReportDictionaryBlowerRatingSupply.MotorBhp },
			{ ReportDictionaryBlowerRating.MotorRpm, ReportDictionaryBlowerRatingSupply.MotorRpm },
			{ ReportDictionaryBlowerRating.BHPMotorLabel, ReportDictionaryBlowerRatingSupply.BHPMotorLabel },
			{ ReportDictionaryBlowerRating.RPMMotorLabel, ReportDictionaryBlowerRatingSupply.RPMMotorLabel },
			{ ReportDictionaryBlowerRating.FanCurveLabel, ReportDictionaryBlowerRatingSupply.FanCurveLabel },
			{ ReportDictionaryBlowerRating.SystemCurveLabel, ReportDictionaryBlowerRatingSupply.SystemCurveLabel },
		}.ToFrozenDictionary();

		/// <summary>
		/// Same role as the supply table, but it reads return-fan keys. It also includes
		/// InternalStaticPressure and WrSquaredTotal.
		/// </summary>
		private readonly FrozenDictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingReturn> MappingsReturn = new Dictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingReturn>(64)
		{
			// Blower Values Return.
			{ ReportDictionaryBlowerRating.BlowerLabel, ReportDictionaryBlowerRatingReturn.BlowerLabel },
			{ ReportDictionaryBlowerRating.FanQty, ReportDictionaryBlowerRatingReturn.FanQty },
			{ ReportDictionaryBlowerRating.MfrrCfm, ReportDictionaryBlowerRatingReturn.MfrrCfm },
			{ ReportDictionaryBlowerRating.ExternalStaticPressure, ReportDictionaryBlowerRatingReturn.ExternalStaticPressure },
			{ ReportDictionaryBlowerRating.InternalStaticPressure, ReportDictionaryBlowerRatingReturn.InternalStaticPressure },
			{ ReportDictionaryBlowerRating.BlockedDuctStaticPressure, ReportDictionaryBlowerRatingReturn.BlockedDuctStaticPressure },
			{ ReportDictionaryBlowerRating.Total_SP, ReportDictionaryBlowerRatingReturn.Total_SP },
			{ ReportDictionaryBlowerRating.ReliefDSP, ReportDictionaryBlowerRatingReturn.ReliefDSP },
			{ ReportDictionaryBlowerRating.Total_CFM, ReportDictionaryBlowerRatingReturn.Total_CFM },
			{ ReportDictionaryBlowerRating.Fan_BHP, ReportDictionaryBlowerRatingReturn.Fan_BHP },
			{ ReportDictionaryBlowerRating.Fan_RPM, ReportDictionaryBlowerRatingReturn.Fan_RPM },
			{ ReportDictionaryBlowerRating.Fan_Eff, ReportDictionaryBlowerRatingReturn.Fan_Eff },
			{ ReportDictionaryBlowerRating.CF, ReportDictionaryBlowerRatingReturn.CF },
			{ ReportDictionaryBlowerRating.CMpq, ReportDictionaryBlowerRatingReturn.CMpq },
			{ ReportDictionaryBlowerRating.CCfm, ReportDictionaryBlowerRatingReturn.CCfm },
			{ ReportDictionaryBlowerRating.FanType, ReportDictionaryBlowerRatingReturn.FanType },
			{ ReportDictionaryBlowerRating.FanWheelBandSize, ReportDictionaryBlowerRatingReturn.FanWheelBandSize },
			{ ReportDictionaryBlowerRating.FanWheelBandWide, ReportDictionaryBlowerRatingReturn.FanWheelBandWide },
			{ ReportDictionaryBlowerRating.FanWheelBandRatio, ReportDictionaryBlowerRatingReturn.FanWheelBandRatio },
			{ ReportDictionaryBlowerRating.FanDia, ReportDictionaryBlowerRatingReturn.FanDia },
			{ ReportDictionaryBlowerRating.FanMaxRpm, ReportDictionaryBlowerRatingReturn.FanMaxRpm },
			{ ReportDictionaryBlowerRating.WrSquaredC1, ReportDictionaryBlowerRatingReturn.WrSquaredC1 },
			{ ReportDictionaryBlowerRating.WrSquaredC2, ReportDictionaryBlowerRatingReturn.WrSquaredC2 },
			{ ReportDictionaryBlowerRating.WrSquaredTotal, ReportDictionaryBlowerRatingReturn.WrSquaredTotal },
			{ ReportDictionaryBlowerRating.MBPS, ReportDictionaryBlowerRatingReturn.MBPS },
			{ ReportDictionaryBlowerRating.MCAS, ReportDictionaryBlowerRatingReturn.MCAS },
			{ ReportDictionaryBlowerRating.MFRM, ReportDictionaryBlowerRatingReturn.MFRM },
			{ ReportDictionaryBlowerRating.MEFF, ReportDictionaryBlowerRatingReturn.MEFF },
			{ ReportDictionaryBlowerRating.MBHP, ReportDictionaryBlowerRatingReturn.MBHP },
			{ ReportDictionaryBlowerRating.MRPM, ReportDictionaryBlowerRatingReturn.MRPM },
			{ ReportDictionaryBlowerRating.MVOL, ReportDictionaryBlowerRatingReturn.MVOL },
			{ ReportDictionaryBlowerRating.MAMP, ReportDictionaryBlowerRatingReturn.MAMP },
			{ ReportDictionaryBlowerRating.MVOL2, ReportDictionaryBlowerRatingReturn.MVOL2 },
			{ ReportDictionaryBlowerRating.LWC_1, ReportDictionaryBlowerRatingReturn.LWC_1 },
			{ ReportDictionaryBlowerRating.LWC_OUT, ReportDictionaryBlowerRatingReturn.LWC_OUT },
			{ ReportDictionaryBlowerRating.LWO_1, ReportDictionaryBlowerRatingReturn.LWO_1 },
			{ ReportDictionaryBlowerRating.LWO_OUT, ReportDictionaryBlowerRatingReturn.LWO_OUT },
			{ ReportDictionaryBlowerRating.MotorDescription, ReportDictionaryBlowerRatingReturn.MotorDescription },
			{ ReportDictionaryBlowerRating.StallPointX, ReportDictionaryBlowerRatingReturn.StallPointX },
			{ ReportDictionaryBlowerRating.StallPointY, ReportDictionaryBlowerRatingReturn.StallPointY },
			{ ReportDictionaryBlowerRating.RatPT, ReportDictionaryBlowerRatingReturn.RatPT },
			{ ReportDictionaryBlowerRating.RatSP, ReportDictionaryBlowerRatingReturn.RatSP },
			{ ReportDictionaryBlowerRating.StallPoints_CFM, ReportDictionaryBlowerRatingReturn.StallPoints_CFM },
			{ ReportDictionaryBlowerRating.StallPoints_SP, ReportDictionaryBlowerRatingReturn.StallPoints_SP },
			{ ReportDictionaryBlowerRating.SystemCurve_CFM, ReportDictionaryBlowerRatingReturn.SystemCurve_CFM },
			{ ReportDictionaryBlowerRating.SystemCurve_SP, ReportDictionaryBlowerRatingReturn.SystemCurve_SP },
			{ ReportDictionaryBlowerRating.AllPoints_CFM, ReportDictionaryBlowerRatingReturn.AllPoints_CFM },
			{ ReportDictionaryBlowerRating.AllPoints_SP, ReportDictionaryBlowerRatingReturn.AllPoints_SP },
			{ ReportDictionaryBlowerRating.AllPoints_BHP, ReportDictionaryBlowerRatingReturn.AllPoints_BHP },
			{ ReportDictionaryBlowerRating.AllPoints_EFF, ReportDictionaryBlowerRatingReturn.AllPoints_EFF },
			{ ReportDictionaryBlowerRating.MotorBhp, ReportDictionaryBlowerRatingReturn.MotorBhp },
			{ ReportDictionaryBlowerRating.MotorRpm, ReportDictionaryBlowerRatingReturn.MotorRpm },
			{ ReportDictionaryBlowerRating.BHPMotorLabel, ReportDictionaryBlowerRatingReturn.BHPMotorLabel },
			{ ReportDictionaryBlowerRating.RPMMotorLabel, ReportDictionaryBlowerRatingReturn.RPMMotorLabel },
			{ ReportDictionaryBlowerRating.FanCurveLabel, ReportDictionaryBlowerRatingReturn.FanCurveLabel },
			{ ReportDictionaryBlowerRating.SystemCurveLabel, ReportDictionaryBlowerRatingReturn.SystemCurveLabel },
		}.ToFrozenDictionary();

		/// <summary>
		/// Same role again for exhaust-fan keys, with the same key set as the return table.
		/// </summary>
		private readonly FrozenDictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingExhaust> MappingsExhaust = new Dictionary<ReportDictionaryBlowerRating, ReportDictionaryBlowerRatingExhaust>(64)
		{
			// Blower Values Exhaust.
			{ ReportDictionaryBlowerRating.BlowerLabel, ReportDictionaryBlowerRatingExhaust.BlowerLabel },
			{ ReportDictionaryBlowerRating.FanQty, ReportDictionaryBlowerRatingExhaust.FanQty },
			{ ReportDictionaryBlowerRating.MfrrCfm, ReportDictionaryBlowerRatingExhaust.MfrrCfm },
			{ ReportDictionaryBlowerRating.ExternalStaticPressure, ReportDictionaryBlowerRatingExhaust.ExternalStaticPressure },
			{ ReportDictionaryBlowerRating.InternalStaticPressure, ReportDictionaryBlowerRatingExhaust.InternalStaticPressure },
			{ ReportDictionaryBlowerRating.BlockedDuctStaticPressure, ReportDictionaryBlowerRatingExhaust.BlockedDuctStaticPressure },
			{ ReportDictionaryBlowerRating.Total_SP, ReportDictionaryBlowerRatingExhaust.Total_SP },
			{ ReportDictionaryBlowerRating.ReliefDSP, ReportDictionaryBlowerRatingExhaust.ReliefDSP },
			{ ReportDictionaryBlowerRating.Total_CFM, ReportDictionaryBlowerRatingExhaust.Total_CFM },
			{ ReportDictionaryBlowerRating.Fan_BHP, ReportDictionaryBlowerRatingExhaust.Fan_BHP },
			{ ReportDictionaryBlowerRating.Fan_RPM, ReportDictionaryBlowerRatingExhaust.Fan_RPM },
			{ ReportDictionaryBlowerRating.Fan_Eff, ReportDictionaryBlowerRatingExhaust.Fan_Eff },
			{ ReportDictionaryBlowerRating.CF, ReportDictionaryBlowerRatingExhaust.CF },
			{ ReportDictionaryBlowerRating.CMpq, ReportDictionaryBlowerRatingExhaust.CMpq },
			{ ReportDictionaryBlowerRating.CCfm, ReportDictionaryBlowerRatingExhaust.CCfm },
			{ ReportDictionaryBlowerRating.FanType, ReportDictionaryBlowerRatingExhaust.FanType },
			{ ReportDictionaryBlowerRating.FanWheelBandSize, ReportDictionaryBlowerRatingExhaust.FanWheelBandSize },
			{ ReportDictionaryBlowerRating.FanWheelBandWide, ReportDictionaryBlowerRatingExhaust.FanWheelBandWide },
			{ ReportDictionaryBlowerRating.FanWheelBandRatio, ReportDictionaryBlowerRatingExhaust.FanWheelBandRatio },
			{ ReportDictionaryBlowerRating.FanDia, ReportDictionaryBlowerRatingExhaust.FanDia },
			{ ReportDictionaryBlowerRating.FanMaxRpm, ReportDictionaryBlowerRatingExhaust.FanMaxRpm },
			{ ReportDictionaryBlowerRating.WrSquaredC1, ReportDictionaryBlowerRatingExhaust.WrSquaredC1 },
			{ ReportDictionaryBlowerRating.WrSquaredC2, ReportDictionaryBlowerRatingExhaust.WrSquaredC2 },
			{ ReportDictionaryBlowerRating.WrSquaredTotal, ReportDictionaryBlowerRatingExhaust.WrSquaredTotal },
			{ ReportDictionaryBlowerRating.MBPS, ReportDictionaryBlowerRatingExhaust.MBPS },
			{ ReportDictionaryBlowerRating.MCAS, ReportDictionaryBlowerRatingExhaust.MCAS },
			{ ReportDictionaryBlowerRating.MFRM, ReportDictionaryBlowerRatingExhaust.MFRM },
			{ ReportDictionaryBlowerRating.MEFF, ReportDictionaryBlowerRatingExhaust.MEFF },
			{ ReportDictionaryBlowerRating.MBHP, ReportDictionaryBlowerRatingExhaust.MBHP },
			{ ReportDictionaryBlowerRating.MRPM, ReportDictionaryBlowerRatingExhaust.MRPM },
			{ ReportDictionaryBlowerRating.MVOL, ReportDictionaryBlowerRatingExhaust.MVOL },
			{ ReportDictionaryBlowerRating.MAMP, ReportDictionaryBlowerRatingExhaust.MAMP },
			{ ReportDictionaryBlowerRating.MVOL2, ReportDictionaryBlowerRatingExhaust.MVOL2 },
			{ ReportDictionaryBlowerRating.LWC_1, ReportDictionaryBlowerRatingExhaust.LWC_1 },
			{ ReportDictionaryBlowerRating.LWC_OUT, ReportDictionaryBlowerRatingExhaust.LWC_OUT },
			{ ReportDictionaryBlowerRating.LWO_1, ReportDictionaryBlowerRatingExhaust.LWO_1 },
			{ ReportDictionaryBlowerRating.LWO_OUT, ReportDictionaryBlowerRatingExhaust.LWO_OUT },
			{ ReportDictionaryBlowerRating.MotorDescription, ReportDictionaryBlowerRatingExhaust.MotorDescription },
			{ ReportDictionaryBlowerRating.StallPointX, ReportDictionaryBlowerRatingExhaust.StallPointX },
			{ ReportDictionaryBlowerRating.StallPointY, ReportDictionaryBlowerRatingExhaust.StallPointY },
			{ ReportDictionaryBlowerRating.RatPT, ReportDictionaryBlowerRatingExhaust.RatPT },
			{ ReportDictionaryBlowerRating.RatSP, ReportDictionaryBlowerRatingExhaust.RatSP },
			{ ReportDictionaryBlowerRating.StallPoints_CFM, ReportDictionaryBlowerRatingExhaust.StallPoints_CFM },
			{ ReportDictionaryBlowerRating.StallPoints_SP, ReportDictionaryBlowerRatingExhaust.StallPoints_SP },
			{ ReportDictionaryBlowerRating.SystemCurve_CFM, ReportDictionaryBlowerRatingExhaust.SystemCurve_CFM },
			{ ReportDictionaryBlowerRating.SystemCurve_SP, ReportDictionaryBlowerRatingExhaust.SystemCurve_SP },
			{ ReportDictionaryBlowerRating.AllPoints_CFM, ReportDictionaryBlowerRatingExhaust.AllPoints_CFM },
			{ ReportDictionaryBlowerRating.AllPoints_SP, ReportDictionaryBlowerRatingExhaust.AllPoints_SP },
			{ ReportDictionaryBlowerRating.AllPoints_BHP, ReportDictionaryBlowerRatingExhaust.AllPoints_BHP },
			{ ReportDictionaryBlowerRating.AllPoints_EFF, ReportDictionaryBlowerRatingExhaust.AllPoints_EFF },
			{ ReportDictionaryBlowerRating.MotorBhp, ReportDictionaryBlowerRatingExhaust.MotorBhp },
			{ ReportDictionaryBlowerRating.MotorRpm, ReportDictionaryBlowerRatingExhaust.MotorRpm },
			{ ReportDictionaryBlowerRating.BHPMotorLabel, ReportDictionaryBlowerRatingExhaust.BHPMotorLabel },
			{ ReportDictionaryBlowerRating.RPMMotorLabel, ReportDictionaryBlowerRatingExhaust.RPMMotorLabel },
			{ ReportDictionaryBlowerRating.FanCurveLabel, ReportDictionaryBlowerRatingExhaust.FanCurveLabel },
			{ ReportDictionaryBlowerRating.SystemCurveLabel, ReportDictionaryBlowerRatingExhaust.SystemCurveLabel },
		}.ToFrozenDictionary();

		/// <summary>
		/// Creates a new <see cref="BlowerRatingValuesService"/> instance for SP Fan Selector values.
		/// </summary>
		/// <param name="values">Performance values.</param>
		/// <param name="data">Parsed <see cref="SpFanData"/>.</param>
		/// <param name="type">Fan type.</param>
		/// <exception cref="ArgumentNullException"></exception>
		internal BlowerRatingValuesService(PerformanceValues values, SpFanData data, FanType type)
		{
			// Only data is checked here. The public overload has already rejected a null values
			// argument before it calls this constructor.
			FanChartService.ThrowIfNull(nameof(BlowerRatingValuesService), nameof(SpFanData), nameof(data), data);

			// The English setting made here is why GetBlowerRatingValues records the caller's unit
			// system beforehand and assigns it back afterwards.
			Values = values;
			Values.OutputUnitSystem = English;

			// Data and Type stay fixed for the life of the instance, and each instance serves a
			// single copy call.
			Data = data;
			Type = type;
		}

		/// <summary>
		/// Creates a new <see cref="BlowerRatingValuesService"/> instance for performance values from Application.
		/// </summary>
		/// <param name="values">Performance values.</param>
		/// <param name="type">Fan type.</param>
		internal BlowerRatingValuesService(PerformanceValues values, FanType type)
		{
			// This constructor does no null check and leaves Data unassigned. It is meant only for
			// the CreateValuesFromPerformanceValues path.
			Values = values;
			Values.OutputUnitSystem = English;

			Type = type;
		}

		/// <summary>
		/// Copies values from an <see cref="SpFanData"/> to a new <see cref="PerformanceValues"/> object.
		/// </summary>
		/// <param name="values">Performance values.</param>
		/// <param name="data">Parsed <see cref="SpFanData"/>.</param>
		/// <param name="type">Fan type.</param>
		/// <returns>New <see cref="PerformanceValues"/> object.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static PerformanceValues GetBlowerRatingValues(PerformanceValues values, SpFanData data, FanType type)
		{
			// Both arguments are validated before the constructor changes any setting on values.
			FanChartService.ThrowIfNull($"{nameof(BlowerRatingValuesService)}.{nameof(GetBlowerRatingValues)}", nameof(PerformanceValues), nameof(values), values);
			FanChartService.ThrowIfNull($"{nameof(BlowerRatingValuesService)}.{nameof(GetBlowerRatingValues)}", nameof(SpFanData), nameof(data), data);

			// These are recorded here because the constructor overwrites OutputUnitSystem.
			// IncludeUnitLabels is recorded and written back with it.
			var outputUnitSystem = values.OutputUnitSystem;
			var includeUnitLabel = values.IncludeUnitLabels;

			// Construction forces English on values, then the SpFanData copy runs against it.
			var service = new BlowerRatingValuesService(values, data, type);
			var valuesNew = service.CreateValuesFromSpFanData();

			// These lines run only when the copy returns normally. If the copy throws, for example
			// on an unhandled FanType, values keeps the English setting.
			values.OutputUnitSystem = outputUnitSystem;
			values.IncludeUnitLabels = includeUnitLabel;

			// The returned object is a separate instance built by the copy. The caller's values
			// only have their two settings reassigned.
			return valuesNew;
		}

		/// <summary>
		/// Copies values from one <see cref="PerformanceValues"/> to a new <see cref="PerformanceValues"/> object.
		/// </summary>
		/// <param name="values">Performance values.</param>
		/// <param name="type">Fan type.</param>
		/// <returns>New <see cref="PerformanceValues"/> object.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static PerformanceValues GetBlowerRatingValues(PerformanceValues values, FanType type)
		{
			// Only values needs checking on this path, because no SpFanData is involved.
			FanChartService.ThrowIfNull($"{nameof(BlowerRatingValuesService)}.{nameof(GetBlowerRatingValues)}", nameof(PerformanceValues), nameof(values), values);

			// Recorded for the same reason as in the other overload: the constructor sets
			// OutputUnitSystem to English.
			var outputUnitSystem = values.OutputUnitSystem;
			var includeUnitLabel = values.IncludeUnitLabels;

			// This dispatches on Type to the matching mapping-table copy.
			var service = new BlowerRatingValuesService(values, type);
			var valuesNew = service.CreateValuesFromPerformanceValues();

			// As in the other overload, these are reassigned only if the copy did not throw.
			values.OutputUnitSystem = outputUnitSystem;
			values.IncludeUnitLabels = includeUnitLabel;

			return valuesNew;
		}

		/// <summary>
		/// Removes all non numeric digits and parses to double, null if failed.
		/// </summary>
		/// <param name="value">Value to parse.</param>
		/// <returns>Double.</returns>
		private static double? ParseDouble(string value)
		{
			// Keeps only digits, '.' and ','. This drops signs and units, so "12,500 CFM" becomes
			// "12,500" and "-5" becomes "5". A null value throws from the LINQ query.
			var input = new string([.. from x in value
									   where "0123456789.,".Contains(x)
									   select x]);

			// An empty result yields null. A remainder such as "." or "1.2.3" still reaches
			// double.Parse, which uses the current culture and throws FormatException. Under a
			// culture that uses ',' for thousands, "12,500" parses as 12500.
			return string.IsNullOrWhiteSpace(input) ? null : double.Parse(input);
		}

		/// <summary>
		/// Removes all non numeric digits and parses to integer, null if failed.
		/// </summary>
		/// <param name="value">Value to parse.</param>
		/// <returns>Integer.</returns>
		private static int? ParseInt(string value)
		{
			// Keeps only characters for which IsAsciiDigit holds, so decimal points vanish as
			// well. "460V" becomes "460", and "1.5" becomes "15".
			var input = new string([.. from x in value
									   where x.IsAsciiDigit()
									   select x]);

			// No digits yields null. More digits than int can hold make int.Parse throw
			// OverflowException.
			return string.IsNullOrWhiteSpace(input) ? null : int.Parse(input);
		}

		/// <summary>
		/// Gets EMB Fan Size from description text.
		/// </summary>
		/// <param name="description">Fan description.</param>
		/// <param name="size">Fan size.</param>
		/// <returns>True if found, otherwise false.</returns>
		private static bool GetEbmFanSize(string description, out int size)
		{
			// -1 is what a caller sees in size when no key matches.
			size = -1;

			// The first entry whose key occurs as a substring of the description wins. When
			// several keys match, the result depends on the enumeration order of
			// Resources.EbmFans.
			foreach (var kvp in Resources.EbmFans)
			{
				if (description.Contains(kvp.Key))
				{
					size = kvp.Value;

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Copies blower ratings values for <see cref="PerformanceValues"/>.
		/// </summary>
		/// <returns>Copied blower rating values.</returns>
		/// <exception cref="NotImplementedException"></exception>
		internal PerformanceValues CreateValuesFromPerformanceValues()
		{
			// Each branch returns the same shape of result; only the mapping table and the Title
			// text differ.
			if (Type == FanType.Supply)
			{
				return CopyValuesFromPerformanceValues_Supply();
			}
			else if (Type == FanType.Return)
			{
				return CopyValuesFromPerformanceValues_Return();
			}
			else if (Type == FanType.Exhaust)
			{
				return CopyValuesFromPerformanceValues_Exhaust();
			}

			// This is reached only for a FanType other than Supply, Return or Exhaust.
			throw new NotImplementedException($"Received unhandled {nameof(FanType)} ({Type}) for blower values.");
		}
		/// <summary>
		/// Copies supply-specific source entries under generic blower rating keys, in both English
		/// and Metric.
		/// </summary>
		private PerformanceValues CopyValuesFromPerformanceValues_Supply()
		{
			// The extra two in the capacity leaves room beyond the mapping entries; the value only
			// sizes the new instance.
			var blowerValues = PerformanceValues.CreateInstance(MappingsSupply.Count + 2);

			// Job information "label" values.
			var jobKey = ReportDictionaryJobInformation.JobInformation;

			// English
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, English), English);

			// Metric
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, Metric), Metric);

			// Fan type, override original value, which is AHU Name.
			blowerValues.Add(ReportDictionaryBlowerRating.Title, Ecat.Domain.Enums.FanType.Supply.ToString());

			// A mapping pair is copied only when its source key has an English value. The Metric
			// value is then read without its own check, so a key present only in Metric is skipped
			// entirely.
			foreach (var kvp in MappingsSupply)
			{
				// key is the generic target key, and keyValuesMetric is the supply-specific source
				// key it is read from.
				kvp.Deconstruct(out var key, out var keyValuesMetric);

				// English value.
				if (Values.TryGetPerformanceValue(keyValuesMetric, English, out var pvEnglish))
				{
					// Metric value.
					var pvMetric = Values.GetPerformanceValue(keyValuesMetric, Metric);

					// Both English and Metric are copied.
					blowerValues.Add(key, pvEnglish, English);
					// Each copied key ends up with an English and a Metric value side by side in
					// the result.
					blowerValues.Add(key, pvMetric, Metric);
				}
			}

			// Keys absent from MappingsSupply, apart from JobInformation and Title, never appear
			// in the result.
			return blowerValues;
		}
		/// <summary>
		/// Same procedure as the supply copy, driven by MappingsReturn and titled Return.
		/// </summary>
		private PerformanceValues CopyValuesFromPerformanceValues_Return()
		{
			var blowerValues = PerformanceValues.CreateInstance(MappingsReturn.Count + 2);

			// Job information "label" values.
			var jobKey = ReportDictionaryJobInformation.JobInformation;

			// English
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, English), English);

			// Metric
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, Metric), Metric);

			// Fan type, override original value, which is AHU Name.
			blowerValues.Add(ReportDictionaryBlowerRating.Title, Ecat.Domain.Enums.FanType.Return.ToString());

			// As with supply, a pair is copied only when its source key has an English value.
			foreach (var kvp in MappingsReturn)
			{
				kvp.Deconstruct(out var key, out var keyValuesMetric);

				// English value.
				if (Values.TryGetPerformanceValue(keyValuesMetric, English, out var pvEnglish))
				{
					// Metric value.
					var pvMetric = Values.GetPerformanceValue(keyValuesMetric, Metric);

					// Both English and Metric are copied.
					blowerValues.Add(key, pvEnglish, English);
					// Both unit systems are written under the generic key.
					blowerValues.Add(key, pvMetric, Metric);
				}
			}

			// The result includes InternalStaticPressure and WrSquaredTotal when the source holds
			// them, because this table maps both.
			return blowerValues;
		}
		/// <summary>
		/// Same procedure as the supply copy, driven by MappingsExhaust and titled Exhaust.
		/// </summary>
		private PerformanceValues CopyValuesFromPerformanceValues_Exhaust()
		{
			var blowerValues = PerformanceValues.CreateInstance(MappingsExhaust.Count + 2);

			// Job information "label" values.
			var jobKey = ReportDictionaryJobInformation.JobInformation;

			// English
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, English), English);

			// Metric
			blowerValues.Add(jobKey, Values.GetPerformanceValue(jobKey, Metric), Metric);

			// Fan type, override original value, which is AHU Name.
			blowerValues.Add(ReportDictionaryBlowerRating.Title, Ecat.Domain.Enums.FanType.Exhaust.ToString());

			// As with supply, a pair is copied only when its source key has an English value.
			foreach (var kvp in MappingsExhaust)
			{
				kvp.Deconstruct(out var key, out var keyValuesMetric);

				// English value.
				if (Values.TryGetPerformanceValue(keyValuesMetric, English, out var pvEnglish))
				{
					// Metric value.
					var pvMetric = Values.GetPerformanceValue(keyValuesMetric, Metric);

					// Both English and Metric are copied.
					blowerValues.Add(key, pvEnglish, English);
					// Both unit systems are written under the generic key.
					blowerValues.Add(key, pvMetric, Metric);
				}
			}

			// Carries the same key set as the return copy, with values read from the
			// exhaust-specific keys.
			return blowerValues;
		}

		/// <summary>
		/// Copies blower ratings values for <see cref="SpFanData"/>.
		/// </summary>
		/// <returns>Copied blower rating values.</returns>
		/// <exception cref="NotImplementedException"></exception>
		internal PerformanceValues CreateValuesFromSpFanData()
		{
			// This path adds each value once, without an explicit unit system argument.
			var blowerValues = PerformanceValues.CreateInstance(32);

			// Reads the job information text without its label and keeps its numeric characters.
			// When nothing numeric remains, the value falls back to 0.0.
			var ccfm = ParseDouble(Values.GetValueWithoutLabel(ReportDictionaryJobInformation.JobInformation)) ?? (double)default;

			// The model number key depends on fan type: ModelNumber for supply, ModelNumber2 for
			// return, ModelNumber3 for exhaust. The result is stored under CF further down.
			var result = Type switch
			{
				Ecat.Domain.Enums.FanType.Supply => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ModelNumber),
				Ecat.Domain.Enums.FanType.Return => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ModelNumber2),
				Ecat.Domain.Enums.FanType.Exhaust => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ModelNumber3),
				_ => throw new NotImplementedException($"Received unhandled {nameof(FanType)} ({Type}) for blower values from {nameof(SpFanData)}."),
			};

			// These hold the raw voltage, cycles and phase text split from MtrVolt. They stay
			// empty when the split does not give exactly three parts.
			var mtrVoltage = string.Empty;
			var mtrCycles = string.Empty;
			var mtrPhase = string.Empty;

			// Despite its name, this holds the air handler's plenum setting for the fan. Its text
			// chooses the label branch further down.
			var voltage = Type switch
			{
				Ecat.Domain.Enums.FanType.Supply => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.SupplyFanPlenum),
				Ecat.Domain.Enums.FanType.Return => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanPlenum),
				Ecat.Domain.Enums.FanType.Exhaust => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanPlenum),
				_ => throw new NotImplementedException($"Received unhandled {nameof(FanType)} ({Type}) for blower values from {nameof(SpFanData)}."),
			};

			// Stored under MfrrCfm further down.
			var manufacturer = Type switch
			{
				Ecat.Domain.Enums.FanType.Supply => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.SupplyFanManufacturer),
				Ecat.Domain.Enums.FanType.Return => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanManufacturer),
				Ecat.Domain.Enums.FanType.Exhaust => Values.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanManufacturer),
				_ => throw new NotImplementedException($"Received unhandled {nameof(FanType)} ({Type}) for blower values from {nameof(SpFanData)}."),
			};

			// These stay null unless MtrVolt splits into exactly three parts. A null is then
			// written to MVOL, MVOL2 and MAMP.
			int? motorVoltage = null;
			int? motorCycles = null;
			int? motorPhase = null;

			// A null MtrVolt counts as having no '/', so the motor fields stay null.
			if (Data.FanOutputData.MtrVolt?.Contains('/') ?? false)
			{
				// For example, "460/60/3" splits into "460", "60" and "3". Empty entries are
				// dropped, so "460//3" yields only two parts and is ignored.
				var mtrVolt = Data.FanOutputData.MtrVolt.Split('/', StringSplitOptions.RemoveEmptyEntries);

				if (mtrVolt.Length == 3)
				{
					mtrVoltage = mtrVolt[0];
					mtrCycles = mtrVolt[1];
					mtrPhase = mtrVolt[2];

					// ParseInt strips non-digits, so "460V" gives 460. A part with no digits gives
					// null.
					motorVoltage = ParseInt(mtrVoltage);
					motorCycles = ParseInt(mtrCycles);
					motorPhase = ParseInt(mtrPhase);
				}
			}

			// The fan name feeds the EBM size lookup, the axial and forward-curve labels, and the
			// CCfm entry.
			var description = Data.FanChartData.FanName;
			// When the plenum text matches none of the three branches, BlowerLabel and FanType are
			// written as empty strings.
			var details = string.Empty;
			var table = string.Empty;
			var fanType = string.Empty;

			// The comparison is case-insensitive, so "Plenum" and "PLENUM" select this branch too.
			if (voltage.Equals("plenum", StringComparison.InvariantCultureIgnoreCase))
			{
				// Only the boolean is used here. It picks the EBM label when any known EBM fan key
				// appears in the fan name, and the STAR label otherwise.
				if (GetEbmFanSize(description, out var size))
				{
					// The "0.#" format drops a trailing zero, so a diameter of 24.0 reads 24" EBM
					// Plenum and 24.5 reads 24.5" EBM Plenum.
					details = table = $"{Data.FanOutputData.FanDia:0.#}\" EBM Plenum";
				}
				else
				{
					// Same diameter format as the EBM label, for fans not found in the EBM list.
					details = table = $"{Data.FanOutputData.FanDia:0.#}\" STAR Plenum";
				}

				// This fan type text applies to both the EBM and the STAR plenum labels.
				fanType = "Backward-curved plenum";
			}
			else if (voltage.Equals("axial", StringComparison.InvariantCultureIgnoreCase))
			{
				// The label uses the full fan name rather than the diameter.
				details = table = $"{description} Axial Fan";
				// Pairs with the axial label above.
				fanType = "Axial";
			}
			else if (voltage.Equals("forwardcurve", StringComparison.InvariantCultureIgnoreCase))
			{
				// The label uses the full fan name with an FC suffix.
				details = table = $"{description} FC Fan";
				// Pairs with the forward-curve label above.
				fanType = "Forward-curved plenum";
			}

			// Job information "label" values.
			blowerValues.Add(ReportDictionaryJobInformation.JobInformation, ccfm);

			// Both value arguments carry the same label text.
			blowerValues.Add(ReportDictionaryBlowerRating.BlowerLabel, details, table);
			// The Title is the enum name of Type, for example "Supply".
			blowerValues.Add(ReportDictionaryBlowerRating.Title, Type.ToString());

			// Quantity, manufacturer and pressures are copied directly from the fan output.
			blowerValues.Add(ReportDictionaryBlowerRating.FanQty, Data.FanOutputData.FanQty);
			blowerValues.Add(ReportDictionaryBlowerRating.MfrrCfm, manufacturer);
			blowerValues.Add(ReportDictionaryBlowerRating.BlockedDuctStaticPressure, Data.FanOutputData.BlockedDuctStaticPressure);
			blowerValues.Add(ReportDictionaryBlowerRating.Total_SP, Data.FanOutputData.TotalSP);

			// A ReliefDSP equal to the type's default, zero for numbers, is left out of the result
			// instead of being written.
			if (Data.FanOutputData.ReliefDSP != default)
			{
				blowerValues.Add(ReportDictionaryBlowerRating.ReliefDSP, Data.FanOutputData.ReliefDSP);
			}

			// Total airflow from the fan output; CMpq below divides it by fan quantity.
			blowerValues.Add(ReportDictionaryBlowerRating.Total_CFM, Data.FanOutputData.CFM);
			// The int cast truncates toward zero, so 1234.9 RPM is stored as 1234.
			blowerValues.Add(ReportDictionaryBlowerRating.Fan_RPM, (int)Data.FanChartData.FanRPM);
			// Brake horsepower and efficiency come from the NewBHP and NewFanEff fields.
			blowerValues.Add(ReportDictionaryBlowerRating.Fan_BHP, Data.FanOutputData.NewBHP);
			blowerValues.Add(ReportDictionaryBlowerRating.Fan_Eff, Data.FanOutputData.NewFanEff);
			// CF carries the model number chosen by fan type above.
			blowerValues.Add(ReportDictionaryBlowerRating.CF, result);
			// Airflow per fan; for example, 10000 CFM over 2 fans gives 5000. Both operands are
			// cast to double, so a FanQty of 0 yields Infinity, or NaN when CFM is also 0, rather
			// than an exception.
			blowerValues.Add(ReportDictionaryBlowerRating.CMpq, (double)Data.FanOutputData.CFM / (double)Data.FanOutputData.FanQty);
			// CCfm receives the fan name text, not a number.
			blowerValues.Add(ReportDictionaryBlowerRating.CCfm, Data.FanChartData.FanName);
			blowerValues.Add(ReportDictionaryBlowerRating.FanType, fanType);

			// The ratio is the share of the full width left after subtracting the band, scaled to
			// percent. With floating-point widths 20 and 5 it is (20 - 5) / 20 * 100 = 75.
			var fullWidth = Data.FanOutputData.FullWidth;
			var bandSize = Data.FanOutputData.BandSize;
			var ratio = ((fullWidth - bandSize) / fullWidth) * 100;

			blowerValues.Add(ReportDictionaryBlowerRating.FanWheelBandSize, bandSize);
			blowerValues.Add(ReportDictionaryBlowerRating.FanWheelBandWide, fullWidth);
			blowerValues.Add(ReportDictionaryBlowerRating.FanWheelBandRatio, ratio);

			// Diameter, maximum RPM and the first WR² value come straight from the fan output.
			// This path writes no WrSquaredC2 or WrSquaredTotal.
			blowerValues.Add(ReportDictionaryBlowerRating.FanDia, Data.FanOutputData.FanDia);
			blowerValues.Add(ReportDictionaryBlowerRating.FanMaxRpm, Data.FanOutputData.RPMMAX);
			blowerValues.Add(ReportDictionaryBlowerRating.WrSquaredC1, Data.FanOutputData.WR2C1);
			blowerValues.Add(ReportDictionaryBlowerRating.MBHP, Data.FanOutputData.MtrHP);
			// Motor RPM is truncated to an int, like the fan RPM.
			blowerValues.Add(ReportDictionaryBlowerRating.MRPM, (int)Data.FanOutputData.MtrRPM);
			blowerValues.Add(ReportDictionaryBlowerRating.MFRM, Data.FanOutputData.MtrFrame);

			// Bypass is true only for "yes" in any letter case. Null or any other text gives
			// false.
			var bypass = Data.FanOutputData.MtrBypass?.Equals("yes", StringComparison.InvariantCultureIgnoreCase) ?? false;

			blowerValues.Add(ReportDictionaryBlowerRating.MBPS, bypass);
			// MVOL, MVOL2 and MAMP receive voltage, cycles and phase in that order, each possibly
			// null.
			blowerValues.Add(ReportDictionaryBlowerRating.MVOL, motorVoltage);
			blowerValues.Add(ReportDictionaryBlowerRating.MVOL2, motorCycles);
			blowerValues.Add(ReportDictionaryBlowerRating.MAMP, motorPhase);
			blowerValues.Add(ReportDictionaryBlowerRating.MCAS, Data.FanOutputData.MtrCasing);

			// Inlet sound data is used only with exactly nine entries. The first eight form the
			// LWC_1 list and the ninth becomes LWC_OUT. A null array or any other length leaves
			// both keys out.
			if (Data.FanOutputData.LWCI?.Length == 9)
			{
				var inlet = new List<double>(8);

				for (int i = 0; i < 8; i++)
				{
					inlet.Add(Data.FanOutputData.LWCI[i]);
				}

				blowerValues.Add(ReportDictionaryBlowerRating.LWC_1, inlet);
				blowerValues.Add(ReportDictionaryBlowerRating.LWC_OUT, Data.FanOutputData.LWCI[8]);
			}

			// The outlet sound data follows the same nine-entry rule, filling LWO_1 and LWO_OUT.
			if (Data.FanOutputData.LWCO?.Length == 9)
			{
				var outlet = new List<double>(8);

				for (int i = 0; i < 8; i++)
				{
					outlet.Add(Data.FanOutputData.LWCO[i]);
				}

				blowerValues.Add(ReportDictionaryBlowerRating.LWO_1, outlet);
				blowerValues.Add(ReportDictionaryBlowerRating.LWO_OUT, Data.FanOutputData.LWCO[8]);
			}

			// RatPT and RatSP hold the operating point's CFM and static pressure. That point also
			// anchors the system curve below.
			blowerValues.Add(ReportDictionaryBlowerRating.RatPT, Data.FanChartData.OperatingPoint.CFM);
			blowerValues.Add(ReportDictionaryBlowerRating.RatSP, Data.FanChartData.OperatingPoint.SP);

			// MinVav CFM Point:
			blowerValues.Add(ReportDictionaryBlowerRating.StallPointX, Data.FanChartData.MinCFMPoint_CFM);
			// StallPointX and StallPointY are the minimum CFM point's airflow and pressure.
			blowerValues.Add(ReportDictionaryBlowerRating.StallPointY, Data.FanChartData.MinCFMPoint_SP);

			// Stall Range Line:
			var fanPoints = Data.FanChartData.FanChartPoints.Count;
			// This CFM and SP pair of list instances is passed to Add for three series in turn:
			// stall line, system curve and all points. The lists are cleared before each refill.
			var points_CFM = new List<double>(fanPoints);
			var points_SP = new List<double>(fanPoints);
			var fanPoints_BHP = new List<double>(fanPoints);
			var fanPoints_EFF = new List<double>(fanPoints);

			// Only airflow and pressure are taken from each stall line point.
			foreach (var point in Data.FanChartData.FanChartStallLinePoints)
			{
				points_CFM.Add(point.CFM);
				points_SP.Add(point.SP);
			}

			blowerValues.Add(ReportDictionaryBlowerRating.StallPoints_CFM, points_CFM);
			blowerValues.Add(ReportDictionaryBlowerRating.StallPoints_SP, points_SP);

			// Emptied so the same instances can collect the system curve points.
			points_CFM.Clear();
			points_SP.Clear();

			// System Curve.

			// Staic pressure for operating point.
			var operatingPoint = Data.FanChartData.OperatingPoint;

			// The MaxVAV curve is defined as below:
			// y = Ax^2 + B or mathematically SP = (MaxCFM * CFMmultiplier)^2 * A + BSP.
			var staticPressureCoefficient = (operatingPoint.SP - Data.FanChartData.MinVAVSP) / Math.Pow(operatingPoint.CFM, 2.0d);

			// Because the loop runs to and including this value, the curve has 11 points, both
			// ends included.
			const int resolution = 10;

			for (int i = 0; i <= resolution; i++)
			{
				// Airflow steps in tenths of the operating CFM, starting at 0. With 10000 CFM the
				// steps are 0, 1000, …, 10000.
				var cfm = (operatingPoint.CFM / resolution) * i;
				// Continuing the example: at 5000 CFM the pressure is 1.5e-8 × 25,000,000 + 0.5 =
				// 0.875. At 10000 CFM it is 2.0, back at the operating point. At 0 CFM it is
				// MinVAVSP.
				var sp = (staticPressureCoefficient * Math.Pow(cfm, 2.0d)) + Data.FanChartData.MinVAVSP;

				points_CFM.Add(cfm);
				points_SP.Add(sp);
			}

			// The curve's CFM and SP lists are written under the SystemCurve keys.
			blowerValues.Add(ReportDictionaryBlowerRating.SystemCurve_CFM, points_CFM);
			blowerValues.Add(ReportDictionaryBlowerRating.SystemCurve_SP, points_SP);

			// Emptied again before the full fan chart points are collected.
			points_CFM.Clear();
			points_SP.Clear();

			// All Data Points for Fan Curves.
			foreach (var point in Data.FanChartData.FanChartPoints)
			{
				// Each chart point contributes one entry to each of the four lists, so the lists
				// stay index-aligned.
				points_CFM.Add(point.CFM);
				points_SP.Add(point.SP);
				fanPoints_BHP.Add(point.BHP);
				fanPoints_EFF.Add(point.Eff);
			}

			// The four index-aligned lists are written under the AllPoints keys.
			blowerValues.Add(ReportDictionaryBlowerRating.AllPoints_CFM, points_CFM);
			blowerValues.Add(ReportDictionaryBlowerRating.AllPoints_SP, points_SP);
			blowerValues.Add(ReportDictionaryBlowerRating.AllPoints_BHP, fanPoints_BHP);
			blowerValues.Add(ReportDictionaryBlowerRating.AllPoints_EFF, fanPoints_EFF);

			// Fan Motor values:
			blowerValues.Add(ReportDictionaryBlowerRating.MotorBhp, fanPoints_BHP);
			blowerValues.Add(ReportDictionaryBlowerRating.MotorRpm, fanPoints_EFF);

			// Keys that nothing on this path writes, such as ExternalStaticPressure, are absent
			// from the result, not empty.
			return blowerValues;
		}
	}
}
