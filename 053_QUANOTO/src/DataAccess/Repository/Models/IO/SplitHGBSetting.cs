/*
 * Holds three HGB and reheat flags alongside a condition string.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {

    public class SplitHGBSetting {
        /// <summary>
        /// Leaves all flags false and the condition null.
        /// </summary>
        public SplitHGBSetting() {
        }

        /// <summary>
        /// Assigns the three flags and the condition in parameter order.
        /// </summary>
        public SplitHGBSetting(bool allowHGB, bool forceHGBForReheat, bool forceReheat, string conditionString) {
            AllowHGB = allowHGB;
            ForceHGBForReheat = forceHGBForReheat;
            ForceReheat = forceReheat;
            ConditionString = conditionString;
        }

        public bool AllowHGB { get; set; }
        public bool ForceHGBForReheat { get; set; }
        public bool ForceReheat { get; set; }
        public string ConditionString { get; set; }
    }
}
