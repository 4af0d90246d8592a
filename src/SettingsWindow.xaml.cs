/*
 * A settings window whose XAML is loaded when it is constructed.
 */
using System.Windows;

namespace Garredex
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            // Setting Owner keeps this window above the main window and closes it with that
            // window.
            Owner = mainWindow;
        }
    }
}
