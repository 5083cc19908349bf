using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Type Model For Component Containing All The Data Needed For View Model
    /// </summary>
    public class WatersideEconomizerTypeModel : ObservableObject
    {
        /// <summary>
        /// Null until the second constructor or RefreshData sets it; every property dereferences
        /// it, so reading before then throws.
        /// </summary>
        private Platform.Domain.Objects.OperatingCondition _ocCooling;

        #region Constructors
        public WatersideEconomizerTypeModel()
        {

        }

        public WatersideEconomizerTypeModel(Platform.Domain.Objects.OperatingCondition ocCooling)
        {
            _ocCooling = ocCooling;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Used To Set Fluid Volumetric Concentration On The _ocCooling
        /// </summary>
        public double GlycolPercent
        {
            get => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.VolumetricConcentration;
            set => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
        }


        /// <summary>
        /// Used To Set Fluid Point Temp On The _ocCooling
        /// </summary>
        public double FluidTemp
        {
            get => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.Temperature;
            set => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.Temperature = value;
        }

        /// <summary>
        /// Used To Set Fluid Type On The _ocCooling
        /// </summary>
        public FluidType FluidType
        {
            get => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.FluidType;
            set => _ocCooling.WatersideEconomizerFluidStreamPoint.FluidPoint.FluidType = value;
        }

        /// <summary>
        /// Used To Set Fluid Volumetric Flow Rate On The _ocCooling
        /// </summary>
        public double Gpm
        {
            get => _ocCooling.WatersideEconomizerFluidStreamPoint.VolumetricFlowRate;
            set => _ocCooling.WatersideEconomizerFluidStreamPoint.VolumetricFlowRate = value;
        }

        /// <summary>
        /// Used To Set Waterside Economizer Operating Mode On The _ocCooling
        /// </summary>
        public WatersideEconomizerOperationMode OperatingMode
        {
            get => _ocCooling.WatersideEconomizerOperatingMode;
            set => _ocCooling.WatersideEconomizerOperatingMode = value;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Updates All The Mode Properties To New Unit's Oc's
        /// </summary>
        public void RefreshData(QUANOTO.Platform.Domain.Objects.OperatingCondition ocCooling)
        {
            _ocCooling = ocCooling;

            OnPropertyChanged(nameof(GlycolPercent));
            OnPropertyChanged(nameof(FluidTemp));
            OnPropertyChanged(nameof(FluidType));
            OnPropertyChanged(nameof(Gpm));
            OnPropertyChanged(nameof(OperatingMode));
        }
        #endregion
    }
}
