/*
 * Holds a version record as integer id, release, patch and minimum order patch numbers.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class EcatVersion {
        public int Id { get; set; }
        public int Release { get; set; }
        public int Patch { get; set; }
        public int MinOrderPatch { get; set; }
    }
}
