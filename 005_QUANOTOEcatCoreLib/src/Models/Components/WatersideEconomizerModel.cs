using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Model for the Waterside Economizer Component
    /// </summary>
    public class WatersideEconomizerModel : ComponentModel
    {
        /// <summary>
        /// Type Model Containing Everything Needed For UI (DI To Validator Is NOT)
        /// </summary>
        public WatersideEconomizerTypeModel Data { get; set; }

		/// <summary>
		/// Registers under "Cooling" with order value 22 and binds the view model type; a null data
		/// argument becomes an empty type model.
		/// </summary>
		public WatersideEconomizerModel(WatersideEconomizerTypeModel data) : base("Waterside Economizer", "Cooling", 22, typeof(WatersideEconomizerViewModel))
		{
			Data = data ?? new WatersideEconomizerTypeModel();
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
