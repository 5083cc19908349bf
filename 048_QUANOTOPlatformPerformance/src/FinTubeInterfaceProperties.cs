using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using System;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Record that contains properties needed for heat exchanger modeling
    /// </summary>
    /// <remarks>
    /// Instantiate the record of the core perameters needed to describe a circular (closed form) coil geometry
    /// Note: Units included in property names (Areas=in2,ft2,m2)
    /// </remarks>
    internal record FinTubeInterfaceProperties
    {
        /// <summary>
        /// Each area is held in square inches, square feet and square metres so callers can read
        /// whichever unit they need without converting.
        /// </summary>
        internal readonly double SurfaceAreaFinCollar_in2;
        internal readonly double SurfaceAreaFinCollar_ft2;
        internal readonly double SurfaceAreaFinCollar_m2;
        internal readonly double SurfaceAreaFin_in2;
        internal readonly double SurfaceAreaFin_ft2;
        internal readonly double SurfaceAreaFin_m2;
        internal readonly double SurfaceAreaTotal_in2;
        internal readonly double SurfaceAreaTotal_ft2;
        internal readonly double SurfaceAreaTotal_m2;

        internal FinTubeInterfaceProperties(FinAndTubeCoilProperties coil)
        {
            // Fin Surface Area
            //**************************************************************
            // - The face pitch is the y axis length of the rectangle
            // - The row pitch is the x axis length of the rectangle
            // - The area of the rectangle is the side from the center of 2 tubes
            // - Those 2 sides and 4 cornnrs at the center of a tube form the portion of the fin area for 2 fin tubes
            // - Divide the total fin area of 1 fin by 2 for a finght tube to achieve the actual fin area
            SurfaceAreaFin_in2 = CalculateSingleFinAreaRectangle_in2(coil.FinPackRowPitch_in, 
                                                              coil.FinPackFacePitch_in, coil.TubeCollarOD_in);
            // The rectangle is worked out for one fin, and doubling it counts both faces of the
            // fin sheet.
            SurfaceAreaFin_in2 *= 2.0d;
            // Average fin increase (1.115) before subtracting collar
            SurfaceAreaFin_in2 *= 1.115d;
            // There are 144 square inches in a square foot, so 288 in2 gives 2.0 ft2.
            SurfaceAreaFin_ft2 = SurfaceAreaFin_in2 * 1 / (12.0 * 12.0);
            // One inch is 0.0254 m, so 1 in2 is 0.00064516 m2, and 100 in2 gives about 0.0645 m2.
            SurfaceAreaFin_m2 = SurfaceAreaFin_in2 * 0.0254 * 0.0254; // conversion in2 to m2

            // Fin Collar Surface Area
            SurfaceAreaFinCollar_in2 = CalculateSingleFinBaseArea_in2(coil.TubeCollarOD_in, coil.FinSpacing_in);
            SurfaceAreaFinCollar_ft2 = SurfaceAreaFinCollar_in2 * 1 / (12.0 * 12.0);
            SurfaceAreaFinCollar_m2 = SurfaceAreaFinCollar_in2 * 0.0254 * 0.0254; // conversion in2 to m2


            // Total Fin Surface Area
            SurfaceAreaTotal_in2 = SurfaceAreaFinCollar_in2 + SurfaceAreaFin_in2;
            // Each total is the sum of its own unit's parts, so the three totals agree only as
            // closely as the two conversions do.
            SurfaceAreaTotal_ft2 = SurfaceAreaFinCollar_ft2 + SurfaceAreaFin_ft2;
            SurfaceAreaTotal_m2 = SurfaceAreaFinCollar_m2 + SurfaceAreaFin_m2;
        }


        /// <summary>
        /// Calcuate Attributable Fin Area
        /// </summary>
        /// <remarks>
        /// This calculation is based on the rotated fin pack pitches, but due to considerations
        /// of symmetry, gives the same effect as when calculated for an un-rotated pitches
        /// </remarks>
        internal static double CalculateSingleFinAreaEllipse_in2(double pitchFace_in, double pitchRow_in, double odHole_in)
        {
            // Create resulting area (copy the fin pitches and zero out the final variable)
            double axisA = pitchFace_in / 2.0; // x axis of the ellipse
            double axisB = pitchRow_in / 2.0; // y axis of the ellispe
            // With a 1.0 in face pitch and a 0.866 in row pitch, the semi-axes are 0.5 and 0.433,
            // so the ellipse covers pi x 0.5 x 0.433, about 0.680 in2, before the hole is taken
            // out.
            double area_in2 = PlaneGeometry.CalculateAreaEllipse(axisA, axisB);
            double odHub_in = odHole_in; 

            // Subtract out the hub area
            area_in2 -= PlaneGeometry.CalculateAreaCircle(odHub_in / 2.0);

            return area_in2;
        }


        /// <summary>
        /// Calcuate Attributable Fin Area
        /// </summary>
        internal static double CalculateSingleFinAreaRectangle_in2(double pitchFace_in, double pitchRow_in, double odHole_in)
        {
            // Calculate the rectangular fin pack area (imperial)
            double rectangleAreaFinPack_in2 = pitchFace_in * pitchRow_in;

            // Calculate the tube: subtract the hole area of the tube
            double odHub_in = odHole_in;
            // The hole is sized from the collar outside diameter, so the collar wall is removed
            // along with the tube.
            double holeAreaTube_in2 = PlaneGeometry.CalculateAreaCircle(odHub_in / 2.0);
            // The result goes negative when the hole is larger than the pitch rectangle; nothing
            // here checks for that.
            double areaCollar_in2 = rectangleAreaFinPack_in2 - holeAreaTube_in2;

            return areaCollar_in2;
        }

        /// <summary>
        /// Calcuate Attributable Fin Area
        /// </summary>
        /// <remarks>
        /// Area of fin collar depends on perameters rotated 90 degrees    
        /// </remarks>
        internal static double CalculateSingleFinBaseArea_in2(double od_in, double spacingFin_in)
        {
            // Attributable Surface Areas (imperial)

            // Revolved base area
            double areaSingleFinBase_in2 = od_in * Math.PI * spacingFin_in;

            // This is the side of a cylinder one fin spacing tall. A 0.4 in collar at 0.071 in
            // spacing gives about 0.089 in2.
            return areaSingleFinBase_in2;
        }
    }
}
