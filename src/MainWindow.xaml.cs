/*
 * Builds the main window from its XAML and registers it with UIService as soon as it is
 * constructed, so UIService can reach the window that SingleInstanceApplication creates.
 */
using System.Windows;
using Aldario.PdfViewer.WpfApp.Services;
using NLog;

namespace Aldario.PdfViewer.WpfApp
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // ------------------------ INITIALIZER -------------------------------------
        #region 'INITIALIZER'

        public MainWindow()
        {
            InitializeComponent();

            UIService.MainWindow = this;
        }

        #endregion 'INITIALIZER'
    }
}
