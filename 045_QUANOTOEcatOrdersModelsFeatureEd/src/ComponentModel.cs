using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor
{
    /// <summary>
    /// Model class for components in the Ecat FE tab
    /// </summary>
    public abstract class ComponentModel
    {
        #region Auto Properties
        /// <summary>
        /// Display name on TreeView
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///  for buttons associated with controls.
        /// </summary>
        public string DisplayType { get; set; }

        /// <summary>
        /// Indicate if the component can be selected
        /// </summary>
        public bool CanDisplay { get; set; } = true;

        /// <summary>
        /// Unique Id of the component.
        /// </summary>
        /// <remarks>
        /// Made this an abstract prop so it is not accidently wiped out when used in Enterprise. 
        /// Nothing in JavaScript to uniquely identify a Base Component.
        /// </remarks>
        public abstract string Id { get; }
        #endregion Auto Properties

        protected ComponentModel(string displayName, string displayType)
        {
            DisplayName = displayName;
            DisplayType = displayType;
        }
    }
}

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor.Chiller
{
    #region Chiller Classes

    /// <summary>
    /// Extended model for chillers to handle Compression Tank
    /// </summary>
    public class ClCompressorTankModel : ComponentModel
    {
        #region Fields
        /// <summary>
        /// Held per instance, so setting CompressorType on one ClCompressorTankModel does not
        /// change any other model.
        /// </summary>
        TempType? _compressorType;
        #endregion Fields

        #region Properties

        public override string Id { get { return "ClCompressorTankModel"; } }

        public double MinLoopTemp { get; set; }
        public double MaxLoopTemp { get; set; }
        public double ExternalGal { get; set; }
        /// <summary>
        /// Ambient, Chilled, High Temp
        /// </summary>
        public TempType CompressorType
        {
            get
            {
                // Null until the first read or write, so the first read stores Chilled in the
                // field and every later read returns that until a setter replaces it.
                _compressorType = _compressorType ?? TempType.Chilled;
                return (TempType)_compressorType;
            }
            set
            {
                _compressorType = new TempType?(value);
            }
        }
        #endregion Properties

        /// <summary>
        /// Base arguments cannot read the instance field, so they use the Chilled default; the
        /// body below overwrites them.
        /// </summary>
        protected ClCompressorTankModel() : base(string.Format("{0} Compression Tank", TempType.Chilled), $"{TempType.Chilled}")
        {
            // Reading CompressorType here forces the Chilled default, so the name reads "Chilled
            // Compression Tank" when no type has been set yet.
            DisplayName = $"{CompressorType} Compression Tank";
            DisplayType = $"{CompressorType}";
        }

        /// <summary>
        /// Copies only the three editable values back; CompressorType and the display strings are
        /// never written to the domain object.
        /// </summary>
        public void UpdateDomain(Ecat.Domain.Objects.ClCompressorTank dmn)
        {
            dmn.ExternalGal = ExternalGal;           
            dmn.MaxLoopTemp = MaxLoopTemp;
            dmn.MinLoopTemp = MinLoopTemp;
        }

        /// <summary>
        /// The tank type is not read from ct, so the new model starts with the Chilled default.
        /// </summary>
        public static ClCompressorTankModel Create(Ecat.Domain.Objects.ClCompressorTank ct)
        {
            var model = new ClCompressorTankModel
            {
                ExternalGal = ct.ExternalGal,
                MaxLoopTemp = ct.MaxLoopTemp,
                MinLoopTemp = ct.MinLoopTemp,
            };

            return model;
        }
    }

    public class ClWaterTempModel : ComponentModel
    {
        #region Auto Properties
        public override string Id { get { return "ClWaterTempModel"; } }
       
        /// <summary>
        /// EWT
        /// </summary>
        public double WaterTemp { get; set; }

        /// <summary>
        /// Leaving Water Temp
        /// </summary>
        public double LWT { get; set; }
        
        /// <summary>
        /// Water, PG25, PG35, PG45, EG25, EG35, EG45
        /// </summary>
        public Calculations.Domain.Objects.Fluids.WaterType FluidType { get; set; }
        
        /// <summary>
        /// Percentage
        /// </summary>
        public double Glycol { get; set; } 

        /// <summary>
        /// Management's choice alternative GPM
        /// </summary>
        public double BuildingGpm { get; set; }
        public double BuildingPd { get; set; }
         
        /// <summary>
        /// Calculated GPM by Calc.
        /// </summary>
        public double Gpm { get; set; } 
        public bool ShowTmpNotification { get; set; } // turbocor
        public bool IsTurboCor { get; set; }
        public bool EnableBuildingGpm { get; set; }
        #endregion Auto Properties

        /// <summary>
        /// Display type is fixed to Ambient for every water model, independent of the fluid or
        /// temperatures it holds.
        /// </summary>
        protected ClWaterTempModel() : base("Water Flow and Temperature", $"{TempType.Ambient}") { }

        /// <summary>
        /// Writes every domain-backed value back, including Gpm; the three page flags are left out
        /// because they never come from the domain.
        /// </summary>
        public void UpdateDomain(Ecat.Domain.Objects.ClWaterTemp dmn)
        {
            dmn.Gpm = Gpm;
            dmn.BuildingGpm = BuildingGpm;
            dmn.BuildingPd = BuildingPd;
            dmn.FluidType = FluidType;
            dmn.Glycol = Glycol;
            dmn.WaterTemp = WaterTemp;
            dmn.LWT = LWT;
        }

        /// <summary>
        /// The three flags are page state passed in by the caller and default to false, so a caller
        /// that omits them hides the notification and the building GPM input.
        /// </summary>
        public static ClWaterTempModel Create(Ecat.Domain.Objects.ClWaterTemp wt, bool showTempNotification = false, bool isTurbocor = false, bool enableBuildingGpm = false)
        {
            var model = new ClWaterTempModel
            {
                Gpm = wt.Gpm,
                BuildingGpm = wt.BuildingGpm,
                BuildingPd = wt.BuildingPd,
                FluidType = wt.FluidType,
                Glycol = wt.Glycol,
                WaterTemp = wt.WaterTemp,
                LWT = wt.LWT,
                ShowTmpNotification = showTempNotification,
                IsTurboCor = isTurbocor,
                EnableBuildingGpm = enableBuildingGpm
            };

            return model;
        }

    }
    #endregion
}
