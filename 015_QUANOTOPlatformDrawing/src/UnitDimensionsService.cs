/*
 * Computes a unit's dimensions from a feature string using one of two data sources. The static
 * entry points build a private instance, creating a PerformanceDAO when none is given, and call
 * the instance GetUnitDimensions. That method routes RN units with box size E, and the H3, V3, RZ
 * and SB generations, through the drawing-block path; every other unit goes through the DAO's
 * dimension data. Each path catches any exception, stores it in the shared Exception field and
 * returns null. The caller then throws, passing that stored exception as the inner cause.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;

namespace QUANOTO.Platform.Drawing;

public class UnitDimensionsService
{
    readonly FeatureString Fs;
    readonly PerformanceDAO Dao;
    
    /// <summary>
    /// Set only by a failing path, and read as the inner exception when no dimensions come back.
    /// </summary>
    Exception Exception;

    UnitDimensionsService(FeatureString fs, PerformanceDAO dao)
    {
        Fs = fs;
        Dao = dao;
    }

    static public UnitDimensions GetUnitDimensions(FeatureString fs, PerformanceDAO dao)
    {
        UnitDimensionsService svc = new UnitDimensionsService(fs, dao ?? new PerformanceDAO());

        return svc.GetUnitDimensions();
    }
    
    static public UnitDimensions GetUnitDimensions(FeatureString fs)
    {
        UnitDimensionsService svc = new UnitDimensionsService(fs, new PerformanceDAO());

        return svc.GetUnitDimensions();
    }

    internal UnitDimensions GetUnitDimensions()
    {
        // Checked here because both static overloads pass fs through without checking it.
        if (Fs == null)
            throw new NullReferenceException("Received null FeatureString");

        UnitDimensions ud;

        // For example, Gen RN with BoxSize E takes the blocks path, while RN with any other box
        // size takes the DAO path.
        if ((Fs.Gen == "RN" && Fs.UnitDetails.BoxSize == "E") || "H3;V3;RZ;SB".Contains(Fs.Gen))
            ud = GetUnitDimensionsFromUnitBlocks();
        else
            ud = GetUnitDimensionsFromUnitDimensions();

        if (ud == null)
            throw new NullReferenceException($"Could not calculate dimensions for {Fs.FullFeatureString}.", Exception);

        return ud;
    }

    UnitDimensions GetUnitDimensionsFromUnitDimensions()
    {
        try
        {
            UnitDimensions ud = new UnitDimensions(Dao.GetUnitDimensions(Fs));

            return ud;
        }
        catch (Exception e)
        {
            Exception = e;

            return null;
        }
    }

    UnitDimensions GetUnitDimensionsFromUnitBlocks()
    {
        try
        {
            UnitDimensions ud = new UnitDimensions(UnitBlocksService.GetUnitDrawingBlocks(Fs, Dao));

            return ud;
        }
        catch (Exception e)
        {
            Exception = e;

            return null;
        }
    }
}
