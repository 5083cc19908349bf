/*
 * Holds one refrigerant connection point, tagged with a system ID and a connection characteristic.
 * It keeps the refrigerant state in two stream-point types, one from Calculation.Fluid and one
 * from Platform.Fluid. SetOldFromNew rebuilds the Calculation.Fluid point from the Platform.Fluid
 * point, so the latter must be set first. ToString reports whichever point is present.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal class RefrigerationConnection
    {
        public ConnectionCharacteristicEnum ConnectionCharacteristics { get; set; }

        /// <summary>
        /// Each instance gets a fresh identifier when it is constructed.
        /// </summary>
        public Guid ConnectionID { get; private set; } = Guid.NewGuid();

        public QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint RefrigerationStreamPoint { get; set; }

        public FluidStreamPoint RefrigerationStreamPointNew { get; set; }

        public RefrigerationConnection CopyOf()
        {
            return this.Copy();
        }

        public RefrigerationSystemID SystemID { get; set; }

        /// <summary>
        /// Starts as an empty list, so identifiers can be added without a null check.
        /// </summary>
        public List<Guid> ConnectedTo { get; set; } = new List<Guid>();

        public RefrigerationConnection()
        { }

        public RefrigerationConnection(ConnectionCharacteristicEnum connectionCharacteristic)
        {
            this.ConnectionCharacteristics = connectionCharacteristic;
        }

        internal void SetOldFromNew()
        {
            // A single-phase state is fixed by its temperature plus its saturation temperature,
            // and their difference is the superheat or subcooling. Inside the two-phase dome,
            // temperature equals saturation temperature, so quality is used instead.
            // RefrigerationStreamPointNew must be non-null here.
            if (RefrigerationStreamPointNew.IsLiquid || RefrigerationStreamPointNew.IsVapor)
            {
                // The fluid type is converted by its enum member name, so both fluid enums must
                // share member names.
                RefrigerationStreamPoint = new QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.MassFlowRate,
                    RefrigerationStreamPointNew.FlowRateMass_lbmHOUR,
                    RefrigerationStreamPointNew.Type.ToString().ToEnum<FluidType>(),
                    FluidPointInputOption.TempF_and_SaturationTempF,
                    RefrigerationStreamPointNew.Temperature_F,
                    RefrigerationStreamPointNew.TemperatureSaturation_F);
            }
            else
            {
                RefrigerationStreamPoint = new QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.MassFlowRate,
                    RefrigerationStreamPointNew.FlowRateMass_lbmHOUR,
                    RefrigerationStreamPointNew.Type.ToString().ToEnum<FluidType>(),
                    FluidPointInputOption.TsatF_and_Quality_Frac,
                    RefrigerationStreamPointNew.TemperatureSaturation_F,
                    RefrigerationStreamPointNew.Quality_fraction);
            }
        }

        public override string ToString()
        {
            // The Platform.Fluid point is shown first if present, then the Calculation.Fluid
            // point, and otherwise the bare connection ID.
            if (RefrigerationStreamPointNew != null)
            {
                return $"{SystemID}, {RefrigerationStreamPointNew}";
            }
            else if (RefrigerationStreamPoint != null)
            {
                return $"{SystemID}, {RefrigerationStreamPoint}";
            }
            return $"{SystemID}, {ConnectionID}";
        }
    }
}
