/*
 * Starts the program. Main attaches three app-domain handlers, then hands the arguments to a
 * SingleInstanceManager. For the first instance, Run returns only after the application has
 * exited; a later instance passes its arguments on and returns. Two handlers only log assembly
 * resolution and loading. The third reports any unhandled exception in a message box and ends the
 * process with exit code -1.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Aldario.Common.BaseTypeExtensions;
using NLog;

namespace Aldario.PdfViewer.WpfApp
{
    /// <summary>
    /// Provides an entry point for the application.
    /// </summary>
    public static class EntryPoint
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();


        #endregion 'CONSTANTS'


        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        /// <summary>
        /// Defines the entry point of the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            _logger.Trace("ENTER {0}()", nameof(Main));

            // Hooked before the manager is created, so loads and failures caused by creating and
            // running it are logged too.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            var manager = new SingleInstanceManager();
            manager.Run(args);

            _logger.Trace("EXIT {0}()", nameof(Main));
        }

        #endregion 'METHODS'

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            _logger.Debug("Loading assembly '{0}' ...", args.Name);

            // Only logs: null lets the runtime report the missing assembly, or fall back to the
            // neutral resources for a satellite, instead of binding a wrong assembly.
            return null;
        }

        private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            _logger.Debug("Assembly '{0}' was loaded (path: '{1}').", args.LoadedAssembly.FullName, args.LoadedAssembly.CodeBase);
        }

        /// <summary>
        /// ExceptionObject is typed object and may be null or a non-Exception value, so each case
        /// builds a message text and an Exception that the logger can record.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string message;

            switch (e.ExceptionObject)
            {
                case Exception exception:
                    message = exception.GetFullMessage(" ");
                    _logger.Fatal(exception);
                    break;

                case null:
                    message = "";
                    _logger.Fatal(new Exception());
                    break;

                default:
                    message = e.ExceptionObject.ToString();
                    _logger.Fatal(new Exception(message));
                    break;
            }
       
            // The box is modal and blocks until dismissed, so the user sees the message before
            // Environment.Exit(-1) ends the process with a nonzero exit code.
            System.Windows.MessageBox.Show(@"A fatal error occurred:" + Environment.NewLine + Environment.NewLine + @"'" + message + @"'" + Environment.NewLine + Environment.NewLine + "Please see the logs for details.", "Fatal Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            Environment.Exit(-1);
        }
    }
}
