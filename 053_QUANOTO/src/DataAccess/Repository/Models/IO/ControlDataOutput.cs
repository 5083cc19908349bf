/*
 * Holds one control data row: AHU and CU condition strings, a description, a display order and an
 * id.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class ControlDataOutput {
        public string AHUCondition { get; set; }
        public string CUCondition { get; set; }
        public string Description { get; set; }
        public int DisplayOrder { get; set; }
        public int ValtalixID { get; set; }

        /// <summary>
        /// Leaves the strings null and the numbers zero.
        /// </summary>
        public ControlDataOutput() {

        }

        /// <summary>
        /// Assigns all five values in parameter order without checks.
        /// </summary>
        public ControlDataOutput(string aHUCondition,
            string cUCondition,
            string description,
            int displayOrder,
            int valtalixID) {
            AHUCondition = aHUCondition;
            CUCondition = cUCondition;
            Description = description;
            DisplayOrder = displayOrder;
            ValtalixID = valtalixID;
        }
    }
}
