/*
 * Links a heat exchanger or other component to its refrigerant state for one system. Each
 * connection holds the state in two stream-point types: RefrigerationStreamPointNew from the Fluid
 * namespace and RefrigerationStreamPoint from the aliased calculation library. SetOldFromNew
 * rebuilds the calculation-library point from the newer one, and CopyOf duplicates both points.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using Prime = QUANOTO.Platform.Calculation.Fluid;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;

namespace QUANOTO.Platform.Performance
{
    internal sealed class RefrigerationConnection
    {
        #region Constructors

        internal RefrigerationConnection(ConnectionCharacteristicEnum characteristic, RefrigerationSystemId systemId = RefrigerationSystemId.NotSet, FluidStreamPoint fluid = null)
        {
            ConnectionCharacteristic = characteristic;
            SystemId = systemId;
            RefrigerationStreamPointNew = fluid;
        }

        #endregion Constructors




        #region Fields

        internal readonly ConnectionCharacteristicEnum ConnectionCharacteristic;
        internal RefrigerationSystemId SystemId;
        internal Prime.FluidStreamPoint RefrigerationStreamPoint;
        internal FluidStreamPoint RefrigerationStreamPointNew;

        #endregion Fields


        #region Methods

        internal RefrigerationConnection CopyOf()
        {
            // The constructor is passed null fluid, and both points are then copied separately;
            // either may stay null.
            return new RefrigerationConnection(ConnectionCharacteristic, SystemId, null)
            {
                RefrigerationStreamPoint = RefrigerationStreamPoint?.CopyOf(),
                RefrigerationStreamPointNew = RefrigerationStreamPointNew?.CopyOf()
            };
        }

        /// <summary>
        /// RefrigerationStreamPointNew must be set before calling, since it is read without a null
        /// check.
        /// </summary>
        internal void SetOldFromNew()
        {
            // A single-phase state is pinned by temperature and saturation temperature, which are
            // independent there.
            if (RefrigerationStreamPointNew.IsLiquid || RefrigerationStreamPointNew.IsVapor)
            {
                RefrigerationStreamPoint = new Prime.FluidStreamPoint
                (
                    FluidStreamFlowInputOption.MassFlow,
                    RefrigerationStreamPointNew.FlowRateMass_lbmHOUR,
                    RefrigerationStreamPointNew.Type.ToString().Parse<FluidType>(),
                    FluidPointInputOption.TemperatureTemperatureSaturation,
                    RefrigerationStreamPointNew.Temperature_F,
                    RefrigerationStreamPointNew.TemperatureSaturation_F
                );
            }
            else
            {
                // In the two-phase region temperature equals saturation temperature, so the point
                // is built from saturation temperature and quality instead.
                RefrigerationStreamPoint = new Prime.FluidStreamPoint
                (
                    FluidStreamFlowInputOption.MassFlow,
                    RefrigerationStreamPointNew.FlowRateMass_lbmHOUR,
                    RefrigerationStreamPointNew.Type.ToString().Parse<FluidType>(),
                    FluidPointInputOption.TemperatureQuality,
                    RefrigerationStreamPointNew.TemperatureSaturation_F,
                    RefrigerationStreamPointNew.Quality_fraction
                );
            }
        }
        #endregion Methods
    }
}
