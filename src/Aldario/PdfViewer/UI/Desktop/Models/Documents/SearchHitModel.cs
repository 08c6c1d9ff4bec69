namespace Aldario.PdfViewer.UI.Desktop.Models.Documents
{
    /// <summary>
    /// A page of the open document on which a search term was found.
    /// </summary>
    public class SearchHitModel
    {
        public SearchHitModel(int pageNumber, string term)
        {
            PageNumber = pageNumber;
            Term = term;
        }

        public int PageNumber { get; }

        public string Term { get; }
    }
}
