/*
 * Builds a Telerik sub-report that shows one feature string, either as plain centered text or as a
 * grid of small rotated letter labels with a bold value under each. The string constructor runs
 * InitializeComponent first, which creates the detail section, panel and fallback text box. It
 * then builds the model, wraps the report in an InstanceReportSource and calls Initialize, which
 * picks the text or grid layout. CreateTextBoxes lays the fields out left to right at one fixed
 * column width. For a Rooftop2 string, a second row starts at letter "9A".
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Platform.Reporting {
    public class FeatureStringSubReport : Report {
        public const string Template = "FeatureStringSubReport.trdx";
        public const string ReportName = "FeatureStringSubReport";
        /// <summary>
        /// Used for the fsString parameter default and as the template that fixes column width in
        /// CreateTextBoxes.
        /// </summary>
        public const string DefaultFeatureString = "RN-015-3-0-BA02-000:0000-000-DSG-000-0000000-00-00000000B";

        private const string FontOption = "E-DIN Mono";
        private const string FontCategoryId = "E-DIN Medium";

        private static readonly Unit Zero = Unit.Inch(0);

        private DetailSection detail;
        private Panel pnlFeatureStringModel;
        private TextBox txtFsString;

        public FeatureStringModel Model { get; set; }
        public InstanceReportSource Source { get; set; }

        /// <summary>
        /// Model stays null after the parameterless constructor, so these accessors only work once
        /// a Model is assigned.
        /// </summary>
        public FeatureStrings.FeatureString Fs => Model.FeatureString;
        public string FsText => Model.FeatureStringText;
        public bool IsRooftop2Fs => Fs is FeatureStrings.Rooftop2UnitFeatureString;

        public FeatureStringSubReport() {
            InitializeComponent();
        }

        public FeatureStringSubReport(string fsString) : this() {
            Model = new FeatureStringModel(fsString);
            Source = new InstanceReportSource() { ReportDocument = this };
            Initialize();
        }

        public static ReportSource CreateReportSource(string fsString) {
            var report = new FeatureStringSubReport(fsString);
            return report.Source;
        }

        /// <summary>
        /// Needs InitializeComponent to have run, since it sizes and fills the panel and text box
        /// created there.
        /// </summary>
        private void Initialize() {
            // When the model is not a feature string, the raw text fills the fallback text box and
            // the panel keeps its designer size.
            if (!Model.IsFeatureString) {
                txtFsString.Value = FsText;
                txtFsString.Visible = true;
                return;
            }

            var items = CreateTextBoxes();
            // Two rows need 0.75 in and one row 0.45 in; the panel and detail section are kept the
            // same height.
            pnlFeatureStringModel.Height = detail.Height = Unit.Inch(IsRooftop2Fs ? ( 0.75 ) : ( 0.45 ));
            pnlFeatureStringModel.Style.Padding.Bottom = Unit.Point(4);
            // Bottom padding ends up 4 pt for Rooftop2 and 4 + 1.5 = 5.5 pt otherwise.
            pnlFeatureStringModel.Style.Padding.Bottom += Unit.Point(IsRooftop2Fs ? 0 : 1.5);
            pnlFeatureStringModel.Items.AddRange(items.ToArray());
            pnlFeatureStringModel.Visible = true;
            // Hidden because it sits inside the same panel as the generated boxes.
            txtFsString.Visible = false;
        }

        private List<ReportItemBase> CreateTextBoxes() {
            // Scale factor for every size below: letter boxes 0.24 in high, value boxes 0.18 in,
            // value font 12.6 pt, letter font 6.6 pt, letter padding 1.2 pt.
            double gms = 1.2;

            double left = 0;
            double fsTextBoxMaxTop = 0;
            double fsLetterBoxHeight = 0.2 * gms;
            double fsValueBoxHeight = 0.15 * gms;

            Unit fsValueSize = Unit.Point(10.5 * gms);
            Unit fsLetterSize = Unit.Point(5.5 * gms);
            Unit fsLetterPadding = Unit.Point(1 * gms);

            var quanotoBlue = ReportingStatic.QuanotoBlueColor;
            var mediumGrey = ReportingStatic.MediumGreyColor;

            FeatureStrings.FeatureString temp = FeatureStrings.FeatureString.CreateInstance(DefaultFeatureString);
            // Width comes from the default string's length, not the input's, so every string gets
            // the same column width across 7.65 in.
            double fieldWidth = 7.65 / temp.FullFeatureString.Length;

            double currentLeft = left;
            double currentTop = fsTextBoxMaxTop;
            // Values start right under the letter boxes, at 0.24 in.
            double currentTopV = currentTop + fsLetterBoxHeight;
            double additionalHeight = 0.05 * gms;
            var fsLetterAlignment = HorizontalAlign.Left;

            List<ReportItemBase> list = new(Model.Features.Count);
            bool isFirstRow = true;

            var firstRowItems = new List<ReportItemBase>();
            var secondRowItems = new List<ReportItemBase>();
            var currentRowItems = firstRowItems;

            foreach ((string letter, string value) in Model.FeatureLetters) {
                // The Rooftop2 second row starts four columns in. Letters sit at 0.525 × 1.2 =
                // 0.63 in, and values sit above them at 0.63 + 0.06 − 0.24 = 0.45 in. The letter
                // alignment and padding side are flipped from the first row.
                if (IsRooftop2Fs && ( letter == "9A" )) {
                    currentLeft = left + ( 4 * fieldWidth );
                    fsTextBoxMaxTop = 0.525 * gms;
                    currentTopV = fsTextBoxMaxTop + additionalHeight - fsLetterBoxHeight;
                    fsLetterAlignment = HorizontalAlign.Right;
                    isFirstRow = false;
                    currentRowItems = secondRowItems;
                }

                var fsLetterItems = currentRowItems;
                var fsLetterBox = new TextBoxWrapper() {
                    Size = new SizeU(Unit.Inch(fieldWidth), Unit.Inch(fsLetterBoxHeight)),
                    Location = new PointU(Unit.Inch(currentLeft), Unit.Inch(fsTextBoxMaxTop)),
                    Style = {
                        Font = {
                            Bold = false,
                            Size = fsLetterSize,
                            Name = FontCategoryId,
                        },
                        Color = mediumGrey,
                        TextAlign = fsLetterAlignment,
                        VerticalAlign = VerticalAlign.Middle,
                        Padding = {
                            Left = Zero,
                            Right = Zero,
                            Top = isFirstRow ? Zero : fsLetterPadding,
                            Bottom = isFirstRow ? fsLetterPadding : Zero,
                        },
                    },
                    CanGrow = false,
                    Value = letter,
                    Angle = 270,
                };
                fsLetterItems.Add(fsLetterBox);

                var fsValueItems = currentRowItems;
                var fsValueBox = new TextBoxWrapper() {
                    Size = new SizeU(Unit.Inch(fieldWidth), Unit.Inch(fsValueBoxHeight)),
                    Location = new PointU(Unit.Inch(currentLeft), Unit.Inch(currentTopV)),
                    Style = {
                        Font = {
                            Bold = true,
                            Size = fsValueSize,
                            Name = FontOption,
                        },
                        Color = quanotoBlue,
                        TextAlign = HorizontalAlign.Center,
                        VerticalAlign = VerticalAlign.Middle,
                        Padding = { Left = Zero, Right = Zero, Top = Zero, Bottom = Zero },
                    },
                    CanGrow = false,
                    Value = value
                };
                fsValueItems.Add(fsValueBox);

                // A letter and its value share one column, so the cursor moves once per feature.
                currentLeft += fieldWidth;
            }

            // The first row goes before the second, so panel items keep row order whatever order
            // the letters came in.
            list.AddRange(firstRowItems);
            list.AddRange(secondRowItems);
            return list;
        }

        /// <summary>
        /// txtFsString starts bound to the fsString parameter expression; Initialize overwrites or
        /// hides it. The page is a custom 4 × 0.5 in sheet with two columns and no margins.
        /// </summary>
        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Name = FeatureStringSubReport.ReportName;
            this.detail = new DetailSection();
            this.pnlFeatureStringModel = new Panel() { Name = "pnlFeatureStringModel" };
            this.txtFsString = new TextBox() { Name = "txtFsString" };

            // detail
            this.detail.CanShrink = true;
            this.detail.Height = Unit.Inch(0.5);
            this.detail.Name = "detail";
            this.detail.Style.Padding.Left = this.detail.Style.Padding.Right = this.detail.Style.Padding.Top = this.detail.Style.Padding.Bottom = Zero;
            // pnlFeatureStringModel
            this.pnlFeatureStringModel.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            this.pnlFeatureStringModel.CanShrink = false;
            this.pnlFeatureStringModel.Location = new PointU(Zero, Zero);
            this.pnlFeatureStringModel.Size = new SizeU(Unit.Inch(2.0), Unit.Inch(0.5));
            this.pnlFeatureStringModel.Style.BackgroundColor = Color.White;
            this.pnlFeatureStringModel.Style.TextAlign = HorizontalAlign.Center;
            this.pnlFeatureStringModel.Style.VerticalAlign = VerticalAlign.Top;
            this.pnlFeatureStringModel.StyleName = string.Empty;
            // txtFsString
            this.txtFsString.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            this.txtFsString.KeepTogether = true;
            this.txtFsString.Location = new PointU(Zero, Zero);
            this.txtFsString.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.5));
            this.txtFsString.Style.Color = Color.Black;
            this.txtFsString.Style.TextAlign = HorizontalAlign.Center;
            this.txtFsString.Style.VerticalAlign = VerticalAlign.Middle;
            this.txtFsString.Style.Visible = false;
            this.txtFsString.Value = "= Parameters.fsString.Value";

            this.detail.Items.AddRange([
                this.pnlFeatureStringModel,
            ]);
            this.pnlFeatureStringModel.Items.AddRange([
                this.txtFsString,
            ]);
            this.Items.AddRange([
                this.detail,
            ]);

            this.PageSettings.ColumnCount = 2;
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new MarginsU(Zero, Zero, Zero, Zero);
            this.PageSettings.PaperKind = PaperKind.Custom;
            this.PageSettings.PaperSize = new SizeU(Unit.Inch(4), Unit.Inch(0.5));
            this.ReportParameters.Add(new ReportParameter() {
                AllowNull = true,
                AutoRefresh = true,
                Name = "fsString",
                Value = FeatureStringSubReport.DefaultFeatureString,
            });
            var styleRule1 = new StyleRule();
            styleRule1.Selectors.AddRange([
                new TypeSelector(typeof(TextItemBase)),
                new TypeSelector(typeof(HtmlTextBox)),
            ]);
            styleRule1.Style.Padding.Left = Unit.Point(2);
            styleRule1.Style.Padding.Right = Unit.Point(2);
            this.StyleSheet.AddRange([
                styleRule1,
            ]);
            this.Width = Unit.Inch(2);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
