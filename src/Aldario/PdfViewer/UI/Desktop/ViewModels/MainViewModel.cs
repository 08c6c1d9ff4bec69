/*
 * Holds the main view's state: the two side panel widths, the pages and bookmarks of the open
 * document, and the search view model it creates. Each setter stores the value and raises
 * PropertyChanged under the property's own name, with no equality check, so assigning an unchanged
 * value still notifies. AboutCommand only raises AboutButtonClicked; showing any dialog is left to
 * the handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models.Documents;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using ALDARIO.WPFLibrary.Utils;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    /// <summary>
    /// This class serves as a ViewModel for the main view: the bookmarks panel, the pages and the
    /// search panel.
    /// </summary>
    public class MainViewModel : NPCBase, IMainViewModel
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------

        /// <summary>
        /// Used when no settings file exists, wide enough to show both side panels.
        /// </summary>
        private const int _DEFAULT_VIEW_WIDTH = 250;

        #endregion 'CONSTANTS'

        /// <summary>
        /// Both widths start at 250 and stay there unless the layout service overwrites them, as
        /// when no settings file could be loaded.
        /// </summary>
        private int _bookmarksViewWidth = _DEFAULT_VIEW_WIDTH;
        private int _searchViewWidth = _DEFAULT_VIEW_WIDTH;
        /// <summary>
        /// Empty arrays rather than null, so bindings and the search loop work before any document
        /// is opened.
        /// </summary>
        private IReadOnlyList<PageModel> _pages = new PageModel[0];
        private IReadOnlyList<BookmarkModel> _bookmarks = new BookmarkModel[0];

        // ------------------------ INITIALIZER -------------------------------------
        #region 'INITIALIZER'

        public MainViewModel()
        {
            // Created once and exposed get-only, so PdfViewerApi and the views share the same
            // search state.
            SearchViewModel = new SearchViewModel();
            AboutCommand = new SimpleCommand(param =>
            {
                // With no subscriber the command does nothing.
                AboutButtonClicked?.Invoke(this, EventArgs.Empty);
            });
        }

        #endregion 'INITIALIZER'

        #region IMainViewModel

        public event EventHandler AboutButtonClicked;

        public ICommand AboutCommand { get; }

        public ISearchViewModel SearchViewModel { get; }

        public int BookmarksViewWidth
        {
            get { return _bookmarksViewWidth; }
            set { _bookmarksViewWidth = value; OnPropertyChanged(); }
        }

        public int SearchViewWidth
        {
            get { return _searchViewWidth; }
            set { _searchViewWidth = value; OnPropertyChanged(); }
        }

        public IReadOnlyList<PageModel> Pages
        {
            get { return _pages; }
            set { _pages = value; OnPropertyChanged(); }
        }

        public IReadOnlyList<BookmarkModel> Bookmarks
        {
            get { return _bookmarks; }
            set { _bookmarks = value; OnPropertyChanged(); }
        }

        #endregion IMainViewModel
    }
}
