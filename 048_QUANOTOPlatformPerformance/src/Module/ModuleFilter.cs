/*
 * Passes air through an optional pre-filter bank and then an optional main filter bank in series.
 * Each stage is fed a copy of the previous stage's leaving air. Both validation passes gather
 * results from whichever banks exist. GetModuleOutput reports each bank and the sum of their
 * pressure drops. It reads each bank's entering air, which CalculatePerformance assigns, so it
 * belongs after the calculation.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.Filter;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleFilter : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }   
        public FilterBank PreFilterBank { get; set; }
        public FilterBank MainFilterBank { get; set; }

        public ModuleFilter(PerformanceConfiguration config) : base(config)
        {
            this.ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            this.ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            this.ConnectionList = new List<ModuleConnection>(2) { this.ModuleConnectionEntering, this.ModuleConnectionLeaving };
        }

        public override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;
            // With neither bank set, the leaving connection gets the entering conditions
            // unchanged.
            AirStreamPoint asp = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            // Pre-Filters
            if (this.PreFilterBank != null)
            {
                PreFilterBank.AirStreamEntering = asp.CopyOf();
                PreFilterBank.CalculatePerformance(mode);
                asp = PreFilterBank.AirStreamLeaving.CopyOf();
            }


            // The main bank sees the pre-filter's leaving air when a pre-filter exists, and
            // otherwise the entering air.
            if (this.MainFilterBank != null)
            {
                MainFilterBank.AirStreamEntering = asp.CopyOf();
                MainFilterBank.CalculatePerformance(mode);
                asp = MainFilterBank.AirStreamLeaving.CopyOf();
            }            
            
          ModuleConnectionLeaving.AirStreamPoint = asp.CopyOf();

        }

        /// <summary>
        /// Pre-filter results come before main filter results, and the list is empty when neither
        /// bank exists.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var returnList = new List<ValidationResult>();
            if (this.PreFilterBank != null)
            {
                returnList.AddRange(PreFilterBank.RunPrePerformanceValidation(fs, dao));
            }
            if(this.MainFilterBank != null)
            {
                returnList.AddRange(MainFilterBank.RunPrePerformanceValidation(fs, dao));
            }
            return returnList;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var returnList = new List<ValidationResult>();
            if (this.PreFilterBank != null)
            {
                returnList.AddRange(PreFilterBank.RunPostComponentPerformanceValidation(fs, dao));
            }
            if (this.MainFilterBank != null)
            {
                returnList.AddRange(MainFilterBank.RunPostComponentPerformanceValidation(fs, dao));
            }
            return returnList;
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleFilterOutput moduleOutput = ModuleUtility.ConvertToOutput<ModuleFilterOutput>(this);
            // The sum starts at 0, so a module without banks reports no filter drop. Example: 0.25
            // from the pre-filter plus 0.5 from the main filter gives 0.75.
            moduleOutput.PressureDropFilters = 0;

            if (PreFilterBank != null)
            {
                // Filters is a deferred LINQ Select over the bank's filters, so each filter is
                // converted only when the output is enumerated.
                moduleOutput.PreFilter = new FilterBankOutput
                {
                    EnteringAir = PreFilterBank.AirStreamEntering.ConvertToOutput(),
                    Filters = PreFilterBank.Filters.Select(filter => filter.ConvertToOutput()),
                    PressureDropAirSide = PreFilterBank.PressureDropAirSide_inwg,
                    Velocity = PreFilterBank.Velocity_ftMIN
                };

                moduleOutput.PressureDropFilters += moduleOutput.PreFilter.PressureDropAirSide;
            }
            if (MainFilterBank != null)
            {
                moduleOutput.MainFilter = new FilterBankOutput
                {
                    EnteringAir = MainFilterBank.AirStreamEntering.ConvertToOutput(),
                    Filters = MainFilterBank.Filters.Select(filter => filter.ConvertToOutput()),
                    PressureDropAirSide = MainFilterBank.PressureDropAirSide_inwg,
                    Velocity = MainFilterBank.Velocity_ftMIN
                };
                moduleOutput.PressureDropFilters += moduleOutput.MainFilter.PressureDropAirSide;
            }
            return moduleOutput;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            //Nothing to do
        }
    }
}
