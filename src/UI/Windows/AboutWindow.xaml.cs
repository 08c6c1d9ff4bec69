/*
 * Code-behind of the About dialog; its constructor only loads the window's XAML through
 * InitializeComponent.
 */
using System.Windows;

namespace Aldario.PdfViewer.WpfApp.UI.Windows
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        // ------------------------ INITIALIZER -------------------------------------
        #region 'INITIALIZER'

        public AboutWindow()
        {
            InitializeComponent();
        }

        #endregion 'INITIALIZER'
    }
}
