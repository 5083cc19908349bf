using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Type Model For Component Containing All The Data Needed For View Model
    /// </summary>
    public class WaterCooledCondenserTypeModel : ObservableObject
    {
        /// <summary>
        /// Null until the second constructor or RefreshData sets it; every property dereferences
        /// it, so reading before then throws.
        /// </summary>
        private Platform.Domain.Objects.OperatingCondition _ocCooling;

        #region Constructors
        public WaterCooledCondenserTypeModel()
        {

        }

        public WaterCooledCondenserTypeModel(Platform.Domain.Objects.OperatingCondition ocCooling)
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
            get => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
            set => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
        }


        /// <summary>
        /// Used To Set Fluid Point Temp On The _ocCooling
        /// </summary>
        public double FluidTemp
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
            set => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.Temperature = value;
        }

        /// <summary>
        /// Used To Set Fluid Type On The _ocCooling
        /// </summary>
        public FluidType FluidType
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType;
            set => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType = value;
        }

        /// <summary>
        /// Used To Set Fluid Volumetric Flow Rate On The _ocCooling
        /// </summary>
        public double Gpm
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
            set => _ocCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate = value;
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
        }
        #endregion
    }
}
