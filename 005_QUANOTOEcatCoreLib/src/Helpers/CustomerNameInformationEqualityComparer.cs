/*
 * Treats two CustomerNameInformation objects as equal when city, country, name, state and zip all
 * match after trimming, with null or whitespace-only fields counted as empty. GetHashCode applies
 * the same normalization, so equal objects produce equal hashes, as hashed collections require.
 */
using QUANOTO.Ecat.CoreLib.Models;
using static System.Runtime.InteropServices.JavaScript.JSType;

namespace QUANOTO.Ecat.CoreLib.Helpers {
    public class CustomerNameInformationEqualityComparer : IEqualityComparer<CustomerNameInformation> {
        /// <summary>
        /// Comparing mutates both arguments: their five fields are written back trimmed, and null
        /// or blank fields become empty strings.
        /// </summary>
        public bool Equals(CustomerNameInformation? c1, CustomerNameInformation? c2) {
            if (ReferenceEquals(c1, c2)) { return true; }
            if (c1 is null) { return false; }
            if (c2 is null) { return false; }
            // An instance of a derived type never equals a base instance, even when every field
            // matches.
            if (c1.GetType() != c2.GetType()) { return false; }
            c1.CustomerCity = Auxiliary.HasCharacters(c1.CustomerCity) ? c1.CustomerCity.Trim() : string.Empty;
            c1.CustomerCountry = Auxiliary.HasCharacters(c1.CustomerCountry) ? c1.CustomerCountry.Trim() : string.Empty;
            c1.CustomerName = Auxiliary.HasCharacters(c1.CustomerName) ? c1.CustomerName.Trim() : string.Empty;
            c1.CustomerState = Auxiliary.HasCharacters(c1.CustomerState) ? c1.CustomerState.Trim() : string.Empty;
            c1.CustomerZip = Auxiliary.HasCharacters(c1.CustomerZip) ? c1.CustomerZip.Trim() : string.Empty;
            c2.CustomerCity = Auxiliary.HasCharacters(c2.CustomerCity) ? c2.CustomerCity.Trim() : string.Empty;
            c2.CustomerCountry = Auxiliary.HasCharacters(c2.CustomerCountry) ? c2.CustomerCountry.Trim() : string.Empty;
            c2.CustomerName = Auxiliary.HasCharacters(c2.CustomerName) ? c2.CustomerName.Trim() : string.Empty;
            c2.CustomerState = Auxiliary.HasCharacters(c2.CustomerState) ? c2.CustomerState.Trim() : string.Empty;
            c2.CustomerZip = Auxiliary.HasCharacters(c2.CustomerZip) ? c2.CustomerZip.Trim() : string.Empty;
            // String equality here is ordinal and case-sensitive, so " Dallas " equals "Dallas"
            // but "dallas" does not.
            return (c1.CustomerCity.Trim() == c2.CustomerCity.Trim()
                 && c1.CustomerCountry.Trim() == c2.CustomerCountry.Trim()
                 && c1.CustomerName.Trim() == c2.CustomerName.Trim()
                 && c1.CustomerState.Trim() == c2.CustomerState.Trim()
                 && c1.CustomerZip.Trim() == c2.CustomerZip.Trim());
        }

        /// <summary>
        /// Normalizes into local copies, so hashing leaves the object unchanged, unlike Equals.
        /// </summary>
        public int GetHashCode(CustomerNameInformation cns) {
            var city = Auxiliary.HasCharacters(cns.CustomerCity) ? cns.CustomerCity.Trim() : string.Empty;
            var country = Auxiliary.HasCharacters(cns.CustomerCountry) ? cns.CustomerCountry.Trim() : string.Empty;
            var name = Auxiliary.HasCharacters(cns.CustomerName) ? cns.CustomerName.Trim() : string.Empty;
            var state = Auxiliary.HasCharacters(cns.CustomerState) ? cns.CustomerState.Trim() : string.Empty;
            var zip = Auxiliary.HasCharacters(cns.CustomerZip) ? cns.CustomerZip.Trim() : string.Empty;
            // HashCode.Combine is seeded per process, so these values must not be stored or
            // compared across runs.
            return HashCode.Combine(city, country, name, state, zip);
        }
    }
}
