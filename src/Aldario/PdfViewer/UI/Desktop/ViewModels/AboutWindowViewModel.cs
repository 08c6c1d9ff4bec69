/*
 * Supplies the data and commands for an about dialog. At construction it reads the program version
 * from the entry assembly and a license status text, logging both, and it builds two commands that
 * open the shared logs folder or the log.csv file in it. Both log actions rebuild the same path
 * under the common application data folder. When the target is missing they show an error box
 * instead of starting a process. Errors while reading the license become the status text, so
 * construction does not throw for them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Aldario.Common.BaseTypeExtensions;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.Logic.Services;
using ALDARIO.WPFLibrary.Utils;
using NLog;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    /// <summary>
    /// This class serves as a ViewModel for the UI of the 'AboutWindow' class.
    /// </summary>
    public class AboutWindowViewModel : NPCBase
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE STATIC FIELDS --------

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'

        // ------------------------ INITIALIZER -------------------------------------
        #region 'INITIALIZER'

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutWindowViewModel"/> class.
        /// </summary>
        public AboutWindowViewModel()
        {
            // Version and LicenseStatus are computed once, here; nothing in this class refreshes
            // them while the dialog is open.
            Version = getVersion();
            _logger.Debug("Version: '{0}'", Version);

            LicenseStatus = getLicenseStatus();
            _logger.Debug("License status: '{0}'", LicenseStatus);

            // The command parameter is ignored; each command just runs its private action.
            ShowCurrentLogFileCommand = new SimpleCommand(param =>
            {
                showCurrentLogFile();
            });

            OpenLogFilesFolderCommand = new SimpleCommand(param =>
            {
                openLogFilesFolder();
            });
        }

        #endregion 'INITIALIZER'


        // ------------------------- PROPERTIES ------------------------------------
        #region 'PROPERTIES'

        // --- PUBLIC PROPERTIES --------

        public ICommand OpenLogFilesFolderCommand { get; }

        /// <summary>
        /// Folder shared by all users, and both log commands derive their targets from it.
        /// </summary>
        private static string getLogFilesFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ALDARIO", "PdfViewer", "logs");
        }

        /// <summary>
        /// Gets the command to execute to show the current log file.
        /// </summary>
        /// <value>The show current log file command.</value>
        public ICommand ShowCurrentLogFileCommand { get; }

        public string LicenseStatus { get; set; }

        public Version Version { get; }

        /// <summary>
        /// Returns new Version(), shown as 0.0, when there is no entry assembly (for example when
        /// called from unmanaged code), so Version is never null.
        /// </summary>
        private static Version getVersion()
        {
            var assembly = Assembly.GetEntryAssembly();
            if (assembly != null)
            {
                return assembly.GetName().Version;
            }
            else
            {
                _logger.Warn("Could not detect version! 'Assembly.GetEntryAssembly()' returned 'null'!");
                return new Version();
            }
        }

        /// <summary>
        /// Any exception, including one from creating the service, is logged, and the
        /// GetFullMessage text (with a space as separator) is shown as the status instead.
        /// </summary>
        private string getLicenseStatus()
        {
            try
            {
                var licenseStatus = new LicenseService().GetStatus();
                return licenseStatus.ToString();
            }
            catch(Exception e)
            {
                _logger.Error(e);
                return e.GetFullMessage(" ");
            }
        }

        private void openLogFilesFolder()
        {
            var folder = getLogFilesFolder();

            // Checked before starting a process, so a missing folder gives a message box instead
            // of a missing path being handed to Process.Start.
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("Folder does not exist: '" + folder + "'", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            Process.Start(folder);
        }

        private void showCurrentLogFile()
        {
            // Only log.csv is opened here; other files in the logs folder are reached through the
            // folder command.
            var filePath = Path.Combine(getLogFilesFolder(), "log.csv");

            if (!File.Exists(filePath))
            {
                MessageBox.Show("File not found: '" + filePath + "'", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            Process.Start(filePath);
        }


        #endregion 'PROPERTIES'
    }
}
