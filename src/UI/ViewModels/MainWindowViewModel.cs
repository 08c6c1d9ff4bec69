/*
 * Root view model of the main window. It creates the main view model and subscribes to its
 * about-button event, opening the about dialog through UIService whenever that event fires. The
 * same MainViewModel instance is what startup, exit and argument handling read and write.
 */
using System;
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Aldario.PdfViewer.WpfApp.Services;
using Aldario.PdfViewer.WpfApp.UI.ViewModels.Interfaces;
using NLog;

namespace Aldario.PdfViewer.WpfApp.UI.ViewModels
{
    public class MainWindowViewModel : NPCBase, IMainWindowViewModel
    {
        #region IMainWindowViewModel

        public MainWindowViewModel()
        {
            MainViewModel = new MainViewModel();
            MainViewModel.AboutButtonClicked += MainViewModel_AboutButtonClicked;
        }

        private void MainViewModel_AboutButtonClicked(object sender, EventArgs e)
        {
            UIService.ShowAboutDialog();
        }



        public IMainViewModel MainViewModel { get; }

        #endregion IMainWindowViewModel
    }
}
