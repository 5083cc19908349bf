/*
 * Builds a Telerik report that lays the categories of a FeatureStringModel out as small text boxes
 * inside one panel, each with rotated level labels beside it. The parameterless constructor defers
 * layout to ItemDataBinding, which reads the fsString parameter, turns it into a model through
 * ReportEngine.Instance.MakeReportModel, and falls back to showing the raw text if that fails. The
 * model constructor lays out at once. InitializeComponent must run before InitiateReport, because
 * it creates the panel and text box that InitiateReport fills.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    public class FeatureString : Telerik.Reporting.Report
    {
        /// <summary>
        /// When true, InitiateReport uses smaller fonts and tighter spacing. It is set either from
        /// the bound data's type or from the model's CallFromOrderForm string.
        /// </summary>
        private bool _callFromOrderForm;
        private DetailSection detail;
        private Panel pnlFeatureStringModel;
        private TextBox txtFsString;

        public FeatureString()
        {
            this.InitializeComponent();
            this.ItemDataBinding += this.OnDataBinding;
        }

        private void OnDataBinding(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Report currentReport = (Telerik.Reporting.Processing.Report)sender;

            // The flag is only ever set to true here. Object.ToString returns the full type name
            // unless it is overridden, so this test matches on the bound object's type.
            if (currentReport.DataObject.RawData.ToString() == "QUANOTO.Engine.Report.DataService.Model.AdditionalUnitInfo")
            {
                this._callFromOrderForm = true;
            }

            var featureStringText = currentReport.Parameters["fsString"].Value.ToString();

            try
            {
                // Any exception from building the model, from the cast, or from layout leads to
                // the raw fsString text being shown. The panel gets no partial layout, because
                // items are added only at the end of InitiateReport.
                this.InitiateReport((DataService.Model.FeatureStringModel)ReportEngine.Instance.MakeReportModel(featureStringText));
            }
            catch (Exception)
            {
                this.txtFsString.Value = featureStringText;
                this.txtFsString.Visible = true;
            }
        }

        public FeatureString(DataService.Model.FeatureStringModel model)
        {
            // A null or unparseable string makes TryParse return false, so the flag stays false.
            this._callFromOrderForm = bool.TryParse(model.CallFromOrderForm, out var callFromOrderForm) && callFromOrderForm;

            this.InitializeComponent();

            this.InitiateReport(model);
        }

        private void InitiateReport(DataService.Model.FeatureStringModel model)
        {
            var items = new List<ReportItemBase>();

            var topToBottomSize = 0.135;
            var leftRightSize = 0.383;
            // Category slots per column before wrapping. topToBottomSize sets both the box size
            // and the horizontal step, and leftRightSize sets the vertical step.
            var topToBottomPanelNumber = 57;

            Unit topBottomFontSize = Unit.Point(13);
            Unit levelUpDownFontSize = Unit.Point(6);

            int increaseIndex = 8;
            int column = 1;

            if (this._callFromOrderForm)
            {
                topBottomFontSize = Unit.Point(9);
                levelUpDownFontSize = Unit.Point(3.2);
                leftRightSize = 0.29;
                topToBottomSize = 0.099;
                topToBottomPanelNumber = 54;
                increaseIndex = 1;
            }

            var upperLevel = true;
            var levelIndex = 0;
            var i = 1;

            foreach (string category in model.FeatureStringCategories)
            {
                // With the defaults, categories 1 to 57 fill column 1. The 58th finds i = 58 > 57,
                // so it moves to column 2 with i reset to 9 and the limit raised to 60. Later
                // columns also restart at 9.
                if (i > topToBottomPanelNumber)
                {
                    column++;
                    i = 1 + increaseIndex;
                    if (column == 2)
                    {
                        topToBottomPanelNumber += 3;
                    }
                }

                // For example, with the defaults and i = 1, left is 0.135 inch, and top is 0.408
                // inch in column 1 or 0.816 inch in column 2.
                var left = i++ * topToBottomSize;
                var top = (leftRightSize + 0.025) * column;

                // Rows after the first are shifted up by two box sizes.
                upperLevel = column == 1;

                // Above 30, each category gets a single label 1 inch wider and no level labels. i
                // advances a second time, so each category uses two slots and columns wrap after
                // about half as many categories.
                if (model.StartingIndex > 30)
                {
                    left = i++ * topToBottomSize;

                    items.Add(new TextBox()
                    {
                        Size = new SizeU(Unit.Inch(topToBottomSize + 1), Unit.Inch(topToBottomSize)),
                        Location = new PointU(Unit.Inch(left), Unit.Inch(upperLevel ? top : top - (topToBottomSize * 2))),
                        Style = { Font = { Bold = true, Size = topBottomFontSize, Name = "Courier New" }, Color = Color.Blue },
                        CanGrow = true,
                        Value = category,
                        Anchoring = AnchoringStyles.Left,
                    });
                }
                else
                {
                    items.Add(new TextBox()
                    {
                        Size = new SizeU(Unit.Inch(topToBottomSize), Unit.Inch(topToBottomSize)),
                        Location = new PointU(Unit.Inch(left), Unit.Inch(upperLevel ? top : top - (topToBottomSize * 2))),
                        Style = { Font = { Bold = true, Size = topBottomFontSize, Name = "Courier New" }, Color = Color.Blue },
                        CanGrow = true,
                        Value = category,
                    });

                    // LevelUps and LevelDowns are indexed per category, so each needs at least as
                    // many entries as there are categories. In lower rows with a blank LevelUps,
                    // LevelDowns moves into this first slot.
                    items.Add(new TextBox()
                    {
                        Size = new SizeU(Unit.Inch(topToBottomSize), Unit.Inch(topToBottomSize)),
                        Location = new PointU(Unit.Inch(left), Unit.Inch(upperLevel ? top - topToBottomSize : top - 0.06)),
                        Style = { Font = { Size = levelUpDownFontSize }, Color = Color.Black },
                        CanGrow = false,
                        Value = upperLevel ? model.LevelUps[levelIndex] : string.IsNullOrWhiteSpace(model.LevelUps[levelIndex]) ? model.LevelDowns[levelIndex] : model.LevelUps[levelIndex],
                        Angle = 270,
                    });

                    // When LevelDowns has been moved into the first slot, this slot is left empty
                    // so the value is not shown twice.
                    items.Add(new TextBox()
                    {
                        Size = new SizeU(Unit.Inch(topToBottomSize), Unit.Inch(topToBottomSize)),
                        Location = new PointU(Unit.Inch(left), Unit.Inch(upperLevel ? top - (topToBottomSize * 1.5) : top - topToBottomSize)),
                        Style = { Font = { Size = levelUpDownFontSize }, Color = Color.Black },
                        CanGrow = false,
                        Value = upperLevel ? model.LevelDowns[levelIndex] : string.IsNullOrWhiteSpace(model.LevelUps[levelIndex]) ? string.Empty : model.LevelDowns[levelIndex],
                        Angle = 270,
                    });
                }

                levelIndex++;
            }

            this.pnlFeatureStringModel.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Sets up a 4 by 0.5 inch custom page with no margins and two columns. The detail panel
        /// holds the hidden fallback text box, which is bound to the fsString parameter. A style
        /// rule gives text items 2 points of left and right padding.
        /// </summary>
        private void InitializeComponent()
        {
            ReportParameter reportParameter1 = new ReportParameter();
            StyleRule styleRule1 = new StyleRule();
            this.detail = new DetailSection();
            this.pnlFeatureStringModel = new Panel();
            this.txtFsString = new TextBox();
            ((ISupportInitialize)this).BeginInit();

            this.detail.CanShrink = true;
            this.detail.Height = Unit.Inch(0.5);
            this.detail.Items.AddRange(new ReportItemBase[] { this.pnlFeatureStringModel });
            this.detail.Name = "detail";

            this.pnlFeatureStringModel.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            this.pnlFeatureStringModel.CanShrink = false;
            this.pnlFeatureStringModel.Items.AddRange(new ReportItemBase[] { this.txtFsString });
            this.pnlFeatureStringModel.Location = new PointU(Unit.Inch(0), Unit.Inch(0));
            this.pnlFeatureStringModel.Name = "pnlFeatureStringModel";
            this.pnlFeatureStringModel.Size = new SizeU(Unit.Inch(2), Unit.Inch(0.5));
            this.pnlFeatureStringModel.Style.BackgroundColor = Color.White;
            this.pnlFeatureStringModel.Style.TextAlign = HorizontalAlign.Center;
            this.pnlFeatureStringModel.Style.VerticalAlign = VerticalAlign.Top;
            this.pnlFeatureStringModel.StyleName = "";

            this.txtFsString.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            this.txtFsString.KeepTogether = true;
            this.txtFsString.Location = new PointU(Unit.Inch(0), Unit.Inch(0));
            this.txtFsString.Name = "txtFsString";
            this.txtFsString.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.5));
            this.txtFsString.Style.Color = Color.Blue;
            this.txtFsString.Style.TextAlign = HorizontalAlign.Center;
            this.txtFsString.Style.VerticalAlign = VerticalAlign.Middle;
            this.txtFsString.Style.Visible = false;
            this.txtFsString.Value = "= Parameters.fsString.Value";

            this.Items.AddRange(new ReportItemBase[] { this.detail });
            this.Name = "FeatureString";
            this.PageSettings.ColumnCount = 2;
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new MarginsU(Unit.Inch(0), Unit.Inch(0), Unit.Inch(0), Unit.Inch(0));
            this.PageSettings.PaperKind = PaperKind.Custom;
            this.PageSettings.PaperSize = new SizeU(Unit.Inch(4), Unit.Inch(0.5));

            reportParameter1.AllowNull = true;
            reportParameter1.AutoRefresh = true;
            reportParameter1.Name = "fsString";
            reportParameter1.Value = "RN-015-3-0-BA02-000:0000-000-DSG-000-0000000-00-00000000B";
            this.ReportParameters.Add(reportParameter1);

            styleRule1.Selectors.AddRange(new ISelector[]
            {
                new TypeSelector(typeof(TextItemBase)),
                new TypeSelector(typeof(HtmlTextBox)),
            });
            styleRule1.Style.Padding.Left = Unit.Point(2);
            styleRule1.Style.Padding.Right = Unit.Point(2);
            this.StyleSheet.AddRange(new StyleRule[] { styleRule1 });
            this.Width = Unit.Inch(2);

            ((ISupportInitialize)this).EndInit();
        }
    }
}
