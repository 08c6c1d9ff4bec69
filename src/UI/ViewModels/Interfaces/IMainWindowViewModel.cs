/*
 * Main window view model contract that gets change notification from INPCBase and exposes a
 * read-only inner main view model.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.WpfApp.UI.ViewModels.Interfaces
{
    public interface IMainWindowViewModel : INPCBase
    {
        #region - Properties -

        IMainViewModel MainViewModel { get; }

        #endregion Properties
    }
}
