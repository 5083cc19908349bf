/*
 * A priced catalog part with its channel assignment, BACnet point and harness colour, plus the
 * conditions and channels it inherits. The XmlInclude attributes let the serializer write the
 * VCCX, WSHP and Stratus part and board subclasses through this type. Equality and ordering look
 * only at Channels.
 */
using QUANOTO.UnitControls.Stratus.Board;
using QUANOTO.UnitControls.Stratus.Part;
using QUANOTO.UnitControls.Vccx.Board;
using QUANOTO.UnitControls.Vccx.Part;
using QUANOTO.UnitControls.WSHPController.Board;
using QUANOTO.UnitControls.WSHPController.Part;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    [Serializable()]
    [XmlInclude(typeof(VccxPart))]
    [XmlInclude(typeof(VccxBoard))]
    [XmlInclude(typeof(WSHPPart))]
    [XmlInclude(typeof(WSHPBoard))]
    [XmlInclude(typeof(StratusPart))]
    [XmlInclude(typeof(StratusBoard))]
    public class ControlsPart : ControlsConditions, IEquatable<ControlsPart>, IComparable<ControlsPart> {
        /// <summary>
        /// Defaults to int.MinValue rather than 0.
        /// </summary>
        public int Index = int.MinValue;
        public string PartNumber = "";
        public string PartDescription = "";
        public string ChannelDescription = "";
        public decimal Price = 0.00M;
        public int Qty = 0;
        public string AssignedChannel = "";
        public string MaxChannels = "";
        public int TotalNumberofRelays = 0;
        public string BacnetPoint = "";
        public int SeriesId = 0;
        public string HarnessWireColor = "";

        /// <summary>
        /// This is a shallow copy: a cloned board shares its input and output lists with the
        /// original.
        /// </summary>
        public object Clone() {
            return MemberwiseClone();
        }

        /// <summary>
        /// Parts with equal Channels strings count as equal whatever their part numbers, so
        /// List.Contains on ControlsParts treats them as duplicates.
        /// </summary>
        public bool Equals(ControlsPart part) {
            return part != null && part.Channels.Equals(Channels);
        }

        /// <summary>
        /// Orders parts by Channels using string.CompareTo, which is culture-sensitive.
        /// </summary>
        public int CompareTo(ControlsPart? other) {
            return Channels.CompareTo(other.Channels);
        }
    }
}
