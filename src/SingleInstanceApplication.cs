/*
 * Runs the WPF side of the program inside the first instance. Startup creates the main window and
 * its view model and shows the window. It then restores the panel widths by passing the loaded
 * values through a chain of copies (XML model, settings object, layout model, main view model)
 * before handling command-line arguments. Exit runs the same chain backwards and writes a new
 * settings file. Later instances reach this object through ProcessCommandLineArgs and Activate,
 * which rely on OnStartup having set the window fields.
 */
using System;
using System.Windows;
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Aldario.PdfViewer.WpfApp.UI.ViewModels;
using Aldario.PdfViewer.WpfApp.UI.ViewModels.Interfaces;
using Aldario.PdfViewer.Logic.API;
using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.Logic.Services.Layouts;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;
using Aldario.PdfViewer.WpfApp.Settings;
using Aldario.PdfViewer.WpfApp.Settings.XmlModel;
using NLog;

namespace Aldario.PdfViewer.WpfApp
{
    /// <summary>
    /// The SingleInstanceApplication class represents the application, that is, the location for the startup of the user interface 
    /// and the handling of command line arguments.
    /// </summary>
    internal class SingleInstanceApplication : Application
    {
        /// <summary>
        /// Both fields are set in OnStartup. Activate, OnExit and the argument handling read them,
        /// so they must not run before startup.
        /// </summary>
        private MainWindow _mainWindow;
        private MainWindowViewModel _mainWindowViewModel;

        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'



        protected override void OnStartup(StartupEventArgs e)
        {
            _logger.Trace("ENTER {0}()", nameof(OnStartup));

            // Calling the base first raises the Startup event before any window exists.
            base.OnStartup(e);

            _logger.Info("The application is being initialized...");

            _logger.Debug("Initializing UI ...");

            _mainWindowViewModel = new MainWindowViewModel();
            _mainWindow = new MainWindow
            {
                DataContext = _mainWindowViewModel
            };

            _logger.Info("User interface has been inizialized.");

            // The window is shown before the settings are read, so the saved widths are applied to
            // a window that is already visible.
            _mainWindow.Show();


            _logger.Debug("Initializing settings ...");

            var pdfViewerXmlSettingsFileManager = new PdfViewerXmlSettingsFileManager();
            // Load returns null for a missing or unreadable file. getMainViewLayoutXmlSettings
            // then also yields null and the block below is skipped, leaving the default widths.
            var pdfViewerXmlSettings = pdfViewerXmlSettingsFileManager.Load();
            var mainViewLayoutXmlSettings = getMainViewLayoutXmlSettings(pdfViewerXmlSettings);

            if (mainViewLayoutXmlSettings != null)
            {
                var mainViewLayoutSettings = new MainViewLayoutSettings();
                IMainViewLayoutModel mainViewLayoutModel = new MainViewLayoutModel();

                // Order matters: each step fills the object the next one reads. Example: a
                // SearchViewWidth of 250 in the file goes to MainViewLayoutSettings, then to
                // MainViewLayoutModel, then to the main view model.
                new PdfViewerXmlSettingsManager().ApplyXmlSettings(mainViewLayoutXmlSettings, mainViewLayoutSettings);
                new PdfViewerSettingsManager().ApplySettings(mainViewLayoutSettings, mainViewLayoutModel);
                new MainViewLayoutService().ApplyLayout(mainViewLayoutModel, _mainWindowViewModel.MainViewModel);
            }

            _logger.Info("Settings have been initialized.");

            // A null here means the layout block above was skipped.
            if (pdfViewerXmlSettings == null || mainViewLayoutXmlSettings == null)
            {
                _logger.Info("No settings file was found. Default settings were used.");
            }
            else
            {
                _logger.Info("A settings file was found and has been applied.");
            }

            // The first instance's arguments are handled here, after the window and layout are set
            // up; later instances' arguments arrive through SingleInstanceManager.
            ProcessCommandLineArgs(e.Args);


            _logger.Info("Initialization complete.");

            _logger.Trace("EXIT {0}()", nameof(OnStartup));
        }

        /// <summary>
        /// Null-conditional access yields null, instead of throwing, when there is no tree or
        /// either nested node is missing.
        /// </summary>
        private static PdfViewerSettingsLayoutSettingsMainViewLayoutSettings getMainViewLayoutXmlSettings(PdfViewerSettings pdfViewerXmlSettings)
        {
            return pdfViewerXmlSettings?.LayoutSettings?.MainViewLayoutSettings;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _logger.Trace("ENTER {0}()", nameof(OnExit));

            // Fresh objects are filled from the live view model, so the saved widths are those at
            // exit, not those loaded at startup.
            IMainViewLayoutModel mainViewLayoutModel = new MainViewLayoutModel();
            var mainViewLayoutSettings = new MainViewLayoutSettings();
             
            new MainViewLayoutService().ApplyViewModel(_mainWindowViewModel.MainViewModel, mainViewLayoutModel);
            new PdfViewerSettingsManager().ApplyLayout(mainViewLayoutModel, mainViewLayoutSettings);

            var pdfViewerXmlSettingsFileManager = new PdfViewerXmlSettingsFileManager();
            // Create supplies the nested nodes, so the lookup below returns a non-null target.
            var pdfViewerXmlSettings = pdfViewerXmlSettingsFileManager.Create();
            var mainViewLayoutXmlSettings = getMainViewLayoutXmlSettings(pdfViewerXmlSettings);
            new PdfViewerXmlSettingsManager().ApplySettings(mainViewLayoutSettings, mainViewLayoutXmlSettings);
            // Called on every exit, replacing any earlier Settings.xml with this tree.
            pdfViewerXmlSettingsFileManager.Save(pdfViewerXmlSettings);

            _logger.Trace("EXIT {0}()", nameof(OnExit));
            // base.OnExit is called last, so the Exit event is raised after the settings have been
            // saved.
            base.OnExit(e);
        }


        public void ProcessCommandLineArgs(string[] args)
        {
            _logger.Trace("ENTER {0}()", nameof(ProcessCommandLineArgs));

            _logger.Info("The command line arguments are being processed.");
            _logger.Debug("Command line arguments: {0}", String.Join(" ", args));

            var argParser = new ArgParser();
            argParser.ParseArgs(args);

            // Invalid arguments are only logged; the user sees no message and no document is
            // opened.
            if (argParser.ArgsValid)
            {
                _logger.Info("The command line arguments are valid.");

                var argFilePath = argParser.ArgFilePath;

                // With valid arguments the path is empty only when there were no arguments at all,
                // because ArgParser pairs every term with a path and rejects an empty path.
                if (!String.IsNullOrEmpty(argFilePath))

                {
                    _logger.Debug("argFilePath = {0}", argFilePath);

                    var argSearchTerm = argParser.ArgSearchTerm;
                    IMainViewModel mainViewModel = _mainWindowViewModel.MainViewModel;

                    _logger.Info("A file path was specified in the command line arguments. The application will try to open the specified document.");


                    if (!String.IsNullOrEmpty(argSearchTerm))
                    {
                        _logger.Debug("argSearchTerm = {0}", argSearchTerm);
                        _logger.Info("A file path and a search term were specified in the command line arguments. The application will try to open the specified document and search for the specified search term in it.");

                        ISearchViewModel searchViewModel = mainViewModel.SearchViewModel;
                        // The term is split on single spaces into separate words: 'tax form' gives
                        // {"tax", "form"}, and two spaces in a row give an empty entry.
                        string[] searchTerms = argSearchTerm.Split(' ');

                        new PdfViewerApi().OpenAndSearchDocument(mainViewModel, searchViewModel, argFilePath, searchTerms);
                    }
                    else
                    {
                        new PdfViewerApi().OpenDocument(mainViewModel, argFilePath);
                    }
                }
                else
                {
                    _logger.Info("The command line arguments are empty.");
                }
            }
            else
            {
                _logger.Error("Invalid command line arguments!");
            }

            _logger.Trace("EXIT {0}()", nameof(ProcessCommandLineArgs));
        }

        /// <summary>
        /// Brings the existing window to the front when another instance is started.
        /// </summary>
        public void Activate()
        {
            _mainWindow.Activate();
        }
    }
}
