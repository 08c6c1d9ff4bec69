/*
 * Holds the terms and hits of the last search for the search panel; each setter raises
 * PropertyChanged so the panel refreshes when PdfViewerApi assigns new results. Both start empty,
 * so nothing shows before the first search.
 */
using System.Collections.Generic;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models.Documents;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    /// <summary>
    /// This class serves as a ViewModel for the search panel of the main view.
    /// </summary>
    public class SearchViewModel : NPCBase, ISearchViewModel
    {
        private IReadOnlyList<string> _searchTerms = new string[0];
        private IReadOnlyList<SearchHitModel> _hits = new SearchHitModel[0];

        #region ISearchViewModel

        public IReadOnlyList<string> SearchTerms
        {
            get { return _searchTerms; }
            set { _searchTerms = value; OnPropertyChanged(); }
        }

        public IReadOnlyList<SearchHitModel> Hits
        {
            get { return _hits; }
            set { _hits = value; OnPropertyChanged(); }
        }

        #endregion ISearchViewModel
    }
}
