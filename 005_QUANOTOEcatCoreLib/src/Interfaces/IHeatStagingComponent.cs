using QUANOTO.Domain.Types;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Interfaces
{
    /// <summary>
    /// A heating component view-model with main, staging and auxiliary heater picks; the unit
    /// view-models check and reset its heater through this interface.
    /// </summary>
    public interface IHeatStagingComponent
    {
        /// <summary>Resets the staging picks when the changed option affects them.</summary>
        void CheckAndResetHeatStaging(FeatureOption option);

        /// <summary>An error result when the selected heater is not valid.</summary>
        Result CheckForValidHeater();
    }
}
