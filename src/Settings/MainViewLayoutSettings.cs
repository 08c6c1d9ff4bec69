/*
 * Plain holder for the two panel widths, passed between the XML model and the layout model; both
 * are 0 until set.
 */
using Aldario.PdfViewer.WpfApp.Settings.Interfaces;

namespace Aldario.PdfViewer.WpfApp.Settings
{
    internal class MainViewLayoutSettings : IMainViewLayoutSettings
    {
        #region IMainViewLayoutSettings

        public int BookmarksViewWidth { get; set; }

        public int SearchViewWidth { get; set; }
        #endregion IMainViewLayoutSettings

    }
}
