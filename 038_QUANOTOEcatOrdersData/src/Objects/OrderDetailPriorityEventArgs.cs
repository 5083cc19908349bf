/*
 * Event data for a priority change. The constructor keeps the list reference it receives, without
 * copying it or checking it for null.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderDetailPriorityEventArgs : EventArgs
    {
        public List<OrderDetailPriority> PriorityList { get; set; }

        public OrderDetailPriorityEventArgs(List<OrderDetailPriority> priorityList)
        {
            PriorityList = priorityList;
        }
    }
}
