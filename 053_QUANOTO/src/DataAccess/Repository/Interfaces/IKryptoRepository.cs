/*
 * Declares whole-database encrypt, decrypt and migrate operations, each reporting through
 * DBResult; backUp defaults to false.
 */
using QUANOTO.DataAccess.Repository.Models.IO;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IKryptoRepository
    {
        public DBResult EncryptDatabase(bool backUp = false);
        public DBResult DecryptDatabase(bool backUp = false);
        public DBResult MigrateDatabase();
    }
}
