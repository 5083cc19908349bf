/*
 * Keeps the chosen rate type, utility type and rate in static properties that any code in the
 * assembly can read or set.
 */
namespace ALVEREX
{
    internal static class UtilityRatesFormChoices
    {
        public static string SelectedRateType { get; set; }
        
        public static string SelectedUtilityType { get; set; }
        
        public static int SelectedRateName { get; set; }
    }
}
