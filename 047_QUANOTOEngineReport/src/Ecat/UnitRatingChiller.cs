/*
 * Builds a Telerik report that lays out a chiller rating sheet on letter paper: a page header, a
 * detail section of titled panels, and a printed-date footer. A single ObjectDataSource feeds the
 * report and every table. Each table binds its own DataSource to one property of the model
 * (JobInfo, ConditionsService, CapacitySteps and so on) and repeats its one body row per item,
 * filling cells from Field0, Field1 and so on. The constructor that takes a model swaps the data
 * source from the model type to that instance.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using QUANOTO.Engine.Report.DataService.Model;

    /// <summary>
    /// Summary description for UnitRatingChiller.
    /// </summary>
    public class UnitRatingChiller : Report
    {
        /// <summary>
        /// Set only by the constructor that takes a model; the parameterless constructor leaves it
        /// null.
        /// </summary>
        private  readonly UnitRatingChillerModel _model = null;
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        /// <summary>
        /// Shared by the report and all seven tables, so replacing its DataSource changes what
        /// every section reads.
        /// </summary>
        private ObjectDataSource odsUnitRatingChiller;
        public TextBox textBox83;
        private PictureBox ptbQuanotoLogo;
        private TextBox textBox89;
        private TextBox textBox90;
        private TextBox textBox7;
        private TextBox textBox1;
        private Panel panel2;
        private TextBox textBox5;
        private Table table1;
        private TextBox textBox32;
        private TextBox textBox6;
        private TextBox textBox2;
        private TextBox textBox4;
        private TextBox textBox3;
        private Panel panel1;
        private TextBox textBox14;
        private Table serviceConitionTbl;
        private TextBox textBox17;
        private TextBox textBox12;
        private TextBox textBox15;
        private TextBox textBox16;
        private TextBox textBox18;
        private Panel physicalSpecPnl;
        private TextBox textBox13;
        private Table physicalSpecTbl;
        private TextBox textBox10;
        private TextBox textBox8;
        private TextBox textBox9;
        private TextBox textBox11;
        private TextBox textBox19;
        private Panel coolerPnl;
        private TextBox textBox25;
        private Table coolerTbl;
        private TextBox textBox22;
        private TextBox textBox20;
        private TextBox textBox21;
        private TextBox textBox23;
        private TextBox textBox24;
        private Panel condenserPnl;
        private TextBox textBox31;
        private Table condenserTbl;
        private TextBox textBox28;
        private TextBox textBox26;
        private TextBox textBox27;
        private TextBox textBox29;
        private TextBox textBox30;
        private Panel ratingPnl;
        private TextBox textBox33;
        private PictureBox AHRIBox;
        private TextBox ratingNoteTxtBox;
        private Panel electricalPnl;
        private TextBox textBox39;
        private Table table2;
        private TextBox textBox44;
        private TextBox textBox59;
        private TextBox textBox40;
        private TextBox textBox42;
        private TextBox textBox41;
        /// <summary>
        /// Eight columns of 1.6 + 7 × 0.8 in, giving 7.2 in, with a header row of labels (Qty, HP,
        /// VAC and so on) above the Field0–Field7 cells.
        /// </summary>
        private Table table3;
        private TextBox textBox107;
        private TextBox textBox45;
        private TextBox textBox47;
        private TextBox textBox49;
        private TextBox textBox51;
        private TextBox textBox53;
        private TextBox textBox55;
        private TextBox textBox57;
        private TextBox textBox43;
        private TextBox textBox46;
        private TextBox textBox48;
        private TextBox textBox50;
        private TextBox textBox52;
        private TextBox textBox54;
        private TextBox textBox56;
        private TextBox textBox58;
        private Panel capacityStepsPnl;
        private TextBox textBox81;
        /// <summary>
        /// Eleven 0.727 in columns add up to 7.997 in, just under the 8 in panel; the last cell
        /// reads FieldExtra0 rather than Field10.
        /// </summary>
        private Table table5;
        private TextBox textBox80;
        private TextBox textBox82;
        private TextBox textBox84;
        private TextBox textBox85;
        private TextBox textBox86;
        private TextBox textBox87;
        private TextBox textBox88;
        private TextBox textBox91;
        private TextBox textBox92;
        private TextBox textBox93;
        private TextBox textBox94;
        private TextBox textBox95;
        private TextBox textBox96;
        private TextBox textBox97;
        private TextBox textBox98;
        private TextBox textBox99;
        private TextBox textBox100;
        private TextBox textBox101;
        private TextBox textBox102;
        private TextBox textBox103;
        private TextBox textBox104;
        private TextBox textBox105;
        private Panel NPVLPointsPnl;
        private TextBox textBox60;
        /// <summary>
        /// Ten 0.8 in columns fill the 8 in panel exactly.
        /// </summary>
        private Table table4;
        private TextBox textBox34;
        private TextBox textBox62;
        private TextBox textBox64;
        private TextBox textBox66;
        private TextBox textBox68;
        private TextBox textBox70;
        private TextBox textBox72;
        private TextBox textBox74;
        private TextBox textBox76;
        private TextBox textBox78;
        private TextBox textBox61;
        private TextBox textBox63;
        private TextBox textBox65;
        private TextBox textBox67;
        private TextBox textBox69;
        private TextBox textBox71;
        private TextBox textBox73;
        private TextBox textBox75;
        private TextBox textBox77;
        private TextBox textBox79;
        private Table table6;
        private TextBox textBox108;
        private TextBox textBox106;
        private TextBox textBox36;
        private TextBox textBox38;
        private TextBox textBox35;
        private TextBox textBox109;
        private TextBox textBox37;

        public UnitRatingChiller(UnitRatingChillerModel model)
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // InitializeComponent must run first because it creates odsUnitRatingChiller;
            // assigning the DataSource before that call would throw a NullReferenceException.
            _model = model;
            // Replaces the typeof(UnitRatingChillerModel) placeholder set in InitializeComponent
            // with the live instance, so all bindings resolve against this model.
            this.odsUnitRatingChiller.DataSource = _model;
        }

        /// <summary>
        /// Leaves the data source as the model type, with no instance data behind it.
        /// </summary>
        public UnitRatingChiller()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Detail panels are placed at fixed vertical offsets from 0.3 to 5.3 in. The last panel
        /// ends at 5.9 in, the detail height. The report width of 8.101 in is about the 8.5 in
        /// letter width minus the two 0.2 in margins. BeginInit/EndInit bracket the whole setup.
        /// </summary>
        private void InitializeComponent()
        {
            TableGroup tableGroup1 = new TableGroup();
            TableGroup tableGroup2 = new TableGroup();
            TableGroup tableGroup3 = new TableGroup();
            TableGroup tableGroup4 = new TableGroup();
            TableGroup tableGroup5 = new TableGroup();
            TableGroup tableGroup6 = new TableGroup();
            TableGroup tableGroup7 = new TableGroup();
            TableGroup tableGroup8 = new TableGroup();
            TableGroup tableGroup9 = new TableGroup();
            TableGroup tableGroup10 = new TableGroup();
            TableGroup tableGroup11 = new TableGroup();
            TableGroup tableGroup12 = new TableGroup();
            TableGroup tableGroup13 = new TableGroup();
            TableGroup tableGroup14 = new TableGroup();
            TableGroup tableGroup15 = new TableGroup();
            TableGroup tableGroup16 = new TableGroup();
            TableGroup tableGroup17 = new TableGroup();
            TableGroup tableGroup18 = new TableGroup();
            TableGroup tableGroup19 = new TableGroup();
            TableGroup tableGroup20 = new TableGroup();
            TableGroup tableGroup21 = new TableGroup();
            TableGroup tableGroup22 = new TableGroup();
            TableGroup tableGroup23 = new TableGroup();
            TableGroup tableGroup24 = new TableGroup();
            TableGroup tableGroup25 = new TableGroup();
            TableGroup tableGroup26 = new TableGroup();
            TableGroup tableGroup27 = new TableGroup();
            TableGroup tableGroup28 = new TableGroup();
            TableGroup tableGroup29 = new TableGroup();
            TableGroup tableGroup30 = new TableGroup();
            TableGroup tableGroup31 = new TableGroup();
            TableGroup tableGroup32 = new TableGroup();
            TableGroup tableGroup33 = new TableGroup();
            TableGroup tableGroup34 = new TableGroup();
            TableGroup tableGroup35 = new TableGroup();
            TableGroup tableGroup36 = new TableGroup();
            TableGroup tableGroup37 = new TableGroup();
            TableGroup tableGroup38 = new TableGroup();
            TableGroup tableGroup39 = new TableGroup();
            TableGroup tableGroup40 = new TableGroup();
            TableGroup tableGroup41 = new TableGroup();
            TableGroup tableGroup42 = new TableGroup();
            TableGroup tableGroup43 = new TableGroup();
            TableGroup tableGroup44 = new TableGroup();
            TableGroup tableGroup45 = new TableGroup();
            TableGroup tableGroup46 = new TableGroup();
            TableGroup tableGroup47 = new TableGroup();
            TableGroup tableGroup48 = new TableGroup();
            TableGroup tableGroup49 = new TableGroup();
            TableGroup tableGroup50 = new TableGroup();
            TableGroup tableGroup51 = new TableGroup();
            TableGroup tableGroup52 = new TableGroup();
            TableGroup tableGroup53 = new TableGroup();
            TableGroup tableGroup54 = new TableGroup();
            TableGroup tableGroup55 = new TableGroup();
            TableGroup tableGroup56 = new TableGroup();
            TableGroup tableGroup57 = new TableGroup();
            TableGroup tableGroup58 = new TableGroup();
            TableGroup tableGroup59 = new TableGroup();
            TableGroup tableGroup60 = new TableGroup();
            TableGroup tableGroup61 = new TableGroup();
            TableGroup tableGroup62 = new TableGroup();
            TableGroup tableGroup63 = new TableGroup();
            TableGroup tableGroup64 = new TableGroup();
            TableGroup tableGroup65 = new TableGroup();
            TableGroup tableGroup66 = new TableGroup();
            TableGroup tableGroup67 = new TableGroup();
            TableGroup tableGroup68 = new TableGroup();
            TableGroup tableGroup69 = new TableGroup();
            TableGroup tableGroup70 = new TableGroup();
            TableGroup tableGroup71 = new TableGroup();
            TableGroup tableGroup72 = new TableGroup();
            TableGroup tableGroup73 = new TableGroup();
            TableGroup tableGroup74 = new TableGroup();
            StyleRule styleRule1 = new StyleRule();
            this.textBox43 = new TextBox();
            this.textBox46 = new TextBox();
            this.textBox48 = new TextBox();
            this.textBox50 = new TextBox();
            this.textBox52 = new TextBox();
            this.textBox54 = new TextBox();
            this.textBox56 = new TextBox();
            this.textBox58 = new TextBox();
            this.textBox95 = new TextBox();
            this.textBox96 = new TextBox();
            this.textBox97 = new TextBox();
            this.textBox98 = new TextBox();
            this.textBox99 = new TextBox();
            this.textBox100 = new TextBox();
            this.textBox101 = new TextBox();
            this.textBox102 = new TextBox();
            this.textBox103 = new TextBox();
            this.textBox104 = new TextBox();
            this.textBox105 = new TextBox();
            this.textBox61 = new TextBox();
            this.textBox63 = new TextBox();
            this.textBox65 = new TextBox();
            this.textBox67 = new TextBox();
            this.textBox69 = new TextBox();
            this.textBox71 = new TextBox();
            this.textBox73 = new TextBox();
            this.textBox75 = new TextBox();
            this.textBox77 = new TextBox();
            this.textBox79 = new TextBox();
            this.pageHeaderSection1 = new PageHeaderSection();
            this.textBox83 = new TextBox();
            this.ptbQuanotoLogo = new PictureBox();
            this.textBox89 = new TextBox();
            this.textBox90 = new TextBox();
            this.detail = new DetailSection();
            this.textBox7 = new TextBox();
            this.textBox1 = new TextBox();
            this.panel2 = new Panel();
            this.textBox5 = new TextBox();
            this.table1 = new Table();
            this.textBox32 = new TextBox();
            this.textBox6 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox3 = new TextBox();
            this.odsUnitRatingChiller = new ObjectDataSource();
            this.panel1 = new Panel();
            this.textBox14 = new TextBox();
            this.serviceConitionTbl = new Table();
            this.textBox17 = new TextBox();
            this.textBox12 = new TextBox();
            this.textBox15 = new TextBox();
            this.textBox16 = new TextBox();
            this.textBox18 = new TextBox();
            this.physicalSpecPnl = new Panel();
            this.textBox13 = new TextBox();
            this.physicalSpecTbl = new Table();
            this.textBox10 = new TextBox();
            this.textBox8 = new TextBox();
            this.textBox9 = new TextBox();
            this.textBox11 = new TextBox();
            this.textBox19 = new TextBox();
            this.coolerPnl = new Panel();
            this.textBox25 = new TextBox();
            this.coolerTbl = new Table();
            this.textBox22 = new TextBox();
            this.textBox20 = new TextBox();
            this.textBox21 = new TextBox();
            this.textBox23 = new TextBox();
            this.textBox24 = new TextBox();
            this.condenserPnl = new Panel();
            this.textBox31 = new TextBox();
            this.condenserTbl = new Table();
            this.textBox28 = new TextBox();
            this.textBox26 = new TextBox();
            this.textBox27 = new TextBox();
            this.textBox29 = new TextBox();
            this.textBox30 = new TextBox();
            this.ratingPnl = new Panel();
            this.textBox33 = new TextBox();
            this.AHRIBox = new PictureBox();
            this.ratingNoteTxtBox = new TextBox();
            this.table6 = new Table();
            this.textBox108 = new TextBox();
            this.textBox106 = new TextBox();
            this.textBox36 = new TextBox();
            this.textBox38 = new TextBox();
            this.textBox35 = new TextBox();
            this.electricalPnl = new Panel();
            this.textBox39 = new TextBox();
            this.table2 = new Table();
            this.textBox44 = new TextBox();
            this.textBox59 = new TextBox();
            this.textBox40 = new TextBox();
            this.textBox42 = new TextBox();
            this.textBox41 = new TextBox();
            this.table3 = new Table();
            this.textBox107 = new TextBox();
            this.textBox45 = new TextBox();
            this.textBox47 = new TextBox();
            this.textBox49 = new TextBox();
            this.textBox51 = new TextBox();
            this.textBox53 = new TextBox();
            this.textBox55 = new TextBox();
            this.textBox57 = new TextBox();
            this.capacityStepsPnl = new Panel();
            this.textBox81 = new TextBox();
            this.table5 = new Table();
            this.textBox80 = new TextBox();
            this.textBox82 = new TextBox();
            this.textBox84 = new TextBox();
            this.textBox85 = new TextBox();
            this.textBox86 = new TextBox();
            this.textBox87 = new TextBox();
            this.textBox88 = new TextBox();
            this.textBox91 = new TextBox();
            this.textBox92 = new TextBox();
            this.textBox93 = new TextBox();
            this.textBox94 = new TextBox();
            this.NPVLPointsPnl = new Panel();
            this.textBox60 = new TextBox();
            this.table4 = new Table();
            this.textBox34 = new TextBox();
            this.textBox62 = new TextBox();
            this.textBox64 = new TextBox();
            this.textBox66 = new TextBox();
            this.textBox68 = new TextBox();
            this.textBox70 = new TextBox();
            this.textBox72 = new TextBox();
            this.textBox74 = new TextBox();
            this.textBox76 = new TextBox();
            this.textBox78 = new TextBox();
            this.pageFooterSection1 = new PageFooterSection();
            this.textBox37 = new TextBox();
            this.textBox109 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox46.Name = "textBox46";
            this.textBox46.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox46.Style.Font.Bold = true;
            this.textBox46.Style.Font.Name = "Century Schoolbook";
            this.textBox46.Style.Font.Size = Unit.Point(9D);
            this.textBox46.Style.TextAlign = HorizontalAlign.Center;
            this.textBox46.Value = "Qty\t\t";
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox48.Style.Font.Bold = true;
            this.textBox48.Style.Font.Name = "Century Schoolbook";
            this.textBox48.Style.Font.Size = Unit.Point(9D);
            this.textBox48.Style.TextAlign = HorizontalAlign.Center;
            this.textBox48.Value = "HP";
            this.textBox50.Name = "textBox50";
            this.textBox50.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox50.Style.Font.Bold = true;
            this.textBox50.Style.Font.Name = "Century Schoolbook";
            this.textBox50.Style.Font.Size = Unit.Point(9D);
            this.textBox50.Style.TextAlign = HorizontalAlign.Center;
            this.textBox50.StyleName = "";
            this.textBox50.Value = "VAC";
            this.textBox52.Name = "textBox52";
            this.textBox52.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox52.Style.Font.Bold = true;
            this.textBox52.Style.Font.Name = "Century Schoolbook";
            this.textBox52.Style.Font.Size = Unit.Point(9D);
            this.textBox52.Style.TextAlign = HorizontalAlign.Center;
            this.textBox52.StyleName = "";
            this.textBox52.Value = "Phase";
            this.textBox54.Name = "textBox54";
            this.textBox54.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox54.Style.Font.Bold = true;
            this.textBox54.Style.Font.Name = "Century Schoolbook";
            this.textBox54.Style.Font.Size = Unit.Point(9D);
            this.textBox54.Style.TextAlign = HorizontalAlign.Center;
            this.textBox54.StyleName = "";
            this.textBox54.Value = "RPM";
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox56.Style.Font.Bold = true;
            this.textBox56.Style.Font.Name = "Century Schoolbook";
            this.textBox56.Style.Font.Size = Unit.Point(9D);
            this.textBox56.Style.TextAlign = HorizontalAlign.Center;
            this.textBox56.StyleName = "";
            this.textBox56.Value = "FLA";
            this.textBox58.Name = "textBox58";
            this.textBox58.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox58.Style.Font.Bold = true;
            this.textBox58.Style.Font.Name = "Century Schoolbook";
            this.textBox58.Style.Font.Size = Unit.Point(9D);
            this.textBox58.Style.TextAlign = HorizontalAlign.Center;
            this.textBox58.StyleName = "";
            this.textBox58.Value = "RLA";
            this.textBox95.Name = "textBox95";
            this.textBox95.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox95.Style.Font.Bold = true;
            this.textBox95.Style.Font.Name = "Century Schoolbook";
            this.textBox95.Style.Font.Size = Unit.Point(8D);
            this.textBox95.Style.TextAlign = HorizontalAlign.Center;
            this.textBox95.Value = "Comps ON";
            this.textBox96.Name = "textBox96";
            this.textBox96.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox96.Style.Font.Bold = true;
            this.textBox96.Style.Font.Name = "Century Schoolbook";
            this.textBox96.Style.Font.Size = Unit.Point(8D);
            this.textBox96.Style.TextAlign = HorizontalAlign.Center;
            this.textBox96.Value = "%Full Load";
            this.textBox97.Name = "textBox97";
            this.textBox97.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox97.Style.Font.Bold = true;
            this.textBox97.Style.Font.Name = "Century Schoolbook";
            this.textBox97.Style.Font.Size = Unit.Point(8D);
            this.textBox97.Style.TextAlign = HorizontalAlign.Center;
            this.textBox97.Value = "Tons";
            this.textBox98.Name = "textBox98";
            this.textBox98.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox98.Style.Font.Bold = true;
            this.textBox98.Style.Font.Name = "Century Schoolbook";
            this.textBox98.Style.Font.Size = Unit.Point(8D);
            this.textBox98.Style.TextAlign = HorizontalAlign.Center;
            this.textBox98.StyleName = "";
            this.textBox98.Value = "Unit kW";
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox99.Style.Font.Bold = true;
            this.textBox99.Style.Font.Name = "Century Schoolbook";
            this.textBox99.Style.Font.Size = Unit.Point(8D);
            this.textBox99.Style.TextAlign = HorizontalAlign.Center;
            this.textBox99.StyleName = "";
            this.textBox99.Value = "Comp. kW";
            this.textBox100.Name = "textBox100";
            this.textBox100.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox100.Style.Font.Bold = true;
            this.textBox100.Style.Font.Name = "Century Schoolbook";
            this.textBox100.Style.Font.Size = Unit.Point(8D);
            this.textBox100.Style.TextAlign = HorizontalAlign.Center;
            this.textBox100.StyleName = "";
            this.textBox100.Value = "Fan kW";
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox101.Style.Font.Bold = true;
            this.textBox101.Style.Font.Name = "Century Schoolbook";
            this.textBox101.Style.Font.Size = Unit.Point(8D);
            this.textBox101.Style.TextAlign = HorizontalAlign.Center;
            this.textBox101.StyleName = "";
            this.textBox101.Value = "EER";
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox102.Style.Font.Bold = true;
            this.textBox102.Style.Font.Name = "Century Schoolbook";
            this.textBox102.Style.Font.Size = Unit.Point(8D);
            this.textBox102.Style.TextAlign = HorizontalAlign.Center;
            this.textBox102.StyleName = "";
            this.textBox102.Value = "DB";
            this.textBox103.Name = "textBox103";
            this.textBox103.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox103.Style.Font.Bold = true;
            this.textBox103.Style.Font.Name = "Century Schoolbook";
            this.textBox103.Style.Font.Size = Unit.Point(8D);
            this.textBox103.Style.TextAlign = HorizontalAlign.Center;
            this.textBox103.StyleName = "";
            this.textBox103.Value = "GPM";
            this.textBox104.Name = "textBox104";
            this.textBox104.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox104.Style.Font.Bold = true;
            this.textBox104.Style.Font.Name = "Century Schoolbook";
            this.textBox104.Style.Font.Size = Unit.Point(8D);
            this.textBox104.Style.TextAlign = HorizontalAlign.Center;
            this.textBox104.StyleName = "";
            this.textBox104.Value = "EWT";
            this.textBox105.Name = "textBox105";
            this.textBox105.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox105.Style.Font.Bold = true;
            this.textBox105.Style.Font.Name = "Century Schoolbook";
            this.textBox105.Style.Font.Size = Unit.Point(8D);
            this.textBox105.Style.TextAlign = HorizontalAlign.Center;
            this.textBox105.StyleName = "";
            this.textBox105.Value = "LWT";
            this.textBox61.Name = "textBox61";
            this.textBox61.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox61.Style.Font.Bold = true;
            this.textBox61.Style.Font.Name = "Century Schoolbook";
            this.textBox61.Style.Font.Size = Unit.Point(9D);
            this.textBox61.Style.TextAlign = HorizontalAlign.Center;
            this.textBox61.Value = "% Full Load";
            this.textBox63.Name = "textBox63";
            this.textBox63.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox63.Style.Font.Bold = true;
            this.textBox63.Style.Font.Name = "Century Schoolbook";
            this.textBox63.Style.Font.Size = Unit.Point(9D);
            this.textBox63.Style.TextAlign = HorizontalAlign.Center;
            this.textBox63.Value = "Tons";
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox65.Style.Font.Bold = true;
            this.textBox65.Style.Font.Name = "Century Schoolbook";
            this.textBox65.Style.Font.Size = Unit.Point(9D);
            this.textBox65.Style.TextAlign = HorizontalAlign.Center;
            this.textBox65.Value = "Unit kW";
            this.textBox67.Name = "textBox67";
            this.textBox67.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox67.Style.Font.Bold = true;
            this.textBox67.Style.Font.Name = "Century Schoolbook";
            this.textBox67.Style.Font.Size = Unit.Point(9D);
            this.textBox67.Style.TextAlign = HorizontalAlign.Center;
            this.textBox67.StyleName = "";
            this.textBox67.Value = "Comp. kW";
            this.textBox69.Name = "textBox69";
            this.textBox69.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox69.Style.Font.Bold = true;
            this.textBox69.Style.Font.Name = "Century Schoolbook";
            this.textBox69.Style.Font.Size = Unit.Point(9D);
            this.textBox69.Style.TextAlign = HorizontalAlign.Center;
            this.textBox69.StyleName = "";
            this.textBox69.Value = "Fan kW";
            this.textBox71.Name = "textBox71";
            this.textBox71.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox71.Style.Font.Bold = true;
            this.textBox71.Style.Font.Name = "Century Schoolbook";
            this.textBox71.Style.Font.Size = Unit.Point(9D);
            this.textBox71.Style.TextAlign = HorizontalAlign.Center;
            this.textBox71.StyleName = "";
            this.textBox71.Value = "EER";
            this.textBox73.Name = "textBox73";
            this.textBox73.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox73.Style.Font.Bold = true;
            this.textBox73.Style.Font.Name = "Century Schoolbook";
            this.textBox73.Style.Font.Size = Unit.Point(9D);
            this.textBox73.Style.TextAlign = HorizontalAlign.Center;
            this.textBox73.StyleName = "";
            this.textBox73.Value = "DB";
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox75.Style.Font.Bold = true;
            this.textBox75.Style.Font.Name = "Century Schoolbook";
            this.textBox75.Style.Font.Size = Unit.Point(9D);
            this.textBox75.Style.TextAlign = HorizontalAlign.Center;
            this.textBox75.StyleName = "";
            this.textBox75.Value = "GPM";
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox77.Style.Font.Bold = true;
            this.textBox77.Style.Font.Name = "Century Schoolbook";
            this.textBox77.Style.Font.Size = Unit.Point(9D);
            this.textBox77.Style.TextAlign = HorizontalAlign.Center;
            this.textBox77.StyleName = "";
            this.textBox77.Value = "EWT";
            this.textBox79.Name = "textBox79";
            this.textBox79.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox79.Style.Font.Bold = true;
            this.textBox79.Style.Font.Name = "Century Schoolbook";
            this.textBox79.Style.Font.Size = Unit.Point(9D);
            this.textBox79.Style.TextAlign = HorizontalAlign.Center;
            this.textBox79.StyleName = "";
            this.textBox79.Value = "LWT";
            this.pageHeaderSection1.Height = Unit.Inch(0.7D);
            this.pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
            this.textBox83,
            this.ptbQuanotoLogo,
            this.textBox89,
            this.textBox90});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.textBox83.CanShrink = true;
            this.textBox83.Culture = new System.Globalization.CultureInfo("aa-DJ");
            this.textBox83.Location = new PointU(Unit.Inch(4.3D), Unit.Inch(0D));
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new SizeU(Unit.Inch(3.701D), Unit.Inch(0.4D));
            this.textBox83.Style.Font.Name = "Arial Black";
            this.textBox83.Style.Font.Size = Unit.Point(20D);
            this.textBox83.Style.TextAlign = HorizontalAlign.Right;
            this.textBox83.TextWrap = true;
            this.textBox83.Value = "= Fields.Header.Title";
            this.ptbQuanotoLogo.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0D));
            this.ptbQuanotoLogo.MimeType = "";
            this.ptbQuanotoLogo.Name = "ptbQuanotoLogo";
            this.ptbQuanotoLogo.Size = new SizeU(Unit.Inch(1.2D), Unit.Inch(0.5D));
            this.ptbQuanotoLogo.Value = "= Fields.Header.QuanotoLogo";
            this.textBox89.Location = new PointU(Unit.Inch(6.801D), Unit.Inch(0.5D));
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new SizeU(Unit.Inch(1.2D), Unit.Inch(0.2D));
            this.textBox89.Style.Font.Name = "Arial";
            this.textBox89.Style.Font.Size = Unit.Point(7D);
            this.textBox89.Value = "=\"Page \" + PageNumber + \" Of \" + PageCount";
            this.textBox90.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0.5D));
            this.textBox90.Name = "textBox90";
            this.textBox90.Size = new SizeU(Unit.Inch(4.3D), Unit.Inch(0.2D));
            this.textBox90.Style.Font.Name = "Arial";
            this.textBox90.Style.Font.Size = Unit.Point(7D);
            this.textBox90.Style.TextAlign = HorizontalAlign.Left;
            this.textBox90.Value = "= Fields.Header.Address";
            this.detail.Height = Unit.Inch(5.9D);
            this.detail.Items.AddRange(new ReportItemBase[] {
            this.textBox7,
            this.textBox1,
            this.panel2,
            this.panel1,
            this.physicalSpecPnl,
            this.coolerPnl,
            this.condenserPnl,
            this.ratingPnl,
            this.electricalPnl,
            this.capacityStepsPnl,
            this.NPVLPointsPnl});
            this.detail.Name = "detail";
            this.textBox7.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(0.5D), Unit.Inch(0.2D));
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Century Schoolbook";
            this.textBox7.Style.TextAlign = HorizontalAlign.Center;
            this.textBox7.Value = "Tag:";
            this.textBox1.Location = new PointU(Unit.Inch(0.6D), Unit.Inch(0D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(Unit.Inch(1.3D), Unit.Inch(0.2D));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Name = "Century Schoolbook";
            this.textBox1.Style.Font.Size = Unit.Point(9D);
            this.textBox1.Style.TextAlign = HorizontalAlign.Left;
            this.textBox1.Value = "= Fields.UnitTag";
            this.panel2.Items.AddRange(new ReportItemBase[] {
            this.textBox5,
            this.table1});
            this.panel2.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.3D));
            this.panel2.Name = "panel2";
            this.panel2.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.36D));
            this.textBox5.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox5.Style.Font.Bold = true;
            this.textBox5.Style.Font.Name = "Century Schoolbook";
            this.textBox5.Style.Font.Size = Unit.Point(10D);
            this.textBox5.Style.TextAlign = HorizontalAlign.Center;
            this.textBox5.Value = "Job Information";
            this.table1.Bindings.Add(new Binding("DataSource", "= Fields.JobInfo"));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table1.Body.SetCellContent(0, 2, this.textBox32);
            this.table1.Body.SetCellContent(0, 0, this.textBox6);
            this.table1.Body.SetCellContent(0, 1, this.textBox2);
            this.table1.Body.SetCellContent(0, 3, this.textBox4);
            this.table1.Body.SetCellContent(0, 4, this.textBox3);
            tableGroup1.Name = "tableGroup3";
            tableGroup2.Name = "tableGroup4";
            tableGroup3.Name = "tableGroup5";
            tableGroup4.Name = "group2";
            tableGroup5.Name = "group3";
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnGroups.Add(tableGroup2);
            this.table1.ColumnGroups.Add(tableGroup3);
            this.table1.ColumnGroups.Add(tableGroup4);
            this.table1.ColumnGroups.Add(tableGroup5);
            this.table1.DataSource = this.odsUnitRatingChiller;
            this.table1.Items.AddRange(new ReportItemBase[] {
            this.textBox6,
            this.textBox2,
            this.textBox32,
            this.textBox4,
            this.textBox3});
            this.table1.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.table1.Name = "table1";
            tableGroup6.Groupings.Add(new Grouping(null));
            tableGroup6.Name = "detailTableGroup1";
            this.table1.RowGroups.Add(tableGroup6);
            this.table1.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox32.Style.Font.Name = "Century Schoolbook";
            this.textBox32.Style.Font.Size = Unit.Point(9D);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox6.Style.Font.Name = "Century Schoolbook";
            this.textBox6.Style.Font.Size = Unit.Point(9D);
            this.textBox6.StyleName = "";
            this.textBox6.Value = "= Fields.Field0";
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox2.Style.Font.Name = "Century Schoolbook";
            this.textBox2.Style.Font.Size = Unit.Point(9D);
            this.textBox2.StyleName = "";
            this.textBox2.Value = "= Fields.Field1";
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox4.Style.Font.Name = "Century Schoolbook";
            this.textBox4.Style.Font.Size = Unit.Point(9D);
            this.textBox4.StyleName = "";
            this.textBox4.Value = "= Fields.Field2";
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox3.Style.Font.Name = "Century Schoolbook";
            this.textBox3.Style.Font.Size = Unit.Point(9D);
            this.textBox3.StyleName = "";
            this.textBox3.Value = "= Fields.Field3";
            this.odsUnitRatingChiller.DataSource = typeof(UnitRatingChillerModel);
            this.odsUnitRatingChiller.Name = "odsUnitRatingChiller";
            this.panel1.Items.AddRange(new ReportItemBase[] {
            this.textBox14,
            this.serviceConitionTbl});
            this.panel1.Location = new PointU(Unit.Inch(0.001D), Unit.Inch(1.3D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.36D));
            this.textBox14.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox14.Style.Font.Bold = true;
            this.textBox14.Style.Font.Name = "Century Schoolbook";
            this.textBox14.Style.Font.Size = Unit.Point(10D);
            this.textBox14.Style.TextAlign = HorizontalAlign.Center;
            this.textBox14.Value = "Conditions of Service";
            this.serviceConitionTbl.Bindings.Add(new Binding("DataSource", "= Fields.ConditionsService"));
            this.serviceConitionTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.serviceConitionTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.serviceConitionTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.serviceConitionTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.serviceConitionTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.serviceConitionTbl.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.serviceConitionTbl.Body.SetCellContent(0, 2, this.textBox17);
            this.serviceConitionTbl.Body.SetCellContent(0, 0, this.textBox12);
            this.serviceConitionTbl.Body.SetCellContent(0, 1, this.textBox15);
            this.serviceConitionTbl.Body.SetCellContent(0, 3, this.textBox16);
            this.serviceConitionTbl.Body.SetCellContent(0, 4, this.textBox18);
            tableGroup7.Name = "tableGroup";
            tableGroup8.Name = "tableGroup1";
            tableGroup9.Name = "tableGroup2";
            tableGroup10.Name = "group";
            tableGroup11.Name = "group1";
            this.serviceConitionTbl.ColumnGroups.Add(tableGroup7);
            this.serviceConitionTbl.ColumnGroups.Add(tableGroup8);
            this.serviceConitionTbl.ColumnGroups.Add(tableGroup9);
            this.serviceConitionTbl.ColumnGroups.Add(tableGroup10);
            this.serviceConitionTbl.ColumnGroups.Add(tableGroup11);
            this.serviceConitionTbl.DataSource = this.odsUnitRatingChiller;
            this.serviceConitionTbl.Items.AddRange(new ReportItemBase[] {
            this.textBox12,
            this.textBox15,
            this.textBox17,
            this.textBox16,
            this.textBox18});
            this.serviceConitionTbl.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.serviceConitionTbl.Name = "serviceConitionTbl";
            tableGroup12.Groupings.Add(new Grouping(null));
            tableGroup12.Name = "detailTableGroup";
            this.serviceConitionTbl.RowGroups.Add(tableGroup12);
            this.serviceConitionTbl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox12.Style.Font.Name = "Century Schoolbook";
            this.textBox12.Style.Font.Size = Unit.Point(9D);
            this.textBox12.StyleName = "";
            this.textBox12.Value = "= Fields.Field0";
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox15.Style.Font.Name = "Century Schoolbook";
            this.textBox15.Style.Font.Size = Unit.Point(9D);
            this.textBox15.StyleName = "";
            this.textBox15.Value = "= Fields.Field1";
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox16.Style.Font.Name = "Century Schoolbook";
            this.textBox16.Style.Font.Size = Unit.Point(9D);
            this.textBox16.StyleName = "";
            this.textBox16.Value = "= Fields.Field2";
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox18.Style.Font.Name = "Century Schoolbook";
            this.textBox18.Style.Font.Size = Unit.Point(9D);
            this.textBox18.StyleName = "";
            this.textBox18.Value = "= Fields.Field3";
            this.physicalSpecPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox13,
            this.physicalSpecTbl});
            this.physicalSpecPnl.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.8D));
            this.physicalSpecPnl.Name = "physicalSpecPnl";
            this.physicalSpecPnl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.36D));
            this.textBox13.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox13.Style.Font.Bold = true;
            this.textBox13.Style.Font.Name = "Century Schoolbook";
            this.textBox13.Style.Font.Size = Unit.Point(10D);
            this.textBox13.Style.TextAlign = HorizontalAlign.Center;
            this.textBox13.Value = "Physical Specifications";
            this.physicalSpecTbl.Bindings.Add(new Binding("DataSource", "= Fields.PhysicalSpec"));
            this.physicalSpecTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.physicalSpecTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.physicalSpecTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.physicalSpecTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.physicalSpecTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.physicalSpecTbl.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.physicalSpecTbl.Body.SetCellContent(0, 2, this.textBox10);
            this.physicalSpecTbl.Body.SetCellContent(0, 0, this.textBox8);
            this.physicalSpecTbl.Body.SetCellContent(0, 1, this.textBox9);
            this.physicalSpecTbl.Body.SetCellContent(0, 3, this.textBox11);
            this.physicalSpecTbl.Body.SetCellContent(0, 4, this.textBox19);
            tableGroup13.Name = "tableGroup";
            tableGroup14.Name = "tableGroup1";
            tableGroup15.Name = "tableGroup2";
            tableGroup16.Name = "group";
            tableGroup17.Name = "group1";
            this.physicalSpecTbl.ColumnGroups.Add(tableGroup13);
            this.physicalSpecTbl.ColumnGroups.Add(tableGroup14);
            this.physicalSpecTbl.ColumnGroups.Add(tableGroup15);
            this.physicalSpecTbl.ColumnGroups.Add(tableGroup16);
            this.physicalSpecTbl.ColumnGroups.Add(tableGroup17);
            this.physicalSpecTbl.DataSource = this.odsUnitRatingChiller;
            this.physicalSpecTbl.Items.AddRange(new ReportItemBase[] {
            this.textBox8,
            this.textBox9,
            this.textBox10,
            this.textBox11,
            this.textBox19});
            this.physicalSpecTbl.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.physicalSpecTbl.Name = "physicalSpecTbl";
            tableGroup18.Groupings.Add(new Grouping(null));
            tableGroup18.Name = "detailTableGroup";
            this.physicalSpecTbl.RowGroups.Add(tableGroup18);
            this.physicalSpecTbl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox8.Style.Font.Name = "Century Schoolbook";
            this.textBox8.Style.Font.Size = Unit.Point(9D);
            this.textBox8.StyleName = "";
            this.textBox8.Value = "= Fields.Field0";
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox9.Style.Font.Name = "Century Schoolbook";
            this.textBox9.Style.Font.Size = Unit.Point(9D);
            this.textBox9.StyleName = "";
            this.textBox9.Value = "= Fields.Field1";
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox11.Style.Font.Name = "Century Schoolbook";
            this.textBox11.Style.Font.Size = Unit.Point(9D);
            this.textBox11.StyleName = "";
            this.textBox11.Value = "= Fields.Field2";
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox19.Style.Font.Name = "Century Schoolbook";
            this.textBox19.Style.Font.Size = Unit.Point(9D);
            this.textBox19.StyleName = "";
            this.textBox19.Value = "= Fields.Field3";
            this.coolerPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox25,
            this.coolerTbl});
            this.coolerPnl.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.8D));
            this.coolerPnl.Name = "coolerPnl";
            this.coolerPnl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.378D));
            this.textBox25.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox25.Style.Font.Bold = true;
            this.textBox25.Style.Font.Name = "Century Schoolbook";
            this.textBox25.Style.Font.Size = Unit.Point(10D);
            this.textBox25.Style.TextAlign = HorizontalAlign.Center;
            this.textBox25.Value = "Cooler";
            this.coolerTbl.Bindings.Add(new Binding("DataSource", "= Fields.Cooler"));
            this.coolerTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coolerTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coolerTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coolerTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coolerTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coolerTbl.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.198D)));
            this.coolerTbl.Body.SetCellContent(0, 2, this.textBox22);
            this.coolerTbl.Body.SetCellContent(0, 0, this.textBox20);
            this.coolerTbl.Body.SetCellContent(0, 1, this.textBox21);
            this.coolerTbl.Body.SetCellContent(0, 3, this.textBox23);
            this.coolerTbl.Body.SetCellContent(0, 4, this.textBox24);
            tableGroup19.Name = "tableGroup";
            tableGroup20.Name = "tableGroup1";
            tableGroup21.Name = "tableGroup2";
            tableGroup22.Name = "group";
            tableGroup23.Name = "group1";
            this.coolerTbl.ColumnGroups.Add(tableGroup19);
            this.coolerTbl.ColumnGroups.Add(tableGroup20);
            this.coolerTbl.ColumnGroups.Add(tableGroup21);
            this.coolerTbl.ColumnGroups.Add(tableGroup22);
            this.coolerTbl.ColumnGroups.Add(tableGroup23);
            this.coolerTbl.DataSource = this.odsUnitRatingChiller;
            this.coolerTbl.Items.AddRange(new ReportItemBase[] {
            this.textBox20,
            this.textBox21,
            this.textBox22,
            this.textBox23,
            this.textBox24});
            this.coolerTbl.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.coolerTbl.Name = "coolerTbl";
            tableGroup24.Groupings.Add(new Grouping(null));
            tableGroup24.Name = "detailTableGroup";
            this.coolerTbl.RowGroups.Add(tableGroup24);
            this.coolerTbl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.198D));
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.198D));
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.198D));
            this.textBox20.Style.Font.Name = "Century Schoolbook";
            this.textBox20.Style.Font.Size = Unit.Point(9D);
            this.textBox20.StyleName = "";
            this.textBox20.Value = "= Fields.Field0";
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.198D));
            this.textBox21.Style.Font.Name = "Century Schoolbook";
            this.textBox21.Style.Font.Size = Unit.Point(9D);
            this.textBox21.StyleName = "";
            this.textBox21.Value = "= Fields.Field1";
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.198D));
            this.textBox23.Style.Font.Name = "Century Schoolbook";
            this.textBox23.Style.Font.Size = Unit.Point(9D);
            this.textBox23.StyleName = "";
            this.textBox23.Value = "= Fields.Field2";
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.198D));
            this.textBox24.Style.Font.Name = "Century Schoolbook";
            this.textBox24.Style.Font.Size = Unit.Point(9D);
            this.textBox24.StyleName = "";
            this.textBox24.Value = "= Fields.Field3";
            this.condenserPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox31,
            this.condenserTbl});
            this.condenserPnl.Location = new PointU(Unit.Inch(0.001D), Unit.Inch(2.3D));
            this.condenserPnl.Name = "condenserPnl";
            this.condenserPnl.Size = new SizeU(Unit.Inch(8.1D), Unit.Inch(0.36D));
            this.textBox31.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox31.Style.Font.Bold = true;
            this.textBox31.Style.Font.Name = "Century Schoolbook";
            this.textBox31.Style.Font.Size = Unit.Point(10D);
            this.textBox31.Style.TextAlign = HorizontalAlign.Center;
            this.textBox31.Value = "Condenser";
            this.condenserTbl.Bindings.Add(new Binding("DataSource", "= Fields.Condenser"));
            this.condenserTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.condenserTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.condenserTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.condenserTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.condenserTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.condenserTbl.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.condenserTbl.Body.SetCellContent(0, 2, this.textBox28);
            this.condenserTbl.Body.SetCellContent(0, 0, this.textBox26);
            this.condenserTbl.Body.SetCellContent(0, 1, this.textBox27);
            this.condenserTbl.Body.SetCellContent(0, 3, this.textBox29);
            this.condenserTbl.Body.SetCellContent(0, 4, this.textBox30);
            tableGroup25.Name = "tableGroup";
            tableGroup26.Name = "tableGroup1";
            tableGroup27.Name = "tableGroup2";
            tableGroup28.Name = "group";
            tableGroup29.Name = "group1";
            this.condenserTbl.ColumnGroups.Add(tableGroup25);
            this.condenserTbl.ColumnGroups.Add(tableGroup26);
            this.condenserTbl.ColumnGroups.Add(tableGroup27);
            this.condenserTbl.ColumnGroups.Add(tableGroup28);
            this.condenserTbl.ColumnGroups.Add(tableGroup29);
            this.condenserTbl.DataSource = this.odsUnitRatingChiller;
            this.condenserTbl.Items.AddRange(new ReportItemBase[] {
            this.textBox26,
            this.textBox27,
            this.textBox28,
            this.textBox29,
            this.textBox30});
            this.condenserTbl.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.condenserTbl.Name = "condenserTbl";
            tableGroup30.Groupings.Add(new Grouping(null));
            tableGroup30.Name = "detailTableGroup";
            this.condenserTbl.RowGroups.Add(tableGroup30);
            this.condenserTbl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox26.Style.Font.Name = "Century Schoolbook";
            this.textBox26.Style.Font.Size = Unit.Point(9D);
            this.textBox26.StyleName = "";
            this.textBox26.Value = "= Fields.Field0";
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox27.Style.Font.Name = "Century Schoolbook";
            this.textBox27.Style.Font.Size = Unit.Point(9D);
            this.textBox27.StyleName = "";
            this.textBox27.Value = "= Fields.Field1";
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox29.Style.Font.Name = "Century Schoolbook";
            this.textBox29.Style.Font.Size = Unit.Point(9D);
            this.textBox29.StyleName = "";
            this.textBox29.Value = "= Fields.Field2";
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox30.Style.Font.Name = "Century Schoolbook";
            this.textBox30.Style.Font.Size = Unit.Point(9D);
            this.textBox30.StyleName = "";
            this.textBox30.Value = "= Fields.Field3";
            this.ratingPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox33,
            this.AHRIBox,
            this.ratingNoteTxtBox,
            this.table6});
            this.ratingPnl.Location = new PointU(Unit.Inch(0D), Unit.Inch(2.8D));
            this.ratingPnl.Name = "ratingPnl";
            this.ratingPnl.Size = new SizeU(Unit.Inch(8.001D), Unit.Inch(0.922D));
            this.textBox33.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox33.Name = "textBox33";
            this.textBox33.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox33.Style.Font.Bold = true;
            this.textBox33.Style.Font.Name = "Century Schoolbook";
            this.textBox33.Style.Font.Size = Unit.Point(10D);
            this.textBox33.Style.TextAlign = HorizontalAlign.Center;
            this.textBox33.Value = "Rating Information";
            this.AHRIBox.Location = new PointU(Unit.Inch(3.6D), Unit.Inch(0.18D));
            this.AHRIBox.Name = "AHRIBox";
            this.AHRIBox.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.382D));
            this.ratingNoteTxtBox.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.742D));
            this.ratingNoteTxtBox.Name = "ratingNoteTxtBox";
            this.ratingNoteTxtBox.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.ratingNoteTxtBox.Style.Font.Name = "Century Schoolbook";
            this.ratingNoteTxtBox.Style.Font.Size = Unit.Point(9D);
            this.ratingNoteTxtBox.Value = "= Fields.RatingNote";
            this.table6.Bindings.Add(new Binding("DataSource", "= Fields.RatingInfo"));
            this.table6.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table6.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table6.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table6.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table6.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table6.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table6.Body.SetCellContent(0, 2, this.textBox108);
            this.table6.Body.SetCellContent(0, 0, this.textBox106);
            this.table6.Body.SetCellContent(0, 1, this.textBox36);
            this.table6.Body.SetCellContent(0, 3, this.textBox38);
            this.table6.Body.SetCellContent(0, 4, this.textBox35);
            tableGroup31.Name = "tableGroup6";
            tableGroup32.Name = "tableGroup7";
            tableGroup33.Name = "tableGroup8";
            tableGroup34.Name = "group4";
            tableGroup35.Name = "group5";
            this.table6.ColumnGroups.Add(tableGroup31);
            this.table6.ColumnGroups.Add(tableGroup32);
            this.table6.ColumnGroups.Add(tableGroup33);
            this.table6.ColumnGroups.Add(tableGroup34);
            this.table6.ColumnGroups.Add(tableGroup35);
            this.table6.DataSource = this.odsUnitRatingChiller;
            this.table6.Items.AddRange(new ReportItemBase[] {
            this.textBox106,
            this.textBox36,
            this.textBox108,
            this.textBox38,
            this.textBox35});
            this.table6.Location = new PointU(Unit.Inch(0.001D), Unit.Inch(0.562D));
            this.table6.Name = "table6";
            tableGroup36.Groupings.Add(new Grouping(null));
            tableGroup36.Name = "detailTableGroup2";
            this.table6.RowGroups.Add(tableGroup36);
            this.table6.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox108.Name = "textBox108";
            this.textBox108.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox108.Style.Font.Name = "Century Schoolbook";
            this.textBox108.Style.Font.Size = Unit.Point(9D);
            this.textBox106.Location = new PointU(Unit.Inch(3.999D), Unit.Inch(0.038D));
            this.textBox106.Name = "textBox106";
            this.textBox106.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox106.Style.Font.Name = "Century Schoolbook";
            this.textBox106.Style.Font.Size = Unit.Point(9D);
            this.textBox106.StyleName = "";
            this.textBox106.Value = "= Fields.Field0";
            this.textBox36.Location = new PointU(Unit.Inch(3.999D), Unit.Inch(0.038D));
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox36.Style.Font.Italic = true;
            this.textBox36.Style.Font.Name = "Century Schoolbook";
            this.textBox36.Style.Font.Size = Unit.Point(9D);
            this.textBox36.StyleName = "";
            this.textBox36.Value = "= Fields.Field1";
            this.textBox38.Location = new PointU(Unit.Inch(3.999D), Unit.Inch(0.038D));
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox38.Style.Font.Italic = true;
            this.textBox38.Style.Font.Name = "Century Schoolbook";
            this.textBox38.Style.Font.Size = Unit.Point(9D);
            this.textBox38.StyleName = "";
            this.textBox38.Value = "= Fields.Field2";
            this.textBox35.Location = new PointU(Unit.Inch(3.999D), Unit.Inch(0.038D));
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox35.Style.Font.Name = "Century Schoolbook";
            this.textBox35.Style.Font.Size = Unit.Point(9D);
            this.textBox35.StyleName = "";
            this.textBox35.Value = "= Fields.Field3";
            this.electricalPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox39,
            this.table2,
            this.table3});
            this.electricalPnl.Location = new PointU(Unit.Inch(0.001D), Unit.Inch(3.8D));
            this.electricalPnl.Name = "electricalPnl";
            this.electricalPnl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.8D));
            this.textBox39.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox39.Style.Font.Bold = true;
            this.textBox39.Style.Font.Name = "Century Schoolbook";
            this.textBox39.Style.Font.Size = Unit.Point(10D);
            this.textBox39.Style.TextAlign = HorizontalAlign.Center;
            this.textBox39.Value = "Electrical Characteristic";
            this.table2.Bindings.Add(new Binding("DataSource", "= Fields.ElectricalCharacteristic"));
            this.table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table2.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table2.Body.SetCellContent(0, 2, this.textBox44);
            this.table2.Body.SetCellContent(0, 0, this.textBox59);
            this.table2.Body.SetCellContent(0, 1, this.textBox40);
            this.table2.Body.SetCellContent(0, 3, this.textBox42);
            this.table2.Body.SetCellContent(0, 4, this.textBox41);
            tableGroup37.Name = "tableGroup9";
            tableGroup38.Name = "tableGroup10";
            tableGroup39.Name = "tableGroup11";
            tableGroup40.Name = "group6";
            tableGroup41.Name = "group7";
            this.table2.ColumnGroups.Add(tableGroup37);
            this.table2.ColumnGroups.Add(tableGroup38);
            this.table2.ColumnGroups.Add(tableGroup39);
            this.table2.ColumnGroups.Add(tableGroup40);
            this.table2.ColumnGroups.Add(tableGroup41);
            this.table2.DataSource = this.odsUnitRatingChiller;
            this.table2.Items.AddRange(new ReportItemBase[] {
            this.textBox59,
            this.textBox40,
            this.textBox44,
            this.textBox42,
            this.textBox41});
            this.table2.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.18D));
            this.table2.Name = "table2";
            tableGroup42.Groupings.Add(new Grouping(null));
            tableGroup42.Name = "detailTableGroup3";
            this.table2.RowGroups.Add(tableGroup42);
            this.table2.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.18D));
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox44.Style.Font.Name = "Century Schoolbook";
            this.textBox44.Style.Font.Size = Unit.Point(9D);
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox59.Style.Font.Name = "Century Schoolbook";
            this.textBox59.Style.Font.Size = Unit.Point(9D);
            this.textBox59.StyleName = "";
            this.textBox59.Value = "= Fields.Field0";
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox40.Style.Font.Name = "Century Schoolbook";
            this.textBox40.Style.Font.Size = Unit.Point(9D);
            this.textBox40.StyleName = "";
            this.textBox40.Value = "= Fields.Field1";
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox42.Style.Font.Italic = true;
            this.textBox42.Style.Font.Name = "Century Schoolbook";
            this.textBox42.Style.Font.Size = Unit.Point(9D);
            this.textBox42.StyleName = "";
            this.textBox42.Value = "= Fields.Field2";
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox41.Style.Font.Name = "Century Schoolbook";
            this.textBox41.Style.Font.Size = Unit.Point(9D);
            this.textBox41.StyleName = "";
            this.textBox41.Value = "= Fields.Field3";
            this.table3.Bindings.Add(new Binding("DataSource", "= Fields.ElectricalTable"));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table3.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table3.Body.SetCellContent(0, 0, this.textBox107);
            this.table3.Body.SetCellContent(0, 1, this.textBox45);
            this.table3.Body.SetCellContent(0, 2, this.textBox47);
            this.table3.Body.SetCellContent(0, 3, this.textBox49);
            this.table3.Body.SetCellContent(0, 4, this.textBox51);
            this.table3.Body.SetCellContent(0, 5, this.textBox53);
            this.table3.Body.SetCellContent(0, 6, this.textBox55);
            this.table3.Body.SetCellContent(0, 7, this.textBox57);
            tableGroup43.Name = "tableGroup12";
            tableGroup43.ReportItem = this.textBox43;
            tableGroup44.Name = "tableGroup13";
            tableGroup44.ReportItem = this.textBox46;
            tableGroup45.Name = "tableGroup14";
            tableGroup45.ReportItem = this.textBox48;
            tableGroup46.Name = "group8";
            tableGroup46.ReportItem = this.textBox50;
            tableGroup47.Name = "group9";
            tableGroup47.ReportItem = this.textBox52;
            tableGroup48.Name = "group10";
            tableGroup48.ReportItem = this.textBox54;
            tableGroup49.Name = "group11";
            tableGroup49.ReportItem = this.textBox56;
            tableGroup50.Name = "group12";
            tableGroup50.ReportItem = this.textBox58;
            this.table3.ColumnGroups.Add(tableGroup43);
            this.table3.ColumnGroups.Add(tableGroup44);
            this.table3.ColumnGroups.Add(tableGroup45);
            this.table3.ColumnGroups.Add(tableGroup46);
            this.table3.ColumnGroups.Add(tableGroup47);
            this.table3.ColumnGroups.Add(tableGroup48);
            this.table3.ColumnGroups.Add(tableGroup49);
            this.table3.ColumnGroups.Add(tableGroup50);
            this.table3.DataSource = this.odsUnitRatingChiller;
            this.table3.Items.AddRange(new ReportItemBase[] {
            this.textBox107,
            this.textBox45,
            this.textBox47,
            this.textBox49,
            this.textBox51,
            this.textBox53,
            this.textBox55,
            this.textBox57,
            this.textBox43,
            this.textBox46,
            this.textBox48,
            this.textBox50,
            this.textBox52,
            this.textBox54,
            this.textBox56,
            this.textBox58});
            this.table3.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.44D));
            this.table3.Name = "table3";
            tableGroup51.Groupings.Add(new Grouping(null));
            tableGroup51.Name = "detailTableGroup4";
            this.table3.RowGroups.Add(tableGroup51);
            this.table3.Size = new SizeU(Unit.Inch(7.2D), Unit.Inch(0.36D));
            this.textBox107.Name = "textBox107";
            this.textBox107.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.18D));
            this.textBox107.Style.Font.Name = "Century Schoolbook";
            this.textBox107.Style.Font.Size = Unit.Point(9D);
            this.textBox107.StyleName = "";
            this.textBox107.Value = "= Fields.Field0";
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox45.Style.Font.Name = "Century Schoolbook";
            this.textBox45.Style.Font.Size = Unit.Point(9D);
            this.textBox45.StyleName = "";
            this.textBox45.Value = "= Fields.Field1";
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox47.Style.Font.Name = "Century Schoolbook";
            this.textBox47.Style.Font.Size = Unit.Point(9D);
            this.textBox47.StyleName = "";
            this.textBox47.Value = "= Fields.Field2";
            this.textBox49.Name = "textBox49";
            this.textBox49.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox49.Style.Font.Name = "Century Schoolbook";
            this.textBox49.Style.Font.Size = Unit.Point(9D);
            this.textBox49.StyleName = "";
            this.textBox49.Value = "= Fields.Field3";
            this.textBox51.Name = "textBox51";
            this.textBox51.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox51.Style.Font.Name = "Century Schoolbook";
            this.textBox51.Style.Font.Size = Unit.Point(9D);
            this.textBox51.StyleName = "";
            this.textBox51.Value = "= Fields.Field4";
            this.textBox53.Name = "textBox53";
            this.textBox53.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox53.Style.Font.Name = "Century Schoolbook";
            this.textBox53.Style.Font.Size = Unit.Point(9D);
            this.textBox53.StyleName = "";
            this.textBox53.Value = "= Fields.Field5";
            this.textBox55.Name = "textBox55";
            this.textBox55.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox55.Style.Font.Name = "Century Schoolbook";
            this.textBox55.Style.Font.Size = Unit.Point(9D);
            this.textBox55.StyleName = "";
            this.textBox55.Value = "= Fields.Field6";
            this.textBox57.Name = "textBox57";
            this.textBox57.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox57.Style.Font.Name = "Century Schoolbook";
            this.textBox57.Style.Font.Size = Unit.Point(9D);
            this.textBox57.StyleName = "";
            this.textBox57.Value = "= Fields.Field7";
            this.capacityStepsPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox81,
            this.table5});
            this.capacityStepsPnl.Location = new PointU(Unit.Inch(0D), Unit.Inch(5.3D));
            this.capacityStepsPnl.Name = "capacityStepsPnl";
            this.capacityStepsPnl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.6D));
            this.textBox81.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox81.Style.Font.Bold = true;
            this.textBox81.Style.Font.Name = "Century Schoolbook";
            this.textBox81.Style.Font.Size = Unit.Point(10D);
            this.textBox81.Style.TextAlign = HorizontalAlign.Center;
            this.textBox81.Value = "Capacity Steps";
            this.table5.Bindings.Add(new Binding("DataSource", "= Fields.CapacitySteps"));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.727D)));
            this.table5.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table5.Body.SetCellContent(0, 0, this.textBox80);
            this.table5.Body.SetCellContent(0, 1, this.textBox82);
            this.table5.Body.SetCellContent(0, 2, this.textBox84);
            this.table5.Body.SetCellContent(0, 3, this.textBox85);
            this.table5.Body.SetCellContent(0, 4, this.textBox86);
            this.table5.Body.SetCellContent(0, 5, this.textBox87);
            this.table5.Body.SetCellContent(0, 6, this.textBox88);
            this.table5.Body.SetCellContent(0, 7, this.textBox91);
            this.table5.Body.SetCellContent(0, 8, this.textBox92);
            this.table5.Body.SetCellContent(0, 9, this.textBox93);
            this.table5.Body.SetCellContent(0, 10, this.textBox94);
            tableGroup52.Name = "tableGroup15";
            tableGroup52.ReportItem = this.textBox95;
            tableGroup53.Name = "tableGroup16";
            tableGroup53.ReportItem = this.textBox96;
            tableGroup54.Name = "tableGroup17";
            tableGroup54.ReportItem = this.textBox97;
            tableGroup55.Name = "group13";
            tableGroup55.ReportItem = this.textBox98;
            tableGroup56.Name = "group14";
            tableGroup56.ReportItem = this.textBox99;
            tableGroup57.Name = "group15";
            tableGroup57.ReportItem = this.textBox100;
            tableGroup58.Name = "group16";
            tableGroup58.ReportItem = this.textBox101;
            tableGroup59.Name = "group17";
            tableGroup59.ReportItem = this.textBox102;
            tableGroup60.Name = "group18";
            tableGroup60.ReportItem = this.textBox103;
            tableGroup61.Name = "group19";
            tableGroup61.ReportItem = this.textBox104;
            tableGroup62.Name = "group20";
            tableGroup62.ReportItem = this.textBox105;
            this.table5.ColumnGroups.Add(tableGroup52);
            this.table5.ColumnGroups.Add(tableGroup53);
            this.table5.ColumnGroups.Add(tableGroup54);
            this.table5.ColumnGroups.Add(tableGroup55);
            this.table5.ColumnGroups.Add(tableGroup56);
            this.table5.ColumnGroups.Add(tableGroup57);
            this.table5.ColumnGroups.Add(tableGroup58);
            this.table5.ColumnGroups.Add(tableGroup59);
            this.table5.ColumnGroups.Add(tableGroup60);
            this.table5.ColumnGroups.Add(tableGroup61);
            this.table5.ColumnGroups.Add(tableGroup62);
            this.table5.DataSource = this.odsUnitRatingChiller;
            this.table5.Items.AddRange(new ReportItemBase[] {
            this.textBox80,
            this.textBox82,
            this.textBox84,
            this.textBox85,
            this.textBox86,
            this.textBox87,
            this.textBox88,
            this.textBox91,
            this.textBox92,
            this.textBox93,
            this.textBox94,
            this.textBox95,
            this.textBox96,
            this.textBox97,
            this.textBox98,
            this.textBox99,
            this.textBox100,
            this.textBox101,
            this.textBox102,
            this.textBox103,
            this.textBox104,
            this.textBox105});
            this.table5.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.24D));
            this.table5.Name = "table5";
            tableGroup63.Groupings.Add(new Grouping(null));
            tableGroup63.Name = "detailTableGroup5";
            this.table5.RowGroups.Add(tableGroup63);
            this.table5.Size = new SizeU(Unit.Inch(7.997D), Unit.Inch(0.36D));
            this.textBox80.Name = "textBox80";
            this.textBox80.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox80.Style.Font.Name = "Century Schoolbook";
            this.textBox80.Style.Font.Size = Unit.Point(8D);
            this.textBox80.Style.TextAlign = HorizontalAlign.Center;
            this.textBox80.StyleName = "";
            this.textBox80.Value = "= Fields.Field0";
            this.textBox82.Name = "textBox82";
            this.textBox82.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox82.Style.Font.Name = "Century Schoolbook";
            this.textBox82.Style.Font.Size = Unit.Point(8D);
            this.textBox82.Style.TextAlign = HorizontalAlign.Center;
            this.textBox82.StyleName = "";
            this.textBox82.Value = "= Fields.Field1";
            this.textBox84.Name = "textBox84";
            this.textBox84.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox84.Style.Font.Name = "Century Schoolbook";
            this.textBox84.Style.Font.Size = Unit.Point(8D);
            this.textBox84.Style.TextAlign = HorizontalAlign.Center;
            this.textBox84.StyleName = "";
            this.textBox84.Value = "= Fields.Field2";
            this.textBox85.Name = "textBox85";
            this.textBox85.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox85.Style.Font.Name = "Century Schoolbook";
            this.textBox85.Style.Font.Size = Unit.Point(8D);
            this.textBox85.Style.TextAlign = HorizontalAlign.Center;
            this.textBox85.StyleName = "";
            this.textBox85.Value = "= Fields.Field3";
            this.textBox86.Name = "textBox86";
            this.textBox86.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox86.Style.Font.Name = "Century Schoolbook";
            this.textBox86.Style.Font.Size = Unit.Point(8D);
            this.textBox86.Style.TextAlign = HorizontalAlign.Center;
            this.textBox86.StyleName = "";
            this.textBox86.Value = "= Fields.Field4";
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox87.Style.Font.Name = "Century Schoolbook";
            this.textBox87.Style.Font.Size = Unit.Point(8D);
            this.textBox87.Style.TextAlign = HorizontalAlign.Center;
            this.textBox87.StyleName = "";
            this.textBox87.Value = "= Fields.Field5";
            this.textBox88.Name = "textBox88";
            this.textBox88.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox88.Style.Font.Name = "Century Schoolbook";
            this.textBox88.Style.Font.Size = Unit.Point(8D);
            this.textBox88.Style.TextAlign = HorizontalAlign.Center;
            this.textBox88.StyleName = "";
            this.textBox88.Value = "= Fields.Field6";
            this.textBox91.Name = "textBox91";
            this.textBox91.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox91.Style.Font.Name = "Century Schoolbook";
            this.textBox91.Style.Font.Size = Unit.Point(8D);
            this.textBox91.Style.TextAlign = HorizontalAlign.Center;
            this.textBox91.StyleName = "";
            this.textBox91.Value = "= Fields.Field7";
            this.textBox92.Name = "textBox92";
            this.textBox92.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox92.Style.Font.Name = "Century Schoolbook";
            this.textBox92.Style.Font.Size = Unit.Point(8D);
            this.textBox92.Style.TextAlign = HorizontalAlign.Center;
            this.textBox92.StyleName = "";
            this.textBox92.Value = "= Fields.Field8";
            this.textBox93.Name = "textBox93";
            this.textBox93.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox93.Style.Font.Name = "Century Schoolbook";
            this.textBox93.Style.Font.Size = Unit.Point(8D);
            this.textBox93.Style.TextAlign = HorizontalAlign.Center;
            this.textBox93.StyleName = "";
            this.textBox93.Value = "= Fields.Field9";
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new SizeU(Unit.Inch(0.727D), Unit.Inch(0.18D));
            this.textBox94.Style.Font.Name = "Century Schoolbook";
            this.textBox94.Style.Font.Size = Unit.Point(8D);
            this.textBox94.Style.TextAlign = HorizontalAlign.Center;
            this.textBox94.StyleName = "";
            this.textBox94.Value = "= Fields.FieldExtra0";
            this.NPVLPointsPnl.Items.AddRange(new ReportItemBase[] {
            this.textBox60,
            this.table4});
            this.NPVLPointsPnl.Location = new PointU(Unit.Inch(0D), Unit.Inch(4.66D));
            this.NPVLPointsPnl.Name = "NPVLPointsPnl";
            this.NPVLPointsPnl.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.6D));
            this.textBox60.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox60.Name = "textBox60";
            this.textBox60.Size = new SizeU(Unit.Inch(3.2D), Unit.Inch(0.18D));
            this.textBox60.Style.Font.Bold = true;
            this.textBox60.Style.Font.Name = "Century Schoolbook";
            this.textBox60.Style.Font.Size = Unit.Point(10D);
            this.textBox60.Style.TextAlign = HorizontalAlign.Center;
            this.textBox60.Value = "NPVL Points";
            this.table4.Bindings.Add(new Binding("DataSource", "= Fields.NPLVPoints"));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
            this.table4.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18D)));
            this.table4.Body.SetCellContent(0, 0, this.textBox34);
            this.table4.Body.SetCellContent(0, 1, this.textBox62);
            this.table4.Body.SetCellContent(0, 2, this.textBox64);
            this.table4.Body.SetCellContent(0, 3, this.textBox66);
            this.table4.Body.SetCellContent(0, 4, this.textBox68);
            this.table4.Body.SetCellContent(0, 5, this.textBox70);
            this.table4.Body.SetCellContent(0, 6, this.textBox72);
            this.table4.Body.SetCellContent(0, 7, this.textBox74);
            this.table4.Body.SetCellContent(0, 8, this.textBox76);
            this.table4.Body.SetCellContent(0, 9, this.textBox78);
            tableGroup64.Name = "tableGroup15";
            tableGroup64.ReportItem = this.textBox61;
            tableGroup65.Name = "tableGroup16";
            tableGroup65.ReportItem = this.textBox63;
            tableGroup66.Name = "tableGroup17";
            tableGroup66.ReportItem = this.textBox65;
            tableGroup67.Name = "group13";
            tableGroup67.ReportItem = this.textBox67;
            tableGroup68.Name = "group14";
            tableGroup68.ReportItem = this.textBox69;
            tableGroup69.Name = "group15";
            tableGroup69.ReportItem = this.textBox71;
            tableGroup70.Name = "group16";
            tableGroup70.ReportItem = this.textBox73;
            tableGroup71.Name = "group17";
            tableGroup71.ReportItem = this.textBox75;
            tableGroup72.Name = "group18";
            tableGroup72.ReportItem = this.textBox77;
            tableGroup73.Name = "group19";
            tableGroup73.ReportItem = this.textBox79;
            this.table4.ColumnGroups.Add(tableGroup64);
            this.table4.ColumnGroups.Add(tableGroup65);
            this.table4.ColumnGroups.Add(tableGroup66);
            this.table4.ColumnGroups.Add(tableGroup67);
            this.table4.ColumnGroups.Add(tableGroup68);
            this.table4.ColumnGroups.Add(tableGroup69);
            this.table4.ColumnGroups.Add(tableGroup70);
            this.table4.ColumnGroups.Add(tableGroup71);
            this.table4.ColumnGroups.Add(tableGroup72);
            this.table4.ColumnGroups.Add(tableGroup73);
            this.table4.DataSource = this.odsUnitRatingChiller;
            this.table4.Items.AddRange(new ReportItemBase[] {
            this.textBox34,
            this.textBox62,
            this.textBox64,
            this.textBox66,
            this.textBox68,
            this.textBox70,
            this.textBox72,
            this.textBox74,
            this.textBox76,
            this.textBox78,
            this.textBox61,
            this.textBox63,
            this.textBox65,
            this.textBox67,
            this.textBox69,
            this.textBox71,
            this.textBox73,
            this.textBox75,
            this.textBox77,
            this.textBox79});
            this.table4.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.24D));
            this.table4.Name = "table4";
            tableGroup74.Groupings.Add(new Grouping(null));
            tableGroup74.Name = "detailTableGroup5";
            this.table4.RowGroups.Add(tableGroup74);
            this.table4.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.36D));
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox34.Style.Font.Name = "Century Schoolbook";
            this.textBox34.Style.Font.Size = Unit.Point(9D);
            this.textBox34.Style.TextAlign = HorizontalAlign.Center;
            this.textBox34.StyleName = "";
            this.textBox34.Value = "= Fields.Field0";
            this.textBox62.Name = "textBox62";
            this.textBox62.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox62.Style.Font.Name = "Century Schoolbook";
            this.textBox62.Style.Font.Size = Unit.Point(9D);
            this.textBox62.Style.TextAlign = HorizontalAlign.Center;
            this.textBox62.StyleName = "";
            this.textBox62.Value = "= Fields.Field1";
            this.textBox64.Name = "textBox64";
            this.textBox64.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox64.Style.Font.Name = "Century Schoolbook";
            this.textBox64.Style.Font.Size = Unit.Point(9D);
            this.textBox64.Style.TextAlign = HorizontalAlign.Center;
            this.textBox64.StyleName = "";
            this.textBox64.Value = "= Fields.Field2";
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox66.Style.Font.Name = "Century Schoolbook";
            this.textBox66.Style.Font.Size = Unit.Point(9D);
            this.textBox66.Style.TextAlign = HorizontalAlign.Center;
            this.textBox66.StyleName = "";
            this.textBox66.Value = "= Fields.Field3";
            this.textBox68.Name = "textBox68";
            this.textBox68.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox68.Style.Font.Name = "Century Schoolbook";
            this.textBox68.Style.Font.Size = Unit.Point(9D);
            this.textBox68.Style.TextAlign = HorizontalAlign.Center;
            this.textBox68.StyleName = "";
            this.textBox68.Value = "= Fields.Field4";
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox70.Style.Font.Name = "Century Schoolbook";
            this.textBox70.Style.Font.Size = Unit.Point(9D);
            this.textBox70.Style.TextAlign = HorizontalAlign.Center;
            this.textBox70.StyleName = "";
            this.textBox70.Value = "= Fields.Field5";
            this.textBox72.Name = "textBox72";
            this.textBox72.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox72.Style.Font.Name = "Century Schoolbook";
            this.textBox72.Style.Font.Size = Unit.Point(9D);
            this.textBox72.Style.TextAlign = HorizontalAlign.Center;
            this.textBox72.StyleName = "";
            this.textBox72.Value = "= Fields.Field6";
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox74.Style.Font.Name = "Century Schoolbook";
            this.textBox74.Style.Font.Size = Unit.Point(9D);
            this.textBox74.Style.TextAlign = HorizontalAlign.Center;
            this.textBox74.StyleName = "";
            this.textBox74.Value = "= Fields.Field7";
            this.textBox76.Name = "textBox76";
            this.textBox76.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox76.Style.Font.Name = "Century Schoolbook";
            this.textBox76.Style.Font.Size = Unit.Point(9D);
            this.textBox76.Style.TextAlign = HorizontalAlign.Center;
            this.textBox76.StyleName = "";
            this.textBox76.Value = "= Fields.Field8";
            this.textBox78.Name = "textBox78";
            this.textBox78.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.18D));
            this.textBox78.Style.Font.Name = "Century Schoolbook";
            this.textBox78.Style.Font.Size = Unit.Point(9D);
            this.textBox78.Style.TextAlign = HorizontalAlign.Center;
            this.textBox78.StyleName = "";
            this.textBox78.Value = "= Fields.Field9";
            this.pageFooterSection1.Height = Unit.Inch(0.1D);
            this.pageFooterSection1.Items.AddRange(new ReportItemBase[] {
            this.textBox109,
            this.textBox37});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.textBox37.Location = new PointU(Unit.Inch(4.976D), Unit.Inch(0D));
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new SizeU(Unit.Inch(3.021D), Unit.Inch(0.097D));
            this.textBox37.Style.Font.Bold = true;
            this.textBox37.Style.Font.Name = "Times New Roman";
            this.textBox37.Style.Font.Size = Unit.Point(6D);
            this.textBox37.Style.TextAlign = HorizontalAlign.Right;
            this.textBox37.StyleName = "";
            this.textBox37.Value = "=\"Date Printed:\" + Now()";
            this.textBox109.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.textBox109.Name = "textBox109";
            this.textBox109.Size = new SizeU(Unit.Inch(3.021D), Unit.Inch(0.098D));
            this.textBox109.Style.Font.Bold = true;
            this.textBox109.Style.Font.Name = "Times New Roman";
            this.textBox109.Style.Font.Size = Unit.Point(6D);
            this.textBox109.Value = "Date Created/Modified: 5/9/2019 2:45:59 PM(OSN# 0123456)";
            this.DataSource = this.odsUnitRatingChiller;
            this.Items.AddRange(new ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "UnitRatingChiller";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new MarginsU(Unit.Inch(0.2D), Unit.Inch(0.2D), Unit.Inch(0.2D), Unit.Inch(0.2D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            this.StyleSheet.AddRange(new StyleRule[] {
            styleRule1});
            this.Width = Unit.Inch(8.101D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
