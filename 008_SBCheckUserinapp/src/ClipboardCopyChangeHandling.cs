namespace SBCheck.Userinterface
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Attached Command, das beim Kopieren (Strg+C) im Element ausgeführt wird.
    /// </summary>
    public static class ClipboardCopyChangeHandling
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(ClipboardCopyChangeHandling), new PropertyMetadata(null, OnCommandChanged));

        public static ICommand GetCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(CommandProperty, value);
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement lElement = d as UIElement;
            if (lElement == null || e.OldValue != null)
                return;

            lElement.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy,
                (s, a) => GetCommand(lElement)?.Execute(a.Parameter),
                (s, a) => a.CanExecute = GetCommand(lElement) != null));
        }
    }
}
