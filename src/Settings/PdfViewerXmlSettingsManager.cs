/*
 * Copies the two panel widths between the XML model of the main view layout and an
 * IMainViewLayoutSettings object, one step closer to the file than PdfViewerSettingsManager.
 * ApplyXmlSettings reads from the XML object after loading; ApplySettings writes into the XML
 * object before saving. Both methods reject null arguments with ArgumentNullException and log the
 * values they copied.
 */
using System;
using Aldario.PdfViewer.WpfApp.Settings.XmlModel;
using Aldario.PdfViewer.WpfApp.Settings.Interfaces;
using NLog;

namespace Aldario.PdfViewer.WpfApp.Settings
{
    /// <summary>
    /// This class converts application settings to and from their XML model.
    /// </summary>
    public class PdfViewerXmlSettingsManager 
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'

        /// <summary>
        /// Applies the XML settings to an <see cref="IMainViewLayoutSettings"/> instance.
        /// </summary>
        /// <param name="xmlSettings">The XML settings to read from.</param>
        /// <param name="settings">The settings to write to.</param>
        public void ApplyXmlSettings(PdfViewerSettingsLayoutSettingsMainViewLayoutSettings xmlSettings, IMainViewLayoutSettings settings)
        {
            _logger.Trace("ENTER {0}()", nameof(ApplyXmlSettings));

            // Callers must pass the nested main view layout node. A loaded tree lacking that node
            // yields null, which SingleInstanceApplication checks before calling.
            if (xmlSettings == null)
            {
                throw new ArgumentNullException(nameof(xmlSettings));
            }

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            _logger.Debug("Applying XML settings to layout settings model ...");

            // Widths are copied unchanged, without range checks.
            settings.SearchViewWidth = xmlSettings.SearchViewWidth;
            settings.BookmarksViewWidth = xmlSettings.BookmarksViewWidth;

            _logger.Debug("SearchViewWidth = {0}", settings.SearchViewWidth);
            _logger.Debug("BookmarksViewWidth = {0}", settings.BookmarksViewWidth);

            _logger.Trace("EXIT {0}()", nameof(ApplyXmlSettings));
        }

        public void ApplySettings(IMainViewLayoutSettings settings, PdfViewerSettingsLayoutSettingsMainViewLayoutSettings xmlSettings)
        {
            _logger.Trace("ENTER {0}()", nameof(ApplySettings));

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            if (xmlSettings == null)
            {
                throw new ArgumentNullException(nameof(xmlSettings));
            }

            _logger.Debug("Applying layout settings to XML model ...");

            // On exit the target comes from a freshly created tree, so these two values are all
            // the layout data that gets saved.
            xmlSettings.SearchViewWidth = settings.SearchViewWidth;
            xmlSettings.BookmarksViewWidth = settings.BookmarksViewWidth;

            _logger.Debug("SearchViewWidth = {0}", xmlSettings.SearchViewWidth);
            _logger.Debug("BookmarksViewWidth = {0}", xmlSettings.BookmarksViewWidth);

            _logger.Trace("EXIT {0}()", nameof(ApplySettings));
        }
    }
}
