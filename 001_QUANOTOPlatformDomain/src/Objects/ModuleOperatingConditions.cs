/*
 * Holds a module's inputs as text keyed by ModuleInputs. The StoreValue overloads write a value's
 * ToString(), and the Get methods parse it back, so read each key with the getter matching the
 * type it was stored as.
 */
using Newtonsoft.Json;
using QUANOTO.Platform.Extension;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleOperatingConditions
    {
        public string ModuleFS { get; set; }
        public Enum.ModuleTypeEnum ModuleType { get; set; }
        public Dictionary<ModuleInputs, string> Inputs { get; set; }
        public ModuleOperatingConditions()
        {
            Inputs = new Dictionary<ModuleInputs, string>();
        }
        public void StoreValue(ModuleInputs key, double value)
        {
            // Add throws ArgumentException if the key is already stored; a stored value is never
            // overwritten.
            Inputs.Add(key, value.ToString());
        }
        public void StoreValue(ModuleInputs key, int value)
        {
            Inputs.Add(key, value.ToString());
        }
        public void StoreValue(ModuleInputs key, Enum.FluidType value)
        {
            Inputs.Add(key, value.ToString());
        }
        public double GetDouble(ModuleInputs inputType)
        {
            // Throws KeyNotFoundException for a key never stored. ToString and Parse both use the
            // current culture.
            return double.Parse(Inputs[inputType]);
        }
        public int GetInt(ModuleInputs inputType)
        {
            return int.Parse(Inputs[inputType]);
        }
        public Enum.FluidType GetFluidType(ModuleInputs inputType)
        {
            return ExEnum.Parse<Enum.FluidType>(Inputs[inputType], true, Enum.FluidType.Unassigned);
        }
    }
}
