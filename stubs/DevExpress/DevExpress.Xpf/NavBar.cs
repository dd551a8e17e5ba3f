// Stand-in for DevExpress NavBarControl (not served by any registry): groups as expanders with a list of command items.
namespace DevExpress.Xpf.NavBar
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public enum GroupHeaderContentDisplayMode { Content, Text }

    /// <summary>The navigation bar; its items are the NavBarGroups.</summary>
    public class NavBarControl : ItemsControl
    {
        public static readonly DependencyProperty ListBoxStyleProperty =
            DependencyProperty.Register(nameof(ListBoxStyle), typeof(Style), typeof(NavBarControl));

        public Style ListBoxStyle
        {
            get { return (Style)GetValue(ListBoxStyleProperty); }
            set { SetValue(ListBoxStyleProperty, value); }
        }

        public NavBarGroup ActiveGroup { get; set; }
        public GroupHeaderContentDisplayMode GroupHeaderContentDisplayMode { get; set; }
        public Visibility CollapseButtonVisibility { get; set; }
        public Visibility SmallExpandButtonVisibility { get; set; }
    }

    /// <summary>A group of the navigation bar, shown as an expander listing its items.</summary>
    [ContentProperty(nameof(Items))]
    public class NavBarGroup : Expander
    {
        public NavBarGroup()
        {
            Content = new ItemsControl { ItemsSource = Items };
        }

        public ObservableCollection<NavBarItem> Items { get; } = new ObservableCollection<NavBarItem>();
    }

    /// <summary>An entry of a group: a flat button running its Command.</summary>
    public class NavBarItem : Button
    {
    }
}
