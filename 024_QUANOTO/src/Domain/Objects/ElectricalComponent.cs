/*
 * Serializable record of an electrical part's model, type, nominal ratings, currents and drive,
 * with a reflection-based copy from another instance.
 */
using QUANOTO.Domain.Enums;
using System;
using System.Reflection;
namespace QUANOTO.Domain.Objects
{
    [Serializable]
    public class ElectricalComponent
    {
        public ElectricalComponent()
        {
        }

        public string Model
        {
        get;
        set;
        }

        public ElectricalComponentType ComponentType
        {
            get;
            set;
        }

        public double HP_nominal
        {
            get;
            set;
        }

        public double kW_nominal
        {
            get;
            set;
        }

        public int Voltage
        {
            get;
            set;
        }

        public int Phase
        {
            get;
            set;
        }

        public double Frequency_nominal
        {
            get;
            set;
        }

        public int RPM_nominal
        {
            get;
            set;
        }

        public double Amps_FullLoad
        {
            get;
            set;
        }

        public double Amps_RunLoad
        {
            get;
            set;
        }

        public double Amps_LockedRotor
        {
            get;
            set;
        }

        public string Drive
        {
            get;
            set;
        }

        /// <summary>
        /// Copies every public property declared on ElectricalComponent from item onto this
        /// instance through reflection, so any property added to the class is copied too if it has
        /// a public setter, while a subclass's extra properties are not. The copy is shallow, with
        /// string values shared by reference, and a null item makes GetValue throw TargetException.
        /// </summary>
        public void Parse(ElectricalComponent item)
        {
            foreach (PropertyInfo prop in typeof(ElectricalComponent).GetProperties())
            {
                prop.SetValue(this, prop.GetValue(item, null), null);
            }
        }
    }
}
