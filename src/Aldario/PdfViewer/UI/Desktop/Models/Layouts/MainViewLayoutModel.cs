using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.Models.Layouts
{
    /// <summary>
    /// Carries the two panel widths between the layout settings and the main view model.
    /// </summary>
    public class MainViewLayoutModel : IMainViewLayoutModel
    {
        #region IMainViewLayoutModel

        public int BookmarksViewWidth { get; set; }

        public int SearchViewWidth { get; set; }

        #endregion IMainViewLayoutModel
    }
}
