using System;
using System.Collections.Generic;
using System.Windows.Input;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models.Documents;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces
{
    public interface IMainViewModel : INPCBase
    {
        #region - Events -

        /// <summary>
        /// Raised by <see cref="AboutCommand"/>; the main window view model shows the About dialog.
        /// </summary>
        event EventHandler AboutButtonClicked;

        #endregion Events

        #region - Properties -

        ICommand AboutCommand { get; }

        ISearchViewModel SearchViewModel { get; }

        /// <summary>
        /// Widths of the bookmarks and search side panels in pixels, bound to the view's columns.
        /// </summary>
        int BookmarksViewWidth { get; set; }

        int SearchViewWidth { get; set; }

        /// <summary>
        /// The pages of the open document in page order; empty when no document is open.
        /// </summary>
        IReadOnlyList<PageModel> Pages { get; set; }

        IReadOnlyList<BookmarkModel> Bookmarks { get; set; }

        #endregion Properties
    }
}
