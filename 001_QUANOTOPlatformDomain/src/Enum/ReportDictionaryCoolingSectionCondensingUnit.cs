namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Capacities are in MBH. Each temperature group has a unit total followed by circuits 1 to 4,
    /// six members to a group after the first two.
    /// </summary>
    public enum ReportDictionaryCoolingSectionCondensingUnit
    {
        SaturatedSuctionTemperature_F,
        CapacityAtDesign_MBH,
        CapacityAtDesignCircuit1_MBH,
        CapacityAtDesignCircuit2_MBH,
        CapacityAtDesignCircuit3_MBH,
        CapacityAtDesignCircuit4_MBH,
        /// <summary>
        /// The 35, 40, 45 and 50 groups repeat the same total-plus-circuits shape.
        /// </summary>
        CapacityAt35Degrees_MBH,
        CapacityAt35DegreesCircuit1_MBH,
        CapacityAt35DegreesCircuit2_MBH,
        CapacityAt35DegreesCircuit3_MBH,
        CapacityAt35DegreesCircuit4_MBH,
        CapacityAt40Degrees_MBH,
        CapacityAt40DegreesCircuit1_MBH,
        CapacityAt40DegreesCircuit2_MBH,
        CapacityAt40DegreesCircuit3_MBH,
        CapacityAt40DegreesCircuit4_MBH,
        CapacityAt45Degrees_MBH,
        CapacityAt45DegreesCircuit1_MBH,
        CapacityAt45DegreesCircuit2_MBH,
        CapacityAt45DegreesCircuit3_MBH,
        CapacityAt45DegreesCircuit4_MBH,
        CapacityAt50Degrees_MBH,
        CapacityAt50DegreesCircuit1_MBH,
        CapacityAt50DegreesCircuit2_MBH,
        CapacityAt50DegreesCircuit3_MBH,
        CapacityAt50DegreesCircuit4_MBH,
        /// <summary>
        /// These suction temperatures pair with the capacity groups above by temperature, not by
        /// position.
        /// </summary>
        SaturatedSuctionTemperatureAt35Degrees,
        SaturatedSuctionTemperatureAt40Degrees,
        SaturatedSuctionTemperatureAt45Degrees,
        SaturatedSuctionTemperatureAt50Degrees

    }
}
