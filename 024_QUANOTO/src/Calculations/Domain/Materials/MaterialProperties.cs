namespace QUANOTO.Calculations.Domain.Materials
{
    /// <summary>
    /// Material Properties: English Units - T=[degF], k=[Btu/(ft-hr-degF)], rho=[lbm/ft3], ref=ASHRAErefrigFund2007
    /// </summary>
    public class MaterialProperties
    {
        /// <summary>
        /// Density=[lbm/ft3] of Aluminum.  
        /// </summary>
        public const double Density_Al = 169.000000;
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] Alloy 1100-O.  
        /// </summary>
        public const double k_Al_Alloy1100_TemperO = 128.3;
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] Alloy 3003-O.  
        /// </summary>
        public const double k_Al_Alloy3003_TemperO = 111.7;
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] Alloy 3003-H18.  
        /// </summary>
        public const double k_Al_Alloy3003_TemperH18 = 89.2;
        /// <summary>
        /// Density=[lbm/ft3] of Copper.  
        /// </summary>
        public const double Density_Cu = 559.000000;
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] of Copper UNS C11000 (unalloyed Cu - 99.9% Copper) solid.  
        /// </summary>
        public const double k_Cu_C11000 = 226.00;  //Ref:  SAE1310Sol2007, Table 3.
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] of phosphorous-deoxidized Copper UNS C12200 (unalloyed Cu - 99.9% Copper) solid.  
        /// Max Values:  0.015% Phosphorous, 0.0004% Sulfur, 0.024% Total of Phosphorous, Arsenic, Antimony and Sulfur.
        /// </summary>
        public const double k_Cu_C12200 = 196.00;  //Ref:  SAE1310Sol2007, Table A-5.
        /// <summary>
        /// Thermal Conductivity = [Btu/(hr-ft-degF)] of Red Brass UNS C23000 (85% Cu - 15% Zn) solid.  
        /// </summary>
        public const double k_RedBrass_C23000 = 92.00;  //Ref:  SAE1310Sol2007, Table A-7.
        /// <summary>
        /// Pressure of Dry Air at Sea Level (Standard Day) [psia]
        /// </summary>
        public const double AtmPres_Air_SeaLevel = 14.695948775513;

        

    }
}
