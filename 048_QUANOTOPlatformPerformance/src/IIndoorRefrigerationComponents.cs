/*
 * Exposes the indoor capacities of refrigeration components: total, sensible and latent figures, a
 * refrigerant capacity, and lists of total, sensible and latent capacities per circuit.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal interface IIndoorRefrigerationComponents : IComponent
    {
        double IndoorCapacityTotal_btuHOUR { get; }

        double IndoorCapacitySensible_btuHOUR { get; }

        double IndoorCapacityLatent_btuHOUR { get; }

        double IndoorRefrigerantCapacity_btuHOUR { get; }
        List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; }
        List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; }
        List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; }
    }
}
