using System.Collections.Generic;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models.Documents;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces
{
    public interface ISearchViewModel : INPCBase
    {
        #region - Properties -

        IReadOnlyList<string> SearchTerms { get; set; }

        /// <summary>
        /// Each term's hits, one a page on which the term was found.
        /// </summary>
        IReadOnlyList<SearchHitModel> Hits { get; set; }

        #endregion Properties
    }
}
