/*
 * Holds one address for report display; every part is a plain settable string.
 */
namespace QUANOTO.Ecat.Reporting
{
    public class AddressDetail
    {
        public string Name { get; set; } = null!;
        public string Address1 { get; set; } = null!;
        public string Address2 { get; set; } = null!;
        public string City { get; set; } = null!;
        public string State { get; set; } = null!;
        public string Country { get; set; } = null!;
        public string Zip { get; set; } = null!;
        /// <summary>
        /// Joins only the parts that are not blank, so a state and a zip give "state, zip", a
        /// whitespace zip leaves just the state, and both blank give an empty string.
        /// </summary>
        public string StateZip => string.Join(", ", new[] { State, Zip }.Where(v => !string.IsNullOrWhiteSpace(v)));
    }
}
