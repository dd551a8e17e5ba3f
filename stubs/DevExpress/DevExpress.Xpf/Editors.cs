// Stand-in for DevExpress editors (not served by any registry): StarRatingEdit on a Slider, ButtonEdit on a TextBox.
namespace DevExpress.Xpf.Editors
{
    using System.Collections.ObjectModel;
    using System.Windows.Controls;

    public enum GlyphKind { None, Ellipsis }

    /// <summary>Rating with Stars steps; Value is the Slider's value.</summary>
    public class StarRatingEdit : Slider
    {
        public int Stars
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }

    /// <summary>Text editor with buttons; IsTextEditable is the inverse of IsReadOnly.</summary>
    public class ButtonEdit : TextBox
    {
        public bool IsTextEditable
        {
            get { return !IsReadOnly; }
            set { IsReadOnly = !value; }
        }

        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();
    }

    public class ButtonInfo : Button
    {
        public GlyphKind GlyphKind { get; set; }
    }
}
