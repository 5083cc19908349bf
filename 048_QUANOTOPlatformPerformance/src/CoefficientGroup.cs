/*
 * Stores compressor performance coefficients grouped by quantity. CoefficientGroup holds four
 * coefficient lists together with a modulation value, displacement and stage number for one group.
 * CoefficientGroupInjection copies a CompressorInjection entity into seven coefficient lists with
 * ten entries each. Where the entity's higher-index values are nullable, null becomes 0.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class CoefficientGroup
    {
        internal double ModulationValue;
        internal double Displacement;
        internal int StageNumber;
        internal List<double> Capacity_btuHOUR;
        internal List<double> Power_W;
        internal List<double> MassFlow_lbmHOUR;
        internal List<double> Amperage_A;

        /// <summary>
        /// The count argument only reserves capacity, so all four lists start with Count 0 until a
        /// caller adds values; a negative count makes the List constructor throw.
        /// </summary>
        public CoefficientGroup(int count)
        {
            Capacity_btuHOUR = new List<double>(count);
            Power_W = new List<double>(count);
            MassFlow_lbmHOUR = new List<double>(count);
            Amperage_A = new List<double>(count);
        }
    }

    internal class CoefficientGroupInjection
    {
        internal readonly List<double> CapacityIndoor_btuHOUR;
        internal readonly List<double> CapacityOutdoor_btuHOUR;
        internal readonly List<double> TemperatureDischarge_F;
        internal readonly List<double> PressureInjection_psia;
        internal readonly List<double> Power_W;
        internal readonly List<double> MassFlowSuction_lbmHOUR;
        internal readonly List<double> MassFlowInjection_lbmHOUR;

        /// <summary>
        /// Every list is built in index order 0 to 9, so index i in a list holds the entity's
        /// coefficient i for that quantity. Each list always has exactly ten entries whichever
        /// values the entity leaves null.
        /// </summary>
        internal CoefficientGroupInjection(Entity.CompressorInjection data)
        {
            // P0 to P5 are copied directly and P6 to P9 fall back to 0 when null. For example, a
            // null P7 is stored as 0.0 at index 7.
            PressureInjection_psia =
            [
                data.P0_psia,
                data.P1_psia,
                data.P2_psia,
                data.P3_psia,
                data.P4_psia,
                data.P5_psia,
                data.P6_psia ?? 0,
                data.P7_psia ?? 0,
                data.P8_psia ?? 0,
                data.P9_psia ?? 0
            ];
            // Msuct0 to Msuct4 are copied directly and indices 5 to 9 default to 0.
            MassFlowSuction_lbmHOUR =
            [
                data.Msuct0_lbmHR,
                data.Msuct1_lbmHR,
                data.Msuct2_lbmHR,
                data.Msuct3_lbmHR,
                data.Msuct4_lbmHR,
                data.Msuct5_lbmHR ?? 0,
                data.Msuct6_lbmHR ?? 0,
                data.Msuct7_lbmHR ?? 0,
                data.Msuct8_lbmHR ?? 0,
                data.Msuct9_lbmHR ?? 0
            ];
            // Only Minj0 to Minj2 are copied directly; indices 3 to 9 default to 0.
            MassFlowInjection_lbmHOUR =
            [
                data.Minj0_lbmHR,
                data.Minj1_lbmHR,
                data.Minj2_lbmHR,
                data.Minj3_lbmHR ?? 0,
                data.Minj4_lbmHR ?? 0,
                data.Minj5_lbmHR ?? 0,
                data.Minj6_lbmHR ?? 0,
                data.Minj7_lbmHR ?? 0,
                data.Minj8_lbmHR ?? 0,
                data.Minj9_lbmHR ?? 0
            ];
            Power_W =
            [
                data.Power0_W,
                data.Power1_W,
                data.Power2_W,
                data.Power3_W,
                data.Power4_W,
                data.Power5_W,
                data.Power6_W ?? 0,
                data.Power7_W ?? 0,
                data.Power8_W ?? 0,
                data.Power9_W ?? 0
            ];
            // Tdis0 to Tdis4 are copied directly and indices 5 to 9 default to 0.
            TemperatureDischarge_F =
            [
                data.Tdis0_F,
                data.Tdis1_F,
                data.Tdis2_F,
                data.Tdis3_F,
                data.Tdis4_F,
                data.Tdis5_F ?? 0,
                data.Tdis6_F ?? 0,
                data.Tdis7_F ?? 0,
                data.Tdis8_F ?? 0,
                data.Tdis9_F ?? 0
            ];
            // Qindoor0 to Qindoor6 are copied directly and only indices 7 to 9 default to 0.
            CapacityIndoor_btuHOUR =
            [
                data.Qindoor0_btuHR,
                data.Qindoor1_btuHR,
                data.Qindoor2_btuHR,
                data.Qindoor3_btuHR,
                data.Qindoor4_btuHR,
                data.Qindoor5_btuHR,
                data.Qindoor6_btuHR,
                data.Qindoor7_btuHR ?? 0,
                data.Qindoor8_btuHR ?? 0,
                data.Qindoor9_btuHR ?? 0
            ];
            CapacityOutdoor_btuHOUR =
            [
                data.Qoutdoor0_btuHR,
                data.Qoutdoor1_btuHR,
                data.Qoutdoor2_btuHR,
                data.Qoutdoor3_btuHR,
                data.Qoutdoor4_btuHR,
                data.Qoutdoor5_btuHR,
                data.Qoutdoor6_btuHR ?? 0,
                data.Qoutdoor7_btuHR ?? 0,
                data.Qoutdoor8_btuHR ?? 0,
                data.Qoutdoor9_btuHR ?? 0
            ];
        }
    }
}
