namespace Galmenix.Simulation.AirCoil {
    using System.Runtime.Serialization;
    

	/// <summary>
	/// Enumerates types of fins available for air-to-liquid heat transfer.
	/// </summary>
    public enum FinType {

        /// <summary>
        /// Heat exchanger features no fins.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Heat exchanger features plate fins.
        /// </summary>
        [EnumMember]
        Plate,

        /// <summary>
        /// Heat exchanger features slit fins.
        /// </summary>
        [EnumMember]
        Slit,

        /// <summary>
        /// Heat exchanger features louvered fins.
        /// </summary>
        [EnumMember]
        Louver

    }

}
