/*
 * Plain field record of one unit's configuration and design conditions: quantity, airflow,
 * entering and ambient air, pressures, voltage, cooling and heating fluid, bypass, outdoor,
 * exhaust and return air with winter counterparts, steam pressure and special pricing.
 * SystemProperties declares gu_UnitProps of this type but does not create it, so it is null until
 * assigned.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class UnitProps
    {
        public string s_UnitConfig;
        public short i_Qty;
        public double n_EaDB;
        public double n_EaWB;
        public double n_Ambient;
        public double n_OaWB;
        public int i_CFM;
        public short i_EvapBypass;
        public double n_Esp;
        public short i_Volt;
        public string s_Tag;
        public double n_EaHeat;
        public double n_HeatDeRatePercent;
        public double n_SupplySp;
        public double n_ReturnSp;
        public string s_FlType;
        public double n_WaterTemp;
        public double n_WaterGPM;
        public double n_GlycolPercent;
        public short i_Bypass;
        public double n_HGRH_DB;
        public int i_OaCfm;
        public int i_ExCFM;
        /// <summary>
        /// The prefixes don't always give the type: n_ExhByCfm, n_WinterExhByCfm and n_WinterRaCFM
        /// are int, while i_WaterGPMHeat and s_BaseSpcPrice are double.
        /// </summary>
        public int n_ExhByCfm;
        public int i_RaCFM;
        public double n_RaDB;
        public double n_RaWB;
        public int l_WinterBypass;
        public int i_WinterOaCFM;
        public double n_WinterOaDB;
        public double n_WinterOaWB;
        public int i_WinterExCFM;
        public int n_WinterExhByCfm;
        public int n_WinterRaCFM;
        public double n_WinterRaDB;
        public double n_WinterRaWB;
        public string s_FLTypeHeat;
        public double n_GlycolPercentHeat;
        public double n_WaterTempHeat;
        public double i_WaterGPMHeat;
        public double n_SteamPSIG;
        public string s_SpecialInfo;
        public double n_SpecialPrice;
        public string s_BaseSpcInfo;
        public double s_BaseSpcPrice;
        public short i_Use3os;
        public short i_HWSens;
    }
}
