/*
 * WSHP board and board-list types that add no members; XmlType sets their serialized names.
 */
using QUANOTO.UnitControls.Vccx.Board;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.WSHPController.Board {
    [Serializable()]
    [XmlType("WSHPBoard")]
    public class WSHPBoard : ControlsBoard {
    }

    [Serializable()]
    [XmlType("WSHPBoards")]
    public class WSHPBoards : List<WSHPBoard> { }
}
