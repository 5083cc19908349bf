/*
 * Holds a motor choice for a fan and implements IMotor: identity, speeds, casing and efficiency
 * flags, electrical and price figures, feature codes and fan output data. The full constructor
 * sets most of these, and Create wraps it with a new Guid, null feature codes and RpmNominal equal
 * to the given rpm. Properties the constructor never touches, such as RevolutionsPerMinute,
 * Weight, FrameSize, Frequency and IsShaftGrounding, stay at their defaults until set.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class Motor : IMotor
    {
        public Guid MotorGuid { get; set; }
        /// <summary>
        /// Optimal RPM for fan/motor combination
        /// </summary>
        public double Rpm { get; set; }
        public bool IsOdpCasing { get; set; } // Override
        public bool IsStandardEfficiency { get; set; } // Override
        public string EfficiencyType { get; set; } // Override
        /// <summary>
        /// The default survives only the parameterless constructor; the full constructor overwrites
        /// it with efficiencyType, making MtrEff equal EfficiencyType.
        /// </summary>
        public string MtrEff { get; set; } = "Premium";
        public bool HasBypass { get; set; } // Override

        // Motor Data
        public double Hp { get; set; }
        public double AverageHp { get; set; }
        public double Efficiency { get; set; }
        public double RevolutionsPerMinute { get; set; }
        public double Weight { get; set; }
        public string FrameSize { get; set; }
        public double AvailablePower { get; set; }
        public double Frequency { get; set; }
        public string Frm { get; set; }
        public int Wr { get; set; }
        public double Fla { get; set; }
        public decimal Price { get; set; }
        public FanOutputData Data { get; set; }
        public string MotorSizeFeatureCode { get; set; }
        public string MotorSizeFeatureValue { get; set; }
        public string MotorTypeFeatureCode { get; set; }
        public string MotorTypeFeatureValue { get; set; }
        public double RpmNominal { get; set; }

        /// <summary>
        /// Computed on each read: IsOdpCasing true gives "ODP", and false, including the default,
        /// gives "TEFC".
        /// </summary>
        public string MtrCasing => IsOdpCasing ? "ODP" : "TEFC";

        public bool IsShaftGrounding { get; set; }
        /// <summary>
        /// Leaves Data null and MtrEff at "Premium", unlike the full constructor.
        /// </summary>
        public Motor() { }
        public Motor(
            Guid motorGuid,
            double rpm,
            bool odpCasing,
            bool standardEfficincy,
            string efficiencyType,
            bool hasBypass,
            double hp,
            double avHp,
            double efficiency,
            string frm,
            int wr,
            double fla,
            decimal price,
            string motorSizeFeatureCode,
            string motorSizeFeatureValue,
            string motorTypeFeatureCode,
            string motorTypeFeatureValue,
            double rpmNominal)
        {
            MotorGuid = motorGuid;
            Rpm = rpm;
            IsOdpCasing = odpCasing;
            IsStandardEfficiency = standardEfficincy;
            EfficiencyType = efficiencyType;
            MtrEff = efficiencyType;
            HasBypass = hasBypass;
            Hp = hp;
            AverageHp = avHp;
            Efficiency = efficiency;
            // Fills Frm, not FrameSize; the two are separate properties.
            Frm = frm;
            Wr = wr;
            Fla = fla;
            Price = price;
            // Each motor built this way gets its own empty output data object rather than null.
            Data = new FanOutputData();
            MotorSizeFeatureCode = motorSizeFeatureCode;
            MotorSizeFeatureValue = motorSizeFeatureValue;
            MotorTypeFeatureCode = motorTypeFeatureCode;
            MotorTypeFeatureValue = motorTypeFeatureValue;
            RpmNominal = rpmNominal;
        }

        /// <summary>
        /// A motor selected for a fan at its nominal speed, with a new identity and no feature codes.
        /// </summary>
        public static Motor Create(double rpm, bool odpCasing, bool standardEfficincy, string efficiencyType, bool hasBypass,
            double hp, double avHp, double efficiency, string frm, int wr, double fla, decimal price)
        {
            // The rpm argument feeds both Rpm and RpmNominal, so Create(1750, ...) yields Rpm 1750
            // and RpmNominal 1750.
            return new Motor(Guid.NewGuid(), rpm, odpCasing, standardEfficincy, efficiencyType, hasBypass, hp, avHp, efficiency,
                frm, wr, fla, price, null, null, null, null, rpm);
        }
    }
}
