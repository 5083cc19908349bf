/*
 * Holds one object in the Data dependency property of a Freezable, so a binding on Data inside a
 * resource can be read wherever that resource is referenced.
 */
using System.Windows;

namespace QUANOTO.Ecat.WPFApp.Helpers
{
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Freezable needs this factory to create copies, so it returns a fresh, empty proxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));
    }
}
