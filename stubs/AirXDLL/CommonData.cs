// Replacement for TelbeNex.CommonCode's input and output records (outside code that can't be
// had): the fields the plate and wheel callers set and read.
namespace TelbeNex.CommonCode
{
    public enum UnitsOfMeasure { English, Metric }

    public class ModelParams
    {
        public double EATR;
        public string Model;
        public double OACF;
        public bool Sensible;
        public double TargetEATR;
        //@ModelParams
    }

    public class Location
    {
        public double Elevation;
        //@Location
    }

    public class UnitPressures
    {
        public string ESPresT;
        public double ESPress;
        public string SSPresT;
        public double SSPress;
        //@UnitPressures
    }

    public class AirFlows
    {
        public double FreshFlow;
        public bool IsNetFlowInput;
        public double OutFlow;
        //@AirFlows
    }

    public class AirInlets
    {
        public double InDBSum;
        public double InDBWin;
        public double InWBSum;
        public double InWBWin;
        public double OutDBSum;
        public double OutDBWin;
        public double OutWBSum;
        public double OutWBWin;
        //@AirInlets
    }

    public class EffectivenessValues
    {
        public double LatentEffectiveness;
        public double SensibleEffectiveness;
        public double SupLatentEffectiveness;
        public double SupSensibleEffectiveness;
        public double WinterLatentEffectiveness;
        public double WinterSensibleEffectiveness;
        public double WinterSupLatentEffectiveness;
        public double WinterSupSensibleEffectiveness;
        //@EffectivenessValues
    }

    public class EnthalpyValues
    {
        public double EnthSumI;
        public double EnthSumO;
        public double EnthWinI;
        public double EnthWinO;
        //@EnthalpyValues
    }

    public class FunctionDLLInputs
    {
        public FunctionDLLInputs(UnitsOfMeasure units) { Units = units; }
        public UnitsOfMeasure Units;
        public CalculatedOutputs CalcOutputs = new CalculatedOutputs();
        public ModelParams ModelParam = new ModelParams();
        public Location Location = new Location();
        public UnitPressures UnitPressures = new UnitPressures();
        public AirFlows AirFlows = new AirFlows();
        public AirInlets AirInlet = new AirInlets();
        public int AirFlowUnits;
        public string ConfigFileLocation;
        public bool Diffcheck;
        public double FanEff;
        public int FrostControl;
        public int HumRatioUnits;
        public double PercentRatedRPM;
        //@FunctionDLLInputs
    }

    public class CalculatedOutputs
    {
        public double EATR;
        public double ExhaustFlow;
        public double ExhaustFlow_SCFM;
        public double NetExhaustFlow_SCFM;
        public double NetOutdoorFlow_SCFM;
        public double OutdoorFlow;
        public double OutdoorFlow_SCFM;
        public double ReturnFlow;
        public double ReturnFlow_SCFM;
        public double SupplyFlow;
        public double SupplyFlow_SCFM;
        public double AllowedDP;
        public double CLGSav;
        public double Capacity;
        public bool Condensation;
        public double DBSupS_SA2;
        public double Dbexhs_EA4;
        public double Dbexhw_EA4;
        public double Dbsupw_SA2;
        public string DesignConsiderationText;
        public double EnthSumI;
        public double EnthSumO;
        public double EnthSupS_SA2;
        public double EnthWinI;
        public double EnthWinO;
        public double EnthalpyRecoveryRatioSum;
        public double EnthalpyRecoveryRatioWin;
        public double Enthexhs_EA4;
        public double Enthexhw_EA4;
        public double Enthsupw_SA2;
        public double ExhDBSum;
        public double ExhDBWin;
        public double ExhPressDrop;
        public double ExhWBSum;
        public double ExhWBWin;
        public double ExhaustPressure;
        public double ExhaustSCFM;
        public double FanPower;
        public double FreshSCFM;
        public double HRSupS_SA2;
        public double HRsupw_SA2;
        public double HTGSav;
        public double Hrexhs_EA4;
        public double Hrexhw_EA4;
        public double LatentEffectiveness;
        public double NetEffSummer;
        public double NetEffWinter;
        public double NetLatEffSummer;
        public double NetLatEffWinter;
        public double NetSensEffSummer;
        public double NetSensEffWinter;
        public double OACF;
        public double OALatentSum;
        public double OALatentWin;
        public double OANetSum;
        public double OANetWin;
        public double OARecoveredLatentSum;
        public double OARecoveredLatentWin;
        public double OARecoveredSensibleSum;
        public double OARecoveredSensibleWin;
        public double OARecoveredSum;
        public double OARecoveredWin;
        public double OASensSum;
        public double OASensibleWin;
        public double OATotalSum;
        public double OATotalWin;
        public double OutdoorPressure;
        public double PreHeatTemp;
        public double PreHeater;
        public double PurgeAngle;
        public double RHSupS_SA2;
        public double RHsupw_SA2;
        public double ReturnPressure;
        public double Rhexhs_EA4;
        public double Rhexhw_EA4;
        public double SensibleEffectiveness;
        public double SensibleRecoveryRatioSum;
        public double SensibleRecoveryRatioWin;
        public bool ShowAHRILogoSummer;
        public bool ShowAHRILogoWinter;
        public string SumAHRICert;
        public double SupDBSum;
        public double SupDBWin;
        public double SupLatentEffectiveness;
        public double SupPressDrop;
        public double SupSensibleEffectiveness;
        public double SupWBSum;
        public double SupWBWin;
        public double SupplyPressure;
        public double TFrost;
        public double TotalEffSummer;
        public double TotalEffWinter;
        public double WBSupS_SA2;
        public double WBsupw_SA2;
        public double Wbexhs_EA4;
        public double Wbexhw_EA4;
        public string WinAHRICert;
        public double WinterLatentEffectiveness;
        public double WinterSensibleEffectiveness;
        public double WinterSupLatentEffectiveness;
        public double WinterSupSensibleEffectiveness;
        //@CalculatedOutputs
    }

    public class Inputs
    {
        public EffectivenessValues EffValues = new EffectivenessValues();
        public EnthalpyValues NeededValues = new EnthalpyValues();
        public double Capacity;
        public double EATR;
        public double Elevation;
        public double ExhaustSCFM;
        public double ExhaustSCFMWinter;
        public double FreshSCFM;
        public double FreshSCFMWinter;
        public double InDBSum;
        public double InDBWin;
        public double InWBSum;
        public double InWBWin;
        public int OptFrost;
        public double OutDBSum;
        public double OutDBWin;
        public double OutWBSum;
        public double OutWBWin;
        public int AirFlowUnits;
        public bool BedeSpecial;
        public string ConfigFileLocation;
        public double ControlTemp;
        public string ESPresT;
        public double ESPress;
        public double FanEff;
        public double FanPower;
        public double FreshFlow;
        public int HumRatioUnits;
        public bool Metric;
        public string Model;
        public int ModelID;
        public double OACF;
        public double OutFlow;
        public double OutdoorFlow;
        public double PercentRatedRPM;
        public double PurgeAngle;
        public double RTUcapacity;
        public double RTUeer;
        public string SSPresT;
        public double SSPress;
        public bool Sensible;
        public bool SyvolioSpecial;
        //@Inputs
    }

    public class Outputs
    {
        public EffectivenessValues EffValues = new EffectivenessValues();
        public EnthalpyValues NeededValues = new EnthalpyValues();
        public double CLGSav;
        public bool Condensation;
        public double DBSupS_SA2;
        public double Dbexhs_EA4;
        public double Dbexhw_EA4;
        public double Dbsupw_SA2;
        public double ELSM;
        public double ELSN;
        public double ELWM;
        public double ELWN;
        public double ESSM;
        public double ESSN;
        public double ESWM;
        public double ESWN;
        public double ETSM;
        public double ETSN;
        public double ETWM;
        public double ETwN;
        public double EnthSupS_SA2;
        public double EnthalpyRecoveryRatioSum;
        public double EnthalpyRecoveryRatioWin;
        public double Enthexhs_EA4;
        public double Enthexhw_EA4;
        public double Enthsupw_SA2;
        public double ExhDBSum;
        public double ExhDBWin;
        public double ExhWBSum;
        public double ExhWBWin;
        public double HRSupS_SA2;
        public double HRsupw_SA2;
        public double HTGSav;
        public double Hrexhs_EA4;
        public double Hrexhw_EA4;
        public double OALatentSum;
        public double OALatentWin;
        public double OANetSum;
        public double OANetWin;
        public double OARecoveredLatentSum;
        public double OARecoveredLatentWin;
        public double OARecoveredSensibleSum;
        public double OARecoveredSensibleWin;
        public double OARecoveredSum;
        public double OARecoveredWin;
        public double OASensSum;
        public double OASensibleWin;
        public double OATotalSum;
        public double OATotalWin;
        public double RHSupS_SA2;
        public double RHsupw_SA2;
        public double Rhexhs_EA4;
        public double Rhexhw_EA4;
        public double SensibleRecoveryRatioSum;
        public double SensibleRecoveryRatioWin;
        public double SupDBSum;
        public double SupDBWin;
        public double SupWBSum;
        public double SupWBWin;
        public double WBSupS_SA2;
        public double WBsupw_SA2;
        public double Wbexhs_EA4;
        public double Wbexhw_EA4;
        public double AllowedDP;
        public double Capacity;
        public double CombinedEER;
        public double EATR;
        public double ErvEER;
        public double ExhPressDrop;
        public double ExhaustFlow;
        public double ExhaustPressure;
        public double ExhaustSCFM;
        public double FanPower;
        public double FreshSCFM;
        public double OACF;
        public double OutdoorFlow;
        public double OutdoorPressure;
        public double PercentOALoad;
        public double PreHeatTemp;
        public double PreHeater;
        public double PurgeAngle;
        public double ReturnFlow;
        public double ReturnPressure;
        public double SupPressDrop;
        public double SupplyFlow;
        public double SupplyPressure;
        public double TFrost;
        //@Outputs
    }
}
