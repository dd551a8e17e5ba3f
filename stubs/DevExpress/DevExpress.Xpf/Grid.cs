// Stand-in for the DevExpress grid (not served by any registry): GridControl shows its rows in a WPF DataGrid, one column
// per GridColumn (a text column on FieldName, or the column's CellTemplate with RowData.Row as the row), sorted by SortInfo.
namespace DevExpress.Xpf.Grid
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public enum ShowFilterPanelMode { Default, Always, Never }
    public enum ShowSearchPanelMode { Default, Always, Never }

    public class DataControlBase : ContentControl
    {
        public static bool AllowInfiniteGridSize { get; set; }
    }

    public class GridControl : DataControlBase
    {
        private DataGrid _Grid;

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(GridControl), new PropertyMetadata(null, (d, e) => ((GridControl)d).ApplySortInfo()));
        /// <summary>
        /// Neither SelectedItem nor SelectedItems is ever connected to the inner DataGrid, so they
        /// do not follow the user's selection as they do in the real GridControl.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(GridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(nameof(SelectedItems), typeof(IList), typeof(GridControl));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// ShowBorder, ShowFilterPanelMode and View are only stored; nothing here applies them to
        /// the DataGrid, whereas the real control does.
        /// </summary>
        public bool ShowBorder { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public TableView View { get; set; }
        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();
        public ObservableCollection<ColumnSortInfo> SortInfo { get; } = new ObservableCollection<ColumnSortInfo>();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Columns are copied only once here, so columns added or changed after initialization
            // (Visible included) never reach the inner DataGrid, unlike the real GridControl,
            // which follows its Columns collection.
            var lGrid = new DataGrid { AutoGenerateColumns = AutoPopulateColumns, IsReadOnly = true, CanUserAddRows = false };
            foreach (GridColumn lColumn in Columns)
            {
                lGrid.Columns.Add(lColumn.CreateColumn());
            }
            lGrid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ItemsSource)) { Source = this });
            Content = _Grid = lGrid;
            ApplySortInfo();
        }

        /// <summary>DataGrid drops its sorting when the rows change, so SortInfo is applied again afterwards.</summary>
        private void ApplySortInfo()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_Grid == null)
                {
                    return;
                }
                _Grid.Items.SortDescriptions.Clear();
                foreach (ColumnSortInfo lSort in SortInfo)
                {
                    _Grid.Items.SortDescriptions.Add(new SortDescription(lSort.FieldName, lSort.SortOrder));
                }
            }));
        }
    }

    public class TableView : DependencyObject
    {
        public bool AutoWidth { get; set; }
        public bool RuntimeColumnFilterIndicator { get; set; }
        public bool AllowConditionalFormattingMenu { get; set; }
        public bool FadeSelectionOnLostFocus { get; set; }
        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }
        public Style RowStyle { get; set; }
        public Style ColumnHeaderContentStyle { get; set; }
    }

    public class ColumnSortInfo
    {
        public string FieldName { get; set; }
        public ListSortDirection SortOrder { get; set; }
    }

    public class RowControl : Control
    {
    }

    public class LightweightCellEditor : Control
    {
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register(nameof(TextWrapping), typeof(TextWrapping), typeof(LightweightCellEditor));

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }
    }

    /// <summary>What a cell template sees: RowData.Row is the row object.</summary>
    public class GridCellData
    {
        public object Row { get; set; }
        public GridCellData RowData => this;
    }

    public class GridColumn : DependencyObject
    {
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register(nameof(Visible), typeof(bool), typeof(GridColumn), new PropertyMetadata(true));

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public string FieldName { get; set; }
        public object Header { get; set; }
        public double Width { get; set; } = double.NaN;
        public double MinWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowSorting { get; set; } = true;
        /// <summary>
        /// AllowGrouping, AllowBestFit and CellStyle are only stored; CreateColumn never reads
        /// them, while the real column honors them.
        /// </summary>
        public bool AllowGrouping { get; set; }
        public bool AllowBestFit { get; set; }
        public Style CellStyle { get; set; }
        public DataTemplate CellTemplate { get; set; }

        internal DataGridColumn CreateColumn()
        {
            DataGridColumn lColumn;
            if (CellTemplate == null)
            {
                lColumn = new DataGridTextColumn { Binding = new Binding(FieldName) { Mode = BindingMode.OneWay } };
            }
            else
            {
                var lPresenter = new FrameworkElementFactory(typeof(ContentPresenter));
                lPresenter.SetBinding(ContentPresenter.ContentProperty, new Binding { Converter = RowDataConverter.Instance });
                lPresenter.SetValue(ContentPresenter.ContentTemplateProperty, CellTemplate);
                lColumn = new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = lPresenter } };
            }
            lColumn.Header = Header;
            lColumn.SortMemberPath = FieldName;
            lColumn.CanUserSort = AllowSorting;
            lColumn.IsReadOnly = ReadOnly;
            lColumn.MinWidth = MinWidth;
            if (!double.IsNaN(Width))
            {
                lColumn.Width = Width;
            }
            lColumn.Visibility = Visible ? Visibility.Visible : Visibility.Collapsed;
            return lColumn;
        }

        private class RowDataConverter : IValueConverter
        {
            internal static readonly RowDataConverter Instance = new RowDataConverter();

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return new GridCellData { Row = value };
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
