/*
 * Keeps one shared main window reference and uses it as owner when opening the about dialog,
 * creating a new window and view model on each call.
 */
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using Aldario.PdfViewer.WpfApp.UI.Windows;
using System.Windows;

namespace Aldario.PdfViewer.WpfApp.Services
{
    public static class UIService
    {
        #region - Properties -

        public static Window MainWindow { get; set; }

        #endregion Properties

        #region - Methods -

        #region Public Methods

        public static void ShowAboutDialog()
        {
            AboutWindow wnd = new AboutWindow
            {
                DataContext = new AboutWindowViewModel(),
                Owner = MainWindow
            };
            // ShowDialog blocks the caller until the user closes the dialog.
            wnd.ShowDialog();
        }

        #endregion Public Methods

        #endregion Methods
    }
}
