/*
 * Names zone limits plus the codes and slot positions used for zone data. Enums without explicit
 * values are numbered from 0. The index enums with explicit values mark fixed slots, so the slots
 * between them have no name here.
 */
namespace ZoneLoadsLib
{
    public class GeneralZone
    {
        public const int MaxZones = 100;
        /// <summary>
        /// MaxZSSliderSets and nPartitionValues equal the member counts of ZSSliderSets and
        /// PartitionValues.
        /// </summary>
        public const int MaxZSSliderSets = 5;
        public const int nLossGainFlags = 3;
        public const int nPartitionValues = 5;
        public const int MaxPeopleTypes = 11;
        public const int nActivityLevels = 11;
        public const int MaxSurfaces = 10;
        public const int XGlazingLabels = 8;
        /// <summary>
        /// The counts from here to nZLValues equal, in turn, the member counts of WExposures,
        /// RExposures, WConstructionCodes, RConstructionCodes, ZESashTypes, ZEShadeDevices,
        /// ZEColors and ZoneLoadValues.
        /// </summary>
        public const int nWExposures = 8;
        public const int nRExposures = 1;
        public const int nWConstructionCodes = 7;
        public const int nRConstructionCodes = 26;
        public const int nSashTypes = 2;
        public const int nShadingDevices = 2;
        public const int nColors = 3;
        public const int nZLValues = 6;

        /// <summary>
        /// Eight compass directions in clockwise order, starting at North as 0.
        /// </summary>
        public enum WExposures
        {
            North,
            NorthEast,
            East,
            SouthEast,
            South,
            SouthWest,
            West,
            NorthWest
        }

        public enum RExposures
        {
            rxH
        }

        public enum WConstructionCodes
        {
            wA,
            wB,
            wC,
            wD,
            wE,
            wF,
            wG
        }

        public enum RConstructionCodes
        {
            r1,
            r2,
            r3,
            r4,
            r5,
            r6,
            r7,
            r8,
            r9,
            r10,
            r11,
            r12,
            r13,
            r14,
            r15,
            r16,
            r17,
            r18,
            r19,
            r20,
            r21,
            r22,
            r23,
            r24,
            r25,
            r26
        }

        /// <summary>
        /// XPerimeter is slot 2 and XRValueAtEdge is slot 3; slots 0 and 1 are not named here.
        /// </summary>
        public enum ZSValueIndices
        {
            XPerimeter = 2,
            XRValueAtEdge = 3
        }

        /// <summary>
        /// Slots run from 4 to 14 with gaps, so an array indexed by these members needs at least 15
        /// entries.
        /// </summary>
        public enum ZEValueIndices
        {
            XGrossArea = 4,
            XWeightPerArea = 6,
            XUValue = 7,
            XAreaOfGlass = 12,
            XUValueOfGlass = 13,
            XShadingCoeff = 14
        }

        /// <summary>
        /// Only slot 3 is named.
        /// </summary>
        public enum ZOValueIndices
        {
            XNPeopleAtLevel = 3
        }

        public enum XZonevalues
        {
            XfloorArea,
            XInteriorWeight,
            XInfiltration
        }

        /// <summary>
        /// Six slots numbered 0 to 5, matching nZLValues.
        /// </summary>
        public enum ZoneLoadValues
        {
            XLightingLevel,
            XLightsToReturnAir,
            XSensibleHeatGain,
            XElectricMotors,
            XMiscElectric,
            XMiscLatentHeatGain
        }

        public enum PartitionValues
        {
            XArea,
            XWeight,
            XPnUValue,
            XHeatGainTemperature,
            XHeatLossTemperature
        }

        public enum ZSSliderSets
        {
            XZSElectric,
            XZSGas,
            XZSPeople,
            XZSInfiltration,
            XZSLighting
        }

        /// <summary>
        /// WallID is 0 and RoofID is 1.
        /// </summary>
        public enum SurfaceTypes
        {
            WallID,
            RoofID
        }

        public enum ZESashTypes
        {
            Wood,
            Metal
        }

        public enum ZEShadeDevices
        {
            ExteriorNone,
            Interior
        }

        public enum ZEColors
        {
            Dark,
            Medium,
            Light
        }
    }
}
