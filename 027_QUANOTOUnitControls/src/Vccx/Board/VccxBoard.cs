using System.Xml.Serialization;


namespace QUANOTO.UnitControls.Vccx.Board {
    /// <summary>
    /// Class for Vccx Boards
    /// </summary>
    [Serializable]
    [XmlType("VccxBoard")]
    public class VccxBoard : ControlsBoard, IEquatable<VccxBoard>, IComparable<VccxBoard> {
        /// <summary>
        /// VCCX Boards with the same boardCode are equal
        /// </summary>
        public bool Equals(VccxBoard? other) {
            // Equality and the hash depend only on BoardCode, so two boards with the same code are
            // treated as one in sets and dictionaries.
            if (other == null) {
                return false;
            }
            
            if (BoardCode == other.BoardCode) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// VCCX Boards are compared based on their relay priority number
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(VccxBoard? other) {
            // A null board sorts before any board.
            if (other == null) {
                return 1;
            }

            // Lower relay priority sorts first.
            return this.RelayPriority.CompareTo(other.RelayPriority);
        }
        
        public override bool Equals(object? obj) => Equals(obj as VccxBoard);
        public override int GetHashCode() => HashCode.Combine(this.BoardCode);
    }

    /// <summary>
    /// List of Vccx Boards
    /// </summary>
    [Serializable]
    [XmlType("VccxBoards")]
    public class VccxBoards : List<VccxBoard> { }
}
