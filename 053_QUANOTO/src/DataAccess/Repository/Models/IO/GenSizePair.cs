/*
 * Pairs a gen string with a size string; the parameterless form leaves both null.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class GenSizePair {

        public GenSizePair() {

        }

        public GenSizePair(string gen, string size) {
            Gen = gen;
            Size = size;
        }

        public string Gen { get; set; }
        public string Size { get; set; }

    }

}
