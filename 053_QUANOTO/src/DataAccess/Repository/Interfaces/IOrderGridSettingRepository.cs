/*
 * Declares async create, read, update and delete for OrderGridSetting records; includeChildren
 * defaults to false.
 */
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IOrderGridSettingRepository
    {
        Task<IEnumerable<OrderGridSetting>> GetAllAsync(bool includeChildren = false);
        /// <summary>
        /// Looks up by Guid order id, while the long overload below uses the record id.
        /// </summary>
        Task<OrderGridSetting> GetAsync(Guid orderId);
        Task<OrderGridSetting> GetAsync(long id);
        /// <summary>
        /// The string overload returns a collection, unlike the single-record id lookups.
        /// </summary>
        Task<IEnumerable<OrderGridSetting>> GetAsync(string search);
        Task<OrderGridSetting> InsertAsync(OrderGridSetting oh);
        Task<OrderGridSetting> UpdateAsync(OrderGridSetting oh);
        Task DeleteOrderAsync(long id);
    }
}
