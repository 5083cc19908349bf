/*
 * Option lookup key with a readable text form.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class FsCatOptInput {

        public FsCatOptInput() {

        }

        /// <summary>
        /// Only the first three values are required; option value and description default to null
        /// and id to zero.
        /// </summary>
        public FsCatOptInput(string fsType, string gen, string categorCode, string optionValue = null, string description = null, long id = 0)
        {
            FsType = fsType;
            Gen = gen;
            CategoryCode = categorCode;
            OptionValue = optionValue;
            Description = description;
            Id = id;
        }

        public string FsType { get; set; }
        public string Gen { get; set; }
        public string CategoryCode { get; set; }
        public string OptionValue { get; set; }
        public string Description { get; set; }
        public long Id { get; set; }

        /// <summary>
        /// Joins all six values with single spaces, and nulls print as empty, so
        /// FsCatOptInput("X","Y","Z") gives "X Y Z   0" with three spaces before the zero.
        /// </summary>
        public override string ToString()
        {
            return $"{FsType} {Gen} {CategoryCode} {OptionValue} {Description} {Id}";
        }

    }

}
