using System;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using NLog;

namespace Aldario.PdfViewer.Logic.Services.Layouts
{
    /// <summary>
    /// Copies the main view's layout between the layout model and the main view model.
    /// </summary>
    public class MainViewLayoutService
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'

        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        /// <summary>
        /// Applies the layout to the main view model, at startup.
        /// </summary>
        public void ApplyLayout(IMainViewLayoutModel layout, IMainViewModel mainViewModel)
        {
            _logger.Trace("ENTER {0}()", nameof(ApplyLayout));

            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }
            if (mainViewModel == null)
            {
                throw new ArgumentNullException(nameof(mainViewModel));
            }

            _logger.Debug("Applying layout model to main view model ...");

            mainViewModel.SearchViewWidth = layout.SearchViewWidth;
            mainViewModel.BookmarksViewWidth = layout.BookmarksViewWidth;

            _logger.Trace("EXIT {0}()", nameof(ApplyLayout));
        }

        /// <summary>
        /// The reverse of ApplyLayout, used on exit to capture the widths the user set.
        /// </summary>
        public void ApplyViewModel(IMainViewModel mainViewModel, IMainViewLayoutModel layout)
        {
            _logger.Trace("ENTER {0}()", nameof(ApplyViewModel));

            if (mainViewModel == null)
            {
                throw new ArgumentNullException(nameof(mainViewModel));
            }
            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }

            _logger.Debug("Applying main view model to layout model ...");

            layout.SearchViewWidth = mainViewModel.SearchViewWidth;
            layout.BookmarksViewWidth = mainViewModel.BookmarksViewWidth;

            _logger.Trace("EXIT {0}()", nameof(ApplyViewModel));
        }

        #endregion 'METHODS'
    }
}
