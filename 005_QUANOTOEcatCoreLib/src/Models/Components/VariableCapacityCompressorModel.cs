/*
 * Component model that owns a VariableCapacityCompressorTypeModel. On Refresh it hands that model
 * the unit's cooling and heating operating conditions, so the model's bound properties re-read
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    /// <summary>
    /// Model for a COMPONENT.
    /// </summary>
    public class VariableCapacityCompressorModel : ComponentModel
	{
		public VariableCapacityCompressorTypeModel Data { get; set; }

		public VariableCapacityCompressorModel(VariableCapacityCompressorTypeModel data) : base("Variable Capacity Compressor", "Other", 20, typeof(VariableCapacityCompressorViewModel))
		{
			Data = data ?? new VariableCapacityCompressorTypeModel();
		}

		 /// <summary>
		 /// Passes the first Cooling and the first Heating condition, and First throws if either
		 /// mode is missing. When Data is null, the null-conditional call skips evaluating both
		 /// arguments.
		 /// </summary>
		 public override void Refresh(List<QUANOTO.Platform.Domain.Objects.OperatingCondition> oc) 
		 { 
			Data?.RefreshData(
                ocCooling: oc.First(c => c.OperatingMode == Platform.Domain.Enum.UnitOperationMode.Cooling),
                ocHeating: oc.First(c => c.OperatingMode == Platform.Domain.Enum.UnitOperationMode.Heating)
            );
		 }
	}
}
