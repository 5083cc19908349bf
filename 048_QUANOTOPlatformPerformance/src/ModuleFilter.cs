/*
 * Passes air through up to two optional filter banks in series, prefilter first and then main
 * filter. Each bank's leaving point becomes the next bank's entering point, and the last result
 * goes on the Leaving connection. GetOutput adds up the air-side pressure drops of whichever banks
 * exist. With no banks, the leaving point is built straight from the entering point and the
 * reported drop stays 0.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System.Runtime.CompilerServices;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleFilter : Module
    {
        internal ModuleConnection Entering = new(ConnectionCharacteristicEnum.Entering, AirStreamLocation.Outdoor);
        internal ModuleConnection Leaving = new(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.Outdoor);

        /// <summary>
        /// Either bank may be null, and then it is skipped in both calculation and output.
        /// </summary>
        internal FilterBank? PreFilterBank;
        internal FilterBank? MainFilterBank;

        internal ModuleFilter(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type,
            string name)
            : base(mode, id, type, name)
        {
            Connections = [Entering, Leaving];
        }

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;

            // A new point is built at each step, so a bank's own entering and leaving objects are
            // not shared with the next stage.
            var current = new AirStreamPoint(Entering.AirStreamPoint);

            if (PreFilterBank != null)
            {
                PreFilterBank.AirStreamEntering = new AirStreamPoint(current);
                PreFilterBank.CalculatePerformance(mode);
                current = new AirStreamPoint(PreFilterBank.AirStreamLeaving);
            }

            if (MainFilterBank != null)
            {
                MainFilterBank.AirStreamEntering = new AirStreamPoint(current);
                MainFilterBank.CalculatePerformance(mode);
                current = new AirStreamPoint(MainFilterBank.AirStreamLeaving);
            }

            Leaving.AirStreamPoint = new AirStreamPoint(current);
        }

        internal override ModuleOutput GetOutput()
        {
            var output = ConvertToOutput<ModuleFilterOutput>();

            // Starts at zero so that a module without banks reports no drop. For example, banks of
            // 0.25 and 0.40 inwg give 0.65 inwg.
            output.PressureDropFilters_inwg = 0;

            if (PreFilterBank != null)
            {
                output.PreFilter = PreFilterBank.ConvertToOutput();
                output.PressureDropFilters_inwg += output.PreFilter.PressureDropAirSide_inwg;
            }

            if (MainFilterBank != null)
            {
                output.MainFilter = MainFilterBank.ConvertToOutput();
                output.PressureDropFilters_inwg += output.MainFilter.PressureDropAirSide_inwg;
            }

            return output;
        }
    }
}
