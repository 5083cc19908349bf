using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Model for the Water Cooled Condenser Component
    /// </summary>
    public class WaterCooledCondenserModel : ComponentModel
    {
        /// <summary>
        /// Type Model Containing Everything Needed For UI (DI To Validator Is NOT)
        /// </summary>
        public WaterCooledCondenserTypeModel Data { get; set; }

		/// <summary>
		/// Registers under "Cooling" with order value 21 and binds the view model type; a null data
		/// argument becomes an empty type model.
		/// </summary>
		public WaterCooledCondenserModel(WaterCooledCondenserTypeModel data) : base("Water Cooled Condenser", "Cooling", 21, typeof(WaterCooledCondenserViewModel))
		{
			Data = data ?? new WaterCooledCondenserTypeModel();
		}

		/// <summary>
		/// Only the cooling condition is used; First throws if the list has no mechanical cooling
		/// entry.
		/// </summary>
		public override void Refresh(List<QUANOTO.Platform.Domain.Objects.OperatingCondition> oc) 
        { 
            // Filter OC's To Populate Cooling Data
            Data?.RefreshData(
                ocCooling: oc.First(c => c.OperatingMode == Platform.Domain.Enum.UnitOperationMode.Cooling)
                );
        }
	}
}
