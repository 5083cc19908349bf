/*
 * Describes one port of a module. It carries an air state point, a fluid state point, where each
 * stream connects, and whether the port is entering, leaving or generic. Each instance gets its
 * own new GUID at construction, and ConnectedTo records the ID of the port it links to.
 * ConvertToOutput exports only the air side, the IDs, the characteristic and the air location.
 * CopyOf gives a shallow clone whose air point is replaced by AirStreamPoint.CopyOf.
 */
using System;
using Newtonsoft.Json;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// Holds air and fluid state points, connection ID and characteristics of the fluid
    /// </summary>
    class ModuleConnection
    {
        public AirStreamPoint AirStreamPoint { get; set; }
        public FluidStreamPoint FluidStreamPoint { get; set; }
        public Guid ConnectedTo { get; set; }
        public AirStreamLocation AirStreamConnectionLocation { get; set; }
        public FluidStreamLocation FluidStreamConnectionLocation { get; set; }
        public ConnectionCharacteristicEnum ConnectionCharacteristics { get; set; }

        /// <summary>
        /// JsonIgnore keeps these derived flags out of serialized output. A Generic connection is
        /// neither entering nor leaving.
        /// </summary>
        [JsonIgnore]
        internal bool IsEntering
        {
            get { return ConnectionCharacteristics == ConnectionCharacteristicEnum.Entering; }
        }

        [JsonIgnore]
        internal bool IsLeaving
        {
            get { return ConnectionCharacteristics == ConnectionCharacteristicEnum.Leaving; }
        }

        public Guid ModuleConnectionID { get; set; }

        public bool IsTemperatureOverride { get; set; }

        public bool IsAirflowOverride { get; set; }

        /// <summary>
        /// Defaults to Generic, so IsEntering and IsLeaving are both false until the characteristic
        /// is changed.
        /// </summary>
        public ModuleConnection()
        {
            AirStreamPoint = new AirStreamPoint();
            FluidStreamPoint = new FluidStreamPoint();
            ModuleConnectionID = Guid.NewGuid();
            AirStreamConnectionLocation = AirStreamLocation.Unit;
            FluidStreamConnectionLocation = FluidStreamLocation.Unit;
            ConnectionCharacteristics = ConnectionCharacteristicEnum.Generic;
            IsTemperatureOverride = false;
            IsAirflowOverride = false;
        }

        public ModuleConnection(ConnectionCharacteristicEnum characteristic)
        {
            AirStreamPoint = new AirStreamPoint();
            FluidStreamPoint = new FluidStreamPoint();
            ModuleConnectionID = Guid.NewGuid();
            AirStreamConnectionLocation = AirStreamLocation.Unit;
            FluidStreamConnectionLocation = FluidStreamLocation.Unit;
            ConnectionCharacteristics = characteristic;
            IsTemperatureOverride = false;
            IsAirflowOverride = false;
        }

        /// <summary>
        /// The fluid point and fluid location are not exported. The GUIDs go through a string round
        /// trip, which yields equal values.
        /// </summary>
        public ModuleConnectionOutput ConvertToOutput()
        {
            return new ModuleConnectionOutput()
                {
                    AirStreamPoint = AirStreamPoint.ConvertToOutput(),
                    ConnectedTo = new Guid(ConnectedTo.ToString()),
                    ConnectionCharacteristics = ConnectionCharacteristics,
                    ConnectionLocation = AirStreamConnectionLocation,
                    ModuleConnectionID = new Guid(ModuleConnectionID.ToString())
                };
        }

        /// <summary>
        /// MemberwiseClone is shallow, so FluidStreamPoint is still the same object as in the
        /// original. Only AirStreamPoint is reassigned from its own CopyOf.
        /// </summary>
        public ModuleConnection CopyOf()
        {
            var copy = (ModuleConnection)MemberwiseClone();
            copy.AirStreamPoint = AirStreamPoint.CopyOf();
            return copy;
        }

        public override string ToString()
        {
            // Values are shown with one decimal, for example "Air: 80.0 DB/67.0 WB, Fluid: 44.0".
            return $"Air: {AirStreamPoint.DryBulb:f1} DB/{AirStreamPoint.WetBulb:f1} WB, Fluid: {FluidStreamPoint.Temperature:f1}";
        }
    }
}
