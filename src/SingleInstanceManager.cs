/*
 * Uses the Visual Basic application framework to keep to a single running instance. The first
 * start runs the WPF application inside OnStartup. Any later start is routed to
 * OnStartupNextInstance in that first process, which activates the window and processes the new
 * arguments. The WPF application object is kept in a field so those later calls can reach it.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic.ApplicationServices;
using NLog;

#pragma warning disable 618

namespace Aldario.PdfViewer.WpfApp
{
    /// <summary>
    /// Ensures that only a single instance of the application is running.
    /// </summary>
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set in OnStartup and used by OnStartupNextInstance to forward the arguments of later
        /// instances.
        /// </summary>
        private SingleInstanceApplication _app;

        #endregion 'CONSTANTS'


        // ------------------------ INITIALIZER -------------------------------------
        #region 'INITIALIZER'

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleInstanceManager"/> class.
        /// </summary>
        public SingleInstanceManager()
        {
            IsSingleInstance = true;
        }

        #endregion 'INITIALIZER'


        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        protected override bool OnStartup(StartupEventArgs e)
        {
            _logger.Trace("ENTER {0}()", nameof(OnStartup));

            _logger.Info("Application is starting up. No other instance of the application is currently running.");
            _logger.Debug("Command line arguments: {0}", String.Join(" ", e.CommandLine));

            _app = new SingleInstanceApplication();
            // Run blocks until the WPF application exits. Returning false then tells the framework
            // not to start its own Windows Forms message loop and main form.
            _app.Run();

            _logger.Trace("EXIT {0}()", nameof(OnStartup));

            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            _logger.Trace("ENTER {0}()", nameof(OnStartupNextInstance));

            _logger.Info("Application is starting up. Another instance of the application is already running, so it will be reused.");
            _logger.Debug("Command line arguments: {0}", String.Join(" ", eventArgs.CommandLine));

            base.OnStartupNextInstance(eventArgs);

            _app.Activate();
            // CommandLine holds the new instance's arguments without the program path, which
            // matches the array layout ArgParser expects.
            _app.ProcessCommandLineArgs(eventArgs.CommandLine.ToArray());

            _logger.Trace("EXIT {0}()", nameof(OnStartupNextInstance));
        }

        #endregion 'METHODS'
    }
}
