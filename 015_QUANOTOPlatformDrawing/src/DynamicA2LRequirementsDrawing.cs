/*
 * Builds a one-page portrait PDF table of A2L refrigerant safety values. For a series of
 * refrigerant charges, the table lists the minimum circulation airflow and the minimum room area
 * at four ceiling heights. The constructor loads the adjusted charge circuits and the safety
 * requirements. When the unit has gas or electric heat, it also loads one primary heater, whose
 * opening area sets a minimum heating airflow. CreateDrawings runs Initialize (page setup plus
 * every row value via CreateTableValues), then CreateChart (title, headers, rows, borders,
 * footer), then Finalize (PDF output). DrawChartContents stores the table's bottom edge, which
 * DrawBorders and DrawFooter read, so it must run before them.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Entity;
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Math;
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Drawing
{
    internal class DynamicA2LRequirementsDrawing : DynamicDrawing
    {
        /// <summary>
        /// Adjusted charge circuits, or null when none were found. A nonzero MaxCharge_oz here
        /// makes CreateTableValues build a 13-row table placed around that charge.
        /// </summary>
        internal readonly RefrigerationChargeCircuits? Charges;
        internal readonly A2LSafetyRequirements Requirements;
        internal readonly HeaterDefinition Heater;
        /// <summary>
        /// Replaced by the requirements' safety factor in the constructor.
        /// </summary>
        internal readonly double SafetyFactor = 1.0;

        private readonly bool IsMetric;
        /// <summary>
        /// First charge listed in the table. It starts as the requirements' default and is moved by
        /// CreateTableValues when a maximum circuit charge is known.
        /// </summary>
        internal double StartCharge_oz;
        private readonly double IncrementCharge_oz;
        /// <summary>
        /// Airflow giving 1 m/s across the heater opening. It is null when the unit has no gas or
        /// electric heat, which leaves HasMinimumAirflow false and drops the second footer note.
        /// </summary>
        private readonly double? MinimumAirflow_m3HOUR;
        private readonly double? MinimumAirflow_cfm;
        /// <summary>
        /// Dagger footnote mark, appended to the airflow column header and drawn beside the first
        /// footer note.
        /// </summary>
        private const string MarkQmin = "†";
        /// <summary>
        /// Appended to an airflow value below the minimum heating airflow, and drawn beside the
        /// second footer note.
        /// </summary>
        private const string MarkBelowMinimum = "*";
        private List<A2LSafetyRequirementValues> RequirementValues;
        private List<double> CeilingHeights_m;
        private readonly EntityColor Gray = EntityColor.CreateFromRgb(230, 230, 230);

        /// <summary>
        /// Row count used when no maximum charge is known; CreateTableValues sets it to 13
        /// otherwise.
        /// </summary>
        private int Rows = 40;

        /// <summary>
        /// Page size in millimetres, 8.5 by 11 inches in portrait.
        /// </summary>
        private const double Height_mm = 279.4;
        private const double Width_mm = 215.9;
        private const double TextSizeA_mm = 2.8;
        private const double TextSizeB_mm = 2.3;
        private const double TextSizeC_mm = TextSizeB_mm - .05;
        const double RowHeight_mm = 5.06;
        const double BorderThick_mm = .35;
        const double ColumnWidth1_mm = 23;
        const double ColumnWidth2_mm = 26;
        const double ColumnWidth3_mm = 24.5;
        const double ColumnWidth4_mm = 23;
        const double ColumnWidth5_mm = 23;
        const double ColumnWidth6_mm = 23;
        /// <summary>
        /// 23 + 26 + 24.5 + 23 + 23 + 23 = 142.5 mm of table width.
        /// </summary>
        const double ContentWidth_mm = ColumnWidth1_mm + ColumnWidth2_mm + ColumnWidth3_mm + ColumnWidth4_mm + ColumnWidth5_mm + ColumnWidth6_mm;
        /// <summary>
        /// (215.9 - 142.5) / 2 = 36.7 mm per side, so the table is centred on the page; Initialize
        /// also uses this value for every unprintable margin.
        /// </summary>
        const double MarginHorizontal_mm = (Width_mm - ContentWidth_mm) / 2;
        /// <summary>
        /// The header height equals the two sub-header bands: 6 mm for the room area caption plus
        /// 13 mm for the ceiling height labels.
        /// </summary>
        const double HeaderHeight_mm = 19;
        const double SubHeaderHeight1_mm = 6;
        const double SubHeaderHeight2_mm = 13;

        /// <summary>
        /// The header runs from 255.9 mm down to 236.9 mm.
        /// </summary>
        const double HeaderPosTop_mm = 255.89999999999998;
        const double HeaderPosBottom_mm = HeaderPosTop_mm - HeaderHeight_mm;
        /// <summary>
        /// Bottom edge of the table body; it is only known after DrawChartContents has laid out the
        /// rows.
        /// </summary>
        double TablePosBottom_mm;

        /// <summary>
        /// Column left edges fall at 36.7, 59.7, 85.7, 110.2, 133.2 and 156.2 mm, and the table's
        /// right edge is at 179.2 mm.
        /// </summary>
        const double ColumnPos1_mm = MarginHorizontal_mm;
        const double ColumnPos2_mm = ColumnPos1_mm + ColumnWidth1_mm;
        const double ColumnPos3_mm = ColumnPos2_mm + ColumnWidth2_mm;
        const double ColumnPos4_mm = ColumnPos3_mm + ColumnWidth3_mm;
        const double ColumnPos5_mm = ColumnPos4_mm + ColumnWidth4_mm;
        const double ColumnPos6_mm = ColumnPos5_mm + ColumnWidth5_mm;

        /// <summary>
        /// Text centres of the columns: 48.2, 72.7, 97.95, 121.7, 144.7 and 167.7 mm.
        /// </summary>
        const double ColumnPosCenter1_mm = ColumnPos1_mm + ColumnWidth1_mm / 2;
        const double ColumnPosCenter2_mm = ColumnPos2_mm + ColumnWidth2_mm / 2;
        const double ColumnPosCenter3_mm = ColumnPos3_mm + ColumnWidth3_mm / 2;
        const double ColumnPosCenter4_mm = ColumnPos4_mm + ColumnWidth4_mm / 2;
        const double ColumnPosCenter5_mm = ColumnPos5_mm + ColumnWidth5_mm / 2;
        const double ColumnPosCenter6_mm = ColumnPos6_mm + ColumnWidth6_mm / 2;

        private bool HasMinimumAirflow
        {
            get { return MinimumAirflow_m3HOUR != null; }
        }

        /// <summary>
        /// A missing requirements record throws DataNullException. When heat is present, the heater
        /// master and heater definition lists go through CheckDataIsSingle before Single is called
        /// on each.
        /// </summary>
        internal DynamicA2LRequirementsDrawing(DrawingEngine engine, FeatureString fs, PerformanceDAO dao, bool isMetric) : base(engine, fs, dao, DrawingTypes.A2LSafetyRequirements)
        {
            IsMetric = isMetric;

            ComplexRefrigerationChargeCircuits? chargeCircuits = Dao.GetRefrigerationChargeCircuits(Fs);
            if (chargeCircuits is not null)
            {
                // Only the adjusted circuits are kept; with no circuit data, Charges stays null
                // and the table uses the default start charge and 40 rows.
                Charges = chargeCircuits.Adjusted;
            }

            Requirements = Dao.GetA2LSafetyRequirements(fs);
            if (Requirements is null)
            {
                throw new DataNullException(Fs, "Unable to find A2L safety requirements for unit");
            }

            SafetyFactor = Requirements.SafetyFactor;

            //200-0019 get minimum heating needed to move 1 m/s per opening
            if (Fs.UnitOptions.Has_GasHeat || Fs.UnitOptions.Has_ElectricHeat)
            {
                HeaterApplication application = HeaterApplication.PrimaryHeater;
                List<HeaterSelectionMaster> heaterMasters = Dao.GetHeaterSpecificSelectionMaster(fs, application, true);
                ExceptionService.CheckDataIsSingle(heaterMasters,
                    $"No \"{application}\" heater selection master could be found for {fs.FullFeatureString}",
                    $"Too many \"{application}\" heater selection masters found for {fs.FullFeatureString}",
                    fs, PlatformExceptionCode.PrimaryHeaterMasterMissingException);

                HeaterSelectionMaster heaterMaster = heaterMasters.Single();
                List<HeaterDefinition> heaters = dao.GetHeaters(heaterMaster.Model);
                ExceptionService.CheckDataIsSingle(heaters,
                    $"No heater definition could be found for heat exchanger model \"{heaterMaster.Model}\" and {fs.FullFeatureString}",
                    $"Too many \"{application}\" heater selection masters found for {fs.FullFeatureString}",
                    fs, PlatformExceptionCode.HeatExchangerHeaterMissingException);

                Heater = heaters.Single();

                // 1 / (1/3600) gives 3600 seconds per hour.
                double secondsPerHour = 1d / 0.0002777777777777778;
                // Opening area in m², times a velocity of 1 m/s, times 3600 s/h gives m³/h; for
                // example, a 0.5 m² opening needs 1800 m³/h.
                MinimumAirflow_m3HOUR = Heater.OpeningArea_ft2 * UnitConversions.sqft2m2 * secondsPerHour;
                // Also kept in CFM so the footer can print it in either unit system.
                MinimumAirflow_cfm = UnitConversions.Convert_M3HOURtoCFM(MinimumAirflow_m3HOUR.Value);
            }

            IncrementCharge_oz = Requirements.Increment_oz;
            StartCharge_oz = Requirements.DefaultStartCharge_oz;
        }

        /// <summary>
        /// Returns the below-minimum mark when a heater set a minimum and the given airflow is
        /// under it, otherwise an empty string. The comparison is always made in m³/h, even for
        /// imperial output.
        /// </summary>
        private string GetMarks(double airflow_m3HOUR)
        {
            StringBuilder marks = new StringBuilder(3);

            if (HasMinimumAirflow && airflow_m3HOUR < MinimumAirflow_m3HOUR)
            {
                marks.Append(MarkBelowMinimum);
            }

            return marks.ToString();
        }


        internal override List<DrawingFile> CreateDrawings()
        {
            List<DrawingFile> output = new List<DrawingFile>(1);
            // Initialize must run first because it fills RequirementValues and CeilingHeights_m,
            // which CreateChart draws; the result is a single PDF file.
            Initialize();
            CreateChart();
            Finalize(output);
            return output;
        }

        protected override void Initialize()
        {
            // Model space is in millimetres, matching the page constants.
            Engine.Initialize(new Bounds3D(new Point3D(0, 0, 0), new(Width_mm, Height_mm, 0)));
            Engine.IsLandscape = false;
            Engine.CloneBlockDimensions = false;

            //setup a paper space layout
            DxfLayout layout1 = new DxfLayout("Layout1")
            {
                //http://help.autodesk.com/view/OARX/2018/ENU/?guid=OARX-Objects_OARX_Entity_Relationships_96
                PlotPaperSize = new Size2D(Width_mm, Height_mm),
                PlotLayoutFlags = PlotLayoutFlags.ScaleLineweights,
                Options = LayoutOptions.None,
                PlotPaperUnits = PlotPaperUnits.Millimeters,
                PlotRotation = PlotRotation.NoRotation,
                UnprintableMarginLeft = MarginHorizontal_mm,
                TabOrder = 1,
            };
            // All four unprintable margins take the 36.7 mm horizontal margin.
            layout1.UnprintableMarginRight = layout1.UnprintableMarginLeft;
            layout1.UnprintableMarginTop = layout1.UnprintableMarginLeft;
            layout1.UnprintableMarginBottom = layout1.UnprintableMarginLeft;

            Engine.AddPaperSpaceLayout(layout1);

            Engine.Model.Header.CurrentTextStyle.FontFilename = "FRAMDCN.TTF";
            Engine.Model.Header.DisplayLineWeight = false;
            Engine.Model.Header.ShowModelSpace = true;

            // Computing the rows here means every table value exists before any drawing call.
            CreateTableValues();
        }

        protected override void Finalize(List<DrawingFile> output)
        {
            //the size of the bounds is irrelevant, only the ratio of width to height is retained when drawing snaps to the page
            Engine.ModelBounds = new Bounds3D(new Point3D(0, 0, 0), new Point3D(10.625, 13.75, 0));
            // 10.625 / 13.75 and 215.9 / 279.4 both equal 8.5 / 11, so the drawing keeps the
            // page's proportions.
            Engine.CreatePdfDrawing(Type, Engine.ModelBounds);

            // FinalizePdfDrawings yields the one file added to the output list.
            output.Add(Engine.FinalizePdfDrawings());
        }

        /// <summary>
        /// Builds one row per charge step, holding the charge in kilograms, its minimum circulation
        /// airflow, and its minimum room area at each of the four ceiling heights.
        /// </summary>
        private void CreateTableValues()
        {
            RequirementValues = new List<A2LSafetyRequirementValues>(Rows);
            CeilingHeights_m = new List<double>();
            // Heights arrive as strings in feet; the entry "floor" is treated as 1 ft.
            foreach (string ceilingHeight_ft in Requirements.CeilingHeights_ft)
            {
                if (ceilingHeight_ft == "floor")
                {
                    const double FLOOR_HEIGHT_FT = 1;
                    // Left unrounded so the floor entry stays about 0.3048 m. Rounding to one
                    // decimal would give 0.3 m, whose header key (3000) is not in the ceiling
                    // height label table.
                    CeilingHeights_m.Add(FLOOR_HEIGHT_FT * UnitConversions.ftTom);
                }
                else if (double.TryParse(ceilingHeight_ft, out double ceilingHeightValue))
                {
                    // Rounded to 0.1 m, so 6, 7.2, 10 and 12 ft become 1.8, 2.2, 3.0 and 3.7 m,
                    // the heights the header labels are keyed on. Strings that are neither "floor"
                    // nor numeric are skipped without error.
                    CeilingHeights_m.Add(Math.Round(ceilingHeightValue * UnitConversions.ftTom, 1));
                }
            }
            // The row and header code indexes exactly four heights, so any other count stops here
            // with a PlatformException.
            if (CeilingHeights_m.Count != 4)
            {
                throw new PlatformException(Fs, $"Found {CeilingHeights_m.Count} ceiling heights but expected exactly 4");
            }

            if (Charges is not null && Charges.MaxCharge_oz != 0)
            {
                // With a known maximum charge, the table has 13 rows.
                Rows = 13;
                //keep the maximum charge in the middle row where possible, increasing above and below it
                StartCharge_oz = Charges.MaxCharge_oz - IncrementCharge_oz * Math.Floor(Rows / 2.0);
                // A start below one increment is replaced by stepping down from the maximum
                // instead.
                if (StartCharge_oz < IncrementCharge_oz)
                {
                    StartCharge_oz = Charges.MaxCharge_oz;
                    // Whole increments are subtracted while the result stays above one increment,
                    // so a maximum above the increment leaves a start greater than one increment
                    // and at most two. For 20 oz with 5 oz steps, it stops at 10 oz, putting 20 oz
                    // in row index 2. A maximum at or below the increment is used unchanged.
                    while (StartCharge_oz - IncrementCharge_oz > IncrementCharge_oz)//if the increment is greater than or equal max charge, just display max charge
                    {
                        StartCharge_oz -= IncrementCharge_oz;
                    }
                }
            }

            double charge_oz = StartCharge_oz;

            // Reused for every row and cleared before refilling, so its four entries always belong
            // to the current charge.
            List<double> minimumRoomAreas_m2 = new List<double>(4);
            for (int i = 0; i < Rows; ++i)
            {
                double charge_kg = charge_oz * UnitConversions.ozToKg;
                double minCirculationAirflow_m3HOUR = CalculateMinimumCirculationAirflow_m3HOUR(charge_kg);

                minimumRoomAreas_m2.Clear();

                foreach (double ceilingHeight_m in CeilingHeights_m)
                {
                    minimumRoomAreas_m2.Add(CalculateMinimumRoomArea_m2(charge_kg, ceilingHeight_m));
                }

                // Areas are taken by index in CeilingHeights_m order, which matches the ceiling
                // columns from left to right.
                A2LSafetyRequirementValues requirementValue = new A2LSafetyRequirementValues
                {
                    Charge_kg = charge_kg,
                    MinimumCirculationAirflow_m3HOUR = minCirculationAirflow_m3HOUR,

                    MinimumRoomArea1_m2 = minimumRoomAreas_m2[0],
                    MinimumRoomArea2_m2 = minimumRoomAreas_m2[1],
                    MinimumRoomArea3_m2 = minimumRoomAreas_m2[2],
                    MinimumRoomArea4_m2 = minimumRoomAreas_m2[3],
                };
                RequirementValues.Add(requirementValue);

                // Each row is one increment above the previous one, starting from StartCharge_oz.
                charge_oz += IncrementCharge_oz;
            }
        }

        private void CreateChart()
        {
            DrawHeader();
            DrawChartHeaders();
            DrawChartContents();
            DrawBorders();
            DrawFooter();
        }

        /// <summary>
        /// Returns the corners of the axis-aligned rectangle between two opposite corners in the
        /// order (x1,y1), (x1,y2), (x2,y2), (x2,y1). With corner1 at the lower left and corner2 at
        /// the upper right, this runs clockwise; Z is dropped.
        /// </summary>
        private static List<Point2D> CreateHatchCorners(Point3D corner1, Point3D corner2)
        {
            const int POINTS = 4;
            //create exactly 4 points in clockwise order
            List<Point2D> hatchCorners = new List<Point2D>(POINTS);
            // SetCount makes the list four long without adding items, and the span then writes
            // those slots directly; the list must not be resized while the span is in use.
            CollectionsMarshal.SetCount(hatchCorners, POINTS);
            var span = CollectionsMarshal.AsSpan(hatchCorners);

            span[0] = new Point2D(corner1.X, corner1.Y);
            span[1] = new Point2D(corner1.X, corner2.Y);
            span[2] = new Point2D(corner2.X, corner2.Y);
            span[3] = new Point2D(corner2.X, corner1.Y);
            return hatchCorners;
        }

        /// <summary>
        /// Draws the outer rectangle from the header top to TablePosBottom_mm, thick black strips
        /// under the header and between the first three header columns, and thin lines for the
        /// sub-header and column separators.
        /// </summary>
        private void DrawBorders()
        {
            Point3D UpperCorner = new Point3D(ColumnPos6_mm + ColumnWidth6_mm, HeaderPosTop_mm, 0);
            Point3D lowerCorner = new Point3D(ColumnPos1_mm, TablePosBottom_mm, 0);
            //outtermost box lines
            DrawingEngine.DrawRectangle(Engine.Model, lowerCorner, UpperCorner, BorderThick_mm);

            // Half the border thickness, 0.175 mm, centres a 0.35 mm strip on a column line.
            double BorderOffset = BorderThick_mm * .5;
            UpperCorner = new Point3D(UpperCorner.X, HeaderPosBottom_mm, 0);
            // This strip spans the full table width and reaches from the header bottom down by
            // 0.175 mm.
            lowerCorner = new Point3D(lowerCorner.X, HeaderPosBottom_mm - BorderOffset, 0);

            List<Point2D> hatchCorners = CreateHatchCorners(lowerCorner, UpperCorner);
            DrawingEngine.DrawHatch(Engine.Model, hatchCorners, EntityColor.CreateFromRgb(0, 0, 0), false);

            // A 0.35 mm wide strip centred on the second column's left edge, running the full
            // header height.
            double X = ColumnPos2_mm - BorderOffset;
            UpperCorner = new Point3D(X + BorderThick_mm, HeaderPosTop_mm, 0);
            lowerCorner = new Point3D(X, HeaderPosBottom_mm - BorderOffset, 0);

            hatchCorners = CreateHatchCorners(lowerCorner, UpperCorner);
            DrawingEngine.DrawHatch(Engine.Model, hatchCorners, EntityColor.CreateFromRgb(0, 0, 0), false);

            // The same strip on the third column's left edge, separating the airflow header from
            // the room area block.
            X = ColumnPos3_mm - BorderOffset;
            UpperCorner = new Point3D(X + BorderThick_mm, HeaderPosTop_mm, 0);
            lowerCorner = new Point3D(X, HeaderPosBottom_mm - BorderOffset, 0);

            hatchCorners = CreateHatchCorners(lowerCorner, UpperCorner);
            DrawingEngine.DrawHatch(Engine.Model, hatchCorners, EntityColor.CreateFromRgb(0, 0, 0), false);

            X = ColumnPos3_mm;
            // Y1 is 6 mm below the header top; this line under the room area caption spans only
            // columns 3 to 6.
            double Y1 = HeaderPosTop_mm - SubHeaderHeight1_mm;
            Point3D p1 = new Point3D(X, Y1, 0);
            Point3D p2 = new Point3D(ColumnPos6_mm + ColumnWidth6_mm, p1.Y, 0);
            DrawingEngine.DrawLine(Engine.Model, p1, p2);


            // Columns 4 to 6 are split only within the lower sub-header band, so the caption above
            // can span all four ceiling columns.
            double Y2 = Y1;
            double Y3 = HeaderPosBottom_mm;
            X = ColumnPos4_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            X = ColumnPos5_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            X = ColumnPos6_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);


            // Columns 2 and 3 are ruled from the header top down to the table bottom, and columns
            // 4 to 6 from the header bottom down, since their header part was drawn above.
            Y2 = HeaderPosTop_mm;
            Y3 = TablePosBottom_mm;
            X = ColumnPos2_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            X = ColumnPos3_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            Y2 = HeaderPosBottom_mm;

            X = ColumnPos4_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            X = ColumnPos5_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);

            X = ColumnPos6_mm;
            p1 = new Point3D(X, Y2, 0);
            p2 = new Point3D(X, Y3, 0);
            DrawingEngine.DrawLine(Engine.Model, p2, p1);
        }

        private void DrawHeader()
        {
            // 142.5 / 2 + 36.7 = 107.95 mm, the page centre; the requirements title is drawn 5 mm
            // below the fixed heading.
            double X = ContentWidth_mm / 2 + MarginHorizontal_mm;
            double Y = 267.4;
            Point3D Position = new Point3D(X, Y, 0);

            Engine.DrawText("Minimum Circulation Airflow and Room Area",
                Position, TextSizeA_mm, TextHorizontalAlignment.Center, TextVerticalAlignment.Top);

            Position = new Point3D(Position.X, Position.Y - 5, 0);

            Engine.DrawText(Requirements.Title,
                Position, TextSizeA_mm, TextHorizontalAlignment.Center, TextVerticalAlignment.Top);
        }

        /// <summary>
        /// Fills the header box gray, then centres the charge and airflow labels in their
        /// full-height columns and places the room area caption and four ceiling height labels in
        /// the two sub-header bands.
        /// </summary>
        private void DrawChartHeaders()
        {
            double headerTop = HeaderPosTop_mm;
            double headerHeight = (HeaderPosTop_mm - HeaderPosBottom_mm);

            Point3D p1 = new(MarginHorizontal_mm, HeaderPosBottom_mm, 0);
            Point3D p2 = new(ContentWidth_mm + MarginHorizontal_mm, HeaderPosTop_mm, 0);
            List<Point2D> hatchCorners = CreateHatchCorners(p1, p2);
            DrawingEngine.DrawHatch(Engine.Model, hatchCorners, Gray, false);

            double CenterX = ColumnPosCenter1_mm;
            double CenterY = headerTop - headerHeight / 2;
            Point3D Position = new Point3D(CenterX, CenterY, 0);
            // The charge unit follows IsMetric: kilograms or ounces.
            string units = UnitOfMeasurement.GetUnitsString(IsMetric ? Units.Kilogram : Units.Ounce);
            string chargeSizeLabel =
                $"Charge of{DrawingEngine.END_LINE}Largest Circuit{DrawingEngine.END_LINE}[{units}]";

            //first column
            Engine.DrawMultilineText(chargeSizeLabel, Position
                , AttachmentPoint.MiddleCenter, TextSizeB_mm, double.NaN);

            //second column
            CenterX = ColumnPosCenter2_mm;
            Position = new Point3D(CenterX, Position.Y, 0);
            units = UnitOfMeasurement.GetUnitsString(IsMetric ? Units.CubicMeterPerHour : Units.CFM);
            string Qmin = DrawingEngine.CreateSubscript("min", 0.7);
            // The dagger after the Qmin label ties this header to the first footer note.
            string minimumCirculation = $"Minimum{DrawingEngine.END_LINE}Circulation{DrawingEngine.END_LINE}Airflow (Q{Qmin})"
                + $"{MarkQmin}{DrawingEngine.END_LINE}[{units}]";
            Engine.DrawMultilineText(minimumCirculation, Position
                , AttachmentPoint.MiddleCenter, TextSizeB_mm, double.NaN);

            //room area headers
            CenterX = 132.45;
            // 132.45 mm is the midpoint of columns 3 to 6 (85.7 to 179.2 mm), and 3.1 mm below the
            // header top is near the middle of the 6 mm top band.
            Position = new Point3D(CenterX, headerTop - 3 - 0.1, 0);
            units = UnitOfMeasurement.GetUnitsString(IsMetric ? Units.SquareMeter : Units.SquareFoot);
            string minimumRoomArea = "Minimum Room Area, " + units;
            Engine.DrawMultilineText(minimumRoomArea, Position
                , AttachmentPoint.MiddleCenter, TextSizeB_mm, double.NaN);

            const string LogProfCeilingHeight = "Installed";

            // Labels are keyed by ceiling height in metres times 10000, truncated. A 1 ft floor
            // entry gives 3048, and the rounded heights give 18000, 22000, 30000 or 37000. Any
            // other height makes the dictionary lookup below throw KeyNotFoundException.
            Dictionary<int, string> ceilingHeightHeaders;
            if (IsMetric)
            {
                ceilingHeightHeaders = new Dictionary<int, string>
                {
                    { 3048, $"{LogProfCeilingHeight}{DrawingEngine.END_LINE}on Floor" },
                    { 18000, $"1.8 m{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 22000, $"2.2 m{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 30000, $"3 m{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 37000, $"3.7 m{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                };
            }
            else
            {
                ceilingHeightHeaders = new Dictionary<int, string>
                {
                    { 3048, $"{LogProfCeilingHeight}{DrawingEngine.END_LINE}on Floor" },
                    { 18000, $"6 ft{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 22000, $"7.2 ft{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 30000, $"10 ft{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                    { 37000, $"12 ft{DrawingEngine.END_LINE}Ceiling/Release{DrawingEngine.END_LINE}Height" },
                };
            }


            List<double> ceilingHeaderColumnCenters = new List<double>(4) { ColumnPosCenter3_mm, ColumnPosCenter4_mm, ColumnPosCenter5_mm, ColumnPosCenter6_mm };
            // 12.5 mm below the header top is the middle of the 13 mm lower band, which runs from
            // 249.9 to 236.9 mm.
            CenterY = HeaderPosTop_mm - 12.5;

            for (int i = 0; i < 4; ++i)
            {
                // The cast truncates; the rounding in CreateTableValues keeps the product on a
                // key, for example 2.2 m gives 22000.
                int ceilingHeight_mm = (int)(CeilingHeights_m[i] * 10000);
                double columnCenterX = ceilingHeaderColumnCenters[i];

                Position = new(columnCenterX, CenterY, 0);
                Engine.DrawMultilineText(ceilingHeightHeaders[ceilingHeight_mm], Position,
                    AttachmentPoint.MiddleCenter, TextSizeB_mm, double.NaN);
            }
        }

        /// <summary>
        /// Writes one row per RequirementValues entry, 5.06 mm apart, with the first row centred 3
        /// mm below the header. It then records the last row's bottom edge in TablePosBottom_mm.
        /// </summary>
        private void DrawChartContents()
        {
            double marginY = RowHeight_mm / 2;
            double nextTop = HeaderPosBottom_mm - 3;
            // Metric values show one decimal and imperial values none; the airflow column always
            // shows none.
            string format = IsMetric ? "{0:f1}" : "{0:f0}";

            for (int i = 0; i < RequirementValues.Count; ++i)
            {
                A2LSafetyRequirementValues requirementValue = RequirementValues[i];
                double Value_m3HOUR, Value1_m2, Value2_m2, Value3_m2, Value4_m2, Value_kg;

                //make every other row gray
                if (i % 2 == 1)
                {
                    // Each odd-indexed row gets a gray band one row high, centred on the row's
                    // text line.
                    Point3D p1 = new(MarginHorizontal_mm, nextTop - marginY, 0);
                    Point3D p2 = new(ContentWidth_mm + MarginHorizontal_mm, nextTop + marginY, 0);
                    List<Point2D> hatchCorners = CreateHatchCorners(p1, p2);
                    DrawingEngine.DrawHatch(Engine.Model, hatchCorners, Gray, false);
                }

                // The mark is chosen from the m³/h value before units are picked, so it appears in
                // both unit systems.
                string airflowMarks = GetMarks(requirementValue.MinimumCirculationAirflow_m3HOUR);

                if (IsMetric)
                {
                    Value_m3HOUR = requirementValue.MinimumCirculationAirflow_m3HOUR;
                    Value1_m2 = requirementValue.MinimumRoomArea1_m2;
                    Value2_m2 = requirementValue.MinimumRoomArea2_m2;
                    Value3_m2 = requirementValue.MinimumRoomArea3_m2;
                    Value4_m2 = requirementValue.MinimumRoomArea4_m2;
                    Value_kg = requirementValue.Charge_kg;
                }
                else
                {
                    // In this branch, Value_m3HOUR holds CFM, the _m2 values hold square feet and
                    // Value_kg holds ounces.
                    Value_m3HOUR = requirementValue.MinimumCirculationAirflow_cfm;
                    Value1_m2 = requirementValue.MinimumRoomArea1_m2 * UnitConversions.m2toSqft;
                    Value2_m2 = requirementValue.MinimumRoomArea2_m2 * UnitConversions.m2toSqft;
                    Value3_m2 = requirementValue.MinimumRoomArea3_m2 * UnitConversions.m2toSqft;
                    Value4_m2 = requirementValue.MinimumRoomArea4_m2 * UnitConversions.m2toSqft;
                    Value_kg = requirementValue.Charge_oz;
                }

                double Y = nextTop;
                Point3D Position = new Point3D(ColumnPosCenter1_mm, Y, 0);
                Engine.DrawText(string.Format(format, Value_kg), Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                Position = new Point3D(ColumnPosCenter2_mm, Y, 0);
                Engine.DrawText($"{Value_m3HOUR:f0}{airflowMarks}", Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                Position = new Point3D(ColumnPosCenter3_mm, Y, 0);
                Engine.DrawText(string.Format(format, Value1_m2), Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                Position = new Point3D(ColumnPosCenter4_mm, Y, 0);
                Engine.DrawText(string.Format(format, Value2_m2), Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                Position = new Point3D(ColumnPosCenter5_mm, Y, 0);
                Engine.DrawText(string.Format(format, Value3_m2), Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                Position = new Point3D(ColumnPosCenter6_mm, Y, 0);
                Engine.DrawText(string.Format(format, Value4_m2), Position, TextSizeB_mm,
                    TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

                // nextTop becomes the vertical centre of the next row.
                nextTop -= RowHeight_mm;
            }

            // After the loop, nextTop is one row below the last row, so adding half a row gives
            // that row's bottom edge, then the border thickness is subtracted. With 13 rows: 233.9
            // - 13 × 5.06 + 2.53 - 0.35 = 170.3 mm.
            TablePosBottom_mm = (nextTop + marginY) - BorderThick_mm;
        }

        private void DrawFooter()
        {
            // Each mark is right-aligned at X1 and its note left-aligned 1.5 mm further right,
            // with the first note 4 mm below the table.
            double X1 = ColumnPos1_mm + 2.25;
            double X2 = X1 + 1.5;
            double Y = TablePosBottom_mm - 4;

            Point3D p1 = new Point3D(X1, Y, 0);
            Point3D p2 = new Point3D(X2, Y, 0);
            string note = $"The minimum circulation airflow (Q{DrawingEngine.CreateSubscript("min", 0.7)}) is the minimum airflow required to dilute refrigerant in the event of a leak";
            Engine.DrawMultilineText(note, p2, AttachmentPoint.TopLeft, TextSizeC_mm, double.NaN);
            Engine.DrawMultilineText(MarkQmin, p1, AttachmentPoint.TopRight, TextSizeC_mm, double.NaN);

            // The asterisk note is added only when a heater set a minimum airflow.
            if (!HasMinimumAirflow)
            {
                return;
            }

            p1.Y = p1.Y - RowHeight_mm;
            p2.Y = p2.Y - RowHeight_mm;
            string units = UnitOfMeasurement.GetUnitsString(IsMetric ? Units.CubicMeterPerHour : Units.CFM);
            // Rounded up so the printed minimum is not below the computed value. Both nullable
            // values are set together in the constructor, and this point is reached only when they
            // are present.
            double minimumCirculation = Math.Ceiling(IsMetric ? MinimumAirflow_m3HOUR!.Value : MinimumAirflow_cfm!.Value);
            note = $"Minimum heating airflow is {minimumCirculation:f0} {units} to maintain required air velocity of 1 m/s across heating element(s)";
            Engine.DrawMultilineText(note, p2, AttachmentPoint.TopLeft, TextSizeC_mm, double.NaN);
            Engine.DrawMultilineText(MarkBelowMinimum, p1, AttachmentPoint.TopRight, TextSizeC_mm, double.NaN);
        }

        /// <summary>
        /// Divides the charge by 0.5 × 0.296 × height; for 5 kg at 2.2 m this is 5 / 0.3256 ≈ 15.4
        /// m². A zero height yields infinity rather than an exception.
        /// </summary>
        internal static double CalculateMinimumRoomArea_m2(double maxCharge_kg, double roomHeight_m)
        {
            double leakDegradationFraction = 0.5; //ISO A1 = 0.75, ISO>A1 = 0.5
            return maxCharge_kg / (leakDegradationFraction * 0.296 * roomHeight_m);
        }

        /// <summary>
        /// 30 × charge / 0.296, so airflow grows linearly with charge; for 5 kg this is 150 / 0.296
        /// ≈ 507 m³/h.
        /// </summary>
        internal static double CalculateMinimumCirculationAirflow_m3HOUR(double maxCharge_kg)
        {
            return 30 * maxCharge_kg / 0.296;
        }
    }
}
