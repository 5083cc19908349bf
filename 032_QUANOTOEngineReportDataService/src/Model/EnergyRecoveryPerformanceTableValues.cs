/*
 * Holds energy recovery results as preformatted text, split by season. It covers total, sensible
 * and latent capacity and effectiveness for summer and winter, plus enthalpy and sensible recovery
 * ratios. No arithmetic happens on this type; it only carries strings to the report.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class EnergyRecoveryPerformanceTableValues 
    {
        public string TotalCapacity_Summer { get; set; }
        public string SensibleCapacity_Summer { get; set; }
        public string LatentCapacity_Summer { get; set; }
        public string TotalCapacity_Winter { get; set; }
        public string SensibleCapacity_Winter { get; set; }
        public string LatentCapacity_Winter { get; set; }
        public string TotalEffectiveness_Summer { get; set; }
        public string SensibleEffectiveness_Summer { get; set; }
        public string LatentEffectiveness_Summer { get; set; }
        public string TotalEffectiveness_Winter { get; set; }
        public string SensibleEffectiveness_Winter { get; set; }
        public string LatentEffectiveness_Winter { get; set; }
        /// <summary>
        /// The four recovery ratio values start as empty strings, while the twelve capacity and
        /// effectiveness values start null. Code that formats them must handle both.
        /// </summary>
        public string EnthalpyRecoveryRatio_Summer { get; set; } = string.Empty;
        public string SensibleRecoveryRatio_Summer { get; set; } = string.Empty;
        public string EnthalpyRecoveryRatio_Winter { get; set; } = string.Empty;
        public string SensibleRecoveryRatio_Winter { get; set; } = string.Empty;
    }
}
