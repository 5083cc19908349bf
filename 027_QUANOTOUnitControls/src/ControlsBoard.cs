/*
 * A controller board treated as a part. The count fields give how many parts of each input and
 * output kind it accepts, and the matching lists hold the parts assigned to it. AddRelays fills
 * BinaryOutputs up to BinaryOutputCount.
 */
namespace QUANOTO.UnitControls {
    public class ControlsBoard : ControlsPart {
        public string BoardName = string.Empty;
        public string BoardCode = string.Empty;
        public string ConditionString;
        public int AnalogInputCount;
        public int AnalogOutputCount;
        public int BinaryInputCount;
        public int BinaryOutputCount;
        public int DigitalInputCount;
        /// <summary>
        /// Sort key used by CompareBoardsByRelayPriority, in ascending order.
        /// </summary>
        public int RelayPriority;
        public ControlsParts AnalogInputs = new ControlsParts();
        public ControlsParts AnalogOutputs = new ControlsParts();
        public ControlsParts BinaryInputs = new ControlsParts();
        public ControlsParts BinaryOutputs = new ControlsParts();
        public ControlsParts DigitalInputs = new ControlsParts();
    }
}
