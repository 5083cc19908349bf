/*
 * Holds minimum and maximum bounds for airflow, static pressure, water flow and temperature
 * inputs, all as plain doubles. Nothing here keeps a MIN at or below its MAX, and every bound is 0
 * until assigned.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class InputRules
    {
        // Units: CFM
        public double SA_CFM_MIN { get; set; }
        public double SA_CFM_MAX { get; set; }
        public double MA_CFM_MIN { get; set; }
        public double MA_CFM_MAX { get; set; }
        public double OA_CFM_MIN { get; set; }
        public double OA_CFM_MAX { get; set; }
        public double RA_CFM_MIN { get; set; }
        public double RA_CFM_MAX { get; set; }

        // Units: IN_WC
        public double SP_SupplyExternal_MIN { get; set; }
        public double SP_SupplyExternal_MAX { get; set; }
        public double SP_ReturnExternal_MIN { get; set; }
        public double SP_ReturnExternal_MAX { get; set; }
        public double SP_DirtyFilter_MIN { get; set; }
        public double SP_DirtyFilter_MAX { get; set; }

        // Units: Gl/Min
        public double CW_GPM_MIN { get; set; }
        public double CW_GPM_MAX { get; set; }
        
        public double SuctionTemp_MIN { get; set; }
        public double SuctionTemp_MAX { get; set; }
        public double Cond_GPM_MIN { get; set; }
        public double Cond_GPM_MAX { get; set; }

        //Chiller only
        public double Chiller_FlowRate_MIN { get; set; }
        public double Chiller_FlowRate_MAX { get; set; }
        public double Chiller_DesignOA_Min { get; set; }
        public double Chiller_DesignOA_Max { get; set; }
        /// <summary>
        /// Only an upper bound exists for this chiller value; there is no matching minimum
        /// property.
        /// </summary>
        public double Chiller_EWT_Max { get; set; }
        public double Chiller_FlowRate_Min_PartLoad { get; set; }  // Min GPM for Part Load
                                                                
        /// <summary>
        /// RA dry bulb limits are split by mode, with cooling and heating each given its own pair.
        /// </summary>
        public double RA_CoolingDryBulb_MIN { get; set; }
        public double RA_CoolingDryBulb_MAX { get; set; }
        public double RA_HeatingDryBulb_MIN { get; set; }
        public double RA_HeatingDryBulb_MAX { get; set; }


        /// <summary>
        /// Cond limits are likewise split into separate cooling and heating pairs.
        /// </summary>
        public double Cond_CoolingEWT_MIN { get; set; }
        public double Cond_CoolingEWT_MAX { get; set; }
        public double Cond_HeatingEWT_MIN { get; set; }
        public double Cond_HeatingEWT_MAX { get; set; }
        /// <summary>
        /// Only a lower bound, with no matching maximum property.
        /// </summary>
        public double WSE_EWT_Min { get; set; }
    }
}
