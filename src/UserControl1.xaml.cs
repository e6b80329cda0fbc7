/*
 * Code-behind for the diagram viewer, a window with a title, an image, and Next and Exit buttons
 * whose clicks reach btnNxt_Click and btnExit_Click.
 */
namespace obsaNex
{
    using System.Windows;
    using System.Windows.Input;
    using eBridge;

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class Diagrams : Window
    {
        private bool IsLoseFocus = false;

        public Diagrams()
        {
        }

        private void btnExit_Click(object a, RoutedEventArgs b)
        {
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
        }

        private void btnNxt_Click(object a, RoutedEventArgs b)
        {
        }
    }
}
