/*
 * Plain data records for heating or cooling air: the abstract base holds air-on and air-off
 * conditions, duty and air properties, and the cooler adds a dry coil pressure drop.
 */
#nullable disable

using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
    public abstract record HeaterCooler : IHeaterCooler
    {
        /// <summary>
        /// Each instance gets its own AirInput objects, but a with-expression copy shares them with
        /// its source until they are reassigned.
        /// </summary>
        public IAirInput AirOn { get; set; } = new AirInput();
        public IAirInput AirOff { get; set; } = new AirInput();
        public double Duty { get; set; } = 0;
        public EDensityType DensityType { get; set; }
        public double AirDensity { get; set; } = 0;
        public double AirSpecificHeat { get; set; } = 0;
        public double AirVolume { get; set; } = 0;
    }

    public record Cooler : HeaterCooler, ICooler
    {
        public double DryCoilPressureDrop { get; set; } = 0;
    }
}
