/*
 * Renders a feature string as a grid of small text boxes, one column per feature, so a parent
 * report can embed it as a subreport. The string constructor builds a FeatureStringModel, wraps
 * this report in an InstanceReportSource and calls Initialize. Initialize either shows the raw
 * text, or calls CreateTextBoxes and places the result in the panel that InitializeComponent
 * created. Two flags shape the layout: IsOrderForm switches to a smaller, fixed-width grid, and a
 * Rooftop2 string wraps to a second row at feature 9A. The static factories return only the
 * source, which the parent report consumes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Reporting;
using Unit = Telerik.Reporting.Drawing.Unit;

public class FeatureStringSubReport : Report
{
    public const string Template = "FeatureStringSubReport.trdx";
    public const string ReportName = "FeatureStringSubReport";

    /// <summary>
    /// Default value of the fsString parameter; in CreateTextBoxes, the length of its full form
    /// divides the 7.65-inch width into equal columns for the layout used outside the order form.
    /// </summary>
    public const string DefaultFeatureString = "RN-015-3-0-BA02-000:0000-000-DSG-000-0000000-00-00000000B";

    private static readonly Unit Zero = Unit.Inch(0);
    const string FontOption = "E-DIN Mono"; // Font to use for option
    const string FontCategoryId = "E-DIN Medium"; // Font to use for category ID

    private DetailSection detail = null!;
    private Panel pnlFeatureStringModel = null!;
    private TextBox txtFsString = null!;

    /// <summary>
    /// Only the string constructor assigns it; after the parameterless constructor it stays null,
    /// so Fs, FsText and the flags below throw until Model is set.
    /// </summary>
    public FeatureStringModel Model {get; set;} = null!;
    public InstanceReportSource Source {get; set;} = null!;

    public FeatureString Fs => Model.FeatureString;
    public string FsText => Model.FeatureStringText;
    public bool IsRooftop2Fs => Fs is Rooftop2UnitFeatureString;
    public bool IsOrderForm => Model.IsOrderForm;

    public FeatureStringSubReport() => InitializeComponent();

    /// <summary>
    /// Chains through this() so the controls exist before Initialize uses them, and sets Model
    /// before Initialize reads its flags.
    /// </summary>
    public FeatureStringSubReport(string fsString, bool forOrderForm=false) : this()
    {
        Model = new(fsString) { IsOrderForm=forOrderForm };
        Source = new InstanceReportSource { ReportDocument=this };

        Initialize();
    }

    /// <summary>
    /// Both factories return only the source; the report itself stays reachable through the
    /// source's ReportDocument.
    /// </summary>
    public static ReportSource CreateReportSourceForOrderForm(string fsString)
    {
        var report = new FeatureStringSubReport(fsString, forOrderForm: true);
        return report.Source;
    }
    public static ReportSource CreateReportSource(string fsString)
    {
        var report = new FeatureStringSubReport(fsString, forOrderForm: false);
        return report.Source;
    }

    /// <summary>
    /// Text that the model does not accept as a feature string is shown whole in txtFsString; any
    /// other text becomes per-feature boxes in the panel, and the plain text box is hidden.
    /// </summary>
    private void Initialize()
    {
        if (!Model.IsFeatureString)
        {
            txtFsString.Value = FsText;
            txtFsString.Visible = true;
            return;
        }

        var features = CreateTextBoxes();

        // A Rooftop2 string needs 0.75 inch for two rows of boxes; every other string fits one row
        // in 0.45 inch.
        pnlFeatureStringModel.Height = detail.Height = Unit.Inch(IsRooftop2Fs ? 0.75 : 0.45);
        // Bottom padding adds up to 5.5 pt for a one-row string outside the order form, 4.0 pt for
        // Rooftop2 and 0 pt on the order form; the next line adds its 1.5 pt only when neither
        // flag is set.
        pnlFeatureStringModel.Style.Padding.Bottom = Unit.Point(IsOrderForm ? 0.0 : 4.0);
        pnlFeatureStringModel.Style.Padding.Bottom += Unit.Point(IsRooftop2Fs || IsOrderForm ? 0.0 : 1.5);

        // The boxes go into the same panel that holds txtFsString, so the text box is hidden
        // rather than removed.
        pnlFeatureStringModel.Items.AddRange(features.ToArray());
        pnlFeatureStringModel.Visible = true;

        txtFsString.Visible = false;
    }

    private List<ReportItemBase> CreateTextBoxes()
    {
        // The order form draws at natural size; everywhere else, offsets, heights and font sizes
        // are 20 percent larger.
        double scale = IsOrderForm ? 1.0 : 1.2;
        double startX = (IsOrderForm ? 0.08 : 0.0) * scale;
        double col_width;
        // The order form uses a fixed 0.10-inch column. Otherwise the width is 7.65 inches divided
        // by the default string's full length, without the 1.2 scale; a 51-character string, for
        // example, would give 0.15 inch per column.
        if (IsOrderForm)
        {
            col_width = 0.10 * scale;
        }
        else
        {
            const double totalStringWidth = 7.65;
            var defaultFs = FeatureString.CreateInstance(DefaultFeatureString);
            col_width = totalStringWidth / defaultFs.FullFeatureString.Length;
        }
        double cellHeight = 0.20 * scale;
        double charHeight = 0.15 * scale;
        Unit fontSizeLetter = Unit.Point(10.5 * scale);
        Unit fontSizeNumber = Unit.Point(5.5 * scale);
        Unit padding = Unit.Point(1.0 * scale);
        var quanotoBlue = Static.QuanotoBlueColor;
        var medGrey = Static.MediumGreyColor;

        // First row: category ID boxes start at y 0 and option boxes sit one cell height below
        // them, at 0.24 inch when the scale is 1.2.
        double x = startX;
        double y_letter = 0.0;
        double y_number = y_letter + cellHeight;
        double options_row_shift = 0.05 * scale;
        var options_align = HorizontalAlign.Left;
        var letters = new List<ReportItemBase>(Model.Features.Count);
        bool is_first = true;
        // First-row and second-row boxes are collected in separate lists; letters_list points at
        // the row being filled.
        List<ReportItemBase> numbers_1 = [];
        List<ReportItemBase> numbers_2 = [];
        List<ReportItemBase> letters_list = numbers_1;
        foreach (var (letter, number) in Model.FeatureLetters)
        {
            // On a Rooftop2 string, feature 9A starts a second row indented by four columns, with
            // the option box above its category ID. At scale 1.2 the ID is at 0.63 inch and the
            // option at 0.63 + 0.06 - 0.24 = 0.45 inch, so the 0.18-inch option box ends where the
            // ID begins.
            if (IsRooftop2Fs && letter == "9A")
            {
                x = startX + (4.0 * col_width);
                y_letter = 0.525 * scale;
                y_number = y_letter + options_row_shift - cellHeight;
                options_align = HorizontalAlign.Right;
                // From this point, category IDs are right-aligned and padded on top, toward the
                // option box above, instead of on the bottom.
                is_first = false;
                letters_list = numbers_2;
            }

            // Category ID box: grey text in the category font at the scaled 5.5 pt size, rotated
            // 270 degrees to fit the narrow column.
            var letter_tb = new TextBoxWrapper()
            {
                Size = new SizeU(Unit.Inch(col_width), Unit.Inch(cellHeight)),
                Location = new PointU(Unit.Inch(x), Unit.Inch(y_letter)),
                Style =
                {
                    Font =
                    {
                        Bold = false,
                        Size = fontSizeNumber,
                        Name = FontCategoryId,
                    },
                    Color = medGrey,
                    TextAlign = options_align,
                    VerticalAlign = VerticalAlign.Middle,
                    Padding =
                    {
                        Left = Zero,
                        Right = Zero,
                        Top = is_first ? Zero : padding,
                        Bottom = is_first ? padding : Zero,
                    },
                },
                CanGrow = false,
                Value = letter,
                Angle = 270,
            };
            letters_list.Add(letter_tb);

            // Option box: bold blue text in the option font at the scaled 10.5 pt size, centred in
            // the same column and with no padding.
            var number_tb = new TextBoxWrapper()
            {
                Size = new SizeU(Unit.Inch(col_width), Unit.Inch(charHeight)),
                Location = new PointU(Unit.Inch(x), Unit.Inch(y_number)),
                Style =
                {
                    Font =
                    {
                        Bold = true,
                        Size = fontSizeLetter,
                        Name = FontOption,
                    },
                    Color = quanotoBlue,
                    TextAlign=HorizontalAlign.Center,
                    VerticalAlign = VerticalAlign.Middle,
                    Padding =
                    {
                        Left = Zero,
                        Right = Zero,
                        Top = Zero,
                        Bottom = Zero,
                    },
                },
                CanGrow = false,
                Value = number,
            };
            letters_list.Add(number_tb);
            // Each feature takes one column, and both of its boxes share the same x.
            x += col_width;
        }
        // First-row boxes come before second-row boxes in the returned list.
        letters.AddRange(numbers_1);
        letters.AddRange(numbers_2);

        return letters;
    }

    /// <summary>
    /// Builds the fixed controls: a detail section holds a white panel, and the panel holds
    /// txtFsString, bound to the fsString parameter and hidden by default. The page is 4 by 0.5
    /// inch with two columns and no margins, and text items get 2 pt padding on each side.
    /// </summary>
    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();

        // detail
        this.detail = new DetailSection();
        this.detail.CanShrink = true;
        this.detail.Height = Unit.Inch(0.5);
        this.detail.Name = "detail";
        this.detail.Style.Padding.Top = this.detail.Style.Padding.Bottom = this.detail.Style.Padding.Right = this.detail.Style.Padding.Left = Zero;

        // pnlFeatureStringModel
        this.pnlFeatureStringModel = new Panel { Name = "pnlFeatureStringModel" };
        this.pnlFeatureStringModel.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
        this.pnlFeatureStringModel.CanShrink = false;
        this.pnlFeatureStringModel.Location = new PointU(Zero, Zero);
        this.pnlFeatureStringModel.Size = new SizeU(Unit.Inch(2.0), Unit.Inch(0.5));
        this.pnlFeatureStringModel.Style.BackgroundColor = Color.White;
        this.pnlFeatureStringModel.Style.TextAlign = HorizontalAlign.Center;
        this.pnlFeatureStringModel.Style.VerticalAlign = VerticalAlign.Top;
        this.pnlFeatureStringModel.StyleName = String.Empty;

        // txtFsString
        this.txtFsString = new TextBox{Name = "txtFsString"};
        this.txtFsString.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
        this.txtFsString.KeepTogether = true;
        this.txtFsString.Location = new PointU(Zero, Zero);
        this.txtFsString.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.5));
        this.txtFsString.Style.Color = Color.Black;
        this.txtFsString.Style.TextAlign = HorizontalAlign.Center;
        this.txtFsString.Style.VerticalAlign = VerticalAlign.Middle;
        this.txtFsString.Style.Visible = false;
        this.txtFsString.Value = "= Parameters.fsString.Value";

        // detail
        this.detail.Items.AddRange(new ReportItemBase[]
        {
            this.pnlFeatureStringModel});

        // pnlFeatureStringModel
        this.pnlFeatureStringModel.Items.AddRange(new ReportItemBase[]
        {
            this.txtFsString});

        // Report
        this.Items.AddRange(new ReportItemBase[]
        {
            this.detail});
        // Report.PageSettings
        this.PageSettings.ColumnCount = 2;
        this.PageSettings.ContinuousPaper = false;
        this.PageSettings.Landscape = false;
        this.PageSettings.Margins = new MarginsU(Zero, Zero, Zero, Zero);
        this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Custom;
        this.PageSettings.PaperSize = new SizeU(Unit.Inch(4.0), Unit.Inch(0.5));

        // FeatureStringSubReport
        this.Name = ReportName;

        // Report Parameters
        var param = new ReportParameter{Name = "fsString", Value = DefaultFeatureString, AllowNull = true, AutoRefresh = true};
        this.ReportParameters.Add(param);

        // Report StyleSheet
        StyleRule styleRule1 = new();
        styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[]
        {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox)),
        });
        styleRule1.Style.Padding.Left = Unit.Point(2.0);
        styleRule1.Style.Padding.Right = Unit.Point(2.0);
        this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[]
        {
            styleRule1});

        this.Width = Unit.Inch(2.0);
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
}
