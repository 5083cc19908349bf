/*
 * Describes one M2 unit as a flat set of settable properties: selection values, dimensions, duct
 * sizes, electrical ratings, pricing and display state, plus its modules and conditions. It
 * extends UnitBase and implements IUnit. It supplies a constant default feature string through the
 * GetDefaultFeatureString override. The constructor is internal, so only code in this assembly can
 * create instances.
 */
using QUANOTO.Unit.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models
{
    public class M2Unit : UnitBase, IUnit
    {
        public string Generation { get; set; }
        public string ProductDesc { get; set; }
        public string UnitType { get; set; }
        public string UnitModel { get; set; }
        public string AirFlow { get; set; }
        public string Voltage { get; set; }
        public string Assembly { get; set; }
        public string Wiring { get; set; }
        public string Paint { get; set; }
        public string Rail { get; set; }
        public string UnitSpa { get; set; }
        /// <summary>
        /// Clearance is decimal, while the unit dimensions below are strings and the weights are
        /// doubles, so arithmetic mixing them needs explicit parsing or casts.
        /// </summary>
        public decimal Clearance { get; set; }
        /// <summary>
        /// If never set, ShipDate holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ShipDate { get; set; }
        public string UnitTag { get; set; }
        public int Qty { get; set; }
        /// <summary>
        /// Stays null until assigned, since the constructor sets nothing. Each module carries its
        /// own ModuleConditions, of the same M2UnitConditionsModel type as M2UnitConditions below.
        /// </summary>
        public IEnumerable<M2ComponentModel> Modules { get; set; }
        public string WheelModel { get; set; }
        public string StdWheel { get; set; }
        public string OptWheel { get; set; }
        public double UnitWgt { get; set; }
        public double MinCFM { get; set; }
        public double MaxCFM { get; set; }
        public double MaxKW { get; set; }
        public string C7FH { get; set; }
        public string C7FL { get; set; }
        public string C7FHBP { get; set; }
        public string C3FH { get; set; }
        public string C3FL { get; set; }
        public string C3FHBP { get; set; }
        public string CPFH { get; set; }
        public string CPFL { get; set; }
        public string CPFHBP { get; set; }
        public string C5FH { get; set; }
        public string C5FL { get; set; }
        public string C5FHBP { get; set; }
        public string FTductH { get; set; }
        public string FTductW { get; set; }
        public string FTductoff { get; set; }
        public string MBductH { get; set; }
        public string MBductW { get; set; }
        public string MBductoff { get; set; }
        public string TMBductL { get; set; }
        public string TMBductW { get; set; }
        public string TMBductoff { get; set; }
        public string OAductH { get; set; }
        public string OAductW { get; set; }
        public string OAductoff { get; set; }
        public string TOAductL { get; set; }
        public string TOAductW { get; set; }
        public string TOAductoff { get; set; }
        public string MaxTSP { get; set; }
        public string UnitLth { get; set; }
        public string Unithgt { get; set; }
        public string UnitDpth { get; set; }
        public string Unitsx { get; set; }
        public string Unitex { get; set; }
        /// <summary>
        /// HasWheel and Has3Tier are bool, but HasMixIn is a string and HasEheat further down is an
        /// int, so tests on them cannot share one pattern.
        /// </summary>
        public bool HasWheel { get; set; }
        public bool Has3Tier { get; set; }
        public string HasMixIn { get; set; }
        public double WheelLeft { get; set; }
        public double WheelHgt { get; set; }
        public int SelImgIndex { get; set; }
        public int SelField { get; set; }
        public int PrevSelIndex { get; set; }

        public bool IsADDModel { get; set; }
        public bool IsReplaceModel { get; set; }
        public double SZRatio { get; set; }
        public double Ebase { get; set; }
        public double ENormHgt { get; set; }
        public bool IsFirstImage { get; set; }
        public string ReplaceNum { get; set; }
        public double BaseTotal { get; set; }
        public int CoilSeq { get; set; }

        public int HasEheat { get; set; }
        /// <summary>
        /// List prices are decimal while Mult and Markup are double, and C# has no implicit
        /// conversion between the two, so any price calculation must cast one side.
        /// </summary>
        public decimal ListPriceM { get; set; }
        public decimal ListPriceE { get; set; }
        public double Mult { get; set; }
        public double Markup { get; set; }
        public bool IsUnitSaved { get; set; }
        public string MainConfig { get; set; }
        public bool ShiftR { get; set; }
        public bool ShiftL { get; set; }
        public string TemplateName { get; set; }
        public double Comp1FLA { get; set; }
        public double Comp2FLA { get; set; }
        public double HPComp1FLA { get; set; }
        public double HPComp2FLA { get; set; }
        public double HPComp1Qty { get; set; }
        public double HPComp2Qty { get; set; }
        public double EER { get; set; }
        public double COP { get; set; }
        public double UnitFLA { get; set; }
        public double MCA { get; set; }
        public double MOP { get; set; }
        public double DefaultCoolGPM { get; set; }
        public double DefaultHeatGPM { get; set; }
        public double DefaultWSHPGPM { get; set; }
        public string RLOutputData { get; set; }
        public M2UnitConditionsModel M2UnitConditions { get; set; }

        /// <summary>
        /// Leaves every property at its type default (null, 0 or false) until a caller sets it.
        /// </summary>
        internal M2Unit() { }

        /// <summary>
        /// Returns the same constant on every call, independent of any property of this unit.
        /// </summary>
        public override string GetDefaultFeatureString()
        {
            return "M2-H-008-R-2-A-B-0-C-0-0-0-0";
        }
    }
}
