/*
 * Serializable result of a controls selection: its prices, parts, setpoints, SPAs, a message, and
 * the report and XML text built from them. The XmlInclude attributes let XmlSerializer write the
 * VCCX, terminal block, WSHP and Stratus subclasses through this base type. Each collection starts
 * empty rather than null.
 */
using QUANOTO.UnitControls.Interfaces;
using QUANOTO.UnitControls.Stratus;
using QUANOTO.UnitControls.TerminalBlock;
using QUANOTO.UnitControls.Vccx;
using QUANOTO.UnitControls.WSHPController;
using System.Text;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    [Serializable()]

    [XmlInclude(typeof(VccxControls))]
    [XmlInclude(typeof(TerminalBlockControls))]
    [XmlInclude(typeof(WSHPControls))]
    [XmlInclude(typeof(StratusControls))]
    [XmlType("Controls")]
    public class Controls {
        private decimal _totalPrice;
        public decimal TotalPrice {
            get { return _totalPrice; }
            set { _totalPrice = value; }
        }

        private decimal _spaPrice;
        public decimal SpaPrice {
            get { return _spaPrice; }
            set { _spaPrice = value; }
        }

        private decimal _basePackagePrice;
        public decimal BasePackagePrice {
            get { return _basePackagePrice; }
            set { _basePackagePrice = value; }
        }

        private ControlsParts _partsList = new ControlsParts();
        public ControlsParts Parts {
            get { return _partsList; }
            set { _partsList = value; }
        }

        private ControlsSetpoints _setpointList = new ControlsSetpoints();
        public ControlsSetpoints SetpointList {
            get { return _setpointList; }
            set { _setpointList = value; }
        }

        private ControlsSpas _spaList = new ControlsSpas();
        public ControlsSpas Spas {
            get { return _spaList; }
            set { _spaList = value; }
        }

      /// <summary>
      /// This is a public field, not a property, and XmlSerializer still writes it.
      /// </summary>
      public int RelayCount = 0;

        private StringBuilder _message = new StringBuilder();
        public string Message {
            get { return _message.ToString(); }
            // Setting Message discards the earlier text and stores value plus a line terminator,
            // so setting "x" reads back as "x" followed by Environment.NewLine.
            set {
                _message = new StringBuilder();
                _message.AppendLine(value);
            }
        }

        private string _xmlString;
        /// <summary>
        /// ControlsServiceBase.GetControls serializes the object before assigning this property, so
        /// the stored XML holds the report text but not itself.
        /// </summary>
        public string XMLString {
            get { return _xmlString; }
            set { _xmlString = value; }
        }

        private string _reportString;
        public string ReportString {
            get { return _reportString; }
            set { _reportString = value; }
        }

        private List<string> _configByte = new List<string>();
        public List<string> ConfigByte {
            get { return _configByte; }
            set { _configByte = value; }
        }

        /// <summary>
        /// Subclass constructors fill this in; VccxControls sets it to "VCCX".
        /// </summary>
        public string ControlsType = string.Empty;
    }
}
