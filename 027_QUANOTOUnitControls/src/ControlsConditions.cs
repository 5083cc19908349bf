/*
 * Holds a channel list and up to eight condition expressions. An item applies to a feature string
 * only when all eight conditions pass FeatureString.MeetsCondition.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.UnitControls {
    public class ControlsConditions {
        public string Description = "";
        public string Channels = "";
        public string Condition0 = "";
        public string Condition1 = "";
        public string Condition2 = "";
        public string Condition3 = "";
        public string Condition4 = "";
        public string Condition5 = "";
        public string Condition6 = "";
        public string Condition7 = "";

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing condition, so later conditions are not
        /// evaluated.
        /// </summary>
        internal bool IsValidForFeatureString(FeatureString fs) {
            return fs.MeetsCondition(Condition0)
              && fs.MeetsCondition(Condition1)
              && fs.MeetsCondition(Condition2)
              && fs.MeetsCondition(Condition3)
              && fs.MeetsCondition(Condition4)
              && fs.MeetsCondition(Condition5)
              && fs.MeetsCondition(Condition6)
              && fs.MeetsCondition(Condition7);
        }
    }
}
