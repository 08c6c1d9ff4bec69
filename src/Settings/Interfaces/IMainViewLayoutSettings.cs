/*
 * Declares integer widths for the bookmarks and search panes of the main view layout.
 */
namespace Aldario.PdfViewer.WpfApp.Settings.Interfaces
{
    public interface IMainViewLayoutSettings
    {
        #region - Properties -

        int BookmarksViewWidth { get; set; }

        int SearchViewWidth { get; set; }

        #endregion Properties
    }
}
