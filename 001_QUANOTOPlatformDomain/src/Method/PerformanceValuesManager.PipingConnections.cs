/*
 * Copies the refrigeration piping connection sizes of up to four split systems into a report's
 * performance values. The method looks up the sizing entry for each system number from 1 to 4 and
 * adds suction and liquid line sizes for every system it finds. It adds hot gas bypass and hot gas
 * reheat sizes only when the feature string's unit options enable them.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Fills values from pipingSizes and fs, and returns nothing. pipingSizes must not be null,
        /// because the Enumerable lookups throw on a null source. fs.UnitOptions is read only for
        /// systems that have an entry.
        /// </summary>
        private static void AddPipingConnectionValues(PerformanceValues values, List<ConnectionSizesRefrigerationPiping> pipingSizes, FeatureString fs)
        {
            // SingleOrDefault returns null when no entry has the number and throws when two or
            // more entries share it. Entries numbered outside 1 to 4 are never read.
            ConnectionSizesRefrigerationPiping equipmentPipingSizes = pipingSizes.SingleOrDefault(p => p.SystemNumber == 1);
            ConnectionSizesRefrigerationPiping equipmentPipingSizes2 = pipingSizes.SingleOrDefault(p => p.SystemNumber == 2);
            ConnectionSizesRefrigerationPiping equipmentPipingSizes3 = pipingSizes.SingleOrDefault(p => p.SystemNumber == 3);
            ConnectionSizesRefrigerationPiping equipmentPipingSizes4 = pipingSizes.SingleOrDefault(p => p.SystemNumber == 4);



            // Take a list holding systems 1 and 3 with bypass enabled and reheat disabled. It adds
            // suction, liquid and bypass for system 1, then the same three for system 3, giving
            // six values. Systems 2 and 4 add nothing.
            if (equipmentPipingSizes != null)
            {
                values.Add(ReportDictionarySplitSystemConnectionSizes.SuctionLine1, equipmentPipingSizes.SuctionConnectionSize_in);
                values.Add(ReportDictionarySplitSystemConnectionSizes.LiquidLine1, equipmentPipingSizes.LiquidConnectionSize_in);
                // The same two option flags gate every system. A unit with bypass has it recorded
                // for each system present.
                if (fs.UnitOptions.Has_HGB)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasBypass1, equipmentPipingSizes.HgbConnectionSize_in);
                }
                if (fs.UnitOptions.Has_HGReheat)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasReheat1, equipmentPipingSizes.ReheatConnectionSize_in);
                }
            }

            // System 2 uses the same rules as system 1, with its own report keys.
            if (equipmentPipingSizes2 != null)
            {
                values.Add(ReportDictionarySplitSystemConnectionSizes.SuctionLine2, equipmentPipingSizes2.SuctionConnectionSize_in);
                values.Add(ReportDictionarySplitSystemConnectionSizes.LiquidLine2, equipmentPipingSizes2.LiquidConnectionSize_in);
                if (fs.UnitOptions.Has_HGB)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasBypass2, equipmentPipingSizes2.HgbConnectionSize_in);

                }
                if (fs.UnitOptions.Has_HGReheat)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasReheat2, equipmentPipingSizes2.ReheatConnectionSize_in);

                }
            }

            // System 3 follows the same pattern.
            if (equipmentPipingSizes3 != null)
            {
                values.Add(ReportDictionarySplitSystemConnectionSizes.SuctionLine3, equipmentPipingSizes3.SuctionConnectionSize_in);
                values.Add(ReportDictionarySplitSystemConnectionSizes.LiquidLine3, equipmentPipingSizes3.LiquidConnectionSize_in);
                if (fs.UnitOptions.Has_HGB)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasBypass3, equipmentPipingSizes3.HgbConnectionSize_in);

                }
                if (fs.UnitOptions.Has_HGReheat)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasReheat3, equipmentPipingSizes3.ReheatConnectionSize_in);
                }
            }

            // System 4 is the last one read.
            if (equipmentPipingSizes4 != null)
            {
                values.Add(ReportDictionarySplitSystemConnectionSizes.SuctionLine4, equipmentPipingSizes4.SuctionConnectionSize_in);
                values.Add(ReportDictionarySplitSystemConnectionSizes.LiquidLine4, equipmentPipingSizes4.LiquidConnectionSize_in);
                if (fs.UnitOptions.Has_HGB)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasBypass4, equipmentPipingSizes4.HgbConnectionSize_in);
                }
                if (fs.UnitOptions.Has_HGReheat)
                {
                    values.Add(ReportDictionarySplitSystemConnectionSizes.HotGasReheat4, equipmentPipingSizes4.ReheatConnectionSize_in);
                }
            }
        }
    }
}
