using System;
using System.IO;
using System.Reflection;
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using NLog;
using Xunit;

namespace Aldario.PdfViewer.WpfApp.Tests
{
    public class AboutAndLoggingTests
    {
        [Fact]
        public void AboutCommandRaisesAboutButtonClickedAndTheAboutViewGivesVersionAndLicence()
        {
            // A MainViewModel of its own: the main window's handler would open the WPF dialog.
            var mainViewModel = new MainViewModel();
            var raised = 0;
            mainViewModel.AboutButtonClicked += (sender, e) => raised++;

            mainViewModel.AboutCommand.Execute(null);

            Assert.Equal(1, raised);
            var about = new AboutWindowViewModel();
            Assert.NotNull(about.Version);
            Assert.Equal("NotLicensed", about.LicenseStatus);
        }

        [Fact]
        public void NLogConfigWritesLogCsvInTheCommonApplicationDataFolder()
        {
            // NLog.config beside the program is loaded as the exe loads it.
            LogManager.Setup().LoadConfigurationFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NLog.config"));
            var line = "log test " + Guid.NewGuid();

            LogManager.GetCurrentClassLogger().Info(line);
            LogManager.Flush();

            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ALDARIO", "PdfViewer", "logs", "log.csv");
            using (var reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains(",Info,Aldario.PdfViewer.WpfApp.Tests.AboutAndLoggingTests," + line + ",", reader.ReadToEnd());
            }
        }

        [Fact]
        public void AssemblyResolveHandlerNeverBindsTheRequestingAssemblyInPlaceOfTheOneAskedFor()
        {
            // The handler that Main registers, called as the runtime calls it for a satellite
            // assembly that is not there.
            var handler = typeof(EntryPoint).GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            var args = new ResolveEventArgs("Aldario.PdfViewer.WpfApp.resources, Culture=de", typeof(EntryPoint).Assembly);

            Assert.Null(handler.Invoke(null, new object[] { AppDomain.CurrentDomain, args }));
        }
    }
}
