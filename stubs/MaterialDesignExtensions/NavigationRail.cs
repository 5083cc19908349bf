// Stands in for MaterialDesignExtensions.Controls.NavigationRail (UI kit, not served): a side list of
// navigation items. It keeps its items and the selected one, and raises NavigationItemSelected when
// the selection changes; it shows the items' labels in a plain list, nothing of the kit's look.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using MaterialDesignExtensions.Model;

[assembly: XmlnsDefinition("https://spiegelp.github.io/MaterialDesignExtensions/winfx/xaml", "MaterialDesignExtensions.Controls")]
[assembly: XmlnsPrefix("https://spiegelp.github.io/MaterialDesignExtensions/winfx/xaml", "mde")]

namespace MaterialDesignExtensions.Controls
{
    public class NavigationItemSelectedEventArgs : RoutedEventArgs
    {
        public NavigationItemSelectedEventArgs(RoutedEvent routedEvent, object source, INavigationItem navigationItem)
            : base(routedEvent, source)
        {
            NavigationItem = navigationItem;
        }

        public INavigationItem NavigationItem { get; }
    }

    public delegate void NavigationItemSelectedEventHandler(object sender, NavigationItemSelectedEventArgs args);

    public class NavigationRail : Control
    {
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(IList), typeof(NavigationRail), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(INavigationItem), typeof(NavigationRail),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public static readonly RoutedEvent NavigationItemSelectedEvent =
            EventManager.RegisterRoutedEvent(nameof(NavigationItemSelected), RoutingStrategy.Bubble,
                typeof(NavigationItemSelectedEventHandler), typeof(NavigationRail));

        public NavigationRail()
        {
            // A plain list of the items' labels whose selection is the rail's.
            var list = new FrameworkElementFactory(typeof(ListBox));
            // Only the Label property is shown, so an item's Icon never appears in this stub,
            // unlike the library's NavigationRail, which draws each item's icon with its label.
            list.SetValue(ItemsControl.DisplayMemberPathProperty, "Label");
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(Items)) { RelativeSource = RelativeSource.TemplatedParent });
            list.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SelectedItem)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            Template = new ControlTemplate(typeof(NavigationRail)) { VisualTree = list };
        }

        public IList Items
        {
            get => (IList)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        public INavigationItem SelectedItem
        {
            get => (INavigationItem)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public event NavigationItemSelectedEventHandler NavigationItemSelected
        {
            add => AddHandler(NavigationItemSelectedEvent, value);
            remove => RemoveHandler(NavigationItemSelectedEvent, value);
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rail = (NavigationRail)d;
            if (e.OldValue is INavigationItem oldItem)
            {
                oldItem.IsSelected = false;
            }

            if (e.NewValue is INavigationItem newItem)
            {
                newItem.IsSelected = true;
                rail.RaiseEvent(new NavigationItemSelectedEventArgs(NavigationItemSelectedEvent, rail, newItem));
            }
        }
    }
}
