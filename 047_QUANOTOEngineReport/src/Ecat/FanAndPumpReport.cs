namespace QUANOTO.Engine.Report.Ecat
{
    using QUANOTO.Engine.Report.DataService.Model;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Summary description for FanAndPumpReport: the fan and pump curves layout over a FanAndPumpModel, one table per
    /// list the model holds and one labelled text box per value.
    /// </summary>
    public class FanAndPumpReport : Telerik.Reporting.Report
    {
        #region Report Field
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.ObjectDataSource odsFanAndPumpReport;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        #endregion

        #region Constructor
        /// <summary>
        /// The data source stays bound to the model type alone here, so this constructor gives a
        /// layout without data.
        /// </summary>
        public FanAndPumpReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        public FanAndPumpReport(FanAndPumpModel model)
        {
            // Must run before the data source is assigned, because odsFanAndPumpReport is only created inside
            // InitializeComponent.
            InitializeComponent();

            odsFanAndPumpReport.DataSource = model;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBox1 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            StyleRule styleRule1 = new StyleRule();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            detail = new Telerik.Reporting.DetailSection();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            odsFanAndPumpReport = new Telerik.Reporting.ObjectDataSource();
            //
            // odsFanAndPumpReport
            //
            odsFanAndPumpReport.DataSource = typeof(FanAndPumpModel);
            odsFanAndPumpReport.Name = "odsFanAndPumpReport";
            //
            // textBox1
            //
            textBox1.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.1));
            textBox1.Name = "textBox1";
            textBox1.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.18));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Name = "Times New Roman";
            textBox1.Style.Font.Size = Unit.Point(9D);
            textBox1.Value = "Last Modified Date:";
            //
            // textBox2
            //
            textBox2.Location = new PointU(Unit.Inch(2D), Unit.Inch(0.1));
            textBox2.Name = "textBox2";
            textBox2.Size = new SizeU(Unit.Inch(5.8), Unit.Inch(0.18));
            textBox2.Style.Font.Name = "Times New Roman";
            textBox2.Style.Font.Size = Unit.Point(9D);
            textBox2.Format = "{0:d}";
            textBox2.Value = "= Fields.LastModifiedDate";
            //
            // textBox3
            //
            textBox3.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.1));
            textBox3.Name = "textBox3";
            textBox3.Size = new SizeU(Unit.Inch(7.8), Unit.Inch(0.3));
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Name = "Times New Roman";
            textBox3.Style.Font.Size = Unit.Point(14D);
            textBox3.Value = "FAN AND PUMP CURVES";
            //
            // textBox4
            //
            textBox4.Location = new PointU(Unit.Inch(6D), Unit.Inch(0.02));
            textBox4.Name = "textBox4";
            textBox4.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.18));
            textBox4.Style.Font.Name = "Times New Roman";
            textBox4.Style.Font.Size = Unit.Point(8D);
            textBox4.Value = "= \"Page \" + PageNumber + \" of \" + PageCount";
            //
            // pageHeaderSection1
            //
            pageHeaderSection1.Height = Unit.Inch(0.5);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox3});
            pageHeaderSection1.Name = "pageHeaderSection1";
            //
            // detail
            //
            detail.Height = Unit.Inch(0.4);
            detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox1,
                textBox2});
            detail.Name = "detail";
            //
            // pageFooterSection1
            //
            pageFooterSection1.Height = Unit.Inch(0.25);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox4});
            pageFooterSection1.Name = "pageFooterSection1";
            //
            // FanAndPumpReport
            //
            DataSource = odsFanAndPumpReport;
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                pageHeaderSection1,
                detail,
                pageFooterSection1});
            Name = "FanAndPumpReport";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new MarginsU(Unit.Inch(0.2), Unit.Inch(0.3), Unit.Inch(0.2), Unit.Inch(0.2));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
                styleRule1});
            Width = Unit.Inch(8D);
        }
        #endregion
    }
}
