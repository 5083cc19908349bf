/*
 * Holds one plate model's data as a flat set of XML-serializable values: identity and ordering
 * (ID, Model, ListOrder), sizes, flow and velocity limits, two parallel groups of doubles suffixed
 * _S and _W, and three integer IDs. Each property only reads or writes its backing field; nothing
 * validates, converts or links one value to another, so callers own any consistency between them.
 * The XmlElement attributes fix the element names that XmlSerializer reads and writes.
 * PlatesCollection keeps these objects in its list and finds them by Model text or by ID.
 */
using System.Xml.Serialization;

namespace LorlaFen.LorlaFen
{
    public class Plate
    {
        /// <summary>
        /// _iD is the value PlatesCollection matches in get_Plate(int) and returns from its ModelID
        /// indexer; nothing here keeps it unique, so with duplicate IDs the plate at the lower list
        /// index is the one found.
        /// </summary>
        private int _iD;
        /// <summary>
        /// _model is compared with a binary, case-sensitive Operators.CompareString by
        /// PlatesCollection, so "AB-1" and "ab-1" count as different models.
        /// </summary>
        private string _model;
        private string _plateParts;
        /// <summary>
        /// _listOrder is only stored and returned; PlatesCollection searches by position in its
        /// list, not by this value.
        /// </summary>
        private int _listOrder;
        private string _Status;
        private bool _aHRI;
        /// <summary>
        /// Stack length is kept in two independent fields: setting one never updates the other, so
        /// XML that carries only StackLength_mm leaves StackLength_inch at 0.
        /// </summary>
        private double _stackLength_mm;
        private double _stackLength_inch;
        private double _metalFrame;
        private double _faceArea;
        private double _minFlow;
        private double _maxFlow;
        private double _minVelocity;
        private double _maxVelocity;
        private string _endCap;

        /// <summary>
        /// _mm and _inch are another pair with no conversion between them; each is filled only from
        /// its own XML element.
        /// </summary>
        private double _mm;
        private double _inch;

        /// <summary>
        /// The A1 to A5 groups follow one pattern for each of the LATL, SENSL, LATH and SENSH
        /// names; all are plain doubles that stay at 0.0 when their element is absent, because
        /// XmlSerializer leaves a property untouched if its element is missing.
        /// </summary>
        private double _A1LATL_S;
        private double _A2LATL_S;
        private double _A3LATL_S;
        private double _A4LATL_S;
        private double _A5LATL_S;

        private double _A1SENSL_S;
        private double _A2SENSL_S;
        private double _A3SENSL_S;
        private double _A4SENSL_S;
        private double _A5SENSL_S;

        /// <summary>
        /// _OA_EA_AppBP_S sits between the low and high groups of the _S set; its counterpart in
        /// the _W set is _OA_EA_AppBP_W.
        /// </summary>
        private double _OA_EA_AppBP_S;

        private double _A1LATH_S;
        private double _A2LATH_S;
        private double _A3LATH_S;
        private double _A4LATH_S;
        private double _A5LATH_S;

        private double _A1SENSH_S;
        private double _A2SENSH_S;
        private double _A3SENSH_S;
        private double _A4SENSH_S;
        private double _A5SENSH_S;

        /// <summary>
        /// _Ms and _Bs end the _S set; they are exposed as MsCoefficient and BsCoefficient but
        /// still read and written as the Ms and Bs elements.
        /// </summary>
        private double _Ms;
        private double _Bs;

        /// <summary>
        /// The _W fields repeat the _S layout one for one, from A1LATL through the two closing
        /// values Mw and Bw, and no code relates a _W value to its _S twin.
        /// </summary>
        private double _A1LATL_W;
        private double _A2LATL_W;
        private double _A3LATL_W;
        private double _A4LATL_W;
        private double _A5LATL_W;

        private double _A1SENSL_W;
        private double _A2SENSL_W;
        private double _A3SENSL_W;
        private double _A4SENSL_W;
        private double _A5SENSL_W;

        private double _OA_EA_AppBP_W;

        private double _A1LATH_W;
        private double _A2LATH_W;
        private double _A3LATH_W;
        private double _A4LATH_W;
        private double _A5LATH_W;

        private double _A1SENSH_W;
        private double _A2SENSH_W;
        private double _A3SENSH_W;
        private double _A4SENSH_W;
        private double _A5SENSH_W;

        private double _Mw;
        private double _Bw;

        private double _maxDP_Pa;
        private double _maxPDiff_Pa;

        private int _plateSpacingID;
        private int _plateExchangerProfileID;
        private int _plateMatlID;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create each plate before
        /// filling it. The four string properties start from whatever
        /// Strings.StringResources.GetString0() returns, so a plate whose XML omits Model,
        /// PlateParts, Status or EndCap keeps that value; numeric fields start at 0 and AHRI at
        /// false.
        /// </summary>
        public Plate()
        {
            this.Model = Strings.StringResources.GetString0();
            this.PlateParts = Strings.StringResources.GetString0();
            this.Status = Strings.StringResources.GetString0();
            this.EndCap = Strings.StringResources.GetString0();
        }

        /// <summary>
        /// This is the same value the ModelID indexer returns for a matching Model, so a plate with
        /// ID 0 cannot be told apart from the indexer's not-found result.
        /// </summary>
        [XmlElement("ID")]
        public int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        /// <summary>
        /// Lookups read Model on every call and cache nothing, so changing it after the plate is in
        /// a collection changes which name finds it.
        /// </summary>
        [XmlElement("Model")]
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        [XmlElement("PlateParts")]
        public string PlateParts
        {
            get { return _plateParts; }
            set { _plateParts = value; }
        }

        [XmlElement("ListOrder")]
        public int ListOrder
        {
            get { return _listOrder; }
            set { _listOrder = value; }
        }

        /// <summary>
        /// Status has no XmlElement attribute, yet XmlSerializer still reads and writes it under
        /// the element name Status because it is a public read/write property.
        /// </summary>
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// AHRI maps a bool, so its element must hold true, false, 1 or 0 as xsd:boolean allows;
        /// any other text makes deserialization throw.
        /// </summary>
        [XmlElement("AHRI")]
        public bool AHRI
        {
            get { return _aHRI; }
            set { _aHRI = value; }
        }

        [XmlElement("StackLength_mm")]
        public double StackLength_mm
        {
            get { return _stackLength_mm; }
            set { _stackLength_mm = value; }
        }

        [XmlElement("StackLength_inch")]
        public double StackLength_inch
        {
            get { return _stackLength_inch; }
            set { _stackLength_inch = value; }
        }

        [XmlElement("MetalFrame")]
        public double MetalFrame
        {
            get { return _metalFrame; }
            set { _metalFrame = value; }
        }
        /// <summary>
        /// FaceArea, MinFlow, MaxFlow, MinVelocity and MaxVelocity are stored as given; nothing
        /// here checks that a min is at or below its max or that a value is positive.
        /// </summary>
        [XmlElement("FaceArea")]
        public double FaceArea
        {
            get { return _faceArea; }
            set { _faceArea = value; }
        }

        [XmlElement("MinFlow")]
        public double MinFlow
        {
            get { return _minFlow; }
            set { _minFlow = value; }
        }

        [XmlElement("MaxFlow")]
        public double MaxFlow
        {
            get { return _maxFlow; }
            set { _maxFlow = value; }
        }

        [XmlElement("MinVelocity")]
        public double MinVelocity
        {
            get { return _minVelocity; }
            set { _minVelocity = value; }
        }

        [XmlElement("MaxVelocity")]
        public double MaxVelocity
        {
            get { return _maxVelocity; }
            set { _maxVelocity = value; }
        }

        [XmlElement("EndCap")]
        public string EndCap
        {
            get { return _endCap; }
            set { _endCap = value; }
        }

        /// <summary>
        /// MM and Inch map to the lower-case elements mm and inch, and XML element names are
        /// case-sensitive, so the capitalized property names would not match.
        /// </summary>
        [XmlElement("mm")]
        public double MM
        {
            get { return _mm; }
            set { _mm = value; }
        }

        [XmlElement("inch")]
        public double Inch
        {
            get { return _inch; }
            set { _inch = value; }
        }

        /// <summary>
        /// Each A1 to A5 property from here to A5SENSH_S passes straight through to its same-named
        /// field and element; none is computed from another.
        /// </summary>
        [XmlElement("A1LATL_S")]
        public double A1LATL_S
        {
            get { return _A1LATL_S; }
            set { _A1LATL_S = value; }
        }

        [XmlElement("A2LATL_S")]
        public double A2LATL_S
        {
            get { return _A2LATL_S; }
            set { _A2LATL_S = value; }
        }

        [XmlElement("A3LATL_S")]
        public double A3LATL_S
        {
            get { return _A3LATL_S; }
            set { _A3LATL_S = value; }
        }

        [XmlElement("A4LATL_S")]
        public double A4LATL_S
        {
            get { return _A4LATL_S; }
            set { _A4LATL_S = value; }
        }

        [XmlElement("A5LATL_S")]
        public double A5LATL_S
        {
            get { return _A5LATL_S; }
            set { _A5LATL_S = value; }
        }

        [XmlElement("A1SENSL_S")]
        public double A1SENSL_S
        {
            get { return _A1SENSL_S; }
            set { _A1SENSL_S = value; }
        }

        [XmlElement("A2SENSL_S")]
        public double A2SENSL_S
        {
            get { return _A2SENSL_S; }
            set { _A2SENSL_S = value; }
        }

        [XmlElement("A3SENSL_S")]
        public double A3SENSL_S
        {
            get { return _A3SENSL_S; }
            set { _A3SENSL_S = value; }
        }

        [XmlElement("A4SENSL_S")]
        public double A4SENSL_S
        {
            get { return _A4SENSL_S; }
            set { _A4SENSL_S = value; }
        }

        [XmlElement("A5SENSL_S")]
        public double A5SENSL_S
        {
            get { return _A5SENSL_S; }
            set { _A5SENSL_S = value; }
        }

        [XmlElement("OA_EA_AppBP_S")]
        public double OA_EA_AppBP_S
        {
            get { return _OA_EA_AppBP_S; }
            set { _OA_EA_AppBP_S = value; }
        }

        [XmlElement("A1LATH_S")]
        public double A1LATH_S
        {
            get { return _A1LATH_S; }
            set { _A1LATH_S = value; }
        }

        [XmlElement("A2LATH_S")]
        public double A2LATH_S
        {
            get { return _A2LATH_S; }
            set { _A2LATH_S = value; }
        }

        [XmlElement("A3LATH_S")]
        public double A3LATH_S
        {
            get { return _A3LATH_S; }
            set { _A3LATH_S = value; }
        }

        [XmlElement("A4LATH_S")]
        public double A4LATH_S
        {
            get { return _A4LATH_S; }
            set { _A4LATH_S = value; }
        }

        [XmlElement("A5LATH_S")]
        public double A5LATH_S
        {
            get { return _A5LATH_S; }
            set { _A5LATH_S = value; }
        }

        [XmlElement("A1SENSH_S")]
        public double A1SENSH_S
        {
            get { return _A1SENSH_S; }
            set { _A1SENSH_S = value; }
        }

        [XmlElement("A2SENSH_S")]
        public double A2SENSH_S
        {
            get { return _A2SENSH_S; }
            set { _A2SENSH_S = value; }
        }

        [XmlElement("A3SENSH_S")]
        public double A3SENSH_S
        {
            get { return _A3SENSH_S; }
            set { _A3SENSH_S = value; }
        }

        [XmlElement("A4SENSH_S")]
        public double A4SENSH_S
        {
            get { return _A4SENSH_S; }
            set { _A4SENSH_S = value; }
        }

        [XmlElement("A5SENSH_S")]
        public double A5SENSH_S
        {
            get { return _A5SENSH_S; }
            set { _A5SENSH_S = value; }
        }

        /// <summary>
        /// MsCoefficient keeps the short element name Ms, so files written with Ms load into it;
        /// changing the attribute text would leave this value at 0 on load.
        /// </summary>
        [XmlElement("Ms")]
        public double MsCoefficient
        {
            get { return _Ms; }
            set { _Ms = value; }
        }

        [XmlElement("Bs")]
        public double BsCoefficient
        {
            get { return _Bs; }
            set { _Bs = value; }
        }

        /// <summary>
        /// The _W properties below mirror the _S ones above element for element, ending with
        /// MwCoefficient and BwCoefficient under Mw and Bw.
        /// </summary>
        [XmlElement("A1LATL_W")]
        public double A1LATL_W
        {
            get { return _A1LATL_W; }
            set { _A1LATL_W = value; }
        }

        [XmlElement("A2LATL_W")]
        public double A2LATL_W
        {
            get { return _A2LATL_W; }
            set { _A2LATL_W = value; }
        }

        [XmlElement("A3LATL_W")]
        public double A3LATL_W
        {
            get { return _A3LATL_W; }
            set { _A3LATL_W = value; }
        }

        [XmlElement("A4LATL_W")]
        public double A4LATL_W
        {
            get { return _A4LATL_W; }
            set { _A4LATL_W = value; }
        }

        [XmlElement("A5LATL_W")]
        public double A5LATL_W
        {
            get { return _A5LATL_W; }
            set { _A5LATL_W = value; }
        }

        [XmlElement("A1SENSL_W")]
        public double A1SENSL_W
        {
            get { return _A1SENSL_W; }
            set { _A1SENSL_W = value; }
        }

        [XmlElement("A2SENSL_W")]
        public double A2SENSL_W
        {
            get { return _A2SENSL_W; }
            set { _A2SENSL_W = value; }
        }

        [XmlElement("A3SENSL_W")]
        public double A3SENSL_W
        {
            get { return _A3SENSL_W; }
            set { _A3SENSL_W = value; }
        }

        [XmlElement("A4SENSL_W")]
        public double A4SENSL_W
        {
            get { return _A4SENSL_W; }
            set { _A4SENSL_W = value; }
        }

        [XmlElement("A5SENSL_W")]
        public double A5SENSL_W
        {
            get { return _A5SENSL_W; }
            set { _A5SENSL_W = value; }
        }

        [XmlElement("OA_EA_AppBP_W")]
        public double OA_EA_AppBP_W
        {
            get { return _OA_EA_AppBP_W; }
            set { _OA_EA_AppBP_W = value; }
        }

        [XmlElement("A1LATH_W")]
        public double A1LATH_W
        {
            get { return _A1LATH_W; }
            set { _A1LATH_W = value; }
        }

        [XmlElement("A2LATH_W")]
        public double A2LATH_W
        {
            get { return _A2LATH_W; }
            set { _A2LATH_W = value; }
        }

        [XmlElement("A3LATH_W")]
        public double A3LATH_W
        {
            get { return _A3LATH_W; }
            set { _A3LATH_W = value; }
        }

        [XmlElement("A4LATH_W")]
        public double A4LATH_W
        {
            get { return _A4LATH_W; }
            set { _A4LATH_W = value; }
        }

        [XmlElement("A5LATH_W")]
        public double A5LATH_W
        {
            get { return _A5LATH_W; }
            set { _A5LATH_W = value; }
        }

        [XmlElement("A1SENSH_W")]
        public double A1SENSH_W
        {
            get { return _A1SENSH_W; }
            set { _A1SENSH_W = value; }
        }

        [XmlElement("A2SENSH_W")]
        public double A2SENSH_W
        {
            get { return _A2SENSH_W; }
            set { _A2SENSH_W = value; }
        }

        [XmlElement("A3SENSH_W")]
        public double A3SENSH_W
        {
            get { return _A3SENSH_W; }
            set { _A3SENSH_W = value; }
        }

        [XmlElement("A4SENSH_W")]
        public double A4SENSH_W
        {
            get { return _A4SENSH_W; }
            set { _A4SENSH_W = value; }
        }

        [XmlElement("A5SENSH_W")]
        public double A5SENSH_W
        {
            get { return _A5SENSH_W; }
            set { _A5SENSH_W = value; }
        }

        [XmlElement("Mw")]
        public double MwCoefficient
        {
            get { return _Mw; }
            set { _Mw = value; }
        }

        [XmlElement("Bw")]
        public double BwCoefficient
        {
            get { return _Bw; }
            set { _Bw = value; }
        }

        /// <summary>
        /// The element is MaxdP_Pa with a lower-case d, so an element spelled MaxDP_Pa in a file is
        /// not matched and this stays at 0.
        /// </summary>
        [XmlElement("MaxdP_Pa")]
        public double MaxdP_Pa
        {
            get { return _maxDP_Pa; }
            set { _maxDP_Pa = value; }
        }

        [XmlElement("MaxPDiff_Pa")]
        public double MaxPDiff_Pa
        {
            get { return _maxPDiff_Pa; }
            set { _maxPDiff_Pa = value; }
        }

        /// <summary>
        /// PlateSpacingID, PlateExchangerProfileID and PlateMatlID also carry no XmlElement
        /// attribute, so they are written under their property names; non-numeric text in any of
        /// these int elements makes deserialization throw.
        /// </summary>
        public int PlateSpacingID
        {
            get
            {
                return this._plateSpacingID;
            }
            set
            {
                this._plateSpacingID = value;
            }
        }

        public int PlateExchangerProfileID
        {
            get
            {
                return this._plateExchangerProfileID;
            }
            set
            {
                this._plateExchangerProfileID = value;
            }
        }

        public int PlateMatlID
        {
            get
            {
                return this._plateMatlID;
            }
            set
            {
                this._plateMatlID = value;
            }
        }
    }
}
