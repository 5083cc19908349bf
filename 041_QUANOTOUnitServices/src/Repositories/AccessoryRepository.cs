/*
 * Looks up an accessory drawing id by passing a product description to the injected repository and
 * returning the ResultCode of its reply.
 */
using QUANOTO.DataAccess.Repository.Interfaces;

namespace QUANOTO.Unit.Services.Repositories
{
    public class AccessoryRepository
    {
        protected IAAONEcatRepository _repo;

        /// <summary>
        /// Only the other constructor sets _repo.
        /// </summary>
        public AccessoryRepository()
        {
        }

        public AccessoryRepository(IAAONEcatRepository repo)
        {
            _repo = repo;
        }

        public long GetAccessoryDrawingId(string productDescription)
        {
            return _repo.GetAccessoryDrawingId(productDescription).ResultCode;
        }
    }
}
