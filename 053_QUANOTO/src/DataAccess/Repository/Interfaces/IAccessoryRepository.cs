/*
 * Declares accessory lookups by category, part number and product description, plus a category
 * list, each returning a DBResult.
 */
using QUANOTO.DataAccess.Repository.Models.IO;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IAccessoryRepository : IRepository
    {
        DBResult GetAccessoryData(string category);
        DBResult GetAccessory(string partNbr);
        DBResult GetCategoryList();
        DBResult GetAccessoryDrawingId(string productDescription);
    }
}
