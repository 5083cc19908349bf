/*
 * Looks up plate data in the collection that UtilityFunctions.GetPlates returns for a
 * configuration file, either by model name or by numeric model ID. Each method builds its own
 * UtilityFunctions and reloads the collection on every call, so no state is shared between calls.
 * A null collection is reported through the caller's error argument, which is left untouched on
 * success. GetPlateData also checks the collection's major version against the running assembly.
 */
using System.Diagnostics;
using System.Reflection;
using TelbeNex.CommonCode;
using TelbeNex.CommonCode.SizingCore;
using Microsoft.VisualBasic.CompilerServices;
using Strings;


namespace LorlaFen
{
    namespace LorlaFen
    {
        public class ModelDBFunctions
        {
            /// <summary>
            /// Returns the ID that the collection's indexer gives for the model name. When the
            /// collection cannot be loaded, it returns -1 and replaces errs with an
            /// EquipDBLoadFailure flag.
            /// </summary>
            public int GetPlateModelID(string configFile, string model, ref ErrFlags errs)
            {
                var utilityFunctions = new UtilityFunctions();
                int result;
                var plateModels = utilityFunctions.GetPlates(configFile);
                if (plateModels is null)
                {
                    errs = new ErrFlags {ErrType = ErrorTypes.EquipDBLoadFailure};
                    result = -1;
                }
                else
                {
                    result = plateModels[model];
                }

                return result;
            }

            /// <summary>
            /// On load failure ErrType receives the numeric EquipDBLoadFailure code and a newly
            /// constructed Plate is returned, so callers must check ErrType rather than test the
            /// result for null.
            /// </summary>
            public Plate GetPlateModel(string configFile, string model, ref int ErrType, ref string ErrText)
            {
                Plate plateModel;
                var utilityFunctions = new UtilityFunctions();
                var plate = new Plate();
                var plateModels = utilityFunctions.GetPlates(configFile);
                if (plateModels is null)
                {
                    ErrType = (int)ErrorTypes.EquipDBLoadFailure;
                    plateModel = plate;
                }
                else
                {
                    plate = plateModels.get_Plate(model);
                    plateModel = plate;
                }

                return plateModel;
            }

            public Plate GetPlateData(string configFile, int modelID, ref ErrFlags errs)
            {
                Plate plateData;
                // The running assembly's product version is split, and its first part, converted
                // to an integer, must equal the collection's MajorVer. A mismatch yields
                // EquipDBDownlevel and a default Plate.
                var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                var versionParts = Microsoft.VisualBasic.Strings.Split(versionInfo.ProductVersion, StringResources.GetString13());
                var utilityFunctions = new UtilityFunctions();
                var plate = new Plate();
                var plateModels = utilityFunctions.GetPlates(configFile);
                if (plateModels is null)
                {
                    errs = new ErrFlags {ErrType = ErrorTypes.EquipDBLoadFailure};
                    plateData = plate;
                }
                else if (plateModels.MajorVer != Conversions.ToInteger(versionParts.GetValue(0)))
                {
                    errs = new ErrFlags {ErrType = ErrorTypes.EquipDBDownlevel};
                    plateData = plate;
                }
                else
                {
                    plate = plateModels.get_Plate(modelID);
                    plateData = plate;
                }

                return plateData;
            }
        }
    }
}
