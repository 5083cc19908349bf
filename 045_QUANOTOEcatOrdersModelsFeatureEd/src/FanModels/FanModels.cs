/*
 * Maps domain fan and motor objects into flat view models for a feature editor page.
 * FanModel.Create(Fan) builds one FanInformationModel and two SoundInformationModel instances from
 * the same Fan: inlet with selector 0 and outlet with selector 1. It copies the remaining fan
 * fields directly and marks the result valid. FanModel.Create(FanDTO) instead converts the DTO
 * through Fan.Create and fills only a few fields. MotorModel.Create rounds motor figures for
 * display. Classes with protected constructors can only be built from outside through their static
 * Create methods.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor.FanModels
{
    #region Class FanModel
    public class FanInformationModel
    {
        #region Associations

        #endregion Associations

        #region Class Attributes
        public string Model { get; set; }
        public int Qty { get; set; }
        public double Width { get; set; }
        public int WidthPercent { get; set; }
        public int Rpm { get; set; }
        public double Bhp { get; set; }
        public double EfficiencyPercent { get; set; }
        public decimal Price { get; set; }
        public Guid FanAssemblyID { get; set; }
        /// <summary>
        /// Create never assigns this, so it stays null unless a caller sets it.
        /// </summary>
        public string FanFeatureValue1 { get; set; }
        #endregion Class Attributes




        #region Constructors

        /// <summary>
        /// Protected, so code outside the class and its subclasses must go through Create.
        /// </summary>
        protected FanInformationModel()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Width, Bhp and efficiency are rounded to two decimals, so a width of 12.3456 becomes
        /// 12.35. FanAssemblyID comes from fan.Id here, while FanModel.Create(Fan) reads
        /// fan.FanAssemblyId for its own FanAssemblyID.
        /// </summary>
        public static FanInformationModel Create(Fan fan) {
            var model = new FanInformationModel
            {
                FanAssemblyID=fan.Id,
                Model = fan.Model,
                Qty=fan.Qty,
                Width=Math.Round(fan.Width, 2),
                WidthPercent=fan.WidthPercent,
                Rpm=fan.Rpm,
                Bhp = Math.Round(fan.Bhp, 2),
                EfficiencyPercent=Math.Round(fan.Efficiency, 2),
                Price=fan.Price
            };
            return model;
        }
    }

    public class FanModel
    {
        #region Associations

        public FanInformationModel FanInformation { get; set; }

        public SoundInformationModel SoundInformation { get; set; }
        #endregion Associations

        #region Class Attributes

        /// <summary>
        /// Filled from fan.FanAssemblyId by Create(Fan); Create(FanDTO) leaves it as Guid.Empty.
        /// </summary>
        public Guid FanAssemblyID { get; set; }
        #region Fan Attributes
        public string Type { get; set; }
        public int VfdQty { get; set; }
        public double PlenumLoss { get; set; }       
        public double StaticPressure { get; set; }
        public double SupplySP { get; set; }
        public double InletScreenLoss { get; set; }
        public double minVAVsp { get; set; }        
        public bool IsConstant { get; set; }
        public Fan Fan { get; set; }
        #endregion Fan Attributes

        #region Motor Attributes        
        public QUANOTO.Domain.Objects.Motor Motor { get; set; }
        public Ecat.Domain.Objects.Motor EcatMotor { get; set; }
        #endregion Motor Attributes        

        #region Page Only Attributes
        public List<Fan> Fans { get; set; }

        public FanSpeed SpeedType { get; set; }
        public bool IsValid { get; set; }

        public bool IsSelectedFan { get; set; }
        /// <summary>
        /// Neither Create method sets this flag, so it is false until a caller sets it.
        /// </summary>
        public bool IsSelectedFanPartialLoad { get; set; }
        /// <summary>
        /// Pressure Drops
        /// </summary>
        public double CoolingCoil { get; set; }
        /// <summary>
        /// Like the other pressure-drop values here, neither Create method fills this, so it stays
        /// 0 unless set elsewhere.
        /// </summary>
        public double DirtAllowance { get; set; }
        public double TotalWaterGauge { get; set; }
        public double HeatingTotal { get; set; }
        public double FilterClean { get; set; }
        
        #endregion Class Attributes

        #region Maybe Attributes
        public List<Motor> Motors { get; set; }
        /// <summary>
        /// Uses the same SoundInformationModel type as SoundInformation and is built with selector
        /// 1, so it holds outlet rather than inlet values.
        /// </summary>
        public SoundInformationModel SoundOutletInformation { get; set;  }
        public List<FanDataPoint> StallLine { get; set; }

        public double MinCFMPoint_CFM { get; set; }
        public double MinCFMPoint_SP { get; set; }
        #endregion
        #endregion


        #region Constructors
        public FanModel()
        {
        }
        #endregion Constructors

        /// <summary>
        /// Sets only Fan, SpeedType, IsSelectedFan and IsValid. FanInformation, both sound models,
        /// Motors and StallLine stay null, so readers of a model built this way must handle null.
        /// IsSelectedFan is true only when SpeedType equals FanSpeed.Selected.
        /// </summary>
        public static FanModel Create(FanDTO fan)
        {
            return new FanModel {
                Fan = Fan.Create(fan),
                SpeedType = fan.SpeedType,
                IsSelectedFan = (fan.SpeedType == FanSpeed.Selected),
                IsValid = fan.IsValid
            };
        }

        /// <summary>
        /// IsValid is forced to true, and SpeedType, StaticPressure and SupplySP keep their
        /// defaults. Motors and StallLine take the fan's list references rather than copies, so
        /// changing a list through this model changes it on the fan as well.
        /// </summary>
        public static FanModel Create( Fan fan) {
            var ff = new FanModel {
                FanAssemblyID = fan.FanAssemblyId,
                FanInformation = FanInformationModel.Create(fan),
                SoundInformation = SoundInformationModel.Create(fan, 0), //sound inlet
                SoundOutletInformation = SoundInformationModel.Create(fan, 1), //sound outlet
                Type=fan.Type.ToString(),
                VfdQty = fan.VfdQty,
                PlenumLoss = fan.PlenumLoss,
                InletScreenLoss = fan.InletScreenLoss,
                Fan = fan,
                minVAVsp = fan.MinVavSp,
                IsValid = true,
                Motors = fan.Motors,
                StallLine = fan.StallLine,
                MinCFMPoint_CFM = fan.MinCFMPoint_CFM,
                MinCFMPoint_SP = fan.MinCFMPoint_SP
            };

            return ff;
        }


    }

    /// <summary>
    /// Motor values shaped for display; only part of them are filled by Create.
    /// </summary>
    public class MotorModel : IMotor
    {
        #region Associations

        #endregion Associations

        #region Class Attributes
        public int Rpm { get; set; }
        public bool IsOdpCasing { get; set; }
        public bool IsStandardEfficiency { get; set; }
        public bool HasBypass { get; set; }
        public double Hp { get; set; }
        public double AverageHp { get; set; }
        public double AvailablePower { get; set; }
        public double Frequency { get; set; }
        public double Efficiency { get; set; }
        public double RevolutionsPerMinute { get; set; }
        public double Weight { get; set; }
        public string FrameSize { get; set; }
        public string Frm { get; set; }
        public int Wr { get; set; }
        public double Fla { get; set; }
        public decimal Price { get; set; }
        #endregion Class Attributes



        #region Constructors

        public MotorModel()
        {
        }

        #endregion Constructors

        /// <summary>
        /// The cast truncates Rpm toward zero, so 1750.9 becomes 1750. Hp, AverageHp and Fla are
        /// rounded to one decimal, and Efficiency to three, so 0.91749 becomes 0.917. Frequency,
        /// AvailablePower, RevolutionsPerMinute, Weight and FrameSize are not assigned and keep
        /// their defaults.
        /// </summary>
        public static MotorModel Create(Ecat.Domain.Objects.Motor motor)
        {
            var model = new MotorModel
            {
                Rpm=(int)motor.Rpm,
                IsOdpCasing=motor.IsOdpCasing,
                IsStandardEfficiency=motor.IsStandardEfficiency,
                HasBypass=motor.HasBypass,
                Hp=Math.Round(motor.Hp, 1),
                AverageHp=Math.Round(motor.AverageHp, 1),
                Efficiency=Math.Round(motor.Efficiency, 3),
                Frm=motor.Frm,
                Wr=motor.Wr,
                Fla=Math.Round(motor.Fla, 1),
                Price=motor.Price
            };
          return model;
        }
    }
    #endregion Class FanModel

    #region Class SoundInformationModel
    /// <summary>
    /// Holds nine sound values: the first eight are stored in One through Eight, and the ninth in
    /// A.
    /// </summary>
    public class SoundInformationModel
    {
        #region Associations

        #endregion Associations

        #region Class Attributes
        /// <summary>
        /// Receives index 0 of the source array; each following property takes the next index, up
        /// to A at index 8.
        /// </summary>
        public int One { get; set; }
        public int Two { get; set; }
        public int Three { get; set; }
        public int Four { get; set; }
        public int Five { get; set; }
        public int Six { get; set; }
        public int Seven { get; set; }
        public int Eight { get; set; }
        public int A { get; set; }
        public Guid FanId { get; set; }
        #endregion Class Attributes



        #region Constructors

        protected SoundInformationModel()
        {
        }

        #endregion Constructors

        /// <summary>
        /// A whichSound of 0 reads fan.SoundInformation; any other value, not only 1, reads
        /// fan.SoundOutletInformation. A non-null source must hold at least nine entries, because
        /// indexes 0 through 8 are read.
        /// </summary>
        public static SoundInformationModel Create(Fan fan, int whichSound)
        {
            // Returned unchanged when the chosen source is null, so the caller gets all zeros and
            // a Guid.Empty FanId rather than null.
            var model = new SoundInformationModel(); // need this initialized if there is something wrong
            if (whichSound == 0) //inlet sound
            {
                if (fan.SoundInformation != null)
                {
                    // Replaces the empty instance only when inlet data exists, and tags it with
                    // the fan's assembly id.
                    model = new SoundInformationModel
                    {
                        FanId = fan.FanAssemblyId,
                        One = fan.SoundInformation[0],
                        Two = fan.SoundInformation[1],
                        Three = fan.SoundInformation[2],
                        Four = fan.SoundInformation[3],
                        Five = fan.SoundInformation[4],
                        Six = fan.SoundInformation[5],
                        Seven = fan.SoundInformation[6],
                        Eight = fan.SoundInformation[7],
                        A = fan.SoundInformation[8]
                    };
                }
            }
            else // Outlet sound
            {
                if (fan.SoundOutletInformation != null)
                {
                    // Same mapping as the inlet branch, but from the outlet array.
                    model = new SoundInformationModel
                    {
                        FanId = fan.FanAssemblyId,
                        One = fan.SoundOutletInformation[0],
                        Two = fan.SoundOutletInformation[1],
                        Three = fan.SoundOutletInformation[2],
                        Four = fan.SoundOutletInformation[3],
                        Five = fan.SoundOutletInformation[4],
                        Six = fan.SoundOutletInformation[5],
                        Seven = fan.SoundOutletInformation[6],
                        Eight = fan.SoundOutletInformation[7],
                        A = fan.SoundOutletInformation[8]
                    };
                }

            }

          return model;
        }
    }
    #endregion Class SoundInformationModel

    class SoundOutletInformationModel 
    {
        #region Associations

        #endregion Associations

        #region Class Attributes
        public int One { get; set; }
        public int Two { get; set; }
        public int Three { get; set; }
        public int Four { get; set; }
        public int Five { get; set; }
        public int Six { get; set; }
        public int Seven { get; set; }
        public int Eight { get; set; }
        public int A { get; set; }
        #endregion Class Attributes



        #region Constructors

        protected SoundOutletInformationModel()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Reads fan.SoundOutletInformation without a null check, so that collection must be
        /// non-null and hold at least nine entries. Unlike SoundInformationModel, this model
        /// carries no FanId.
        /// </summary>
        public static SoundOutletInformationModel Create(Fan fan)
        {         

            var model = new SoundOutletInformationModel
            {
                One = fan.SoundOutletInformation[0],
                Two = fan.SoundOutletInformation[1],
                Three = fan.SoundOutletInformation[2],
                Four = fan.SoundOutletInformation[3],
                Five = fan.SoundOutletInformation[4],
                Six = fan.SoundOutletInformation[5],
                Seven = fan.SoundOutletInformation[6],
                Eight = fan.SoundOutletInformation[7],
                A = fan.SoundOutletInformation[8]
            };
            return model;
        }
    }
}
