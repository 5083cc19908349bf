/*
 * Holds three string lists (level ups, level downs and categories) along with KeyIndex,
 * StartingIndex and a CallFromOrderForm string. Each list getter creates an empty list on first
 * read, so readers never see null, even after a setter assigns null. The base title is empty.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FeatureStringModel: QuanotoBaseReportModel
    {
        
        private List<string> _levelUp;
        private List<string> _levelDown;
        private List<string> _fsCategories;
        public List<string> LevelUps
        {
            get
            {
                // Creates and stores the list on first read. Assigning null later just yields a
                // new empty list on the next get; for example, after LevelUps = null,
                // LevelUps.Count returns 0.
                return _levelUp ?? (_levelUp = new List<string>());
            }
            set
            {
                _levelUp = value;
            }
        }
        public List<string> FeatureStringCategories
        {
            get
            {
                return _fsCategories ?? (_fsCategories = new List<string>());
            }
            set { _fsCategories = value; }
        }

        public List<string> LevelDowns
        {
            get
            {
                return _levelDown ?? (_levelDown = new List<string>());
            }
            set
            {
                _levelDown = value;
            }
        }

        /// <summary>
        /// Plain ints that default to 0. Nothing here checks them against the list lengths.
        /// </summary>
        public int KeyIndex { get; set; }

        public int StartingIndex { get; set; }

        /// <summary>
        /// Held as a string, not a bool, so callers compare its text.
        /// </summary>
        public string CallFromOrderForm { get; set; }

        public FeatureStringModel() : base("", null)
        {
        }

    }
}
