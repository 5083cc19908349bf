using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Entity;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using PdfSharp.Pdf;

namespace QUANOTO.Platform.Drawing;

/// <summary>
/// Provides services for creating and extracting drawing packages from feature string values.
/// </summary>
public class DrawingService
{
    /// <summary>
    /// Instance methods share this DAO, so one connection serves every call on this service. The
    /// static overloads below create a new PerformanceDAO on each call instead.
    /// </summary>
    private readonly PerformanceDAO Dao;
    private readonly Enum.DimensionTypes DimensionTypes;
    internal bool IsMetric;

    /// <summary>
    /// When no DAO is given, a new PerformanceDAO is created here. The dimension types and the
    /// metric flag are fixed for the life of the instance and apply to every request it makes.
    /// </summary>
    public DrawingService(Enum.DimensionTypes dimensionTypes, bool isMetric, PerformanceDAO? dao = null)
    {
        Dao = dao ?? new PerformanceDAO();
        DimensionTypes = dimensionTypes;
        IsMetric = isMetric;
    }

    /*
     * === Begin Class: Services ===
     */
    #region Services

    /// <summary>
    /// Returns drawings specific to the identified model. Each drawing may contain one or more
    /// sheets. 
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    public Model.DrawingFile? GetDrawingsAsPdf(FeatureString fs, AuxInfo? info)
    {
        // SingleOrDefault returns null when the package holds no PDF and throws when it holds more
        // than one. Callers therefore depend on the factory producing at most one PDF per package.
        return GetDrawingsAsPdf(fs, Dao, DimensionTypes, info!).Drawings.SingleOrDefault(d => d.IsPdf); 
    }

    /// <summary>
    /// Returns drawings specific to the identified split system units. Each drawing may contain
    /// one or more sheets. 
    /// </summary>
    /// <param name="fsAH">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit identifier containing serial number.</param>
    /// <param name="suctionFlowDirection">Flow direction of the suction line.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    public Model.DrawingFile? GetDrawingsAsPdf(FeatureString fsAH, FeatureString fsCU, 
        AuxInfo? infoAH, AuxInfo? infoCU, SplitSystemSuctionLineFlow suctionFlowDirection)
    {
        // Like the single-unit overload, this expects at most one PDF in the split-system package
        // and returns null when there is none.
        return DrawingFactory.GetSplitSystemDrawingsAsPdf(fsAH, fsCU, Dao, DimensionTypes, suctionFlowDirection,
            infoAH, infoCU).Drawings.SingleOrDefault(d => d.IsPdf);
    }


    /// <summary>
    /// Returns a drawing, if one exists, for the specified unit catalog drawing.
    /// </summary>
    /// <param name="id">Required drawing record identifier.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetUnitCatalogDrawingAsPdf(int id)
    {
        return DrawingService.GetUnitCatalogDrawingByIdAsPdf(id, Dao);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified unit catalog drawing.
    /// </summary>
    /// <param name="id">Required drawing record identifier.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetUnitCatalogDrawing(int id)
    { 
        return DrawingService.GetUnitCatalogDrawingById(id, Dao);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified accessory drawing.
    /// </summary>
    /// <param name="partNumber">Required part number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetAccessoryDrawingAsPdf(string partNumber)
    { 
        return DrawingService.GetAccessoryDrawingByPartNumberAsPdf(partNumber, Dao);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified accessory drawing.
    /// </summary>
    /// <param name="partNumber">Required part number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetAccessoryDrawing(string partNumber)
    {
        return DrawingService.GetAccessoryDrawingByPartNumber(partNumber, Dao);
    }


    /// <summary>
    /// Returns a drawing, if one exists, for the specified live load rating certificate.
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetLiveLoadRatingCertificate(FeatureString fs)
    {
        // The measurement system comes from the IsMetric value set in the constructor, not from a
        // parameter.
        return DrawingFactory.GetLiveLoadRatingCertificate(fs, Dao, IsMetric);
    }

    /// <summary>
    /// Returns a live load rating certificate drawing specific to the identified unit. 
    /// </summary>
    /// <param name="fsAH">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetLiveLoadRatingCertificate(FeatureString? fsAH, FeatureString? fsCU)
    {
        // Either identifier may be null. A single unit passes a null condensing unit, as the
        // static overloads below describe.
        return DrawingFactory.GetLiveLoadRatingCertificates(fsAH, fsCU, Dao, IsMetric);
    }


    /// <summary>
    /// Returns a wind rating certificate drawing applicable to the identified unit, if one
    /// exists. 
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetWindRatingCertificate(FeatureString? fs)
    {
        // The certificate uses the instance IsMetric setting. A null identifier is passed on
        // unchanged.
        return DrawingFactory.GetWindRatingCertificate(fs, Dao, IsMetric);
    }

    /// <summary>
    /// Returns a wind rating certificate drawing specific to the identified split systems unit,
    /// if one exists.
    /// </summary>
    /// <param name="fsAH">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public Model.DrawingFile? GetWindRatingCertificate(FeatureString? fsAH, FeatureString? fsCU)
    {
        // Either identifier may be null, and the instance IsMetric setting applies to the
        // split-system certificate as well.
        return DrawingFactory.GetWindRatingCertificates(fsAH, fsCU, Dao, IsMetric);
    }


    /// <summary>
    /// Returns an enum value, used for making drawing requests, that specifies the type of 
    /// dimensions displayed on a drawing.
    /// </summary>
    /// <returns>
    /// Enum specifying that overall, supplemental, and center gravity dimensions be included
    /// on drawing sheets.</returns>
    public static Enum.DimensionTypes GetDefaultDimensionTypes() 
    {
        // The flags are combined with a bitwise OR, so DimensionTypes is a flags enum.
        // ShippingSplitDim is part of the default even though the returns text lists only three
        // kinds.
        return Enum.DimensionTypes.OverallDimensions |
               Enum.DimensionTypes.SupplementalDimensions |
               Enum.DimensionTypes.CGDimensions |
               Enum.DimensionTypes.ShippingSplitDim;
    }


    /// <summary>
    /// Returns drawings specific to the identified model. Each drawing may contain one or more
    /// sheets. 
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    public static DrawingPackage GetDrawings(FeatureString fs, Enum.DimensionTypes dimensionTypes,
        AuxInfo? auxInfo)
    {
        // Each call opens its own PerformanceDAO. For many requests in a row, use the overload
        // that takes a DAO so one connection is reused.
        return GetDrawings(fs, new PerformanceDAO(), dimensionTypes, auxInfo);
    }

    /// <summary>
    /// Returns drawings specific to the identified model. Each drawing may contain one or more
    /// sheets. 
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    public static DrawingPackage GetDrawings(FeatureString fs, PerformanceDAO dao,
        Enum.DimensionTypes dimensionTypes, AuxInfo? auxInfo)
    {
        // All drawing selection and generation happens in DrawingFactory. This overload only
        // forwards the caller's open DAO.
        return DrawingFactory.GetDrawings(fs, dao, dimensionTypes, auxInfo); 
    }

    /// <summary>
    /// Returns drawings specific to the identified model. Each drawing may contain one or more
    /// sheets. 
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawingsAsPdf</c>.</para>
    /// </remarks>
    public static DrawingPackage GetDrawingsAsPdf(FeatureString fs, 
        Enum.DimensionTypes dimensionTypes,
        AuxInfo? auxInfo)
    {
        // A new DAO is created for this single request.
        return GetDrawingsAsPdf(fs, new PerformanceDAO(), dimensionTypes, auxInfo);
    }

    /// <summary>
    /// This overload is internal so that instance methods can pass their shared DAO.
    /// </summary>
    internal static DrawingPackage GetDrawingsAsPdf(FeatureString fs, PerformanceDAO dao,
        Enum.DimensionTypes dimensionTypes, AuxInfo? auxInfo)
    {
        return DrawingFactory.GetDrawingsAsPdf(fs, dao, dimensionTypes, auxInfo);
    }
    /// <summary>
    /// Returns drawings specific to the identified split system units. Each drawing may contain
    /// one or more sheets. 
    /// </summary>
    /// <param name="fsAirHandler">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCondensingUnit">Condensing unit identifier containing serial number.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <param name="suctionFlowDirection">Flow direction of the suction line.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    public static DrawingPackage GetSplitSystemDrawings(FeatureString fsAirHandler, FeatureString fsCondensingUnit,
        Enum.DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection,
        AuxInfo? auxInfoAirHandler = null, AuxInfo? auxInfoCondensingUnit = null)
    {
        // A new DAO is created. The optional aux info for either unit defaults to null.
        return GetSplitSystemDrawings(fsAirHandler, fsCondensingUnit, new PerformanceDAO(),
            dimensionTypes, suctionFlowDirection, auxInfoAirHandler, auxInfoCondensingUnit);
    }

    /// <summary>
    /// Returns drawings specific to the identified split system units. Each drawing may contain
    /// one or more sheets. 
    /// </summary>
    /// <param name="fsAirHandler">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCondensingUnit">Condensing unit identifier containing serial number.</param>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <param name="suctionFlowDirection">Flow direction of the suction line.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    internal static DrawingPackage GetSplitSystemDrawings(FeatureString fsAirHandler, FeatureString fsCondensingUnit,
        PerformanceDAO dao, Enum.DimensionTypes dimensionTypes,
        SplitSystemSuctionLineFlow suctionFlowDirection, AuxInfo? auxInfoAirHandler = null,
        AuxInfo? auxInfoCondensingUnit = null)
    {
        // The air handler and condensing unit are passed in that order. Swapping them would draw
        // each unit as the other.
        return DrawingFactory.GetSplitSystemDrawings(fsAirHandler, fsCondensingUnit, dao, dimensionTypes,
            suctionFlowDirection, auxInfoAirHandler, auxInfoCondensingUnit);
    }

    /// <summary>
    /// Returns drawings specific to the identified split system units. Each drawing may contain
    /// one or more sheets. 
    /// </summary>
    /// <param name="fsAirHandler">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCondensingUnit">Condensing unit identifier containing serial number.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <param name="suctionFlowDirection">Flow direction of the suction line.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawingsAsPdf</c>.</para>
    /// </remarks>
    public static DrawingPackage GetSplitSystemDrawingsAsPdf(FeatureString fsAirHandler, FeatureString fsCondensingUnit,
        Enum.DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection,
        AuxInfo? auxInfoAirHandler = null, AuxInfo? auxInfoCondensingUnit = null)
    {
        // A new DAO is created for this request only.
        return GetSplitSystemDrawingsAsPdf(fsAirHandler, fsCondensingUnit, new PerformanceDAO(),
            dimensionTypes, suctionFlowDirection, auxInfoAirHandler, auxInfoCondensingUnit);
    }

    /// <summary>
    /// Returns drawings specific to the identified split system units. Each drawing may contain
    /// one or more sheets. 
    /// </summary>
    /// <param name="fsAirHandler">
    /// Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCondensingUnit">Condensing unit identifier containing serial number.</param>
    /// <param name="dimensionTypes">Type(s) of dimensions that should be included on
    /// drawing sheets.</param>
    /// <param name="suctionFlowDirection">Flow direction of the suction line.</param>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <returns>
    /// Class instance containing required drawing files. In the event no drawings are found,
    /// an empty package is returned</returns>
    /// <remarks>
    /// <para>If a drawing package with one or more sheets is needed, use <c>GetDrawings</c>.</para>
    /// </remarks>
    internal static DrawingPackage GetSplitSystemDrawingsAsPdf(FeatureString fsAirHandler, FeatureString fsCondensingUnit,
        Enum.DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection, 
        PerformanceDAO dao, AuxInfo? auxInfoAirHandler = null, 
        AuxInfo? auxInfoCondensingUnit = null)
    {
        // This overload takes the DAO after the suction flow direction. It only reorders the
        // arguments into the overload below, which is the one that calls the factory.
        return GetSplitSystemDrawingsAsPdf(fsAirHandler, fsCondensingUnit, dao, dimensionTypes, 
            suctionFlowDirection, auxInfoAirHandler, auxInfoCondensingUnit);
    }

    /// <summary>
    /// This is the overload that actually calls DrawingFactory for split-system PDF packages.
    /// </summary>
    internal static DrawingPackage GetSplitSystemDrawingsAsPdf(FeatureString fsAirHandler, FeatureString fsCondensingUnit,
        PerformanceDAO dao, Enum.DimensionTypes dimensionTypes, SplitSystemSuctionLineFlow suctionFlowDirection, 
        AuxInfo? auxInfoAirHandler = null, AuxInfo? auxInfoCondensingUnit = null)
    {
        return DrawingFactory.GetSplitSystemDrawingsAsPdf(fsAirHandler, fsCondensingUnit, dao,
            dimensionTypes, suctionFlowDirection, auxInfoAirHandler, auxInfoCondensingUnit);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified unit catalog drawing.
    /// </summary>
    /// <param name="unitCatalogDrawingId">Required drawing record identifier.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetUnitCatalogDrawingById(int unitCatalogDrawingId)
    {
        // A new DAO is created for a single lookup.
        return GetUnitCatalogDrawingById(unitCatalogDrawingId, new PerformanceDAO());
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified accessory drawing.
    /// </summary>
    /// <param name="partNumber">Required part number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetAccessoryDrawingByPartNumber(string partNumber)
    {
        // A new DAO is created for a single lookup by part number.
        return GetAccessoryDrawingByPartNumber(partNumber, new PerformanceDAO());
    }


    internal static Model.DrawingFile? GetUnitCatalogDrawingById(int unitCatalogDrawingId, PerformanceDAO dao)
    {
        // Returns null when no catalog drawing has this identifier.
        return DrawingFactory.GetUnitCatalogDrawingById(unitCatalogDrawingId, dao);
    }

    internal static Model.DrawingFile? GetAccessoryDrawingByPartNumber(string partNumber,
        PerformanceDAO dao)
    {
        // Returns null when no accessory drawing has this part number.
        return DrawingFactory.GetAccessoryDrawingByPartNumber(partNumber, dao);
    }


    /// <summary>
    /// Returns a drawing, if one exists, for the specified unit catalog drawing.
    /// </summary>
    /// <param name="unitCatalogDrawingId">Required drawing record identifier.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetUnitCatalogDrawingByIdAsPdf(int unitCatalogDrawingId)
    {
        // A new DAO is created for a single lookup.
        return GetUnitCatalogDrawingByIdAsPdf(unitCatalogDrawingId, new PerformanceDAO());
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified accessory drawing.
    /// </summary>
    /// <param name="partNumber">Required part number.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetAccessoryDrawingByPartNumberAsPdf(string partNumber)
    {
        // A new DAO is created for a single lookup.
        return GetAccessoryDrawingByPartNumberAsPdf(partNumber, new PerformanceDAO());
    }


    internal static Model.DrawingFile? GetUnitCatalogDrawingByIdAsPdf(int unitCatalogDrawingId, 
        PerformanceDAO dao)
    {
        // The catalog drawing is fetched in its stored form first, then converted to PDF.
        Model.DrawingFile? result = DrawingFactory.GetUnitCatalogDrawingById(unitCatalogDrawingId, dao);

        // Conversion runs only when a drawing was found, so a missing record returns null rather
        // than failing in the converter.
        if (result != null) 
            result = PdfService.ConvertToPdf(result, true);

        return result;
    }

    internal static Model.DrawingFile? GetAccessoryDrawingByPartNumberAsPdf(string partNumber,
        PerformanceDAO dao)
    {
        // The accessory drawing is fetched in its stored form first, then converted to PDF.
        Model.DrawingFile? result = DrawingFactory.GetAccessoryDrawingByPartNumber(partNumber, dao);

        // When no drawing matches, null is passed through without attempting conversion.
        if (result != null) 
            result = PdfService.ConvertToPdf(result, true);

        return result;
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified live load rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="fsAH">Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    /// <remarks>
    /// <para>If the unit is not a split system unit, specify null for the condensing unit identifier.</para>
    /// </remarks>
    public static Model.DrawingFile? GetLiveLoadRatingCertificate(FeatureString? fsAH, FeatureString? fsCU,
        bool isMetric)
    {
        // A new DAO is created. Pass null as fsCU for a unit that is not a split system.
        return GetLiveLoadRatingCertificate(new PerformanceDAO(), fsAH, fsCU, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified live load rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="fsAH">Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    /// <remarks>
    /// <para>If the unit is not a split system unit, specify null for the condensing unit identifier.</para>
    /// </remarks>
    public static Model.DrawingFile? GetLiveLoadRatingCertificate(PerformanceDAO dao, FeatureString? fsAH,
        FeatureString? fsCU, bool isMetric)
    {
        // The factory receives the unit identifiers before the DAO, which is the reverse of this
        // method's parameter order.
        return DrawingFactory.GetLiveLoadRatingCertificates(fsAH, fsCU, dao, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified wind rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="fsAH">Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    /// <remarks>
    /// <para>If the unit is not a split system unit, specify null for the condensing unit identifier.</para>
    /// </remarks>
    public static Model.DrawingFile? GetWindRatingCertificate(FeatureString? fsAH, FeatureString? fsCU,
        bool isMetric)
    {
        // A new DAO is created for a single certificate request.
        return GetWindRatingCertificate(new PerformanceDAO(), fsAH, fsCU, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified wind rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="fsAH">Air handler unit model identifier containing serial number.</param>
    /// <param name="fsCU">Condensing unit model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    /// <remarks>
    /// <para>If the unit is not a split system unit, specify null for the condensing unit identifier.</para>
    /// </remarks>
    public static Model.DrawingFile? GetWindRatingCertificate(PerformanceDAO dao, FeatureString? fsAH,
        FeatureString? fsCU, bool isMetric)
    {
        // The factory receives the unit identifiers before the DAO, which is the reverse of this
        // method's parameter order.
        return DrawingFactory.GetWindRatingCertificates(fsAH, fsCU, dao, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified live load rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetLiveLoadRatingCertificate(FeatureString fs, bool isMetric)
    {
        // The non-null identifier is forwarded to the DAO-taking overload below.
        return GetLiveLoadRatingCertificate(new PerformanceDAO(), fs, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified live load rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetLiveLoadRatingCertificate(PerformanceDAO dao, FeatureString? fs,
        bool isMetric)
    {
        // This calls the single-unit factory method, not the split-system one.
        return DrawingFactory.GetLiveLoadRatingCertificate(fs, dao, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified wind rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetWindRatingCertificate(FeatureString? fs, bool isMetric)
    {
        // A new DAO is created. A null identifier is passed on to the factory.
        return GetWindRatingCertificate(new PerformanceDAO(), fs, isMetric);
    }

    /// <summary>
    /// Returns a drawing, if one exists, for the specified wind rating certificate using 
    /// the specified measurement system.
    /// </summary>
    /// <param name="dao">An instance of <c>PerformanceDAO</c> that already has an open
    /// database connection.</param>
    /// <param name="fs">
    /// Model identifier containing serial number.</param>
    /// <param name="isMetric">True of the measurement system of the certificate should be metric;
    /// otherwise imperial.</param>
    /// <returns>
    /// Class instance containing required drawing file. In the event no drawing is found,
    /// null is returned</returns>
    public static Model.DrawingFile? GetWindRatingCertificate(PerformanceDAO dao, FeatureString? fs,
        bool isMetric)
    {
        // This calls the single-unit factory method, not the split-system one.
        return DrawingFactory.GetWindRatingCertificate(fs, dao, isMetric);
    }


    #endregion
    /*
     * === End Class: Services ===
     */
}
