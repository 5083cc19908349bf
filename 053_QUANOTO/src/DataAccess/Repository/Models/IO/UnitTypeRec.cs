/*
 * Pairs an fs type with a gen; the parameterless form leaves both null.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class UnitTypeRec {

        public UnitTypeRec() {

        }

        public UnitTypeRec(string fsType, string gen) {
            FsType = fsType;
            Gen = gen;
        }

        public string FsType { get; set; }
        public string Gen { get; set; }
    }
}
