namespace Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces
{
    public interface IMainViewLayoutModel
    {
        #region - Properties -

        /// <summary>
        /// Widths of the bookmarks and search side panels, in pixels.
        /// </summary>
        int BookmarksViewWidth { get; set; }

        int SearchViewWidth { get; set; }

        #endregion Properties
    }
}
