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
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        public About()
        {
            InitializeComponent();
            HardwareSerialNumber_tb.Text = License.GetHardwareSerial();
        }

        private void Label_MouseDown(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(HardwareSerialNumber_tb.Text);
        }

        private void RegisterButton_Click(object sender, RoutedEventArgs e)
        {
            if (License.Validate(License.GetHardwareSerial(), LicenseCodeFromUser_tb.Text))
            {
                Properties.Settings.Default.IsValid = true;
                Properties.Settings.Default.Save();
                Close();
            }
            else
            {
                MessageBox.Show("The licence code is not valid.");
            }
        }
    }
}
