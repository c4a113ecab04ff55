/*
 * Fills the window's planet list with sample data once the XAML has loaded, and on a button click
 * shows a Yes/No/Cancel message box whose chosen button is written out as text.
 */
using System.Windows;
using Torritix.Clarity.Controls;

namespace Torritix.Clarity.Example
{
    public partial class MainWindow : Torritix_Window
    {
        public MainWindow()
        {
            // Must run before Planets is used, because it creates the named XAML elements.
            InitializeComponent();

            Planets.ItemsSource = new[]
            {
                new { Name = "Mars", Moons = 2 },
                new { Name = "Earth", Moons = 1 },
                new { Name = "Jupiter", Moons = 95 },
                new { Name = "Venus", Moons = 0 },
            };
        }

        private void ShowMessageBox_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = Torritix_MessageBox.Show("Save changes", "Do you want to save your changes?", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            // The enum result joins the text as its name, e.g. "The message box returned Cancel".
            MessageBoxResultText.Text = "The message box returned " + result;
        }
    }
}
