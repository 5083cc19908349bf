using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Model for the Water Source Heat Pump Component
    /// </summary>
    public class WaterSourceHeatPumpModel : ComponentModel
    {
        /// <summary>
        /// Type Model Containing Everything Needed For UI (DI To Validator Is NOT)
        /// </summary>
        public WaterSourceHeatPumpTypeModel Data { get; set; }

		/// <summary>
		/// Registers under "Heating and Cooling" with order value 23 and binds the view model type;
		/// a null data argument becomes an empty type model.
		/// </summary>
		public WaterSourceHeatPumpModel(WaterSourceHeatPumpTypeModel data) : base("Water Source Heat Pump", "Heating and Cooling", 23, typeof(WaterSourceHeatPumpComponentViewModel))
		{
			Data = data ?? new WaterSourceHeatPumpTypeModel();
		}

		/// <summary>
		/// Both the mechanical cooling and the mechanical heating conditions must be present, or
		/// First throws.
		/// </summary>
		public override void Refresh(List<QUANOTO.Platform.Domain.Objects.OperatingCondition> oc) 
        {
            // Filter OC's To Populate Heating/Cooling Data
            Data?.RefreshData(
                ocCooling: oc.First(c => c.OperatingMode == Platform.Domain.Enum.UnitOperationMode.Cooling),
                ocHeating: oc.First(c => c.OperatingMode == Platform.Domain.Enum.UnitOperationMode.Heating)
                );
        }
	}
}
