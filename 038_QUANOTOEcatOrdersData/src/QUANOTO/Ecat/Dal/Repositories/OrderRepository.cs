/*
 * Loads all orders once from the IOrderDal on first read of Orders and caches them. Every later
 * read returns a new list of the cached orders.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Dal.Repositories
{
	public class OrderRepository : IOrderRepository
	{
		IOrderDal dal;
		Dictionary<int, Order> orders;

        public List<Order> Orders {
			get
			{
				// The cache is never refreshed, and dal must have been set through
				// CreateOrderRepository.
				orders = orders ?? GetAllOrders();
				return orders.Select(kvp => kvp.Value).ToList();
			}
		}

		protected OrderRepository() { }

		Dictionary<int, Order> GetAllOrders()
		{
			return dal.GetAllOrders();
		}

		public static OrderRepository CreateOrderRepository(IOrderDal dal)
		{
			return new OrderRepository {
				dal = dal
			};
		}
      
	}
}
