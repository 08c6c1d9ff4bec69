/*
 * Saves the panel widths at exit and reads them back at start through the chain of main view
 * model, layout model, settings object, XML settings and settings file, each step copying from its
 * first argument to its second. exit and start repeat these steps in the same order as the
 * application. Each test gets a fresh temporary folder through XDG_CONFIG_HOME, removed again on
 * Dispose.
 */
using System;
using System.IO;
using Aldario.PdfViewer.Logic.Services.Layouts;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts;
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Aldario.PdfViewer.WpfApp.Settings;
using Aldario.PdfViewer.WpfApp.UI.ViewModels;
using Xunit;

namespace Aldario.PdfViewer.WpfApp.Tests
{
    /// <summary>
    /// The settings chain as SingleInstanceApplication joins it at exit and at start. The user's
    /// application data folder (Mono: XDG_CONFIG_HOME) points at a temporary folder.
    /// </summary>
    public class LayoutSettingsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public LayoutSettingsTests()
        {
            Directory.CreateDirectory(_folder);
            // Set before any settings manager runs, so the settings file lands in the temporary
            // folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
        }

        public void Dispose()
        {
            // Null removes the variable again for the tests that follow.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(_folder, true);
        }

        private static void exit(IMainViewModel mainViewModel)
        {
            IMainViewLayoutModel mainViewLayoutModel = new MainViewLayoutModel();
            var mainViewLayoutSettings = new MainViewLayoutSettings();
            new MainViewLayoutService().ApplyViewModel(mainViewModel, mainViewLayoutModel);
            // Order matters: view model to layout model first, then layout model to settings, then
            // settings into the XML tree below.
            new PdfViewerSettingsManager().ApplyLayout(mainViewLayoutModel, mainViewLayoutSettings);

            var fileManager = new PdfViewerXmlSettingsFileManager();
            // The new XML tree is used without null checks, so Create is relied on to fill in
            // LayoutSettings and MainViewLayoutSettings.
            var xmlSettings = fileManager.Create();
            new PdfViewerXmlSettingsManager().ApplySettings(mainViewLayoutSettings, xmlSettings.LayoutSettings.MainViewLayoutSettings);
            fileManager.Save(xmlSettings);
        }

        private static IMainViewModel start()
        {
            var mainViewModel = new MainWindowViewModel().MainViewModel;
            // Null when the file is missing or cannot be read, or when a section is absent; the
            // view model then keeps its default widths.
            var mainViewLayoutXmlSettings = new PdfViewerXmlSettingsFileManager().Load()?.LayoutSettings?.MainViewLayoutSettings;
            if (mainViewLayoutXmlSettings != null)
            {
                var mainViewLayoutSettings = new MainViewLayoutSettings();
                IMainViewLayoutModel mainViewLayoutModel = new MainViewLayoutModel();
                new PdfViewerXmlSettingsManager().ApplyXmlSettings(mainViewLayoutXmlSettings, mainViewLayoutSettings);
                new PdfViewerSettingsManager().ApplySettings(mainViewLayoutSettings, mainViewLayoutModel);
                // Last step: the loaded widths overwrite the view model's defaults.
                new MainViewLayoutService().ApplyLayout(mainViewLayoutModel, mainViewModel);
            }
            return mainViewModel;
        }

        [Fact]
        public void WidthsSavedAtExitComeBackAtTheNextStart()
        {
            var mainViewModel = start();
            // Two different widths, so a pair swapped on the way through would fail.
            mainViewModel.BookmarksViewWidth = 123;
            mainViewModel.SearchViewWidth = 321;
            exit(mainViewModel);

            Assert.True(File.Exists(Path.Combine(_folder, "ALDARIO", "PdfViewer", "Settings.xml")));
            var restarted = start();
            Assert.Equal(123, restarted.BookmarksViewWidth);
            Assert.Equal(321, restarted.SearchViewWidth);
        }

        [Fact]
        public void MissingOrCorruptSettingsFileGivesTheDefaults()
        {
            // Captured before any settings file exists, so these are the view model's own
            // defaults.
            var defaults = start();
            Assert.True(defaults.BookmarksViewWidth > 0);
            Assert.True(defaults.SearchViewWidth > 0);

            var settingsFolder = Path.Combine(_folder, "ALDARIO", "PdfViewer");
            Directory.CreateDirectory(settingsFolder);
            // Truncated XML with unclosed elements, which cannot be deserialized.
            File.WriteAllText(Path.Combine(settingsFolder, "Settings.xml"), "<PdfViewerSettings><LayoutSettings>");

            Assert.Null(new PdfViewerXmlSettingsFileManager().Load());
            var mainViewModel = start();
            Assert.Equal(defaults.BookmarksViewWidth, mainViewModel.BookmarksViewWidth);
            Assert.Equal(defaults.SearchViewWidth, mainViewModel.SearchViewWidth);
        }
    }
}
