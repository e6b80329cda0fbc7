/*
 * Code-behind for the registration window, which shows a hardware serial and takes a licence code,
 * with a Register button and a clickable label.
 */
namespace obsaNex
{
    using System.Windows;
    using System.Windows.Input;
    using eBridge;

    /// <summary>
    /// Interaction logic for MyControl.xaml
    /// </summary>
    public partial class About : Window
    {
        private bool IsLoseFocus = false;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
        }

        public About()
        {
        }

        private void Label_MouseDown(object a, RoutedEventArgs b)
        {
        }

        private void RegisterButton_Click(object a, RoutedEventArgs b)
        {
        }
    }
}
