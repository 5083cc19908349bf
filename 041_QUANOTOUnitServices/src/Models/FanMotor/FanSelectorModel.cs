/*
 * Gathers the inputs and result of one fan selection: entering airflow and static pressure,
 * altitude, the chosen fan and motor wrapped as models, and whether the drive is belt driven.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using System.Linq;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
    public class FanSelectorModel
    {
        public double EnteringCfm { get; set; }
        public double EnteringSp { get; set; }
        public int Altitude { get; set; }
        public FanModel SelectedFan { get; set; }
        public MotorModel SelectedMotor { get; set; }
        public bool IsBeltDriven { get; set; }
        public FanSelectorModel()
        {
            SelectedFan = new FanModel();
            SelectedMotor = new MotorModel();
        }

        /// <summary>
        /// Without a fan, both models are built empty. The motor comes from the fan's output only
        /// when a fan is given.
        /// </summary>
        public FanSelectorModel(int altitude, double enteringCfm, double enteringSp, Fan fan = null)
        {
            EnteringCfm = enteringCfm;
            EnteringSp = enteringSp;
            Altitude = altitude;
            SelectedFan = fan != null ? new FanModel(fan) : new FanModel();
            SelectedMotor = fan != null ? new MotorModel(fan.GetMotorFromOutput()) : new MotorModel();
        }

        public FanSelectorModel(UnitBase unit, EngineResult engineResult, Fan selectedFan, Motor selectedMotor)
        {
            // The unit's OperatingConditions must have been set first, because OCCooling is
            // assigned only in that setter.
            EnteringCfm = unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
            EnteringSp = unit.OCCooling.ESPSupply;
            Altitude = unit.Altitude;
            SelectedFan = new FanModel(selectedFan);
            SelectedMotor = new MotorModel(selectedMotor);
            // Only the first supply-air fan's drive is checked. First throws
            // InvalidOperationException when FansSupplyAir is empty.
            IsBeltDriven = engineResult.FansSupplyAir.First().FanDrive == QUANOTO.Platform.Domain.Enum.FanDriveType.Belt;
        }
    }
}
