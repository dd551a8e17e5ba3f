// Stand-in for DevExpress DockLayoutControl (not served by any registry): a DockPanel with the layout options set in XAML.
namespace DevExpress.Xpf.LayoutControl
{
    using System.Windows.Controls;

    public class DockLayoutControl : DockPanel
    {
        public bool AllowDrag { get; set; }
        public bool AllowSplitterResize { get; set; }
        public bool AllowResizeWithinArrangeOverride { get; set; }
        public bool AllowResizeByExpansion { get; set; }
    }
}
