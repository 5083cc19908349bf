using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Type Model For Component Containing All The Data Needed For View Model
    /// </summary>
    public class WaterSourceHeatPumpTypeModel : ObservableObject
    {
        /// <summary>
        /// Both fields are null until the second constructor or RefreshData sets them; the
        /// properties dereference them without a check.
        /// </summary>
        private Platform.Domain.Objects.OperatingCondition _ocCooling;
        private Platform.Domain.Objects.OperatingCondition _ocHeating;

        #region Constructors
        public WaterSourceHeatPumpTypeModel()
        {

        }

        public WaterSourceHeatPumpTypeModel(Platform.Domain.Objects.OperatingCondition ocCooling, Platform.Domain.Objects.OperatingCondition ocHeating)
        {
            _ocCooling = ocCooling;
            _ocHeating = ocHeating;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Used To Set Fluid Volumetric Concentration On The _ocCooling/_ocHeating
        /// </summary>
        public double GlycolPercent
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration;
            set
            {
                _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
                _ocHeating.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
            }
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
        /// Used To Set Fluid Type On The _ocCooling/_ocHeating
        /// </summary>
        public FluidType FluidType
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType;
            set
            {
                _ocCooling.WaterCondenserFluidStreamPoint.FluidPoint.FluidType = value;
                _ocHeating.WaterCondenserFluidStreamPoint.FluidPoint.FluidType = value;
            }
        }

        /// <summary>
        /// Used To Set Fluid Volumetric Flow Rate On The _ocCooling
        /// </summary>
        public double Gpm
        {
            get => _ocCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
            set => _ocCooling.WaterCondenserFluidStreamPoint.VolumetricFlowRate = value;
        }

        /// <summary>
        /// Heating Cfm
        /// </summary>
        public double HeatCfm
        {
            get => _heatCfm;
            set => SetProperty(ref _heatCfm, value);
        }
        private double _heatCfm;

        /// <summary>
        /// Used To Set Fluid Point Temp On The _ocHeating
        /// </summary>
        public double HeatFluidTemp
        {
            get => _ocHeating.WaterCondenserFluidStreamPoint.FluidPoint.Temperature;
            set => _ocHeating.WaterCondenserFluidStreamPoint.FluidPoint.Temperature = value;
        }

        /// <summary>
        /// Used To Set Fluid Volumetric Flow Rate On The _ocHeating
        /// </summary>
        public double HeatGpm
        {
            get => _ocHeating.WaterCondenserFluidStreamPoint.VolumetricFlowRate;
            set => _ocHeating.WaterCondenserFluidStreamPoint.VolumetricFlowRate = value;
        }

        /// <summary>
        /// Used To Determine If Unit Has Heat OC Or Not
        /// </summary>
        public bool IsHeat
        {
            get => _isHeat;
            set => SetProperty(ref _isHeat, value);
        }
        private bool _isHeat;

        #endregion

        #region Functions

        /// <summary>
        /// Updates All The Mode Properties To New Unit's Oc's
        /// </summary>
        public void RefreshData(QUANOTO.Platform.Domain.Objects.OperatingCondition ocCooling, QUANOTO.Platform.Domain.Objects.OperatingCondition ocHeating)
        {
            _ocCooling = ocCooling;
            _ocHeating = ocHeating;

            OnPropertyChanged(nameof(GlycolPercent));
            OnPropertyChanged(nameof(FluidTemp));
            OnPropertyChanged(nameof(FluidType));
            OnPropertyChanged(nameof(Gpm));
            OnPropertyChanged(nameof(HeatCfm));
            OnPropertyChanged(nameof(HeatFluidTemp));
            OnPropertyChanged(nameof(HeatGpm));
            OnPropertyChanged(nameof(IsHeat));
        }
        #endregion
    }
}
