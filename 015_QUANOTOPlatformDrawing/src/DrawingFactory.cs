using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using WW.Cad.Base;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Collections.Generic;

namespace QUANOTO.Platform.Drawing;

internal static class DrawingFactory
{
    internal static ReadOnlyCollection<string> DrawingFileProjects = new ReadOnlyCollection<string>(new string[] { "UnitBlocks", "UnitCatalog", "InstallationInstructions", "Misc", "ShipFlat", "SplitPiping", "Templates" });

    private static readonly Lock MasterBlocksDrawingsLock = new Lock();
    private static readonly Dictionary<string, DxfModel> MasterBlocksDrawings = new Dictionary<string, DxfModel>();

    private static readonly TextInfo TextInfo = new CultureInfo("en-US", false).TextInfo;

    private static readonly Lock TemplateDrawingsLock = new Lock();
    private static DxfModel TemplateDrawings;

    private static readonly FrozenSet<DrawingTypes> AllStaticUnitDrawingTypes = DrawingTypesExtension
            .AllDrawingTypes.Where(t => t.IsStatic() && t.IsUnitCatalogDrawing()).ToFrozenSet();

    internal static DimensionTypes DefaultDimensionTypes =>
        DimensionTypes.OverallDimensions
        | DimensionTypes.SupplementalDimensions
        | DimensionTypes.CGDimensions
        | DimensionTypes.DebugText
        | DimensionTypes.ShippingSplitDim;

    private static DrawingPackage CreateDrawingPackage(FeatureString fs, PerformanceDAO dao, DimensionTypes dimensionTypes, AuxInfo auxInfo)
    {
        List<DrawingMethod> methods = DrawingStatic.GetDrawingMethods(fs, dao);
        if (methods.Contains(DrawingMethod.Static))
        {
            // "RN;RQ".Contains does a substring test, not a list lookup. Any Gen that is a
            // substring of that string matches, including ";" and the empty string.
            if ("RN;RQ".Contains(fs.Gen) && fs.FsType == FeatureStringType.RotaryCategory)
            {
                DrawingViewMaster viewMaster = dao.GetDrawingViewMaster(fs);
                // A view master is only used when its SQLite drawing database exists. Otherwise
                // the unit falls back to the plain static package.
                if (viewMaster is not null && DrawingFactory.DoesDrawingDatabaseExist(viewMaster))
                {
                    return CreateDrawingViewPackage(fs, dao, viewMaster, dimensionTypes, auxInfo);
                }
            }
            return CreateStaticDrawingPackage(fs, dao);
        }
        return CreateDynamicDrawingPackage(fs, dao, methods, dimensionTypes, auxInfo);
    }

    internal static bool DoesDrawingDatabaseExist(DrawingViewMaster master)
        =>
        SqliteDrawingLoader.DatabaseExists("QUANOTO.DrawingFiles." + master.StorageLocation + ".db",
            out _, out _);

    internal static bool DoesDrawingDatabaseExist(UnitCatalogDrawing drawing)
        =>
        SqliteDrawingLoader.DatabaseExists("QUANOTO.DrawingFiles." + drawing.StorageLocation + ".db", out _, out _);

    private static DrawingPackage CreateSplitSystemDrawingPackage(
        FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection,
        AuxInfo aiAH = null, AuxInfo aiCU = null)
    {
        // No matter what, build both drawing packages so that the weights are always correct.
        aiAH ??= new();
        aiCU ??= new();
        DrawingPackage dpAH = CreateDrawingPackage(fsAH, dao, dimensionTypes, aiAH);
        DrawingPackage dpCU = CreateDrawingPackage(fsCU, dao, dimensionTypes, aiCU);
        DrawingPackage dp = new DrawingPackage
        {
            FeatureString = fsAH,
            FeatureStringCondensingUnit = fsCU,
            Weights = dpAH.Weights,
            WeightsCondensingUnit = dpCU.Weights
        };
        dp.Drawings.AddRange(dpAH.Drawings);
        dp.Drawings.AddRange(dpCU.Drawings);

        // Piping schematics are only added when the suction line direction is known. Unknown
        // produces a package with no piping sheets.
        if (suctionFlowDirection != SplitSystemSuctionLineFlow.Unknown)
        {
            dp.Drawings.AddRange(GetSplitPipingSchematics(fsAH, fsCU, dao, suctionFlowDirection));
        }

        // Pull the generated pdf drawings out of the pdf package and into another single PdfDrawing.
        DrawingFile pdfPackage = PdfService.CombinePdfDrawings(dp.Drawings.Where(d => d.IsPdf));
        dp.RemovePdfDrawings();
        dp.Drawings.Add(pdfPackage);
        return dp;
    }

    /// <summary>
    /// This method creates a drawing package containing processed drawings, with the PDF drawings removed.
    /// </summary>
    /// <param name="fs">The FeatureString representing the system's configuration used to identify the correct drawings and weights.</param>
    /// <param name="dao">A PerformanceDAO instance providing access to database entries for drawings and unit weights.</param>
    /// <param name="auxInfo">Optional AuxInfo containing supplemental data and labels for the drawing package.</param>
    /// <returns>A DrawingPackage containing the processed drawings and weights, with PDF files excluded.</returns>
    internal static DrawingPackage GetDrawings(FeatureString fs, PerformanceDAO dao, DimensionTypes dimensionTypes, AuxInfo auxInfo)
    {
        DrawingPackage dp = CreateDrawingPackage(fs, dao, dimensionTypes, auxInfo);
        dp.RemovePdfDrawings();
        return dp;
    }

    /// <summary>
    /// This method creates a drawing package containing drawings formatted for PDF output. It
    /// ensures that only PDF drawings are included by removing non-PDF drawings from the package before
    /// returning it.
    /// </summary>
    /// <param name="fs">The FeatureString representing the system modifications applied to the base model, used to identify the correct drawings and weights.</param>
    /// <param name="dao">An instance of PerformanceDAO used to retrieve unit weights and drawing data from the database.</param>
    /// <param name="auxInfo">Supplemental metadata and labels, such as job name and sequence, used to annotate the resulting drawings.</param>
    /// <returns>A DrawingPackage containing only the PDF drawings.</returns>
    internal static DrawingPackage GetDrawingsAsPdf(FeatureString fs, PerformanceDAO dao, DimensionTypes dimensionTypes, AuxInfo auxInfo)
    {
        DrawingPackage dp = CreateDrawingPackage(fs, dao, dimensionTypes, auxInfo);
        dp.RemoveNonPdfDrawings();
        return dp;
    }

    /// <summary>
    /// This method creates a combined drawing package for a split system configuration, which includes
    /// drawings for both the air handler (AH) and the condensing unit (CU), with the PDF drawings removed.
    /// </summary>
    /// <param name="fsAH">The FeatureString representing the air handler's system modifications applied to the base model, used to identify the correct drawings and weights.</param>
    /// <param name="fsCU">The FeatureString representing the condensing unit's system modifications, providing the necessary context for its drawing package.</param>
    /// <param name="dao">An instance of PerformanceDAO used to retrieve unit weights and drawing data from the database for both units.</param>
    /// <param name="aiAH">Supplemental metadata and labels for the air handler.</param>
    /// <param name="aiCU">Supplemental metadata and labels for the condensing unit, such as job name and sequence.</param>
    /// <returns>A DrawingPackage containing the processed drawings and weights for both the split system components, with PDF files excluded.</returns>
    internal static DrawingPackage GetSplitSystemDrawings(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection, AuxInfo aiAH, AuxInfo aiCU)
    {
        DrawingPackage dp = CreateSplitSystemDrawingPackage(fsAH, fsCU, dao, dimensionTypes, suctionFlowDirection, aiAH, aiCU);
        dp.RemovePdfDrawings();
        return dp;
    }

    /// <summary>
    /// This method creates a combined drawing package for a split system configuration, ensuring that only
    /// PDF drawings are included by removing non-PDF drawings from the package before returning it.
    /// </summary>
    /// <param name="fsAH">The FeatureString representing the air handler's system modifications applied to the base model, used to identify the correct drawings and weights.</param>
    /// <param name="fsCU">The FeatureString representing the condensing unit's system modifications, providing the necessary context for its drawing package.</param>
    /// <param name="dao">An instance of PerformanceDAO used to retrieve unit weights and drawing data from the database for both units.</param>
    /// <param name="aiAH">Supplemental metadata and labels for the air handler.</param>
    /// <param name="aiCU">Supplemental metadata and labels for the condensing unit, such as job name and sequence.</param>
    /// <returns>A DrawingPackage containing only the PDF drawings.</returns>
    internal static DrawingPackage GetSplitSystemDrawingsAsPdf(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection, AuxInfo aiAH, AuxInfo aiCU)
    {
        DrawingPackage dp = CreateSplitSystemDrawingPackage(fsAH, fsCU, dao, dimensionTypes, suctionFlowDirection, aiAH, aiCU);
        dp.RemoveNonPdfDrawings();
        return dp;
    }

    /// <summary>
    /// This method retrieves a static drawing file associated with a unit catalog drawing.
    /// </summary>
    /// <param name="unitCatalogDrawingId">The unique identifier of the unit drawing to retrieve.</param>
    /// <param name="dao">An instance of PerformanceDAO used to retrieve drawing data from the database.</param>
    /// <returns>A DrawingFile containing the static drawing, or null if the drawing has not been found.</returns>
    internal static DrawingFile GetUnitCatalogDrawingById(int unitCatalogDrawingId, PerformanceDAO dao)
        => GetStaticDrawing(unitCatalogDrawingId, dao);

    /// <summary>
    /// This method provides access to a static drawing file associated with an accessory part number.
    /// </summary>
    /// <param name="partNumber">The part number of the accessory.</param>
    /// <param name="dao">An instance of PerformanceDAO used to retrieve drawing data from the database.</param>
    /// <returns>A DrawingFile containing the drawing, or null if the drawing has not been found.</returns>
    internal static DrawingFile GetAccessoryDrawingByPartNumber(string partNumber, PerformanceDAO dao)
        => CreateStaticDrawingFile(dao.GetAccessoryDrawing(partNumber));

    internal static List<DrawingFile> GetSplitPipingSchematics(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, SplitSystemSuctionLineFlow flow)
    {
        // Capacity 2 matches one DWG plus its PDF per schematic. Each schematic adds exactly two
        // files in that order.
        List<DrawingFile> df = new List<DrawingFile>(2);
        foreach (SplitPipingSchematic sps in dao.GetSplitPipingSchematics(fsAH, fsCU, flow))
        {
            // CreateStaticSplitPipingSchematic returns null when the schematic has no filename.
            // Such schematics are skipped.
            DrawingFile dfDwg = CreateStaticSplitPipingSchematic(sps);
            if (dfDwg is null)
                continue;
            df.Add(dfDwg);
            df.Add(PdfService.ConvertToPdf(dfDwg, false));
        }
        return df;
    }

    /// <summary>
    /// Replaces the drawing's contents with a placeholder DWG naming the missing file and marks it
    /// as a file-not-found drawing. Callers check IsFileNotFoundDrawing rather than catching an
    /// exception.
    /// </summary>
    internal static void LoadFileNotFoundDrawing(string filename, DrawingFile drawing)
    {
        AssemblyDrawingLoader resourceLoader = new AssemblyDrawingLoader(typeof(Templates));
        string templateFileName = "ecat_file_not_found_template.dwg";
        ResourceLoaderResult templateResult = resourceLoader.Load(templateFileName);

        if (templateResult.HasException)
            throw new FileNotFoundException("Failed to find missing drawing template (" + templateFileName + ") for " + filename);

        DxfModel fnfBlock = DrawingEngine.LoadDxfModel(templateResult.Contents, PlatformFileType.Dwg);
        var textEntity = fnfBlock.Entities.FirstOfType<DxfMText>();
        // \P is the MText paragraph break, so each argument ends up on its own line of the
        // placeholder.
        textEntity.Text = string.Join(@"\P", filename, @"is not currently available", @"Please contact support@vendor.example for assistance");
        // Use a smaller text height to account for extra-long file names.
        if (filename.Length > 100)
        {
            textEntity.Height = 0.1;
        }
        else if (filename.Length > 90)
        {
            textEntity.Height = 0.12;
        }
        byte[] byteArray;
        using (MemoryStream writeStream = new MemoryStream())
        {
            DwgWriter.Write(writeStream, fnfBlock, null);
            byteArray = writeStream.ToArray();
        }

        drawing.Contents = byteArray;
        drawing.IsFileNotFoundDrawing = true;
    }

    internal static DrawingFile CreateNoDrawingsFoundDrawing(FeatureString fs)
    {
        AssemblyDrawingLoader resourceLoader = new AssemblyDrawingLoader(typeof(Templates));
        string templateFileName = "ecat_file_not_found_template.dwg";
        ResourceLoaderResult templateResult = resourceLoader.Load(templateFileName);

        if (templateResult.HasException)
            throw new FileNotFoundException("Failed to find missing drawing template (" + templateFileName + ")");

        DxfModel fnfBlock = DrawingEngine.LoadDxfModel(templateResult.Contents, PlatformFileType.Dwg);
        var textEntity = fnfBlock.Entities.FirstOfType<DxfMText>();
        // Joined with \P, this gives three lines: the heading, the full feature string, and the
        // support line.
        textEntity.Text = string.Join(
            @"\P",
            "No drawings are currently available for"
            , fs.FullFeatureString
            , @"Please contact support@vendor.example for assistance");
        // Use a smaller text height to account for the longer line.
        textEntity.Height = 0.11;

        byte[] byteArray;
        using (MemoryStream writeStream = new MemoryStream())
        {
            DwgWriter.Write(writeStream, fnfBlock, null);
            byteArray = writeStream.ToArray();
        }
        return new DrawingFile(byteArray, PlatformFileType.Dwg)
        {
            IsFileNotFoundDrawing = true
        };
    }

    /// <summary>
    /// A missing file is not an error here. It gets a placeholder drawing and the exception is
    /// cleared, so HasException on the returned result is false. Any other load failure is
    /// rethrown.
    /// </summary>
    internal static ResourceLoaderResult LoadDrawingFile(ResourceLoader loader, string filename, DrawingFile drawing)
    {
        ResourceLoaderResult fileResult = loader.Load(filename);

        if (fileResult.Exception is FileNotFoundException)
        {
            LoadFileNotFoundDrawing(filename, drawing);
            // Clearing the exception lets callers treat the placeholder like a loaded file. They
            // must use drawing.IsFileNotFoundDrawing to tell the two apart.
            fileResult.Exception = null;
        }
        else if (fileResult.HasException)
        {
            throw fileResult.Exception;
        }
        else
            drawing.Contents = fileResult.Contents;

        return fileResult;
    }

    internal static DxfModel GetMasterBlocksDrawing(string filename)
    {
        using Lock.Scope _ = MasterBlocksDrawingsLock.EnterScope();

        // If we've already created a model for the specified drawing file, just return it.
        if (MasterBlocksDrawings.TryGetValue(filename, out DxfModel dxf))
            return dxf;

        // Create the DxfModel for the base drawing.
        DrawingEngine.Initialize();
        SqliteDrawingLoader loader = new SqliteDrawingLoader("QUANOTO.DrawingFiles.UnitBlocks.db");
        ResourceLoaderResult result = loader.Load(filename);

        if (result.HasException)
            throw result.Exception;

        using (MemoryStream readStream = new MemoryStream(result.Contents))
        {
            dxf = DwgReader.Read(readStream);
            // The cache only grows. Each distinct master file stays in memory for the life of the
            // process.
            MasterBlocksDrawings[filename] = dxf;

            return dxf;
        }
    }

    /// <summary>
    /// Loads the embedded templates drawing once under a lock and shares that model with every
    /// DrawingEngine. A load exception in the result is not checked before reading Contents.
    /// </summary>
    internal static DxfModel GetTemplatesDrawing()
    {
        using Lock.Scope _ = TemplateDrawingsLock.EnterScope();

        // If we've already created the templates model, just return it.
        if (TemplateDrawings is not null)
            return TemplateDrawings;

        // Create the DxfModel for the templates drawing.
        DrawingEngine.Initialize();
        AssemblyDrawingLoader loader = new AssemblyDrawingLoader(typeof(Templates));
        ResourceLoaderResult result = loader.Load("ecat_templates.dwg");
        using (MemoryStream readStream = new MemoryStream(result.Contents))
        {
            TemplateDrawings = DwgReader.Read(readStream);
        }
        return TemplateDrawings;
    }

    internal static DrawingPackage CreateDynamicDrawingPackage(FeatureString fs, PerformanceDAO dao, List<DrawingMethod> drawingMethods, DimensionTypes dimensionTypes, AuxInfo auxInfo = null)
    {
        // At a bare minimum, a drawing package for a dynamic unit will need the weights.
        WeightPackage weights = WeightService.GetUnitWeights(fs, dao);
        DrawingPackage package = new DrawingPackage()
        {
            Weights = weights,
            FeatureString = fs,
            AuxInfo = auxInfo ?? new AuxInfo(),
            DimensionTypes = dimensionTypes
        };

        DxfModel masterBlocksDxf = GetMasterBlocksDrawing(GetDynamicDrawingFilename(fs, dao));
        DxfModel templatesDxf = GetTemplatesDrawing();
        // The master blocks model comes from the shared cache, so the engine works against the
        // same instance that other packages use.
        DrawingEngine engine = new DrawingEngine(masterBlocksDxf, templatesDxf, true);

        List<DynamicDrawing> dynamicDrawings = new List<DynamicDrawing>(4);

        // Which unit-related drawings can potentially be added here?
        if (drawingMethods.Contains(DrawingMethod.DynamicUnitBlocks))
        {
            dynamicDrawings.Add(new DynamicUnitBlocksDrawing_Blocks(engine, package, dao));
        }
        else if (drawingMethods.Contains(DrawingMethod.DynamicUnitCatalog))
        {
            dynamicDrawings.Add(new DynamicUnitCatalogDrawing(engine, package, dao));
        }

        if (drawingMethods.Contains(DrawingMethod.DynamicCurbManual))
        {
            dynamicDrawings.Add(new DynamicCurbManualDrawing(engine, package, dao));
        }

        // Substring test on Gen, as in the other generation checks. The same "H3;V3;SB" set also
        // controls the extra layers and the smaller dimension offset.
        if ("H3;V3;SB".Contains(fs.Gen))
        {
            // Add drawing coil data that will be needed for the UnitConnections drawings.
            DrawingCoils coils = GetDrawingCoils(fs, dao);
            // The connections drawing is only built when coil data exists. Coils are initialized
            // against the air handler block first, which that drawing depends on.
            if (coils.Count > 0)
            {
                coils.Initialize(package.DrawingBlocks.AirHandler);
                dynamicDrawings.Add(new DynamicUnitConnectionsDrawing(engine, package, dao, coils));
            }

            // There will be a block dimensions drawing prepared for each side of the unit.
            if (package.DrawingBlocks.Count > 1)
            {
                dynamicDrawings.Add(new DynamicUnitBlockDimensionsDrawing(engine, package, dao));
            }
        }

        // Drawings are created in list order. All of them share one engine, whose PDF pages are
        // finalized once afterwards into a single PDF.
        foreach (DynamicDrawing dynamicDrawing in dynamicDrawings)
            package.Drawings.AddRange(dynamicDrawing.CreateDrawings());

        package.Drawings.Add(engine.FinalizePdfDrawings());

        return package;
    }

    internal static DrawingPackage CreateDrawingViewPackage(
        FeatureString fs, PerformanceDAO dao, DrawingViewMaster viewMaster, DimensionTypes dimensionTypes, AuxInfo auxInfo)
    {
        // At a bare minimum, a drawing package for a dynamic unit will need the weights.
        DrawingPackage package = new DrawingPackage
        {
            FeatureString = fs,
            Weights = WeightService.GetUnitWeights(fs, dao),
            AuxInfo = auxInfo,
            DimensionTypes = dimensionTypes
        };

        UnitCatalogViewDrawingInfo ucDwgInfo = new UnitCatalogViewDrawingInfo
        {
            DrawingNumber = viewMaster.DrawingNumber,
            DrawingRevision = string.IsNullOrWhiteSpace(viewMaster.DrawingRevision) ? string.Empty : viewMaster.DrawingRevision,
            DrawingDescription = viewMaster.TitleBlockDescription,
            IsAlphaClass = viewMaster.IsAlphaClass,
            HasIsoViews = viewMaster.HasISOViews,
        };

        DrawingFile viewDrawingFile = new DrawingFile(PlatformFileType.Dwg);
        DrawingFile templateDrawingFile = new DrawingFile(PlatformFileType.Dwg);
        DrawingFile detailsDrawingFile = new DrawingFile(PlatformFileType.Dwg);

        List<DrawingFile> pdfs = new List<DrawingFile>();

        // Preload the view drawing used by the UnitCatalogView classes.
        LoadDrawingFile(new SqliteDrawingLoader("QUANOTO.DrawingFiles." + viewMaster.StorageLocation + ".db"), viewMaster.FileName, viewDrawingFile);

        // When the view file is missing, only the wiring drawings are used. The placeholder and
        // its PDF are added only when no wiring drawings were found either, so the package is
        // never empty.
        if (viewDrawingFile.IsFileNotFoundDrawing)
        {
            GetAuxDrawings(package, pdfs, fs, dao);
            if (!package.HasDrawings)
            {
                package.Drawings.Add(viewDrawingFile);
                pdfs.Add(PdfService.ConvertToPdf(viewDrawingFile, false));
            }
            package.Drawings.Add(PdfService.CombinePdfDrawings(pdfs));
            return package;
        }

        AssemblyDrawingLoader embeddedResourceLoader = new AssemblyDrawingLoader(typeof(Templates));
        LoadDrawingFile(embeddedResourceLoader, "ecat_unitview_templates.dwg", templateDrawingFile);
        LoadDrawingFile(embeddedResourceLoader, "ecat_unitview_details.dwg", detailsDrawingFile);

        DxfModel viewDxf = DrawingEngine.LoadDxfModel(viewDrawingFile.Contents, PlatformFileType.Dwg);
        DxfModel templateDxf = DrawingEngine.LoadDxfModel(templateDrawingFile.Contents, PlatformFileType.Dwg);
        DxfModel detailsDxf = DrawingEngine.LoadDxfModel(detailsDrawingFile.Contents, PlatformFileType.Dwg);

        DynamicDrawing dynamicDrawing;

        // Each view family gets a fresh engine, so each FinalizePdfDrawings call yields the PDF
        // pages of that family alone. The three source models are shared across the engines.
        DrawingEngine engine = new DrawingEngine(viewDxf, templateDxf, true);
        if (ucDwgInfo.HasIsoViews)
        {
            dynamicDrawing = new DynamicUnitCatalogViewDrawing_Iso(engine, package, dao, ucDwgInfo);
            package.Drawings.AddRange(dynamicDrawing.CreateDrawings());
            pdfs.Add(engine.FinalizePdfDrawings());
        }

        // Only the plan/elevation/details engine receives the details drawing. The other engines
        // use just the view and templates.
        engine = new DrawingEngine(viewDxf, templateDxf, detailsDxf, true);
        dynamicDrawing = new DynamicUnitCatalogViewDrawing_PlanElevationDetails(engine, package, dao, ucDwgInfo);
        package.Drawings.AddRange(dynamicDrawing.CreateDrawings());
        pdfs.Add(engine.FinalizePdfDrawings());

        engine = new DrawingEngine(viewDxf, templateDxf, true);
        dynamicDrawing = new DynamicUnitCatalogViewDrawing_CornerWeights(engine, package, dao, ucDwgInfo);
        package.Drawings.AddRange(dynamicDrawing.CreateDrawings());
        pdfs.Add(engine.FinalizePdfDrawings());

        engine = new DrawingEngine(viewDxf, templateDxf, true);
        dynamicDrawing = new DynamicUnitCatalogViewDrawing_Clearances(engine, package, dao, ucDwgInfo);
        // The clearances sheet is skipped when no clearance data exists. Any exception while
        // building it is swallowed, so a partial drawing from that step may remain in
        // package.Drawings.
        if ((dynamicDrawing as DynamicUnitCatalogViewDrawing_Clearances).Clearances is not null)
        {
            try
            {
                package.Drawings.AddRange(dynamicDrawing.CreateDrawings());
                pdfs.Add(engine.FinalizePdfDrawings());
            }
            catch
            {
                // Absorb this exception, since the clearance drawing seems to frequently fail.
            }
        }

        // Wiring PDFs are added last, so they come after the view sheets in the combined PDF.
        GetAuxDrawings(package, pdfs, fs, dao);

        // Finally, create the final PDF drawing that will include all other new PDFs that were created.
        DrawingFile pdfCollection = PdfService.CombinePdfDrawings(pdfs);
        package.Drawings.Add(pdfCollection);

        return package;
    }

    /// <summary>
    /// Retrieves static auxiliary drawings (unit wiring) for a unit and processes them into a combined drawing for inclusion.
    /// </summary>
    /// <param name="package">The drawing package that will receive the retrieved auxiliary drawings.</param>
    /// <param name="pdfs">A list of PDF drawings that must be augmented with the auxiliary drawings.</param>
    /// <param name="fs">The feature string definition describing the unit characteristics used to locate applicable drawings.</param>
    /// <param name="dao">The data access object used to query drawing definitions from the database.</param>
    private static void GetAuxDrawings(DrawingPackage package, List<DrawingFile> pdfs, FeatureString fs, PerformanceDAO dao)
    {
        // This appends the wiring drawings to package.Drawings before filtering them. It also
        // strips every content-less drawing already in the package.
        GetStaticDrawings(package, fs, dao, [DrawingTypes.UnitWiring]);

        var wiringDrawings = package.Drawings.Where(d => d.DrawingType == DrawingTypes.UnitWiring).ToList();
        if (wiringDrawings.Count > 0)
        {
            AutoCadDrawingToPdfConverter converter = new AutoCadDrawingToPdfConverter(wiringDrawings);
            pdfs.Add(converter.Convert());
        }
    }

    // Diagnostics: build debug text lines for various unit blocks attributes
    internal static List<string> CreateUnitBlocksDrawingDebugText(DrawingPackage package)
    {
        // The header line is always present, so the result is never empty, even with no blocks.
        List<string> debug = new List<string>(1) { "Drawing Debug:" };
        foreach (var db in package.DrawingBlocks)
        {
            debug.Add($"{db.Name} [{db.Location}]");
            debug.Add($"  Dimensions (LxWxH): {db.Length_in:f2} x {db.Width_in:f2} x {db.Height_in:f2}");
            // Flange, shift and opening lines are written only when they carry data. All-zero
            // values (within IsClose) are left out to keep the text short.
            if (!(Mathematics.IsClose(db.InletFlangeLength_in, 0) && Mathematics.IsClose(db.OutletFlangeLength_in, 0)))
            {
                debug.Add($"  Flanges (Inlet/Outlet): {db.InletFlangeLength_in:f2}/{db.OutletFlangeLength_in:f2}");
            }

            if (!(Mathematics.IsClose(db.PlanShiftY_in, 0) && Mathematics.IsClose(db.ElevShiftY_in, 0)))
            {
                debug.Add($"  ShiftY (Plan/Elev): {db.PlanShiftY_in:f2}/{db.ElevShiftY_in:f2}");
            }

            if (!string.IsNullOrWhiteSpace(db.Opening1Center))
            {
                debug.Add($"  Opening1 (HxW): {db.Opening1Height_in:f2} x {db.Opening1Width_in:f2}");
                debug.Add($"  Opening1 (X,Y,Z): {db.Opening1CenterLocation.Positions_in.FirstOrDefault()}");
            }

            if (!string.IsNullOrWhiteSpace(db.Opening2Center))
            {
                debug.Add($"  Opening2 (HxW): {db.Opening2Height_in:f2} x {db.Opening2Width_in:f2}");
                debug.Add($"  Opening2 (X,Y,Z): {db.Opening2CenterLocation.Positions_in.FirstOrDefault()}");
            }
        }
        return debug;
    }

    internal static List<string> GetLayersToKeep(FeatureString fs, PerformanceDAO dao)
    {
        // For these generations, also include the arbitrary "Unit" and "UNIT" layers.
        List<string> layers = dao.GetUnitBlockLayers(fs)
            .Select(l => l.LayerName)
            .ToList();
        // Layer names are matched as given, so both casings are added.
        if ("H3;V3;SB".Contains(fs.Gen))
        {
            layers.Add("Unit");
            layers.Add("UNIT");
        }
        return layers;
    }

    internal static UnitClearance GetUnitClearances(FeatureString fs, PerformanceDAO dao)
    {
        UnitClearance uc = dao.GetUnitClearance(fs);
        if (uc is not null)
        {
            // The order of Names matches the order of values passed to JoinFormattedText below.
            // Both must change together.
            uc.Names = "Front/Back/Left/Right/Top/Bottom";
            uc.Clearances = JoinFormattedText(uc.Front_in, uc.Back_in, uc.Left_in, uc.Right_in, uc.Top_in, uc.Bottom_in);
        }
        return uc;
    }

    internal static DrawingCoils GetDrawingCoils(FeatureString fs, PerformanceDAO dao)
    {
        var cs = dao.GetUnitDrawingCoil(fs);
        DrawingCoils dcs = new DrawingCoils(cs);
        return dcs;
    }

    internal static double GetMinDimensionOffset(FeatureString fs)
    {
        // Dimension offset is 7 for these generations and 12 for all others.
        return "H3;V3;SB".Contains(fs.Gen) ? 7 : 12;
    }

    internal static string GetDynamicDrawingFilename(FeatureString fs, PerformanceDAO dao)
    {
        DrawingMaster master = dao.GetDrawingMaster(fs);
        return master.MasterFileName;
    }

    internal static DrawingPackage CreateStaticDrawingPackage(FeatureString fs, PerformanceDAO dao)
    {
        DrawingPackage package = new DrawingPackage();
        package.FeatureString = fs;

        package.Weights = WeightService.GetUnitWeights(fs, dao);

        // A copy of the frozen set is passed, so the callee gets its own mutable HashSet.
        GetStaticDrawings(package, fs, dao, new HashSet<DrawingTypes>(AllStaticUnitDrawingTypes));

        // Shows a placeholder sheet instead of returning a package with no drawings. The PDF below
        // then always has at least one page.
        if (!package.HasDrawings)
            // We must be missing drawings.
            package.Drawings.Add(CreateNoDrawingsFoundDrawing(fs));

        package.Drawings.Add(PdfService.ConvertToPdf(package.Drawings, false));

        return package;
    }

    /// <summary>
    /// This method generates a dictionary that maps specific drawing text labels to their corresponding unit weights and coordinates
    /// based on the unit's feature string and calculated shipping weights.
    /// </summary>
    /// <param name="fs">The FeatureString representing the unit's configuration and characteristics.</param>
    /// <param name="weights">The WeightPackage containing corner weights and center of gravity coordinates for the unit.</param>
    /// <returns>A dictionary where keys are static identifiers for drawing text (e.g. FRONTRIGHT) and values are formatted strings
    /// containing the calculated weights.</returns>
    private static Dictionary<string, string> GetCornerWeightTextReplacements(FeatureString fs, WeightPackage weights)
        => new()
        {
            { "FRONTRIGHT", $"{weights.Corner1Weight:f0} lbs" },
            { "FRONTLEFT", $"{weights.Corner2Weight:f0} lbs" },
            { "BACKRIGHT", $"{weights.Corner3Weight:f0} lbs" },
            { "BACKLEFT", $"{weights.Corner4Weight:f0} lbs" },
            { "TOTALWEIGHTNUMBER", $"{weights.ShippingWeight:f0} lbs" },
            { "CGXNUMBER", $"{weights.Cg.X:f1}\"" },
            { "CGYNUMBER", $"{weights.Cg.Y:f1}\"" },
            { "CGZNUMBER", string.Empty },
            { "CGz:", string.Empty },
            { "FEATURESTRING", fs.FullFeatureString },
            { "DISCLAIMERTEXT", @"This weight estimate does not account for any SPAs." },
            { "XLENGTH", $"{Math.Round(weights.UnitLength_in, 0)}\"" },
            { "YLENGTH", $"{Math.Round(weights.UnitWidth_in, 0)}\"" }
        };

    /// <summary>
    /// Generates a dictionary that maps original substitution text to their corresponding replacement text for drawing entities.
    /// </summary>
    /// <param name="drawing">A drawing containing the base text and its potential replacement...may contain 0 or more semicolon-delimited values.</param>
    /// <returns>A dictionary where keys are the original text segments and values are the corresponding replacement segments.</returns>
    internal static Dictionary<string, string> GetDrawingTextReplacements(UnitCatalogDrawing drawing)
    {
        // Returns null, not an empty map, when there is nothing to replace.
        // UpdateDrawingForTextReplacements treats both the same way.
        if (string.IsNullOrWhiteSpace(drawing.OldText))
            return null;

        Dictionary<string, string> replacements = new();

        // Allow a semicolon-delimited replacements where the first item is the "OldText" and the second item is the "NewText."
        if (drawing.OldText.Contains(';'))
        {
            string[] oldTexts = drawing.OldText.Split(';');
            List<string> newTexts;
            if (drawing.NewText is not null && drawing.NewText.Contains(';'))
            {
                newTexts = drawing.NewText.Split(';').ToList();
            }
            else if (string.IsNullOrWhiteSpace(drawing.NewText))
            {
                // An empty list with room reserved: every old text maps to an empty string below.
                newTexts = new List<string>(oldTexts.Length);
            }
            else
            {
                // A single new text with several old texts pairs only with the first one. Example:
                // OldText "A;B", NewText "X" gives A→X and B→"".
                newTexts = new List<string>(1) { drawing.NewText };
            }

            for (int i = 0; i < oldTexts.Length; i++)
            {
                // Extra new texts are ignored. Missing ones become empty strings. A repeated old
                // text keeps its last pairing.
                replacements[oldTexts[i]] = i < newTexts.Count ? newTexts[i] : string.Empty;
            }
        }
        else
        {
            replacements[drawing.OldText] = drawing.NewText ?? string.Empty;
        }

        return replacements;
    }

    /// <summary>
    /// This method creates a new drawing file by replacing specific text strings within the original drawing's entities based
    /// on a provided substitution map. It processes MText, standard Text entities, and blocks within the drawing model to ensure
    /// all instances of the replaced strings are updated.
    /// </summary>
    /// <param name="drawing">The original drawing file containing the entities to be modified.</param>
    /// <param name="replacements">A dictionary where the key is the string to be replaced and the value is the replacement text.</param>
    /// <returns>A new DrawingFile instance containing the modified drawing contents.</returns>
    internal static DrawingFile UpdateDrawingForTextReplacements(DrawingFile drawing, Dictionary<string, string> replacements)
    {
        // Returns the same instance, not a copy, when there is nothing to replace. The result is
        // then still the original file type rather than DXF.
        if (replacements is null || replacements.Count == 0)
            return drawing;

        DxfModel model = DrawingEngine.LoadDxfModel(drawing);

        void ReplaceTextEntities(DxfEntityCollection entities)
        {
            foreach (DxfEntity entity in entities)
            {
                switch (entity)
                {
                    case DxfMText mt:
                        ReplaceMText(mt);
                        break;
                    case DxfText t:
                        ReplaceText(t);
                        break;
                }
            }
        }

        void ReplaceText(DxfText entity)
        {
            // Drops this font code and applies the current text style. That style is the ECat
            // standard, set before this runs.
            if (entity.Text.Contains(@"\Ftxt|c0;"))
            {
                entity.Text = entity.Text.Replace(@"\Ftxt|c0;", "");
                entity.Style = model.Header.CurrentTextStyle;
            }

            // Plain text gets only the first matching replacement, in dictionary order. MText
            // applies every match.
            foreach (var kvp in replacements)
            {
                if (entity.Text.Contains(kvp.Key))
                {
                    entity.Text = entity.Text.Replace(kvp.Key, kvp.Value);
                    return;
                }
            }
        }

        void ReplaceMText(DxfMText entity)
        {
            if (entity.Text.Contains(@"\Ftxt|c0;"))
            {
                entity.Text = entity.Text.Replace(@"\Ftxt|c0;", "");
                entity.Style = model.Header.CurrentTextStyle;
            }
            else if (entity.Text.Contains(@"\A1;") && !entity.Text.Contains('{'))
            {
                // For some reason the text will need to be smooshed together in DXFViewer for simple text.
                // Ex: oldtext = "CGX;CGY"
                // + newtext = \\A1;{\\H5;1.57in}{\\H5;X:}\\H7;0}{\\H5;Y:}\\H7;0}\\H3;}\\H5;
                // + newtext = \\A1;{\\H5;0.58in}{\\H5;X:}\\H7;0}{\\H5;Y:}\\H7;1i}\\H3;}\\H5;
                string simpleText = entity.SimplifiedText.Replace("\r\n", "\n").Replace(" \n ", "\n");
                entity.Text = string.Join(@"\P", simpleText.Split('\n'));
                entity.Style = model.Header.CurrentTextStyle;
            }

            foreach (var kvp in replacements)
            {
                if (entity.Text.Contains(kvp.Key))
                    entity.Text = entity.Text.Replace(kvp.Key, kvp.Value);
            }
        }

        // The ECat text and dimension styles are inserted at index 0 and made current before any
        // replacement. ReplaceText and ReplaceMText read this current style.
        model.TextStyles.Insert(0, new DxfTextStyle("ECatTextStandard", "iso.shx"));
        model.DimensionStyles.Insert(0, new DxfDimensionStyle(model, "ECatDimensionStandard"));
        model.CurrentDimensionStyle = model.DimensionStyles[0];
        model.CurrentDimensionStyle.TextStyle = model.TextStyles[0];
        model.Header.CurrentTextStyle = model.TextStyles[0];

        // Replace all instances of the original text items with the modified text.
        ReplaceTextEntities(model.Entities);
        foreach (var block in model.Blocks)
        {
            ReplaceTextEntities(block.Entities);
        }

        // Finally, save the drawing back to a new drawing file.
        byte[] byteArray;
        // Zooming to extents after editing makes the saved view frame any text that grew or
        // shrank.
        model.ZoomExtents();
        using (MemoryStream writeStream = new MemoryStream())
        {
            DxfWriter.Write(writeStream, model, true, null);
            byteArray = writeStream.ToArray();
        }

        // The output is always DXF, even when the input was DWG.
        return new DrawingFile(byteArray, drawing.DrawingType, PlatformFileType.Dxf)
        {
            IsLandscape = drawing.IsLandscape
        };
    }

    internal static DrawingFile GetStaticDrawing(int unitCatalogDrawingId, PerformanceDAO dao)
        => CreateStaticDrawingFile(dao.GetUnitCatalogDrawing(unitCatalogDrawingId));

    private static void GetStaticDrawings(DrawingPackage package, FeatureString fs, PerformanceDAO dao, HashSet<DrawingTypes> types)
    {
        foreach (UnitCatalogDrawing ucDrawing in dao.GetUnitCatalogDrawings(fs, types))
        {
            DrawingFile df = CreateStaticDrawingFile(ucDrawing);
            if (df is not null)
            {
                // Perform text replacements in the weights drawing
                if (ucDrawing.DrawingType == DrawingTypes.UnitWeights)
                {
                    df = UpdateDrawingForTextReplacements(df, GetCornerWeightTextReplacements(fs, package.Weights));
                }
                else if (!string.IsNullOrWhiteSpace(ucDrawing.OldText))
                {
                    df = UpdateDrawingForTextReplacements(df, GetDrawingTextReplacements(ucDrawing));
                }

                package.Drawings.Add(df);
            }
        }

        // The loop runs backwards so RemoveAt does not shift entries not yet visited. It also
        // removes content-less drawings that were added before this call.
        for (int i = package.Drawings.Count - 1; i >= 0; i--)
        {
            if (!package.Drawings[i].HasContents)
                package.Drawings.RemoveAt(i);
        }
    }

    internal static DrawingFile CreateStaticDrawingFile(UnitCatalogDrawing drawing)
    {
        if (drawing is null || string.IsNullOrWhiteSpace(drawing.FileName))
            return null;

        DrawingFile df = new DrawingFile(drawing.FileType, drawing.DrawingType)
        {
            IsLandscape = drawing.IsLandscape
        };
        LoadDrawingFile(new SqliteDrawingLoader(DrawingStatic.GetStaticDrawingDatabaseFileName(drawing)), drawing.FileName, df);
        return df;
    }

    internal static DrawingFile CreateStaticDrawingFile(AccessoryDrawing drawing)
    {
        if (drawing is null || string.IsNullOrWhiteSpace(drawing.FileName))
            return null;

        DrawingFile df = new DrawingFile(drawing.FileType, DrawingTypes.Accessory);
        LoadDrawingFile(new SqliteDrawingLoader(DrawingStatic.GetStaticDrawingDatabaseFileName(drawing)), drawing.FileName, df);
        return df;
    }

    internal static DrawingFile CreateStaticSplitPipingSchematic(SplitPipingSchematic schematic)
    {
        if (schematic is null || string.IsNullOrWhiteSpace(schematic.Filename))
            return null;

        DrawingFile df = new DrawingFile(schematic.FileType, DrawingTypes.PipingSchematic)
        {
            IsLandscape = false
        };
        LoadDrawingFile(new SqliteDrawingLoader("QUANOTO.DrawingFiles.SplitPiping.db"), schematic.Filename, df);
        return df;
    }

    internal static DrawingFile GetCertificate(FeatureString fs, PerformanceDAO dao, CertificateType type)
    {
        // Returns null both when there is no definition and when the certificate file is missing.
        // The type is only resolved for files that loaded.
        DrawingFile df = null;
        if (fs is not null)
        {
            CertificateDefinition cert = dao.GetCertificate(fs, type);
            if (cert is not null)
            {
                SqliteDrawingLoader loader = new SqliteDrawingLoader("QUANOTO.DrawingFiles." + cert.StorageLocation + ".db");
                df = new DrawingFile(PlatformFileType.Pdf);
                LoadDrawingFile(loader, cert.FileName, df);
                if (!df.IsFileNotFoundDrawing)
                {
                    df.DrawingType = type switch
                    {
                        CertificateType.Wind => DrawingTypes.WindRatingCertificate,
                        CertificateType.LiveLoad => DrawingTypes.LiveLoadRatingCertificate,
                        _ => throw new NotImplementedException($"Received unknown/invalid {nameof(CertificateType)} ({type})."),
                    };
                }
            }
        }

        // Return null when the certificate file was not found.
        if (df is not null && df.IsFileNotFoundDrawing)
            df = null;

        return df;
    }

    /// <summary>
    /// isMetric is accepted but not used by this path.
    /// </summary>
    internal static DrawingFile GetLiveLoadRatingCertificate(FeatureString fs, PerformanceDAO dao, bool isMetric)
        => GetCertificate(fs, dao, CertificateType.LiveLoad);

    internal static DrawingFile GetLiveLoadRatingCertificates(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, bool isMetric)
    {
        DrawingFiles llrcs = new DrawingFiles(2);
        if (fsAH is not null)
            llrcs.Add(GetLiveLoadRatingCertificate(fsAH, dao, isMetric));
        if (fsCU is not null)
            llrcs.Add(GetLiveLoadRatingCertificate(fsCU, dao, isMetric));

        List<DrawingFile> dfs = new List<DrawingFile>();
        // Nulls from missing certificates are dropped before combining, so the combine can receive
        // an empty list.
        dfs.AddRange(llrcs.Where(f => f is not null));

        return PdfService.CombinePdfDrawings(dfs);
    }

    internal static DrawingFile GetWindRatingCertificate(FeatureString fs, PerformanceDAO dao, bool isMetric)
        => GetCertificate(fs, dao, CertificateType.Wind);

    internal static DrawingFile GetWindRatingCertificates(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, bool isMetric)
    {
        DrawingFiles wrcs = new DrawingFiles(2);
        if (fsAH is not null)
            wrcs.Add(GetWindRatingCertificate(fsAH, dao, isMetric));
        if (fsCU is not null)
            wrcs.Add(GetWindRatingCertificate(fsCU, dao, isMetric));

        List<DrawingFile> dfs = new List<DrawingFile>();
        dfs.AddRange(wrcs.Where(f => f is not null));

        return PdfService.CombinePdfDrawings(dfs);
    }

    internal static string FormatText(string str)
    {
        // Blank input becomes a single space, not an empty string, so every joined slot keeps some
        // text.
        if (string.IsNullOrWhiteSpace(str))
            return " ";

        // Numbers are returned unchanged. TryParse uses the current culture here, while title
        // casing always uses en-US rules.
        if (double.TryParse(str, out _))
            return str;

        return TextInfo.ToTitleCase(str.ToLower());
    }

    internal static string JoinFormattedText(params string[] values)
    {
        // Output has one semicolon-separated slot per input. Example: ("36", null, "back") gives
        // "36; ;Back".
        return string.Join(";", values.Select(v => FormatText(v)));
    }
}
