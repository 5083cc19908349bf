/*
 * Builds a unit rating report by starting from the designed controls and switching sections on or
 * off, or relabelling them, to match a UnitRatingModel. The model constructor stores the model and
 * hands it to the object data source. It then runs a fixed chain of Initiate methods, each reading
 * model flags, collections or a global metric setting and setting Visible, Value, Width or
 * Location on panels, tables, text boxes and subreports. Several controls are written by more than
 * one step, so call order decides the final state. After the chain, the constructor fills the SPA
 * note with the A2L disclaimer and hides two panels outright.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using QUANOTO.Engine.Report.DataService.Model;
    using System;
    using System.Linq;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Summary description for UnitRating.
    /// </summary>
    public partial class UnitRating : Telerik.Reporting.Report
    {
        /// <summary>
        /// Set only by the model constructor and read by every Initiate method. Under the
        /// parameterless constructor it stays null and none of those methods run.
        /// </summary>
        private readonly UnitRatingModel _model;

        /// <summary>
        /// The Initiate methods reach these controls only after InitializeComponent has run. They
        /// toggle Visible and change Value, Width or Location, relying on the designed state as the
        /// starting point.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.Panel pnlJobInfo;
        private Telerik.Reporting.ObjectDataSource odsNewUnitRatings;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.Panel pnlUnitInfo;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.Panel pnlStaticPressure;
        private Telerik.Reporting.Panel pnlCoolingSection;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.Table tblMainCoolingSection;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox txtCoolingSectionGross;
        private Telerik.Reporting.TextBox txtCoolingSectionNet;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.Table table6;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.Panel pnlRatingInfo;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.Panel pnlElectricalData;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBox32;
        private Telerik.Reporting.Table table7;
        private Telerik.Reporting.TextBox textBox33;
        private Telerik.Reporting.TextBox textBox35;
        private Telerik.Reporting.TextBox textBoxElectricalDataTableHPheader;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox45;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox51;
        private Telerik.Reporting.TextBox textBox52;
        private Telerik.Reporting.TextBox textBox53;
        private Telerik.Reporting.TextBox textBox34;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox textBox46;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.Table table8;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox58;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox62;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox66;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox55;
        private Telerik.Reporting.TextBox textBox57;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox61;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.Panel pnlCabinetSound;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.Panel pnlHeatingSection;
        private Telerik.Reporting.Panel pnlDXCoil;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox textBox75;
        private Telerik.Reporting.TextBox txtSuctionTemp;
        private Telerik.Reporting.Panel pnlConnectionSize;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.Table tblConnectionSize;
        private Telerik.Reporting.TextBox textBox79;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox textBox78;
        private Telerik.Reporting.Panel pnlWaterSidePerformance;
        private Telerik.Reporting.Table table10;
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox85;
        private Telerik.Reporting.TextBox textBox88;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox80;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox90;
        private Telerik.Reporting.TextBox textBox89;
        private Telerik.Reporting.PictureBox ptbQuanotoLogo;
        public Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.Panel pnlAdditionalRatingInfo;
        private Telerik.Reporting.TextBox txtRatingInformationLabel;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.Table tblMainRatingInfo;
        private Telerik.Reporting.TextBox textBox100;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox27;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.Table tblRatingAdditionalInfo;
        private Telerik.Reporting.TextBox textBox94;
        private Telerik.Reporting.TextBox textBox76;
        private Telerik.Reporting.Table tblAltCoolingSection;
        private Telerik.Reporting.Table tblStaticPressure;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox97;
        private Telerik.Reporting.TextBox textBox98;
        private Telerik.Reporting.Panel pnlListingInformation;
        private Telerik.Reporting.TextBox textBox99;
        private Telerik.Reporting.Table tblListingInformation;
        private Telerik.Reporting.TextBox textBox106;
        private Telerik.Reporting.TextBox textBox107;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox104;
        private Telerik.Reporting.TextBox textBox101;
        private Telerik.Reporting.TextBox txtListingMatched;
        private Telerik.Reporting.TextBox txtWhenMatchedWith;
        private Telerik.Reporting.Panel pnlCoolingSectionCapacity;
        private Telerik.Reporting.Table tblCoolingCapacity;
        private Telerik.Reporting.TextBox textBox103;
        private Telerik.Reporting.TextBox textBox109;
        private Telerik.Reporting.TextBox textBox111;
        private Telerik.Reporting.TextBox textBox108;
        private Telerik.Reporting.TextBox textBox110;
        private Telerik.Reporting.TextBox textBox112;
        private Telerik.Reporting.Table tblListingNote;
        private Telerik.Reporting.TextBox txtListingNote;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.SubReport srptBLUnitRating;
        private Telerik.Reporting.Panel pnlGeneralUnitRatingReport;
        private Telerik.Reporting.Panel pnlPerformanceDataTbl;
        private Telerik.Reporting.Table table4;
        private Telerik.Reporting.TextBox textBox116;
        private Telerik.Reporting.TextBox textBox118;
        private Telerik.Reporting.TextBox textBox120;
        private Telerik.Reporting.TextBox textBox124;
        private Telerik.Reporting.TextBox textBox126;
        private Telerik.Reporting.TextBox textBox114;
        private Telerik.Reporting.TextBox textBox117;
        private Telerik.Reporting.TextBox textBox123;
        private Telerik.Reporting.TextBox textBox125;
        private Telerik.Reporting.TextBox textBox127;
        private Telerik.Reporting.TextBox textBox128;
        private Telerik.Reporting.Table tblPerformancePageJobInfo;
        private Telerik.Reporting.TextBox textBox130;
        private Telerik.Reporting.TextBox textBox132;
        private Telerik.Reporting.TextBox textBox134;
        private Telerik.Reporting.TextBox textBox136;
        private Telerik.Reporting.TextBox textBox138;
        private Telerik.Reporting.TextBox textBox139;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox txtSPANote2;
        private Telerik.Reporting.TextBox txtSPANote1;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.SubReport srptFeatureString;
        private Telerik.Reporting.Panel pnlRegularTag;
        private Telerik.Reporting.TextBox txtUnitTag;
        private Telerik.Reporting.TextBox txt1;
        private Telerik.Reporting.SubReport srptHeatpumpRating;
        private Telerik.Reporting.SubReport srptChillerUnitRating;
        private Telerik.Reporting.Panel pnlNewRatingInfo;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.Table tblNewCoolingRating;
        private Telerik.Reporting.TextBox textBox131;
        private Telerik.Reporting.TextBox textBox133;
        private Telerik.Reporting.TextBox txtRatingTitle;
        private Telerik.Reporting.TextBox txtNewRatingNote;
        private Telerik.Reporting.TextBox textBox96;
        private Telerik.Reporting.TextBox textBox93;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.Table tblNewHeatingRating;
        private Telerik.Reporting.TextBox textBox129;
        private Telerik.Reporting.TextBox textBox135;
        private Telerik.Reporting.Table tblHighlightLeft;
        private Telerik.Reporting.TextBox textBox137;
        private Telerik.Reporting.TextBox textBox140;
        private Telerik.Reporting.Table tblHighlightRight;
        private Telerik.Reporting.TextBox textBox141;
        private Telerik.Reporting.TextBox textBox142;
        private Telerik.Reporting.Table tblExtendedCooling;
        private Telerik.Reporting.TextBox textBox143;
        private Telerik.Reporting.TextBox textBox144;
        private Telerik.Reporting.SubReport srptEnergyRecovery;
        private Telerik.Reporting.Panel pnlSplitHeader;
        private Telerik.Reporting.TextBox textBox113;
        private Telerik.Reporting.TextBox textBox115;
        private Telerik.Reporting.TextBox textBox119;
        private Telerik.Reporting.Panel pnlReheatCoil;
        private Telerik.Reporting.TextBox textBox92;
        private Telerik.Reporting.Table tblReheatCoil;
        private Telerik.Reporting.TextBox textBox105;
        private Telerik.Reporting.TextBox textBox145;
        private Telerik.Reporting.Panel pnlCUConnectionSizes;
        private Telerik.Reporting.TextBox textBox146;
        private Telerik.Reporting.Table tblCUConnectionSizes;
        private Telerik.Reporting.TextBox textBox147;
        private Telerik.Reporting.TextBox textBox148;
        private Telerik.Reporting.TextBox textBox149;
        private Telerik.Reporting.TextBox textBox154;
        private Telerik.Reporting.TextBox textBox156;
        private Telerik.Reporting.TextBox textBox150;
        private Telerik.Reporting.TextBox textBox151;
        private Telerik.Reporting.TextBox textBox152;
        private Telerik.Reporting.TextBox textBox153;
        private Telerik.Reporting.TextBox textBox155;
        private Telerik.Reporting.Panel pnlSplitCUElectricalData;
        private Telerik.Reporting.TextBox textBox157;
        private Telerik.Reporting.TextBox textBox165;
        private Telerik.Reporting.TextBox textBox159;
        private Telerik.Reporting.TextBox textBox160;
        private Telerik.Reporting.TextBox textBox161;
        private Telerik.Reporting.TextBox textBox162;
        private Telerik.Reporting.TextBox textBox163;
        private Telerik.Reporting.TextBox textBox164;
        private Telerik.Reporting.TextBox textBox158;
        private Telerik.Reporting.TextBox textBox91;
        private Telerik.Reporting.Table tblSPLeft;
        private Telerik.Reporting.TextBox textBox166;
        private Telerik.Reporting.TextBox textBox167;
        private Telerik.Reporting.Table tblSPRight;
        private Telerik.Reporting.TextBox textBox168;
        private Telerik.Reporting.TextBox textBox169;
        private Telerik.Reporting.TextBox textBox170;
        private Telerik.Reporting.TextBox textBox171;
        private Telerik.Reporting.TextBox textBox172;
        private Telerik.Reporting.TextBox textBox173;
        private Telerik.Reporting.TextBox textBox174;
        private Telerik.Reporting.TextBox textBox175;
        private Telerik.Reporting.SubReport srptLineSizing;
        private Telerik.Reporting.Panel pnlElectricalData2;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox176;
        private Telerik.Reporting.TextBox textBox177;
        private Telerik.Reporting.TextBox textBox178;
        private Telerik.Reporting.Table table3;
        private Telerik.Reporting.TextBox textBox179;
        private Telerik.Reporting.TextBox textBox180;
        private Telerik.Reporting.TextBox textBox181;
        private Telerik.Reporting.TextBox textBox182;
        private Telerik.Reporting.TextBox textBox183;
        private Telerik.Reporting.TextBox textBox184;
        private Telerik.Reporting.TextBox textBox185;
        private Telerik.Reporting.TextBox textBox186;
        private Telerik.Reporting.TextBox textBox187;
        private Telerik.Reporting.TextBox textBox188;
        private Telerik.Reporting.TextBox textBoxElectricalDataTable2HPheader;
        private Telerik.Reporting.TextBox textBox190;
        private Telerik.Reporting.TextBox textBox191;
        private Telerik.Reporting.TextBox textBox192;
        private Telerik.Reporting.TextBox textBox193;
        private Telerik.Reporting.TextBox textBox194;
        private Telerik.Reporting.TextBox textBox195;
        private Telerik.Reporting.TextBox textBox196;
        private Telerik.Reporting.TextBox textBox197;
        private Telerik.Reporting.TextBox textBox198;
        private Telerik.Reporting.Panel pnlSplitCUElectricalData2;
        private Telerik.Reporting.TextBox textBox199;
        private Telerik.Reporting.TextBox textBox200;
        private Telerik.Reporting.TextBox textBox201;
        private Telerik.Reporting.TextBox textBox202;
        private Telerik.Reporting.TextBox textBox203;
        private Telerik.Reporting.TextBox textBox204;
        private Telerik.Reporting.TextBox textBox205;
        private Telerik.Reporting.TextBox textBox206;
        private Telerik.Reporting.TextBox textBox207;
        private Telerik.Reporting.TextBox textBox208;
        private Telerik.Reporting.TextBox textBox209;
        private Telerik.Reporting.TextBox textBox210;
        private Telerik.Reporting.TextBox textBox211;
        private Telerik.Reporting.TextBox textBox212;
        private Telerik.Reporting.TextBox textBox122;
        private Telerik.Reporting.TextBox textBox121;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.Panel pnlWaterSideEconomizer;
        private Telerik.Reporting.TextBox textBox189;
        private Telerik.Reporting.Table tableWaterSideEconomizer;
        private Telerik.Reporting.TextBox textBox213;
        private Telerik.Reporting.TextBox textBox214;
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox215;
        private Telerik.Reporting.TextBox textBox216;
        private Telerik.Reporting.TextBox textBox217;
        private Telerik.Reporting.TextBox textBox218;
        private Telerik.Reporting.TextBox textBox219;

        /// <summary>
        /// Runs InitializeComponent, binds the model, then runs the Initiate steps in this fixed
        /// order. The order matters because several controls are written by more than one step, and
        /// the last write wins. A null model throws at the first model property read.
        /// </summary>
        public UnitRating(UnitRatingModel model)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            _model = model;
            // Hands the model object to odsNewUnitRatings as its data source.
            odsNewUnitRatings.DataSource = _model;
            InitiateSuctionTemp();
            InitiateWaterSideTable();
            InitiateConnectionSizeTable();
            InitiateRatingInfomation();
            InitiateRatingInfoTable();
            InitiateCabinetSoundLevels();
            InitiateCoolingSection();
            InitiateHeatingSection();
            InitiateListingInfo();
            InitiateStaticPressure();
            InitiateBLsrpt();
            // Runs after InitiateBLsrpt but before the heat pump and chiller steps. Those later
            // steps can hide pnlPerformanceDataTbl again even when IsRNA showed it.
            InitiatePerformancePage();
            // Sets only the Visible flags of the two SPA notes. The text of txtSPANote1 is filled
            // further down, after all Initiate steps.
            InitiateSPANote();
            InitiateHeatPumpSrpt();
            InitiateChillerSrpt();
            InitiateEnergyRecoverySrpt();
            InitiateSplitHeaderPnl();
            InitiateReheatCoilPnl();
            InitiateCUConnectionSizesPnl();
            InitiateCUElectricalData();
            InitiateCUElectricalData2();
            InitiateElectricalPnl();
            InitiateSplitLineSizing();
            InitiateElectricalData();
            InitiateElectricalDataTable();
            InitiateElectricalDataTable2();
            InitiateWaterSideEconomizer();

            // When there is an A2L disclaimer, it takes over txtSPANote1's text. InitiateSPANote
            // has already made that box visible in this case. Without a disclaimer, txtSPANote1
            // keeps its designed value.
            if (_model.HasA2LChargeDisclaimer)
            {
                if (_model.HasSPAs)
                {
                    // With SPAs as well, the note carries txtSPANote2's text and then the
                    // disclaimer on the next line. string.Join treats a null element as empty.
                    txtSPANote1.Value = string.Join(Environment.NewLine, [txtSPANote2.Value, _model.A2LChargeDisclaimer]);
                }
                else
                {
                    txtSPANote1.Value = _model.A2LChargeDisclaimer;
                }
            }


            // Runs after InitiateRatingInfomation and InitiateListingInfo, so these two panels end
            // hidden whatever those checks decided.
            pnlRatingInfo.Visible = false; // dev only
            pnlListingInformation.Visible = false; // dev only
        }

        /// <summary>
        /// Constructor without a model: nothing is stored or bound and no Initiate step runs. Every
        /// control keeps its designed state apart from the two panels hidden below.
        /// </summary>
        public UnitRating()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            pnlRatingInfo.Visible = false; // dev only
            pnlListingInformation.Visible = false; // dev only
        }

        #region InitiatePerformancePage
        /// <summary>
        /// Shows the performance data table only for RNA units. The heat pump and chiller steps
        /// that run later may still hide it.
        /// </summary>
        private void InitiatePerformancePage()
        {
            pnlPerformanceDataTbl.Visible = _model.IsRNA;
        }
        #endregion

        #region InitiateBLsrpt
        /// <summary>
        /// The branch depends on the subreport's designed Visible value. If the subreport starts
        /// visible and the unit is BL, the BL subreport stays and the general report panel is
        /// hidden. In every other case the BL subreport is hidden and the general panel is left as
        /// it is, though the chiller step may still hide it.
        /// </summary>
        private void InitiateBLsrpt()
        {
            if (srptBLUnitRating.Visible && _model.IsBL)
            {
                pnlGeneralUnitRatingReport.Visible = false;
            }
            else
            {
                srptBLUnitRating.Visible = false;
            }
        }
        #endregion

        #region InitiateSuctionTemp
        /// <summary>
        /// Whitespace-only values also hide the DX coil panel. Otherwise the panel keeps its
        /// designed visibility, since nothing here sets it to true.
        /// </summary>
        private void InitiateSuctionTemp()
        {
            // hide section if SuctionTemp is null or empty string
            if (string.IsNullOrWhiteSpace(_model.SuctionTemp))
            {
                pnlDXCoil.Visible = false;
            }
        }
        #endregion

        #region InitiateWaterSideTable
        /// <summary>
        /// The panel is hidden for a null or empty list. textBox78 gets the water component title
        /// in both cases, so it is filled even when its panel is hidden.
        /// </summary>
        private void InitiateWaterSideTable()
        {
            if (_model.WaterSidePerformance == null || _model.WaterSidePerformance.Count == 0)
            {
                pnlWaterSidePerformance.Visible = false;
            }
            textBox78.Value = _model.WaterComponentTitle;

        }
        #endregion

        #region InitiateConnectionSizeTable
        /// <summary>
        /// Hides the connection size panel for a null or empty list. InitiateCUConnectionSizesPnl
        /// runs later and also hides it for condensing units.
        /// </summary>
        private void InitiateConnectionSizeTable()
        {
            if (_model.ConnectionSizes == null || _model.ConnectionSizes.Count == 0)
            {
                pnlConnectionSize.Visible = false;
            }
        }
        #endregion

        #region InitiateRatingInfomation
        /// <summary>
        /// Hides both rating panels only when neither the rating information nor the additional
        /// info table is present. When only the additional table is missing,
        /// InitiateRatingInfoTable hides that single panel.
        /// </summary>
        private void InitiateRatingInfomation()
        {
            if (_model.RatingInformation == null && _model.URAdditionalInfoTable == null)
            {
                pnlRatingInfo.Visible = false;
                pnlAdditionalRatingInfo.Visible = false;
            }
        }
        #endregion

        #region InitiateRatingInfoTable
        /// <summary>
        /// Additional rating info is hidden whenever its table is null, whatever RatingInformation
        /// holds. This covers the case InitiateRatingInfomation leaves alone.
        /// </summary>
        private void InitiateRatingInfoTable()
        {
            if (_model.URAdditionalInfoTable == null)
            {
                pnlAdditionalRatingInfo.Visible = false;
            }
        }
        #endregion

        #region InitiateCabinetSoundLevels
        /// <summary>
        /// Only a null sound level object hides the panel; a non-null one keeps its designed
        /// visibility.
        /// </summary>
        private void InitiateCabinetSoundLevels()
        {
            if (_model.CabinetSoundPowerLevels == null)
            {
                pnlCabinetSound.Visible = false;
            }
        }
        #endregion

        #region InitiateCoolingSection
        /// <summary>
        /// Every check here only hides. For example, CoolingSection null with
        /// AltCoolingSectionTable set hides just the main table, and the panel remains. A
        /// condensing unit hides the whole cooling panel regardless of data. The capacity panel and
        /// the gross and net text boxes are governed by their own values.
        /// </summary>
        private void InitiateCoolingSection()
        {
            if (_model.CoolingSection == null)
            {
                tblMainCoolingSection.Visible = false;
            }
            if (_model.AltCoolingSectionTable == null && _model.CoolingSection == null)
            {
                pnlCoolingSection.Visible = false;
            }
            if (_model.CoolingSectionCapacity == null)
            {
                pnlCoolingSectionCapacity.Visible = false;
            }
            if (_model.IsCondensingUnit)
            {
                pnlCoolingSection.Visible = false;
            }
            if (!_model.IsCoolingSectionGrossNetVisbile)
            {
                txtCoolingSectionGross.Visible = false;
                txtCoolingSectionNet.Visible = false;
            }
        }
        #endregion

        #region InitiateHeatingSection
        private void InitiateHeatingSection()
        {
            if (_model.HeatingSection == null)
            {
                pnlHeatingSection.Visible = false;
            }
        }
        #endregion

        #region InitiateListingInfo
        /// <summary>
        /// txtWhenMatchedWith is hidden only for a null match text; an empty string keeps it
        /// visible. The panel is hidden when ListingNote is null, or when the match text and note
        /// text are both blank and the listing table is null. Short-circuiting keeps
        /// ListingInfoNote from being read on a null ListingNote. Example: match text "", note "",
        /// table null hides the panel, while any non-blank text or a present table leaves it.
        /// </summary>
        private void InitiateListingInfo()
        {
            if (_model.ListingInfoMatchTxtBox == null) { txtWhenMatchedWith.Visible = false; }

            if (_model.ListingNote == null || (string.IsNullOrWhiteSpace(_model.ListingInfoMatchTxtBox) &&
                                               string.IsNullOrWhiteSpace(_model.ListingNote.ListingInfoNote) &&
                                               _model.ListingInfoTable == null))
            {
                pnlListingInformation.Visible = false;
            }
        }
        #endregion

        #region InitiateStaticPressure
        /// <summary>
        /// Hides the static pressure panel only when the left table has no rows and the right table
        /// has exactly one; any other pair of counts shows it. Example: left 0 with right 1 hides
        /// it, and left 0 with right 0 shows it. Both tables must be non-null, since Count is read
        /// directly.
        /// </summary>
        private void InitiateStaticPressure()
        {
            pnlStaticPressure.Visible = !(_model.SPLeftTable.Count == 0 && _model.SPRightTable.Count == 1);
        }
        #endregion

        #region InitiateSPANote
        /// <summary>
        /// txtSPANote1 shows for SPAs or an A2L disclaimer, and txtSPANote2 only for SPAs. The
        /// constructor then sets txtSPANote1's text to match these same cases.
        /// </summary>
        private void InitiateSPANote()
        {
            txtSPANote1.Visible = _model.HasSPAs || _model.HasA2LChargeDisclaimer;
            txtSPANote2.Visible = _model.HasSPAs;
        }
        #endregion

        #region InitiateHeatPumpSrpt
        /// <summary>
        /// Starts hidden, so a model without a heat pump never shows this subreport. A heat pump
        /// shows it and hides the performance table, overriding InitiatePerformancePage.
        /// </summary>
        private void InitiateHeatPumpSrpt()
        {
            srptHeatpumpRating.Visible = false;
            if (_model.HasHeatPump)
            {
                srptHeatpumpRating.Visible = true;
                pnlPerformanceDataTbl.Visible = false;
            }
        }
        #endregion

        #region InitiateChillerSrpt
        /// <summary>
        /// A chiller swaps the general report panel and the performance table for the chiller
        /// subreport. This runs after InitiateBLsrpt and InitiateHeatPumpSrpt, so its hiding
        /// stands. A heat pump subreport shown earlier stays shown alongside it.
        /// </summary>
        private void InitiateChillerSrpt()
        {
            srptChillerUnitRating.Visible = false;
            if (_model.IsChiller)
            {
                pnlGeneralUnitRatingReport.Visible = false;
                srptChillerUnitRating.Visible = true;
                pnlPerformanceDataTbl.Visible = false;
            }
        }
        #endregion

        #region InitiateSplitSystem
        /// <summary>
        /// For split systems the tag label becomes "Air Handling Unit Tag: " at 1.464 inches wide.
        /// txtUnitTag moves to x = 1.464 in, y = 0, so the tag value starts at the label's new
        /// width. The title box becomes "Split System Rating" and the split header panel is shown.
        /// Other models keep the designed label and title, with the header hidden.
        /// </summary>
        private void InitiateSplitHeaderPnl()
        {
            pnlSplitHeader.Visible = false;
            if (_model.IsSplitSystem)
            {
                txt1.Value = "Air Handling Unit Tag: ";
                txt1.Width = Telerik.Reporting.Drawing.Unit.Inch(1.464);
                txtUnitTag.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.464), Telerik.Reporting.Drawing.Unit.Inch(0));
                textBox83.Value = "Split System Rating";
                pnlSplitHeader.Visible = true;
            }

        }
        #endregion

        #region InitiateEnergyRecoverySrpt
        /// <summary>
        /// The energy recovery subreport follows HasEnergyRecovery in both directions, showing as
        /// well as hiding it.
        /// </summary>
        private void InitiateEnergyRecoverySrpt()
        {
            srptEnergyRecovery.Visible = _model.HasEnergyRecovery;
        }
        #endregion

        #region InitiateReheatCoilPnl
        /// <summary>
        /// The reheat coil panel likewise follows HasReheat both ways.
        /// </summary>
        private void InitiateReheatCoilPnl()
        {
            pnlReheatCoil.Visible = _model.HasReheat;
        }
        #endregion

        /// <summary>
        /// Condensing units lose the general connection size panel here, after
        /// InitiateConnectionSizeTable. The CU panel starts hidden and is shown only when the list
        /// is non-empty, its first entry is non-null and that entry has a non-blank SuctionLine;
        /// later entries are never examined. The hot gas bypass and reheat boxes are hidden when
        /// the list is null or empty, its first entry is null, or the field is blank, because the
        /// null-conditional chain yields null in each of those cases.
        /// </summary>
        private void InitiateCUConnectionSizesPnl()
        {
            if (_model.IsCondensingUnit)
            {
                pnlConnectionSize.Visible = false;
            }

            pnlCUConnectionSizes.Visible = false;
            if (_model.CURatingConnectionSizes?.Any() == true && _model.CURatingConnectionSizes[0] != null && string.IsNullOrWhiteSpace(_model.CURatingConnectionSizes[0].SuctionLine) == false)
            {
                pnlCUConnectionSizes.Visible = true;
            }

            if (string.IsNullOrWhiteSpace(_model.CURatingConnectionSizes?.FirstOrDefault()?.HotGasBypass))
            {
                textBox153.Visible = false;
            }

            if (string.IsNullOrWhiteSpace(_model.CURatingConnectionSizes?.FirstOrDefault()?.HotGasReheat))
            {
                textBox155.Visible = false;
            }
        }

        #region InitiateElectricalPnl
        /// <summary>
        /// The SCCR text boxes are hidden when ElectricalData is null or its SCCR is blank. The
        /// null-conditional read keeps a missing ElectricalData from throwing.
        /// </summary>
        private void InitiateElectricalPnl()
        {
            if (string.IsNullOrWhiteSpace(_model.ElectricalData?.SCCR))
            {
                textBox170.Visible = false;
                textBox171.Visible = false;
            }
        }
        #endregion

        #region InitiateSplitCUElectricalData
        /// <summary>
        /// For split systems the electrical heading textBox28 is renamed "AH Electrical Data" and
        /// the split CU electrical panel is shown. Otherwise the panel stays hidden and the heading
        /// keeps its designed text.
        /// </summary>
        private void InitiateCUElectricalData()
        {
            pnlSplitCUElectricalData.Visible = false;
            if (_model.IsSplitSystem)
            {
                this.textBox28.Value = "AH Electrical Data";
                pnlSplitCUElectricalData.Visible = true;
            }
        }
        #endregion

        #region InitiateSplitCUElectricalData2
        /// <summary>
        /// Same pattern for the second electrical block: textBox16 is renamed and
        /// pnlSplitCUElectricalData2 is shown only for split systems.
        /// </summary>
        private void InitiateCUElectricalData2()
        {
            pnlSplitCUElectricalData2.Visible = false;
            if (_model.IsSplitSystem)
            {
                this.textBox16.Value = "AH Electrical Data";
                pnlSplitCUElectricalData2.Visible = true;
            }
        }
        #endregion

        #region InitiateSplitLineSizing
        /// <summary>
        /// The line sizing subreport follows ShowLineSizingReport in both directions.
        /// </summary>
        private void InitiateSplitLineSizing()
        {
            srptLineSizing.Visible = _model.ShowLineSizingReport;
        }
        #endregion

        #region InitiateElectricalData
        /// <summary>
        /// The second electrical data panel appears only for dual point power. The split CU panel
        /// inside that second set is handled separately by InitiateCUElectricalData2.
        /// </summary>
        private void InitiateElectricalData()
        {
            pnlElectricalData2.Visible = _model.HasDualPointPower;
        }
        #endregion

        #region InitiateElectricalDataTable
        /// <summary>
        /// Reads the global metric setting rather than the model and only relabels the power column
        /// header to "kW". In non-metric mode the designed header text is kept.
        /// InitiateElectricalDataTable2 does the same for the second table.
        /// </summary>
        private void InitiateElectricalDataTable()
        {
            if (DataService.SettingHelper.IsMetric)
            {
                textBoxElectricalDataTableHPheader.Value = "kW";

            }

        }
        #endregion

        #region InitiateElectricalDataTable2
        private void InitiateElectricalDataTable2()
        {
            if (DataService.SettingHelper.IsMetric)
            {
                textBoxElectricalDataTable2HPheader.Value = "kW";
            }

        }
        #endregion

        #region InitiateWaterSideEconomizer
        /// <summary>
        /// Public, unlike the other steps, and called last by the model constructor. The panel
        /// follows HasWaterSideEconomizer both ways.
        /// </summary>
        public void InitiateWaterSideEconomizer()
        {
            pnlWaterSideEconomizer.Visible = _model.HasWaterSideEconomizer;
        }
        #endregion
    }
}
