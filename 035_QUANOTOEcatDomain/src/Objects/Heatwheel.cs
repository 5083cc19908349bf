using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// A heat wheel condition along with low and high CFM option lookups for each feature string
    /// type.
    /// </summary>
    public class Heatwheel : UnitCondition
    {

        /// <summary>
    /// List/IEnumerable combination of all heat wheel CFMs.
    /// </summary>
    private static IEnumerable<HeatWheelCFM> _hwcfmData;
    /// <summary>
    /// When nothing has been assigned, each get calls InitiateHeatWheelCfms again, because the
    /// result is not cached.
    /// </summary>
    public static IEnumerable<HeatWheelCFM> HeatWheelCfms { get => _hwcfmData != null ? _hwcfmData : HeatWheelCFM.InitiateHeatWheelCfms(); set => _hwcfmData = value; }
    
    /// <summary>
    /// Feature string alt number.
    /// </summary>
    public int Alt { get; set; }
    /// <summary>
    /// Heat wheel name.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
     /// Quantity.
     /// </summary>
     public int Qty { get; set; }
     /// <summary>
     /// Heat wheel vendor.
     /// </summary>
     public string Vendor { get; set; }
    /// <summary>
    /// Heat wheel wheel.
    /// </summary>
    public string Wheel { get; set; }
    /// <summary>
    /// Heat wheel size.
    /// </summary>
    public string Size { get; set; }
    /// <summary>
    /// Heat wheel type.
    /// </summary>
    public string Type { get; set; }
    /// <summary>
    /// Heat wheel Exhaust Filter.
    /// </summary>
    public bool ExhaustFilter { get; set; }
    /// <summary>
    /// Performance data containing bhp and sp for the heat wheel and performance pulley sizes.
    /// </summary>
    public IEnumerable<PerformanceData> PerformanceData { get; set; }

        

        #region Constructor
        public Heatwheel() { }
        /// <summary>
        /// The wheel, size, type and exhaust parameters are stored on the new heat wheel.
        /// </summary>
        public static Heatwheel Create(int alt, string name, int qty, string vendor, Conditions conditions, string wheel = "", string size = "", string type = "", bool exhaust = false)
        {
            var heatwheel = new Heatwheel { Alt = alt, Name = name, Qty = qty, Vendor = vendor, conditions = conditions, Wheel = wheel, Size = size, Type = type, ExhaustFilter = exhaust };
            return heatwheel;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Alt becomes 1 when the option is a low key, 2 when it is only a high value, and 1
        /// otherwise. It becomes 0 when no entry matches fsType. hw is changed in place and
        /// returned.
        /// </summary>
        public static Heatwheel Update(Heatwheel hw, FeatureStringType fsType, string option)
        {
            hw.Alt = HeatWheelCfms.Where(h => h.FsType == fsType).Select(h => h.LowHigh.ContainsKey(option) ? 1 : h.LowHigh.ContainsValue(option) ? 2 : 1).FirstOrDefault();
            return hw;
        }


        /// <summary>
        /// For the first entry matching fsType, maps its category to the paired option. When
        /// isLowCfm is false the current option is treated as a key and its value is returned. When
        /// it is true, the value is matched and its key is returned. With no match for fsType the
        /// result is null, and an option with no pair maps to null.
        /// </summary>
        public static Dictionary<string, string> GetCorrectOption(FeatureStringType fsType, Dictionary<string, QUANOTO.FeatureStrings.FeatureOption> fsValue, bool isLowCfm)
        {
            return HeatWheelCfms.Where(h => h.FsType == fsType).Select(h =>
            {
                if (!isLowCfm)
                    return new Dictionary<string, string> { { h.HwFsCatgory, h.LowHigh.Where(c => c.Key == GetOption(fsValue, h.HwFsCatgory)).FirstOrDefault().Value } };
                    else
                    return new Dictionary<string, string> { { h.HwFsCatgory, h.LowHigh.Where(c => c.Value == GetOption(fsValue, h.HwFsCatgory)).FirstOrDefault().Key } };
                }).FirstOrDefault();
        }

        /// <summary>
        /// Throws when the category is not in fsValue, because the default pair has a null Value.
        /// </summary>
        static string GetOption(Dictionary<string, FeatureOption> fsValue, string category)
        {
            return fsValue.Where(f => f.Key == category).FirstOrDefault().Value.Option;
        }
        #endregion

    }
}
