/*
 * Stores a selected order id, a tab index and a control as settable properties.
 */
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Orders
{
    internal class ViewState
    {
        public long SelectedOrderId { get; set; } = 0;
        public int TabIndex { get; set; } = 0;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public Control ActiveControl { get; set; }
    }
}
