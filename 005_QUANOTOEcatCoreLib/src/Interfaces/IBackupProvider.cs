/*
 * Contract with one method, BackUpOrderDB, taking and returning nothing.
 */
namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    public interface IBackupProvider
    {
        void BackUpOrderDB();
    }
}
