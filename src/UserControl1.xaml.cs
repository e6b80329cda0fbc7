/*
 * Code-behind for the diagram viewer, a window with a title, an image, and Next and Exit buttons
 * whose clicks reach btnNxt_Click and btnExit_Click.
 */
namespace obsaNex
{
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using eBridge;

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class Diagrams : Window
    {
        private bool IsLoseFocus = false;

        private static readonly string[] DiagramNames = { "SeismicInfo", "WindInfo" };

        private int diagramIndex;

        public Diagrams()
        {
            InitializeComponent();
            ShowDiagram(0);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void btnNxt_Click(object sender, RoutedEventArgs e)
        {
            ShowDiagram((diagramIndex + 1) % DiagramNames.Length);
        }

        private void ShowDiagram(int index)
        {
            diagramIndex = index;
            DTitle.Text = DiagramNames[index];
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new MemoryStream((byte[])Properties.Resources.ResourceManager.GetObject(DiagramNames[index], Properties.Resources.Culture));
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            Img.Source = image;
        }
    }
}
