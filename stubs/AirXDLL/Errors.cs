// Replacement for TelbeNex.CommonCode's error flags (outside code that can't be had): an error
// or warning code with the message the callers copy to their outputs.
using System.Collections.Generic;

namespace TelbeNex.CommonCode
{
    public class ErrFlags
    {
        public enum Errs { AXErrNone, AXErrInput, AXErrCalculation }

        static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { 1, "Exhaust side pressure drop exceeds the allowed pressure drop." },
            { 2, "Supply side pressure drop exceeds the allowed pressure drop." },
            { 3, "Outdoor air pressure is below return air pressure with a purge angle." },
            { 9, "Air flow is outside the model's range." },
            { 10, "Pressure drop exceeds the allowed pressure drop." },
            { 19, "Preheat is required to prevent frost; frost control is off." },
            { 20, "The equipment database could not be loaded." },
            { 21, "The model database or model was not found." },
            { 22, "The equipment database version does not match." },
            { 25, "Invalid combination of flow input options." },
            { 26, "Leaving air is saturated." },
        };

        int errType;
        public Errs Err = Errs.AXErrNone;
        public string ErrMessage;

        public int ErrType
        {
            get { return errType; }
            set
            {
                errType = value;
                Err = value == 0 ? Errs.AXErrNone : Errs.AXErrCalculation;
                ErrMessage = Messages.TryGetValue(value, out var m) ? m : "Error " + value + ".";
            }
        }
    }

    namespace SizingCore
    {
        public static class ErrorTypes
        {
            public const int EquipDBLoadFailure = 20;
            public const int EquipDBDownlevel = 22;
        }
    }
}
