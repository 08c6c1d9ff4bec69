/*
 * Copies the two panel widths between a settings object and the layout model, in either direction.
 * ApplySettings copies from settings to layout and is used at startup; ApplyLayout copies from
 * layout back to settings and is used on exit. Both reject null arguments and log the copied
 * values.
 */
using System;
using Aldario.Common.BaseTypeExtensions;
using Aldario.PdfViewer.WpfApp.Settings.Interfaces;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;
using NLog;

namespace Aldario.PdfViewer.WpfApp.Settings
{
    /// <summary>
    /// This class provides application settings.
    /// </summary>
    public class PdfViewerSettingsManager 
   
    {
        private NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Applies the application layout specified in the settings, if any of these are available.
        /// </summary>
        public void ApplySettings(IMainViewLayoutSettings settings, IMainViewLayoutModel layout)
        {
            // The null checks come after the ENTER trace, so a rejected call logs ENTER without a
            // matching EXIT.
            _logger.Trace("ENTER {0}()", nameof(ApplySettings));

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }

            _logger.Debug("Applying layout settings to layout model ...");

            // Values are copied as they are, with no range check; a width of 0 in the settings
            // becomes 0 in the layout.
            layout.SearchViewWidth = settings.SearchViewWidth;
            layout.BookmarksViewWidth = settings.BookmarksViewWidth;

            _logger.Debug("SearchViewWidth = {0}", layout.SearchViewWidth);
            _logger.Debug("BookmarksViewWidth = {0}", layout.BookmarksViewWidth);

            _logger.Trace("EXIT {0}()", nameof(ApplySettings));
        }

        public void ApplyLayout(IMainViewLayoutModel layout, IMainViewLayoutSettings settings)
        {
            _logger.Trace("ENTER {0}()", nameof(ApplyLayout));

            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            _logger.Debug("Applying layout model data to layout settings ...");

            // Reverse of ApplySettings: the layout model's current widths overwrite the settings
            // object.
            settings.SearchViewWidth = layout.SearchViewWidth;
            settings.BookmarksViewWidth = layout.BookmarksViewWidth;

            _logger.Debug("SearchViewWidth = {0}", settings.SearchViewWidth);
            _logger.Debug("BookmarksViewWidth = {0}", settings.BookmarksViewWidth);

            _logger.Trace("EXIT {0}()", nameof(ApplyLayout));
        }
    }
}
