using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor.FanModels
{
    /// <summary>
    /// The fans of a unit after an engine run, as the FE tab shows them: the selected supply,
    /// return and exhaust fans with their motors and drives, and the candidates of each. Return
    /// and exhaust stay null when the unit has no such fan.
    /// </summary>
    public class FansModel
    {
        public EngineResult EngineResult { get; }
        public Unit Unit { get; }
        public string Voltage { get; set; }

        public FanModel SelectedFan { get; }
        public FanModel SelectedReturnFan { get; }
        public FanModel SelectedExhaustFan { get; }
        public bool IsSupplyBeltDriven { get; }
        public bool IsReturnBeltDriven { get; }
        public bool IsExhaustBeltDriven { get; }
        public List<FanModel> SupplyFanModelList { get; }
        public List<FanModel> ReturnFanModelList { get; }
        public List<FanModel> ExhaustFanModelList { get; }

        public FansModel(EngineResult engineResult, Unit unit,
            Fan supplyFan, Motor supplyMotor, bool isSupplyBeltDriven, List<Fan> supplyFanList,
            Fan returnFan, Motor returnMotor, bool isReturnBeltDriven, List<Fan> returnFanList,
            Fan exhaustFan, Motor exhaustMotor, bool isExhaustBeltDriven, List<Fan> exhaustFanList)
        {
            EngineResult = engineResult;
            Unit = unit;
            SelectedFan = Select(supplyFan, supplyMotor);
            SelectedReturnFan = Select(returnFan, returnMotor);
            SelectedExhaustFan = Select(exhaustFan, exhaustMotor);
            IsSupplyBeltDriven = isSupplyBeltDriven;
            IsReturnBeltDriven = isReturnBeltDriven;
            IsExhaustBeltDriven = isExhaustBeltDriven;
            SupplyFanModelList = supplyFanList?.Select(FanModel.Create).ToList();
            ReturnFanModelList = returnFanList?.Select(FanModel.Create).ToList();
            ExhaustFanModelList = exhaustFanList?.Select(FanModel.Create).ToList();
        }

        private static FanModel Select(Fan fan, Motor motor)
        {
            if (fan == null)
                return null;

            var model = FanModel.Create(fan);
            model.EcatMotor = motor;
            model.IsSelectedFan = true;
            return model;
        }
    }
}
