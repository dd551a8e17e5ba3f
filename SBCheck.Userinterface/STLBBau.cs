/*
 * Registers IstSTLBBau as an attached bool property defaulting to false; the instance property
 * reads and writes it through GetValue and SetValue on this object.
 */
namespace SBCheck.Userinterface
{
    using System.Windows;

    /// <summary>
    /// This class defines AttachedProperties for the class datatemplate
    /// </summary>
    public class STLBBau : DependencyObject
    {
        public static readonly DependencyProperty IstSTLBBauProperty = DependencyProperty.RegisterAttached("IstSTLBBau", typeof(bool), typeof(STLBBau), new PropertyMetadata(false));

        public bool IstSTLBBau
        {
            get { return (bool)GetValue(IstSTLBBauProperty); }
            set { SetValue(IstSTLBBauProperty, value); }
        }
    }
}
