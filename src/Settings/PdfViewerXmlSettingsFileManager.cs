/*
 * Reads and writes the whole settings tree as Settings.xml in a per-user application data folder.
 * Load returns null when the file is missing or cannot be deserialized, so callers treat null as a
 * signal to keep the defaults. Save creates the folder if needed and writes the given tree. Create
 * builds an empty tree whose nested layout objects already exist, so a caller can fill in the main
 * view widths without null checks.
 */
using System;
using System.IO;
using Aldario.Common.XmlUtilities;
using Aldario.PdfViewer.WpfApp.Settings.XmlModel;
using NLog;

namespace Aldario.PdfViewer.WpfApp.Settings
{
    public class PdfViewerXmlSettingsFileManager
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'

        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        public PdfViewerSettings Load()
        {
            _logger.Trace("ENTER {0}()", nameof(Load));

            _logger.Info("The settings are being loaded from disc.");


            var filePath = getFilePath(getFolder());

            _logger.Debug("filePath = {0}", filePath);

            // A corrupt or unreadable file is logged and ignored rather than stopping startup; the
            // method then falls through to the same null result as a missing file.
            if (File.Exists(filePath))
            {
                try
                {
                    var pdfViewerSettings = XmlDeSerializer.XMLDeserializeFile<PdfViewerSettings>(filePath);

                    _logger.Info("The settings have been loaded.");
                    _logger.Trace("EXIT {0}()", nameof(Load));

                    return pdfViewerSettings;
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
            else
            {
                _logger.Info("No settings file found. Default settings will be used.");
            }

            _logger.Trace("EXIT {0}()", nameof(Load));
            return null;
        }

        public void Save(PdfViewerSettings pdfViewerSettings)
        {
            _logger.Trace("ENTER {0}()", nameof(Save));

            _logger.Info("The settings are being saved to disc.");

            var folder = getFolder();

            _logger.Debug("folder = {0}", folder);

            // The folder is created first because a file cannot be created in a missing folder.
            // Exceptions from creating the folder or writing the file are not caught here and
            // reach the caller.
            if (!Directory.Exists(folder))
            {
                _logger.Info("The settings folder does not exist and will be created.");
                Directory.CreateDirectory(folder);
            }

            var filePath = getFilePath(folder);

            _logger.Debug("filePath = {0}", filePath);

            XmlDeSerializer.XMLSerializeToFile(filePath, pdfViewerSettings);

            _logger.Info("The settings have been saved.");
            _logger.Trace("EXIT {0}()", nameof(Save));
        }

        public PdfViewerSettings Create()
        {
            // Only the main view layout node is created, with both widths at 0 until they are
            // copied in; any other parts of the tree keep their defaults.
            var settings = new PdfViewerSettings
            {
                LayoutSettings = new PdfViewerSettingsLayoutSettings
                {
                    MainViewLayoutSettings = new PdfViewerSettingsLayoutSettingsMainViewLayoutSettings()
                }
            };

            return settings;
        }

        #endregion 'METHODS'

        // ------------------------- PROPERTIES ------------------------------------
        #region 'PROPERTIES'

        private static string getFilePath(string folder)
        {
            return Path.Combine(folder, "Settings.xml");
        }

        /// <summary>
        /// ApplicationData is per user, unlike the common folder used for logs in the about dialog.
        /// </summary>
        private static string getFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ALDARIO", "PdfViewer");
        }

        #endregion 'PROPERTIES'
    }
}
