/*
 * Controls result for WSHP units that adds configurations, boards and channel strings, all
 * starting empty; the XmlInclude on Controls lets it serialize through the base type.
 */
using QUANOTO.UnitControls.WSHPController.Board;
using QUANOTO.UnitControls.WSHPController.Configuration;
using QUANOTO.UnitControls.WSHPController.Part;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.WSHPController {
    [Serializable()]
    [XmlType("WSHPControls")]
    public class WSHPControls : Controls {
        public WSHPConfigurations Configurations = new WSHPConfigurations();
        public List<WSHPBoard> Boards = new List<WSHPBoard>();
        public List<string> Channels = new List<string>();
    }
}
