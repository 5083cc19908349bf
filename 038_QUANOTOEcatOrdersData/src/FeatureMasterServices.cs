/*
 * Answers spa-related questions about a feature string using its generation's feature definitions,
 * which are loaded through repositories over a new database connection on each call.
 * CanUnitHaveSpas first asks IsSpaFeatureAvailable whether the last category's "X" option meets
 * its conditions for the parsed string values. It then picks a response from the two-character
 * generation code and the final character. The two GetNewFeatureForFeatureString overloads map a
 * current final character to a replacement, keyed either by feature string type or by generation
 * code, and GetSpaFeatureAndDescription turns the final character back into option text. No state
 * is kept between calls.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Ecat.Orders.Data.Objects;
using QUANOTO.Features.FeatureMasterImplementation.DAL;
using QUANOTO.Features.FeatureMasterImplementation.Repositories;
using System.Linq;
using static QUANOTO.Ecat.Orders.Data.Objects.UnitSpaAvailableResponse;

namespace QUANOTO.Ecat.Orders.Data
{
    public class FeatureMasterServices
    {
        /// <summary>
        /// Builds the definition for a generation code; one connection object backs both the values
        /// repository and the option-conditions repository.
        /// </summary>
        public FeatureStringInfo GetFeatureStringInfo(string gen)
        {
            var db = new EcatConnection();
            return new FeatureStringInfo(gen,
                FeatureStringValuesRepository.CreateFeatureStringValuesRepository(FeatureMasterDal.CreateFeatureMasterDal(db)),
                ConditionRepository.CreateConditionsRepositoryForFeatureOptions(FeatureOptionDal.CreateFeatureOptionDal(db)));

        }
        /// <summary>
        /// Parses a whole feature string, not just its generation, against the feature master data.
        /// </summary>
        public FeatureStringValues GetFeatureStringValues(string featureString)
        {
            var db = new EcatConnection();
            return FeatureStringValues.GetFeatureStringValuesForFeatureString(featureString,
                FeatureStringValuesRepository.CreateFeatureStringValuesRepository(FeatureMasterDal.CreateFeatureMasterDal(db)));
        }
        /// <summary>
        /// Returns null for null input. Otherwise it returns a response, or null when the
        /// generation matches no case. Example: a string starting "RN" and ending "u" gives
        /// NoChangeNeed, because the last letter is upper-cased to 'U'. Ending "A" gives
        /// WillRemoveCurrent, and starting "CB" gives NoChangeNeed whatever the ending.
        /// </summary>
        public UnitSpaAvailableResponse CanUnitHaveSpas(string featureString)
        {
            if(featureString is null)
            {
                return null;
            }
            // The input must have at least two characters or Substring throws; a string parsed as
            // the rooftop type goes to the "Rooftop" case whatever its prefix.
            var gen = featureString.Substring(0, 2);
            gen = FeatureString.CreateInstance(featureString).GetFSType == FeatureStringType.Rooftop ? "Rooftop" : gen;
            var lastLetter = featureString[featureString.Length - 1].ToString().ToUpper()[0];
            
            UnitSpaAvailableResponse response = null;

            // The conflict check runs before the generation switch, so a conflict wins for every
            // generation, including ones the switch does not list.
            if(!IsSpaFeatureAvailable(featureString))
            {
                return new UnitSpaAvailableResponse(SpaResponseType.AnotherFeatureConflict);
            }

            switch (gen)
            {
                case "Rooftop":
                    response = new UnitSpaAvailableResponse(SpaResponseType.NoChangeNeed);
                    break;
                case "RN":
                case "RQ":
                case "RL":
                case "LL":
                case "CL":
                case "BL":
                case "SA":
                case "SB":
                case "LC":

                    // For these generations the final character decides: U, B or X keep the
                    // current feature, and any other character means it is replaced.
                    switch (lastLetter)
                    {
                        case 'U':
                        case 'B':
                        case 'X':
                            response =  new UnitSpaAvailableResponse(SpaResponseType.NoChangeNeed);
                            break;
                        default:
                            response = new UnitSpaAvailableResponse(SpaResponseType.WillRemoveCurrent);
                            break;
                    }
                    break;

                case "CB":
                case "CC":
                case "H3":
                case "V3":
                case "F1":
                case "CF":
                case "CN":
                case "CZ":
                case "LF":
                case "LN":
                case "LZ":
                case "M2":
                case "M3":
                    return new UnitSpaAvailableResponse(SpaResponseType.NoChangeNeed);
                default:
                    break;
            }
            // Still null here for unlisted generations, so callers must handle a null response
            // even for non-null input.
            return response;
        }
        /// <summary>
        /// Needs the last category of the generation to hold an option coded "X": First throws if
        /// none exists, and an empty category list makes the index fail. The result is that
        /// option's conditions evaluated against the parsed values.
        /// </summary>
        private bool IsSpaFeatureAvailable(string featureString)
        {
            var fsValues = GetFeatureStringValues(featureString);
            var fsInfo = GetFeatureStringInfo(featureString.Substring(0, 2));
            return fsInfo.Categories[fsInfo.Categories.Count - 1].Options.First(opt => opt.Option == "X").MeetsConditions(fsValues);
        }

        /// <summary>
        /// Determins what the gneric feature option should be per the step 3 feature being applied
        /// </summary>
        /// <param name="fsType">The type of feature string this is.</param>
        /// <param name="currentFeature">The last character of the feture string that is the feature that should be chaged.</param>
        /// <param name="hasSpas">If true then the feautre for step 3 has the spas or its combos selected as a feature it is true</param>
        /// <param name="hasSpaOption">Is the spa option still availble from the step 3 spa feature string and should the generic feature string option react acordingly.</param>
        /// <returns>the new updated generic feaute that should be applied.</returns>
        public char GetNewFeatureForFeatureString(FeatureStringType fsType, char currentFeature, bool hasSpas, bool hasSpaOption = false)
        {
            // Starts from the current character, so a branch that assigns nothing returns it
            // unchanged. Example for SA_SZ: spas with 'A' gives 'X', spas with 'U' stays 'U', and
            // no spas with 'X' gives 'B'.
            var newFs = currentFeature;

            switch (fsType)
            {
                // Rooftop depends on hasSpaOption rather than the current character. With spas and
                // no spa option the result is 'X'; with spas and the option the character is kept;
                // without spas the option forces 'B'.
                case FeatureStringType.Rooftop:
                    if (hasSpas)
                    {
                        if (!hasSpaOption)
                        {
                            newFs = 'X';
                        }
                    }
                    else
                    {
                        newFs = hasSpaOption ? 'B' : newFs;
                    }
                    break;
                case FeatureStringType.SA_SZ:
                    if (hasSpas)
                    {
                        if (currentFeature != 'U')
                        {
                            newFs = 'X';
                        }
                    }
                    else
                    {
                        newFs = currentFeature != 'X' ? newFs : 'B';
                    }
                    break;
                // These ignore the current character: 'X' with spas, '0' without.
                case FeatureStringType.CBH_RCB:
                case FeatureStringType.FU1_RF1:
                    newFs = hasSpas ? 'X' : '0';
                    break;
                // The two directions undo each other: with spas B becomes X and E becomes 1, and
                // without spas X returns to B and 1 returns to E. Other characters pass through.
                case FeatureStringType.CFV_RFV:
                case FeatureStringType.CFL_RFL:
                    if (hasSpas)
                    {
                        switch (currentFeature)
                        {
                            case 'B':
                                newFs = 'X';
                                break;
                            case 'E':
                                newFs = '1';
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        newFs = currentFeature != '1' ? currentFeature != 'X' ? newFs : 'B' : 'E';
                    }
                    break;
                case FeatureStringType.M2M3_CBH_RCB:
                    // U is never changed. With spas only '0' becomes 'X'; without spas every other
                    // character becomes '0', so 'X' with no spas gives '0'.
                    newFs = hasSpas && currentFeature == '0' ? 'X' : !hasSpas && currentFeature != 'U' ? '0' : currentFeature;
                    break;
                case FeatureStringType.M2M3_CCH_RCC:
                    // Same shape as the case above but with 'B' as the non-spa value: 'B' with
                    // spas gives 'X', and 'X' without spas gives 'B'.
                    newFs = hasSpas && currentFeature == 'B' ? 'X' : !hasSpas && currentFeature != 'U' ? 'B' : currentFeature;
                    break;
                default:
                    break;
            }

            return newFs;
        }

        /// <summary>
        /// Determins what the gneric feature option should be per the step 3 feature being applied
        /// </summary>
        /// <param name="gen">The feature string gen for the generic feature string.</param>
        /// <param name="currentFeature">The last character of the feture string that is the feature that should be chaged.</param>
        /// <param name="hasSpas">If true then the feautre for step 3 has the spas or its combos selected as a feature it is true</param>
        /// <param name="hasSpaOption">Is the spa option still availble from the step 3 spa feature string and should the generic feature string option react acordingly.</param>
        /// <returns>the new updated generic feaute that should be applied.</returns>
        public char GetNewFeatureForFeatureString(string gen, char currentFeature, bool hasSpas, bool hasSpaOption = false)
        {

            // Uses the same mappings as the type-keyed overload, chosen by generation code. "RNA"
            // follows the rooftop rule and the long list follows the SA_SZ rule. CB, CC and F1 use
            // X-or-0, the C and L group use the B/E pairs, and M2 and M3 have their own rules.
            // Unknown codes return the input.
            var newFs = currentFeature;

            switch (gen)
            {
                case "RNA":
                    if (hasSpas)
                    {
                        if (!hasSpaOption)
                        {
                            newFs = 'X';
                        }
                    }
                    else
                    {
                        newFs = hasSpaOption ? 'B' : newFs;
                    }
                    break;
                case "RN":
                case "RQ":
                case "RL":
                case "LL":
                case "CL":
                case "BL":
                case "SA":
                case "SB":
                case "LC":
                case "H3":
                case "V3":
                    if (hasSpas)
                    {
                        if (currentFeature != 'U')
                        {
                            newFs = 'X';
                        }
                    }
                    else
                    {
                        newFs = currentFeature != 'X' ? newFs : 'B';
                    }
                    break;

                case "CB":
                case "CC":
                case "F1":
                    newFs = hasSpas ? 'X' : '0';
                    break;
                case "CF":
                case "CN":
                case "CZ":
                case "LF":
                case "LN":
                case "LZ":
                    if (hasSpas)
                    {
                        switch (currentFeature)
                        {
                            case 'B':
                                newFs = 'X';
                                break;
                            case 'E':
                                newFs = '1';
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        newFs = currentFeature != '1' ? currentFeature != 'X' ? newFs : 'B' : 'E';
                    }
                    break;
                case "M2":
                    newFs = hasSpas && currentFeature == '0' ? 'X' : !hasSpas && currentFeature != 'U' ? '0' : currentFeature;
                    break;
                case "M3":
                    newFs = hasSpas && currentFeature == 'B' ? 'X' : !hasSpas && currentFeature != 'U' ? 'B' : currentFeature;
                    break;
                default:
                    break;
            }

            return newFs;
        }

        /// <summary>
        /// Upper-cases first so the option lookup is case-insensitive; null input, or a string
        /// shorter than two characters, throws.
        /// </summary>
        public string GetSpaFeatureAndDescription(string featureString)
        {
            featureString = featureString.ToUpper();
            // A string starting with M and holding a colon skips the lookup and returns only the
            // last character before the first colon, with no description. For example, "M2AB:XYZ"
            // gives "B".
            if(featureString.StartsWith("M") && featureString.Contains(':'))
            {
                var gFs = featureString.Split(':');
                var lastChar = gFs[0][gFs[0].Length - 1];
                return lastChar.ToString();
            }
            var featureVal = featureString[featureString.Length - 1];
            var fsInfo = GetFeatureStringInfo(featureString.Substring(0,2));
            // Looks up the final character among the last category's options. No match returns an
            // empty string rather than throwing, and a match gives "X - " followed by its
            // description for option X.
            var opt = fsInfo.Categories[fsInfo.Categories.Count - 1].Options.FirstOrDefault(o => o.Option == featureVal.ToString());
            if(opt is null)
            {
                return string.Empty;
            }
            return $"{opt.Option} - {opt.Description}";
        }
    }
}
