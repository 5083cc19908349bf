/*
 * Builds a Telerik report over an OrderFormModel. Each constructor runs InitializeComponent to
 * create the report items held in the fields below and stores the model. It then points three
 * object data sources at the model itself, its OrderDetails and its AdditionalUnitInfos. Two setup
 * steps run in both constructors: one hides the third row group of the second-page summary table
 * when textBox104 has no value, and the other relabels the multiplier and recomputes Multiplier
 * from the totals when the model is not a job multiplier. The parameterless constructor works on a
 * fresh, default model and also calls InitializeSelectCommands.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using QUANOTO.Engine.Report.DataService.Model;
    using QUANOTO.Extensions;

    /// <summary>
    /// Summary description for OrderForm.
    /// </summary>
    public partial class OrderForm : Telerik.Reporting.Report
    {
        /// <summary>
        /// Model behind every data source of the report. Each constructor assigns it once, and
        /// because it is readonly it cannot be swapped afterwards, so a different model needs a new
        /// OrderForm.
        /// </summary>
        private readonly OrderFormModel _model;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox textBox75;
        /// <summary>
        /// Bound to the whole model in each constructor, so items bound through it read the model's
        /// top-level properties.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource odsOrderFormModel;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox79;
        private Telerik.Reporting.TextBox textBox90;
        private Telerik.Reporting.TextBox textBox91;
        private Telerik.Reporting.TextBox textBox187;
        private Telerik.Reporting.TextBox textBox145;
        private Telerik.Reporting.PictureBox ptbQuanotoLogo;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.Table tblHeaderInfo;
        private Telerik.Reporting.TextBox textBox144;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox105;
        private Telerik.Reporting.TextBox textBox137;
        private Telerik.Reporting.TextBox textBox138;
        private Telerik.Reporting.TextBox textBox143;
        private Telerik.Reporting.TextBox textBox150;
        private Telerik.Reporting.TextBox textBox99;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox100;
        private Telerik.Reporting.TextBox textBox156;
        private Telerik.Reporting.TextBox textBox131;
        private Telerik.Reporting.TextBox textBox199;
        private Telerik.Reporting.TextBox textBox135;
        private Telerik.Reporting.TextBox textBox130;
        private Telerik.Reporting.TextBox textBox153;
        private Telerik.Reporting.TextBox textBox186;
        private Telerik.Reporting.TextBox textBox185;
        private Telerik.Reporting.TextBox textBox179;
        private Telerik.Reporting.TextBox textBox174;
        private Telerik.Reporting.TextBox textBox173;
        private Telerik.Reporting.TextBox textBox168;
        private Telerik.Reporting.TextBox textBox167;
        private Telerik.Reporting.TextBox textBox162;
        private Telerik.Reporting.TextBox textBox97;
        private Telerik.Reporting.TextBox textBox92;
        private Telerik.Reporting.TextBox textBox114;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox textBox98;
        private Telerik.Reporting.TextBox textBox101;
        private Telerik.Reporting.TextBox textBox140;
        private Telerik.Reporting.TextBox textBox132;
        private Telerik.Reporting.TextBox textBox142;
        private Telerik.Reporting.TextBox textBox141;
        private Telerik.Reporting.TextBox textBox139;
        private Telerik.Reporting.TextBox textBox188;
        private Telerik.Reporting.TextBox textBox160;
        private Telerik.Reporting.TextBox textBox159;
        private Telerik.Reporting.TextBox textBox158;
        private Telerik.Reporting.TextBox textBox151;
        private Telerik.Reporting.TextBox textBox148;
        private Telerik.Reporting.TextBox textBox128;
        private Telerik.Reporting.TextBox textBox146;
        private Telerik.Reporting.TextBox textBox152;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox200;
        private Telerik.Reporting.TextBox textBox202;
        private Telerik.Reporting.Table tblDetailWrapper;
        private Telerik.Reporting.List lstOrderDetail;
        private Telerik.Reporting.Table tblDetailItem;
        private Telerik.Reporting.TextBox textBox119;
        private Telerik.Reporting.TextBox textBox121;
        private Telerik.Reporting.TextBox textBox124;
        private Telerik.Reporting.TextBox textBox134;
        private Telerik.Reporting.TextBox textBox136;
        private Telerik.Reporting.TextBox textBox164;
        private Telerik.Reporting.TextBox textBox80;
        private Telerik.Reporting.TextBox textBox116;
        private Telerik.Reporting.TextBox textBox157;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox15;
        /// <summary>
        /// InitiateMultiplierLabel replaces its text only when the model is not a job multiplier;
        /// otherwise it keeps the text InitializeComponent gave it.
        /// </summary>
        private Telerik.Reporting.TextBox txtMultiplierLabel;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBox32;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox textBox35;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox textBox27;
        private Telerik.Reporting.TextBox textBox33;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.SubReport rptFeatureString;
        /// <summary>
        /// Bound to the OrderDetails reference the model holds at construction, so assigning a
        /// different collection to that property later does not reach this data source.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource odsOrderDetail;
        private Telerik.Reporting.Panel pnlOrderFormSecondPage;
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox51;
        private Telerik.Reporting.TextBox textBox53;
        private Telerik.Reporting.TextBox textBox55;
        private Telerik.Reporting.TextBox textBox57;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox61;
        private Telerik.Reporting.TextBox textBox62;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.TextBox textBox45;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox52;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox56;
        /// <summary>
        /// InitiateSecondFormSPA hides the row group at index 2, so the layout must keep at least
        /// three row groups in that order.
        /// </summary>
        private Telerik.Reporting.Table tblSecondPageSummary;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox85;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox66;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox89;
        private Telerik.Reporting.TextBox textBox94;
        private Telerik.Reporting.TextBox textBox96;
        private Telerik.Reporting.Table tblSPA;
        /// <summary>
        /// InitiateSecondFormSPA uses its Value to decide whether the SPA row group of the
        /// second-page summary is shown.
        /// </summary>
        private Telerik.Reporting.TextBox textBox104;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox106;
        private Telerik.Reporting.Table tblMainFormSPA;
        private Telerik.Reporting.TextBox textBox88;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox103;
        private Telerik.Reporting.TextBox textBox110;
        private Telerik.Reporting.TextBox textBox111;
        private Telerik.Reporting.TextBox textBox112;
        private Telerik.Reporting.TextBox textBox113;
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox28;
        /// <summary>
        /// Bound to the AdditionalUnitInfos reference the model holds at construction, in both
        /// constructors.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource odsAdditionalUnitInfo;

        /// <summary>
        /// Creates an empty OrderFormModel, so the report can be built without data. Unlike the
        /// other constructor, it calls InitializeSelectCommands right after InitializeComponent and
        /// binds the data sources before running the two setup steps.
        /// </summary>
        public OrderForm()
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();
            this.InitializeSelectCommands();

            OrderFormModel model = new OrderFormModel();

            this._model = model;

            this.odsOrderFormModel.DataSource = this._model;
            this.odsOrderDetail.DataSource = this._model.OrderDetails;
            this.odsAdditionalUnitInfo.DataSource = this._model.AdditionalUnitInfos;

            // Both setup steps touch only the model and report items, not the data sources, so
            // running them after binding here and before binding in the other constructor uses the
            // same inputs.
            InitiateSecondFormSPA();
            InitiateMultiplierLabel(model);
        }

        /// <summary>
        /// Builds the report over a supplied model. The model is dereferenced in
        /// InitiateMultiplierLabel before any binding, and that method may overwrite its
        /// Multiplier.
        /// </summary>
        public OrderForm(OrderFormModel model)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            this._model = model;

            // Runs before binding, so Multiplier is already recomputed when the data sources
            // receive the model.
            InitiateSecondFormSPA();
            InitiateMultiplierLabel(model);

            this.odsOrderFormModel.DataSource = this._model;
            this.odsOrderDetail.DataSource = this._model.OrderDetails;
            this.odsAdditionalUnitInfo.DataSource = this._model.AdditionalUnitInfos;
        }

        /// <summary>
        /// Leaves job-multiplier models untouched. Otherwise the label reads Cumulative Multiplier,
        /// and Multiplier becomes TotalNetPrice divided by TotalListPrice rounded to four decimals,
        /// replacing whatever value the model carried.
        /// </summary>
        private void InitiateMultiplierLabel(OrderFormModel model)
        {
            if (!model.IsJobMultiplier)
            {
                this.txtMultiplierLabel.Value = "Cumulative Multiplier";

                // A zero list total gives a Multiplier of 0, so the division below never runs with
                // a zero divisor.
                if ((model.TotalListPrice) == 0)
                {
                    model.Multiplier = 0;
                }
                else
                {
                    model.Multiplier = System.Math.Round(model.TotalNetPrice / model.TotalListPrice, 4).ToDouble();
                }
            }
        }

        /// <summary>
        /// Runs once, from the constructor, so it sees the Value that textBox104 has after
        /// InitializeComponent, not anything produced later when the report binds data.
        /// </summary>
        private void InitiateSecondFormSPA()
        {
            // Only displays the second form header if there is an SPA being displayed
            if (this.textBox104.Value == null || this.textBox104.Value == "")
            {
                // Index 2 is the third row group. Hiding it removes the whole group from the
                // summary table, and a table with fewer than three row groups makes this indexer
                // fail.
                this.tblSecondPageSummary.RowGroups[2].Visible = false;
            }
        }
    }

}
