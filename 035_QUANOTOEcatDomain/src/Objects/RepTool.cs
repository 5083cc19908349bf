/*
 * Describes a tool entry with a name, an enabled flag and an order status, optionally read from a
 * DataRow.
 */
using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Data;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class RepTool
    {
        public string Name { get; set; }
        public OrderStatusEnum OrderStatus { get; set; }
        public bool Enabled { get; set; }

        public RepTool() { }
        public RepTool(DataRow dr) 
        {
            Name = dr["ToolName"].ToString();
            Enabled = Convert.ToBoolean(dr["IsEnabled"]);
            OrderStatusEnum tempOrderStatus = OrderStatusEnum.None;
            // Enum.TryParse accepts member names or numeric text and is case-sensitive; text it
            // cannot parse falls back to None.
            if(Enum.TryParse(dr["OrderStatus"].ToString(), out tempOrderStatus))
                OrderStatus = tempOrderStatus;
            else OrderStatus = OrderStatusEnum.None;
        }
    }
}
